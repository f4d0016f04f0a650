/*
 * Names by id the participant removed from a conversation, with the conversation id alongside.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{

	public class ParticipantRemovedEventArgs : EventArgs
    {
		private string participantId;
	    private string conversationId;

        /// <summary>
        /// The conversation id comes first in the constructor, even though the participant field is
        /// declared first.
        /// </summary>
        public ParticipantRemovedEventArgs(string conversationId, string participantId)
        {
			this.conversationId = conversationId;
            this.participantId = participantId;
        }

        public string ParticipantId
        {
            get { return participantId; }
        }
        public string ConversationId
        {
            get { return conversationId; }
        }
	}
}
