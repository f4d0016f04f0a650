/*
 * Reports the new state of one media type for a contact in a conversation; the values come from
 * the constructor and are only read afterwards.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class ParticipantMediaStateUpdatedEventArgs : EventArgs
    {
        private string contactId;	
        private string conversationId;	
        private MediaType mediaType;
		private MediaState mediaState;	
	
		/// <summary>
		/// Both ids are strings, so the compiler cannot catch the conversation and contact ids
		/// being passed in the wrong order.
		/// </summary>
		public ParticipantMediaStateUpdatedEventArgs(string conversationId, string contactId, MediaType mediaType, MediaState mediaState)
        {
			this.conversationId = conversationId;	
            this.contactId = contactId;
			this.mediaType = mediaType;
			this.mediaState = mediaState;
        }

		public string ContactId 
		{
			get { return contactId; }
		}	    
		
		public string ConversationId 
		{
			get { return conversationId; }
		}
		
		public MediaType MediaType 
		{
			get { return mediaType; }
		}
		
		public MediaState MediaState 
		{
			get { return mediaState; }
		}		
    }

}
