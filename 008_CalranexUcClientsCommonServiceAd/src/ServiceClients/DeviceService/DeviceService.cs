using Error = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.device.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.DeviceService")]
    public interface DeviceService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/selectDevice", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/selectDevice", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void selectDevice(string clientId, string deviceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/selectDeviceAndLine", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/selectDeviceAndLine", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void selectDeviceAndLine(string clientId, string deviceName, string lineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/setDefaultLine", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/setDefaultLine", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setDefaultLine(string clientId, string deviceName, string lineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/setDeviceAlias", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/setDeviceAlias", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setDeviceAlias(string clientId, string deviceName, string deviceAlias);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/setLineAlias", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/setLineAlias", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setLineAlias(string clientId, string deviceName, string lineId, string lineAlias);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/setPhoneMode", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/setPhoneMode", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setPhoneMode(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.PhoneMode phoneMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/enableDeviceSelectionEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/enableDeviceSelectionEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void enableDeviceSelectionEvents(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/disableDeviceSelectionEvents", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/disableDeviceSelectionEvents", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void disableDeviceSelectionEvents(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.device.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.device.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        initializeResponse1 initialize(initializeRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://device.v2.soap.uc.calranex.com/types")]
    public enum PhoneMode
    {
        
        SOFTPHONE,
        
        PHONE_CONTROL,
    }
}
