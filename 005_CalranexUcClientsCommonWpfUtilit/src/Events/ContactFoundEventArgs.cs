using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for a contact (and the chosen number) found by a contact search.
    /// </summary>
    public class ContactFoundEventArgs : RoutedEventArgs
    {
        private Contact contact;
        private PhoneNumber phoneNumber;

        public Contact Contact
        {
            get { return contact; }
        }

        public PhoneNumber PhoneNumber
        {
            get { return phoneNumber; }
        }

        public ContactFoundEventArgs(RoutedEvent routedEvent, object sender, Contact contact, PhoneNumber phoneNumber)
            : base(routedEvent, sender)
        {
            this.contact = contact;
            this.phoneNumber = phoneNumber;
        }
    }
}
