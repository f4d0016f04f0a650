namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;

    using log4net;

    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;
    
    /// <summary>
    /// Drives the right-click menu for contacts, groups, chat participants and saved chat rooms.
    /// Call SetSelectedItems before Update, because every flag that Update computes reads the
    /// stored selection. Most outputs are dependency properties, so this object must be used on the
    /// thread that created it.
    /// </summary>
    public class ContextMenuControlViewModel : ViewModel, IMenuSelection
    {
        private static readonly log4net.ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The three selection lists start as null, and the Get methods return a fresh empty list
        /// until SetSelectedItems has run. After that call none of the three lists is ever null.
        /// </summary>
        private List<object> allSelectedItems = null;
        private List<object> selectedSearchResults = null;
        private List<object> selectedContacts = null;
      
        private MenuItems menuItems;
        private MenuCommands menuCommands;

        public ContextMenuControlViewModel()
        {
            // MenuCommands is created once and holds a reference to this instance. Its commands
            // therefore read whatever selection is current at the moment they execute, not the
            // selection that existed when the menu was built.
            this.menuCommands = new MenuCommands(this);
        }
        
        /// <summary>
        /// Sets the views for the selected items.
        /// </summary>
        internal void SetSelectedItems(IList AllSelectedItems)
        {
            // In this overload the full selection also serves as the contact selection, and search
            // results are left empty. Both stored lists are copied, so they are separate objects
            // even though they have the same items.
            this.SetSelectedItems(AllSelectedItems, AllSelectedItems, null);
        }

        /// <summary>
        /// Sets the views for the selected items.
        /// </summary>
        internal void SetSelectedItems(IList AllSelectedItems, IList SelectedContacts, IList SelectedSearchResults)
        {            
            // Each incoming IList is copied into a new list. A caller that later changes its own
            // collection cannot change what the menu acts on. A null argument gives an empty list,
            // not a null field.
            this.allSelectedItems = new List<object>();
            if (AllSelectedItems != null)
            {
                foreach (object item in AllSelectedItems)
                {
                    this.allSelectedItems.Add(item);
                }
            }

            this.selectedContacts = new List<object>();
            if (SelectedContacts != null)
            {
                foreach (object item in SelectedContacts)
                {
                    this.selectedContacts.Add(item);
                }
            }

            this.selectedSearchResults = new List<object>();
            if (SelectedSearchResults != null)
            {
                foreach (object item in SelectedSearchResults)
                {
                    this.selectedSearchResults.Add(item);
                }
            }
        }

        /// <summary>
        /// Updates the bindings based upon the context.
        /// </summary>
        /// <param name="rightClickMenuContext">The right click context.</param>
        internal void Update(RightClickMenuContext rightClickMenuContext)
        {
            this.Update(rightClickMenuContext, false, false);
        }

        /// <summary>
        /// Updates the bindings based upon the context.
        /// </summary>
        /// <param name="rightClickMenuContext">The right click context.</param>
        internal void Update(RightClickMenuContext rightClickMenuContext, bool persistRoom, bool canRemoveParticipants)
        {
            // MenuItems is rebuilt on every Update, so each query below sees only the selection
            // that was last stored. The context must be assigned before IsContextMenuSupported
            // runs, because that method returns early for ChatRoomBookmark.
            this.menuItems = new MenuItems(this);
            this.menuContext = rightClickMenuContext;
            this.IsContextMenuSupportedForSelection = this.IsContextMenuSupported();
            // When the selection is unsupported, none of the other properties are recalculated.
            // They keep their values from the previous Update, or their registered defaults, so
            // bindings should check IsContextMenuSupportedForSelection first.
            if (this.IsContextMenuSupportedForSelection)
            {
                // Saved chat rooms offer no meeting or call actions, so the list of hosted
                // meetings is only requested for the other contexts.
                if(rightClickMenuContext != RightClickMenuContext.ChatRoomBookmark)
                {
                    this.InstantiateAndRequestCurrentHostedMeetingsList();
                }

                this.ShowCallCommands = rightClickMenuContext != RightClickMenuContext.ChatRoomBookmark;
                // This flag is a plain field, not a dependency property. It decides only which
                // label set UpdateStrings loads, single or multi-select.
                this.IsMultiSelectedItems = allSelectedItems != null && allSelectedItems.Count > 1;
                this.IsSingleContactOrSearchResultSelected = this.menuItems.IsOneContactOrSearchResultSelected();
                this.IsSingleGroupSelected = this.menuItems.IsOneGroupSelected();
                this.IsGroupSelected = this.IsSingleGroupSelected ||  this.menuItems.IsManyGroupsSelected();
                // GetFirstSelectedContactOrSearchResult is only evaluated when exactly one contact
                // or search result is selected, because the && operator short-circuits.
                this.IsSingleMemberOfGroupContactSelected = IsSingleContactOrSearchResultSelected && MenuItems.IsContactMemberOfGroup(menuItems.GetFirstSelectedContactOrSearchResult());
                // SingleContactSelected holds the contact only when exactly one contact or search
                // result is selected. For a multi-selection or a group it is set to null, so the
                // flags below that test it for null see no contact.
                if (IsSingleContactOrSearchResultSelected)
                {
                    this.SingleContactSelected = menuItems.GetFirstSelectedContactOrSearchResult();
                    // The contact's phone numbers are sorted in place before the submenu binds to
                    // them, so the numbers always appear in PhoneNumberListComparer order.
                    this.SingleContactSelected.SortPhoneNumbers<object>(phoneNumber => phoneNumber, phoneNumberComparer);
                }
                else
                {
                    this.SingleContactSelected = null;
                }

                // This must run before IsShowMoveAndCopyMenus is computed, because that flag
                // depends on the refreshed group list.
                this.UpdateGroupsNotImplicitlySelected();
                // Move and Copy appear only in the contact list, only when nothing but
                // contact-list items is selected, and only when at least one group exists that the
                // selection is not already inside. With no target group the menus stay hidden.
                this.IsShowMoveAndCopyMenus = this.menuContext == RightClickMenuContext.Hub && this.menuItems.AreOnlyContactListItemsSelected() && this.GroupsNotImplicitlySelected != null && this.GroupsNotImplicitlySelected.Count > 0;
                this.IsShowAddContactMenu = this.IsSingleContactOrSearchResultSelected && !this.IsSingleMemberOfGroupContactSelected && !this.menuItems.IsSelfSelected();
                // The submenu is only used when the single contact has two or more numbers. With
                // zero or one number, the other flag below shows the call items directly.
                this.IsShowPhoneNumbersSubmenu = ShowCallCommands && this.IsSingleContactOrSearchResultSelected && this.SingleContactSelected != null && this.SingleContactSelected.PhoneNumbers != null && this.SingleContactSelected.PhoneNumbers.Count > 1;
                // Exactly one of these two flags is true whenever call commands are shown. For
                // ChatRoomBookmark both are false.
                this.ShowPhoneNumbersWithoutSubmenu = ShowCallCommands && !this.IsShowPhoneNumbersSubmenu;
                this.IsShowInviteToMeetingInProgress = !menuContext.Equals(RightClickMenuContext.ChatRoomBookmark);
                // Invite is disabled only when every selected contact is blocked or cannot do
                // instant messaging. If at least one contact can be invited, the command stays
                // enabled.
                this.EnableInviteToMeetingInProgress = this.IsShowInviteToMeetingInProgress && !this.IsSelectedContactOrContactsNotInviteable();
                // Transfer is shown only while a voice conversation is active and no group is
                // selected.
                this.IsShowTransferCall = menuContext != RightClickMenuContext.ChatRoomBookmark && !this.IsGroupSelected && ServicesClient.Instance.ConversationManager.CurrentVoiceConversation != null;
                // Dereferencing CurrentVoiceConversation here is guarded by IsShowTransferCall,
                // which already requires the conversation to be non-null. The && operator
                // short-circuits before Capabilities is read.
                this.IsEnableTransferCall = this.IsShowTransferCall && this.SingleContactSelected != null && this.SingleContactSelected.DefaultPhoneNumber != null && ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.Capabilities.AttendedTransfer;
                this.IsChatRoomSelected = this.menuContext == RightClickMenuContext.ChatRoomBookmark && this.menuItems.IsChatRoomBookmarkSelected();
                // New rooms can always be created from the bookmark list. Elsewhere they need a
                // selection of several contacts or search results.
                this.CanNewChatRoomsBeCreated = this.menuContext == RightClickMenuContext.ChatRoomBookmark || this.menuItems.AreMultipleContactsOrSearchResultsSelected();

                // UpdateRemove reads menuContext and menuItems, so it has to run after both have
                // been set above.
                this.UpdateRemove(persistRoom, canRemoveParticipants);

                this.UpdateStrings();

                // Only the contact-list and search contexts pass the selected contacts on to a
                // newly created chat room.
                this.menuCommands.SetIncludeSelectedContactsInChatRoom(rightClickMenuContext == RightClickMenuContext.Hub || rightClickMenuContext == RightClickMenuContext.Search);
            }
        }

        /// <summary>
        /// The collection view is created once and then reused across Updates. Every call still
        /// asks the adaptor to refresh the hosted meetings, so the view reflects the latest list
        /// from the source collection.
        /// </summary>
        private void InstantiateAndRequestCurrentHostedMeetingsList()
        {
            if (this.CurrentHostedMeetingView == null)
            {
                this.CurrentHostedMeetingView = new CustomListCollectionView<MeetingInfo>(ServicesClient.Instance.ConversationManager.CurrentlyHostedMeetings, new Client.Util.Comparers.MeetingInfoComparer(), ListSortDirection.Ascending, new string[] { "MeetingTitle" });
            }

            ServicesClient.Instance.ConversationManager.GetCurrentlyHostedMeetingsFromAdaptor();
        }

        /// <summary>
        /// Returns true only when every selected contact is blocked or lacks instant messaging.
        /// With no selected contacts the count is 0 against 0, so the method also returns true, and
        /// Invite is disabled.
        /// </summary>
        private bool IsSelectedContactOrContactsNotInviteable()
        {
            int contactNotInviteableCount = 0;
            foreach (Contact contact in MenuItems.GetAsContacts(this.GetAllSelectedItems()))
            {
                if (contact.Blocked || !contact.Capabilities.InstantMessaging)
                {
                    contactNotInviteableCount++;
                }
            }

            // GetAsContacts is enumerated a second time here to get the total, and the result is
            // compared with the number of contacts that cannot be invited.
            if (contactNotInviteableCount != MenuItems.GetAsContacts(this.GetAllSelectedItems()).Count())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the label, the command and the visibility for Remove according to the context. In
        /// a group chat, persistRoom switches the label to the delete-from-chat-room text, but the
        /// command stays the same.
        /// </summary>
        private void UpdateRemove(bool persistRoom, bool canRemoveParticipants)
        {
            if (this.menuContext == RightClickMenuContext.GroupChat)
            {
                this.RemoveCommandString = persistRoom ? ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Context.DeleteFromChatRoom") : ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Remove");
                this.RemoveCommand = this.DeleteFromChatRoomCommand;
            }
            else if (this.menuContext == RightClickMenuContext.ChatRoomBookmark)
            {
                this.RemoveCommandString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Context.PersisentChat.Remove");
                this.RemoveCommand = this.RemoveChatRoomCommand;
            }
            else
            {
                this.RemoveCommandString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Remove");
                this.RemoveCommand = this.menuCommands.DeleteContactListItemsCommand;
            }

            if (this.menuContext == RightClickMenuContext.Hub && this.menuItems.AreOnlyContactListItemsSelected())
            {
                this.IsShowRemoveCommand = true;
                this.IsEnableRemoveCommand = true;
                this.IsShowRemoveDivider = true;
            }
            else if (menuContext == RightClickMenuContext.GroupChat)
            {
                this.IsShowRemoveCommand = true;
                this.IsShowRemoveDivider = true;
                // Removing yourself from a group chat is always disabled. For any other
                // participant, the caller's canRemoveParticipants decides.
                this.IsEnableRemoveCommand = menuItems.IsSelfSelected() ? false : canRemoveParticipants;
            }
            else if (this.menuContext == RightClickMenuContext.ChatRoomBookmark)
            {
                this.IsShowRemoveCommand = menuItems.IsChatRoomBookmarkSelected();
                this.IsShowRemoveDivider = false;
                this.IsEnableRemoveCommand = menuItems.IsChatRoomBookmarkSelected();
            }
            else
            {
                this.IsShowRemoveCommand = false;
                this.IsShowRemoveDivider = false;
                // In the remaining contexts Remove is hidden, and the enabled value has no visible
                // effect.
                this.IsEnableRemoveCommand = true;
            }
        }

        /// <summary>
        /// Gets all contact groups that are not implicitly selected.
        /// </summary>
        /// <value>
        /// The readonly observable collection of contact groups that are not implicitly selected.
        /// </value>
        public ReadOnlyObservableCollection<ContactGroup> GroupsNotImplicitlySelected
        {
            get
            {
                // The read-only wrapper is created lazily over the backing collection.
                // UpdateGroupsNotImplicitlySelected clears that same collection and refills it, so
                // the wrapper and its bindings stay valid.
                if (this.readGroupsNotImplicitlySelected == null)
                {
                    this.readGroupsNotImplicitlySelected = new ReadOnlyObservableCollection<ContactGroup>(this.groupsNotImplicitlySelected);
                }

                return this.readGroupsNotImplicitlySelected;
            }
        }

        /// <summary>
        /// Backing field for GroupsNotImplicitlySelected.
        /// </summary>
        internal ObservableCollection<ContactGroup> groupsNotImplicitlySelected = new ObservableCollection<ContactGroup>();
        private ReadOnlyObservableCollection<ContactGroup> readGroupsNotImplicitlySelected;

        /// <summary>
        /// Lists every group that does not already contain the whole selection, and these become
        /// the targets for Move and Copy. For ChatRoomBookmark the list is left empty. Null entries
        /// in ContactGroups are skipped.
        /// </summary>
        private void UpdateGroupsNotImplicitlySelected()
        {
            // The branch that creates a new collection would detach an existing read-only wrapper.
            // Clearing in place is what keeps GroupsNotImplicitlySelected bound.
            if (this.groupsNotImplicitlySelected == null)
            {
                this.groupsNotImplicitlySelected = new ObservableCollection<ContactGroup>();
            }
            else
            {
                this.groupsNotImplicitlySelected.Clear();
            }

            if (this.menuContext != RightClickMenuContext.ChatRoomBookmark)
            {
                foreach (ContactGroup contactGroup in ServicesClient.Instance.ContactManager.ContactGroups)
                {
                    if (contactGroup != null)
                    {
                        if (!this.menuItems.IsSelectedItemsWithinGroup(contactGroup))
                        {
                            this.groupsNotImplicitlySelected.Add(contactGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Call, chat and transfer labels are left unchanged for saved chat rooms. The
        /// new-chat-room label is set in every context.
        /// </summary>
        private void UpdateStrings()
        {
            if (this.menuContext != RightClickMenuContext.ChatRoomBookmark)
            {
                ILocalizationService localization = ServiceLocator.Instance.Localization;
                if (this.IsMultiSelectedItems)
                {
                    this.ChatString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.MultiSelect.Chat");
                    this.CallString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.MultiSelect.Call");
                    this.VideoString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.MultiSelect.CallWithVideo");
                    this.IMString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.MultiSelect.StartMeeting");
                }
                else
                {
                    this.ChatString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Chat");
                    this.CallString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Call");
                    this.VideoString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.CallWithVideo");
                    this.IMString = localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.StartMeeting");
                }

                this.SetTransferString();
            }
            
            this.NewChatRoomString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Context.PersisentChat.NewChatRoom");
        }

        /// <summary>
        /// With more than one remote participant the transfer target is labelled with the
        /// conference title. Otherwise the single participant's display name is used. Index 0
        /// assumes at least one remote participant exists. Without an active voice conversation the
        /// label is an empty string.
        /// </summary>
        private void SetTransferString()
        {
            if (ServicesClient.Instance.ConversationManager.CurrentVoiceConversation != null)
            {
                string transferParticpant;

                if (ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.RemoteParticipants.Count > 1)
                {
                    transferParticpant = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Conference.Title");
                }
                else
                {
                    transferParticpant = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.ContactDisplayNameSelector.GetDisplayName(ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.RemoteParticipants[0].Contact);
                }

                // Replaces the @CALL_PARTICIPANT@ token in the localized template with the chosen
                // name.
                this.TransferString = ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Contacts.MenuHeader.Context.TransferCall", new string[] { "@CALL_PARTICIPANT@" }, new string[] { transferParticpant });
            }
            else
            {
                this.TransferString = "";
            }
        }
        

        /// <summary>
        /// Returns boolean value if this context menu is supported for the selected set of items.
        /// </summary>
        /// <returns>true if supported, false otherwise.</returns>
        public bool IsContextMenuSupported()
        {
            // Saved chat rooms are always supported, whatever the selection holds.
            if (this.menuContext == RightClickMenuContext.ChatRoomBookmark)
            {
                return true;
            }
            
            bool isContactList = false;
            bool isGroup = false;

            foreach (object selectedObject in this.GetAllSelectedItems())
            {
                if (selectedObject is ContactListItemViewModel && ((ContactListItemViewModel)selectedObject).IsGroup)
                {
                    isGroup = true;
                }
                else if ((selectedObject is ContactListItemViewModel && !((ContactListItemViewModel)selectedObject).IsGroup) || selectedObject is Contact || selectedObject is Participant || selectedObject is HistoricalParticipant)
                {
                    isContactList = true;
                }
            }
            
            // The menu is supported only when the selection holds contacts or groups, but not
            // both. A mix of contacts and groups gives false. An empty selection, or one holding
            // only unrecognised types, also gives false, because both flags stay false.
            return isContactList != isGroup;
        }

        #region Dependency Properties

        /// <summary>
        /// Define the "IsSingleGroupSelected" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSingleGroupSelectedProperty = DependencyProperty.Register(
            "IsSingleGroupSelected",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether one group is selected.
        /// </summary>
        /// <value><c>true</c> if group selected; otherwise, <c>false</c>.</value>
        public bool IsSingleGroupSelected
        {
            get
            {
                return (bool)this.GetValue(IsSingleGroupSelectedProperty);
            }

            set
            {
                this.SetValue(IsSingleGroupSelectedProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsGroupSelected" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsGroupSelectedProperty = DependencyProperty.Register(
            "IsGroupSelected",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether one or more groups is selected.
        /// </summary>
        /// <value><c>true</c> if group selected; otherwise, <c>false</c>.</value>
        public bool IsGroupSelected
        {
            get
            {
                return (bool)this.GetValue(IsGroupSelectedProperty);
            }

            set
            {
                this.SetValue(IsGroupSelectedProperty, value);
            }
        }

        /// <summary>
        /// Define the "Current Hosted Meeting Collection View" dependency property.
        /// </summary>
        public static readonly DependencyProperty CurrentHostedMeetingViewProperty =
            DependencyProperty.Register(
                "CurrentHostedMeetingView",
                typeof(CustomListCollectionView<MeetingInfo>),
                typeof(ContextMenuControlViewModel));

        /// <summary>
        /// Gets or sets CurrentHostedMeetingView.
        /// </summary>
        /// <value>The Current Hosted Meeting Collection View.</value>
        public CustomListCollectionView<MeetingInfo> CurrentHostedMeetingView
        {
            get
            {
                return (CustomListCollectionView<MeetingInfo>)GetValue(CurrentHostedMeetingViewProperty);
            }

            set
            {
                SetValue(CurrentHostedMeetingViewProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsSingleMemberContactOfGroupContactSelected" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSingleMemberOfGroupContactSelectedProperty =
            DependencyProperty.Register(
                "IsSingleMemberOfGroupContactSelected",
                typeof(bool),
                typeof(ContextMenuControlViewModel),
                new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether one single group member is contact selected.
        /// </summary>
        /// <value><c>true</c> if group member contact selected; otherwise, <c>false</c>.</value>
        public bool IsSingleMemberOfGroupContactSelected
        {
            get
            {
                return (bool)this.GetValue(IsSingleMemberOfGroupContactSelectedProperty);
            }

            set
            {
                this.SetValue(IsSingleMemberOfGroupContactSelectedProperty, value);
            }
        }

        /// <summary>
        /// Define the "RemoveCommand" dependency property.
        /// </summary>
        public static readonly DependencyProperty RemoveCommandProperty = DependencyProperty.Register(
            "RemoveCommand",
            typeof(ICommand),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the Remove command for the context menu.
        /// </summary>
        /// <value>The Remove command for the context menu.</value>
        public ICommand RemoveCommand
        {
            get
            {
                return (ICommand)this.GetValue(RemoveCommandProperty);
            }

            set
            {
                this.SetValue(RemoveCommandProperty, value);
            }
        }

        /// <summary>
        /// Define the "RemoveCommandString" dependency property.
        /// </summary>
        public static readonly DependencyProperty RemoveCommandStringProperty = DependencyProperty.Register(
            "RemoveCommandString",
            typeof(string),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the remove string.
        /// </summary>
        /// <value>The remove string.</value>
        public string RemoveCommandString
        {
                get
                {
                    return (string)this.GetValue(RemoveCommandStringProperty);
                }

                set
                {
                    this.SetValue(RemoveCommandStringProperty, value);
                }
        }

        /// <summary>
        /// Define the "IsShowRemoveCommand" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowRemoveCommandProperty = DependencyProperty.Register(
            "IsShowRemoveCommand",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether the remove command is visible.
        /// </summary>
        /// <value><c>true</c> if should show the remove command; otherwise, <c>false</c>.</value>
        public bool IsShowRemoveCommand
        {
            get
            {
                return (bool)this.GetValue(IsShowRemoveCommandProperty);
            }

            set
            {
                this.SetValue(IsShowRemoveCommandProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsEnableRemoveCommand" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEnableRemoveCommandProperty = DependencyProperty.Register(
            "IsEnableRemoveCommand",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether enable Remove command.
        /// </summary>
        /// <value><c>true</c> if enable Remove command; otherwise, <c>false</c>.</value>
        public bool IsEnableRemoveCommand
        {
            get
            {
                return (bool)this.GetValue(IsEnableRemoveCommandProperty);
            }

            set
            {
                this.SetValue(IsEnableRemoveCommandProperty, value);
            }
        }
        
        /// <summary>
        /// Define the "IsShowRemoveDividerProperty" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowRemoveDividerProperty = DependencyProperty.Register(
            "IsShowRemoveDivider",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether the remove divider is visible.
        /// </summary>
        /// <value><c>true</c> if should show the remove divider; otherwise, <c>false</c>.</value>
        public bool IsShowRemoveDivider
        {
            get
            {
                return (bool)this.GetValue(IsShowRemoveDividerProperty);
            }

            set
            {
                this.SetValue(IsShowRemoveDividerProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsShowTransferCall" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowTransferCallProperty = DependencyProperty.Register(
            "IsShowTransferCall",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether to show the Transfer Call command.
        /// </summary>
        /// <value><c>true</c> if should show the Transfer Call command; otherwise, <c>false</c>.</value>
        public bool IsShowTransferCall
        {
            get
            {
                return (bool)this.GetValue(IsShowTransferCallProperty);
            }

            set
            {
                this.SetValue(IsShowTransferCallProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsEnableTransferCall" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEnableTransferCallProperty = DependencyProperty.Register(
            "IsEnableTransferCall",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether enable the Transfer Call command.
        /// </summary>
        /// <value><c>true</c> if enable the Transfer Call command; otherwise, <c>false</c>.</value>
        public bool IsEnableTransferCall
        {
            get
            {
                return (bool)this.GetValue(IsEnableTransferCallProperty);
            }

            set
            {
                this.SetValue(IsEnableTransferCallProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsShowInviteToMeetingInProgress" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowInviteToMeetingInProgressProperty = DependencyProperty.Register(
            "IsShowInviteToMeetingInProgress",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether to show the invite to meeting in progress command.
        /// </summary>
        /// <value><c>true</c> if show invite to meeting in progress; otherwise, <c>false</c>.</value>
        public bool IsShowInviteToMeetingInProgress
        {
            get
            {
                return (bool)this.GetValue(IsShowInviteToMeetingInProgressProperty);
            }

            set
            {
                this.SetValue(IsShowInviteToMeetingInProgressProperty, value);
            }
        }

        /// <summary>
        /// Define the "EnableInviteToMeetingInProgress" dependency property.
        /// </summary>
        public static readonly DependencyProperty EnableInviteToMeetingInProgressProperty = DependencyProperty.Register(
            "EnableInviteToMeetingInProgress",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether to enable the invite to meeting in progress command.
        /// </summary>
        /// <value><c>true</c> if enable invite to meeting in progress; otherwise, <c>false</c>.</value>
        public bool EnableInviteToMeetingInProgress
        {
            get
            {
                return (bool)this.GetValue(EnableInviteToMeetingInProgressProperty);
            }

            set
            {
                this.SetValue(EnableInviteToMeetingInProgressProperty, value);
            }
        }
        
        /// <summary>
        /// Define the "ShowCallCommands" dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowCallCommandsProperty = DependencyProperty.Register(
            "ShowCallCommands",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(true, null));

        /// <summary>
        /// Gets or sets a value indicating whether call commands are visible.
        /// </summary>
        /// <value><c>true</c> if should show the call commands; otherwise, <c>false</c>.</value>
        public bool ShowCallCommands
        {
            get
            {
                return (bool)this.GetValue(ShowCallCommandsProperty);
            }

            set
            {
                this.SetValue(ShowCallCommandsProperty, value);
            }
        }

        /// <summary>
        /// Define the "ShowPhoneNumbersWithoutSubmenu" dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowPhoneNumbersWithoutSubmenuProperty = DependencyProperty.Register(
            "ShowPhoneNumbersWithoutSubmenu",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(true, null));

        /// <summary>
        /// Gets or sets a value indicating whether to show the call commands without submenu.
        /// </summary>
        /// <value><c>true</c> if should show phone numbers without submenu; otherwise, <c>false</c>.</value>
        public bool ShowPhoneNumbersWithoutSubmenu
        {
            get
            {
                return (bool)this.GetValue(ShowPhoneNumbersWithoutSubmenuProperty);
            }

            set
            {
                this.SetValue(ShowPhoneNumbersWithoutSubmenuProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsShowPhoneNumbersSubmenu" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowPhoneNumbersSubmenuProperty = DependencyProperty.Register(
            "IsShowPhoneNumbersSubmenu",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether the phone number submenu is visible.
        /// </summary>
        /// <value><c>true</c> if should show the phone numbers submenu; otherwise, <c>false</c>.</value>
        public bool IsShowPhoneNumbersSubmenu
        {
            get
            {
                return (bool)this.GetValue(IsShowPhoneNumbersSubmenuProperty);
            }

            set
            {
                this.SetValue(IsShowPhoneNumbersSubmenuProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsShowAddContactMenuProperty" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowAddContactMenuProperty = DependencyProperty.Register(
            "IsShowAddContactMenu",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether the add contact menu is visible.
        /// </summary>
        /// <value><c>true</c> if should show the add contact menu; otherwise, <c>false</c>.</value>
        public bool IsShowAddContactMenu
        {
            get
            {
                return (bool)this.GetValue(IsShowAddContactMenuProperty);
            }

            set
            {
                this.SetValue(IsShowAddContactMenuProperty, value);
            }
        }

        /// <summary>
        /// Define the "SingleContactSelected" dependency property.
        /// </summary>
        public static readonly DependencyProperty SingleContactSelectedProperty = DependencyProperty.Register(
            "SingleContactSelected",
            typeof(Contact),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null, null));

        /// <summary>
        /// Gets or sets a value indicating single contact is selected.
        /// </summary>
        /// <value><c>Contact</c> if selected; otherwise, <c>null</c>.</value>
        public Contact SingleContactSelected
        {
            get
            {
                return (Contact)this.GetValue(SingleContactSelectedProperty);
            }

            set
            {
                this.SetValue(SingleContactSelectedProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsSingleContactOrSearchResultSelectedProperty" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSingleContactOrSearchResultSelectedProperty = DependencyProperty.Register(
            "IsSingleContactOrSearchResultSelected",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating single contact is selected.
        /// </summary>
        /// <value><c>true</c> if contact selected; otherwise, <c>false</c>.</value>
        public bool IsSingleContactOrSearchResultSelected
        {
            get
            {
                return (bool)this.GetValue(IsSingleContactOrSearchResultSelectedProperty);
            }

            set
            {
                this.SetValue(IsSingleContactOrSearchResultSelectedProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsChatRoomSelectedProperty" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsChatRoomSelectedProperty = DependencyProperty.Register(
            "IsChatRoomSelected",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating chat room is selected.
        /// </summary>
        /// <value><c>true</c> if chat room selected; otherwise, <c>false</c>.</value>
        public bool IsChatRoomSelected
        {
            get
            {
                return (bool)this.GetValue(IsChatRoomSelectedProperty);
            }

            set
            {
                this.SetValue(IsChatRoomSelectedProperty, value);
            }
        }

        /// <summary>
        /// Define the "CanNewChatRoomsBeCreatedProperty" dependency property.
        /// </summary>
        public static readonly DependencyProperty CanNewChatRoomsBeCreatedProperty = DependencyProperty.Register(
            "CanNewChatRoomsBeCreated",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating whether new chat rooms can be created.
        /// </summary>
        /// <value><c>true</c> if new chat rooms can be created; otherwise, <c>false</c>.</value>
        public bool CanNewChatRoomsBeCreated
        {
            get
            {
                return (bool)this.GetValue(CanNewChatRoomsBeCreatedProperty);
            }

            set
            {
                this.SetValue(CanNewChatRoomsBeCreatedProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsContextMenuSupportedForSelection" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsContextMenuSupportedForSelectionProperty = DependencyProperty.Register(
            "IsContextMenuSupportedForSelection",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating if the current selection is one for which we
        /// should show the context menu.
        /// </summary>
        /// <value><c>true</c> if the current selection is one for which we should show 
        /// the context menu; otherwise, <c>false</c>.</value>
        /// <remarks>This property is useful for hiding the context menu when groups
        /// and contacts or some other combination of selected items are selected.</remarks>
        public bool IsContextMenuSupportedForSelection
        {
            get
            {
                return (bool)this.GetValue(IsContextMenuSupportedForSelectionProperty);
            }

            set
            {
                this.SetValue(IsContextMenuSupportedForSelectionProperty, value);
            }
        }

        /// <summary>
        /// Define the "IsShowMoveAndCopyMenusProperty" dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowMoveAndCopyMenusProperty = DependencyProperty.Register(
            "IsShowMoveAndCopyMenus",
            typeof(bool),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(false, null));

        /// <summary>
        /// Gets or sets a value indicating if the move and copy menus should be visible.
        /// </summary>
        /// <value><c>true</c> if the move and copy menus should be visible; otherwise, <c>false</c>.</value>
        /// <remarks>Only show these menus when one or more contacts or groups are selected.</remarks>
        public bool IsShowMoveAndCopyMenus
        {
            get
            {
                return (bool)this.GetValue(IsShowMoveAndCopyMenusProperty);
            }

            set
            {
                this.SetValue(IsShowMoveAndCopyMenusProperty, value);
            }
        }

        /// <summary>
        /// Define the "ChatString" dependency property.
        /// </summary>
        public static readonly DependencyProperty ChatStringProperty = DependencyProperty.Register(
            "ChatString",
            typeof(string),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the chat string.
        /// </summary>
        /// <value>The chat string.</value>
        public string ChatString
        {
            get
            {
                return (string)this.GetValue(ChatStringProperty);
            }

            set
            {
                this.SetValue(ChatStringProperty, value);
            }
        }

        /// <summary>
        /// Define the "CallString" dependency property.
        /// </summary>
        public static readonly DependencyProperty CallStringProperty = DependencyProperty.Register(
            "CallString",
            typeof(string),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the call string.
        /// </summary>
        /// <value>The call string.</value>
        public string CallString
        {
            get
            {
                return (string)this.GetValue(CallStringProperty);
            }

            set
            {
                this.SetValue(CallStringProperty, value);
            }
        }

        /// <summary>
        /// Define the "VideoString" dependency property.
        /// </summary>
        public static readonly DependencyProperty VideoStringProperty = DependencyProperty.Register(
            "VideoString",
            typeof(string),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the video string.
        /// </summary>
        /// <value>The video string.</value>
        public string VideoString
        {
            get
            {
                return (string)this.GetValue(VideoStringProperty);
            }

            set
            {
                this.SetValue(VideoStringProperty, value);
            }
        }


        /// <summary>
        /// Define the "TransferString" dependency property.
        /// </summary>
        public static readonly DependencyProperty TransferStringProperty = DependencyProperty.Register(
            "TransferString",
            typeof(string),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the transfer string.
        /// </summary>
        /// <value>The transfer string.</value>
        public string TransferString
        {
            get
            {
                return (string)this.GetValue(TransferStringProperty);
            }

            set
            {
                this.SetValue(TransferStringProperty, value);
            }
        }

        /// <summary>
        /// Define the "IMString" dependency property.
        /// </summary>
        public static readonly DependencyProperty IMStringProperty = DependencyProperty.Register(
            "IMString",
            typeof(string),
            typeof(ContextMenuControlViewModel),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the IM string.
        /// </summary>
        /// <value>The IM string.</value>
        public string IMString
        {
            get
            {
                return (string)this.GetValue(IMStringProperty);
            }

            set
            {
                this.SetValue(IMStringProperty, value);
            }
        }

        /// <summary>
        /// Define the "NewChatRoomStringProperty" dependency property.
        /// </summary>
        public static readonly DependencyProperty NewChatRoomStringProperty = DependencyProperty.Register(
            "NewChatRoomString",
            typeof(string),
            typeof(ContextMenuControlViewModel));

        /// <summary>
        /// Gets or sets the new chat room string.
        /// </summary>
        /// <value>The new chat room string.</value>
        public string NewChatRoomString
        {
            get
            {
                return (string)this.GetValue(NewChatRoomStringProperty);
            }

            set
            {
                this.SetValue(NewChatRoomStringProperty, value);
            }
        }
        
        #endregion Dependency Properties

        #region ICommand implementations

        #region DialContactCommand

        /// <summary>
        /// Gets the command to initiate a call.
        /// </summary>
        /// <value>The command to initiate a call.</value>
        public ICommand DialContactCommand
        {
            get
            {
                // Each read of the property creates a new command object, so bindings must not
                // depend on getting the same instance back.
                return CreateCommand(new Action<object>(this.DialContact));
            }
        }

        /// <summary>
        /// DialContact action for the DialContactCommand.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void DialContact(object parameter)
        {
            // The command parameter must be a Contact, because the cast throws on any other type.
            Contact selectedContact = (Contact)parameter;

            ConversationHelper.MakeCall(selectedContact);
        }
        
        #endregion

        #region DialCommand

        /// <summary>
        /// Gets the command to initiate a call to a phone number.
        /// </summary>
        /// <value>The command to initate the call.</value>
        public ICommand DialCommand
        {
            get
            {
                return CreateCommand(new Action<object>(this.Dial));
            }
        }

        /// <summary>
        /// Dial action for the DialCommand.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void Dial(object parameter)
        {
            PhoneNumber selectedPhoneNumber = (PhoneNumber)parameter;

            // Calls the given number on the single contact selected at the last Update. The first
            // argument is false for voice and true for video.
            ConversationHelper.MakeCall(false, SingleContactSelected, selectedPhoneNumber);
        }

        #endregion

        #region VideoCallCommand

        /// <summary>
        /// Gets the command to initiate a video call to a phone number.
        /// </summary>
        /// <value>The command to initate the video call.</value>
        public ICommand VideoCallCommand
        {
            get
            {
                return CreateCommand(new Action<object>(this.VideoCall));
            }
        }

        /// <summary>
        /// VideoCall action for the VideoCallCommand.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void VideoCall(object parameter)
        {
            PhoneNumber selectedPhoneNumber = (PhoneNumber)parameter;

            ConversationHelper.MakeCall(true, SingleContactSelected, selectedPhoneNumber);
        }

        #endregion

        #region DeleteFromChatRoomCommand

        /// <summary>
        /// Gets the Delete From Chat Room command.
        /// </summary>
        /// <value>The Delete From Chat Room command.</value>
        public ICommand DeleteFromChatRoomCommand
        {
            get 
            {
                return CreateCommand(new Action<object>(this.DeleteFromChatRoom)); 
            }
        }

        /// <summary>
        /// DeleteFromChatRoom action for the DeleteFromChatRoomCommand.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void DeleteFromChatRoom(object parameter)
        {
            // Removes every selected chat participant. Non-participant items in the selection are
            // ignored by GetSelectedParticipants.
            foreach (Participant participant in this.menuItems.GetSelectedParticipants()) 
            {
                participant.Remove(); 
            }
        }

        #endregion

        #region TransferCallCommand

        /// <summary>
        /// Gets the Transfer Call command.
        /// </summary>
        /// <value>The Transfer Call command.</value>
        public ICommand TransferCallCommand
        {
            get
            {
                return CreateCommand(new Action<object>(this.TransferCall));
            }
        }

        /// <summary>
        /// Transfer Call action for the TransferCallCommand.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void TransferCall(object parameter)
        {
            log.Info("TransferCall entry.");
            // Transfer is only enabled when the current voice conversation supports attended
            // transfer and the single contact has a default number. Running this without those
            // conditions would fail at the dereferences on the next line.
            Assertion.Assert(ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.Capabilities.AttendedTransfer, "CurrentVoiceConversation must have transfer capabilities.");
            ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.AttendedTransfer(this.SingleContactSelected.DefaultPhoneNumber.Number);
        }

        #endregion

        #region JoinChatRoomCommand

        /// <summary>
        /// Gets the Join Chat Room command.
        /// </summary>
        /// <value>The Join Chat Room command.</value>
        public ICommand JoinChatRoomCommand
        {
            get
            {
                // The join command can always execute. The only other thing it needs is a bookmark
                // in the selection.
                return CreateCommand(new Action<object>(this.JoinSelectedChatRoom), new Func<object, bool>(this.CanJoinChatRoom));
            }
        }

        /// <summary>
        /// Join Chat Room action for the JoinChatRoomCommand.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        public void JoinSelectedChatRoom(object parameter)
        {
            ChatRoomBookmarkHelper.JoinChatRoom(this.menuItems.GetSelectedChatRoomBookmark());
        }

        /// <summary>
        /// Remove Chat Room action for the RemoveChatRoomCommand.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        public void RemoveSelectedChatRoom(object parameter)
        {
            ChatRoomBookmarkHelper.RemoveChatRoom(this.menuItems.GetSelectedChatRoomBookmark());
        }
        #endregion JoinChatRoomCommand

        #region RemoveChatRoomCommand

        /// <summary>
        /// Gets the Remove Chat Room command.
        /// </summary>
        /// <value>The Remove Chat Room command.</value>
        private ICommand RemoveChatRoomCommand 
        {
            get 
            { 
                // Can-execute is delegated to the bookmark helper, so Remove can be disabled per
                // bookmark even while it is visible.
                return CreateCommand(new Action<object>(this.RemoveSelectedChatRoom), new Func<object, bool>(this.CanDeleteChatRoom));
            }
        }

        #endregion RemoveChatRoomCommand

        #region CanJoinChatRoom

        /// <summary>
        /// Check if the chat room can be joined or not.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <returns>true</returns>
        private bool CanJoinChatRoom(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Check if the selected chat room can be removed.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private bool CanDeleteChatRoom(object parameter)
        {
            return ChatRoomBookmarkHelper.CanRemoveChatRoom(this.menuItems.GetSelectedChatRoomBookmark());
        }
        #endregion

        #region MoveItemsIntoGroupCommand

        /// <summary>
        /// Gets the Move Items Into Group command.
        /// </summary>
        /// <value>The Move Items Into Group command.</value>
        public ICommand MoveItemsIntoGroupCommand
        {
            get
            {
                return this.menuCommands.MoveItemsIntoGroupCommand;
            }
        }

        #endregion

        #region CopyItemsIntoGroupCommand

        /// <summary>
        /// Gets the Copy Items Into Group command.
        /// </summary>
        /// <value>The Copy Items Into Group command.</value>
        public ICommand CopyItemsIntoGroupCommand
        {
            get
            {
                return this.menuCommands.CopyItemsIntoGroupCommand;
            }
        }

        #endregion

        #region ShowRenameGroupWindowCommand

        /// <summary>
        /// Gets the Show Rename Group window command.
        /// </summary>
        /// <value>The Show Rename Group window command.</value>
        public ICommand ShowRenameGroupWindowCommand
        {
            get
            {
                return this.menuCommands.ShowRenameGroupWindowCommand;
            }
        }

        #endregion

        #region ShowCreateGroupWindowCommand

        /// <summary>
        /// Gets the Show Create Group window command.
        /// </summary>
        /// <value>The Show Create Group window command.</value>
        public ICommand ShowCreateGroupWindowCommand
        {
            get
            {
                return this.menuCommands.ShowCreateGroupWindowCommand;
            }
        }

        #endregion

        #region CreateChatRoomCommand

        /// <summary>
        /// Gets the Create New Chat Room command.
        /// </summary>
        /// <value>The Create New Chat Room command.</value>
        public ICommand CreateNewChatRoomCommand
        {
            get
            {
                return this.menuCommands.CreateNewChatRoomCommand;
            }
        }

        #endregion

        #region StartChatCommand

        /// <summary>
        /// Gets the Start Chat command.
        /// </summary>
        /// <value>The Start Chat command.</value>
        public ICommand StartChatCommand
        {
            get
            {
                return this.menuCommands.StartChatCommand;
            }
        }

        #endregion

        #region PlaceVoiceCallCommand

        /// <summary>
        /// Gets the start voice call command.
        /// </summary>
        /// <value>The start voice call command.</value>
        public ICommand PlaceVoiceCallCommand
        {
            get
            {
                return this.menuCommands.PlaceVoiceCallCommand;
            }
        }

        #endregion

        #region PlaceVideoCallCommand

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

        #endregion

        #region StartMeetingCommand

        /// <summary>
        /// Gets the start meeting command.
        /// </summary>
        /// <value>The start meeting command.</value>
        public ICommand StartMeetingCommand
        {
            get
            {
                return this.menuCommands.StartMeetingCommand;
            }
        }

        #endregion

        #region InviteToMeetingCommand
        
        /// <summary>
        /// Gets the invite to meeting in progress command.
        /// </summary>
        /// <value>The invite to meeting in progress command.</value>
        public ICommand InviteToMeetingCommand
        {
            get
            {
                return this.CreateCommand(new Action<object>(this.InviteToMeeting));
            }
        }

        /// <summary>
        /// The Invite To Meeting action.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void InviteToMeeting(object parameter)
        {
            MeetingInfo selectedMeeting = (MeetingInfo)parameter;
            List<Contact> capableContacts = new List<Contact>();
            List<Contact> incapableContacts = new List<Contact>();

            // Contacts are split by the same rule that IsSelectedContactOrContactsNotInviteable
            // uses, so the enabled state and the action agree about who gets invited.
            foreach (Contact contact in MenuItems.GetAsContacts(this.GetAllSelectedItems()))
            {
                if (contact.Blocked || !contact.Capabilities.InstantMessaging)
                {
                    incapableContacts.Add(contact);
                    continue;
                }

                capableContacts.Add(contact);
            }

            ConversationHelper.InviteToCurrentHostedMeeting(capableContacts, incapableContacts, selectedMeeting, true);
        }
        #endregion

        #region ShowContactCardCommand

        /// <summary>
        /// Gets the Show Contact Card command.
        /// </summary>
        /// <value>The Show Contact Card command.</value>
        public ICommand ShowContactCardCommand
        {
            get
            {
                return this.menuCommands.ShowContactCardCommand;
            }
        }

        #endregion

        #region AddContactCommand

        /// <summary>
        /// Gets the Add Contact command.
        /// </summary>
        /// <value>The add contact command.</value>
        public ICommand AddContactCommand
        {
            get
            {
                return this.menuCommands.AddContactCommand;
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

        #region ShowEditContactDetailsCommand

        /// <summary>
        /// Gets the Show Edit Contact Details command.
        /// </summary>
        /// <value>The Show Edit Contact Card command.</value>
        public ICommand ShowEditContactDetailsCommand
        {
            get
            {
                return this.menuCommands.ShowEditContactDetailsCommand;
            }
        }

        #endregion

        #region ShowConvHistoryCommand

        /// <summary>
        /// Gets the Show Conversation History window command.
        /// </summary>
        /// <value>The Show Conversation Histor window command.</value>
        /// The property is static and will always return the same instance, the property is that way so it can be used as a resource.
        /// Also, since it never changes, there is no need to have a new every time a call is set.
        public static ICommand ShowConvHistoryCommand
        {
            get
            {
                return MenuCommands.ShowConvHistoryCommand;
            }
        }
        #endregion

        #endregion ICommand implementations

        #region GetAllSelectedItems implementation
        
        /// <summary>
        /// Gets all selected items.
        /// </summary>
        /// <returns>IList of all the selected items.</returns>
        public IList<object> GetAllSelectedItems()
        {
            // Returns the stored list itself, not a copy. Callers that change it change the
            // selection that the commands act on.
            if (allSelectedItems == null)
            {
                return new List<object>();
            }
            else
            {
                return allSelectedItems;
            }
        }

        #endregion GetAllSelectedItems implementation

        #region GetSelectedContacts implementation

        /// <summary>
        /// Gets all selected contacts.
        /// </summary>
        /// <returns>IList of all the selected contacts.</returns>
        public IList<object> GetSelectedContacts()
        {
            if (selectedContacts == null)
            {
                return new List<object>();
            }
            else
            {
                return selectedContacts;
            }
        }
        #endregion GetSelectedContacts implementation
        #region GetSelectedSearchResults implementation

        /// <summary>
        /// Gets all selected search results.
        /// </summary>
        /// <returns>IList of all the selected search results.</returns>
        public IList<object> GetSelectedSearchResults()
        {
            if (selectedSearchResults == null)
            {
                return new List<object>();
            }
            else
            {
                return selectedSearchResults;
            }
        }
        #endregion GetSelectedSearchResults implementation

        private bool IsMultiSelectedItems;
        private RightClickMenuContext menuContext = RightClickMenuContext.Hub;

        /// <summary>
        /// Wraps PhoneNumberListComparer so it can be used as IComparer&lt;object&gt; when
        /// SortPhoneNumbers is called.
        /// </summary>
        private static IComparer<object> phoneNumberComparer = new ComparerWrapper<object>(new PhoneNumberListComparer());
    }
}
