using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Selectors
{
    /// <summary>
    /// This class is used by CommunicationHistoryWindow to pick the ItemContainerStyle according 
    /// to the communication event type i.e., when the communication history event is voice mail event, pick the container style 
    /// based on given contrast settings else pick the default one.
    /// </summary>
    public class CommunicationHistoryItemContainerStyleSelector : StyleSelector
    {
        /// <summary>
        /// Selects container style based on the communcation event type.
        /// </summary>
        /// <param name="item">CommunicationEvent</param>
        /// <param name="container">The container of the given item </param>
        /// <returns>Returns a Style that has been selected according to the communication event type</returns>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            CommunicationEvent communicationEvent = item as CommunicationEvent;

            // Non-events get the common list style, even in high contrast.
            if (communicationEvent == null)
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.ItemContainers.CommonListViewItem") as Style;
            }

            // Type test is reversed: true when the item's type is VoiceMailEvent or a base of it.
            if(communicationEvent.GetType().IsAssignableFrom(typeof(VoiceMailEvent)))
            {
                // White or pure green control text is taken as a high-contrast theme; the colour
                // string form is #AARRGGBB.
                if (SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.ItemContainers.ConversationHistoryWindow.HighContrastVoicemailItemContainer") as Style;
                }
                else
                {
                    // Use the default style that is in the ItemContainers
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.ItemContainers.ConversationHistoryWindow.VoicemailItemContainer") as Style;
                }
            }

            // Same high-contrast test as for voicemail, choosing the non-voicemail styles.
            if (SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || SystemColors.ControlTextColor.ToString() == "#FF00FF00")
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.ItemContainers.HighContrastListViewItem") as Style;
            }
            else
            {
                // Use the default style that is in the ItemContainers
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.ItemContainers.CommonListViewItem") as Style;
            }
        }
    }
}
