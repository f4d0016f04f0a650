namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Comparer implementation which compares display name of the 
    /// clients based on name
    /// </summary>
    public class ContactDisplayNameComparer : IComparer
    {
        /// <summary>
        /// Compares the display name of the clients based on name.
        /// </summary>
        /// <param name="x">first client</param>
        /// <param name="y">second client</param>
        /// <returns>result of comparison based on display name or client</returns>
        public int Compare(object x, object y)
        { 
            // Non-Contact arguments become null and fail the assertions below.
            var contact1 = x as Contact;
            var contact2 = y as Contact;

            Assertion.Assert(contact1 != null, "Contact object is null"); 
            Assertion.Assert(contact2 != null, "Contact object is null");

            string displayname1 = ContactDisplayNameSelector.GetDisplayName(contact1);
            string displayname2 = ContactDisplayNameSelector.GetDisplayName(contact2);

            // This is a culture-sensitive string CompareTo on display names; a null first display
            // name throws NullReferenceException.
            return displayname1.CompareTo(displayname2);
        }
    }
}
