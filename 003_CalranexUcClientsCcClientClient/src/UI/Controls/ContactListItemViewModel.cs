using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Wraps either a contact group or a single contact, as a row in the contact list, and IsGroup
    /// tells which one.
    /// </summary>
    public class ContactListItemViewModel : ViewModel
    {
        public static readonly DependencyProperty GroupProperty = DependencyProperty.Register("Group", typeof(ContactGroup), typeof(ContactListItemViewModel));
        public static readonly DependencyProperty ContactListItemProperty = DependencyProperty.Register("Contact", typeof(ContactListItem), typeof(ContactListItemViewModel));
        public static readonly DependencyProperty IsGroupProperty = DependencyProperty.Register("IsGroup", typeof(bool), typeof(ContactListItemViewModel));
        /// <summary>
        /// The change callback reports expand and collapse to the parent screen view model.
        /// </summary>
        public static readonly DependencyProperty IsGroupExpandedProperty = DependencyProperty.Register("IsGroupExpanded", typeof(bool), typeof(ContactListItemViewModel), new PropertyMetadata(OnGroupIsExpandedChanged));
        public static readonly DependencyProperty GroupHasContactsProperty = DependencyProperty.Register("GroupHasContacts", typeof(bool), typeof(ContactListItemViewModel));

        private ContactsScreenViewModel parentScreenViewModel;
        private static IntToBooleanConverter intToBooleanConverter = new IntToBooleanConverter();

        /// <summary>
        /// Initializes a new instance of the ContactListItemViewModel class.
        /// </summary>
        /// <param name="group">Group to create this view model for.</param>
        /// <param name="screenViewModel">Screen view model calling it.</param>
        public ContactListItemViewModel(ContactGroup group,ContactsScreenViewModel screenViewModel)
        {
            this.Group = group;
            this.IsGroup = true;
            // A group starts expanded only when its name is in the stored set of active groups, so
            // the expansion state survives a restart.
            this.IsGroupExpanded =
                ServiceLocator.Instance.SettingsService.ActiveContactListGroupNames.Contains(group.Name);
            this.parentScreenViewModel = screenViewModel;

            // Each instance subscribes to a shared manager, so CloseViewModel must be called or
            // the manager keeps the instance alive.
            ServicesClient.Instance.ContactManager.ContactAddedToGroup += this.OnContactAddedToGroup;

            // Binding to the Count of the group's items keeps GroupHasContacts current as contacts
            // are added or removed, through the int to bool converter.
            Binding groupCountBinding = new Binding();
            groupCountBinding.Converter = intToBooleanConverter;
            groupCountBinding.Source = group.ContactListItems;
            groupCountBinding.Path = new PropertyPath("Count");
            BindingOperations.SetBinding(this, GroupHasContactsProperty, groupCountBinding);
        }

        /// <summary>
        /// Initializes a new instance of the ContactListItemViewModel class.
        /// </summary>
        /// <param name="contactListItem">Contact to create this view model for.</param>
        /// <param name="screenViewModel">Screen view model calling it.</param>
        public ContactListItemViewModel(ContactListItem contactListItem, ContactsScreenViewModel screenViewModel)
        {
            this.ContactListItem = contactListItem;
            this.IsGroup = false;
            this.IsGroupExpanded = false;
            // A contact row keeps its own group, so the added to group handler can match both
            // group rows and contact rows.
            this.Group = contactListItem.Group;
            this.parentScreenViewModel = screenViewModel;

            ServicesClient.Instance.ContactManager.ContactAddedToGroup += this.OnContactAddedToGroup;
        }

        /// <summary>
        /// Gets the contact group.
        /// </summary>
        public ContactGroup Group
        {
            get { return (ContactGroup)this.GetValue(GroupProperty); }
            private set { this.SetValue(GroupProperty, value); }
        }

        /// <summary>
        /// Gets the contact list item.
        /// </summary>
        public ContactListItem ContactListItem
        {
            get { return (ContactListItem)this.GetValue(ContactListItemProperty); }
            private set { this.SetValue(ContactListItemProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this item is a contact list item or a contact group.
        /// </summary>
        public bool IsGroup
        {
            get { return (bool)this.GetValue(IsGroupProperty); }
            private set { this.SetValue(IsGroupProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this group is expanded (show contact list items).
        /// </summary>
        public bool IsGroupExpanded
        {
            get { return (bool)this.GetValue(IsGroupExpandedProperty); }
            set { this.SetValue(IsGroupExpandedProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether group has contacts.
        /// </summary>
        public bool GroupHasContacts
        {
            get { return (bool)this.GetValue(GroupHasContactsProperty); }
            set { this.SetValue(GroupHasContactsProperty, value); }
        }

        /// <summary>
        /// OnContactAddedToGroup.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="args">Event with parameters for the added group.</param>
        private void OnContactAddedToGroup(object sender, ContactAddedToGroupEventArgs args)
        {
            // Both kinds of row hear every add. The group row expands, and the row of the added
            // contact becomes the selected row.
            if (args.Group == this.Group)
            {
                if (this.IsGroup)
                {
                    this.IsGroupExpanded = true;
                }
                else if (!this.IsGroup && args.Contact == this.ContactListItem.Contact)
                {
                    this.parentScreenViewModel.SetContactListItemSelected(this);
                }
            }
        }

        /// <summary>
        /// Group display has been expended or collapsed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="args">Event parameters.</param>
        private static void OnGroupIsExpandedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ContactListItemViewModel item = sender as ContactListItemViewModel;
            // Empty groups do not report expansion changes, so toggling a group with no contacts
            // never reaches the screen view model.
            if (item.IsGroup && item.GroupHasContacts)
            {
                item.parentScreenViewModel.OnGroupExpansionChanged(item);    
            }
        }

        /// <summary>
        /// Close the ContactListItemViewModel, including clearing all bindings and event handlers.
        /// </summary>
        public void CloseViewModel()
        {
            ServicesClient.Instance.ContactManager.ContactAddedToGroup -= this.OnContactAddedToGroup;
            // Clearing the bindings also releases the reference to the group's item collection
            // held by the count binding.
            BindingOperations.ClearAllBindings(this);
        }
    }
}
