namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.cisco.com/types")]
    public enum ResetReason {
        PHONE_MODE_CHANGE,
        NEW_DEVICE_SELECTED,
        UCM_RESET,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.cisco.com/types")]
    public enum PhoneCapability {
        ENABLE_DO_NOT_DISTURB,
        DISABLE_DO_NOT_DISTURB,
        SET_MOBILITY,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.phone.v2.soap.uc.cisco.com", ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCallbackListener")]
    public interface PhoneCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onPhoneParticipantUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPhoneParticipantUpdated(onPhoneParticipantUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onLineStateUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onLineStateUpdated(onLineStateUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onPhoneSnapshot", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPhoneSnapshot(onPhoneSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onPhoneReset", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPhoneReset(onPhoneReset request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onError", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(onError request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onLineStateRemoved", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onLineStateRemoved(onLineStateRemoved request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onDefaultLineUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDefaultLineUpdated(onDefaultLineUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onDoNotDisturbUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDoNotDisturbUpdated(onDoNotDisturbUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onCallParked", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCallParked(onCallParked request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onCapabilitiesUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.phone.v2.soap.uc.cisco.com/onCallAuthorizationCodeExpected", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCallAuthorizationCodeExpected(onCallAuthorizationCodeExpected request);
    }
}
