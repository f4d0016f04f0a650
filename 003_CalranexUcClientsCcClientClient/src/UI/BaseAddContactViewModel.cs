using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

using log4net;

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// Base view model for Add Contact dialogs, views, etc.
    /// </summary>
    public class BaseAddContactViewModel : ViewModel
    {
        // Logger reference
        private ILog logger = LogManager.GetLogger(typeof(BaseAddContactViewModel));

        // command for the add to contacts list button
        private CommandImpl addToContactListCoreCommand;

        // is an add contact in progress
        private bool addContactInProgress;

        /// <summary>
        /// Constructor
        /// </summary>
        protected BaseAddContactViewModel()
        {
            // The collection is created once and the setter is private, so bindings keep the same
            // instance; callers change its contents, not the reference.
            this.SelectedSearchResults = new ObservableCollection<object>(new List<object>());
        }

        /// <summary>
        /// Current search result(s) that is/are selected
        /// </summary>
        public ObservableCollection<object> SelectedSearchResults { get; private set; }

        public bool NewGroupSelected { get; set; }

        #region Define Properties, Commands, etc
        /// <summary>
        /// Command for "Add To Contact List" link
        /// </summary>
        public System.Windows.Input.ICommand AddToContactListCommand
        {
            get
            {
                return this.addToContactListCoreCommand;
            }

            protected set
            {
                // The cast requires a CommandImpl; any other ICommand throws InvalidCastException.
                this.addToContactListCoreCommand = (CommandImpl)value;
            }
        }

        /// <summary>
        /// Is an add contact in progress
        /// </summary>
        protected bool AddContactInProgress
        {
            get
            {
                return this.addContactInProgress;
            }

            set
            {
                this.addContactInProgress = value;
            }
        }

        #endregion

        #region Define dependency properties
        /// <summary>
        /// dependency property - currently selected contact group
        /// </summary>
        public static readonly DependencyProperty SelectedGroupProperty =
            DependencyProperty.Register("SelectedGroup", typeof(ContactGroup), typeof(BaseAddContactViewModel));

        /// <summary>
        /// Currently selected contact group
        /// </summary>
        public ContactGroup SelectedGroup
        {
            get { return (ContactGroup)GetValue(BaseAddContactViewModel.SelectedGroupProperty); }
            set { SetValue(BaseAddContactViewModel.SelectedGroupProperty, value); }
        }

        /// <summary>
        /// dependency property - new group name
        /// </summary>
        public static readonly DependencyProperty NewGroupNameProperty =
            DependencyProperty.Register("NewGroupName", typeof(string), typeof(BaseAddContactViewModel));

        /// <summary>
        /// New group name property
        /// </summary>
        public string NewGroupName
        {
            get { return (string)GetValue(BaseAddContactViewModel.NewGroupNameProperty); }
            set { SetValue(BaseAddContactViewModel.NewGroupNameProperty, value); }
        }

        /// <summary>
        /// dependency property - contact added success message 
        /// </summary>
        public static readonly DependencyProperty ContactAddedSuccessMessageProperty =
            DependencyProperty.Register("ContactAddedSuccessMessage",
                                        typeof(string),
                                        typeof(BaseAddContactViewModel), new UIPropertyMetadata(""));

        /// <summary>
        /// contact added success message
        /// </summary>
        public string ContactAddedSuccessMessage
        {
            get { return (string)GetValue(BaseAddContactViewModel.ContactAddedSuccessMessageProperty); }
            set { SetValue(BaseAddContactViewModel.ContactAddedSuccessMessageProperty, value); }
        }

        /// <summary>
        /// dependency property - whether the contact added success message is displayed
        /// </summary>
        public static readonly DependencyProperty DisplayContactAddedMessageProperty =
            DependencyProperty.Register("DisplayContactAddedMessage",
                                        typeof(bool),
                                        typeof(SearchViewModel));

        /// <summary>
        /// whether the contact added success message is displayed
        /// </summary>
        public bool DisplayContactAddedMessage
        {
            get { return (bool)GetValue(BaseAddContactViewModel.DisplayContactAddedMessageProperty); }
            set { SetValue(BaseAddContactViewModel.DisplayContactAddedMessageProperty, value); }
        }

        /// <summary>
        /// dependency property - Group view model
        /// </summary>
        public static readonly DependencyProperty GroupViewModelProperty =
            DependencyProperty.Register("GroupViewModel", typeof(GroupManagerWindowViewModel), typeof(BaseAddContactViewModel));

        /// <summary>
        /// Group view model
        /// </summary>
        public GroupManagerWindowViewModel GroupViewModel
        {
            get { return (GroupManagerWindowViewModel)GetValue(BaseAddContactViewModel.GroupViewModelProperty); }

            protected set { SetValue(BaseAddContactViewModel.GroupViewModelProperty, value); }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Determines if given contact can be added to list 
        /// </summary>
        /// <param name="parameter">contact </param>
        /// <returns>whether contact can be added to list</returns>
        public bool CanAddToContactList(object parameter)
        {
            // The command is enabled only when exactly one result is selected. Zero or several
            // results disable it.
            return this.SelectedSearchResults.Count == 1;
        }

        #endregion

        #region Utility Methods
        /// <summary>
        /// Called when a search results is selected
        /// </summary>
        protected void ContactSelected()
        {
            if (this.addToContactListCoreCommand != null)
            {
                // Raising this makes the UI re-query CanAddToContactList after the selection
                // changes.
                this.addToContactListCoreCommand.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// Sets the given group as the currently selected group to be
        /// used to add contacts to
        /// </summary>
        /// <param name="group">group to be set as the currently selected group</param>
        protected void SelectGroup(ContactGroup group)
        {
            // Set the groups that are in ascending order to a list collection view
            ListCollectionView groupsAscendingOrder = new GroupsInAscendingOrderConverter().Convert(ServicesClient.Instance.ContactManager.ContactGroups, null, null, null) as ListCollectionView;
            // The first group is used as the fallback below, so an empty group list would break
            // that step.
            Assertion.Assert(groupsAscendingOrder.Count > 0, "There must always be at least one group");

            // Try to set the given group to be the currently selected group
            if (groupsAscendingOrder.Contains(group))
            {
                this.SelectedGroup = group;
            }
            else
            {
                // If the given group cannot be found, select the first group as the currently selected group
                this.SelectedGroup = groupsAscendingOrder.GetItemAt(0) as ContactGroup;
            }
        }


        /// <summary>
        /// Add the selected contact to the selected group in contact manager.
        /// We do not check if contact is in list already b/c selected result should not
        /// be in list since the result came from the directory search.
        /// </summary>
        /// <remarks>
        /// Selected contact must be Directory contact, not a Jabber searched contact
        /// </remarks>
        /// <param name="parameter">can be null</param>
        protected void AddToContactList(object parameter)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Entering " + this.ToString() + "." + MethodBase.GetCurrentMethod().Name.ToString() + "()");
            }

            // Make sure a group is currently selected to be added to and the add contact operation cannot add more than 1 contact at a time
            if (this.SelectedGroup != null && this.SelectedSearchResults.Count == 1)
            {
                if (!this.NewGroupSelected) // add the selected contact to an existing group in contact manager
                {
                    ContactUtils.AddToContactList(this.SelectedGroup, this.SelectedSearchResults[0] as Contact);
                    // The in-progress flag is set after the add request.
                    // ContactManagerContactAddedToGroup only reacts while this flag is true.
                    this.addContactInProgress = true;
                }
                else // add as a new group
                {
                    // User is adding a contact to a new group
                    // Make sure the group name is unique (case insensitive)
                    if (this.GroupViewModel.IsGroupNameValid(this.NewGroupName))
                    {
                        // handle the contact groups add events
                        this.InitEventHandler();
                        // Add the specified group to Contact Manager
                        ServicesClient.Instance.ContactManager.AddGroup(this.NewGroupName);
                        // If the name is invalid, nothing is added and the in-progress flag stays
                        // false.
                        this.addContactInProgress = true;
                    }
                }
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug("Exiting " + this.ToString() + "." + MethodBase.GetCurrentMethod().Name.ToString() + "()");
            }
        }

        /// <summary>
        /// Handle the contact added to group event 
        /// </summary>
        protected void ContactManagerContactAddedToGroup(object sender, ContactAddedToGroupEventArgs e)
        {
            // The contact being added was added to a group
            if (this.addContactInProgress && this.SelectedSearchResults.Count == 1 && this.SelectedGroup != null &&
                this.SelectedSearchResults[0] == e.Contact)
            {
                // Set the friendly message in the UI
                ILocalizationService localization = ServiceLocator.Instance.Localization;
                string key = "Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddContactSuccess";

                string[] source = { "@CONTACT_NAME@", "@GROUP_NAME@" };
                string[] target = { ContactDisplayNameSelector.GetDisplayName(e.Contact), e.Group.Name };

                this.ContactAddedSuccessMessage = localization.GetStringWithReplace(key, source, target);
                this.DisplayContactAddedMessage = true;

                // the add contact operation is complete
                this.addContactInProgress = false;
            }
        }

        /// <summary>
        /// Handles contact groups changed notification
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        private void OnContactGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled. The new group is matched by exact, case-sensitive name
            // equality with the requested name.
            if (e.Action.Equals(NotifyCollectionChangedAction.Add))
            {
                foreach (ContactGroup group in e.NewItems)
                {
                    // This throws NullReferenceException if NewGroupName is null when a group is
                    // added.
                    if (this.NewGroupName.Equals(group.Name))
                    {
                        this.AddContactToSelectedGroup(group);
                    }
                }
            }
        }

        /// <summary>
        /// Add contact to selected group
        /// </summary>
        /// <param name="group">group</param>
        protected virtual void AddContactToSelectedGroup(ContactGroup group)
        {
            // This assumes at least one selected result; an empty selection throws. A non-Contact
            // item gives null, and the add step is then skipped.
            Contact contact = this.SelectedSearchResults[0] as Contact;
            this.AddContactAndRemoveEventHandlers(group, contact);
            // The name is cleared so a later group with the same name does not trigger another
            // add.
            this.NewGroupName = string.Empty;
        }

        /// <summary>
        /// Add contact to selected group and remove event handlers
        /// </summary>
        /// <param name="group">group</param>
        /// <param name="contact">contact</param>
        protected void AddContactAndRemoveEventHandlers(ContactGroup group, Contact contact)
        {
            // Since we've created the group, add the contact the user selected to list
            if (contact != null)
            {
                ContactUtils.AddToContactList(group, contact);
                // The new group becomes the selected group for any later adds.
                this.SelectGroup(group);
            }
            
            // Add the selected contact to be added to the list and 
            // remove the callbacks so we don't keep trying to add contacts on top of other ones
            // add added contact to list
            this.RemoveEventHandlers();
        }

        /// <summary>
        /// Remove handlers after finishing an add operation on errors changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        private void OnErrorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action.Equals(NotifyCollectionChangedAction.Add))
            {
                foreach (Error error in e.NewItems)
                {
                    switch (error.Type)
                    {
                        // A failed add detaches the handlers so a later group addition does not
                        // finish this abandoned operation. addContactInProgress is not reset here.
                        case ErrorType.CreateNewContactFailed:
                            // Throw out handlers
                            this.RemoveEventHandlers();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the event handler
        /// </summary>
        protected void InitEventHandler()
        {
            // dispatch call using ui thread
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                // This re-enters on the UI thread, so subscriptions are always made there. The
                // subscription happens asynchronously, after this call returns.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate { this.InitEventHandler(); });
                return;
            }

            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged += this.OnContactGroupsChanged;
            ((INotifyCollectionChanged)ServicesClient.Instance.Errors).CollectionChanged += this.OnErrorsChanged;
        }

        /// <summary>
        /// Removes the event handler
        /// </summary>
        protected void RemoveEventHandlers()
        {
            // Removing a handler that is not attached has no effect, so this is harmless to call
            // more than once.
            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged -= this.OnContactGroupsChanged;
            ((INotifyCollectionChanged)ServicesClient.Instance.Errors).CollectionChanged -= this.OnErrorsChanged;
        }

        /// <summary>
        /// De-register ContactManager's contact added to group event
        /// </summary>
        public void UnregisterContactAddedToGroupEvent()
        {
            // This only removes the handler; this class never adds it, so the subclass that
            // subscribes it must also call this.
            ServicesClient.Instance.ContactManager.ContactAddedToGroup -= this.ContactManagerContactAddedToGroup;
        }
        #endregion
    }
}
