namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://conversation.v2.soap.uc.calranex.com/types")]
    public class Participant {
        
        private string participantIdField;
        
        private string contactIdField;
        
        private Media[] mediaDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string participantId {
            get {
                return this.participantIdField;
            }
            set {
                this.participantIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string contactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaData", Order=3)]
        public Media[] mediaData {
            get {
                return this.mediaDataField;
            }
            set {
                this.mediaDataField = value;
            }
        }
    }
}
