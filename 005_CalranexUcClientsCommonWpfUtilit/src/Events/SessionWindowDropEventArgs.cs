using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for contacts dropped (through the native drag-drop helper) on a
    /// conversation of the session window.
    /// </summary>
    public class SessionWindowDropEventArgs : RoutedEventArgs
    {
        public SessionWindowDropEventArgs(RoutedEvent routedEvent, object sender, string droppedContactString, Conversation conversationDroppedOn)
            : base(routedEvent, sender)
        {
        }
    }
}
