using System;
using System.Linq;
using System.Text;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Data type the represents an event fired when a remote party offers us media for a conversation.
    /// </summary>
    public class ConversationRemoteMediaOffered
    {
        /// <summary>
        /// All three fields are set once in the constructor and exposed read-only.
        /// </summary>
        private string conversationId;
        private string participantId;
        private MediaType mediaType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conversationId">The conversation to which the media offer pertains</param>
        /// <param name="participantId">The participant to whom the media offer pertains</param>
        /// <param name="mediaType">The type of media that the participant is offering</param>
        public ConversationRemoteMediaOffered(String conversationId, String participantId, MediaType mediaType)
        {
            this.conversationId = conversationId;
            this.participantId = participantId;
            this.mediaType = mediaType;
        }

        /// <summary>
        /// The conversation to which the media offer pertains
        /// </summary>
        public string ConversationId
        {
            get { return conversationId; }
        }

        /// <summary>
        /// The participant who is offering the media
        /// </summary>
        public string ParticipantId
        {
            get { return participantId; }
        }

        /// <summary>
        /// The type of media the participant is offering
        /// </summary>
        public MediaType MediaType
        {
            get { return mediaType; }
        }

        /// <summary>
        /// Conversion function to convert from a native type to the corresponding Client type
        /// </summary>
        /// <param name="e">The <c>ConversationRemoteMediaOfferedEventArgs</c> to be converted</param>
        /// <returns>A <c>ConversationRemoteMediaOffered</c> object</returns>
        internal static ConversationRemoteMediaOffered Convert(ConversationRemoteMediaOfferedEventArgs e)
        {
            // Identifiers are copied as given; only the media type is mapped from the adaptor
            // enumeration.
            return new ConversationRemoteMediaOffered(
                e.ConversationId,
                e.ParticipantId,
                Media.Convert(e.MediaType));
        }
    }
}
