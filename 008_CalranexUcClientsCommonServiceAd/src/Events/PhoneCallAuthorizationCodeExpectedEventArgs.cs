using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Information about the Authorization Code Expected
    /// </summary>
    public class PhoneCallAuthorizationCodeExpectedEventArgs : EventArgs
    {
        string conversationId;

        /// <param name="conversationId">ConversationId</param>
        public PhoneCallAuthorizationCodeExpectedEventArgs(string conversationId)
        {
            // Stored as given; the id is not validated.
            this.conversationId = conversationId;
        }

        /// <summary>
        /// Conversation Id
        /// </summary>
        public string ConversationId
        {
            get { return conversationId; }
        }
    }
}
