namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://config.v2.soap.uc.calranex.com/types")]
    public enum ConfigCapability {
        
        LocalStore,
    }
}
