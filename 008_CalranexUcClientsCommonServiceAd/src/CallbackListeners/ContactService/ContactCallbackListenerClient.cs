namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService {
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ContactCallbackListenerClient : System.ServiceModel.ClientBase<ContactCallbackListener>, ContactCallbackListener {
        
        public ContactCallbackListenerClient() {
        }
        
        public ContactCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ContactCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ContactCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ContactCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onError(onError request) {
            base.Channel.onError(request);
        }
        
        public void onError(int sequenceNumber, string clientId, Error Error) {
            onError inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((ContactCallbackListener)(this)).onError(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactUpdated(onContactUpdated request) {
            base.Channel.onContactUpdated(request);
        }
        
        public void onContactUpdated(int sequenceNumber, string clientId, Contact Contact) {
            onContactUpdated inValue = new onContactUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Contact = Contact;
            ((ContactCallbackListener)(this)).onContactUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onGroupRemoved(onGroupRemoved request) {
            base.Channel.onGroupRemoved(request);
        }
        
        public void onGroupRemoved(int sequenceNumber, string clientId, string groupId) {
            onGroupRemoved inValue = new onGroupRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.groupId = groupId;
            ((ContactCallbackListener)(this)).onGroupRemoved(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request) {
            base.Channel.onCapabilitiesUpdated(request);
        }
        
        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, ContactServiceCapability[] capabilities) {
            onCapabilitiesUpdated inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((ContactCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactSnapshot(onContactSnapshot request) {
            base.Channel.onContactSnapshot(request);
        }
        
        public void onContactSnapshot(int sequenceNumber, string clientId, ContactServiceCapability[] capabilities) {
            onContactSnapshot inValue = new onContactSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((ContactCallbackListener)(this)).onContactSnapshot(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onGroupsAdded(onGroupsAdded request) {
            base.Channel.onGroupsAdded(request);
        }
        
        public void onGroupsAdded(int sequenceNumber, string clientId, GroupSummary[] groupSummary) {
            onGroupsAdded inValue = new onGroupsAdded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.groupSummary = groupSummary;
            ((ContactCallbackListener)(this)).onGroupsAdded(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactsAddedToGroup(onContactsAddedToGroup request) {
            base.Channel.onContactsAddedToGroup(request);
        }
        
        public void onContactsAddedToGroup(int sequenceNumber, string clientId, string groupId, ContactSummary[] contactSummaries) {
            onContactsAddedToGroup inValue = new onContactsAddedToGroup();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.groupId = groupId;
            inValue.contactSummaries = contactSummaries;
            ((ContactCallbackListener)(this)).onContactsAddedToGroup(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactsRemovedFromGroup(onContactsRemovedFromGroup request) {
            base.Channel.onContactsRemovedFromGroup(request);
        }
        
        public void onContactsRemovedFromGroup(int sequenceNumber, string clientId, string groupId, string[] contactIds) {
            onContactsRemovedFromGroup inValue = new onContactsRemovedFromGroup();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.groupId = groupId;
            inValue.contactIds = contactIds;
            ((ContactCallbackListener)(this)).onContactsRemovedFromGroup(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactsRemovedFromCache(onContactsRemovedFromCache request) {
            base.Channel.onContactsRemovedFromCache(request);
        }
        
        public void onContactsRemovedFromCache(int sequenceNumber, string clientId, string[] contactIds) {
            onContactsRemovedFromCache inValue = new onContactsRemovedFromCache();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.contactIds = contactIds;
            ((ContactCallbackListener)(this)).onContactsRemovedFromCache(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactsUpdated(onContactsUpdated request) {
            base.Channel.onContactsUpdated(request);
        }
        
        public void onContactsUpdated(int sequenceNumber, string clientId, Contact[] contacts) {
            onContactsUpdated inValue = new onContactsUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.contacts = contacts;
            ((ContactCallbackListener)(this)).onContactsUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onPresenceUpdated(onPresenceUpdated request) {
            base.Channel.onPresenceUpdated(request);
        }
        
        public void onPresenceUpdated(int sequenceNumber, string clientId, ContactPresence[] contactPresences) {
            onPresenceUpdated inValue = new onPresenceUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.contactPresences = contactPresences;
            ((ContactCallbackListener)(this)).onPresenceUpdated(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactsBlocked(onContactsBlocked request) {
            base.Channel.onContactsBlocked(request);
        }
        
        public void onContactsBlocked(int sequenceNumber, string clientId, string[] contactIds) {
            onContactsBlocked inValue = new onContactsBlocked();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.contactIds = contactIds;
            ((ContactCallbackListener)(this)).onContactsBlocked(inValue);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void ContactCallbackListener.onContactsAllowed(onContactsAllowed request) {
            base.Channel.onContactsAllowed(request);
        }
        
        public void onContactsAllowed(int sequenceNumber, string clientId, string[] contactIds) {
            onContactsAllowed inValue = new onContactsAllowed();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.contactIds = contactIds;
            ((ContactCallbackListener)(this)).onContactsAllowed(inValue);
        }
    }
}
