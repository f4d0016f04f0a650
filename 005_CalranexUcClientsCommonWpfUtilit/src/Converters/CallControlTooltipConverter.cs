using System;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// A converter that changes the Call Button Tooltip when in a Call Back Conversation.
    /// </summary>
    public class CallControlTooltipConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// A Dialing state shows the redial tooltip and every other state shows the hang-up
        /// tooltip. A value that is not a VoiceCallState throws InvalidCastException, and null
        /// throws NullReferenceException.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            VoiceCallState state = (VoiceCallState)value;
            string tooltip = "";
            if (state == VoiceCallState.Dialing)
            {
                tooltip = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallControl.Redial.Tooltip") as string;
            }
            else
            {
                tooltip = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallControl.HangUp.Tooltip") as string;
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
