/*
 * Reports a new media address for one contact in a conversation, tagged with the media type the
 * address belongs to. All four values are set in the constructor and exposed through getters.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class ParticipantMediaAddressUpdatedEventArgs : EventArgs
    {
        private string contactId;	
        private string conversationId;	
        private MediaType mediaType;
		private string mediaAddress;	
		
		/// <summary>
		/// The conversation id comes before the contact id here, the reverse of the field
		/// declarations; both are strings, so swapped arguments still compile.
		/// </summary>
		public ParticipantMediaAddressUpdatedEventArgs(string conversationId, string contactId, MediaType mediaType, string mediaAddress)
        {
			this.conversationId = conversationId;	
            this.contactId = contactId;
			this.mediaType = mediaType;
			this.mediaAddress = mediaAddress;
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
		
		public string MediaAddress 
		{
			get { return mediaAddress; }
		}		
    }

}
