namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.webconf.v2.soap.uc.cisco.com", ConfigurationName="Cisco.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.WebConfCallbackListener")]
    public interface WebConfCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.webconf.v2.soap.uc.cisco.com/onError", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(onError request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.webconf.v2.soap.uc.cisco.com/onCapabilitiesUpdated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.webconf.v2.soap.uc.cisco.com/onWebConferenceCreated", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onWebConferenceCreated(onWebConferenceCreated request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.webconf.v2.soap.uc.cisco.com/onWebConfSnapshot", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onWebConfSnapshot(onWebConfSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://client.webconf.v2.soap.uc.cisco.com/onMeetingAlert", IsOneWay=true)]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onMeetingAlert(onMeetingAlert request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webconf.v2.soap.uc.cisco.com/types")]
    public enum MeetingCapability {
        UNKNOWN,
        START,
        JOIN,
    }

}
