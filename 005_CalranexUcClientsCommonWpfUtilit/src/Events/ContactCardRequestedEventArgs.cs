using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for a request to show the contact card of a contact.
    /// </summary>
    public class ContactCardRequestedEventArgs : RoutedEventArgs
    {
        private Contact requestedContact;

        public Contact RequestedContact
        {
            get { return requestedContact; }
        }

        public ContactCardRequestedEventArgs(RoutedEvent routedEvent, object sender, Contact requestedContact)
            : base(routedEvent, sender)
        {
            this.requestedContact = requestedContact;
        }

        /// <summary>
        /// Copies only the payload; the routed event and source are set by whoever raises the copy.
        /// </summary>
        public ContactCardRequestedEventArgs(ContactCardRequestedEventArgs args)
        {
            this.requestedContact = args.RequestedContact;
        }
    }
}
