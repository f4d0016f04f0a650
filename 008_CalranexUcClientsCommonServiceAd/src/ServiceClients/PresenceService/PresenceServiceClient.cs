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
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        subscribeResponse subscribe(subscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        unsubscribeResponse unsubscribe(unsubscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/initialize", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        initializeResponse1 initialize(initializeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/createCustomPresenceState", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/createCustomPresenceState", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        createCustomPresenceStateResponse1 createCustomPresenceState(createCustomPresenceStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/removeCustomPresenceState", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/removeCustomPresenceState", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        removeCustomPresenceStateResponse1 removeCustomPresenceState(removeCustomPresenceStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/clearToDerivedPresence", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/clearToDerivedPresence", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        clearToDerivedPresenceResponse1 clearToDerivedPresence(clearToDerivedPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setPresence", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/setPresence", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setPresenceResponse1 setPresence(setPresenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setPrivacyList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/setPrivacyList", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setPrivacyListResponse1 setPrivacyList(setPrivacyListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/respondToSubscriptionRequest", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/respondToSubscriptionRequest", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        respondToSubscriptionRequestResponse1 respondToSubscriptionRequest(respondToSubscriptionRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/startWatching", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/startWatching", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        startWatchingResponse1 startWatching(startWatchingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/stopWatching", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/stopWatching", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        stopWatchingResponse1 stopWatching(stopWatchingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setCalendarIntegration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/setCalendarIntegration", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setCalendarIntegrationResponse1 setCalendarIntegration(setCalendarIntegrationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setPhonePresenceOption", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/setPhonePresenceOption", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setPhonePresenceOptionResponse1 setPhonePresenceOption(setPhonePresenceOptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/setIdle", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/setIdle", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setIdleResponse1 setIdle(setIdleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/enableOutOfOffice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/enableOutOfOffice", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        enableOutOfOfficeResponse1 enableOutOfOffice(enableOutOfOfficeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.presence.v2.soap.uc.cisco.com/disableOutOfOffice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.PresenceService.Error), Action="http://service.presence.v2.soap.uc.cisco.com/disableOutOfOffice", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        disableOutOfOfficeResponse1 disableOutOfOffice(disableOutOfOfficeRequest request);
    }
}
