/*
 * Carries a media object for one participant in one conversation, identified by the conversation
 * and participant ids, all stored unchanged and read through getters.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class ParticipantMediaDataEventArgs : EventArgs
    {
        private Media media;       
		private string conversationId;       
        private string participantId;        
		
        public Media Media
        {
            get { return media; }
        }
        
        public string ConversationId
        {
            get { return conversationId; }
        }
        
        public string ParticipantId
        {
            get { return participantId; }
        }

        /// <summary>
        /// Arguments run conversation id, participant id, media; swapping the two string ids
        /// compiles without complaint, since both are strings.
        /// </summary>
        public ParticipantMediaDataEventArgs(string conversationId, string participantId, Media media)
        {
			this.conversationId = conversationId;			
			this.participantId = participantId;
            this.media = media;
        }		
    }
}
