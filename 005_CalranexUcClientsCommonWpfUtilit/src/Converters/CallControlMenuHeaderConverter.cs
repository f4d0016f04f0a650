/*
 * Picks the call menu header text from the call state: Dialing gets the callback text and every
 * other state gets the end-call text.
 */
using System;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// A converter that changes the Call Menu Header when in a Call Back Conversation.
    /// </summary>
    public class CallControlMenuHeaderConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing needs a VoiceCallState; a null value throws NullReferenceException and any
            // other type throws InvalidCastException.
            VoiceCallState state = (VoiceCallState)value;
            string tooltip = "";
            if (state == VoiceCallState.Dialing)
            {
                // TryFindResource returns null for a missing key, and the as string cast gives
                // null for a non-string resource, so the header can be null.
                tooltip = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.Callback") as string;
            }
            else
            {
                tooltip = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.EndCall") as string;
            }
            return tooltip;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
