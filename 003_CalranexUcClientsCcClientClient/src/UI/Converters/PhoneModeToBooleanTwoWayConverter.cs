namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// Converter used to translate the data a suitable phone mode switch value.
    /// </summary>
    public class PhoneModeToBooleanTwoWayConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts the specified object.
        /// </summary>
        /// <param name="value">The dependency property value.</param>
        /// <param name="targetType">Type of the target field.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>True for deskphone mode, otherwise false.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unknown, null and unset modes all map to false, the same as softphone.
            bool returnedValue = false;

            if (value != null && value != DependencyProperty.UnsetValue)
            {
                // A value that is not a PhoneMode throws an InvalidCastException.
                var phoneModeValue = (PhoneMode)value;

                switch (phoneModeValue)
                {
                    case PhoneMode.SoftPhone:
                        {
                            returnedValue = false;
                            break;
                        }

                    case PhoneMode.PhoneControl:
                        {
                            returnedValue = true;
                            break;
                        }

                    default:
                        break;
                }
            }

            return returnedValue;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">Type of the target field.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The phone mode matching the value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or unset switch value goes back as SoftPhone, so a round trip turns Unknown
            // into SoftPhone.
            PhoneMode convertedValue = PhoneMode.SoftPhone;

            if (value != null && value != DependencyProperty.UnsetValue)
            {
                // A non-bool value throws an InvalidCastException.
                bool isDeskphoneMode = (bool)value;
                if (isDeskphoneMode)
                {
                    convertedValue = PhoneMode.PhoneControl;
                }
                else
                {
                    convertedValue = PhoneMode.SoftPhone;
                }
            }

            return convertedValue;
        }
    }
}
