namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://audio.v2.soap.uc.calranex.com/types")]
    public enum AudioCapability {
        
        Mute,
        
        Unmute,
    }
}
