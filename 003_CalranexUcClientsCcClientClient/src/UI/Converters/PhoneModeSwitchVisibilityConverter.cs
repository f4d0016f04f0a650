namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// Converter used to translate the data to a suitable phone mode switch visibility.
    /// </summary>
    public class PhoneModeSwitchVisibilityConverter : System.Windows.Data.IMultiValueConverter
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
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values expects phone mode, softphone device count and desk phone device count;
            // parameter optionally names the control type, e.g. "CheckBoxControl".
            var returnVisibility = Visibility.Collapsed;
            var phoneModeValue = PhoneMode.Unknown;
            int softPhoneDevicesCount = 0;
            int deskPhoneDevicesCount = 0;
            string controlType = string.Empty;

            if (parameter != null)
            {
                controlType = (string)parameter;
            }

            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                phoneModeValue = (PhoneMode)values[0];
            }

            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                softPhoneDevicesCount = (int)values[1];
            }

            if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
            {
                deskPhoneDevicesCount = (int)values[2];
            }

            // With no devices of either kind the switch is always hidden.
            if (softPhoneDevicesCount == 0 && deskPhoneDevicesCount == 0)
            {
                returnVisibility = Visibility.Collapsed;
            }
            else if (softPhoneDevicesCount > 0 && deskPhoneDevicesCount > 0)
            {
                // With both kinds present the switch is always shown, whatever the mode or control
                // type.
                returnVisibility = Visibility.Visible;
            }
            else if (phoneModeValue == PhoneMode.SoftPhone)
            {
                // From here on exactly one count is zero, so in softphone mode the switch shows
                // only when desk phones exist.
                if (softPhoneDevicesCount == 0 && deskPhoneDevicesCount > 0)
                {
                    returnVisibility = Visibility.Visible;
                }
                else if (softPhoneDevicesCount > 0 && deskPhoneDevicesCount == 0)
                {
                    returnVisibility = Visibility.Collapsed;
                }
            }
            else if (phoneModeValue == PhoneMode.PhoneControl)
            {
                // Any change made here is overwritten by the checks below, which cover every
                // remaining count case.
                if (deskPhoneDevicesCount < 1 && controlType.Equals("CheckBoxControl"))
                {
                    returnVisibility = Visibility.Collapsed;
                }

                if (deskPhoneDevicesCount == 0 && softPhoneDevicesCount > 0)
                {
                    returnVisibility = Visibility.Visible;
                }
                else if (deskPhoneDevicesCount > 0 && softPhoneDevicesCount == 0)
                {
                    // A single desk phone and no softphone leaves nothing to switch to, so the
                    // switch is hidden.
                    if (deskPhoneDevicesCount == 1)
                    {
                        returnVisibility = Visibility.Collapsed;
                    }
                    else if (deskPhoneDevicesCount > 1 && controlType.Equals("CheckBoxControl"))
                    {
                        // With several desk phones the checkbox is hidden while other controls
                        // stay visible, e.g. 3 desk phones and 0 softphones shows only the
                        // non-checkbox control.
                        returnVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        returnVisibility = Visibility.Visible;
                    }
                }
            }

            // Unknown mode with only one device kind falls through as Collapsed.
            return returnVisibility;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetTypes">Type of the target fields.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Never returns: method throws an <see cref="System.NotSupportedException" /> exception instead!</returns>
        /// <exception cref="NotSupportedException">A hard-coded exception to indicate this method shouldn't be called.</exception>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
