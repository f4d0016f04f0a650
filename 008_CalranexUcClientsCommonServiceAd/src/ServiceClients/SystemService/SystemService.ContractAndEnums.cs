namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public enum AuthenticatingService {
        
        NOT_SET,
        
        CUCM,
        
        CUP,
        
        LDAP,
        
        VOICEMAIL,
        
        WEBCONF,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public enum LogLevel {
        
        DEFAULT,
        
        REDUCED,
        
        VERBOSE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public enum ServerType {
        
        CUCM,
        
        CUP,
        
        LDAP,
        
        CAST,
        
        CTI_MANAGER,
        
        VVM_MAILSTORE,
        
        VVM_SYSTEM,
        
        SRST,
        
        WEBCONF,
        
        NOT_SET,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public enum ServiceName {
        
        AUDIO_SERVICE,
        
        COMMUNICATION_HISTORY_SERVICE,
        
        CONFIG_SERVICE,
        
        CONTACT_SERVICE,
        
        CONVERSATION_SERVICE,
        
        DEVICE_SERVICE,
        
        PHONE_SERVICE,
        
        PRESENCE_SERVICE,
        
        VIDEO_SERVICE,
        
        VOICE_MAIL_SERVICE,
        
        WEB_CONF_SERVICE,
        
        INSTANT_MESSAGE_SERVICE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public enum ServiceState {
        
        DISABLED_NOT_CONFIGURED,
        
        DISABLED_NOT_INSTALLED,
        
        ENABLED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.system.v2.soap.uc.cisco.com", ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.Syste" +
        "mService")]
    public interface SystemService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/registerClient", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/registerClient", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="clientId")]
        registerClientResponse registerClient(registerClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/unregisterClient", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/unregisterClient", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unregisterClient(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/setLogLevel", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/setLogLevel", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setLogLevel(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.LogLevel logLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/getProductInformation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/getProductInformation", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="productInformation")]
        ProductInformation getProductInformation(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/getServicesInformation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/getServicesInformation", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="informations")]
        getServicesInformationResponse getServicesInformation(getServicesInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/refreshClient", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/refreshClient", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void refreshClient(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/getProfileName", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/getProfileName", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="profileName")]
        string getProfileName(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/heartbeat", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/heartbeat", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ok")]
        bool heartbeat(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/getLogLevel", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/getLogLevel", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="logLevel")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.LogLevel getLogLevel(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/setCredentials", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/setCredentials", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setCredentialsResponse setCredentials(setCredentialsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/getCredentials", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/getCredentials", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="credentials")]
        getCredentialsResponse getCredentials(getCredentialsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/setServerAddressTypes", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/setServerAddressTypes", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setServerAddressTypesResponse setServerAddressTypes(setServerAddressTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.system.v2.soap.uc.cisco.com/getServerAddressTypes", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceClients.SystemService.Error), Action="http://service.system.v2.soap.uc.cisco.com/getServerAddressTypes", Name="Error", Namespace="http://v2.soap.uc.cisco.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="serverAddressTypes")]
        getServerAddressTypesResponse getServerAddressTypes(getServerAddressTypesRequest request);
    }
}
