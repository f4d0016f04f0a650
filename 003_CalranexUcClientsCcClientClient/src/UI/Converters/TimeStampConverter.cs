using System;
using System.Globalization;
using System.Windows.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter that transforms the DateTime of a message into its time of day in the culture's
    /// short time pattern (the pattern CultureToTimestampWidthConverter sizes the column for).
    /// </summary>
    public class TimeStampConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the value
        /// </summary>
        /// <returns>the time as text, or an empty string if the value is not a DateTime</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime))
            {
                return string.Empty;
            }

            CultureInfo formatCulture = culture ?? CultureInfo.CurrentCulture;
            return ((DateTime)value).ToString(formatCulture.DateTimeFormat.ShortTimePattern, formatCulture);
        }

        /// <summary>
        /// Convert back the value
        /// </summary>
        /// <returns>Throws NotSupportedException Exception</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
