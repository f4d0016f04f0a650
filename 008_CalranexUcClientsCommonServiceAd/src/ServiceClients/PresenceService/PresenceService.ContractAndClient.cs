namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.presence.v2.soap.uc.cisco.com", ConfigurationName="ServiceClients.PresenceService.PresenceService")]
    public interface PresenceService {
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message subscribeRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="subscribe", ReplyAction="subscribeResponse")]
        subscribeResponse subscribe(subscribeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message unsubscribeRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="unsubscribe", ReplyAction="unsubscribeResponse")]
        unsubscribeResponse unsubscribe(unsubscribeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message initializeRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="initialize", ReplyAction="initializeResponse")]
        initializeResponse1 initialize(initializeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message createCustomPresenceStateRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="createCustomPresenceState", ReplyAction="createCustomPresenceStateResponse")]
        createCustomPresenceStateResponse1 createCustomPresenceState(createCustomPresenceStateRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message removeCustomPresenceStateRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="removeCustomPresenceState", ReplyAction="removeCustomPresenceStateResponse")]
        removeCustomPresenceStateResponse1 removeCustomPresenceState(removeCustomPresenceStateRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message clearToDerivedPresenceRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="clearToDerivedPresence", ReplyAction="clearToDerivedPresenceResponse")]
        clearToDerivedPresenceResponse1 clearToDerivedPresence(clearToDerivedPresenceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message setPresenceRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="setPresence", ReplyAction="setPresenceResponse")]
        setPresenceResponse1 setPresence(setPresenceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message setPrivacyListRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="setPrivacyList", ReplyAction="setPrivacyListResponse")]
        setPrivacyListResponse1 setPrivacyList(setPrivacyListRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message respondToSubscriptionRequestRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="respondToSubscriptionRequest", ReplyAction="respondToSubscriptionRequestResponse")]
        respondToSubscriptionRequestResponse1 respondToSubscriptionRequest(respondToSubscriptionRequestRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message startWatchingRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="startWatching", ReplyAction="startWatchingResponse")]
        startWatchingResponse1 startWatching(startWatchingRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message stopWatchingRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="stopWatching", ReplyAction="stopWatchingResponse")]
        stopWatchingResponse1 stopWatching(stopWatchingRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message setCalendarIntegrationRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="setCalendarIntegration", ReplyAction="setCalendarIntegrationResponse")]
        setCalendarIntegrationResponse1 setCalendarIntegration(setCalendarIntegrationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message setPhonePresenceOptionRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="setPhonePresenceOption", ReplyAction="setPhonePresenceOptionResponse")]
        setPhonePresenceOptionResponse1 setPhonePresenceOption(setPhonePresenceOptionRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message setIdleRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="setIdle", ReplyAction="setIdleResponse")]
        setIdleResponse1 setIdle(setIdleRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message enableOutOfOfficeRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="enableOutOfOffice", ReplyAction="enableOutOfOfficeResponse")]
        enableOutOfOfficeResponse1 enableOutOfOffice(enableOutOfOfficeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://service.presence.v2.soap.uc.cisco.com) of message disableOutOfOfficeRequest does not match the default value ()
        [System.ServiceModel.OperationContractAttribute(Action="disableOutOfOffice", ReplyAction="disableOutOfOfficeResponse")]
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
