using System.Collections.Generic;
using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for contacts dragged within the program and dropped on a conversation of
    /// the conversation window.
    /// </summary>
    public class ConversationWindowWpfDropEventArgs : RoutedEventArgs
    {
        private List<Contact> contacts;
        private Conversation conversation;

        public List<Contact> Contacts
        {
            get { return contacts; }
        }

        public Conversation Conversation
        {
            get { return conversation; }
        }

        public ConversationWindowWpfDropEventArgs(RoutedEvent routedEvent, object sender, List<Contact> contacts, Conversation conversation)
            : base(routedEvent, sender)
        {
            this.contacts = contacts;
            this.conversation = conversation;
        }
    }
}
