namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getContactsByPhoneNumber", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getContactsByPhoneNumberRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=1)]
        public string phoneNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=2)]
        public bool searchInCacheOnly;
        
        public getContactsByPhoneNumberRequest() {
        }
        
        public getContactsByPhoneNumberRequest(string clientId, string phoneNumber, bool searchInCacheOnly) {
            this.clientId = clientId;
            this.phoneNumber = phoneNumber;
            this.searchInCacheOnly = searchInCacheOnly;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getContactsByPhoneNumberResponse", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getContactsByPhoneNumberResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("Contact")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] Contact;
        
        public getContactsByPhoneNumberResponse() {
        }
        
        public getContactsByPhoneNumberResponse(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] Contact) {
            this.Contact = Contact;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getContactsByEmailAddress", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getContactsByEmailAddressRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=1)]
        public string emailAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=2)]
        public bool searchInCacheOnly;
        
        public getContactsByEmailAddressRequest() {
        }
        
        public getContactsByEmailAddressRequest(string clientId, string emailAddress, bool searchInCacheOnly) {
            this.clientId = clientId;
            this.emailAddress = emailAddress;
            this.searchInCacheOnly = searchInCacheOnly;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getContactsByEmailAddressResponse", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class getContactsByEmailAddressResponse {
        
        [System.Xml.Serialization.XmlElementAttribute("Contact")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] Contact;
        
        public getContactsByEmailAddressResponse() {
        }
        
        public getContactsByEmailAddressResponse(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] Contact) {
            this.Contact = Contact;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeContactsFromCache", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class removeContactsFromCacheRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("contactIds")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=1)]
        public string[] contactIds;
        
        public removeContactsFromCacheRequest() {
        }
        
        public removeContactsFromCacheRequest(string clientId, string[] contactIds) {
            this.clientId = clientId;
            this.contactIds = contactIds;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeContactsFromCacheResponse", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class removeContactsFromCacheResponse {
        
        public removeContactsFromCacheResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cacheContacts", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class cacheContactsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("contacts")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=1)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact[] contacts;
        
        public cacheContactsRequest() {
        }
        
        public cacheContactsRequest(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact[] contacts) {
            this.clientId = clientId;
            this.contacts = contacts;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cacheContactsResponse", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class cacheContactsResponse {
        
        public cacheContactsResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="blockContacts", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class blockContactsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("contactIds")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=1)]
        public string[] contactIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=2)]
        public bool block;
        
        public blockContactsRequest() {
        }
        
        public blockContactsRequest(string clientId, string[] contactIds, bool block) {
            this.clientId = clientId;
            this.contactIds = contactIds;
            this.block = block;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="blockContactsResponse", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class blockContactsResponse {
        
        public blockContactsResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeContactsFromContactGroups", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class removeContactsFromContactGroupsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=0)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute("contactListItems")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", Order=1)]
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem[] contactListItems;
        
        public removeContactsFromContactGroupsRequest() {
        }
        
        public removeContactsFromContactGroupsRequest(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem[] contactListItems) {
            this.clientId = clientId;
            this.contactListItems = contactListItems;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="removeContactsFromContactGroupsResponse", WrapperNamespace="http://service.contact.v2.soap.uc.calranex.com", IsWrapped=true)]
    public partial class removeContactsFromContactGroupsResponse {
        
        public removeContactsFromContactGroupsResponse() {
        }
    }
}
