using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for a request to add or edit a contact.
    /// </summary>
    public class EditContactRequestedEventArgs : RoutedEventArgs
    {
        public EditContactRequestedEventArgs(RoutedEvent routedEvent, object sender, Contact requestedContact, EditContactAction action)
            : base(routedEvent, sender)
        {
            RequestedContact = requestedContact;
            Action = action;
        }

        /// <summary>
        /// Copies only the payload; the routed event and source are set by whoever raises the copy.
        /// </summary>
        public EditContactRequestedEventArgs(EditContactRequestedEventArgs args)
        {
            RequestedContact = args.RequestedContact;
            Action = args.Action;
        }

        public Contact RequestedContact { get; private set; }

        public EditContactAction Action { get; private set; }
    }
}
