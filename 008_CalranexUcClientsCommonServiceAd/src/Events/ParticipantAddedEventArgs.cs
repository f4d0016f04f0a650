/*
 * Pairs a newly added participant with the id of its conversation; both are set in the constructor
 * and only read afterwards.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{

	public class ParticipantAddedEventArgs : EventArgs
    {
		private string conversationId;
		private Participant participant;

        /// <summary>
        /// Neither argument is checked, so a null id or participant reaches handlers unchanged.
        /// </summary>
        public ParticipantAddedEventArgs(string conversationId, Participant participant)
        {
            this.conversationId = conversationId;
		    this.participant = participant;
        }

	    public string ConversationId
        {
            get { return conversationId; }
        }
		
		public Participant Participant
        {
            get { return participant; }
        }
	}
}
