namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onPresenceUpdated", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onPresenceUpdated {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("contactPresences", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public ContactPresence[] contactPresences;
        
        public onPresenceUpdated() {
        }
        
        public onPresenceUpdated(int sequenceNumber, string clientId, ContactPresence[] contactPresences) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.contactPresences = contactPresences;
        }
    }
}
