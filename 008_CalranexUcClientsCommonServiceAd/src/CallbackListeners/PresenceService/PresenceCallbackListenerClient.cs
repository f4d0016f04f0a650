namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService {
    using System.ServiceModel;
    
    
    [System.Xml.Serialization.XmlInclude(typeof(onError))]
    [System.Xml.Serialization.XmlInclude(typeof(onCapabilitiesUpdated))]
    [System.Xml.Serialization.XmlInclude(typeof(onPresenceSnapshot))]
    [System.Xml.Serialization.XmlInclude(typeof(onCustomPresenceStatesUpdated))]
    [System.Xml.Serialization.XmlInclude(typeof(onDerivedPresenceUpdated))]
    [System.Xml.Serialization.XmlInclude(typeof(onPrivacyListUpdated))]
    [System.Xml.Serialization.XmlInclude(typeof(onCalendarIntegrationUpdated))]
    [System.Xml.Serialization.XmlInclude(typeof(onPhonePresenceOptionUpdated))]
    [System.Xml.Serialization.XmlInclude(typeof(onSubscriptionRequest))]
    [System.Xml.Serialization.XmlInclude(typeof(onOutOfOfficeUpdated))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCallbackLi" +
        "stener")]
    public interface PresenceCallbackListener {
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onError", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onErrorResponse")]
        void onError(onError request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onCapabilitiesU" +
            "pdated", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onCapabilitiesUp" +
            "datedResponse")]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onPresenceSnap" +
            "shot", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onPresenceSnapshotR" +
            "esponse")]
        void onPresenceSnapshot(onPresenceSnapshot request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onCustomPresenc" +
            "eStatesUpdated", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onCustomPres" +
            "enceStatesUpdatedResponse")]
        void onCustomPresenceStatesUpdated(onCustomPresenceStatesUpdated request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onDerivedPrese" +
            "nceUpdated", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onDerivedPres" +
            "enceUpdatedResponse")]
        void onDerivedPresenceUpdated(onDerivedPresenceUpdated request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onPrivacyList" +
            "Updated", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onPrivacyListUp" +
            "datedResponse")]
        void onPrivacyListUpdated(onPrivacyListUpdated request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onCalendarInte" +
            "grationUpdated", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onCalendarInte" +
            "grationUpdatedResponse")]
        void onCalendarIntegrationUpdated(onCalendarIntegrationUpdated request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onPhoneOption" +
            "Updated", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onPhoneOptionU" +
            "pdatedResponse")]
        void onPhonePresenceOptionUpdated(onPhonePresenceOptionUpdated request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onSubscriptio" +
            "nRequest", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onSubscription" +
            "RequestResponse")]
        void onSubscriptionRequest(onSubscriptionRequest request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onOutOfOffice" +
            "Updated", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onOutOfOfficeUpd" +
            "atedResponse")]
        void onOutOfOfficeUpdated(onOutOfOfficeUpdated request);
        
        [OperationContractAttribute(IsOneWay=true, Action="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onOtherClient" +
            "LoginDetected", ReplyAction="http://client.presence.v2.soap.uc.cisco.com/PresenceCallbackListener/onOtherClien" +
            "tLoginDetectedResponse")]
        void onOtherClientLoginDetected(onOtherClientLoginDetected request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    public partial class onError {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    [MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    public partial class onCapabilitiesUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("presenceCapability", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PresenceCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, PresenceCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onPresenceSnapshot", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    public partial class onPresenceSnapshot {
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("presenceCapability", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PresenceCapability[] capabilities;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=3)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("customPresenceState", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomPresenceState[] customPresenceStates;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=4)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("privacyEntry", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PrivacyEntry[] privacyList;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool companyAllowed;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool allOthersAllowed;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PhonePresenceOptionType PhonePresenceOption;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=8)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool calendarIntegration;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=9)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string outOfOfficeStatus;
        
        public onPresenceSnapshot() {
        }
        
        public onPresenceSnapshot(int sequenceNumber, string clientId, PresenceCapability[] capabilities, CustomPresenceState[] customPresenceStates, PrivacyEntry[] privacyList, bool companyAllowed, bool allOthersAllowed, PhonePresenceOptionType PhonePresenceOption, bool calendarIntegration, string outOfOfficeStatus) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
            this.customPresenceStates = customPresenceStates;
            this.privacyList = privacyList;
            this.companyAllowed = companyAllowed;
            this.allOthersAllowed = allOthersAllowed;
            this.PhonePresenceOption = PhonePresenceOption;
            this.calendarIntegration = calendarIntegration;
            this.outOfOfficeStatus = outOfOfficeStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onCustomPresenceStatesUpdated", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    public partial class onCustomPresenceStatesUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("customPresenceState", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomPresenceState[] customPresenceStates;
        
        public onCustomPresenceStatesUpdated() {
        }
        
        public onCustomPresenceStatesUpdated(int sequenceNumber, string clientId, CustomPresenceState[] customPresenceStates) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.customPresenceStates = customPresenceStates;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onDerivedPresenceUpdated", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    public partial class onDerivedPresenceUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PresenceDetails presenceDetails;
        
        public onDerivedPresenceUpdated() {
        }
        
        public onDerivedPresenceUpdated(int sequenceNumber, string clientId, PresenceDetails presenceDetails) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.presenceDetails = presenceDetails;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onPrivacyListUpdated", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    public partial class onPrivacyListUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("privacyEntry", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PrivacyEntry[] PrivacyList;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool companyAllowed;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool allOthersAllowed;
        
        public onPrivacyListUpdated() {
        }
        
        public onPrivacyListUpdated(int sequenceNumber, string clientId, PrivacyEntry[] PrivacyList, bool companyAllowed, bool allOthersAllowed) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.PrivacyList = PrivacyList;
            this.companyAllowed = companyAllowed;
            this.allOthersAllowed = allOthersAllowed;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onCalendarIntegrationUpdated", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onCalendarIntegrationUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool calendarIntegration;
        
        public onCalendarIntegrationUpdated() {
        }
        
        public onCalendarIntegrationUpdated(int sequenceNumber, string clientId, bool calendarIntegration) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.calendarIntegration = calendarIntegration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onPhonePresenceOptionUpdated", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onPhonePresenceOptionUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PhonePresenceOptionType phonePresenceOption;
        
        public onPhonePresenceOptionUpdated() {
        }
        
        public onPhonePresenceOptionUpdated(int sequenceNumber, string clientId, PhonePresenceOptionType phonePresenceOption) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.phonePresenceOption = phonePresenceOption;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onSubscriptionRequest", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onSubscriptionRequest {

        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contactId;
        
        public onSubscriptionRequest() {
        }
        
        public onSubscriptionRequest(int sequenceNumber, string clientId, string contactId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.contactId = contactId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onOutOfOfficeUpdated", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onOutOfOfficeUpdated {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status;
        
        public onOutOfOfficeUpdated() {
        }
        
        public onOutOfOfficeUpdated(int sequenceNumber, string clientId, string status) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.status = status;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(WrapperName="onOtherClientLoginDetected", WrapperNamespace="http://client.presence.v2.soap.uc.cisco.com", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class onOtherClientLoginDetected {
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sequenceNumber;
        
        [MessageBodyMemberAttribute(Namespace="http://client.presence.v2.soap.uc.cisco.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string clientId;
        
        public onOtherClientLoginDetected() {
        }
        
        public onOtherClientLoginDetected(int sequenceNumber, string clientId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PresenceCallbackListenerClient : System.ServiceModel.ClientBase<PresenceCallbackListener>, PresenceCallbackListener {
        public PresenceCallbackListenerClient() {
        }
        
        public PresenceCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PresenceCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PresenceCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PresenceCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onError(onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Error Error) {
            onError inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((PresenceCallbackListener)(this)).onError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, PresenceCapability[] capabilities) {
            onCapabilitiesUpdated inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((PresenceCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onPresenceSnapshot(onPresenceSnapshot request) {
            base.Channel.onPresenceSnapshot(request);
        }
        
        public void onPresenceSnapshot(int sequenceNumber, string clientId, PresenceCapability[] capabilities, CustomPresenceState[] customPresenceStates, PrivacyEntry[] privacyList, bool companyAllowed, bool allOthersAllowed, PhonePresenceOptionType PhonePresenceOption, bool calendarIntegration, string outOfOfficeStatus) {
            onPresenceSnapshot inValue = new onPresenceSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            inValue.customPresenceStates = customPresenceStates;
            inValue.privacyList = privacyList;
            inValue.companyAllowed = companyAllowed;
            inValue.allOthersAllowed = allOthersAllowed;
            inValue.PhonePresenceOption = PhonePresenceOption;
            inValue.calendarIntegration = calendarIntegration;
            inValue.outOfOfficeStatus = outOfOfficeStatus;
            ((PresenceCallbackListener)(this)).onPresenceSnapshot(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onCustomPresenceStatesUpdated(onCustomPresenceStatesUpdated request) {
            base.Channel.onCustomPresenceStatesUpdated(request);
        }
        
        public void onCustomPresenceStatesUpdated(int sequenceNumber, string clientId, CustomPresenceState[] customPresenceStates) {
            onCustomPresenceStatesUpdated inValue = new onCustomPresenceStatesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.customPresenceStates = customPresenceStates;
            ((PresenceCallbackListener)(this)).onCustomPresenceStatesUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onDerivedPresenceUpdated(onDerivedPresenceUpdated request) {
            base.Channel.onDerivedPresenceUpdated(request);
        }
        
        public void onDerivedPresenceUpdated(int sequenceNumber, string clientId, PresenceDetails presenceDetails) {
            onDerivedPresenceUpdated inValue = new onDerivedPresenceUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.presenceDetails = presenceDetails;
            ((PresenceCallbackListener)(this)).onDerivedPresenceUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onPrivacyListUpdated(onPrivacyListUpdated request) {
            base.Channel.onPrivacyListUpdated(request);
        }
        
        public void onPrivacyListUpdated(int sequenceNumber, string clientId, PrivacyEntry[] PrivacyList, bool companyAllowed, bool allOthersAllowed) {
            onPrivacyListUpdated inValue = new onPrivacyListUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.PrivacyList = PrivacyList;
            inValue.companyAllowed = companyAllowed;
            inValue.allOthersAllowed = allOthersAllowed;
            ((PresenceCallbackListener)(this)).onPrivacyListUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onCalendarIntegrationUpdated(onCalendarIntegrationUpdated request) {
            base.Channel.onCalendarIntegrationUpdated(request);
        }
        
        public void onCalendarIntegrationUpdated(int sequenceNumber, string clientId, bool calendarIntegration) {
            onCalendarIntegrationUpdated inValue = new onCalendarIntegrationUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.calendarIntegration = calendarIntegration;
            ((PresenceCallbackListener)(this)).onCalendarIntegrationUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onPhonePresenceOptionUpdated(onPhonePresenceOptionUpdated request) {
            base.Channel.onPhonePresenceOptionUpdated(request);
        }
        
        public void onPhonePresenceOptionUpdated(int sequenceNumber, string clientId, PhonePresenceOptionType phonePresenceOption) {
            onPhonePresenceOptionUpdated inValue = new onPhonePresenceOptionUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.phonePresenceOption = phonePresenceOption;
            ((PresenceCallbackListener)(this)).onPhonePresenceOptionUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onSubscriptionRequest(onSubscriptionRequest request) {
            base.Channel.onSubscriptionRequest(request);
        }
        
        public void onSubscriptionRequest(int sequenceNumber, string clientId, string contactId) {
            onSubscriptionRequest inValue = new onSubscriptionRequest();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.contactId = contactId;
            ((PresenceCallbackListener)(this)).onSubscriptionRequest(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onOutOfOfficeUpdated(onOutOfOfficeUpdated request) {
            base.Channel.onOutOfOfficeUpdated(request);
        }
        
        public void onOutOfOfficeUpdated(int sequenceNumber, string clientId, string status) {
            onOutOfOfficeUpdated inValue = new onOutOfOfficeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.status = status;
            ((PresenceCallbackListener)(this)).onOutOfOfficeUpdated(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void PresenceCallbackListener.onOtherClientLoginDetected(onOtherClientLoginDetected request) {
            base.Channel.onOtherClientLoginDetected(request);
        }
        
        public void onOtherClientLoginDetected(int sequenceNumber, string clientId) {
            onOtherClientLoginDetected inValue = new onOtherClientLoginDetected();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            ((PresenceCallbackListener)(this)).onOtherClientLoginDetected(inValue);
        }
    }
}

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ComponentModel;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class Error
    {
        
        private int codeField;
        
        private ErrorDetail[] detailsField;
        
        [XmlElementAttribute(Order=0)]
        public int code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
        
        [XmlElementAttribute("details", Order=1)]
        public ErrorDetail[] details
        {
            get
            {
                return this.detailsField;
            }
            set
            {
                this.detailsField = value;
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://v2.soap.uc.calranex.com/Base")]
    public class ErrorDetail
    {
        
        private string keyField;
        
        private string valueField;
        
        [XmlElementAttribute(Order=0)]
        public string key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class PresenceDetails
    {
        
        private PresenceState presenceStateField;
        
        private string messageField;
        
        private PhoneState onThePhoneField;
        
        private bool inMeetingField;
        
        private bool isManualField;
        
        [XmlElementAttribute(Order=0)]
        public PresenceState presenceState
        {
            get
            {
                return this.presenceStateField;
            }
            set
            {
                this.presenceStateField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public PhoneState onThePhone
        {
            get
            {
                return this.onThePhoneField;
            }
            set
            {
                this.onThePhoneField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public bool inMeeting
        {
            get
            {
                return this.inMeetingField;
            }
            set
            {
                this.inMeetingField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public bool isManual
        {
            get
            {
                return this.isManualField;
            }
            set
            {
                this.isManualField = value;
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class PrivacyEntry
    {
        
        private PrivacyEntryType privacyEntryTypeField;
        
        private string valueField;
        
        private bool allowedField;
        
        [XmlElementAttribute(Order=0)]
        public PrivacyEntryType privacyEntryType
        {
            get
            {
                return this.privacyEntryTypeField;
            }
            set
            {
                this.privacyEntryTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public bool allowed
        {
            get
            {
                return this.allowedField;
            }
            set
            {
                this.allowedField = value;
            }
        }
    }
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public class CustomPresenceState
    {
        
        private PresenceState stateField;
        
        private string messageField;
        
        [XmlElementAttribute(Order=0)]
        public PresenceState state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://presence.v2.soap.uc.cisco.com/types")]
    public enum PrivacyEntryType
    {
        CONTACT_ID, 
        DOMAIN
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://presence.v2.soap.uc.cisco.com/types")]
    public enum PhoneState
    {
        ON_HOOK, 
        OFF_HOOK, 
        UNKNOWN
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://presence.v2.soap.uc.cisco.com/types")]
    public enum PhonePresenceOptionType
    {
        ALWAYS, 
        NEVER, 
        WHEN_LOGGED_IN
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://presence.v2.soap.uc.cisco.com/types")]
    public enum PresenceCapability
    {
        PRESENCE_OPTIONS_CONFIG, 
        SET_CALENDAR_INTEGRATION, 
        BASIC_PRESENCE, 
        ADVANCED_PRESENCE
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://presence.v2.soap.uc.cisco.com/types")]
    public enum PresenceState
    {
        AVAILABLE, 
        AWAY, 
        BUSY, 
        DND, 
        UNAVAILABLE, 
        UNKNOWN
    }
}
