namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Class contains converter that help to create tool tip to number hyperlink
    // </summary>
    public class CommunicationEventHistoryNumberConverter : System.Windows.Data.IValueConverter
    {
        // <summary>
        // Convert communication event remote participant participantAddress to hyperlink tooltip 
        // Make a call to number
        // </summary>
        // <param name="value">which the history event data</param>
        // <param name="targetType">calculated communication event</param>
        // <param name="parameter">converter parameter</param>
        // <param name="culture">current culture</param>
        // <returns>The converted string object</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or unset event shows the generic make-a-call tooltip instead of a number.
            if (value == System.Windows.DependencyProperty.UnsetValue || value == null)
            {
                // convert value is null then dispaly Make a call to number Tool tip
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MakeCall.ToolTip").ToString();
            }
            
            // The direct cast throws InvalidCastException for any other non-null type; nothing
            // here catches it.
            Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent commEvent = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent)value;
            return CommunicationEventHistoryNumberConverter.GetNumber(commEvent);
        }

        /// <summary>
        /// Return number that associated with comm event
        /// </summary>
        /// <param name="communicationEvent">comm event</param>
        /// <returns>The voice address of the first remote participant if found, otherwise the make a call tool tip</returns>
        public static string GetNumber(Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent communicationEvent)
        {
            // Only the first remote participant is used; an empty RemoteParticipants list falls
            // back to the tooltip.
            if (communicationEvent.RemoteParticipants.Count == 0 || communicationEvent.RemoteParticipants[0] == null)
            {                
                // convert value is null then dispaly Make a call to number Tool tip
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MakeCall.ToolTip").ToString();                
            }

            Calranex.Uc.Clients.Common.WpfServicesClient.Data.HistoricalParticipant commParticipant = communicationEvent.RemoteParticipants[0];

            ////get the associated remote Media Address

            if (commParticipant.GetVoiceMediaAddress() == null)
            {
                //// convert commParticipant.GetVoiceMediaAddress() is null so display //Make a call tooltip
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MakeCall.ToolTip").ToString();
            }

            // GetVoiceMediaAddress is called a second time here; the value returned is the one
            // from this call, not from the null check above.
            return commParticipant.GetVoiceMediaAddress();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Property value.</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The current culture</param>
        /// <returns>Never returns; always throws</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
