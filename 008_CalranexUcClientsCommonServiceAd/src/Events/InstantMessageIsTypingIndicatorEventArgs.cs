using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when the "is typing" value for a given participant is updated.
    /// </summary>
    public class InstantMessageIsTypingIndicatorEventArgs : EventArgs
    {
        string conversationId;
        string participantId;
        /// <summary>
        /// Stores the flag exactly as given: true means typing and false means typing stopped.
        /// </summary>
        bool isTyping;

        /// <param name="conversationId">Conversation id</param>
        /// <param name="participantId">Participant id</param>
        /// <param name="isTyping">Is Typing flag</param>
        public InstantMessageIsTypingIndicatorEventArgs(string conversationId, string participantId, bool isTyping)
        {
            this.conversationId = conversationId;
            this.participantId = participantId;
            // All three values are fixed at construction, because every property is read-only.
            this.isTyping = isTyping;
        }

        /// <summary>
        /// Conversation id
        /// </summary>
        public string ConversationId
        {
            get
            {
                // This id, together with ParticipantId, identifies whose typing state changed.
                return conversationId;
            }
        }

        /// <summary>
        /// Participant id
        /// </summary>
        public string ParticipantId
        {
            get
            {
                return participantId;
            }
        }

        /// <summary>
        /// Flag to indicate if this participant is typing or not
        /// </summary>
        public bool IsTyping
        {
            get
            {
                // Returns the state reported by the event. It is not a running toggle.
                return isTyping;
            }
        }
    }
}
