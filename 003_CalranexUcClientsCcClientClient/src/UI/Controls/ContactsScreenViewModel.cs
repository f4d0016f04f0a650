namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;

    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;

    using log4net;

    using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

    /// <summary>
    /// The view model of contacts screen which contains common search control and contact metadata.
    /// </summary>
    public class ContactsScreenViewModel : SearchViewModel, IMenuSelection {
        /// <summary>
        /// log4net used to dump exceptions and messages
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static IComparer<ContactListItemViewModel> presenceComparer = new ContactListPresenceComparer();
        private static IComparer<ContactListItemViewModel> displayNameComparer = new ContactListDisplayNameComparer();
        private UnionObservableCollection<DependencyObject> contactListContents = new UnionObservableCollection<DependencyObject>();

        /// <summary>
        /// The ContactListView d/p
        /// </summary>
        public static readonly DependencyProperty ContactListViewProperty = DependencyProperty.Register("ContactListView", typeof(MappedCustomListCollectionView<ContactListItemViewModel, DependencyObject>), typeof(ContactsScreenViewModel));

        /// <summary>
        /// The Group Expansion Change In Progress d/p
        /// </summary>
        public static readonly DependencyProperty GroupExpansionChangeInProgressProperty = DependencyProperty.Register("GroupExpansionChangeInProgress", typeof(bool), typeof(ContactsScreenViewModel), new PropertyMetadata(false));

        /// <summary>
        /// The include selected contacts in chat room property
        /// </summary>
        public static readonly DependencyProperty IncludeSelectedContactsInChatRoomProperty =
            DependencyProperty.Register(
                "IncludeSelectedContactsInChatRoom",
                typeof(bool),
                typeof(ContactsScreenViewModel),
                new PropertyMetadata(OnIncludeSelectedContactsInChatRoomChanged));

        /// <summary>
        /// The selected bookmark DP
        /// </summary>
        public static readonly DependencyProperty SelectedBookmarkProperty = DependencyProperty.Register("SelectedBookmark", typeof(ChatRoomBookmark), typeof(ContactsScreenViewModel));

        /// <summary>
        /// The fetch meetings list in progress
        /// </summary>
        public static readonly DependencyProperty FetchMeetingsListInProgressProperty =
            DependencyProperty.Register(
                "FetchMeetingsListInProgress", typeof(bool), typeof(ContactsScreenViewModel), new PropertyMetadata(false));

        /// <summary>
        /// The MeetingsViewProperty
        /// </summary>
        public static readonly DependencyProperty MeetingsViewProperty = DependencyProperty.Register("MeetingsViewProperty", typeof(CustomListCollectionView<MeetingSummary>), typeof(ContactsScreenViewModel));

        /// <summary>
        /// The chat room deleted notification
        /// </summary>
        private Action<ChatRoomBookmark> chatRoomDeletedNotification;

        /// <summary>
        /// The bookmark collection changed notification
        /// </summary>
        private NotifyCollectionChangedEventHandler bookMarkCollectionChanged;

        // Attributes

        /// <summary>
        /// The command holder for menu commands
        /// </summary>
        private MenuCommands menuCommands;

        private DelegateCommand showSystemNotificationsCommand;
        private DelegateCommand keepCallWindowsOnTopCommand;

        /// <summary>
        /// Initializes a new instance of the ContactsScreenViewModel class.
        /// </summary>
        public ContactsScreenViewModel() {
            // Must be created first: the property change callback and the command properties all
            // use menuCommands.
            this.menuCommands = new MenuCommands(this);

            // Create collections from selected items
            this.SelectedContactCollection = new ObservableCollection<object>(new List<object>());

            // The union lists selected contacts first and then selected search results, so index 0
            // is a contact whenever any contact is selected.
            this.AllSelectedItemsCollection = new UnionObservableCollection<object>();
            this.AllSelectedItemsCollection.AddCollection(this.SelectedContactCollection);
            this.AllSelectedItemsCollection.AddCollection(this.SelectedSearchResults);

            // The group objects themselves go into the union first so each group header is mapped
            // and shown alongside its members; the per-group contact collections are added after,
            // one union member per group.
            this.contactListContents.AddCollection(ServicesClient.Instance.ContactManager.ContactGroups);
            this.AddAllGroupsContactsToContactList();
            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged += this.OnGroupsCollectionChanged;

            // The trailing property names are the paths the view watches for re-sorting or
            // re-filtering, so a comparer or filter that reads another property must also be
            // listed here or changes to it will not move the item.
            this.ContactListView =
                new MappedCustomListCollectionView<ContactListItemViewModel, DependencyObject>(
                    this.contactListContents,
                    this.CreateContactListItemViewModel,
                    this.CloseContactListItemViewModel,
                    this.FilterContact,
                    GetContactListSortOrderComparer(),
                    ListSortDirection.Ascending,
                    "Name",
                    "Contact.Presence.State",
                    "Contact.Alias",
                    "Contact.DisplayName",
                    "Contact.FirstName",
                    "Contact.LastName");

            ((INotifyCollectionChanged)this.ContactListView).CollectionChanged += this.ContactListViewCollectionChanged;

            // AddValueChanged to the ContactListOrderProperty to see when it changes
            var dpd = DependencyPropertyDescriptor.FromProperty(SettingsService.ContactListOrderProperty, typeof(SettingsService));
            // This handler is held by the descriptor for the life of the settings service, so
            // CloseViewModel must remove it or this view model stays alive and keeps re-sorting.
            dpd.AddValueChanged(ServiceLocator.Instance.SettingsService, this.SortOrderChanged);

            // Create meetings list collection view
            this.MeetingsView = new CustomListCollectionView<MeetingSummary>(ServicesClient.Instance.ConversationManager.Meetings, new MeetingListComparer(), ListSortDirection.Ascending, "StartDateTime");

            // The matching removal is in CloseViewModel; without it the conversation manager keeps
            // this view model alive.
            ServicesClient.Instance.ConversationManager.WebConferenceMeetingsListUpdatedEventHandler += this.OnMeetingListEmpty;

            // Since we don't have groupchat right now, we are hiding the search results list.
            LDAPSearchListView = Visibility.Collapsed;
            // Both the LDAP results list and its separator start collapsed.
            LDAPSearchSeperator = Visibility.Collapsed;
        }

        /// <summary>
        /// Close the ViewModel and all listeners that the ViewModel uses.  This function will clean up the ViewModel in preparation for being thrown away.
        /// </summary>
        public void CloseViewModel()
        {
            // Listeners are detached before the mapped item view models are closed, so no
            // collection change can create or close a mapped item while the loop below walks
            // contactListContents.
            this.contactListContents.StopListeningForChanges();

            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged -= this.OnGroupsCollectionChanged;
            this.ContactListView.StopListeningForChanges();
            ((INotifyCollectionChanged)this.ContactListView).CollectionChanged -= this.ContactListViewCollectionChanged;

            // Every union member, group headers and contacts alike, has a mapped item view model
            // that holds its own listeners, so each one is closed explicitly here.
            foreach (var dependencyObject in this.contactListContents)
            {
                this.ContactListView.GetMappedValue(dependencyObject).CloseViewModel();
            }

            var dpd = DependencyPropertyDescriptor.FromProperty(SettingsService.ContactListOrderProperty, typeof(SettingsService));
            dpd.RemoveValueChanged(ServiceLocator.Instance.SettingsService, this.SortOrderChanged);

            this.MeetingsView.StopListeningForChanges();
            ServicesClient.Instance.ConversationManager.WebConferenceMeetingsListUpdatedEventHandler -= this.OnMeetingListEmpty;

            // Runs last so the expanded state read from ContactListView is the final one before
            // the view model is thrown away.
            this.SaveActiveGroups();
        }

        #region Dial From Hub

        /// <summary>
        /// Gets the dial command.
        /// </summary>
        /// <value>The dial command.</value>
        public ICommand DialFromHubCommand
        {
            get
            {
                // Creates its command through CreateCommand on every get; the delegate dials
                // SearchTerm and ignores its parameter.
                return this.CreateCommand(this.DialFromHub);
            }
        }

        /// <summary>
        /// Dials the specified dial string.
        /// </summary>
        /// <param name="parameter">The dial string.</param>
        private void DialFromHub(object parameter)
        {
            Dial(this.SearchTerm);
        }

        /// <summary>
        /// Dials the specified dial string.
        /// </summary>
        /// <param name="dialString">The dial string.</param>
        private static void Dial(string dialString) {
            // A search term that is not recognised as a phone number is silently ignored; nothing
            // is dialled and nothing is reported.
            if (IsStringPhoneNumber(dialString)) {
                // Every number dialled from the search box is typed as a work number.
                PhoneNumber phoneNumber = new PhoneNumber(PhoneType.BUSINESS, dialString);
                Calranex.Uc.Clients.Common.WpfUtilities.Utilities.ConversationHelper.MakeCall(phoneNumber);
            }
        }

        #endregion

        /// <summary>
        /// Event handler for pressing enter in the search box
        /// </summary>
        public void SearchBoxEnter() {
            // Order matters: a number-like term dials even if search results are selected, then
            // the selected results start a conversation, and only otherwise is the term sent to a
            // directory search.
            if (IsStringPhoneNumber(this.SearchTerm)) {
                Dial(this.SearchTerm);
            } else if (this.SelectedSearchResults.Count > 0) {
                // If we have some contacts selected, start a conversation with those contacts
                this.StartDefaultConversationWithSelectedContacts();
            } else {
                this.SearchDirectoryFromHubCommand.Execute(this.SearchTerm);
            }
        }

        /// <summary>
        /// Event handler for pressing enter in the search area selects the search results listbox on the contacts screen.
        /// </summary>
        public void SearchResultListEnter() {
            // Calls directly only when the term looks like a number and exactly one search result
            // and no contact is selected; every other case starts the default conversation with
            // whatever is selected.
            if (IsStringPhoneNumber(this.SearchTerm) && (this.SelectedSearchResults.Count == 1) && (this.SelectedContactCollection.Count == 0)) 
            {
                // If SearchTerm is not empty and we have no selected contacts, start call.
                ConversationHelper.MakeCall(this.SelectedSearchResults[0] as Contact);
            } else {
                // If we have some contacts selected, start a conversation with those contacts
                this.StartDefaultConversationWithSelectedContacts();
            }
        }

        /// <summary>
        ///  Selects the next search result
        /// </summary>
        internal void SelectNextSearchResult() {
            // Moves only when exactly one result is selected. If the selection is not in
            // SortedSearchResults, IndexOf returns -1 and the next index becomes 0, so the first
            // result is selected.
            if (this.SelectedSearchResults.Count == 1) {
                Contact currentlySelectedContact = this.SelectedSearchResults[0] as Contact;
                int selectedIndex = this.SortedSearchResults.IndexOf(currentlySelectedContact);
                int newIndex = selectedIndex + 1;

                // At the last result the selection stays where it is; it does not wrap around.
                if (newIndex < this.SortedSearchResults.Count) {
                    this.SelectedSearchResults.Clear();
                    this.SelectedSearchResults.Add(this.SortedSearchResults[newIndex]);
                }
            }
        }

        /// <summary>
        ///  Selects the previous search result
        /// </summary>
        internal void SelectPreviousSearchResult() {
            // Moves only when exactly one result is selected; at the first result, or when the
            // selection is not found (-1 gives -2), the selection is left unchanged.
            if (this.SelectedSearchResults.Count == 1) {
                Contact currentlySelectedContact = this.SelectedSearchResults[0] as Contact;
                int selectedIndex = this.SortedSearchResults.IndexOf(currentlySelectedContact);
                int newIndex = selectedIndex - 1;

                if (newIndex >= 0) {
                    this.SelectedSearchResults.Clear();
                    this.SelectedSearchResults.Add(this.SortedSearchResults[newIndex]);
                }
            }
        }

        #region OptionsWindow Commands
        /// <summary>
        /// Gets the options window with calls tab selected command.
        /// </summary>
        /// <value>The options window with calls tab selected command.</value>
        public ICommand OptionsWindowWithCallsTabSelectedCommand
        {
            get
            {
                return this.CreateCommand(this.ShowOptionsWindowWithCallsTabSelected);
            }
        }

        /// <summary>
        /// Shows the options window with calls tab selected.
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void ShowOptionsWindowWithCallsTabSelected(object parameter)
        {
            ServiceLocator.Instance.WindowManager.ShowOptionsWindowWithCallsTabSelected();
        }
        #endregion

        #region Selected items

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        /// <value>The selected items.</value>
        public ObservableCollection<object> SelectedContactCollection { get; private set; }

        /// <summary>
        /// Gets the combined list of selected contacts appended by the selected search results.
        /// </summary>
        public UnionObservableCollection<object> AllSelectedItemsCollection { get; private set; }

        /// <summary>
        /// Starts the default conversation with selected contacts.
        /// </summary>
        public void StartDefaultConversationWithSelectedContacts()
        {
            List<Contact> selectedContacts = this.menuCommands.GetSelectedContacts();

            // A null list starts nothing; one contact gets its default conversation type, and
            // several contacts go through the chat command, the only mode used for many
            // participants.
            if (selectedContacts != null) {
                if (selectedContacts.Count == 1) {
                    ConversationHelper.StartDefaultConversation(selectedContacts[0]);
                } else if (selectedContacts.Count > 1) {
                    // if more than one contact is selected, really only chat is supported
                    this.StartChatCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Only Remove is handled: items that leave the view also leave SelectedContactCollection
        /// so later actions do not use contacts no longer shown. Reset and Replace are not handled
        /// here.
        /// </summary>
        private void ContactListViewCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // If a contact is removed from the view, make sure it is also removed from the selectedContactCollection.
            // This handles the case where a contact group is closed before the user calls StartConversationWithSelectedContacts.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var contactListItem in e.OldItems)
                {
                    if (this.SelectedContactCollection.Contains(contactListItem))
                    {
                        this.SelectedContactCollection.Remove(contactListItem);
                    }
                }
            }
        }
        #endregion

        #region EnterHandler

        /// <summary>
        /// handles the enter in the client.
        /// </summary>
        public void StartConversationOrExpandGroup()
        {
            // The group being toggled is read from index 0 of the combined selection, which relies
            // on IsSingleGroupSelected meaning that the only selected item is that group's view
            // model.
            if (this.menuCommands.IsSingleGroupSelected())
            {
                // Expand group
                var selectedGroup = (ContactListItemViewModel)this.AllSelectedItemsCollection[0];
                // Toggling raises the expansion change, which refilters the view and saves the
                // active groups through OnGroupExpansionChanged.
                selectedGroup.IsGroupExpanded = !selectedGroup.IsGroupExpanded;
            }
            else
            {
                // start a new conversation
                this.StartDefaultConversationWithSelectedContacts();
            }
        }

        /// <summary>
        /// Adds or removes the mapped view model of every contact in the group. Adding does not
        /// check for duplicates, so calling it with true for an already selected group adds entries
        /// twice.
        /// </summary>
        private void SetGroupSelection(ContactGroup group, bool selected)
        {
            foreach (ContactListItem contactListItem in group.ContactListItems)
            {
                if (selected)
                {
                    this.SelectedContactCollection.Add(this.ContactListView.GetMappedValue(contactListItem));
                }
                else
                {
                    this.SelectedContactCollection.Remove(this.ContactListView.GetMappedValue(contactListItem));
                }
            }
        }

        #endregion

        #region ContactListItems Processing

        /// <summary>
        /// Gets the original listing of contacts that UI should display.
        /// </summary>
        public MappedCustomListCollectionView<ContactListItemViewModel, DependencyObject> ContactListView {
            get {
                return (MappedCustomListCollectionView<ContactListItemViewModel, DependencyObject>)this.GetValue(ContactListViewProperty);
            }

            private set {
                this.SetValue(ContactListViewProperty, value);
            }
        }

        private ContactListItemViewModel CreateContactListItemViewModel(DependencyObject dependencyObject)
        {
            ContactListItemViewModel viewModel = null;
            if (dependencyObject is ContactListItem)
            {
                // One view model type wraps both contacts and groups; IsGroup later tells them
                // apart.
                viewModel = new ContactListItemViewModel((ContactListItem)dependencyObject, this);
            }
            else if (dependencyObject is ContactGroup)
            {
                viewModel = new ContactListItemViewModel((ContactGroup)dependencyObject, this);
            }

            // Only contact list items and groups are expected in contactListContents; anything
            // else yields a null view model after the assertion.
            Assertion.Assert(viewModel != null, "Invalid object passed to CreateContactListItemViewModel");

            return viewModel;
        }

        private void CloseContactListItemViewModel(DependencyObject dependencyObject, ContactListItemViewModel viewModel)
        {
            // Called by the view when an item leaves, so the item's view model releases its own
            // listeners.
            viewModel.CloseViewModel();
        }

        private void AddAllGroupsContactsToContactList()
        {
            foreach (var group in ServicesClient.Instance.ContactManager.ContactGroups)
            {
                this.AddGroupContactsToContactList(group);
            }
        }

        private void AddGroupContactsToContactList(ContactGroup group)
        {
            // Adding the group's live collection makes later contact additions and removals in the
            // group flow into the view without extra handling here.
            this.contactListContents.AddCollection(group.ContactListItems);
        }

        private void RemoveGroupContactsFromContactList(ContactGroup group)
        {
            // Removes the group's contacts from the view; the group object itself is removed by
            // the change on the groups collection, which this class also listens to.
            this.contactListContents.RemoveCollection(group.ContactListItems);
        }

        /// <summary>
        /// Keeps contactListContents in step with the manager's group list: each group contributes
        /// both itself and its ContactListItems collection.
        /// </summary>
        private void OnGroupsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // On Reset every collection is dropped and rebuilt in the same order as the
            // constructor, groups first then each group's contacts, because a Reset carries no
            // item lists to diff against.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.contactListContents.RemoveAll();

                this.contactListContents.AddCollection(ServicesClient.Instance.ContactManager.ContactGroups);
                this.AddAllGroupsContactsToContactList();
            }
            else if (e.Action != NotifyCollectionChangedAction.Move)
            {
                // Action is either Add, Replace, or Remove
                if (e.NewItems != null)
                {
                    foreach (ContactGroup newGroup in e.NewItems)
                    {
                        this.AddGroupContactsToContactList(newGroup);
                    }
                }

                if (e.OldItems != null)
                {
                    foreach (ContactGroup oldGroup in e.OldItems)
                    {
                        this.RemoveGroupContactsFromContactList(oldGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Fired by the value-changed hook on the settings service, so a change to the sort setting
        /// re-sorts the open list without rebuilding it.
        /// </summary>
        private void SortOrderChanged(object sender, EventArgs args)
        {
            this.ContactListView.Resort(GetContactListSortOrderComparer(), ListSortDirection.Ascending);
        }

        /// <summary>
        /// Any ContactListOrder value other than OrderByPresence falls back to sorting by display name.
        /// </summary>
        private static IComparer<ContactListItemViewModel> GetContactListSortOrderComparer()
        {
            if (ServiceLocator.Instance.SettingsService.ContactListOrder == ContactListOrder.OrderByPresence)
            {
                return presenceComparer;
            }

            return displayNameComparer;
        }

        /// <summary>
        /// Gets a value indicating whether [group expansion change in progress].
        /// </summary>
        /// <value><c>true</c> if [group expansion change in progress]; otherwise, <c>false</c>.</value>
        public bool GroupExpansionChangeInProgress {
            get { return (bool)this.GetValue(GroupExpansionChangeInProgressProperty); }
            private set { this.SetValue(GroupExpansionChangeInProgressProperty, value); }
        }

        /// <summary>
        /// Returns true to hide an item: a contact is hidden while its group is collapsed, and a
        /// group header is never hidden. The group lookup relies on the group object itself being
        /// in contactListContents, which the constructor and the Reset branch of
        /// OnGroupsCollectionChanged both ensure.
        /// </summary>
        private bool FilterContact(DependencyObject dependencyObject)
        {
            var mappedItem = this.ContactListView.GetMappedValue(dependencyObject);
            if (!mappedItem.IsGroup)
            {
                var mappedItemGroup = this.ContactListView.GetMappedValue(mappedItem.Group);
                return !mappedItemGroup.IsGroupExpanded;
            }

            return false;
        }

        /// <summary>
        /// Called when a group expansion or collapse has occurred.
        /// </summary>
        /// <param name="groupChanged">The group changed.</param>
        public void OnGroupExpansionChanged(ContactListItemViewModel groupChanged)
        {
            try
            {
                this.GroupExpansionChangeInProgress = true;
                this.ContactListView.Refilter();
                // Deselects every contact of the changed group on both expand and collapse, so
                // contacts hidden by a collapse cannot stay in the selection. The group header
                // itself is not touched.
                this.SetGroupSelection(groupChanged.Group, false);
                this.SaveActiveGroups();
            }
            finally
            {
                this.GroupExpansionChangeInProgress = false;
            }
        }

        /// <summary>
        /// Walks the view, not the source, so it sees only the group headers currently in the view;
        /// the filter never hides headers, so every expanded group is included.
        /// </summary>
        private System.Collections.ObjectModel.Collection<string> GetActiveContactGroupNames()
        {
            var activeGroups = new System.Collections.ObjectModel.Collection<string>();

            foreach (var contactListItemViewModel in this.ContactListView)
            {
                if (contactListItemViewModel.IsGroup && contactListItemViewModel.IsGroupExpanded)
                {
                    activeGroups.Add(contactListItemViewModel.Group.Name);
                }
            }

            return activeGroups;
        }

        private void SaveActiveGroups()
        {
            ServiceLocator.Instance.SettingsService.SaveActiveContactListGroups(this.GetActiveContactGroupNames());
        }

        #endregion

        /// <summary>
        /// Moves the items into group.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="destinationGroup">The destination group.</param>
        public static void MoveItemsIntoGroup(ContactDragDropData data, ContactGroup destinationGroup)
        {
            // Moving is all or nothing: if any item is already in the destination group, or
            // contact management is unavailable, nothing is moved.
            if (!AllowItemsToBeMovedIntoGroup(data, destinationGroup))
            {
                return;
            }

            // Each kind of dragged item is handled differently: list items move out of their own
            // group, a whole group moves every contact it holds, and a bare Contact such as a
            // search result is only added to the destination.
            foreach (var dragDropData in data.Items)
            {
                if (dragDropData is ContactListItem)
                {
                    var contactListItem = (ContactListItem)dragDropData;
                    // Moves each contact out of its own group into the destination.
                    MenuCommands.MoveContactFromGroupToGroup(contactListItem.Contact, contactListItem.Group, destinationGroup);
                }
                else if (dragDropData is ContactGroup)
                {
                    var group = (ContactGroup)dragDropData;
                    foreach (Contact contact in group.Contacts)
                    {
                        // Moves the group's contacts one by one; the source group itself is left
                        // in place.
                        MenuCommands.MoveContactFromGroupToGroup(contact, group, destinationGroup);
                    }
                }
                else if (dragDropData is Contact)
                {
                    var contact = (Contact)dragDropData;
                    // A bare Contact has no source group, so it is only added to the destination.
                    ContactUtils.AddToContactList(destinationGroup, contact);
                }
            }
        }

        /// <summary>
        /// Determines whether the data can be copied or moved into the group.  This goes through each item in the dragDrop
        /// operation and makes sure it can be added to the group.  This determines whether an error message will come 
        /// into play. Current checks are being done, if already being added to Contact List, done in stale case:
        /// 1.  Item's contact is not already in the group it is dragging from
        /// 2.  Can copy or move into destination group
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="destinationGroup">The destination group.</param>
        /// <returns>
        /// True if all of the data items may be copied or moved into the group, false if at least 
        /// one item may not be copied or moved into the group.
        /// </returns>
        public static bool AllowItemsToBeMovedIntoGroup(ContactDragDropData data, ContactGroup destinationGroup)
        {
            // Null data, a null destination, or a contact manager without the ContactManagement
            // capability all reject the drop. An empty item list passes and results in a no-op.
            if (data != null 
                && destinationGroup != null
                && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement)
            {
                foreach (var dragDropData in data.Items)
                {
                    // Stops at the first item already in the destination, so one duplicate rejects
                    // the whole drop.
                    if (MenuCommands.ItemIsAlreadyInDestinationGroup(dragDropData, destinationGroup))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        private void CopyItemsIntoGroup(object parameter)
        {
            ContactGroup targetGroup = (ContactGroup)parameter;
            CopyItemsIntoGroup(this.GetDragDropDataWithSelectedContacts(), targetGroup);
        }

        private void MoveItemsIntoGroup(object parameter)
        {
            ContactGroup targetGroup = (ContactGroup)parameter;
            MoveItemsIntoGroup(this.GetDragDropDataWithSelectedContacts(), targetGroup);
        }

        /// <summary>
        /// Copies the items into group.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="destinationGroup">The destination group.</param>
        public static void CopyItemsIntoGroup(ContactDragDropData data, ContactGroup destinationGroup)
        {
            // Copy uses the same all or nothing check as move, so one duplicate item blocks
            // copying the others too.
            if (!AllowItemsToBeMovedIntoGroup(data, destinationGroup))
            {
                return;
            }

            foreach (var dragDropData in data.Items)
            {
                if (dragDropData is ContactListItem)
                {
                    var contactListItem = (ContactListItem)dragDropData;
                    // Copies leave the contact in its source group.
                    MenuCommands.CopyContactFromGroupToGroup(contactListItem.Contact, contactListItem.Group, destinationGroup);
                }
                else if (dragDropData is ContactGroup)
                {
                    var group = (ContactGroup)dragDropData;
                    foreach (Contact contact in group.Contacts)
                    {
                        MenuCommands.CopyContactFromGroupToGroup(contact, group, destinationGroup);
                    }
                }
                else if (dragDropData is Contact)
                {
                    var contact = (Contact)dragDropData;
                    // A bare Contact is added straight to the group here, while MoveItemsIntoGroup
                    // goes through ContactUtils.AddToContactList for the same kind of item.
                    destinationGroup.AddContact(contact);
                }
            }
        }

        /// <summary>
        /// Sets the contact list item selected.
        /// </summary>
        /// <param name="contactListItemViewModel">The contact list item view model.</param>
        internal void SetContactListItemSelected(ContactListItemViewModel contactListItemViewModel)
        {
            // Clears both the contacts and the search results before adding, so this single item
            // becomes the whole selection.
            this.AllSelectedItemsCollection.ClearCollection();
            this.SelectedContactCollection.Add(contactListItemViewModel);
        }

        /// <summary>
        /// Gets the drag drop data with selected contacts.
        /// </summary>
        /// <returns></returns>
        public ContactDragDropData GetDragDropDataWithSelectedContacts()
        {
            List<object> dragDropData = new List<object>();
            // Translates selected view models back to the underlying model objects, group or list
            // item, because the move, copy and drag logic works on those types; search results are
            // already Contact objects.
            foreach (object selectedItem in this.GetAllSelectedItems())
            {
                if (selectedItem is ContactListItemViewModel)
                {
                    ContactListItemViewModel contactListItemViewModel = selectedItem as ContactListItemViewModel;
                    if (contactListItemViewModel.IsGroup)
                    {
                        dragDropData.Add(contactListItemViewModel.Group);
                    }
                    else
                    {
                        dragDropData.Add(contactListItemViewModel.ContactListItem);
                    }
                }
                else if (selectedItem is Contact)
                {
                    dragDropData.Add(selectedItem as Contact);
                }
            }

            return new ContactDragDropData(dragDropData);
        }

        #region IncludeSelectedContactsInChatRoom

        /// <summary>
        /// Gets or sets a value indicating whether to include selected contacts in chat room.
        /// </summary>
        /// <value>
        ///   <c>true</c> if start chat room with selected contacts; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeSelectedContactsInChatRoom {
            get { return (bool)this.GetValue(IncludeSelectedContactsInChatRoomProperty); }
            set { this.SetValue(IncludeSelectedContactsInChatRoomProperty, value); }
        }

        /// <summary>
        /// Forwards the new value to the menu commands, which hold the flag used when a chat room
        /// is created.
        /// </summary>
        private static void OnIncludeSelectedContactsInChatRoomChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var viewModel = sender as ContactsScreenViewModel;
            viewModel.menuCommands.SetIncludeSelectedContactsInChatRoom((bool)args.NewValue);
        }

        #endregion

        #region ChatRoomBookmarks

        /// <summary>
        /// Add asks each new bookmark to refresh its destroyable state. Remove reports the
        /// currently selected bookmark, not the removed item, so it depends on the removed bookmark
        /// still being SelectedBookmark, and a notification must already be set with
        /// SetChatRoomDeletedNotification.
        /// </summary>
        private void OnChatRoomBookmarksCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // If a bookmark is also a bookmarked chat room, call its RefreshRoomDestroyable.
            if (e.Action.Equals(NotifyCollectionChangedAction.Add))
            {
                foreach (ChatRoomBookmark newBookmark in e.NewItems)
                {
                    newBookmark.RefreshRoomDestroyable();
                }
            }
            else if (e.Action.Equals(NotifyCollectionChangedAction.Remove))
            {
                this.chatRoomDeletedNotification(this.SelectedBookmark);
            }
        }

        /// <summary>
        /// Sets the chat room deleted notification.
        /// </summary>
        /// <param name="chatRoomDeletedNotification">The chat room deleted notification.</param>
        public void SetChatRoomDeletedNotification(Action<ChatRoomBookmark> chatRoomDeletedNotification)
        {
            this.chatRoomDeletedNotification = chatRoomDeletedNotification;
        }

        /// <summary>
        /// Inits the chat room bookmarks.
        /// </summary>
        public void InitChatRoomBookmarks()
        {
            // The delegate is created only once and stored so that RemoveChatRoomBookmarkListeners
            // can unsubscribe the same instance; calling InitChatRoomBookmarks twice still
            // subscribes twice.
            if (this.bookMarkCollectionChanged == null)
            {
                this.bookMarkCollectionChanged = this.OnChatRoomBookmarksCollectionChanged;
            }

            ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.ChatRoomBookmarks).CollectionChanged += this.bookMarkCollectionChanged;
        }

        /// <summary>
        /// Removes the chat room bookmark listeners.
        /// </summary>
        public void RemoveChatRoomBookmarkListeners()
        {
            ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.ChatRoomBookmarks).CollectionChanged -= this.bookMarkCollectionChanged;
        }

        #endregion

        /// <summary>
        /// Starts one conversation of the given media types with every selected contact; a null
        /// selection starts nothing.
        /// </summary>
        private void StartConversationWithSelectedContacts(MediaType[] mediaType)
        {
            List<Contact> selectedContacts = this.menuCommands.GetSelectedContacts();
            if (selectedContacts != null)
            {
                ConversationHelper.StartConversation(mediaType, selectedContacts.ToArray());
            }
        }

        #region Like Rooms

        /// <summary>
        /// Gets or sets the selected bookmark.
        /// </summary>
        /// <value>The selected bookmark.</value>
        public ChatRoomBookmark SelectedBookmark
        {
            get
            {
                return (ChatRoomBookmark)this.GetValue(SelectedBookmarkProperty);
            }

            set
            {
                this.SetValue(SelectedBookmarkProperty, value);
            }
        }

        /// <summary>
        /// Joins the selected chat room.
        /// </summary>
        public void JoinSelectedChatRoom()
        {
            ChatRoomBookmarkHelper.JoinChatRoom(this.SelectedBookmark);
        }

        /// <summary>
        /// Removes the selected chat room.
        /// </summary>
        public void RemoveSelectedChatRoom()
        {
            ChatRoomBookmarkHelper.RemoveChatRoom(this.SelectedBookmark);
        }

        /// <summary>
        /// Deselects all contacts and search results.
        /// </summary>
        private void DeselectAllContactsAndSearchResults()
        {
            // Clears both selected contacts and selected search results through the union.
            this.AllSelectedItemsCollection.ClearCollection();
        }

        #endregion

        #region IMenuSelection members

        /// <summary>
        /// Gets all selected items in the contacts screen. This list contains both contacts and search results combined.
        /// This is a live list that is updated when the selection changes. The order of items in the collection is not the
        /// same as the order of selection.
        /// </summary>
        /// <returns>An observable collection of all the selected items.</returns>
        public System.Collections.Generic.IList<object> GetAllSelectedItems()
        {
            // Returns the live union, not a copy, so callers see later selection changes and
            // should not rely on its order.
            return this.AllSelectedItemsCollection;
        }

        /// <summary>
        /// Gets all selected Search Results. This is a live list that is updated when the selection
        /// changes. The order of items in the collection is not the same as the order of selection.
        /// </summary>
        /// <returns>An observable collection of all the selected Search Results.</returns>
        public System.Collections.Generic.IList<object> GetSelectedSearchResults()
        {
            return this.SelectedSearchResults;
        }

        /// <summary>
        /// Gets all selected contacts. This is a live list that is updated when the selection
        /// changes. The order of items in the collection is not the same as the order of selection.
        /// </summary>
        /// <returns>An observable collection of all the selected contacts.</returns>
        public System.Collections.Generic.IList<object> GetSelectedContacts()
        {
            return this.SelectedContactCollection;
        }

        /// <summary>
        /// Gets a value indicating whether [fetch meetings list in progress].
        /// </summary>
        public bool FetchMeetingsListInProgress
        {
            get
            {
                return (bool)this.GetValue(FetchMeetingsListInProgressProperty);
            }

            set
            {
                this.SetValue(FetchMeetingsListInProgressProperty, value);
            }
        }

        /// <summary>
        /// Gets the MeetingsView
        /// </summary>
        public CustomListCollectionView<MeetingSummary> MeetingsView
        {
            get
            {
                return (CustomListCollectionView<MeetingSummary>)this.GetValue(MeetingsViewProperty);
            }

            private set
            {
                this.SetValue(MeetingsViewProperty, value);
            }
        }

        #endregion IMenuSelection members

        #region Starting and Ending Conversations

        /// <summary>
        /// Gets the StartInstantMeetingCommand.
        /// </summary>
        public ICommand StartInstantMeetingCommand
        {
            get
            {
                // Creates its command through CreateCommand on every get; the instant meeting
                // starts with no remote participants.
                return this.CreateCommand(StartInstantMeeting);
            }
        }

        private void StartInstantMeeting(object parameter)
        {
            log.Debug("StartInstantMeeting");
            ConversationHelper.BeginWebConversationWithNoRemoteParticipants();
        }

        /// <summary>
        /// Gets the present meetings.
        /// </summary>
        public void GetPresentMeetings()
        {
            // Set before the request and cleared by OnMeetingListEmpty when the conversation
            // manager reports the list updated, so it shows that a fetch is outstanding.
            this.FetchMeetingsListInProgress = true;
            // The two arguments bound the meeting range in milliseconds since the Unix epoch (UTC):
            // it starts at the beginning of the current UTC day and keeps the original range length.
            long rangeStart = (long)(DateTime.UtcNow.Date - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            ServicesClient.Instance.ConversationManager.GetMeetingList(rangeStart, rangeStart + (1317499800000L - 1285891200000L));
        }

        /// <summary>
        /// Handles every meeting list update event, whatever the list contains, and only clears the
        /// in-progress flag.
        /// </summary>
        private void OnMeetingListEmpty(object sender, EventArgs e)
        {
            this.FetchMeetingsListInProgress = false;
        }

        #endregion // Starting and Ending Conversations

        #region MenuCommands

        /// <summary>
        /// Gets the start chat command.
        /// </summary>
        /// <value>The start chat command.</value>
        public ICommand StartChatCommand
        {
            get
            {
                return this.menuCommands.StartChatCommand;
            }
        }

        /// <summary>
        /// Gets the place voice call command.
        /// </summary>
        /// <value>The place voice call command.</value>
        public ICommand PlaceVoiceCallCommand
        {
            get
            {
                return this.menuCommands.PlaceVoiceCallCommand;
            }
        }

        /// <summary>
        /// Gets the place video call command.
        /// </summary>
        /// <value>The place video call command.</value>
        public ICommand PlaceVideoCallCommand
        {
            get
            {
                return this.menuCommands.PlaceVideoCallCommand;
            }
        }

        /// <summary>
        /// Gets the start meeting command.
        /// </summary>
        public ICommand StartMeetingCommand
        {
            get
            {
                return this.menuCommands.StartMeetingCommand;
            }
        }

        /// <summary>
        /// Gets the start chat room command.
        /// </summary>
        /// <value>The start chat room command.</value>
        public ICommand CreateNewChatRoomCommand
        {
            get
            {
                return this.menuCommands.CreateNewChatRoomCommand;
            }    
        }

        /// <summary>
        /// Gets the show options command.
        /// </summary>
        /// <value>The show options command.</value>
        public static ICommand ShowOptionsCommand
        {
            get
            {
                return MenuCommands.ShowOptionsCommand;
            }
        }

        /// <summary>
        /// Gets Sign Out command
        /// </summary>
        /// <value>Sign Out command</value>
        public ICommand SignOutCommand
        {
            get
            {
                return this.menuCommands.SignOutCommand;
            }
        }

        /// <summary>
        /// Gets Exit application command
        /// </summary>
        /// <value>Exit application command</value>
        public static ICommand ExitApplicationCommand
        {
            get
            {
                return MenuCommands.ExitApplicationCommand;
            }
        }

        /// <summary>
        /// Gets the show conv history command.
        /// </summary>
        /// <value>The show conv history command.</value>
        public static ICommand ShowConvHistoryCommand
        {
            get
            {
                return MenuCommands.ShowConvHistoryCommand;
            }
        }

        #region Phone Actions

        /// <summary>
        /// Gets the toggle dial pad visibility command.
        /// </summary>
        /// <value>The toggle dial pad visibility command.</value>
        public ICommand ToggleDialPadVisibilityCommand
        {
            get
            {
                return this.menuCommands.ToggleDialPadVisibilityCommand;
            }
        }

        /// <summary>
        /// Gets the switch phone mode command.
        /// </summary>
        /// <value>The switch phone mode command.</value>
        public ICommand SwitchPhoneModeCommand
        {
            get
            {
                return this.menuCommands.SwitchPhoneModeCommand;
            }
        }

        #endregion Phone Actions

        /// <summary>
        /// Gets the select phone device window command.
        /// </summary>
        public ICommand ShowSelectPhoneDeviceWindowCommand
        {
            get
            {
                return this.menuCommands.ShowSelectPhoneDeviceWindowCommand;
            }
        }

        /// <summary>
        /// Gets the custom message command
        /// </summary>
        public ICommand ShowCustomMessageWindowCommand
        {
            get
            {
                return this.menuCommands.ShowCustomMessageWindowCommand;
            }
        }

        /// <summary>
        /// Gets the set out of office status command.
        /// </summary>
        public ICommand ShowOutOfOfficeSetWindowCommand
        {
            get
            {
                return this.menuCommands.ShowOutOfOfficeSetWindowCommand;
            }
        }

        /// <summary>
        /// Gets the view video preview command.
        /// </summary>
        public ICommand ViewVideoPreviewCommand
        {
            get
            {
                return this.menuCommands.ViewVideoPreviewCommand;
            }
        }

        /// <summary>
        /// Gets the set chats always on top command.
        /// </summary>
        public ICommand SetChatsAlwaysOnTopCommand
        {
            get
            {
                return this.menuCommands.SetChatsAlwaysOnTopCommand;
            }
        }

        /// <summary>
        /// Gets the set contact list always on top command.
        /// </summary>
        public ICommand SetContactListAlwaysOnTopCommand
        {
            get
            {
                return this.menuCommands.SetContactListAlwaysOnTopCommand;
            }
        }

        /// <summary>
        /// Gets the sort contacts by name command.
        /// </summary>
        public ICommand SortContactsByNameCommand
        {
            get
            {
                return this.menuCommands.SortContactsByNameCommand;
            }
        }

        /// <summary>
        /// Gets the sort contacts by status command.
        /// </summary>
        public ICommand SortContactsByStatusCommand
        {
            get
            {
                return this.menuCommands.SortContactsByStatusCommand;
            }
        }

        /// <summary>
        /// Gets the show contact pictures command.
        /// </summary>
        public ICommand ShowContactPicturesCommand
        {
            get
            {
                return this.menuCommands.ShowContactPicturesCommand;
            }
        }

        #region WindowCommands

        /// <summary>
        /// Gets the show add contact command.
        /// </summary>
        public ICommand ShowAddContactCommand
        {
            get
            {
                return this.menuCommands.ShowAddContactCommand;
            }
        }

        /// <summary>
        /// Gets the edit contact details command.
        /// </summary>
        public ICommand ShowEditContactDetailsCommand
        {
            get
            {
                return this.menuCommands.ShowEditContactDetailsCommand;
            }
        }

        /// <summary>
        /// Gets the show contact card command.
        /// </summary>
        public ICommand ShowContactCardCommand
        {
            get
            {
                return this.menuCommands.ShowContactCardCommand;
            }
        }

        /// <summary>
        /// Gets the show directory search command.
        /// </summary>
        public ICommand ShowDirectorySearchCommand
        {
            get
            {
                return this.menuCommands.ShowDirectorySearchCommand;
            }
        }
        #endregion

        /// <summary>
        /// Gets the block contact command.
        /// </summary>
        public ICommand BlockContactCommand
        {
            get
            {
                return this.menuCommands.BlockContactCommand;
            }
        }

        /// <summary>
        /// Gets the unblock contact command.
        /// </summary>
        public ICommand UnblockContactCommand
        {
            get
            {
                return this.menuCommands.UnblockContactCommand;
            }
        }

        /// <summary>
        /// Gets the move items into group command.
        /// </summary>
        public ICommand MoveItemsIntoGroupCommand
        {
            get
            {
                return this.menuCommands.MoveItemsIntoGroupCommand;
            }
        }

        /// <summary>
        /// Gets the copy items into group command.
        /// </summary>
        public ICommand CopyItemsIntoGroupCommand
        {
            get
            {
                return this.menuCommands.CopyItemsIntoGroupCommand;
            }
        }

        #region Additional Contact List Menu Items

        /// <summary>
        /// Gets the show create group window command.
        /// </summary>
        public ICommand ShowCreateGroupWindowCommand
        {
            get
            {
                return this.menuCommands.ShowCreateGroupWindowCommand;
            }
        }

        /// <summary>
        /// Gets the ShowSystemNotificationsCommand.
        /// </summary>
        public ICommand ShowSystemNotificationsCommand
        {
            get
            {
                // Created lazily on first access and then cached, so bindings always receive the
                // same command instance.
                return this.showSystemNotificationsCommand = this.showSystemNotificationsCommand ??
                    new DelegateCommand(this.OnExecuteShowSystemNotifications);
            }
        }

        private void OnExecuteShowSystemNotifications()
        {
            // Opens the server health window.
            ServiceLocator.Instance.WindowManager.ShowServerHealthWindow(true);
        }

        /// <summary>
        /// Gets the KeepCallWindowsOnTopCommand.
        /// </summary>
        public ICommand KeepCallWindowsOnTopCommand
        {
            get
            {
                return this.keepCallWindowsOnTopCommand = this.keepCallWindowsOnTopCommand ??
                    new DelegateCommand(this.OnExecuteKeepCallWindowsOnTop);
            }
        }

        private void OnExecuteKeepCallWindowsOnTop()
        {
            // Flips the stored setting by saving the opposite of the current value, then activates
            // the conversation window so the new setting shows at once.
            ServiceLocator.Instance.SettingsService.SaveCallWindowOnTop(!ServiceLocator.Instance.SettingsService.CallWindowsOnTop);
            ServiceLocator.Instance.WindowManager.ActivateConversationWindow();
        }

        /// <summary>
        /// Gets the show rename group window command.
        /// </summary>
        public ICommand ShowRenameGroupWindowCommand
        {
            get
            {
                return this.menuCommands.ShowRenameGroupWindowCommand;
            }
        }

        /// <summary>
        /// Gets the delete contacts and groups command.
        /// </summary>
        public ICommand DeleteContactListItemsCommand
        {
            get
            {
                return this.menuCommands.DeleteContactListItemsCommand;
            }
        }

        /// <summary>
        /// Gets the ShowHelpTopics command.  This will open a browser window to the
        /// help page for Calranex Unified Personal Communicator.
        /// </summary>
        /// <value>The ShowHelpTopics command.</value>
        public ICommand ShowHelpTopicsCommand
        {
            get
            {
                return this.menuCommands.ShowHelpTopicsCommand;
            }
        }

        /// <summary>
        /// Gets the enable detail logging command.
        /// </summary>
        /// <value>The enable detail logging command.</value>
        public ICommand EnableDetailLoggingCommand
        {
            get
            {
                return this.menuCommands.EnableDetailLoggingCommand;
            }
        }

        /// <summary>
        /// Gets the create problem report command.
        /// </summary>
        public ICommand CreateProblemReportCommand
        {
            get
            {
                return this.menuCommands.CreateProblemReportCommand;
            }
        }

        /// <summary>
        /// Gets the show call stats command.
        /// </summary>
        public ICommand ShowCallStatsCommand
        {
            get
            {
                return this.menuCommands.ShowCallStatsCommand;
            }
        }

        /// <summary>
        /// Gets the show server health command.
        /// </summary>
        public ICommand ShowServerHealthCommand
        {
            get
            {
                return this.menuCommands.ShowServerHealthCommand;
            }
        }

        /// <summary>
        /// Gets the ShowAboutBox command.  This will show the TALRERIO about box.
        /// </summary>
        /// <value>The ShowAboutBox command.</value>
        public ICommand ShowAboutBoxCommand
        {
            get
            {
                return this.menuCommands.ShowAboutBoxCommand;
            }
        }

        #endregion

        #endregion

    }
}
