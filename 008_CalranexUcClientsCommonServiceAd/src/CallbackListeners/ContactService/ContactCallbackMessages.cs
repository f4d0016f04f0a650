namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onError", WrapperNamespace="http://v2.soap.uc.calranex.com/Base", IsWrapped=true)]
    public class onError {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=0)]
        public int sequenceNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=1)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://v2.soap.uc.calranex.com/Base", Order=2)]
        public Error Error;
        
        public onError() {
        }
        
        public onError(int sequenceNumber, string clientId, Error Error) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Error = Error;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onContactUpdated", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onContactUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public Contact Contact;
        
        public onContactUpdated() {
        }
        
        public onContactUpdated(int sequenceNumber, string clientId, Contact Contact) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.Contact = Contact;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onGroupRemoved", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onGroupRemoved {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public string groupId;
        
        public onGroupRemoved() {
        }
        
        public onGroupRemoved(int sequenceNumber, string clientId, string groupId) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.groupId = groupId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onCapabilitiesUpdated", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onCapabilitiesUpdated {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public ContactServiceCapability[] capabilities;
        
        public onCapabilitiesUpdated() {
        }
        
        public onCapabilitiesUpdated(int sequenceNumber, string clientId, ContactServiceCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onContactSnapshot", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onContactSnapshot {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("capabilities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public ContactServiceCapability[] capabilities;
        
        public onContactSnapshot() {
        }
        
        public onContactSnapshot(int sequenceNumber, string clientId, ContactServiceCapability[] capabilities) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.capabilities = capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="onGroupsAdded", WrapperNamespace="http://client.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public class onGroupsAdded {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=0)]
        public int sequenceNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=1)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("groupSummary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", Order=2)]
        public GroupSummary[] groupSummary;
        
        public onGroupsAdded() {
        }
        
        public onGroupsAdded(int sequenceNumber, string clientId, GroupSummary[] groupSummary) {
            this.sequenceNumber = sequenceNumber;
            this.clientId = clientId;
            this.groupSummary = groupSummary;
        }
    }
}
