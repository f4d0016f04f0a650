namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using log4net;
    using Windows;
    using MouseUtils = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils.MouseUtils;

    /// <summary>
    /// Class that defines the tab's header
    /// </summary>
    public class TabHeaderBase : UserControl
    {
        /// <summary>
        /// DependencyProperty holding current MouseIsWithinTab status
        /// </summary>
        public static readonly DependencyProperty MouseIsWithinTabProperty = DependencyProperty.Register("MouseIsWithinTab", typeof(bool), typeof(TabHeaderBase));

        /// <summary>
        /// The logger is keyed to the application type rather than this control, so these entries
        /// land under the application's logger name.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger(typeof(Main.ClientApplication));
        
        private Window tabWindow = null;
        private ConversationWindow conversationWindow = null;
        private bool initialized;
        /// <summary>
        /// Set on every mouse down and cleared by the first move after it, so the first move event
        /// is always ignored.
        /// </summary>
        private bool mouseMoveEventHasNotFiredSinceLastMouseDown = false;

        /// <summary>
        /// Initializes a new instance of the TabHeaderBase class, and adds mouse enter and leave handlers
        /// </summary>
        public TabHeaderBase()
        {
            this.MouseEnter += new MouseEventHandler(this.TabHeaderBase_MouseEnter);
            this.MouseLeave += new MouseEventHandler(this.TabHeaderBase_MouseLeave);
            // The closing listener is attached on Loaded rather than here, because it needs the
            // header to be hosted where a conversation window can be found from it.
            this.Loaded += new RoutedEventHandler(this.TabHeaderBase_Loaded);
        }

        /// <summary>
        /// Called on tab header loaded event
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        private void TabHeaderBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again each time the header is re-hosted, for example when its tab moves
            // between windows; the flag keeps the listener from being added twice.
            if (!this.initialized)
            {
                ConversationWindow.AddTabClosingListenerIfConversationWindow(this, this.OnTabClosing);
                this.initialized = true;
            }
        }

        /// <summary>
        /// Tab closing event handler
        /// </summary>
        /// <param name="obj">Conversation instance</param>
        private void OnTabClosing(Conversation obj)
        {
            // Every header in the window hears each closing tab, so only the header whose own
            // conversation is closing unhooks itself.
            if (this.Conversation == obj)
            {
                ConversationWindow.RemoveTabClosingListenerIfConversationWindow(this, this.OnTabClosing);
                
                this.MouseEnter -= this.TabHeaderBase_MouseEnter;
                this.MouseLeave -= this.TabHeaderBase_MouseLeave;
                this.MouseMove -= this.TabMouseMove;
            }
        }

        /// <summary>
        /// tab header mouse leave event handler 
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        private void TabHeaderBase_MouseLeave(object sender, MouseEventArgs e)
        {
            this.MouseIsWithinTab = false;
        }

        /// <summary>
        /// tab header mouse enter event handler 
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        private void TabHeaderBase_MouseEnter(object sender, MouseEventArgs e)
        {
            this.MouseIsWithinTab = true;
        }

        /// <summary>
        /// Gets or sets whether mouse hovering over current tab
        /// </summary>
        public bool MouseIsWithinTab
        {
            get
            {
                return (bool)this.GetValue(MouseIsWithinTabProperty);
            }

            set
            {
                this.SetValue(MouseIsWithinTabProperty, value);
            }
        }

        /// <summary>
        /// Close button clicked event handler
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        protected void CloseButtonClicked(object sender, RoutedEventArgs e)
        {
            // Closing is ignored unless the conversation is started (not already ending) and read,
            // so a click while it is unread does nothing.
            if (this.Conversation.State == ConversationState.Started && this.Conversation.Read)
            {
                this.Conversation.End();
            }
        }

        /// <summary>
        /// This it the action when the mouse is down - clicked. It gives the ability 
        /// to grab the current tab. Telling the WindowServices it is current tab, that
        /// can be dragged to new tab.
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        private void TabMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The first move event after a press is skipped, so a plain click on the tab does not
            // start a tear-out.
            this.mouseMoveEventHasNotFiredSinceLastMouseDown = true;
            this.logger.Info("TabMouseDown");

            // Only a left press starts a drag; other buttons still set the flag above but do
            // nothing more.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                this.conversationWindow = ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(this.Conversation);
                this.conversationWindow.ConversationTabControl.SelectedIndex = this.GetIndexOfTab(sender);
                this.CreateDraggableImage(sender);

                // Removing before adding keeps a single subscription even if a press arrives
                // without a matching release.
                this.MouseMove -= this.TabMouseMove;
                this.MouseMove += this.TabMouseMove;
            }
        }

        /// <summary>
        /// This event moves the image with the mouse. And handles the  
        /// special cases of moving over another tab, and non tab - eg. window
        /// which enables the tear out of the window.
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        private void TabMouseMove(object sender, MouseEventArgs e)
        {
            this.logger.Info("TabMouseMove");

            // Skipping here consumes the move event raised by the press itself.
            if (this.mouseMoveEventHasNotFiredSinceLastMouseDown)
            {
                this.mouseMoveEventHasNotFiredSinceLastMouseDown = false;
                return;
            }

            if (this.tabWindow != null && this.CanTearOutTab())
            {
                this.logger.Info("TabMouseMove - WindowCreated");
                this.tabWindow.Show();
                this.tabWindow.Visibility = Visibility.Visible;
                // The floating window is placed at the cursor in screen terms, the window's Top
                // and Left plus the cursor offset.
                var popPoint = GetPopTarget(this.conversationWindow);
                this.tabWindow.Top = popPoint.Y;
                this.tabWindow.Left = popPoint.X;
                
                // The style shows the user whether releasing here would drop the tab back or tear
                // it out.
                if (IsMouseOverConversationWindow(this.conversationWindow))
                {
                    this.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.ConversationWindow.TabReleaseWait");
                }
                else
                {
                    this.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.ConversationWindow.TabDropAllowed");
                }

                // Capture keeps move and release events coming to this header after the pointer
                // leaves it, which the release handler depends on.
                Mouse.Capture(sender as IInputElement);
            }
        }

        /// <summary>
        /// Takes part in drag n drop between tabs.
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        protected void PopTabToWindow(object sender, MouseButtonEventArgs e)
        {
            this.logger.Info("PopTab" + this.tabWindow);
            // Unhooks the move handler and releases capture before anything else, so no later move
            // can show the floating window again.
            this.MouseMove -= this.TabMouseMove;
            Mouse.Capture(null);

            if (this.tabWindow != null)
            {
                this.tabWindow.Close();
                this.logger.Info("Closing transparent Window");
                this.tabWindow = null;
            }

            // A new window is opened only when the release is outside the source window and the
            // manager allows tear-out; a release over the window leaves the tab in place.
            if (this.conversationWindow != null && !IsMouseOverConversationWindow(this.conversationWindow) && this.CanTearOutTab())
            {
                this.logger.Info("Launching new Conversation Window");
                // Example: source window at Left 100, Top 50 with the cursor at (200, 30) inside
                // it opens the new window at X 300, Y 80.
                var popTarget = GetPopTarget(this.conversationWindow);
                ServiceLocator.Instance.ConversationWindowManager.PopOutConversation(this.Conversation, popTarget.Y, popTarget.X);
            }

            this.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.ConversationWindow.TabMouseOver");
        }

        /// <summary>
        /// This method checks if it is over a conversation window.
        /// </summary>
        /// <param name="target">Conversation window for checking above</param>
        /// <returns>Returns true or false</returns>
        private static bool IsMouseOverConversationWindow(ConversationWindow target)
        {
            // Descendant bounds are in the window's own coordinates, the same space as the cursor
            // point, so no translation is needed.
            var bounds = VisualTreeHelper.GetDescendantBounds(target);
            Point cursorPoint = GetCursorPoint(target);

            return bounds.Contains(cursorPoint);
        }

        /// <summary>
        /// Gets the position of the mouse pointer relative to the window (x,y) if released
        /// </summary>
        /// <param name="target">Window which the pointer checks above</param>
        /// <returns>Position instance</returns>
        private static Point GetPopTarget(ConversationWindow target)
        {
            var position = GetCursorPoint(target);

            Point popPoint = new Point
            {
                Y = target.Top + position.Y,
                X = target.Left + position.X
            };
            return popPoint;
        }

        /// <summary>
        /// Gets the position, mouse pointer is at
        /// </summary>
        /// <param name="target">Target to get the position information from</param>
        /// <returns>Position instance</returns>
        private static Point GetCursorPoint(System.Windows.Media.Visual target)
        {
            return target.PointFromScreen(MouseUtils.GetPosition());
        }

        /// <summary>
        /// Method that helps getting the click point on the tab relative to
        /// the window, so that the window can be positioned at correct position as per
        /// screen where mouse button up, drop/tear out comes
        /// </summary>
        private void CreateDraggableImage(object sender)
        {
            // Any floating window left from an earlier press is closed first so only one exists at
            // a time.
            if (this.tabWindow != null)
            {
                this.tabWindow.Close();
                this.tabWindow = null;
            }

            // Headers of any other type get no floating window, so moving them never tears out.
            if (sender is ConversationTabHeader)
            {
                this.tabWindow = new P2PIMTearOutWindow((ConversationControlViewModel)this.DataContext);
            }
            else if (sender is GroupChatConversationTabHeader)
            {
                this.tabWindow = new GroupChatTearOutWindow((ConversationControlViewModel)this.DataContext);
            }
        }

        /// <summary>
        /// This event is called if something left over, should have been released
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arg</param>
        private void TabMouseUp(object sender, MouseButtonEventArgs e)
        {
            this.logger.Info("TabMouseUp " + (this.tabWindow == null));
            this.MouseMove -= this.TabMouseMove;

            // Drops the floating window when the release arrives here rather than through the
            // captured release handler.
            if (this.tabWindow != null)
            {
                this.tabWindow.Close();
                this.tabWindow = null;
            }
        }

        /// <summary>
        /// Method that should be more testable, instead of using the very complicated tree helpers. When
        /// looking for XAML objects, then there is a lot of weird fallback on binding to various objects missing
        /// in certain circumstances. Would be better, if these tabs could access the window and ask for an index,
        /// which had the added benefit that the window have an interface then.
        /// </summary>
        /// <param name="tab">Tab header instance</param>
        /// <returns>Index as integer</returns>
        private int GetIndexOfTab(object tab)
        {
            // Defaults to 0, the first tab, when no window is found for the conversation.
            int index = 0;

            this.conversationWindow = ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(((ConversationControlViewModel)this.DataContext).Conversation);
            
            if (null != this.conversationWindow)
            {
                Conversation conv = ((ConversationControlViewModel)((TabHeaderBase)tab).DataContext).Conversation;
                index = this.conversationWindow.ConversationTabControl.Items.IndexOf(this.conversationWindow.GetConversationControl(conv));
            }

            return index;
        }
        
        /// <summary>
        /// This method allows (the very weak) drag n drop from one window to another
        /// </summary>
        /// <returns>Returns Boolean, true or false when a tab can be torn out</returns>
        private bool CanTearOutTab()
        {
            return ServiceLocator.Instance.ConversationWindowManager.CanTearOutChat(this.Conversation);
        }
        
        /// <summary>
        /// Pop-In Button handler
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        protected void PopInButtonClicked(object sender, RoutedEventArgs e)
        {
            ServiceLocator.Instance.ConversationWindowManager.PopInConversation(this.Conversation);
        }

        /// <summary>
        /// Gets the current Conversation from model
        /// </summary>
        private Conversation Conversation
        {
            get
            {
                return ((ConversationControlViewModel)this.DataContext).Conversation;
            }
        }

        /// <summary>
        /// An extension to the tab behaviours. This is in order to give more flexible ways to handle
        /// opening and closing of the tabs. It is required that the user should be able to 
        /// pop-out, pop-in or close tabs.
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        protected void TabHeaderContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            Grid tab = sender as Grid;
            Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Assertion.Assert(tab != null, "Sender should always be a grid");

            // Item 0 must be the pop-in entry and item 1 the close-others entry; reordering the
            // menu breaks this.
            GetMenuItemFromContextMenuOfGrid(tab, 0).IsEnabled = ServiceLocator.Instance.ConversationWindowManager.CanTabPopin(this.Conversation);
            GetMenuItemFromContextMenuOfGrid(tab, 1).IsEnabled = ServiceLocator.Instance.ConversationWindowManager.CloseAllButThisEnabled(this.Conversation);
        }

        /// <summary>
        /// Gets the menu item of the context menu of a group
        /// </summary>
        /// <param name="g">The grid where the menu items are located</param>
        /// <param name="menuItem">The index of the menu item</param>
        /// <returns>Returns the given menu item</returns>
        private static System.Windows.Controls.MenuItem GetMenuItemFromContextMenuOfGrid(Grid g, int menuItem)
        {
            return g.ContextMenu.Items[menuItem] as System.Windows.Controls.MenuItem;
        }

        /// <summary>
        /// Close All Tabs Except This Button click handler
        /// </summary>
        /// <param name="sender">instance making the call</param>
        /// <param name="e">Event arguments</param>
        protected void CloseOtherTabsClicked(object sender, RoutedEventArgs e)
        {
            ServiceLocator.Instance.ConversationWindowManager.CloseAllConversationsButThis(this.Conversation);
        }
    }
}
