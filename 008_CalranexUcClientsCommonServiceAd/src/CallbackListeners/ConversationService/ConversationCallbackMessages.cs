namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConversationStarted", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConversationStarted {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public Conversation conversation;
        
        public onConversationStarted() {
        }
        
        public onConversationStarted(int sequenceNumber, string clientId, Conversation conversation) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversation = conversation;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConversationEnded", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConversationEnded {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public ConversationEndedReason reason;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=4)]
        public string reasonText;
        
        public onConversationEnded() {
        }
        
        public onConversationEnded(int sequenceNumber, string clientId, string conversationId, ConversationEndedReason reason, string reasonText) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.reason = reason;
            this.reasonText = reasonText;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConversationSnapshot", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConversationSnapshot {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("conversations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public Conversation[] conversations;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public ConversationServiceCapability[] capabilities;
        
        public onConversationSnapshot() {
        }
        
        public onConversationSnapshot(int sequenceNumber, string clientId, Conversation[] conversations, ConversationServiceCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversations = conversations;
            this.capabilities = capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onParticipantAdded", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onParticipantAdded {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public Participant participant;
        
        public onParticipantAdded() {
        }
        
        public onParticipantAdded(int sequenceNumber, string clientId, string conversationId, Participant participant) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participant = participant;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onParticipantRemoved", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onParticipantRemoved {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public string participantId;
        
        public onParticipantRemoved() {
        }
        
        public onParticipantRemoved(int sequenceNumber, string clientId, string conversationId, string participantId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participantId = participantId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onParticipantMediaDataUpdated", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onParticipantMediaDataUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public string participantId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=4)]
        public Media mediaData;
        
        public onParticipantMediaDataUpdated() {
        }
        
        public onParticipantMediaDataUpdated(int sequenceNumber, string clientId, string conversationId, string participantId, Media mediaData) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participantId = participantId;
            this.mediaData = mediaData;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public class onError {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=0)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=1)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=2)]
        public Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onParticipantChanged", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onParticipantChanged {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public string oldParticipantId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=4)]
        public Participant participant;
        
        public onParticipantChanged() {
        }
        
        public onParticipantChanged(int sequenceNumber, string clientId, string conversationId, string oldParticipantId, Participant participant) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.oldParticipantId = oldParticipantId;
            this.participant = participant;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onRemoteMediaOffered", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onRemoteMediaOffered {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public string participantId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=4)]
        public MediaType mediaType;
        
        public onRemoteMediaOffered() {
        }
        
        public onRemoteMediaOffered(int sequenceNumber, string clientId, string conversationId, string participantId, MediaType mediaType) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.participantId = participantId;
            this.mediaType = mediaType;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCapabilitiesUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public ConversationServiceCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, ConversationServiceCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConversationCapabilitiesUpdated", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConversationCapabilitiesUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public ConversationCapability[] capabilities;
        
        public onConversationCapabilitiesUpdated() {
        }
        
        public onConversationCapabilitiesUpdated(int sequenceNumber, string clientId, string conversationId, ConversationCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.capabilities = capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onConversationConfigUpdated", WrapperNamespace="http://client.conversation.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onConversationConfigUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=2)]
        public string conversationId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.conversation.v2.soap.uc.calranex.com", Order=3)]
        public ConversationConfigType conversationConfig;
        
        public onConversationConfigUpdated() {
        }
        
        public onConversationConfigUpdated(int sequenceNumber, string clientId, string conversationId, ConversationConfigType conversationConfig) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.conversationId = conversationId;
            this.conversationConfig = conversationConfig;
        }
    }
}
