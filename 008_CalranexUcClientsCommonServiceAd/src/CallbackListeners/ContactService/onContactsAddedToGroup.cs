namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="onContactsAddedToGroup", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onContactsAddedToGroup {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public string groupId;
        
        [System.Xml.Serialization.XmlElementAttribute("contactSummaries", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=3)]
        public ContactSummary[] contactSummaries;
        
        public onContactsAddedToGroup() {
        }
        
        public onContactsAddedToGroup(int sequenceNumber, string clientId, string groupId, ContactSummary[] contactSummaries) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.groupId = groupId;
            this.contactSummaries = contactSummaries;
        }
    }
}
