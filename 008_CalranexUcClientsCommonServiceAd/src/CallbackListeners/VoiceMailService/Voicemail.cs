namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://voicemail.v2.soap.uc.calranex.com/types")]
    public partial class MessagePlayerEvent {
        
        private string sessionIdField;
        
        private long timestampField;
        
        private long positionField;
        
        private MessagePlayerEventType eventTypeField;
        
        private MessagePlayerEventReason eventReasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MessagePlayerEventType eventType {
            get {
                return this.eventTypeField;
            }
            set {
                this.eventTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public MessagePlayerEventReason eventReason {
            get {
                return this.eventReasonField;
            }
            set {
                this.eventReasonField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://voicemail.v2.soap.uc.calranex.com/types")]
    public partial class MessageCounts {
        private uint voiceMailTotalField;
        
        private ushort unreadVoiceMailCountField;
        
        private ushort deletedVoiceMailCountField;
        
        private ushort deletedUnreadVoiceMailCountField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint voiceMailTotal {
            get {
                return this.voiceMailTotalField;
            }
            set {
                this.voiceMailTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort unreadVoiceMailCount {
            get {
                return this.unreadVoiceMailCountField;
            }
            set {
                this.unreadVoiceMailCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ushort deletedVoiceMailCount {
            get {
                return this.deletedVoiceMailCountField;
            }
            set {
                this.deletedVoiceMailCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ushort deletedUnreadVoiceMailCount {
            get {
                return this.deletedUnreadVoiceMailCountField;
            }
            set {
                this.deletedUnreadVoiceMailCountField = value;
            }
        }
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public partial class onError {
        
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
    [System.ServiceModel.MessageContractAttribute(WrapperName="onVoiceMailSnapshot", WrapperNamespace="http://client.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onVoiceMailSnapshot {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=2)]
        public MessageCounts messageCounts;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=3)]
        public VoiceMailCapability[] capabilities;
        
        public onVoiceMailSnapshot() {
        }
        
        public onVoiceMailSnapshot(int sequenceNumber, string clientId, MessageCounts messageCounts, VoiceMailCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.messageCounts = messageCounts;
            this.capabilities = capabilities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onCapabilitiesUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=2)]
        public VoiceMailCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, VoiceMailCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onMessagePlayerEvent", WrapperNamespace="http://client.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onMessagePlayerEvent {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=2)]
        public MessagePlayerEvent @event;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=3)]
        public MessagePlayerSession session;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=4)]
        public MessagePlayerCapability[] capabilities;
        
        public onMessagePlayerEvent() {
        }
        
        public onMessagePlayerEvent(int sequenceNumber, string clientId, MessagePlayerEvent @event, MessagePlayerSession session, MessagePlayerCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.@event = @event;
            this.session = session;
            this.capabilities = capabilities;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onMessagePlayerVolumeUpdated", WrapperNamespace="http://client.voicemail.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class onMessagePlayerVolumeUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=2)]
        public string sessionId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.voicemail.v2.soap.uc.calranex.com", Order=3)]
        public int volume;
        
        public onMessagePlayerVolumeUpdated() {
        }
        
        public onMessagePlayerVolumeUpdated(int sequenceNumber, string clientId, string sessionId, int volume) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.sessionId = sessionId;
            this.volume = volume;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class VoiceMailCallbackListenerClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener>, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener {
        
        public VoiceMailCallbackListenerClient() {
        }
        
        public VoiceMailCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VoiceMailCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VoiceMailCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VoiceMailCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener.onError(onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Error Error) {
            onError inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener)(this)).onError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener.onVoiceMailSnapshot(onVoiceMailSnapshot request) {
            base.Channel.onVoiceMailSnapshot(request);
        }
        
        public void onVoiceMailSnapshot(int sequenceNumber, string clientId, MessageCounts messageCounts, VoiceMailCapability[] capabilities) {
            onVoiceMailSnapshot inValue = new onVoiceMailSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.messageCounts = messageCounts;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener)(this)).onVoiceMailSnapshot(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, VoiceMailCapability[] capabilities) {
            onCapabilitiesUpdated inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener.onMessagePlayerEvent(onMessagePlayerEvent request) {
            base.Channel.onMessagePlayerEvent(request);
        }
        
        public void onMessagePlayerEvent(int sequenceNumber, string clientId, MessagePlayerEvent @event, MessagePlayerSession session, MessagePlayerCapability[] capabilities) {
            onMessagePlayerEvent inValue = new onMessagePlayerEvent();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.@event = @event;
            inValue.session = session;
            inValue.capabilities = capabilities;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener)(this)).onMessagePlayerEvent(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener.onMessagePlayerVolumeUpdated(onMessagePlayerVolumeUpdated request) {
            base.Channel.onMessagePlayerVolumeUpdated(request);
        }
        
        public void onMessagePlayerVolumeUpdated(int sequenceNumber, string clientId, string sessionId, int volume) {
            onMessagePlayerVolumeUpdated inValue = new onMessagePlayerVolumeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.sessionId = sessionId;
            inValue.volume = volume;
            ((Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.VoiceMailCallbackListener)(this)).onMessagePlayerVolumeUpdated(inValue);
        }
    }
}
