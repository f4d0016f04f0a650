using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when a contact has been updated. This can include printing the updated contact data.
    /// </summary>
    public class ContactUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Kept by reference without a null check. A null contact reaches handlers unchanged.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Contact contact;

        /// <param name="contact">Contact</param>
        public ContactUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Contact contact)
        {
            this.contact = contact;
        }

        /// <summary>
        /// Updated contact
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Contact Contact
        {
            get
            {
                // Every handler receives this same object, so changes to it are visible to the
                // others.
                return contact;
            }
        }
    }
}
