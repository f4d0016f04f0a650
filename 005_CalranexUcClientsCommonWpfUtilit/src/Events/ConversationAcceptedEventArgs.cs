using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for an incoming conversation the user accepted.
    /// </summary>
    public class ConversationAcceptedEventArgs : RoutedEventArgs
    {
        public ConversationAcceptedEventArgs(RoutedEvent routedEvent, Conversation conversation)
            : base(routedEvent)
        {
        }
    }
}
