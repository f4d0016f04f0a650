namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://system.v2.soap.uc.cisco.com/types")]
    public enum ServerConnectionStatus {
        NOT_CONFIGURED,
        STARTED,
        STOPPED,
        CONNECTING,
        CONNECTED,
        DISCONNECTING,
        DISCONNECTED,
        CONNECTING_PRIMARY,
        CONNECTED_PRIMARY,
        CONNECTING_BACKUP,
        CONNECTED_BACKUP,
        CONNECTED_VIDEO_DISABLED,
        DISCONNECTED_WAITING_TO_RETRY,
        LAST_CONNECT_SUCCEEDED,
        LAST_CONNECT_FAILED,
        UNKNOWN,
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://system.v2.soap.uc.cisco.com/types")]
    public enum SystemCapability
    {
        CUCM_SINGLE_SIGN_ON,
        LDAP_SINGLE_SIGN_ON
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.system.v2.soap.uc.cisco.com", ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.SystemCallbackListener")]
    public interface SystemCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.system.v2.soap.uc.cisco.com/onError", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(onError request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.system.v2.soap.uc.cisco.com/heartbeat", ReplyAction="http://client.system.v1.soap.uc.cisco.com/heartbeatResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="isClientHealthy")]
        heartbeatResponse heartbeat(heartbeatRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.system.v2.soap.uc.cisco.com/onCapabilitiesUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.system.v2.soap.uc.cisco.com/onStarted", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onStarted(onStarted request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.system.v2.soap.uc.cisco.com/onSystemSnapshot", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onSystemSnapshot(onSystemSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.system.v2.soap.uc.cisco.com/onServiceInformationUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onServiceInformationUpdated(onServiceInformationUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.system.v2.soap.uc.cisco.com/onServerHealthUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onServerHealthUpdated(onServerHealthUpdated request);
    }

}
