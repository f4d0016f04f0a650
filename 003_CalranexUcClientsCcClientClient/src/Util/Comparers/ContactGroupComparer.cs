namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Comparer implementation which compares contacts based on group name
    /// </summary>
    public class ContactGroupComparer : IComparer<object>
    {
        /// <summary>
        /// Compares the contacts based on group name.
        /// </summary>
        /// <param name="x">first contact</param>
        /// <param name="y">second contact</param>
        /// <returns>result of comparison based on group name</returns>
        public int Compare(object x, object y)
        {         
            ContactGroup group1 = x as ContactGroup;
            ContactGroup group2 = y as ContactGroup;

            // If either argument is not a ContactGroup, the result is 0, so such items count as
            // equal and keep no defined order.
            if ((group1 == null) || (group2 == null))
            {
                return 0;
            }

            // A null Name on the first group throws NullReferenceException.
            return group1.Name.CompareTo(group2.Name);
        }
    }
}
