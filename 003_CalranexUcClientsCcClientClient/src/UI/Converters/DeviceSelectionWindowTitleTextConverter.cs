namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// Converter used to translate the data a suitable phone mode switch title text.
    /// </summary>
    public class DeviceSelectionWindowTitleTextConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts the specified object.
        /// </summary>
        /// <param name="value">The dependency property value.</param>
        /// <param name="targetType">Type of the target field.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The localized window title.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Holds a resource key, not display text; it is resolved only at the final return, and
            // the generic title remains for null, unset or any other mode.
            string returnedString = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionWindow.Generic.Title";

            if (value != null && value != DependencyProperty.UnsetValue)
            {
                // A non-null value that is not a PhoneMode throws an InvalidCastException here.
                var phoneModeValue = (PhoneMode)value;

                switch (phoneModeValue)
                {
                    case PhoneMode.SoftPhone:
                        {
                            // The softphone key lives under DeviceSelection while the others live
                            // under DeviceSelectionWindow; the keys must match the resources
                            // exactly.
                            returnedString = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.SoftphoneMode.Title";
                        }

                        break;
                    case PhoneMode.PhoneControl:
                        {
                            returnedString = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionWindow.DeskphoneMode.Title";
                        }

                        break;
                    default:
                        break;
                }
            }

            // Every path ends in a single lookup, so the title always comes from the localized
            // resources.
            return ServiceLocator.Instance.Localization.GetString(returnedString);
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">Type of the target field.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Never returns: method throws an <see cref="System.NotSupportedException" /> exception instead!</returns>
        /// <exception cref="NotSupportedException">A hard-coded exception to indicate this method shouldn't be called.</exception>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
