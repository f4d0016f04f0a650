using System;
using System.Windows.Data;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:HistoryEventSubjectContentConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:HistoryEventSubjectContentConverter")]
    class HistoryEventSubjectContentConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if ((value == DependencyProperty.UnsetValue) ||
                (value == null))
            { 
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.NoSubject").ToString().Trim();
            }

            CommunicationEvent commEvent = (CommunicationEvent)value;

            // Presence subscription events always show a fixed subject, whatever their own subject
            // holds.
            if (commEvent is IncomingPresenceSubscriptionEvent)
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.IncomingPresenceSubscriptionEvent").ToString().Trim();
            }
            
            // We added a workaround here because the incoming group chat invite events do not include the room subject.
            if (IsGroupChatInvite(commEvent))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.IncomingGroupChatInvite").ToString().Trim();

            }
            // End of workaround

            if (string.IsNullOrEmpty(commEvent.Subject))
            {
                // If the communication event is an IM event and if it does not have subject then it is a general IM event we dont want to show "No Subject"
                ConversationHistoryEvent convCommEvent = commEvent as ConversationHistoryEvent;
                // IM events with no subject show blank text instead of the "No Subject"
                // placeholder.
                if ((convCommEvent != null) && (convCommEvent.IsIMEvent()))
                {
                    return string.Empty;
                }
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.NoSubject").ToString().Trim();
            }

            // Trimming can still yield an empty string when the subject is only spaces.
            return commEvent.Subject.Trim();
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Workaround for incoming group chat invite events, which carry no room subject.
        /// Workaround through which we figure out if the participant is a chat participant and local participant
        /// device and participant state are "Alerting" and "unknown" then the incoming event is a chat room invite event
        /// </summary>
        private static bool IsGroupChatInvite(CommunicationEvent commEvent)
        {
            // A group chat whose local participant has no IM media info in its first media entry
            // is treated as an invite.
            bool isGroupChatInvite = false;

            ConversationHistoryEvent convEvent = commEvent as ConversationHistoryEvent;

            if (convEvent != null && convEvent.IsGroupChat)
            {
                // Assumes LocalParticipant is set and Media holds at least one entry; either
                // missing throws.
                isGroupChatInvite = convEvent.LocalParticipant.Media[0].IMMediaInfo == null;
            }

            return isGroupChatInvite;
        }
    }
}
