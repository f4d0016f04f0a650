/*
 * A popup of emoticon buttons that moves keyboard focus to the first emoticon each time it loads.
 * When its items have been generated, the control remembers the first item's container. Each
 * Loaded then searches that container for a Button and focuses it. A tab-closing listener is
 * registered once with the conversation window; when this control's own conversation tab closes,
 * that listener and the generator handler are removed. Escape hides the popup through the view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for EmoticonSelectionControl.xaml
    /// </summary>
    public partial class EmoticonSelectionControl : UserControl
    {
        /// <summary>
        /// Loaded fires again each time the popup reappears, so this flag keeps the tab-closing
        /// listener from being added twice.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Stays null until item containers have been generated, so a Loaded that runs earlier does
        /// not try to focus anything.
        /// </summary>
        private ContentPresenter contentPresenter = null;

        public EmoticonSelectionControl()
        {
            InitializeComponent();
            this.EmoticonsItemsControl.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
            this.Loaded+=EmoticonSelectionControl_Loaded;
        }

        private void EmoticonSelectionControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!initialized)
            {
                ConversationWindow.AddTabClosingListenerIfConversationWindow(this, this.OnTabClosing);
                initialized = true;
            }
            if (contentPresenter != null) 
            {
                // The Button is taken from inside the first item's container, because the
                // container itself is not focusable.
                var senderButton = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(Button), contentPresenter) as Button;
                Common.WpfUtilities.Utilities.Assertion.Assert(senderButton != null, "Button is invalid in EmoticonSelectionControl");
                senderButton.Focus();
            }
        }

        private void OnTabClosing(Common.WpfServicesClient.Data.Conversation conversation)
        {
            // Expects DataContext to be a ConversationControlViewModel; only the tab for this
            // control's own conversation triggers the cleanup.
            if (((ConversationControlViewModel)this.DataContext).Conversation == conversation)
            {
                ConversationWindow.RemoveTabClosingListenerIfConversationWindow(this, this.OnTabClosing);
                this.EmoticonsItemsControl.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
            }
        }

        private void ItemContainerGenerator_StatusChanged(object sender, System.EventArgs e) 
        {
            // StatusChanged also reports intermediate states, and the containers can only be read
            // once the status is ContainersGenerated.
            if (this.EmoticonsItemsControl.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                contentPresenter = this.EmoticonsItemsControl.ItemContainerGenerator.ContainerFromIndex(0) as ContentPresenter;
                Common.WpfUtilities.Utilities.Assertion.Assert(this.contentPresenter != null, "ContentPresenter is invalid in EmoticonSelectionControl");
            }
        }

        /// <summary>
        /// Handled in the preview phase, so Escape closes the popup before a focused emoticon
        /// button receives the key.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if(e.Key == Key.Escape)
            {
                ((ConversationControlViewModel)this.DataContext).EmoticonPopupShown = false;
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
