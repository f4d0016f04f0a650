using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Utility functions for use by the contacts.
    /// </summary>
    public static class ContactsUtils
    {
        /// <summary>
        /// Checks if a contact exists in the contact list
        /// </summary>
        /// <param name="contact">
        /// The contact to search for.
        /// </param>
        /// <returns>
        /// True if the specified contact exists within the contact list else returns false.
        /// </returns>
        public static bool DoesContactExistInContactList(Contact contact)
        {
            bool result = false;
            // A null contact is never in the list.
            if (contact != null)
            {
                foreach (ContactGroup group in ServicesClient.Instance.ContactManager.ContactGroups)
                {
                    // Contains uses the contact type's own equality, so a contact in several
                    // groups is found in the first.
                    if (group.Contacts.Contains(contact))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
