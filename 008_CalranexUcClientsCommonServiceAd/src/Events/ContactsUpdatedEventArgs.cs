using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or mmore contacts have been updated. This can include printing the updated contact data.
    /// </summary>
    public class ContactsUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as passed, with no copy and no null check, so handlers must cope with null or
        /// empty input.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Contact[] contacts;

        /// <param name="contacts">Contacts</param>
        public ContactsUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Contact[] contacts)
        {
            this.contacts = contacts;
        }

        /// <summary>
        /// Updated contacts
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Contact[] Contacts
        {
            get
            {
                // Returns the same instance to every caller; element changes are shared.
                return contacts;
            }
        }
    }
}
