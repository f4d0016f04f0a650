/*
 * Sorts contact list rows so that each group header comes before its own contacts, groups order by
 * name, and rows in the same group order by presence, then by display name. Pairs involving a
 * header are settled first, and rows from different groups are compared by group name.
 */
namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections.Generic;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Comparer implementation which compares the contact list items
    /// </summary>
    public class ContactListPresenceComparer : IComparer<ContactListItemViewModel>
    {
        private static ContactDisplayNameComparer displaynameComparer = new ContactDisplayNameComparer();
        private static ContactPresenceComparer presenceComparer = new ContactPresenceComparer();
        private static ContactGroupComparer groupComparer = new ContactGroupComparer();

        /// <summary>
        /// Compares the contact list items.
        /// </summary>
        /// <param name="x">first contact list item</param>
        /// <param name="y">second contact list item</param>
        /// <returns>result of comparison of contact list items</returns>
        public int Compare(ContactListItemViewModel x, ContactListItemViewModel y)
        {             
            if (x.IsGroup || y.IsGroup)
            {
                // A header sorts before any contact row found in its own group's items, and the
                // next check is the mirror case.
                if (!y.IsGroup && x.Group.ContactListItems.Contains(y.ContactListItem))
                {
                    return -1;
                }

                if (!x.IsGroup && y.Group.ContactListItems.Contains(x.ContactListItem))
                {
                    return 1;
                }

                // Two headers, or a header and a contact from another group, order by group name;
                // the group comparer returns 0 if either argument is not a ContactGroup.
                return groupComparer.Compare(x.Group, y.Group);
            }

            if (!x.Group.Equals(y.Group))
            {
                return groupComparer.Compare(x.Group, y.Group);
            }

            int compareResult = presenceComparer.Compare(x.ContactListItem.Contact, y.ContactListItem.Contact);

            // Display name decides only when presence ties.
            if (compareResult == 0)
            {
                return displaynameComparer.Compare(x.ContactListItem.Contact, y.ContactListItem.Contact);
            }

            return compareResult;            
        }
    }
}
