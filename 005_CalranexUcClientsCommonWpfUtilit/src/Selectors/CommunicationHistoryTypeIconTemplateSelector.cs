using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Selectors
{
    /// <summary>
    /// This class is used by CommunicationHistoryWindow to pick the type icon template
    /// based on type of communication event i.e., based on Voice Mail event or Call event
    /// </summary>
    public class CommunicationHistoryTypeIconTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Logger class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns type icon template (for either a call event, a voicemail event 
        /// or an EIM event)based on the communication event type
        /// </summary>
        /// <param name="item">The communication event(item in the HistoryListControl).</param>
        /// <param name="container">HistoryListControl, the owner that contains the item.</param>
        /// <returns>returns the selected event's type icon template.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            CommunicationEvent communicationEvent = item as CommunicationEvent;
            // Walk up from the cell to the owning HistoryListControl, whose resources hold the
            // templates.
            while (container != null && !(container is HistoryListControl))
            {
                container = VisualTreeHelper.GetParent(container);
            }

            HistoryListControl parent = container as HistoryListControl;
            if (null != parent)
            {
                // Non-events fall back to the call type icon.
                if (null == communicationEvent)
                {
                    return parent.TryFindResource("CellTemplateCallType") as DataTemplate;
                }
                else
                {
                    // Checks run in order; voicemail wins over the messaging icons.
                    if (communicationEvent.GetType().IsAssignableFrom(typeof(VoiceMailEvent)))
                    {
                        return parent.TryFindResource("CellTemplateVoicemailType") as DataTemplate;
                    }
                    else if (communicationEvent.GetType().IsAssignableFrom(typeof(IncomingPresenceSubscriptionEvent)))
                    {
                        return parent.TryFindResource("CellTemplateEimType") as DataTemplate;
                    }
                    else if (communicationEvent.GetType().IsAssignableFrom(typeof(ConversationHistoryEvent)) &&
                             ((ConversationHistoryEvent)communicationEvent).IsIMEvent())
                    {
                        return parent.TryFindResource("CellTemplateEimType") as DataTemplate;
                    }
                    else
                    {
                        return parent.TryFindResource("CellTemplateCallType") as DataTemplate;
                    }
                }
            }
            else
            {
                // Null lets WPF use its default template.
                log.Error("Cannot find HistoryListControl.");
                return null;
            }
        } 
    }
}
