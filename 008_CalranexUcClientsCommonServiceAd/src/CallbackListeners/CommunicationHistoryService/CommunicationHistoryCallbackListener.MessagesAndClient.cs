namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public class onError {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=0)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=1)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onInstantMessageTranscriptsRetrieved", WrapperNamespace="http://client.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onInstantMessageTranscriptsRetrieved {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public string eventId;
        
        [System.Xml.Serialization.XmlElementAttribute("instantMessageTranscripts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=3)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageData[] instantMessageTranscripts;
        
        public onInstantMessageTranscriptsRetrieved() {
        }
        
        public onInstantMessageTranscriptsRetrieved(int sequenceNumber, string clientId, string eventId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageData[] instantMessageTranscripts) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.eventId = eventId;
            this.instantMessageTranscripts = instantMessageTranscripts;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCommunicationEventsAdded", WrapperNamespace="http://client.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCommunicationEventsAdded {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("events", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] events;
        
        public onCommunicationEventsAdded() {
        }
        
        public onCommunicationEventsAdded(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] events) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.events = events;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCommunicationEventsModified", WrapperNamespace="http://client.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCommunicationEventsModified {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("events", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] events;
        
        public onCommunicationEventsModified() {
        }
        
        public onCommunicationEventsModified(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] events) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.events = events;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCommunicationEventsPurged", WrapperNamespace="http://client.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCommunicationEventsPurged {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("eventIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public string[] eventIds;
        
        public onCommunicationEventsPurged() {
        }
        
        public onCommunicationEventsPurged(int sequenceNumber, string clientId, string[] eventIds) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.eventIds = eventIds;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCommunicationHistorySnapshot", WrapperNamespace="http://client.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCommunicationHistorySnapshot {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.EventCounts EventCounts;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=3)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability[] capabilities;
        
        public onCommunicationHistorySnapshot() {
        }
        
        public onCommunicationHistorySnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.EventCounts EventCounts, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.EventCounts = EventCounts;
            this.capabilities = capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.communicationhistory.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCapabilitiesUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.communicationhistory.v2.soap.uc.calranex.com", Order=2)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CommunicationHistoryCallbackListenerClient : System.ServiceModel.ClientBase<CommunicationHistoryCallbackListener>, CommunicationHistoryCallbackListener {
        
        public CommunicationHistoryCallbackListenerClient() {
        }
        
        public CommunicationHistoryCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CommunicationHistoryCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommunicationHistoryCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommunicationHistoryCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CommunicationHistoryCallbackListener.onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Error Error) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onError inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((CommunicationHistoryCallbackListener)(this)).onError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CommunicationHistoryCallbackListener.onInstantMessageTranscriptsRetrieved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onInstantMessageTranscriptsRetrieved request) {
            base.Channel.onInstantMessageTranscriptsRetrieved(request);
        }
        
        public void onInstantMessageTranscriptsRetrieved(int sequenceNumber, string clientId, string eventId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InstantMessageData[] instantMessageTranscripts) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onInstantMessageTranscriptsRetrieved inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onInstantMessageTranscriptsRetrieved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.eventId = eventId;
            inValue.instantMessageTranscripts = instantMessageTranscripts;
            ((CommunicationHistoryCallbackListener)(this)).onInstantMessageTranscriptsRetrieved(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CommunicationHistoryCallbackListener.onCommunicationEventsAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsAdded request) {
            base.Channel.onCommunicationEventsAdded(request);
        }
        
        public void onCommunicationEventsAdded(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] events) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsAdded inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsAdded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.events = events;
            ((CommunicationHistoryCallbackListener)(this)).onCommunicationEventsAdded(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CommunicationHistoryCallbackListener.onCommunicationEventsModified(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsModified request) {
            base.Channel.onCommunicationEventsModified(request);
        }
        
        public void onCommunicationEventsModified(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Event[] events) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsModified inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsModified();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.events = events;
            ((CommunicationHistoryCallbackListener)(this)).onCommunicationEventsModified(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CommunicationHistoryCallbackListener.onCommunicationEventsPurged(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsPurged request) {
            base.Channel.onCommunicationEventsPurged(request);
        }
        
        public void onCommunicationEventsPurged(int sequenceNumber, string clientId, string[] eventIds) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsPurged inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationEventsPurged();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.eventIds = eventIds;
            ((CommunicationHistoryCallbackListener)(this)).onCommunicationEventsPurged(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CommunicationHistoryCallbackListener.onCommunicationHistorySnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationHistorySnapshot request) {
            base.Channel.onCommunicationHistorySnapshot(request);
        }
        
        public void onCommunicationHistorySnapshot(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.EventCounts EventCounts, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability[] capabilities) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationHistorySnapshot inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCommunicationHistorySnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.EventCounts = EventCounts;
            inValue.capabilities = capabilities;
            ((CommunicationHistoryCallbackListener)(this)).onCommunicationHistorySnapshot(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CommunicationHistoryCallbackListener.onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability[] capabilities) {
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCapabilitiesUpdated inValue = new Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((CommunicationHistoryCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
    }
}
