namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// Converter used to translate the data a suitable enable property for phone mode switch labels.
    /// </summary>
    public class PhoneModeSwitchEnabledConverterForLabel : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Converts the specified object.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// The converted value.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False(negetive) alarm")]
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values expects four entries: device available, phone device available, phone mode
            // and dialog shown; fewer than four throws IndexOutOfRangeException.
            bool returnedValue;
            bool isDeviceAvailable = false;
            bool isPhoneDeviceAvailable = false;
            bool isNoDeviceAvailable = false;
            bool isDialogShowed = false;

            var phoneModeValue = PhoneMode.Unknown;

            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                isDeviceAvailable = (bool)values[0];
            }

            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                isPhoneDeviceAvailable = (bool)values[1];
            }

            if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
            {
                phoneModeValue = (PhoneMode)values[2];
                // Despite its name this flag is true when the current mode is PhoneControl.
                isNoDeviceAvailable = phoneModeValue == PhoneMode.PhoneControl;
            }

            if (values[3] != null && values[3] != DependencyProperty.UnsetValue)
            {
                isDialogShowed = (bool)values[3];
            }

            // Enabled whenever a device is available, no phone device is available and no dialog
            // is shown, whatever the mode.
            if ((isDeviceAvailable && !isPhoneDeviceAvailable && !isDialogShowed))
            {
                returnedValue = true;
            }
            else if (isDeviceAvailable && !isPhoneDeviceAvailable && !isDialogShowed && isNoDeviceAvailable)
            {
                returnedValue = true;
            }
            else if (!isDeviceAvailable && !isPhoneDeviceAvailable && !isDialogShowed)
            {
                // With no devices at all and no dialog, the label is enabled only while in desk
                // phone mode.
                returnedValue = isNoDeviceAvailable;
            }
            else
            {
                returnedValue = false;
            }

            return returnedValue;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetTypes">Type of the target fields.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Never returns: method throws an <see cref="NotSupportedException" /> exception instead!</returns>
        /// <exception cref="NotSupportedException">A hard-coded exception to indicate this method shouldn't be called.</exception>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
