/*
 * Code-behind for one conversation entry in full-screen mode, built on ConversationControlBase.
 * The drop-down button opens its context menu with the Conversation as data context and clears
 * removeControls on the parent window's FullScreenReference; ContextMenuClosed sets that flag back
 * to true. The hold/resume button selects the enclosing ListBoxItem when the conversation is not
 * on hold.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for FullScreenConversationControl.xaml
    /// </summary>
    public partial class FullScreenConversationControl : ConversationControlBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FullScreenConversationControl));


        public FullScreenConversationControl()
        {
            log.Info("Entering ConversationControl Constructor");


            this.InitializeComponent();

            log.Info("Exiting ConversationControl Constructor");
        }

        private void OnDropDownButtonClick(object sender, RoutedEventArgs e)
        {
            if (DropDown != null)
            {

                // DataContext is set before the menu opens, so its items bind to this control's
                // Conversation.
                DropDown.ContextMenu.DataContext = Conversation;
                PopupRootBehavior.Open(DropDown.ContextMenu);
                DropDown.ContextMenu.PlacementTarget = this;
                getParentWindow().FullScreenReference.removeControls = false;
            }
        }

        private void OnHoldResumeButtonClick(object sender, RoutedEventArgs e)
        {
            if (!Conversation.OnHold)
            {
                DependencyObject parent = this;

                // Walks up the visual tree to the nearest ListBoxItem; this control must sit
                // inside one.
                while (!(parent is ListBoxItem))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }

                ((ListBoxItem)parent).IsSelected = true;
            }
        }

        #region Private Helper Methods

        private FullScreenControls getParentWindow()
        {
            // The hosting window must be a FullScreenControls or the cast throws; the result is
            // null when the control is in no window.
            return (FullScreenControls)Window.GetWindow(this);
        }

        #endregion

        private void ContextMenuClosed(object sender, RoutedEventArgs e)
        {if (getParentWindow() != null)
    {
        getParentWindow().FullScreenReference.removeControls = true;

    }
        }
    }
}
