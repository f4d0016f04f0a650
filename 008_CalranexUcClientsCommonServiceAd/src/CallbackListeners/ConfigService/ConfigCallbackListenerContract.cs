namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService {
    using System.ServiceModel;
    using System;
    

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.config.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.ConfigCallbackListener")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ConfigCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.config.v2.soap.uc.calranex.com/onConfigDataCreated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConfigDataCreated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.onConfigDataCreated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.config.v2.soap.uc.calranex.com/onConfigDataDeleted")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConfigDataDeleted(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.onConfigDataDeleted request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.config.v2.soap.uc.calranex.com/onConfigDataUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConfigDataUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.onConfigDataUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.config.v2.soap.uc.calranex.com/onConfigSnapshot")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onConfigSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.onConfigSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.config.v2.soap.uc.calranex.com/onError")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.onError request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.config.v2.soap.uc.calranex.com/onCapabilitiesUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.onCapabilitiesUpdated request);
    }
}
