namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Convert an IDevice object to a friendly named string
    /// </summary>
    public class DeviceToFriendlyNameConverter : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Converts the specified object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">Type of the target field.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The friendly name of the device.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string returnString = string.Empty;

            if (value != null && value != DependencyProperty.UnsetValue)
            {
                // A non-Device value throws an InvalidCastException rather than yielding an empty
                // string.
                var device = (Device)value;
                if (device != null)
                {
                    returnString = ConstructFriendlyName(device);
                }
            }

            return returnString;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">Type of the target field.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Never returns: method throws an <see cref="NotSupportedException" /> exception instead!</returns>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts an alias, type and name to a friendly name.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The friendly name.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values expects alias, type and name in that order; fewer than three entries throws
            // IndexOutOfRangeException, and non-string entries throw an InvalidCastException.
            string alias = string.Empty;
            string type = string.Empty;
            string name = string.Empty;

            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                alias = (string)values[0];
            }

            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                type = (string)values[1];
            }

            if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
            {
                name = (string)values[2];
            }

            return ConstructFriendlyName(alias, type, name);
        }

        /// <summary>
        /// Converts to multiple source properties; NOT IMPLEMENTED.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">Type of the target fields.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Never returns: method throws an <see cref="NotSupportedException" /> exception instead!</returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Constructs a string based on different properties
        /// </summary>
        /// <param name="alias">The alias</param>
        /// <param name="type">The type</param>
        /// <param name="name">The name</param>
        /// <returns>string built from params</returns>
        public static string ConstructFriendlyName(string alias, string type, string name)
        {
            string returnString = string.Empty;
            // Priority is alias, then type, then name; the first non-empty one wins, e.g. alias ""
            // with type "Desk" gives "Desk".
            if (!string.IsNullOrEmpty(alias))
            {
                returnString = alias;
            }
            else if (!string.IsNullOrEmpty(type))
            {
                returnString = type;
            }
            else if (!string.IsNullOrEmpty(name))
            {
                returnString = name;
            }

            // Returns an empty string, never null, when all three are empty or null.
            return returnString;
        }

        /// <summary>
        /// Constructs a string based on a device
        /// </summary>
        /// <param name="device">The device</param>
        /// <returns>returns a string of constructed string</returns>
        public static string ConstructFriendlyName(Device device)
        {
            string returnString = string.Empty;
            if (device != null)
            {
                // A null device yields an empty string, so callers can test the result with
                // IsNullOrEmpty.
                returnString = ConstructFriendlyName(device.Alias, device.Type, device.Name);
            }

            return returnString;
        }
    }
}
