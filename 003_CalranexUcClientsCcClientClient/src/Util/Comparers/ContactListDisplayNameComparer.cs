namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections.Generic;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;

    /// <summary>
    /// Comparer implementation which compares the contact list items
    /// </summary>
    public class ContactListDisplayNameComparer : IComparer<ContactListItemViewModel>
    {
        private static ContactDisplayNameComparer displaynameComparer = new ContactDisplayNameComparer();
        private static ContactGroupComparer groupComparer = new ContactGroupComparer();

        /// <summary>
        /// Compares the contact list items.
        /// </summary>
        /// <param name="x">first contact list item</param>
        /// <param name="y">second contact list item</param>
        /// <returns>result of comparison of contact list items</returns>
        public int Compare(ContactListItemViewModel x, ContactListItemViewModel y)
        {
            // A group header sorts before the contacts it contains. Otherwise items are ordered by
            // group name, so each group's contacts follow its header.
            if (x.IsGroup || y.IsGroup)
            {
                if (!y.IsGroup && x.Group.ContactListItems.Contains(y.ContactListItem))
                {
                    return -1;
                }

                if (!x.IsGroup && y.Group.ContactListItems.Contains(x.ContactListItem))
                {
                    return 1;
                }

                return groupComparer.Compare(x.Group, y.Group);                
            }

            // Contacts in different groups sort by group first, and only then by display name
            // inside the same group.
            if (!x.Group.Equals(y.Group))
            {
                return groupComparer.Compare(x.Group, y.Group);
            }

            return displaynameComparer.Compare(x.ContactListItem.Contact, y.ContactListItem.Contact);
        }
    }
}
