namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Class for figuring out which menu items need to be operational.
    /// </summary>
    public class MenuItems
    {
        /// <summary>
        /// Used for getting the current selected items in the list boxes in the main window.
        /// </summary>
        private IMenuSelection menuSelection;

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuItems"/> class.
        /// </summary>
        /// <param name="menuSelection">The menu selection creating the MenuItems object</param>
        public MenuItems(IMenuSelection menuSelection)
        {
            // Every query reads the selection again through this object at the time of the call,
            // so results follow the current state of the main window.
            this.menuSelection = menuSelection;
        }

        /// <summary>
        /// Gets GetAllSelectedItems.
        /// </summary>
        /// <returns>IList of Objects</returns>
        private IList<object> GetAllSelectedItems()
        {
            return this.menuSelection.GetAllSelectedItems();
        }

        /// <summary>
        /// Calls GetSelectedContacts on the menuSelection
        /// </summary>
        /// <returns>IList of possible selected contacts</returns>
        private IList<object> GetSelectedContacts()
        {
            return this.menuSelection.GetSelectedContacts();
        }

        /// <summary>
        /// Calls GetSelectedSearchResults on the menuSelection
        /// </summary>
        /// <returns>IList of possible selected search results</returns>
        private IList<object> GetSelectedSearchResults()
        {
            return this.menuSelection.GetSelectedSearchResults();
        }

        /// <summary>
        /// Method for getting the list of contacts selected from the contact list
        /// </summary>
        /// <returns>List of selected contacts</returns>
        internal List<ContactListItem> GetSelectedContactListItems()
        {
            var contacts = new List<ContactListItem>();
            if (this.GetSelectedContacts() != null)
            {
                foreach (object item in this.GetSelectedContacts())
                {
                    // Group rows are skipped, so only individual contact rows from the contact
                    // list are returned.
                    if (IsItemContactListItem(item))
                    {
                        contacts.Add((item as ContactListItemViewModel).ContactListItem);
                    }
                }
            }

            return contacts;
        }

        /// <summary>
        /// Returns the selected objects from the list as contacts
        /// </summary>
        /// <returns>List of selected contacts</returns>
        public static List<Contact> GetAsContacts(IList<object> items)
        {
            var contacts = new List<Contact>();

            foreach (var item in items)
            {
                var participant = item as Participant;
                // A participant whose Contact is null is not added here and falls through to the
                // later casts. A participant with no contact therefore contributes nothing to the
                // result.
                if (participant != null && participant.Contact != null)
                {
                    contacts.Add(participant.Contact);
                    continue;
                }

                var contact = item as Contact;
                if (contact != null)
                {
                    contacts.Add(contact);
                    continue;
                }

                // The order of the casts matters. An item that matches an earlier type is never
                // tested against a later one, so each selected item adds at most one entry, except
                // a group, which adds its members.
                var selectedItem = item as ContactListItemViewModel;
                if (selectedItem != null)
                {
                    // A selected group expands into all of its non-null members. Duplicates are
                    // kept, so a contact selected on its own and also inside a selected group
                    // appears twice. For example, one contact plus a group of three that includes
                    // that contact gives four entries.
                    if (selectedItem.IsGroup)
                    {
                        foreach (var groupContact in (selectedItem.Group).Contacts)
                        {
                            if (groupContact != null)
                            {
                                contacts.Add(groupContact);
                            }
                        }

                        continue;
                    }
                    else
                    {
                        contacts.Add(selectedItem.ContactListItem.Contact);
                        continue;
                    }
                }

                var historicalParticipant = item as HistoricalParticipant;
                if (historicalParticipant != null && historicalParticipant.Contact != null)
                {
                    contacts.Add(historicalParticipant.Contact);
                }
            }

            return contacts;
        }

        /// <summary>
        /// Method for getting the chat room selected from the contact list
        /// </summary>
        /// <returns>the selected chat room</returns>
        internal ChatRoomBookmark GetSelectedChatRoomBookmark()
        {
            ChatRoomBookmark chatRoomBookmark = null;
            var allSelectedItems = this.GetAllSelectedItems();
            if (allSelectedItems != null)
            {
                // The loop does not stop at the first match, so when several bookmarks are
                // selected, the last one in selection order is returned.
                foreach (object item in allSelectedItems)
                {
                    var chatRoomBookmarkObject = item as ChatRoomBookmark;
                    if (chatRoomBookmarkObject != null)
                    {
                        chatRoomBookmark = chatRoomBookmarkObject;
                    }
                }
            }

            return chatRoomBookmark;
        }

        /// <summary>
        /// Method for getting the chat room selected from the contact list
        /// </summary>
        /// <returns>True or false based on if chatroom selected</returns>
        internal bool IsChatRoomBookmarkSelected()
        {
            return this.GetSelectedChatRoomBookmark() != null;
        }

        /// <summary>
        /// Method for getting the list of contacts selected the list
        /// </summary>
        /// <returns>List of selected contacts</returns>
        internal List<Contact> GetAllSelectedAsContacts()
        {
            // Groups in the selection are expanded into their members here, so the count can
            // exceed the number of selected rows.
            return MenuItems.GetAsContacts(this.GetAllSelectedItems());
        }

        /// <summary>
        /// Method for getting the list of contacts selected the list in search results and contact list
        /// </summary>
        /// <returns>List of contacts selected in search results and the contact list</returns>
        internal List<Contact> GetSelectedContactsInSearchResultsAndContactListAsContacts()
        {
            var all = new List<Contact>();
            var searchResults = MenuItems.GetAsContacts(this.GetSelectedSearchResults());
            // A search result is kept only when it belongs to some contact group. Entries from the
            // contact list are always kept and are added after the search results, so the first
            // element comes from the search results when any qualify.
            foreach (var searchResult in searchResults)
            {
                if (IsContactMemberOfGroup(searchResult))
                {
                    all.Add(searchResult);
                }
            }

            var contactList = MenuItems.GetAsContacts(this.GetSelectedContacts());
            foreach (var c in contactList)
            {
                all.Add(c);
            }

            return all;
        }

        /// <summary>
        /// Returns a list of the selected groups
        /// </summary>
        /// <returns>List of selected groups</returns>
        internal List<ContactGroup> GetSelectedGroups()
        {
            var groups = new List<ContactGroup>();
            if (this.GetSelectedContacts() != null)
            {
                foreach (object item in this.GetSelectedContacts())
                {
                    if (IsItemContactGroup(item))
                    {
                        groups.Add((item as ContactListItemViewModel).Group);
                    }
                }
            }

            return groups;
        }

        /// <summary>
        /// Returns first selected contact from the selected contacts list
        /// </summary>
        /// <returns>Contact, first selected contact</returns>
        internal Contact GetFirstSelectedContactOrSearchResult()
        {
            return GetFirstContact(this.GetAllSelectedAsContacts());
        }

        /// <summary>
        /// Returns first selected contact from the selected contacts list
        /// </summary>
        /// <returns>Contact, first selected contact</returns>
        internal Contact GetFirstSelectedContactInContactListOrSearchResult()
        {
            return GetFirstContact(this.GetSelectedContactsInSearchResultsAndContactListAsContacts());
        }

        /// <summary>
        /// Returns first contact from the selected contacts list
        /// </summary>
        /// <returns>Contact, first selected contact</returns>
        private static Contact GetFirstContact(List<Contact> contacts)
        {
            // An empty list gives null rather than an exception. The list itself must not be null.
            if (contacts.Count > 0)
            {
                return contacts[0];
            }

            return null;
        }

        /// <summary>
        /// Returns first selected group from the selected items list
        /// </summary>
        /// <returns>Contact Group, first selected group</returns>
        internal ContactGroup GetFirstSelectedGroup()
        {
            if (this.GetAllSelectedItems() != null)
            {
                // The first group in selection order wins, and contacts before it are skipped.
                foreach (object item in this.GetAllSelectedItems())
                {
                    if (IsItemContactGroup(item))
                    {
                        return (item as ContactListItemViewModel).Group;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Method for checking if a contact or search result is selected in the main window
        /// </summary>
        /// <returns>true/false</returns>
        internal bool AreAnyContactsOrSearchResultsSelected()
        {
            // A selection made up only of empty groups or bookmarks gives false.
            return this.GetAllSelectedAsContacts().Count > 0;
        }

        /// <summary>
        /// Method for checking if a contact in contact list or search result is selected in the main window
        /// </summary>
        /// <returns>true/false</returns>
        internal bool AreAnyContactsInContactListOrSearchResultsSelected()
        {
            return this.GetSelectedContactsInSearchResultsAndContactListAsContacts().Count > 0;
        }

        /// <summary>
        /// Method for checking if a group is selected in the main window
        /// </summary>
        /// <returns>true/false</returns>
        internal bool AreAnyGroupsSelected()
        {
            // This returns as soon as one group row is found, regardless of what else is selected.
            if (this.GetAllSelectedItems() != null)
            {
                foreach (object item in this.GetAllSelectedItems())
                {
                    if (IsItemContactGroup(item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Method for checking if a contact in the search box or contact list is selected
        /// </summary>
        /// <returns> A collection of the selected participants</returns>
        internal Collection<Participant> GetSelectedParticipants()
        {
            var selection = new Collection<Participant>();
            // Only Participant items are collected. Contact list rows and search results of other
            // types are left out, even when they wrap a participant's contact.
            foreach (var item in this.GetAllSelectedItems())
            {
                var participant = item as Participant;
                if (participant != null)
                {
                    selection.Add(participant);
                }
            }

            return selection;
        }

        /// <summary>
        /// Method for determining if the given contact is a member of a contact group.. search results aren't members
        /// </summary>
        /// <param name="contact">The contact in question</param>
        /// <returns>true/false</returns>
        internal static bool IsContactMemberOfGroup(Contact contact)
        {
            bool isMember = false;
            // Null groups are skipped. With no groups at all, the result is false. Membership is
            // decided by the group's Contacts collection, so it follows whatever equality that
            // collection uses for Contact.
            foreach (ContactGroup group in ServicesClient.Instance.ContactManager.ContactGroups)
            {
                if (group != null && group.Contacts.Contains(contact))
                {
                    isMember = true;
                    break;
                }
            }

            return isMember;
        }

        /// <summary>
        /// Method for determining if the given group contains any of the selected items
        /// </summary>
        /// <param name="group">The group in question</param>
        /// <returns>true/false</returns>
        internal bool IsSelectedItemsWithinGroup(ContactGroup group)
        {
            bool isWithinGroup = false;
            IList<object> selectedItems = this.GetAllSelectedItems();
            if (selectedItems != null && group != null)
            {
                foreach (object selected in selectedItems)
                {
                    ContactGroup itemGroup = null;
                    var contact = selected as ContactListItemViewModel;
                    if (contact != null)
                    {
                        itemGroup = contact.Group;
                    }

                    // Groups are matched by Name, not by reference. Two separate group objects
                    // with the same name therefore count as the same group.
                    if (itemGroup != null && group.Name == itemGroup.Name)
                    {
                        isWithinGroup = true;
                        break;
                    }
                }
            }

            return isWithinGroup;
        }

        /// <summary>
        /// Method for checking if multiple contacts in the search box or contact list are selected
        /// </summary>
        /// <returns>true/false</returns>
        internal bool AreMultipleContactsOrSearchResultsSelected()
        {
            // Any selected group makes the answer false, whatever the number of contacts. For
            // example, two contacts plus one group gives false, and two contacts alone give true.
            // Items of other types, such as bookmarks, are not counted.
            int totalGroups = 0;
            int totalContacts = 0;
            foreach (object selected in this.GetAllSelectedItems())
            {
                if (IsItemContactGroup(selected))
                {
                    totalGroups++;
                }
                else if (IsItemContactListItem(selected)
                    || selected is Contact
                    || selected is Participant
                    || selected is HistoricalParticipant)
                {
                    totalContacts++;
                }
            }

            return totalGroups == 0 && totalContacts > 1;
        }

        /// <summary>
        /// Method for determining if self has been selected
        /// </summary>
        /// <returns>true/false</returns>
        internal bool IsSelfSelected()
        {
            bool isSelected = false;
            foreach (object selected in this.GetAllSelectedItems())
            {
                // GetContact returns null for groups and for unrelated item types, so those items
                // are never treated as the user's own entry.
                Contact contact = GetContact(selected);
                // This compares against the signed-in user by Contact.Equals, so it depends on how
                // Contact defines equality.
                if (contact != null && contact.Equals(ServicesClient.Instance.ClientUser))
                {
                    isSelected = true;
                    break;
                }
            }

            return isSelected;
        }

        /// <summary>
        /// Method to get a contact object
        /// </summary>
        /// <param name="o">any object inherited from contacts</param>
        /// <returns>contact object</returns>
        private static Contact GetContact(object o)
        {
            ContactListItemViewModel contactListItem = o as ContactListItemViewModel;
            if (contactListItem != null)
            {
                // A group view model is not returned here. It falls through to the later casts,
                // none of which match it, so the result is null.
                if (!contactListItem.IsGroup)
                {
                    return contactListItem.ContactListItem.Contact;
                }
            }

            Contact contact = o as Contact;
            if (contact != null)
            {
                return contact;
            }

            Participant participant = o as Participant;
            if (participant != null)
            {
                return participant.Contact;
            }

            HistoricalParticipant historicalParticipant = o as HistoricalParticipant;
            if (historicalParticipant != null)
            {
                return historicalParticipant.Contact;
            }

            return null;
        }

        /// <summary>
        /// Method for checking if multiple groups in the contact list are selected
        /// </summary>
        /// <returns>true/false</returns>
        internal bool IsManyGroupsSelected()
        {
            // Any contact-like item makes the answer false, but items of other types are ignored.
            // For example, two groups plus a chat room bookmark gives true, while two groups plus
            // one contact gives false.
            int contactListItems = 0;
            int groups = 0;
            int totalContacts = 0;
            foreach (object selected in this.GetAllSelectedItems())
            {
                if (IsItemContactListItem(selected))
                {
                    contactListItems++;
                }
                else if (IsItemContactGroup(selected))
                {
                    groups++;
                }
                else if (selected is Contact || selected is Participant || selected is HistoricalParticipant)
                {
                    totalContacts++;
                }
            }

            return contactListItems == 0 && totalContacts == 0 && groups > 1;
        }

        /// <summary>
        /// Method for checking if one contact or search result is selected in the menuSelection
        /// </summary>
        /// <returns>true/false</returns>
        internal bool IsOneContactOrSearchResultSelected()
        {
            IList<object> items = this.GetAllSelectedItems();

            // Exactly one item must be selected and it must be contact-like. A single group or a
            // single bookmark gives false.
            return items != null && items.Count == 1 && items[0] != null
            && (IsItemContactListItem(items[0]) || items[0] is Contact || items[0] is Participant || items[0] is HistoricalParticipant);
        }

        /// <summary>
        /// Method for checking if one group is selected in the menuSelection
        /// </summary>
        /// <returns>true/false</returns>
        internal bool IsOneGroupSelected()
        {
            IList<object> items = this.GetAllSelectedItems();

            // Exactly one item must be selected. A group selected together with anything else
            // gives false.
            return items != null && items.Count == 1 && items[0] != null
            && IsItemContactGroup(items[0]);
        }

        /// <summary>
        /// Method for checking if the item is using ContactListItemViewModel and is a group
        /// </summary>
        /// <param name="selected">The selected item</param>
        /// <returns>true/false</returns>
        private static bool IsItemContactGroup(object selected)
        {
            return selected is ContactListItemViewModel
            && (selected as ContactListItemViewModel).IsGroup;
        }

        /// <summary>
        /// Method for checking if the item is using ContactListItemViewModel and is NOT a group
        /// </summary>
        /// <param name="selected">The selected item</param>
        /// <returns>true/false</returns>
        private static bool IsItemContactListItem(object selected)
        {
            return selected is ContactListItemViewModel
            && !(selected as ContactListItemViewModel).IsGroup;
        }

        /// <summary>
        /// Method for checking if only contacts in the search box or contact list were selected
        /// </summary>
        /// <returns>true/false</returns>
        internal bool AreOnlyContactListItemsSelected()
        {
            // Only search results and contact list selections are considered. Other kinds of
            // selected items, such as call history participants, do not affect the answer.
            return GetSelectedSearchResults().Count == 0
                && GetSelectedContacts().Count > 0;
        }
    }
}
