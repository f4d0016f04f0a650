namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections;
    using Calranex.Uc.Clients.CcClient.Client.UI;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Comparer implementation which compares the presence and
    /// display names of two clients
    /// </summary>
    public class ContactPresenceAndDisplayNameComparer : IComparer
    {
        private static ContactDisplayNameComparer DisplaynameComparer = new ContactDisplayNameComparer();
        private static ContactPresenceComparer PresenceComparer = new ContactPresenceComparer();

        /// <summary>
        /// Compares the presence of two instances of Client
        /// based on their status, then their display names
        /// </summary>
        /// <param name="x">first object of contact</param>
        /// <param name="y">second object of contact</param>
        /// <returns>comparison result of presence</returns>
        public int Compare(object x, object y)
        {            
            // Presence is the primary key and display name the tie-breaker; both comparers receive
            // the raw objects.
            int compareResult = PresenceComparer.Compare(x, y);

            if (compareResult != 0)
            {
                return compareResult;
            }
            
            return DisplaynameComparer.Compare(x, y);
        }
    }
}
