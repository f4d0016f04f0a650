namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService {
    using System;
    using System.ServiceModel;


    [System.ServiceModel.ServiceContractAttribute(Namespace="http://client.contact.v2.soap.uc.calranex.com", ConfigurationName="Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Conta" +
        "ctCallbackListener")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ContactCallbackListener {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onError")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onError(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onError request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onGroupRemoved")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onGroupRemoved(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onGroupRemoved request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onCapabilitiesUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onCapabilitiesUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onCapabilitiesUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactSnapshot")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactSnapshot(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactSnapshot request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onGroupsAdded")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onGroupsAdded(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onGroupsAdded request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactsAddedToGroup")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactsAddedToGroup(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactsAddedToGroup request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactsRemovedFromGroup")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactsRemovedFromGroup(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactsRemovedFromGroup request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactsRemovedFromCache")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactsRemovedFromCache(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactsRemovedFromCache request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactsUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactsUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactsUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onPresenceUpdated")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onPresenceUpdated(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onPresenceUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactsBlocked")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactsBlocked(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactsBlocked request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://client.contact.v2.soap.uc.calranex.com/onContactsAllowed")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void onContactsAllowed(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.onContactsAllowed request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public enum PresenceState {
        
        AVAILABLE,
        
        AWAY,
        
        BUSY,
        
        DND,
        
        UNAVAILABLE,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public enum IMState {
        
        ONLINE,
        
        OFFLINE,
        
        NONE,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public enum DNDState {
        
        ENABLED,
        
        DISABLED,
        
        UNKNOWN,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://presence.v2.soap.uc.calranex.com/types")]
    public enum PhoneState {
        
        ON_HOOK,
        
        OFF_HOOK,
        
        UNKNOWN,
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
    public enum ContactCapability : int {
        
        INSTANT_MESSAGE_GROUPCHAT = 0,
        
        INSTANT_MESSAGE_RICHTEXT = 1,
        
        INSTANT_MESSAGE_P2P = 2,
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://contact.v2.soap.uc.calranex.com/types")]
    public enum ContactServiceCapability {
        
        LDAP_AVAILABLE_FOR_SEARCHING,
        
        USER_AUTHENTICATED_WITH_LDAP,
        
        CONTACT_MANAGEMENT,
        
        CONTACT_EDIT_ALL_FIELDS,
        
        CONTACT_EDIT_NICKNAME,
    }
}
