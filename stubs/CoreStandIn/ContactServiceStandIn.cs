namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;

    /// <summary>
    /// The contact service: contacts and contact groups kept in memory. Contacts are made by
    /// createNewContact, cacheContact or cacheContacts, and removeContactsFromCache forgets those in
    /// no group; lookups and searches read them. The signed-in user's own
    /// contact bears the user name of the credentials set (else that of the user of this machine). The default group is the one named by
    /// setPreferredDefaultGroupName, else the first group made.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class ContactServiceStandIn : ContactService
    {
        private const string ListenerName = "ContactCallbackListener";
        private readonly object sync = new object();
        private readonly Dictionary<string, Listener.Contact> contacts = new Dictionary<string, Listener.Contact>();
        private readonly List<Group> groups = new List<Group>();
        private readonly string myContactId = Guid.NewGuid().ToString("N");
        private string preferredDefaultGroupName;
        private readonly SystemServiceStandIn system;

        /// <summary>The system service knows the user signed in.</summary>
        internal ContactServiceStandIn(SystemServiceStandIn system)
        {
            this.system = system;
            contacts.Add(myContactId, new Listener.Contact { contactId = myContactId });
        }

        /// <summary>The id of the signed-in user's own contact.</summary>
        internal string MyContactId
        {
            get { return myContactId; }
        }

        internal bool Knows(string contactId)
        {
            lock (sync)
            {
                return contactId != null && contacts.ContainsKey(contactId);
            }
        }

        /// <summary>The number a call to the contact dials: its first phone number, else its SIP URI.</summary>
        internal string NumberOf(string contactId)
        {
            Listener.Contact contact = Find(contactId);
            return new[] { contact.businessPhone, contact.mobilePhone, contact.homePhone, contact.otherPhone, contact.sipUri }.FirstOrDefault(n => !string.IsNullOrEmpty(n));
        }

        /// <summary>The id of the contact with this SIP URI, null when there is none.</summary>
        internal string ContactIdOf(string uri)
        {
            lock (sync)
            {
                return contacts.Values.Where(c => string.Equals(c.sipUri, uri, StringComparison.OrdinalIgnoreCase)).Select(c => c.contactId).FirstOrDefault();
            }
        }

        /// <summary>Sends the presence of these contacts as a presence update, the channel the client reads.</summary>
        internal void PresenceUpdated(Listener.ContactPresence[] presences)
        {
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onPresenceUpdated(sequenceNumber, session.ClientId, presences));
            }
        }

        private class Group
        {
            internal string Id;
            internal string Name;
            internal readonly List<string> ContactIds = new List<string>();
        }

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("Contact", delegate
            {
                Listener.ContactServiceCapability[] capabilities = { Listener.ContactServiceCapability.CONTACT_MANAGEMENT, Listener.ContactServiceCapability.CONTACT_EDIT_ALL_FIELDS };
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onContactSnapshot(sequenceNumber, session.ClientId, capabilities));
            });
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("Contact");
        }

        /// <summary>Answers with the groups and the contacts in each.</summary>
        public void initialize(string clientId)
        {
            Session session = Core.Get(clientId);
            lock (sync)
            {
                Listener.GroupSummary[] summaries = groups.Select(Summary).ToArray();
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onGroupsAdded(sequenceNumber, session.ClientId, summaries));
                foreach (Group group in groups.Where(g => g.ContactIds.Count > 0))
                {
                    string groupId = group.Id;
                    Listener.ContactSummary[] members = group.ContactIds.Select(id => Summary(contacts[id])).ToArray();
                    session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onContactsAddedToGroup(sequenceNumber, session.ClientId, groupId, members));
                }
            }
        }

        public string createNewContact(string clientId, NewContact contact)
        {
            Core.Get(clientId);
            return Store(null, contact);
        }

        public string cacheContact(string clientId, NewContact contact)
        {
            Core.Get(clientId);
            return Store(null, contact);
        }

        public void editContact(string clientId, string contactId, NewContact contact)
        {
            Core.Get(clientId);
            Find(contactId);
            Store(contactId, contact);
        }

        public void editContactPhoneNumbers(string clientId, string contactId, NewContact contact)
        {
            Core.Get(clientId);
            Listener.Contact stored;
            lock (sync)
            {
                stored = Find(contactId);
                stored.businessPhone = contact.businessPhone;
                stored.homePhone = contact.homePhone;
                stored.mobilePhone = contact.mobilePhone;
                stored.otherPhone = contact.otherPhone;
            }
            SendUpdated(stored);
        }

        public Contact getContactById(string clientId, string contactId)
        {
            Core.Get(clientId);
            return Lookup(c => c.contactId == contactId).FirstOrDefault();
        }

        public Contact getContactByUri(string clientId, string uri, bool searchInCacheOnly)
        {
            Core.Get(clientId);
            return Lookup(c => string.Equals(c.sipUri, uri, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        public Contact getContactByDisplayName(string clientId, string displayName, bool searchInCacheOnly)
        {
            Core.Get(clientId);
            return Lookup(c => c.displayName == displayName).FirstOrDefault();
        }

        public getContactsByPhoneNumberResponse getContactsByPhoneNumber(getContactsByPhoneNumberRequest request)
        {
            Core.Get(request.clientId);
            string number = request.phoneNumber;
            return new getContactsByPhoneNumberResponse(Lookup(c => new[] { c.businessPhone, c.homePhone, c.mobilePhone, c.otherPhone }.Contains(number)));
        }

        public getContactsByEmailAddressResponse getContactsByEmailAddress(getContactsByEmailAddressRequest request)
        {
            Core.Get(request.clientId);
            return new getContactsByEmailAddressResponse(Lookup(c => string.Equals(c.emailAddress, request.emailAddress, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Contacts whose names, URI or e-mail address hold the text, up to the limit.</summary>
        public ContactSearchResults searchContacts(string clientId, string searchString, int upperLimit, bool searchInCacheOnly)
        {
            Core.Get(clientId);
            string text = (searchString ?? string.Empty).ToLowerInvariant();
            Contact[] found = Lookup(c => new[] { c.displayName, c.firstName, c.lastName, c.nickname, c.sipUri, c.emailAddress }
                .Any(field => field != null && field.ToLowerInvariant().Contains(text)));
            ContactSearchResults results = new ContactSearchResults();
            results.directoryContacts = found.Take(upperLimit).ToArray();
            results.recentContacts = new Contact[0];
            results.moreMatchesInDirectory = found.Length > upperLimit;
            return results;
        }

        public string addGroup(string clientId, string groupName)
        {
            Core.Get(clientId);
            return AddGroup(groupName).Id;
        }

        public void removeGroup(string clientId, string groupId)
        {
            Core.Get(clientId);
            lock (sync)
            {
                if (groups.RemoveAll(g => g.Id == groupId) == 0)
                {
                    throw new FaultException("No group " + groupId + ".");
                }
            }
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onGroupRemoved(sequenceNumber, session.ClientId, groupId));
            }
        }

        /// <summary>Adds the contact to the group of that name, making the group if there is none.</summary>
        public void addExistingContactToGroup(string clientId, string contactId, string groupName)
        {
            Core.Get(clientId);
            Group group;
            Listener.ContactSummary[] added;
            lock (sync)
            {
                Listener.Contact contact = Find(contactId);
                group = groups.FirstOrDefault(g => g.Name == groupName) ?? AddGroup(groupName);
                if (group.ContactIds.Contains(contactId))
                {
                    return;
                }
                group.ContactIds.Add(contactId);
                added = new[] { Summary(contact) };
            }
            string groupId = group.Id;
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onContactsAddedToGroup(sequenceNumber, session.ClientId, groupId, added));
            }
        }

        public removeContactsFromContactGroupsResponse removeContactsFromContactGroups(removeContactsFromContactGroupsRequest request)
        {
            Core.Get(request.clientId);
            foreach (IGrouping<string, ContactListItem> byGroup in (request.contactListItems ?? new ContactListItem[0]).GroupBy(item => item.groupId))
            {
                string groupId = byGroup.Key;
                string[] removed;
                lock (sync)
                {
                    Group group = groups.FirstOrDefault(g => g.Id == groupId);
                    if (group == null)
                    {
                        continue;
                    }
                    removed = byGroup.Select(item => item.contactId).Where(id => group.ContactIds.Remove(id)).ToArray();
                }
                foreach (Session session in Core.Subscribed("Contact"))
                {
                    session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onContactsRemovedFromGroup(sequenceNumber, session.ClientId, groupId, removed));
                }
            }
            return new removeContactsFromContactGroupsResponse();
        }

        /// <summary>Renames the group; the group is sent again under its id with the new name.</summary>
        public void renameGroup(string clientId, string groupId, string groupName)
        {
            Core.Get(clientId);
            lock (sync)
            {
                Group group = groups.FirstOrDefault(g => g.Id == groupId);
                if (group == null)
                {
                    throw new FaultException("No group " + groupId + ".");
                }
                group.Name = groupName;
            }
            SendGroups();
        }

        /// <summary>Kept for the client and accepted.</summary>
        public void enablePresenceForSearchResults(string clientId, bool enable)
        {
            Core.Get(clientId).Enable("PresenceForSearchResults", enable);
        }

        /// <summary>The user's own contact prefers its number of that type; the contact update follows.</summary>
        public void setPreferredNumberType(string clientId, PreferredNumberType preferredNumberType)
        {
            Core.Get(clientId);
            Listener.Contact mine;
            lock (sync)
            {
                mine = contacts[myContactId];
                // In the order of the type's members: NOT_SET has no number, UNKNOWN is the other phone.
                string[] numbers = { null, mine.businessPhone, mine.homePhone, mine.mobilePhone, mine.otherPhone };
                mine.preferredNumber = new Listener.PreferredNumber { type = Copy.To<Listener.PreferredNumberType>(preferredNumberType), number = numbers[(int)preferredNumberType] };
            }
            SendUpdated(mine);
        }

        public Contact getMyContactDetails(string clientId)
        {
            Core.Get(clientId);
            lock (sync)
            {
                Listener.Contact mine = contacts[myContactId];
                mine.userLogonName = system.UserName ?? Environment.UserName;
                mine.displayName = mine.displayName ?? mine.userLogonName;
            }
            return Lookup(c => c.contactId == myContactId).Single();
        }

        /// <summary>
        /// Forgets the contacts of the list, except the user's own and those in a group:
        /// onContactsRemovedFromCache names the ones forgotten.
        /// </summary>
        public removeContactsFromCacheResponse removeContactsFromCache(removeContactsFromCacheRequest request)
        {
            Core.Get(request.clientId);
            string[] removed;
            lock (sync)
            {
                removed = (request.contactIds ?? new string[0]).Where(id => id != myContactId && !groups.Any(g => g.ContactIds.Contains(id)) && contacts.Remove(id)).ToArray();
            }
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onContactsRemovedFromCache(sequenceNumber, session.ClientId, removed));
            }
            return new removeContactsFromCacheResponse();
        }

        /// <summary>Keeps each contact as cacheContact does.</summary>
        public cacheContactsResponse cacheContacts(cacheContactsRequest request)
        {
            Core.Get(request.clientId);
            foreach (NewContact contact in request.contacts ?? new NewContact[0])
            {
                Store(null, contact);
            }
            return new cacheContactsResponse();
        }

        /// <summary>Blocks or allows the known contacts of the list: onContactsBlocked or onContactsAllowed.</summary>
        public blockContactsResponse blockContacts(blockContactsRequest request)
        {
            Core.Get(request.clientId);
            bool block = request.block;
            string[] changed;
            lock (sync)
            {
                changed = (request.contactIds ?? new string[0]).Where(contacts.ContainsKey).ToArray();
                Array.ForEach(changed, id => contacts[id].blocked = block);
            }
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName, block
                    ? (Action<Listener.ContactCallbackListenerClient, int>)((client, sequenceNumber) => client.onContactsBlocked(sequenceNumber, session.ClientId, changed))
                    : (client, sequenceNumber) => client.onContactsAllowed(sequenceNumber, session.ClientId, changed));
            }
            return new blockContactsResponse();
        }

        /// <summary>The group of that name becomes the default, made when there is none.</summary>
        public void setPreferredDefaultGroupName(string clientId, string groupName)
        {
            Core.Get(clientId);
            if (string.IsNullOrEmpty(groupName))
            {
                return;
            }
            lock (sync)
            {
                preferredDefaultGroupName = groupName;
                if (!groups.Any(g => g.Name == groupName))
                {
                    AddGroup(groupName);
                }
            }
            SendGroups();
        }

        /// <summary>Stores the contact under its id (a new id when none) and sends the update.</summary>
        private string Store(string contactId, NewContact given)
        {
            Listener.Contact contact = Copy.To<Listener.Contact>(given);
            contact.contactId = contactId ?? Guid.NewGuid().ToString("N");
            lock (sync)
            {
                contacts[contact.contactId] = contact;
            }
            SendUpdated(contact);
            return contact.contactId;
        }

        private void SendUpdated(Listener.Contact contact)
        {
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onContactUpdated(sequenceNumber, session.ClientId, contact));
            }
        }

        private Group AddGroup(string groupName)
        {
            Group group = new Group { Id = Guid.NewGuid().ToString("N"), Name = groupName };
            lock (sync)
            {
                groups.Add(group);
            }
            Listener.GroupSummary[] added = { Summary(group) };
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onGroupsAdded(sequenceNumber, session.ClientId, added));
            }
            return group;
        }

        private Listener.Contact Find(string contactId)
        {
            lock (sync)
            {
                Listener.Contact contact;
                if (contactId == null || !contacts.TryGetValue(contactId, out contact))
                {
                    throw new FaultException("No contact " + contactId + ".");
                }
                return contact;
            }
        }

        private Contact[] Lookup(Func<Listener.Contact, bool> match)
        {
            lock (sync)
            {
                return Copy.To<Contact[]>(contacts.Values.Where(match).ToArray());
            }
        }

        private Listener.GroupSummary Summary(Group group)
        {
            Listener.GroupSummary summary = new Listener.GroupSummary();
            summary.groupId = group.Id;
            summary.name = group.Name;
            lock (sync)
            {
                summary.isDefault = group == (groups.FirstOrDefault(g => g.Name == preferredDefaultGroupName) ?? groups.FirstOrDefault());
            }
            return summary;
        }

        /// <summary>Sends every group again, with its name and whether it is the default.</summary>
        private void SendGroups()
        {
            Listener.GroupSummary[] summaries;
            lock (sync)
            {
                summaries = groups.Select(Summary).ToArray();
            }
            foreach (Session session in Core.Subscribed("Contact"))
            {
                session.Callback<Listener.ContactCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onGroupsAdded(sequenceNumber, session.ClientId, summaries));
            }
        }

        private static Listener.ContactSummary Summary(Listener.Contact contact)
        {
            Listener.ContactSummary summary = new Listener.ContactSummary();
            summary.contactId = contact.contactId;
            summary.name = contact.displayName;
            summary.uri = contact.sipUri;
            summary.photoUri = contact.photoUri;
            return summary;
        }
    }
}
