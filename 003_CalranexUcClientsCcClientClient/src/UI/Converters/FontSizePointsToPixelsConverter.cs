using System;
using System.Windows.Data;
using System.Windows.Shell;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter class for converting from a Font Sixe int point representation to its 
    /// pixel counterpart.
    /// </summary>
    [ValueConversion(typeof(int), typeof(double))]
    public class FontSizePointsToPixelsConverter : IValueConverter
    {
        /// <summary>
        /// Convert an int font size point representation to its pixel counterpart.
        ///
        /// UI fonts are being stored in points (1 point is 1/72 of an inch) but currently detected
        /// in pixels for size, so convert from point to pixels with a factor of 96/72.
        /// </summary>
        /// <param name="points">The font size in points.</param>
        /// <returns>
        /// The font size in pixels.
        /// </returns>
        public static double ConvertPointsToPixels(int points)
        {
            // One point is 1/72 inch and WPF uses 96 units per inch, so 12 points gives 16 pixels.
            return 96.0 / 72.0 * points;
        }

        /// <summary>
        /// Converts the point representation to its pixel counterpart.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int? point = value as int?;
            Assertion.Assert((point.HasValue && point.HasValue), "Invalid parameter supplied to FontSizePointsToPixelsConverter");

            return ConvertPointsToPixels(point.Value);
        }

        /// <summary>
        /// Converts the pixel representation to its point counterpart.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double? point = value as double?;
            Assertion.Assert((point.HasValue && point.HasValue), "Invalid parameter supplied to FontSizePointsToPixelsConverter");

            // 0.75 is 72/96, the inverse of the forward factor, so 16 pixels gives 12 points.
            var  pointsConverted = (0.75) * point.Value;  
            // Math.Round uses banker's rounding, so 18 pixels gives 13.5 points, which rounds to
            // 14 points.
            double pointsRounded = Math.Round(pointsConverted);
            return (int)pointsRounded;
        }
    }
}
