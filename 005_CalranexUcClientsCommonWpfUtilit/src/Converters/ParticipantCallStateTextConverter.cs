namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Converter that provides CallState from particpant 
    /// </summary>
    public class ParticipantCallStateTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Resource lookup prefix for the resource culture.
        /// </summary>
        private const string ResourcePrefix = "Calranex.Uc.Clients.Common.WpfUtilities.CallStateText.";

        /// <summary>
        /// Resource lookup pos-fix for conversation state to text conversion, for e.g. Ringing/ RemoteRinging conversation states's resource is 
        /// "Calranex.Uc.Clients.Common.WpfUtilities.CallStateText.RingingConversationState".
        /// </summary>
        private const string ConversationStatePostfix = "ConversationState";

        /// <summary>
        /// Resource lookup pos-fix for voice call to text conversion, for e.g. Ringing/ RemoteRinging voice call states's resource is 
        /// "Calranex.Uc.Clients.Common.WpfUtilities.CallStateText.RingingVoiceCallState"
        /// </summary>
        private const string VoiceCallStatePostfix = "VoiceCallState";

        /// <summary>
        /// Resource lookup pos-fix for media state to text conversion.
        /// </summary>
        private const string MediaStatePostfix = "MediaState";

        /// <summary>
        /// Resource lookup pos-fix for media state Muted.
        /// </summary>
        private const string MutedPostfix = "Muted";

        /// <summary>
        /// Resource lookup pos-fix for a parked call.
        /// </summary>
        private const string ParkedPostfix = "CallParked";

        /// <summary>
        /// Resource lookup pos-fix for a parked conference call.
        /// </summary>
        private const string ParkedConferencePostfix = "CallParkedConference";

        /// <summary>
        /// Prepares aggregate text value from values of three different participant call state properties.
        /// </summary>
        /// <param name="values">Values of three different participant call state</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture Information</param>
        /// <returns>Aggregate text value</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The first three values are cast directly; a wrong type throws
                // InvalidCastException, which the catch turns into an empty string. UnsetValue in
                // these slots produces that same result.
                ConversationState conversationState = (ConversationState)values[0];
                VoiceCallState voiceCallstate = (VoiceCallState)values[1];
                Boolean isMuted = (Boolean)values[2];
                int remotePartyCount = 0;

                // values[4] is optional. When it is a Conversation, its remote participant count
                // is read.
                if (values.Length > 4 && values[4] is Conversation)
                {
                    remotePartyCount = (values[4] as Conversation).RemoteParticipants.Count;
                }
                
                // values[3] is the park number; a non-string gives null, which rules out the
                // parked text.
                string parkDN = values[3] as string;
                bool isCallBeingRecorded = false;

                // The recording flag is optional and is read only when a sixth value is present
                // and resolved.
                if (values.Length >= 6 && values[5] != null &&
                                          values[5] != DependencyProperty.UnsetValue)
                {
                    isCallBeingRecorded = (bool)values[5];
                }

                // Recording takes priority over every other state, so it is checked before the
                // muted, voice and parked texts.
                if (isCallBeingRecorded)
                {
                    return (string)Application.Current.TryFindResource(ResourcePrefix + "FACRequiredCallState");
                }

                // Get resource for "voice call states" while the conversation runs.
                if (conversationState == ConversationState.Started)
                {
                    if(isMuted == true)
                    {
                        return (string)Application.Current.TryFindResource(ResourcePrefix + MutedPostfix);
                    }

                    return (string)Application.Current.TryFindResource(ResourcePrefix + voiceCallstate + VoiceCallStatePostfix);
                }

                if (IsParked(conversationState, parkDN))
                {
                    // values[4] is cast to Participant here, while the check above treats it as a
                    // Conversation. When it is not a Participant, the unknown-name text is
                    // substituted.
                    var participantNameOrPhone = GetParticipantsNameOrPhone(values[4] as Participant);
                    // The parked template uses "$1" for the park number and "$2" for the name or
                    // phone. If the resource is missing, Replace is called on null and throws, and
                    // that exception is not caught here.
                    return ((string)Application.Current.TryFindResource(ResourcePrefix + ParkedPostfix)).Replace("$1", parkDN).Replace("$2", participantNameOrPhone);
                }

                // Get resource for "conversation states".
                return (string)Application.Current.TryFindResource(ResourcePrefix + conversationState + ConversationStatePostfix);
            } 
            catch (InvalidCastException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets participant name or phone number of default participant.
        /// </summary>
        /// <param name="participant">The default participant.</param>
        /// <returns>A participant's name if it is presented, otherwise - participant's phone number.</returns>
        private string GetParticipantsNameOrPhone(Participant participant)
        {
            if (participant == null)
            {
                return (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownName");
            }

            // The participant's contact display name is preferred, and the voice address is used
            // only when that name is empty.
            var name = ContactDisplayNameSelector.GetDisplayName(participant.Contact, false);

            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }

            return participant.GetVoiceMediaAddress();
        }

        private bool IsParked(ConversationState conversationState, string ParkDN)
        {
            // Parked text needs both the Ended state (a parked call ends and keeps its park
            // number) and a park number that is not blank; one of only whitespace does not count.
            return ConversationState.Ended.Equals(conversationState) && ParkDN != null && ParkDN.Trim().Length > 0;
        }

        /// <summary>
        /// Converting back is not supported and wil always throw an exception
        /// </summary>
        /// <param name="value">Value to convert back</param>
        /// <param name="targetTypes">Target types</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Null</returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
