namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Class contains converter for combined device description
    // </summary>
    public class CombinedDeviceDescriptionConverter : System.Windows.Data.IMultiValueConverter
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
            // Null or unset inputs stay empty strings; a value of the wrong type becomes null
            // through as, which the IsNullOrEmpty checks below also treat as missing.
            string deviceIpAddress = string.Empty;
            string deviceName = string.Empty;
            string deviceDescription = string.Empty;

            if (values[0] != null && values[0] != System.Windows.DependencyProperty.UnsetValue)
            {
                deviceIpAddress = values[0] as string;
            }

            if (values[1] != null && values[1] != System.Windows.DependencyProperty.UnsetValue)
            {
                deviceName = values[1] as string;
            }

            if (values[2] != null && values[2] != System.Windows.DependencyProperty.UnsetValue)
            {
                deviceDescription = values[2] as string;
            }

            // If ipAddress is null then show unknown
            if (string.IsNullOrEmpty(deviceIpAddress) || deviceIpAddress.Trim().Length == 0)
            {
                deviceIpAddress = System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Common.Unknown") as string;
            }

            // If device name is empty then display the ipAddress with the device description, if any
            if (string.IsNullOrEmpty(deviceName) || deviceName.Trim().Length == 0)
            {
                if (string.IsNullOrEmpty(deviceDescription) || deviceDescription.Trim().Length == 0)
                {
                    return deviceIpAddress;
                }
                else
                {
                    return deviceIpAddress + " " + System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Symbols.OpeningRoundedBracket") + deviceDescription + System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Symbols.ClosingingRoundedBracket");
                }
            }

            // If both exist then combine them
            return deviceIpAddress + " " + System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Symbols.OpeningRoundedBracket").ToString() + deviceName + System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Symbols.ClosingingRoundedBracket").ToString();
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
