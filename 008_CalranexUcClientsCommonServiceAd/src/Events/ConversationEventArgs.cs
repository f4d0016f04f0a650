using System;
using System.Linq;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Defines event information about Conversation Service Capabilities Updated event
    /// </summary> 
    public class ConversationServiceCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Capabilities from on Conversation service
        /// </summary>
        private ConversationServiceCapability[] capabilities;

        /// <summary>
        /// Initializes an instance of ConversationServiceCapabilitiesUpdatedEventArgs.
        /// </summary>
        /// <param name="capabilities">Conversation service capabilities</param>
        public ConversationServiceCapabilitiesUpdatedEventArgs(ConversationServiceCapability[] capabilities)
        {
            // This class covers the whole service, while ConversationCapabilitiesUpdatedEventArgs
            // covers capabilities for a single conversation id.
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Conversation service capabilities.
        /// </summary>
        public ConversationServiceCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines event information about Conversation Capabilities Updated event
    /// </summary> 
    public class ConversationCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Capabilities from on Conversation 
        /// </summary>
        private ConversationCapability[] capabilities;

        /// <summary>
        /// conversation id
        /// </summary>
        private string conversationId;

        /// <summary>
        /// Initializes an instance of ConversationCapabilitiesUpdatedEventArgs.
        /// </summary>
        /// <param name="conversationId">id of the conversation associated with update</param>
        /// <param name="capabilities">conversation capabilities</param>
        public ConversationCapabilitiesUpdatedEventArgs(string conversationId, ConversationCapability[] capabilities)
        {
            // The argument order is the opposite of the field assignments: conversation id first,
            // then capabilities.
            this.capabilities = capabilities;
            this.conversationId = conversationId;
        }

        /// <summary>
        /// Conversation capabilities.
        /// </summary>
        public ConversationCapability[] Capabilities
        {
            get { return this.capabilities; }
        }

        /// <summary>
        /// Conversation identifier
        /// </summary>
        public string ConversationId
        {
            get { return this.conversationId; }
        }
    }

    /// <summary>
    /// Defines event information about ConversationEnded event
    /// </summary> 
    public class ConversationEndedEventArgs : EventArgs
    {
        /// <summary>
        /// conversation id
        /// </summary>
        private string conversationId;

        /// <summary>
        /// ended reason
        /// </summary>
        private ConversationEndedReason reason;

        /// <summary>
        /// reason text
        /// </summary>
        private string reasonText;

        /// <summary>
        /// Initializes an instance of ConversationEndedEventArgs.
        /// </summary>
        /// <param name="conversationId">An identifier of the conversation</param>
        /// <param name="reason">Conversation end reason</param>
        /// <param name="reasonText">Text that describes conversation end reason</param>
        public ConversationEndedEventArgs(string conversationId, ConversationEndedReason reason, string reasonText)
        {
            // reasonText is kept separately from the Reason value and may be null.
            this.conversationId = conversationId;
            this.reason = reason;
            this.reasonText = reasonText;
        }

        /// <summary>
        /// An identifier of the conversation
        /// </summary>
        public string ConversationId
        {
            get { return this.conversationId; }
        }

        /// <summary>
        /// Conversation end reason
        /// </summary>
        public ConversationEndedReason Reason
        {
            get { return this.reason; }
        }


        /// <summary>
        /// Text that describes conversation end reason
        /// </summary>
        public string ReasonText
        {
            get { return this.reasonText; }
        }
    }

    /// <summary>
    /// Defines event information about ConversationConfigUpdated event
    /// </summary> 
     public class ConversationConfigUpdatedEventArgs : EventArgs
    {
         /// <summary>
         /// conversation id
         /// </summary>
         private string conversationId;

         /// <summary>
         /// conversation config
         /// </summary>
         private ConversationConfigType conversationConfig;

         /// <summary>
         /// Initializes an instance of ConversationConfigUpdatedEventArgs.
         /// </summary>
         /// <param name="conversationId">conversation id</param>
         /// <param name="conversationConfig">configuration type</param>
         public ConversationConfigUpdatedEventArgs(string conversationId, ConversationConfigType conversationConfig)
         {
             // Both values are stored exactly as given.
             this.conversationId = conversationId;
             this.conversationConfig = conversationConfig;
         }

         /// <summary>
         /// An identifier of the conversation
         /// </summary>
         public string ConversationId
         {
             get { return this.conversationId; }
         }

         /// <summary>
         /// Conversation config
         /// </summary>
         public ConversationConfigType ConversationConfig
         {
             get { return this.conversationConfig; }
         }
    }

    /// <summary>
    /// Defines event information about ConversationRemoteMediaOffered event
    /// </summary> 
    public class ConversationRemoteMediaOfferedEventArgs : EventArgs
    {
        /// <summary>
        /// conversation id
        /// </summary>
        private string conversationId;

        /// <summary>
        /// participant id
        /// </summary>
        private string participantId;

        /// <summary>
        /// media type
        /// </summary>
        private MediaType mediaType;   
 
        /// <summary>
        /// Initializes an instance of ConversationRemoteMediaOfferedEventArgs.
        /// </summary>
        /// <param name="conversationId">conversation id</param>
        /// <param name="participantId">participant id</param>
        /// <param name="mediaType">media type</param>
        public ConversationRemoteMediaOfferedEventArgs(string conversationId, string participantId, MediaType mediaType)
        {
            // A media offer is tied to both a conversation and one participant within it.
            this.conversationId = conversationId;
            this.participantId = participantId;
            this.mediaType = mediaType;
       }

        /// <summary>
        /// An identifier of the conversation
        /// </summary>
        public string ConversationId
        {
            get { return this.conversationId; }
        }
        /// <summary>
        /// An identifier of the participant
        /// </summary>
        public string ParticipantId
        {
            get { return this.participantId; }
        }
        /// <summary>
        /// mediaType
        /// </summary>
        public MediaType MediaType
        {
            get { return this.mediaType; }
        }
    }

    /// <summary>
    /// Defines event information about Conversation SnapshotChanged event
    /// </summary> 
    public class ConversationSnapshotEventArgs : EventArgs
    {
        /// <summary>
        /// Conversations
        /// </summary>
        private Conversation[] conversations;

        /// <summary>
        /// Conversation service capabilities
        /// </summary>
        private ConversationServiceCapability[] capabilities;

        /// <summary>
        /// Initializes an instance of ConversationSnapshotEventArgs.
        /// </summary>
        /// <param name="conversations">a set of conversations</param>
        /// <param name="capabilities">an array of conversation service capabilities</param>
        public ConversationSnapshotEventArgs(Conversation[] conversations,
                                             ConversationServiceCapability[] capabilities)
        {
            // The conversation and capability arrays are the caller's own instances.
            this.conversations = conversations;
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Conversations.
        /// </summary>
        public Conversation[] Conversations
        {
            get { return this.conversations; }
        }

        /// <summary>
        /// Conversation service capabilities.
        /// </summary>
        public ConversationServiceCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines event information about Conversation Started event
    /// </summary> 
    public class ConversationStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Conversation
        /// </summary>
        private Conversation conversation;

        /// <summary>
        /// Initializes an instance of ConversationStartedEventArgs.
        /// </summary>
        /// <param name="conversation">a conversation</param>
        public ConversationStartedEventArgs(Conversation conversation)
        {
            // The conversation object is passed on by reference.
            this.conversation = conversation;
        }

        /// <summary>
        /// A conversation
        /// </summary>
        public Conversation Conversation
        {
            get { return this.conversation; }
        }
    }    
}
