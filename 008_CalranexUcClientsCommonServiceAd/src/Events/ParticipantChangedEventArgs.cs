/*
 * Describes a participant change within a conversation: the conversation id, the id the
 * participant had before, and the participant object as it is now. Keeping the old id separately
 * lets handlers find the entry under its previous id even when the new participant carries a
 * different one. All three values are set in the constructor.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class ParticipantChangedEventArgs : EventArgs
    {
	    private string conversationId;
        private string oldParticipantId;
        private Participant participant;
        public ParticipantChangedEventArgs(string conversationId, string oldParticipantId, Participant participant)
        {
            this.conversationId = conversationId;
            this.oldParticipantId = oldParticipantId;
            this.participant = participant;
        }
		
		public string ConversationId
        {
            get { return conversationId; }
        }
        public string OldParticipantId
        {
            get { return oldParticipantId; }
        }
        public Participant Participant
        {
            get { return participant; }
        }
    }
}
