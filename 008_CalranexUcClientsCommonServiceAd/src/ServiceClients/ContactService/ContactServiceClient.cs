namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ContactServiceClient : System.ServiceModel.ClientBase<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactService>, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactService {
        
        public ContactServiceClient() {
        }
        
        public ContactServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ContactServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ContactServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ContactServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void enablePresenceForSearchResults(string clientId, bool enable) {
            base.Channel.enablePresenceForSearchResults(clientId, enable);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getContactByUri(string clientId, string uri, bool searchInCacheOnly) {
            return base.Channel.getContactByUri(clientId, uri, searchInCacheOnly);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getContactByDisplayName(string clientId, string displayName, bool searchInCacheOnly) {
            return base.Channel.getContactByDisplayName(clientId, displayName, searchInCacheOnly);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getContactById(string clientId, string contactId) {
            return base.Channel.getContactById(clientId, contactId);
        }
        
        public void setPreferredNumberType(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType preferredNumberType) {
            base.Channel.setPreferredNumberType(clientId, preferredNumberType);
        }
        
        public void subscribe(string clientId) {
            base.Channel.subscribe(clientId);
        }
        
        public void unsubscribe(string clientId) {
            base.Channel.unsubscribe(clientId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getContactsByPhoneNumberResponse ContactService.getContactsByPhoneNumber(getContactsByPhoneNumberRequest request) {
            return base.Channel.getContactsByPhoneNumber(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] getContactsByPhoneNumber(string clientId, string phoneNumber, bool searchInCacheOnly) {
            getContactsByPhoneNumberRequest inValue = new getContactsByPhoneNumberRequest();
            inValue.clientId = clientId;
            inValue.phoneNumber = phoneNumber;
            inValue.searchInCacheOnly = searchInCacheOnly;
            getContactsByPhoneNumberResponse retVal = ((ContactService)(this)).getContactsByPhoneNumber(inValue);
            return retVal.Contact;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getContactsByEmailAddressResponse ContactService.getContactsByEmailAddress(getContactsByEmailAddressRequest request) {
            return base.Channel.getContactsByEmailAddress(request);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] getContactsByEmailAddress(string clientId, string emailAddress, bool searchInCacheOnly) {
            getContactsByEmailAddressRequest inValue = new getContactsByEmailAddressRequest();
            inValue.clientId = clientId;
            inValue.emailAddress = emailAddress;
            inValue.searchInCacheOnly = searchInCacheOnly;
            getContactsByEmailAddressResponse retVal = ((ContactService)(this)).getContactsByEmailAddress(inValue);
            return retVal.Contact;
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getMyContactDetails(string clientId) {
            return base.Channel.getMyContactDetails(clientId);
        }
        
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactSearchResults searchContacts(string clientId, string searchString, int upperLimit, bool searchInCacheOnly) {
            return base.Channel.searchContacts(clientId, searchString, upperLimit, searchInCacheOnly);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeContactsFromCacheResponse ContactService.removeContactsFromCache(removeContactsFromCacheRequest request) {
            return base.Channel.removeContactsFromCache(request);
        }
        
        public void removeContactsFromCache(string clientId, string[] contactIds) {
            removeContactsFromCacheRequest inValue = new removeContactsFromCacheRequest();
            inValue.clientId = clientId;
            inValue.contactIds = contactIds;
            ((ContactService)(this)).removeContactsFromCache(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cacheContactsResponse ContactService.cacheContacts(cacheContactsRequest request) {
            return base.Channel.cacheContacts(request);
        }
        
        public void cacheContacts(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact[] contacts) {
            cacheContactsRequest inValue = new cacheContactsRequest();
            inValue.clientId = clientId;
            inValue.contacts = contacts;
            ((ContactService)(this)).cacheContacts(inValue);
        }
        
        public void editContact(string clientId, string contactId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact) {
            base.Channel.editContact(clientId, contactId, contact);
        }
        
        public void editContactPhoneNumbers(string clientId, string contactId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact) {
            base.Channel.editContactPhoneNumbers(clientId, contactId, contact);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        blockContactsResponse ContactService.blockContacts(blockContactsRequest request) {
            return base.Channel.blockContacts(request);
        }
        
        public void blockContacts(string clientId, string[] contactIds, bool block) {
            blockContactsRequest inValue = new blockContactsRequest();
            inValue.clientId = clientId;
            inValue.contactIds = contactIds;
            inValue.block = block;
            ((ContactService)(this)).blockContacts(inValue);
        }
        
        public string createNewContact(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact) {
            return base.Channel.createNewContact(clientId, contact);
        }
        
        public string cacheContact(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact) {
            return base.Channel.cacheContact(clientId, contact);
        }
        
        public void initialize(string clientId) {
            base.Channel.initialize(clientId);
        }
        
        public void renameGroup(string clientId, string groupId, string groupName) {
            base.Channel.renameGroup(clientId, groupId, groupName);
        }
        
        public void removeGroup(string clientId, string groupId) {
            base.Channel.removeGroup(clientId, groupId);
        }
        
        public string addGroup(string clientId, string groupName) {
            return base.Channel.addGroup(clientId, groupName);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        removeContactsFromContactGroupsResponse ContactService.removeContactsFromContactGroups(removeContactsFromContactGroupsRequest request) {
            return base.Channel.removeContactsFromContactGroups(request);
        }
        
        public void removeContactsFromContactGroups(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem[] contactListItems) {
            removeContactsFromContactGroupsRequest inValue = new removeContactsFromContactGroupsRequest();
            inValue.clientId = clientId;
            inValue.contactListItems = contactListItems;
            ((ContactService)(this)).removeContactsFromContactGroups(inValue);
        }
        
        public void addExistingContactToGroup(string clientId, string contactId, string groupName) {
            base.Channel.addExistingContactToGroup(clientId, contactId, groupName);
        }
        
        public void setPreferredDefaultGroupName(string clientId, string groupName) {
            base.Channel.setPreferredDefaultGroupName(clientId, groupName);
        }
    }
}
