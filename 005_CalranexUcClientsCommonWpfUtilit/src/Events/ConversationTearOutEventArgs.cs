using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for a conversation torn out of the conversation list.
    /// </summary>
    public class ConversationTearOutEventArgs : RoutedEventArgs
    {
    }
}
