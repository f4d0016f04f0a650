namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService {
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ConversationCallbackListenerClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener>, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener {
        
        public ConversationCallbackListenerClient() {
        }
        
        public ConversationCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConversationCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConversationCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConversationCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onConversationStarted(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationStarted request) {
            base.Channel.onConversationStarted(request);
        }
        
        public void onConversationStarted(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Conversation conversation) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationStarted inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationStarted();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversation = conversation;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onConversationStarted(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onConversationEnded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationEnded request) {
            base.Channel.onConversationEnded(request);
        }
        
        public void onConversationEnded(int sequenceNumber, string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationEndedReason reason, string reasonText) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationEnded inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationEnded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.reason = reason;
            inValue.reasonText = reasonText;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onConversationEnded(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onConversationSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationSnapshot request) {
            base.Channel.onConversationSnapshot(request);
        }
        
        public void onConversationSnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Conversation[] conversations, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationServiceCapability[] capabilities) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationSnapshot inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversations = conversations;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onConversationSnapshot(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onParticipantAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantAdded request) {
            base.Channel.onParticipantAdded(request);
        }
        
        public void onParticipantAdded(int sequenceNumber, string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant participant) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantAdded inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantAdded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.participant = participant;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onParticipantAdded(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onParticipantRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantRemoved request) {
            base.Channel.onParticipantRemoved(request);
        }
        
        public void onParticipantRemoved(int sequenceNumber, string clientId, string conversationId, string participantId) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantRemoved inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.participantId = participantId;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onParticipantRemoved(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onParticipantMediaDataUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantMediaDataUpdated request) {
            base.Channel.onParticipantMediaDataUpdated(request);
        }
        
        public void onParticipantMediaDataUpdated(int sequenceNumber, string clientId, string conversationId, string participantId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Media mediaData) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantMediaDataUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantMediaDataUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.participantId = participantId;
            inValue.mediaData = mediaData;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onParticipantMediaDataUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Error Error) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onError inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onParticipantChanged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantChanged request) {
            base.Channel.onParticipantChanged(request);
        }
        
        public void onParticipantChanged(int sequenceNumber, string clientId, string conversationId, string oldParticipantId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Participant participant) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantChanged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onParticipantChanged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.oldParticipantId = oldParticipantId;
            inValue.participant = participant;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onParticipantChanged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onRemoteMediaOffered(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onRemoteMediaOffered request) {
            base.Channel.onRemoteMediaOffered(request);
        }
        
        public void onRemoteMediaOffered(int sequenceNumber, string clientId, string conversationId, string participantId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaType mediaType) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onRemoteMediaOffered inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onRemoteMediaOffered();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.participantId = participantId;
            inValue.mediaType = mediaType;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onRemoteMediaOffered(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationServiceCapability[] capabilities) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onCapabilitiesUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onConversationCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationCapabilitiesUpdated request) {
            base.Channel.onConversationCapabilitiesUpdated(request);
        }
        
        public void onConversationCapabilitiesUpdated(int sequenceNumber, string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCapability[] capabilities) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationCapabilitiesUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onConversationCapabilitiesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener.onConversationConfigUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationConfigUpdated request) {
            base.Channel.onConversationConfigUpdated(request);
        }
        
        public void onConversationConfigUpdated(int sequenceNumber, string clientId, string conversationId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationConfigType conversationConfig) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationConfigUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.onConversationConfigUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.conversationId = conversationId;
            inValue.conversationConfig = conversationConfig;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ConversationCallbackListener)(this)).onConversationConfigUpdated(inValue);
        }
    }
}
