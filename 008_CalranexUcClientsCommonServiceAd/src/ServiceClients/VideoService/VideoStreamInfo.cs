namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://video.v2.soap.uc.calranex.com/types")]
    public class VideoStreamInfo {
    }
}
