namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System.Windows;
    using System.Collections.Generic;
    using System.Text;

    using Service = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;

    /// <summary>
    /// Class for modeling an item of a user's contact list.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes", Justification = "Don't care about less than and greater not being overridden.")]
    [System.Serializable]
    public class ContactListItem : DependencyObject
    {
        #region Properties
        #region Contact

        /// <summary>
        /// Dependency property key for Contact.
        /// </summary>
        private static readonly DependencyPropertyKey ContactPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "Contact",
            typeof(Contact),
            typeof(ContactListItem),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Dependency property for Contact.
        /// </summary>
        public static readonly DependencyProperty ContactProperty = ContactPropertyKey.DependencyProperty;

        /// <summary>
        /// Contact
        /// </summary>
        public Contact Contact
        {
            // The setter is private, so both values are fixed by the constructors.
            get
            {
                return (Contact)GetValue(ContactProperty);
            }
            private set
            {
                SetValue(ContactPropertyKey, value);
            }
        }

        #endregion

        #region Group
        /// <summary>
        /// Dependency property key for Group.
        /// </summary>
        private static readonly DependencyPropertyKey GroupPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "Group",
            typeof(ContactGroup),
            typeof(ContactListItem),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Dependency property for Group.
        /// </summary>
        public static readonly DependencyProperty GroupProperty = GroupPropertyKey.DependencyProperty;

        /// <summary>
        /// Group
        /// </summary>
        public ContactGroup Group
        {
            get
            {
                return (ContactGroup)GetValue(GroupProperty);
            }
            private set
            {
                SetValue(GroupPropertyKey, value);
            }
        }
        #endregion Group
        #endregion

        /// <summary>
        /// ContactListItem constructor.
        /// </summary>
        /// <param name="group">Contact group for the Contact List Item.</param>
        /// <param name="contact">Contact for the Contact List Item.</param>
        public ContactListItem(ContactGroup group, Contact contact)
        {
            Group = group;
            Contact = contact;
        }

        /// <summary>
        /// ContactListItem constructor.
        /// </summary>
        /// <param name="client">Services client.</param>
        /// <param name="adaptorContactListItem">ContactListItem from the service adaptor.</param>
        internal ContactListItem(ServicesClient client, Service.ContactListItem adaptorContactListItem)
        {
            // Both references are resolved by id through the contact manager, so that manager must
            // already hold the group and the contact.
            Group = client.ContactManager.GetGroupByGroupId(adaptorContactListItem.groupId);
            Contact = client.ContactManager.GetContactByContactId(adaptorContactListItem.contactId);
        }

        /// <summary>
        /// Convert this model class to an adaptor class.
        /// </summary>
        /// <returns>The Service Adaptor ContactListItem.</returns>
        internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem ConvertToAdaptorType()
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem temp =
                new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem();
            // Requires both Contact and Group to be non-null. An item built with a null group or
            // contact throws here.
            temp.contactId = Contact.ContactId;
            temp.groupId = Group.ContactGroupId;
            return temp;
        }

        /// <summary>
        /// Convert a list of our client ContactListItems to service adaptor list.
        /// </summary>
        /// <param name="items">List of client ContactListItems.</param>
        /// <returns>List of Service Adaptor ContactListItems.</returns>
        internal static Service.ContactListItem[] Convert(List<ContactListItem> items)
        {
            List<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem> temp = new List<Service.ContactListItem>();
            // Output keeps the input order. An empty list gives an empty array, and a null list
            // throws.
            foreach (ContactListItem item in items)
            {
                temp.Add(item.ConvertToAdaptorType());
            }
            return temp.ToArray();
        }

        #region Overrides

        /// <summary>
        /// Overridden ToString function for debugging.
        /// </summary>
        /// <returns>String Contact List Item.</returns>
        public override string ToString()
        {
            StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("-- Contact Group List Item --");
            // Dereferences Contact and Group, so calling ToString on an item with either one null
            // throws.
            sb.AppendLine("ContactId: " + this.Contact.ContactId);
            sb.AppendLine("ContactGroupId: " + this.Group.ContactGroupId);
            sb.AppendLine("Contact Display Name: " + this.Contact.DisplayName);
            sb.AppendLine("Contact First Name: " + this.Contact.FirstName);
            sb.AppendLine("Contact Last Name: " + this.Contact.LastName);
            sb.AppendLine("Contact Alias: " + this.Contact.Alias);
            return sb.ToString();
        }
        #endregion
    }
}
