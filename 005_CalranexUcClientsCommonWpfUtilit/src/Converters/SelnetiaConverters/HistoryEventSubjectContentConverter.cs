/*
 * Produces the subject text shown for a communication event in the history window, using localized
 * strings from application resources for the special cases. The checks run in order: a missing
 * value, a presence subscription event, a group chat invitation (persistent room or ordinary group
 * chat), and finally the event's own subject. Resource strings and subjects are trimmed before
 * being returned.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:HistoryEventSubj" +
    "ectContentConverter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:HistoryEventSubj" +
    "ectContentConverter")]
    internal class HistoryEventSubjectContentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or unset value shows the no-subject text; any other value must be a
            // CommunicationEvent, since the cast after this check is unchecked.
            if (value == DependencyProperty.UnsetValue || value == null)
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.NoSubject").ToString().Trim();
            }

            var communicationEvent = (CommunicationEvent)value;

            if (communicationEvent is IncomingPresenceSubscriptionEvent)
            {
                return
                    Application.Current.TryFindResource(
                        "Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.IncomingPresenceSubscriptionEvent").ToString().Trim();
            }
            else if (communicationEvent is ConversationHistoryEvent &&  (communicationEvent as ConversationHistoryEvent).IsGroupChatInvite)
            {
                // Invitations ignore the event's own Subject: a persistent room selects the text
                // for new persistent room participants, and otherwise the group chat text is used.
                if ((communicationEvent as ConversationHistoryEvent).PersistentRoom)
                {
                    return
                    Application.Current.TryFindResource(
                        "Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToPersistentRoom.MessageToNewParticipants").ToString().Trim();
                }
                else
                {
                    return
                        Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.MessageToNewParticipants").ToString().Trim();
                }
            }

            // A subject made only of spaces is not empty here, so it reaches the last return and
            // trims to an empty string.
            if (String.IsNullOrEmpty(communicationEvent.Subject))
            {
                var imEvent = communicationEvent as ConversationHistoryEvent;
                // An IM event with no subject shows nothing, while other events show the
                // no-subject text.
                if (imEvent != null && imEvent.IsIMEvent())
                {
                    return String.Empty;
                }
                return
                    Application.Current.TryFindResource(
                        "Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.NoSubject").ToString().Trim();
            }
            return communicationEvent.Subject.Trim();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
