namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService
{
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://client.presence.v2.soap.uc.cisco.com", ConfigurationName = "Cisco.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCallbackListener")]
    public interface PresenceCallbackListener
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onError", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(onError request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onCapabilitiesUpdated", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onPresenceSnapshot", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPresenceSnapshot(onPresenceSnapshot request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onCustomPresenceStatesUpdated", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCustomPresenceStatesUpdated(onCustomPresenceStatesUpdated request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onDerivedPresenceUpdated", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDerivedPresenceUpdated(onDerivedPresenceUpdated request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onPrivacyListUpdated", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPrivacyListUpdated(onPrivacyListUpdated request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onCalendarIntegrationUpdated", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCalendarIntegrationUpdated(onCalendarIntegrationUpdated request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onPhonePresenceOptionUpdated", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPhonePresenceOptionUpdated(onPhonePresenceOptionUpdated request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onSubscriptionRequest", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onSubscriptionRequest(onSubscriptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onOutOfOfficeUpdated", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onOutOfOfficeUpdated(onOutOfOfficeUpdated request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://client.presence.v2.soap.uc.cisco.com/onOtherClientLoginDetected", IsOneWay = true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onOtherClientLoginDetected(onOtherClientLoginDetected request);
    }
}
