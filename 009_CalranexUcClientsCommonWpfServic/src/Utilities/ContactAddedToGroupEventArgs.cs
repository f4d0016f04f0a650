using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// The handler for a contact added event.  It indicates the contact that was added, as well as the group to which it was
    /// added.
    /// </summary>
    public class ContactAddedToGroupEventArgs : EventArgs
    {

        /// <summary>
        /// Create the event args.
        /// </summary>
        /// <param name="Contact">The contact that was just added.</param>
        /// <param name="Group">The contact group to which the specified contact was added.</param>
        public ContactAddedToGroupEventArgs(Contact Contact, ContactGroup Group)
        {
            // Both values are stored as given; null is not rejected.
            this.Contact = Contact;
            this.Group = Group;
        }

        /// <summary>
        /// The contact that was just added.
        /// </summary>
        public Contact Contact
        {
            // Private setters make the args immutable once the event is raised, so every handler
            // sees the same contact and group.
            get;
            private set;
        }

        /// <summary>
        /// The contact group to which the Contact was added.
        /// </summary>
        public ContactGroup Group
        {
            get;
            private set;
        }
    }
}
