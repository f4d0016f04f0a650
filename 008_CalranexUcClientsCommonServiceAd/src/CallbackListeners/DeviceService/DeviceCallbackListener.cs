namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService {
    using System.ServiceModel;
    using System;
    

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.device.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.Devic" +
        "eCallbackListener")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface DeviceCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onError")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onError request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onDeviceSnapshot")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDeviceSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onDeviceSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onDeviceUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDeviceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onDeviceUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onDeviceSelected")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDeviceSelected(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onDeviceSelected request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onDeviceRemoved")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDeviceRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onDeviceRemoved request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onCapabilitiesUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onPhoneModeUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPhoneModeUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onPhoneModeUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.device.v2.soap.uc.calranex.com/onDeviceAdded")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onDeviceAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.onDeviceAdded request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://device.v2.soap.uc.calranex.com/types")]
    public enum PhoneMode {
        
        SOFTPHONE,
        
        PHONE_CONTROL,
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://device.v2.soap.uc.calranex.com/types")]
    public enum DeviceAvailability {
        
        AVAILABLE,
        
        NOT_AVAILABLE,
        
        NOT_ALLOWED,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://device.v2.soap.uc.calranex.com/types")]
    public enum DeviceState {
        
        ON_HOOK,
        
        OFF_HOOK,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://device.v2.soap.uc.calranex.com/types")]
    public enum DeviceCapability {
        
        SELECT_DEVICE,
        
        SET_DEVICE_ALIAS,

        SET_PHONE_MODE,

        SET_LINE,

        SET_LINE_ALIAS,
    }
}
