/*
 * Event data that carries a conversation from whoever raises a transfer request to its handlers,
 * which read it back through TargetConversation.
 */
using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Carries the conversation to be transferred to a contact.
    /// </summary>
    public class TransferToContactRequestedEventArgs : EventArgs
    {
        private Conversation targetConversation;

        public Conversation TargetConversation
        {
            get { return targetConversation; }
        }

        public TransferToContactRequestedEventArgs(Conversation conv, object customUserData)
        {
            // The conversation is kept by reference, not copied; a null one is stored as given.
            targetConversation = conv;
        }
    }
}
