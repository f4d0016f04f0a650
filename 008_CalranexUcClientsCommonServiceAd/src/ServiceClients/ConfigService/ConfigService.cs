namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://config.v2.soap.uc.calranex.com/types")]
    public enum ConfigDataType {
        
        PrivateLocalClient,
        
        PrivateNetworkClient,
        
        SharedLocalClient,
        
        SharedNetworkClient,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.config.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigService" +
        "")]
    public interface ConfigService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.config.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error), Action="http://service.config.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.config.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error), Action="http://service.config.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.config.v2.soap.uc.calranex.com/createConfigData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error), Action="http://service.config.v2.soap.uc.calranex.com/createConfigData", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void createConfigData(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.config.v2.soap.uc.calranex.com/updateConfigData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error), Action="http://service.config.v2.soap.uc.calranex.com/updateConfigData", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void updateConfigData(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.config.v2.soap.uc.calranex.com/deleteConfigData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error), Action="http://service.config.v2.soap.uc.calranex.com/deleteConfigData", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void deleteConfigData(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key);
    }
}
