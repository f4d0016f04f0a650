namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    using System;
    using System.Xml.Serialization;
    using System.Windows;
    using System.Windows.Data;
    using WpfUtilities.Utilities;

    /// <summary>
    /// This converter takes two values. The first is the ViewportSize, the second is the ExtentSize. 
    /// If the ExtentSize is strictly smaller than the ViewportSize, it returns Visibility.Visible.
    /// Otherwise, or if either value is not a double, it returns Visibility.Collapsed.
    /// </summary>
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:ViewportToVisibilityConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:ViewportToVisibilityConverter")]
    public class ViewportToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the viewport and extent sizes to a visibility.
        /// </summary>
        /// <param name="values">The binding values to pass to the converter. </param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The parameter to pass to the converter</param>
        /// <param name="culture">The culture in which the binding will take place</param>
        /// <returns>Visible if both values are of type <see cref="double"/> and the first is greater than the second, otherwise Collapsed. </returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This expects exactly [viewport, extent]. Any other count only triggers the
            // assertion; indexing values[1] still needs at least two entries.
            Assertion.Assert(values.Length == 2, "ViewportToVisibilityConverter must be supplied with two arguments");
            // The "as double?" cast turns a non-double value (UnsetValue, null, an int) into null,
            // and this leads to Collapsed.
            double? viewportSize = values[0] as double?;
            double? extendSize = values[1] as double?;

            // The comparison is strict. Extent 100 with viewport 100 gives Collapsed, and extent
            // 99 with viewport 100 gives Visible. A NaN on either side also gives Collapsed.
            if ((viewportSize.HasValue && extendSize.HasValue) && extendSize < viewportSize)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Method not Supported
        /// </summary>
        /// <param name="value">The target object</param>
        /// <param name="targetTypes">Not Supported</param>
        /// <param name="parameter">Not Supported</param>
        /// <param name="culture">Not Supported</param>
        /// <returns>Returns  NotSupportedException</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
