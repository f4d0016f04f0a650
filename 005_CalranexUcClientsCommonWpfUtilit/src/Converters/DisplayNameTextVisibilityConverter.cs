using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Decides whether the display name text shows. It expects at least three values: voice call
    /// state, display text, name string, and optionally a Contact.
    /// </summary>
    public class DisplayNameTextVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] != null
                && values[0] != DependencyProperty.UnsetValue
                && values[1] != null
                && values[1] != DependencyProperty.UnsetValue)
            {
                // A values[0] that is not a VoiceCallState throws InvalidCastException, which
                // is swallowed so the name checks below still run.
                try
                {
                    VoiceCallState voiceCallState = (VoiceCallState)values[0];
                    string displayText = values[1] as string;
                    // A call just created (initiated) with display text takes priority and hides the
                    // name.
                    if (voiceCallState == VoiceCallState.Created && !String.IsNullOrEmpty(displayText))
                    {
                        return Visibility.Collapsed;
                    }
                }
                catch (InvalidCastException) { }
            }

            // An empty name string hides the element unless a contact can still supply a display
            // name. A null, unset or non-string value leaves it visible.
            if (values[2] != null
                && values[2] != DependencyProperty.UnsetValue
                && values[2] is String
                && String.IsNullOrEmpty(values[2] as String))
            {
                if (values.Length > 3 && values[3] != null && values[3] is Contact)
                {
                    var contact = values[3] as Contact;
                    if (ContactDisplayNameSelector.GetDisplayName(contact, false) != null)
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
