namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://phone.v2.soap.uc.calranex.com/types")]
    public class CallStatistics {
        
        private AudioCallStatistics audioStatsField;
        
        private VideoCallStatistics videoStatsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AudioCallStatistics audioStats {
            get {
                return this.audioStatsField;
            }
            set {
                this.audioStatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VideoCallStatistics videoStats {
            get {
                return this.videoStatsField;
            }
            set {
                this.videoStatsField = value;
            }
        }
    }
}
