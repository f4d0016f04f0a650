/*
 * Turns an OptionsWindowViewModel.NotificationEventType into display text. The enum is mapped to a
 * fixed localization key, and the text is then looked up through the ServiceLocator's localization
 * service. Only three event types are mapped, and any other value throws. Conversion runs one way
 * only.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter to convert notification event type enum to localized string.
    /// </summary>
    [ValueConversion(typeof(OptionsWindowViewModel.NotificationEventType), typeof(string))]
    public class NotificationEventTypeNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The assertion reports a wrong input type. The cast below still throws if a null or
            // non-enum value gets past it.
            Utilities.Assertion.Assert(value is OptionsWindowViewModel.NotificationEventType, "Provided value is not a NotificationEventType");

            // Get corresponding notification event type string.
            return ServiceLocator.Instance.Localization.GetString(GetLocalizationKeyForEventType((OptionsWindowViewModel.NotificationEventType)value));
        }

        // Returns the localization key associated with notification event type.
        private string GetLocalizationKeyForEventType(OptionsWindowViewModel.NotificationEventType notificationEventType)
        {
            // Each mapped enum value has its own key under the AlertsOptionsControl prefix. A new
            // enum value needs a case here, or conversion throws.
            switch (notificationEventType)
            {
                case OptionsWindowViewModel.NotificationEventType.ReceiveAnyChat:
                    return "Calranex.Uc.Clients.CcClient.Client.UI.Controls.AlertsOptionsControl.ReceiveAnyChat";
                case OptionsWindowViewModel.NotificationEventType.ReceiveFirstChat:
                    return "Calranex.Uc.Clients.CcClient.Client.UI.Controls.AlertsOptionsControl.ReceiveFirstChat";
                case OptionsWindowViewModel.NotificationEventType.SendChat:
                    return "Calranex.Uc.Clients.CcClient.Client.UI.Controls.AlertsOptionsControl.SendChat";
                default:
                    // Unmapped values raise a general Exception rather than returning a fallback
                    // string.
                    throw new Exception("Unknown event type");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
