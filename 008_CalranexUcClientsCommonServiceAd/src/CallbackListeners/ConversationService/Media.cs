namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class Media {
        
        private MediaType typeField;
        
        private string addressField;
        
        private string displayNameField;
        
        private MediaState stateField;
        
        private bool secureField;
        
        private VideoMediaInfo videoMediaInfoField;
        
        private IMMediaInfoType imMediaInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MediaType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string displayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MediaState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool secure {
            get {
                return this.secureField;
            }
            set {
                this.secureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public VideoMediaInfo videoMediaInfo {
            get {
                return this.videoMediaInfoField;
            }
            set {
                this.videoMediaInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public IMMediaInfoType imMediaInfo {
            get {
                return this.imMediaInfoField;
            }
            set {
                this.imMediaInfoField = value;
            }
        }
    }
}
