using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Selectors
{
    /// <summary>
    /// This class is used by CommunicationHistoryWindow to pick the duration template
    /// based on type of communication event i.e., based on Voice Mail event or Call event
    /// </summary>
    public class CommunicationHistoryDurationTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Logger class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns voice mail template if the communication event is voice mail event 
        /// or returns call template if the communication event is call event
        /// </summary>
        /// <param name="item">The communication event(item in the HistoryListControl). </param>
        /// <param name="container">HistoryListControl, the owner that contains the item.</param>
        /// <returns>Returns the selected template.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            CommunicationEvent communicationEvent = item as CommunicationEvent;
            // Walk up the visual tree because the container passed in is the cell, not the list
            // control.
            while (container != null && !(container is HistoryListControl))
            {
                container = VisualTreeHelper.GetParent(container);
            }

            HistoryListControl parent = container as HistoryListControl;
            if (null != parent)
            {
                // Non-events fall back to the call duration template.
                if (null == communicationEvent)
                {
                    return parent.TryFindResource("CellTemplateCallDuration") as DataTemplate;
                }
                else
                {
                    // IsAssignableFrom in this direction matches VoiceMailEvent and its base
                    // types, not subclasses of VoiceMailEvent.
                    if (communicationEvent.GetType().IsAssignableFrom(typeof(VoiceMailEvent)) &&
                        communicationEvent.Deleted == false)
                    {
                        return parent.TryFindResource("CellTemplateVoicemailDuration") as DataTemplate;
                    }
                    else
                    {
                        return parent.TryFindResource("CellTemplateCallDuration") as DataTemplate;
                    }
                }
            }
            else
            {
                // Null lets WPF fall back to its default template.
                log.Error("Cannot find HistoryListControl.");
                return null;
            }
        } 
    }
}
