/*
 * Maps a communication event and a string parameter naming a display case to a Visibility value.
 * Each known parameter is paired with the event type it accepts, and some cases also check group
 * chat flags. Any mismatch falls back to Hidden.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter to determine visibility of UI element based on communication event/event type.
    /// </summary>
    public class CommunicationEventToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden is the fallback for a null or empty parameter, an unknown parameter, or a
            // value of the wrong type. Hidden keeps the element's layout space, unlike Collapsed.
            Visibility visibilityProperty = Visibility.Hidden;
            string eventType = parameter as string;

            // Parameters are compared with string.Equals, which is ordinal and case-sensitive.
            if (!string.IsNullOrEmpty(eventType))
            {
                // Calculate visibility of UI elemnet based on communication event source(parameter).
                if (eventType.Equals("ConversationHistoryEvent") && value is ConversationHistoryEvent)
                {
                    visibilityProperty = Visibility.Visible;
                }
                else if ((eventType.Equals("IncomingGroupChatInvite")) && value is ConversationHistoryEvent)
                {
                    ConversationHistoryEvent historyEvent = value as ConversationHistoryEvent;
                    // Visible requires both IsGroupChat and IsGroupChatInvite; otherwise the
                    // Hidden default stands.
                    visibilityProperty = (historyEvent != null && historyEvent.IsGroupChat && historyEvent.IsGroupChatInvite ? Visibility.Visible : visibilityProperty);
                }
                else if ((eventType.Equals("IncomingPresenceSubscriptionEvent")) && value is IncomingPresenceSubscriptionEvent)
                {
                    visibilityProperty = Visibility.Visible;
                }
                else if ((eventType.Equals("ParticipantList")) && value is ConversationHistoryEvent)
                {
                    ConversationHistoryEvent historyEvent = value as ConversationHistoryEvent;
                    // The type check above ensures historyEvent is non-null. A one-to-one chat
                    // collapses the participant list, freeing its space.
                    visibilityProperty = historyEvent.IsGroupChat ? Visibility.Visible : Visibility.Collapsed;
                }
                else if ((eventType.Equals("ShowGridSplitter")) && value is ConversationHistoryEvent)
                {
                    ConversationHistoryEvent historyEvent = value as ConversationHistoryEvent;
                    // Unlike ParticipantList, a non-group chat gives Hidden here. For example, a
                    // one-to-one chat yields Collapsed for "ParticipantList" but Hidden for
                    // "ShowGridSplitter".
                    visibilityProperty = historyEvent.IsGroupChat ? Visibility.Visible : Visibility.Hidden;
                }
            }

            return visibilityProperty;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
