using Error = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.cisco.com/types")]
    public enum PhonePresenceOptionType {
        
        ALWAYS,
        
        NEVER,
        
        WHEN_LOGGED_IN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.cisco.com/types")]
    public enum PresenceState {

        AVAILABLE,

        AWAY,

        BUSY,

        DND,

        UNAVAILABLE,

        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.cisco.com/types")]
    public enum PrivacyEntryType {

        CONTACT_ID,

        DOMAIN,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.cisco.com/types")]
    public enum SubscriptionResponse {
        
        ALLOW,
        
        DENY,
        
        IGNORE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.presence.v2.soap.uc.cisco.com", ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.Prese" +
        "nceService")]
    public interface PresenceService {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        subscribeResponse subscribe(subscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        unsubscribeResponse unsubscribe(unsubscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/initialize", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        initializeResponse1 initialize(initializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/createCustomPresenceState", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/createCustomPresenceState", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        createCustomPresenceStateResponse1 createCustomPresenceState(createCustomPresenceStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/removeCustomPresenceState", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/removeCustomPresenceState", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        removeCustomPresenceStateResponse1 removeCustomPresenceState(removeCustomPresenceStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/clearToDerivedPresence", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/clearToDerivedPresence", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        clearToDerivedPresenceResponse1 clearToDerivedPresence(clearToDerivedPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setPresence", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/setPresence", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setPresenceResponse1 setPresence(setPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setPrivacyList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/setPrivacyList", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setPrivacyListResponse1 setPrivacyList(setPrivacyListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/respondToSubscriptionRequest", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/respondToSubscriptionRequest", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        respondToSubscriptionRequestResponse1 respondToSubscriptionRequest(respondToSubscriptionRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/startWatching", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/startWatching", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        startWatchingResponse1 startWatching(startWatchingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/stopWatching", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/stopWatching", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        stopWatchingResponse1 stopWatching(stopWatchingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setCalendarIntegration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/setCalendarIntegration", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setCalendarIntegrationResponse1 setCalendarIntegration(setCalendarIntegrationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setPhonePresenceOption", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/setPhonePresenceOption", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setPhonePresenceOptionResponse1 setPhonePresenceOption(setPhonePresenceOptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setIdle", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/setIdle", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setIdleResponse1 setIdle(setIdleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/enableOutOfOffice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/enableOutOfOffice", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        enableOutOfOfficeResponse1 enableOutOfOffice(enableOutOfOfficeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/disableOutOfOffice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.presence.v2.soap.uc.cisco.com/disableOutOfOffice", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        disableOutOfOfficeResponse1 disableOutOfOffice(disableOutOfOfficeRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PresenceServiceClient : System.ServiceModel.ClientBase<PresenceService>, PresenceService {
        
        public PresenceServiceClient() {
        }
        
        public PresenceServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PresenceServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PresenceServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PresenceServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        subscribeResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.subscribe(subscribeRequest request) {
            return base.Channel.subscribe(request);
        }
        
        public void subscribe(string clientId) {
            subscribeRequest inValue = new subscribeRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.subscribeResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).subscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        unsubscribeResponse Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.unsubscribe(unsubscribeRequest request) {
            return base.Channel.unsubscribe(request);
        }
        
        public void unsubscribe(string clientId) {
            unsubscribeRequest inValue = new unsubscribeRequest();
            inValue.clientId = clientId;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.unsubscribeResponse retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).unsubscribe(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initializeResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.initialize(initializeRequest request) {
            return base.Channel.initialize(request);
        }
        
        public initializeResponse initialize(initialize initialize1) {
            initializeRequest inValue = new initializeRequest();
            inValue.initialize = initialize1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.initializeResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).initialize(inValue);
            return retVal.initializeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createCustomPresenceStateResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.createCustomPresenceState(createCustomPresenceStateRequest request) {
            return base.Channel.createCustomPresenceState(request);
        }
        
        public createCustomPresenceStateResponse createCustomPresenceState(createCustomPresenceState createCustomPresenceState1) {
            createCustomPresenceStateRequest inValue = new createCustomPresenceStateRequest();
            inValue.createCustomPresenceState = createCustomPresenceState1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.createCustomPresenceStateResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).createCustomPresenceState(inValue);
            return retVal.createCustomPresenceStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeCustomPresenceStateResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.removeCustomPresenceState(removeCustomPresenceStateRequest request) {
            return base.Channel.removeCustomPresenceState(request);
        }
        
        public removeCustomPresenceStateResponse removeCustomPresenceState(removeCustomPresenceState removeCustomPresenceState1) {
            removeCustomPresenceStateRequest inValue = new removeCustomPresenceStateRequest();
            inValue.removeCustomPresenceState = removeCustomPresenceState1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.removeCustomPresenceStateResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).removeCustomPresenceState(inValue);
            return retVal.removeCustomPresenceStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clearToDerivedPresenceResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.clearToDerivedPresence(clearToDerivedPresenceRequest request) {
            return base.Channel.clearToDerivedPresence(request);
        }
        
        public clearToDerivedPresenceResponse clearToDerivedPresence(clearToDerivedPresence clearToDerivedPresence1) {
            clearToDerivedPresenceRequest inValue = new clearToDerivedPresenceRequest();
            inValue.clearToDerivedPresence = clearToDerivedPresence1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.clearToDerivedPresenceResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).clearToDerivedPresence(inValue);
            return retVal.clearToDerivedPresenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPresenceResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.setPresence(setPresenceRequest request) {
            return base.Channel.setPresence(request);
        }
        
        public setPresenceResponse setPresence(setPresence setPresence1) {
            setPresenceRequest inValue = new setPresenceRequest();
            inValue.setPresence = setPresence1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.setPresenceResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).setPresence(inValue);
            return retVal.setPresenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPrivacyListResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.setPrivacyList(setPrivacyListRequest request) {
            return base.Channel.setPrivacyList(request);
        }
        
        public setPrivacyListResponse setPrivacyList(setPrivacyList setPrivacyList1) {
            setPrivacyListRequest inValue = new setPrivacyListRequest();
            inValue.setPrivacyList = setPrivacyList1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.setPrivacyListResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).setPrivacyList(inValue);
            return retVal.setPrivacyListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        respondToSubscriptionRequestResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.respondToSubscriptionRequest(respondToSubscriptionRequestRequest request) {
            return base.Channel.respondToSubscriptionRequest(request);
        }
        
        public respondToSubscriptionRequestResponse respondToSubscriptionRequest(respondToSubscriptionRequest respondToSubscriptionRequest1) {
            respondToSubscriptionRequestRequest inValue = new respondToSubscriptionRequestRequest();
            inValue.respondToSubscriptionRequest = respondToSubscriptionRequest1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.respondToSubscriptionRequestResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).respondToSubscriptionRequest(inValue);
            return retVal.respondToSubscriptionRequestResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        startWatchingResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.startWatching(startWatchingRequest request) {
            return base.Channel.startWatching(request);
        }
        
        public startWatchingResponse startWatching(startWatching startWatching1) {
            startWatchingRequest inValue = new startWatchingRequest();
            inValue.startWatching = startWatching1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.startWatchingResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).startWatching(inValue);
            return retVal.startWatchingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopWatchingResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.stopWatching(stopWatchingRequest request) {
            return base.Channel.stopWatching(request);
        }
        
        public stopWatchingResponse stopWatching(stopWatching stopWatching1) {
            stopWatchingRequest inValue = new stopWatchingRequest();
            inValue.stopWatching = stopWatching1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.stopWatchingResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).stopWatching(inValue);
            return retVal.stopWatchingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setCalendarIntegrationResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.setCalendarIntegration(setCalendarIntegrationRequest request) {
            return base.Channel.setCalendarIntegration(request);
        }
        
        public setCalendarIntegrationResponse setCalendarIntegration(setCalendarIntegration setCalendarIntegration1) {
            setCalendarIntegrationRequest inValue = new setCalendarIntegrationRequest();
            inValue.setCalendarIntegration = setCalendarIntegration1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.setCalendarIntegrationResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).setCalendarIntegration(inValue);
            return retVal.setCalendarIntegrationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPhonePresenceOptionResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.setPhonePresenceOption(setPhonePresenceOptionRequest request) {
            return base.Channel.setPhonePresenceOption(request);
        }
        
        public setPhonePresenceOptionResponse setPhonePresenceOption(setPhonePresenceOption setPhonePresenceOption1) {
            setPhonePresenceOptionRequest inValue = new setPhonePresenceOptionRequest();
            inValue.setPhonePresenceOption = setPhonePresenceOption1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.setPhonePresenceOptionResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).setPhonePresenceOption(inValue);
            return retVal.setPhonePresenceOptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setIdleResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.setIdle(setIdleRequest request) {
            return base.Channel.setIdle(request);
        }
        
        public setIdleResponse setIdle(setIdle setIdle1) {
            setIdleRequest inValue = new setIdleRequest();
            inValue.setIdle = setIdle1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.setIdleResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).setIdle(inValue);
            return retVal.setIdleResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        enableOutOfOfficeResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.enableOutOfOffice(enableOutOfOfficeRequest request) {
            return base.Channel.enableOutOfOffice(request);
        }
        
        public enableOutOfOfficeResponse enableOutOfOffice(enableOutOfOffice enableOutOfOffice1) {
            enableOutOfOfficeRequest inValue = new enableOutOfOfficeRequest();
            inValue.enableOutOfOffice = enableOutOfOffice1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.enableOutOfOfficeResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).enableOutOfOffice(inValue);
            return retVal.enableOutOfOfficeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        disableOutOfOfficeResponse1 Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService.disableOutOfOffice(disableOutOfOfficeRequest request) {
            return base.Channel.disableOutOfOffice(request);
        }
        
        public disableOutOfOfficeResponse disableOutOfOffice(disableOutOfOffice disableOutOfOffice1) {
            disableOutOfOfficeRequest inValue = new disableOutOfOfficeRequest();
            inValue.disableOutOfOffice = disableOutOfOffice1;
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.disableOutOfOfficeResponse1 retVal = ((Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceService)(this)).disableOutOfOffice(inValue);
            return retVal.disableOutOfOfficeResponse;
        }
    }
}
