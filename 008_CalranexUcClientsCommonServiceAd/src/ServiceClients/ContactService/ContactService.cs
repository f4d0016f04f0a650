using Error = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.Error;
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public enum ContactCapability {
        
        INSTANT_MESSAGE_GROUPCHAT,
        
        INSTANT_MESSAGE_RICHTEXT,
        
        INSTANT_MESSAGE_P2P,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public enum ContactType {
        
        PERSONAL,
        
        FEDERATED,
        
        DIRECTORY,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public enum PreferredNumberType {
        
        NOT_SET,
        
        BUSINESS,
        
        HOME,
        
        MOBILE,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.contact.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactS" +
        "ervice")]
    public interface ContactService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/enablePresenceForSearchResults", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/enablePresenceForSearchResults", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void enablePresenceForSearchResults(string clientId, bool enable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/getContactByUri", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/getContactByUri", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Contact")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getContactByUri(string clientId, string uri, bool searchInCacheOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/getContactByDisplayName", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/getContactByDisplayName", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Contact")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getContactByDisplayName(string clientId, string displayName, bool searchInCacheOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/getContactById", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/getContactById", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Contact")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getContactById(string clientId, string contactId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/setPreferredNumberType", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/setPreferredNumberType", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setPreferredNumberType(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.PreferredNumberType preferredNumberType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/subscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/subscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void subscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/unsubscribe", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/unsubscribe", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void unsubscribe(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/getContactsByPhoneNumber", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/getContactsByPhoneNumber", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Contact")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.getContactsByPhoneNumberResponse getContactsByPhoneNumber(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.getContactsByPhoneNumberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/getContactsByEmailAddress", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/getContactsByEmailAddress", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Contact")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.getContactsByEmailAddressResponse getContactsByEmailAddress(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.getContactsByEmailAddressRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/getMyContactDetails", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/getMyContactDetails", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Contact")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact getMyContactDetails(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/searchContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/searchContacts", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="results")]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactSearchResults searchContacts(string clientId, string searchString, int upperLimit, bool searchInCacheOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/removeContactsFromCache", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/removeContactsFromCache", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.removeContactsFromCacheResponse removeContactsFromCache(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.removeContactsFromCacheRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/cacheContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/cacheContacts", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.cacheContactsResponse cacheContacts(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.cacheContactsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/editContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/editContact", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void editContact(string clientId, string contactId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/editContactPhoneNumbers", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/editContactPhoneNumbers", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void editContactPhoneNumbers(string clientId, string contactId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/blockContacts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/blockContacts", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.blockContactsResponse blockContacts(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.blockContactsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/createNewContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/createNewContact", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="contactId")]
        string createNewContact(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/cacheContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/cacheContact", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="contactId")]
        string cacheContact(string clientId, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact contact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/initialize", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/initialize", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void initialize(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/renameGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/renameGroup", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void renameGroup(string clientId, string groupId, string groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/removeGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/removeGroup", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void removeGroup(string clientId, string groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/addGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/addGroup", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="groupId")]
        string addGroup(string clientId, string groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/removeContactsFromContactGroups", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/removeContactsFromContactGroups", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.removeContactsFromContactGroupsResponse removeContactsFromContactGroups(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.removeContactsFromContactGroupsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/addExistingContactToGroup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/addExistingContactToGroup", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void addExistingContactToGroup(string clientId, string contactId, string groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.contact.v2.soap.uc.calranex.com/setPreferredDefaultGroupName", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://service.contact.v2.soap.uc.calranex.com/setPreferredDefaultGroupName", Name="Error", Namespace="http://v2.soap.uc.calranex.com/Base")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void setPreferredDefaultGroupName(string clientId, string groupName);
    }
}
