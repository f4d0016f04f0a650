namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Class contains converter for the line number
    // </summary>
    public class LineNumberConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Converts the value from the source to the target type for a one -way binding.
        /// </summary>
        /// <param name="values">Message Data</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">The current culture</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bound inputs of the wrong type become null via as and are treated as missing.
            string lineNumber = string.Empty;
            Calranex.Uc.Clients.Common.WpfServicesClient.Data.Device deviceData = null;
            Calranex.Uc.Clients.Common.WpfServicesClient.Data.Line lineData = null;

            if (values[0] != null && values[0] != System.Windows.DependencyProperty.UnsetValue)
            {
                lineNumber = values[0] as string;
            }

            if (values[1] != null && values[1] != System.Windows.DependencyProperty.UnsetValue)
            {
                deviceData = values[1] as Calranex.Uc.Clients.Common.WpfServicesClient.Data.Device;
            }

            if (values[2] != null && values[2] != System.Windows.DependencyProperty.UnsetValue)
            {
                lineData = values[2] as Calranex.Uc.Clients.Common.WpfServicesClient.Data.Line;
            }

            // The line number is only shown when both a device and a line object are also bound;
            // otherwise the localized Unknown text is used, even if a number is present.
            if (deviceData == null || lineData == null || string.IsNullOrEmpty(lineNumber))
            {
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Common.Unknown") as string;
            }

            return lineNumber;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Message Data</param>
        /// <param name="targetTypes">Target type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">The current culture</param>
        /// <returns>Never returns; always throws</returns>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
