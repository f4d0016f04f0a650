using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more instant messages have been added to the specified conversation.
    /// </summary>
    public class InstantMessagesAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Neither the conversation id nor the message array is validated. Null or empty values
        /// reach handlers unchanged.
        /// </summary>
        string conversationId;
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessage[] instantMessages;

        /// <param name="conversationId">Conversation id</param>
        /// <param name="instantMessages">Instant messages</param>
        public InstantMessagesAddedEventArgs(string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessage[] instantMessages)
        {
            this.conversationId = conversationId;
            // The messages are kept by reference and never copied, so the caller and all handlers
            // share one array.
            this.instantMessages = instantMessages;
        }

        /// <summary>
        /// Conversation id
        /// </summary>
        public string ConversationId
        {
            get
            {
                return conversationId;
            }
        }

        /// <summary>
        /// Instant messages
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessage[] InstantMessages
        {
            get
            {
                // Returns the shared array; element changes made by one subscriber are seen by the
                // others.
                return instantMessages;
            }
        }
    }
}
