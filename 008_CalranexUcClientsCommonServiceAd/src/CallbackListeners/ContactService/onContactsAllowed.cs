namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onContactsAllowed", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onContactsAllowed {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("contactIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public string[] contactIds;
        
        public onContactsAllowed() {
        }
        
        public onContactsAllowed(int sequenceNumber, string clientId, string[] contactIds) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.contactIds = contactIds;
        }
    }
}
