/*
 * Code-behind for a conversation item control. It opens the drop-down's context menu with this
 * item's Conversation as its data context. A hold/resume click on a conversation that is not on
 * hold selects the enclosing ListBoxItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public partial class ConversationControl : ConversationControlBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConversationControl));

        public ConversationControl()
        {
            log.Info("Entering ConversationControl Constructor");
            InitializeComponent();
            log.Info("Exiting ConversationControl Constructor");
        }

        private void OnDropDownButtonClick(object sender, RoutedEventArgs e)
        {
            if (DropDown != null)
            {
                // The data context is set before the menu opens so the menu's bindings resolve
                // against this item's conversation.
                DropDown.ContextMenu.DataContext = Conversation;
                PopupRootBehavior.Open(DropDown.ContextMenu);
                DropDown.ContextMenu.PlacementTarget = this;
            }
        }

        private void OnHoldResumeButtonClick(object sender, RoutedEventArgs e)
        {
            if (!Conversation.OnHold)
            {
                // Find parent listbox item
                DependencyObject obj = this;
                // Walks up the visual parents until it reaches the ListBoxItem that holds this
                // control, so this conversation's row becomes the selected one.
                while (!(obj is ListBoxItem))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }

                ((ListBoxItem)obj).IsSelected = true;
            }
        }
    }
}
