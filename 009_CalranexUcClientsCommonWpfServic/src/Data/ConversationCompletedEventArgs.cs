using System;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Arguments for resolving the completed conversation event .
    /// </summary>
    public class ConversationCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// historyEvent is stored as given, with no null check.
        /// </summary>
        public ConversationCompletedEventArgs(ConversationHistoryEvent commEvent)
        {
            historyEvent = commEvent;
        }

        public ConversationHistoryEvent historyEvent { get; private set; }
    }
}
