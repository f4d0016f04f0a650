/*
 * Turns three unread counts, for IM conversations, voicemails and voice conversations, into
 * tooltip text for a multi-binding. When all three are zero, the converter parameter decides the
 * result: the conversation-list value gets a localized message and any other value gets an empty
 * string. Otherwise each count above zero adds one localized line, using the singular resource key
 * for 1 or that key plus "S" for more, with its "@"-prefixed placeholder replaced by the count.
 * Lines keep the fixed order IM, voicemail, voice call. Conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    //
    // Summary:
    //     Provides a way to apply custom logic to a binding.
    public class CommunicationEventCountsTooltipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert gives this value no special case, so when nothing is unread it gets the
        /// empty-string result.
        /// </summary>
        public const string SYSTEM_TRAY_PARAMETER = "SystemTray";
        private const string CONVERSATION_LIST_PARAMETER = "ConversationList";

        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            Assertion.Assert(values.Length == 3, "expecting 3 params");
            // GetType on a null element throws NullReferenceException, and exact type equality
            // means only a boxed int matches.
            Assertion.Assert(values[0].GetType() == typeof(int), "number of unread IMs must be an integer");
            Assertion.Assert(values[1].GetType() == typeof(int), "number of unread voicemails must be an integer");
            Assertion.Assert(values[2].GetType() == typeof(int), "number of unread voice conversations must be an integer");
            Assertion.Assert(parameter.GetType() == typeof(string), "Converter parameter must be of type string");

            var numberOfUnreadIMs = (int)values[0];
            var numberOfUnreadVoicemails = (int)values[1];
            var numberOfUnreadVoiceConversations = (int)values[2];

            // Example: counts (2, 0, 1) skip this branch; the IM line uses key ...Tooltip.IMS with
            // "@MISSEDIMS" set to "2", the voicemail line is skipped, and the voice-call line uses
            // ...Tooltip.VOICECALL with "@MISSEDCALLS" set to "1".
            if (numberOfUnreadIMs == 0 && numberOfUnreadVoicemails == 0 && numberOfUnreadVoiceConversations == 0)
            {
                return GetTooltipForNoUnreadMessages(parameter as string);
            }

            var tooltip = new StringBuilder();
            AppendUnreadIMConversationEventsToTooltip(tooltip, numberOfUnreadIMs);
            AppendUnreadVoicemailEventsToTooltip(tooltip, numberOfUnreadVoicemails);
            AppendUnreadVoiceConversationEventsToTooltip(tooltip, numberOfUnreadVoiceConversations);

            // Trim drops the newline appended after the last line.
            return tooltip.ToString().Trim();
        }

        private string GetTooltipForNoUnreadMessages(string parameter)
        {
            // Case-sensitive ordinal comparison against the conversation-list value.
            if (parameter.Equals(CONVERSATION_LIST_PARAMETER))
            {
                return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.Notifications.Tooltip.NoNotificationsConversationListButton");
            }
            return "";
        }

        private void AppendUnreadIMConversationEventsToTooltip(StringBuilder tooltip, int unreadIMs)
        {
            AppendUnreadEventInformationToTooltip(
                tooltip,
                unreadIMs,
                "Calranex.Uc.Clients.CcClient.Client.UI.Controls.Notifications.Tooltip.IM",
                "MISSEDIMS");
        }

        private void AppendUnreadVoicemailEventsToTooltip(StringBuilder tooltip, int unreadVoicemails)
        {
            AppendUnreadEventInformationToTooltip(
                tooltip,
                unreadVoicemails,
                "Calranex.Uc.Clients.CcClient.Client.UI.Controls.Notifications.Tooltip.VOICEMAIL",
                "VOICEMAILS");
        }

        private void AppendUnreadVoiceConversationEventsToTooltip(StringBuilder tooltip, int unreadVoiceConversations)
        {
            AppendUnreadEventInformationToTooltip(
                tooltip,
                unreadVoiceConversations,
                "Calranex.Uc.Clients.CcClient.Client.UI.Controls.Notifications.Tooltip.VOICECALL",
                "MISSEDCALLS");
        }

        private void AppendUnreadEventInformationToTooltip(
            StringBuilder tooltip,
            int numberOfUnreadEvents,
            string singleEventLocalizationString,
            string eventNumberReplacementString)
        {
            // Zero or negative counts add nothing.
            if (numberOfUnreadEvents == 1)
            {
                AppendLocalizedUnreadEventInformationToTooltip(
                    tooltip,
                    numberOfUnreadEvents,
                    ServiceLocator.Instance.Localization.GetString(singleEventLocalizationString),
                    eventNumberReplacementString);
            }
            else if (numberOfUnreadEvents > 1)
            {
                AppendLocalizedUnreadEventInformationToTooltip(
                    tooltip,
                    numberOfUnreadEvents,
                    ServiceLocator.Instance.Localization.GetString(singleEventLocalizationString + "S"),
                    eventNumberReplacementString);
            }
        }

        private void AppendLocalizedUnreadEventInformationToTooltip(StringBuilder tooltip, int numberOfUnreadEvents, string stringTemplate, string eventNumberReplacementString)
        {
            // If the template lacks the placeholder it is appended unchanged; each line ends with
            // Environment.NewLine.
            tooltip.Append(stringTemplate.Replace("@" + eventNumberReplacementString, numberOfUnreadEvents.ToString()))
                .Append(Environment.NewLine);
        }

        /// <summary>
        /// Always throws, so bindings using this converter must be one-way.
        /// </summary>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
