namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Threading;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;

    [Serializable]
    public class ContactGroup : DependencyObject
    {
        #region ContactGroupId

        private static readonly DependencyPropertyKey ContactGroupIdPropertyKey = DependencyProperty.RegisterReadOnly("ContactGroupId", typeof(string), typeof(ContactGroup), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ContactGroupIdProperty = ContactGroupIdPropertyKey.DependencyProperty;

        public string ContactGroupId
        {
            get
            {
                return (string)GetValue(ContactGroupIdProperty);
            }

            private set
            {
                SetValue(ContactGroupIdPropertyKey, value);
            }
        }

        #endregion

        #region Name

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(ContactGroup), new UIPropertyMetadata(null, OnNameChanged));

        public string Name
        {
            get
            {
                return (string)this.GetValue(NameProperty);
            }

            set
            {
                this.SetValue(NameProperty, value);
            }
        }

        private static void OnNameChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ContactGroup group = obj as ContactGroup;
            // Id and name are read here on the UI thread, because the dependency properties cannot
            // be read from the background delegate.
            string newName = group.Name;
            string groupId = group.ContactGroupId;
            // Only user edits are pushed to the server; changes made inside RunNonLocalUpdate,
            // such as server updates or rollbacks, skip the call so they do not echo back.
            if (group.client != null && group.client.LocalUpdate)
            {
                // Tell server to Rename as a result of User Initiated Change
                DispatcherExtensions.RunWithoutAccess(
                    group.Dispatcher,
                    delegate()
                    {
                        try
                        {
                            group.client.host.ContactAdaptor.RenameGroup(groupId, newName);
                        }
                        catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                        {
                            DispatcherExtensions.RunWithAccess(
                                group.Dispatcher,
                                delegate()
                                {
                                    group.client.AddError(new Error(ErrorType.RenameGroupfailed, e));
                                    // The rollback to the old name runs as a non-local update, so
                                    // it raises no second rename request.
                                    group.client.RunNonLocalUpdate(delegate { group.Name = (string)args.OldValue; });
                                });
                        }
                    });
            }
        }

        #endregion // Name

        #region IsDefaultGroup

        private static readonly DependencyPropertyKey IsDefaultGroupPropertyKey = DependencyProperty.RegisterReadOnly("IsDefaultGroup", typeof(bool), typeof(ContactGroup), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsDefaultGroupProperty = IsDefaultGroupPropertyKey.DependencyProperty;

        public bool IsDefaultGroup
        {
            get
            {
                return (bool)GetValue(IsDefaultGroupProperty);
            }

            private set
            {
                SetValue(IsDefaultGroupPropertyKey, value);
            }
        }

        #endregion // IsDefaultGroup

        #region Contacts

        private ObservableCollection<Contact> contacts = new ObservableCollection<Contact>();
        private ReadOnlyObservableCollection<Contact> readOnlyContacts = null;
        public ReadOnlyObservableCollection<Contact> Contacts
        {
            get
            {
                if (this.readOnlyContacts == null)
                {
                    this.readOnlyContacts = new ReadOnlyObservableCollection<Contact>(this.contacts);
                }

                return this.readOnlyContacts;
            }
        }

        private ObservableCollection<ContactListItem> contactListItems = new ObservableCollection<ContactListItem>();
        private ReadOnlyObservableCollection<ContactListItem> readOnlyContactListItems = null;

        public ReadOnlyObservableCollection<ContactListItem> ContactListItems
        {
            get
            {
                if (this.readOnlyContactListItems == null)
                {
                    this.readOnlyContactListItems = new ReadOnlyObservableCollection<ContactListItem>(this.contactListItems);
                }

                return this.readOnlyContactListItems;
            }
        }

        private ServicesClient client;
        internal int updatesDuringSortSupression = 0;
        #endregion // Contacts

        #region Construction

        /// <summary>
        /// This constructor leaves the client null, so rename changes from OnNameChanged are not
        /// sent and the server operations here would fail.
        /// </summary>
        internal ContactGroup(string contactGroupId, string name)
        {
            this.Name = name;
            this.ContactGroupId = contactGroupId;
        }

        /// <summary>
        /// Create a ContactGroup from a AdaptorType ContactGroup received from the Services Adaptor.
        /// </summary>
        internal ContactGroup(ServicesClient client, GroupSummary adaptorGroupSummary)
        {
            // The client must be set before Update, which calls into it.
            this.client = client;
            this.Update(adaptorGroupSummary);
        }
        #endregion // Construction

        /// <summary>
        /// Adds an existing contact to this group.
        /// </summary>
        /// <param name="contact">The Contact being added to this group</param>
        public void AddContact(Contact contact)
        {
            this.AddContact(contact, false);
        }

        /// <summary>
        /// For public consumers, the callback parameter should always be false.
        /// This additional functionality is needed when using ServicesClient.ContactManager.AddContact and
        /// The caller of ContactManager.AddContact needs to recieve and act on Contact.OnAddedToGroup
        /// thus the ContactGroup needs to identify itself to this class as the group the contact is being added to.
        /// </summary>
        /// <param name="contact">The ContactBeing Added to this group</param>
        /// <param name="callbackOnAddition">Enables Contact.OnContactAddedToGroup to be called</param>
        public void AddContact(Contact contact, bool callbackOnAddition)
        {
            // Values are captured before the background delegate runs, because dependency
            // properties of this group can only be read on its dispatcher thread.
            string contactId = contact.ContactId;
            string groupName = this.Name;
            // When true, AddContacts later raises the added-to-group event once the server
            // callback brings this contact into this group.
            if (callbackOnAddition)
            {
                // The next time contact.OnContactAdded gets called this is the group method will be called
                contact.requestedGroup = this;
            }

            DispatcherExtensions.RunWithoutAccess(
                this.Dispatcher,
                delegate()
                {
                    try
                    {
                        // The server is addressed by group name, not id, so a rename still in
                        // flight can target the old name.
                        this.client.host.ContactAdaptor.AddExistingContactToGroup(contactId, groupName);
                    }
                    catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                    {
                        DispatcherExtensions.RunWithAccess(
                            this.Dispatcher,
                            delegate()
                            {
                                // The pending request is cleared on failure, so a later unrelated
                                // addition does not fire the event.
                                contact.requestedGroup = null;
                                this.client.AddError(new Error(ErrorType.AddExistingContactToGroupFailed, e));
                            });
                    }
                });
        }

        /// <summary>
        /// UI layer calls this method in response to an end user selecting Remove Group
        /// </summary>
        public void Remove()
        {
            // Only the server call is made; local state changes when the server callback arrives.
            string groupId = this.ContactGroupId;
            DispatcherExtensions.RunWithoutAccess(
                this.Dispatcher,
                delegate()
                {
                    try
                    {
                        this.client.host.ContactAdaptor.RemoveGroup(groupId);
                    }
                    catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                    {
                        DispatcherExtensions.RunWithAccess(
                            this.Dispatcher,
                            delegate()
                            {
                                this.client.AddError(new Error(ErrorType.RemoveGroupFailed, e));
                            });
                    }
                });
        }

        /// <summary>
        /// UI layer calls this method in response to an end user selecting Remove Contact From Group
        /// </summary>
        public void RemoveContact(Contact contact)
        {
            ContactListItem item = new ContactListItem(this, contact);
            // Removal is routed through the contact manager, which handles a list of group/contact
            // pairs.
            this.client.ContactManager.RemoveContactsFromGroups(new List<ContactListItem>() { item });
        }

        /// <summary>
        /// Used when data binding a UI method with ContactManager.MoveContact
        /// </summary>
        public void MoveContact(Contact contact, ContactGroup destinationGroup)
        {
            this.MoveContact(contact, destinationGroup, false);
        }

        /// <summary>
        /// For public consumers, the callback parameter should always be false.
        /// This additional functionality is needed when using ServicesClient.ContactManager.MoveContact and
        /// The caller of ContactManager.AddContact needs to recieve and act on Contact.OnMovedToGroup
        /// thus the ContactGroup needs to identify itself to this class as the group the contact is being added to.
        /// </summary>
        /// <param name="contact">The Contact being added to this group</param>
        /// <param name="callbackOnAddition">Marks the contact with the destination group as its requested group</param>
        public void MoveContact(Contact contact, ContactGroup destinationGroup, bool callbackOnAddition)
        {
            string contactId = contact.ContactId;
            string currentGroupName = this.Name;
            string destinationGroupName = destinationGroup.Name;
            ContactListItem item = new ContactListItem(this, contact);
            // The removal item is built for the source group (this) now, while still on the UI
            // thread.
            var itemsToRemove = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem[] { item.ConvertToAdaptorType() };

            if (callbackOnAddition)
            {
                // The next time contact.OnContactAdded gets called this is the group method will be called
                contact.requestedGroup = destinationGroup;
            }

            // Add to the destination comes first, then removal from the source; if the add fails,
            // nothing is removed, so a failure never leaves the contact in no group.
            DispatcherExtensions.RunWithoutAccess(
                this.Dispatcher,
                delegate()
                {
                    try
                    {
                        this.client.host.ContactAdaptor.AddExistingContactToGroup(contactId, destinationGroupName);
                        try
                        {
                            // A failed removal after a successful add leaves the contact in both
                            // groups; only an error is reported and requestedGroup stays set.
                            this.client.host.ContactAdaptor.RemoveContactsFromContactGroups(itemsToRemove);
                        }
                        catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                        {
                            DispatcherExtensions.RunWithAccess(
                                this.Dispatcher,
                                delegate()
                                {
                                    this.client.AddError(new Error(ErrorType.RemoveContactsFromContactGroupsFailed, e));
                                });
                        }
                    }
                    catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                    {
                        DispatcherExtensions.RunWithAccess(
                            this.Dispatcher,
                            delegate()
                            {
                                contact.requestedGroup = null;
                                this.client.AddError(new Error(ErrorType.AddExistingContactToGroupFailed, e));
                            });
                    }
                });
        }

        #region Local Updates from Callbacks

        /// <summary>
        /// A null array is a no-op.
        /// </summary>
        internal void RemoveContacts(string[] contactIds)
        {
            if (contactIds != null)
            {
                foreach (string id in contactIds)
                {
                    // Ids that match no contact in the group change nothing.
                    Contact contactToRemove = this.client.ContactManager.GetContactByContactId(id);
                    contacts.Remove(contactToRemove);
                    foreach (ContactListItem item in contactListItems)
                    {
                        if (item.Contact == contactToRemove)
                        {
                            // Only the first matching list item is removed; the break also stops
                            // enumeration before the changed collection is touched again.
                            contactListItems.Remove(item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike RemoveContacts, a null array throws here.
        /// </summary>
        internal void AddContacts(ContactSummary[] adaptorContactSummaries)
        {
            foreach (ContactSummary summary in adaptorContactSummaries)
            {
                // Contacts already in this group are skipped, so a duplicate callback adds no
                // second list item and fires no second event.
                Contact c = this.client.ContactManager.CacheContact(summary, true);
                if (!contacts.Contains(c))
                {
                    contacts.Add(c);
                    contactListItems.Add(new ContactListItem(this, c));

                    // If the callback from add contact to group has arrived then try to act on the deliver message
                    if (c.requestedGroup == this)
                    {
                        // set pending addtion to false
                        c.requestedGroup = null;

                        // deliver contact added to group event
                        this.client.ContactManager.FireContactAddedToGroupEvent(c, this);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a group summary received from the Services Adaptor to this group.
        /// </summary>
        internal void Update(GroupSummary adaptorGroupSummary)
        {
            // A group's id is fixed once set; a summary for another group throws before any
            // property changes.
            if (this.ContactGroupId != null)
            {
                if (this.ContactGroupId.Equals(adaptorGroupSummary.groupId) == false)
                {
                    throw new ArgumentException("Attempt to update a contact group with a contact group summary containing a different ContactGroupId is not permitted");
                }
            }

            this.ContactGroupId = adaptorGroupSummary.groupId;
            this.IsDefaultGroup = adaptorGroupSummary.isDefault;

            // The name is set as a non-local update so OnNameChanged does not send a rename back
            // to the server.
            this.client.RunNonLocalUpdate(
                delegate()
                {
                    this.Name = adaptorGroupSummary.name;
                });
        }
        #endregion Local Updates from Callbacks

        #region Debug

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("-- Contact Group --");
            builder.AppendLine("ContactGroupId: " + this.ContactGroupId);
            builder.AppendLine("ContactGroupName: " + this.Name);
            builder.AppendLine("IsDefaultGroup: " + this.IsDefaultGroup);

            return builder.ToString();
        }
        #endregion
    }
}
