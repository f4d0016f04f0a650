using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Selectors
{
    /// <summary>
    /// This class is used by CommunicationHistoryWindow to pick the From column template
    /// based on type of communication event i.e., based on GroupChat or not.
    /// </summary>
    public class CommunicationHistoryFromColumnTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Logger class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns GroupChat From Column template if the communication event is GroupChat event
        /// Otherwise returns combined contact presence template for other event types.
        /// </summary>
        /// <param name="item">The communication entry item.</param>
        /// <param name="container">The history list control.</param>
        /// <returns></returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            CommunicationEvent communicationEvent = item as CommunicationEvent;
            // Walk up from the cell to the HistoryListControl that owns the templates.
            while (container != null && !(container is HistoryListControl))
            {
                container = VisualTreeHelper.GetParent(container);
            }

            HistoryListControl parent = container as HistoryListControl;
            if (null != parent)
            {
                if (null == communicationEvent)
                {
                    return parent.TryFindResource("CellTemplateCombinedContactPresence") as DataTemplate;
                }
                else
                {
                    if (communicationEvent.GetType().IsAssignableFrom(typeof(ConversationHistoryEvent)))
                    {
                        // Group chats show the chat name, but invitations still show the inviting
                        // contact.
                        if (((ConversationHistoryEvent)communicationEvent).IsGroupChat &&
                            ((ConversationHistoryEvent)communicationEvent).IsGroupChatInvite == false)
                        {
                            return parent.TryFindResource("CellTemplateGroupChatName") as DataTemplate;
                        }
                        else
                        {
                            return parent.TryFindResource("CellTemplateCombinedContactPresence") as DataTemplate;
                        }
                    }
                    else
                    {
                        return parent.TryFindResource("CellTemplateCombinedContactPresence") as DataTemplate;
                    }
                }
            }
            else
            {
                log.Error("Cannot find HistoryListControl.");
                return null;
            }
        } 
    }
}
