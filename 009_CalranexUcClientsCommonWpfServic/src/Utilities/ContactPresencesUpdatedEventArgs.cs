/*
 * Event data carrying the one Contact whose presences were updated; the setter is private, so the
 * contact is fixed at construction.
 */
using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    public class ContactPresencesUpdatedEventArgs : EventArgs
    {
        public ContactPresencesUpdatedEventArgs(Contact Contact)
        {
            this.Contact = Contact;
        }

        public Contact Contact
        {
            get;
            private set;
        }

    }

}
