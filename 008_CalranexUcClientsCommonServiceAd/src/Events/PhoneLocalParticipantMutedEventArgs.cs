using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when the calls mute status is updated.
    /// </summary>
    public class PhoneLocalParticipantMutedEventArgs : EventArgs
    {
        string conversationId;
        /// <summary>
        /// The mute flag is paired with its conversation so handlers can tell which call it applies
        /// to.
        /// </summary>
        bool isMuted;

        /// <summary>
        /// Conversation id
        /// </summary>
        public string ConversationID
        {
            // The property is named ConversationID, with a capital ID, unlike the other event
            // args, which use ConversationId. Callers must use this exact casing.
            get
            {
                return conversationId;
            }
        }

        /// <summary>
        /// Flag to indicate if the call is muted
        /// </summary>
        public bool IsMuted
        {
            get
            {
                return isMuted;
            }
        }

        /// <param name="conversationId">Conversation id</param>
        /// <param name="isMuted">Flag to indicate if the call is muted</param>
        public PhoneLocalParticipantMutedEventArgs(string conversationId, bool isMuted)
        {
            this.conversationId = conversationId;
            // Both values are fixed here because the properties are read-only.
            this.isMuted = isMuted;
        }
    }
}
