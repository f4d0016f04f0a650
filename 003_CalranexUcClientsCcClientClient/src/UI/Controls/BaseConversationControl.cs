using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// This class represnts a tab control on the conversation window.
    /// </summary>
    public class BaseConversationControl : UserControl, IConversationControl
    {
        /// <summary>
        /// Initializes a new instance of the BaseConversationControl class and hooks its load,
        /// unload and mouse handlers.
        /// </summary>
        public BaseConversationControl()
        {
            this.Loaded += this.OnConversationControlLoaded;
            this.Unloaded += this.OnConversationControlUnloaded;
            this.MouseDown += this.OnConversationControlMouseDown;
        }

        /// <summary>
        /// Reads the conversation through the data context, so the data context must be a
        /// ConversationControlViewModel before this is read.
        /// </summary>
        protected Conversation Conversation
        {
            get
            {
                return ((ConversationControlViewModel)this.DataContext).Conversation;
            }
        }

        /// <summary>
        /// The window that hosts this conversation control.
        /// </summary>
        private Window parentWindow;

        /// <summary>
        /// Conversation control is loaded
        /// </summary>
        /// <param name="sender">Sender that triggered this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnConversationControlLoaded(object sender, RoutedEventArgs e)
        {
            ((ConversationControlViewModel)this.DataContext).SetConversationControl(this);

            // The parent window is found through the hosting tab item, so this control is expected
            // to sit directly inside a TabItem.
            this.parentWindow = Window.GetWindow(this.Parent as TabItem);

            // Detaching before attaching keeps one handler even when Loaded fires more than once,
            // for example when the tab is reselected.
            this.parentWindow.MouseLeftButtonUp -= this.OnParentWindowMouseLeftButtonUp;
            this.parentWindow.MouseLeftButtonUp += this.OnParentWindowMouseLeftButtonUp;
        }

        /// <summary>
        /// Conversation control is unloaded.
        /// </summary>
        /// <param name="sender">Sender that triggered this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnConversationControlUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here stops the window from keeping this control alive and marking messages
            // after the control leaves the tree.
            this.parentWindow.MouseLeftButtonUp -= this.OnParentWindowMouseLeftButtonUp;
        }

        /// <summary>
        /// OnParentWindowMouseLeftButtonUp
        /// </summary>
        /// <param name="sender">Sender that triggered this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnParentWindowMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click anywhere in the hosting window counts as reading the conversation, but only
            // while this tab is the active one.
            this.MarkMessageAsReadIfRequired();
        }

        /// <summary>
        /// OnConversationControlMouseDown
        /// </summary>
        /// <param name="sender">Sender that triggered this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnConversationControlMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.MarkMessageAsReadIfRequired();
        }

        /// <summary>
        /// MarkMessageAsReadIfRequired
        /// </summary>
        private void MarkMessageAsReadIfRequired()
        {
            // Marking happens only when something is unread and the tab is active, so clicks on a
            // read conversation or a background tab do nothing.
            if (this.Conversation != null
                && this.Conversation.NumberOfUnreadMessages > 0
                && this.IsConversationActive())
            {
                ConversationHelper.MarkConversationAsRead(this.Conversation);
            }
        }

        public bool IsConversationActive()
        {
            return ConversationHelper.IsConversationActive(this.Parent as TabItem);
        }
    }
}
