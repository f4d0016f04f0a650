namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.CcClient.Client.Util.Native;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

    /// <summary>
    /// Manager for the conversation windows
    /// </summary>
    public class ConversationWindowManager : IConversationWindowManager
    {
        /// <summary>
        /// P2P Chat Conversation Window
        /// </summary>
        private ConversationWindow p2pChatConversationWindow;

        /// <summary>
        /// The Group Chat Conversation Window
        /// </summary>
        private ConversationWindow groupChatConversationWindow;

        /// <summary>
        /// Used to place the P2P chat windows in a cascading position. 
        /// </summary>
        private WindowCascadePositionHelper p2pChatWindowCascadeHelper;

        /// <summary>
        /// Used to place the Group chat windows in a cascading position. 
        /// </summary>
        private WindowCascadePositionHelper groupChatWindowCascadeHelper;

        /// <summary>
        /// All the open IM conversation windows
        /// </summary>
        private List<IImConversationWindow> imConversationWindows = new List<IImConversationWindow>();

        /// <summary>
        ///  Initialize the WindowCascadePositionHelper.
        /// </summary>
        /// <param name="width">width of the window</param>
        /// <param name="height">height of the window</param>
        /// <param name="isGroupChat">boolean to indicate if the chat conversation to be displayed is of type group chat</param>
        private void CreateWindowCascadeHelper(double width, double height, bool isGroupChat)
        {
            // The first call of each kind fixes the cascade step size from that window's size;
            // later calls never replace an existing helper.
            if (isGroupChat && this.groupChatWindowCascadeHelper == null)
            {
                this.groupChatWindowCascadeHelper = new WindowCascadePositionHelper(width, height);
            }
            else if (!isGroupChat && this.p2pChatWindowCascadeHelper == null)
            {
                this.p2pChatWindowCascadeHelper = new WindowCascadePositionHelper(width, height);
            }
        }

        /// <summary>
        /// Begin an instant messaging conversation
        /// </summary>
        /// <param name="conversation">The conversation data to use</param>
        public void BeginConversation(Conversation conversation)
        {
            // Only group chats that already carry a room name get a numeric suffix, so a second
            // chat with the same room name stays distinct.
            if (ConversationHelper.IsGroupChat(conversation) && conversation.Config.IMConfig.RoomName != null)
            {
                // Append chat room with an identifier(a number) to ensure that chat room name should be unique, while Instant Chat is already in progress.
                ConversationHelper.AddChatRoomIdentifierNumber(conversation);
            }

            // With separate windows enabled every conversation gets its own cascaded window and
            // the shared P2P and group windows are never created here.
            if (ServiceLocator.Instance.SettingsService.UseSeparateWindowsForChats)
            {
                this.CreateStandAloneWindow(conversation, false, -1, -1);
                return;
            }

            // Group chats and one-to-one chats go to different shared windows, so each kind is
            // tabbed only with its own kind.
            if (ConversationHelper.IsGroupChat(conversation))
            {
                this.CreateOrAddToAndShowImConversationWindow(ref this.groupChatConversationWindow, conversation);
                return;
            }

            this.CreateOrAddToAndShowImConversationWindow(ref this.p2pChatConversationWindow, conversation);
        }

        /// <summary>
        /// Determines whether the window of the conversation should be brought to front
        /// </summary>
        /// <param name="conversation">The conversation</param>
        /// <returns>True for group chats and for conversations started locally</returns>
        private static bool ShouldConversationBeBroughtToFront(Conversation conversation)
        {
            // Incoming one-to-one chats return false so a message from someone else does not steal
            // focus.
            return ConversationHelper.IsGroupChat(conversation) || conversation.LocalParticipant.IsInitiator;
        }

        /// <summary>
        /// Create or add to the dedicated window
        /// </summary>
        /// <param name="imWindow">The IM conversation window</param>
        /// <param name="conversation">The conversation data to use</param>
        private void CreateOrAddToAndShowImConversationWindow(ref ConversationWindow imWindow, Conversation conversation)
        {
            // The field is passed by ref so a newly created window is stored straight into the
            // matching shared-window field.
            if (imWindow == null)
            {
                imWindow = new ConversationWindow();
                // The Closing handler is attached before the window joins the list, so every
                // listed window can detach itself and leave the list on close.
                imWindow.Closing += this.ConversationWindowClosing;
                imWindow.AddNewConversation(conversation);

                // A window is found by conversation only once it is in this list;
                // GetWindowFromConversation searches nothing else.
                this.imConversationWindows.Add(imWindow);
                ShowConversationWindow(imWindow, conversation);
            }
            else
            {
                // An existing window is not repositioned or reshown; it only gains a tab and is
                // raised when the conversation should come to front.
                imWindow.AddNewConversation(conversation);
                if (ShouldConversationBeBroughtToFront(conversation))
                {
                    imWindow.BringToFront();
                }
            }
        }

        /// <summary>
        /// Show the specified conversation window
        /// </summary>
        /// <param name="imWindow">The conversation window to be shown</param>
        /// <param name="conversation">The conversation to be shown in the window</param>
        private static void ShowConversationWindow(ConversationWindow imWindow, Conversation conversation)
        {
            if (imWindow != null)
            {
                // Set position relative to main window unless the position is overridden.
                if (!imWindow.DefaultSetting.overridePosition)
                {
                    Utilities.PresenterBase.PlaceBesideWithCentre45PercentDown(
                        imWindow,
                        ServiceLocator.Instance.WindowManager.GetMainWindow());
                }

                if (ShouldConversationBeBroughtToFront(conversation))
                {                    
                    // ShowActivated is set before Show so the window takes focus when it appears,
                    // not just after Activate.
                    imWindow.ShowActivated = true;
                    imWindow.Show();
                    imWindow.Activate();
                }
                else
                {
                    // Check if MainWindow is the Active Window. If not skip showing ConversationWindow in focus.
                    if (ServiceLocator.Instance.WindowManager.GetMainWindow().IsActive)
                    {
                        // When the main window is active, showing the conversation window is left
                        // to take focus as normal.
                        imWindow.Show();
                    }
                    else
                    {
                        // get the handle of the current active window
                        IntPtr currentActiveWindow = Utilities.NativeUtils.NativeMethods.GetForegroundWindow();

                        // Show the window
                        imWindow.Show();

                        // Activate the last active window.
                        Utilities.NativeUtils.NativeMethods.SetForegroundWindow(currentActiveWindow);
                    }
                }
            }
        }

        /// <summary>
        /// IM window closing event handler
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event argument</param>
        private void ConversationWindowClosing(object sender, CancelEventArgs e)
        {
            IImConversationWindow frontWindow = sender as IImConversationWindow;
            // The assertion only reports; a non-window sender still falls through to the null
            // check and is ignored.
            Utilities.Assertion.Assert(frontWindow != null, @"Unexpected sender type, expect IImConversationWindow");

            if (frontWindow != null)
            {
                // Confirmation is asked only when more than one conversation would end; a
                // single-tab window closes without a prompt.
                if (frontWindow.TotalConversationsInThisWindow() > 1)
                {
                    // Cancel is the inverse of the dialog result, so declining the prompt keeps
                    // the window and all its conversations open.
                    e.Cancel = !Utilities.PresenterBase.ShowDefaultMessageWindow(
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AlertBox.Title"),
                        ServiceLocator.Instance.Localization.GetString(
                            "Calranex.Uc.Clients.CcClient.Client.UI.Windows.CloseImSessionWindowWarning.WarningMessage"),
                        ServiceLocator.Instance.Localization.GetString(
                            "Calranex.Uc.Clients.CcClient.Client.UI.Windows.CloseImSessionWindowWarning.Info"),
                        null,
                        true,
                        frontWindow as Window);
                }

                // e.Cancel may already be true from another Closing handler, in which case nothing
                // is ended or removed.
                if (!e.Cancel)
                {
                    frontWindow.EndAllConversationsInThisWindow();
                    imConversationWindows.Remove(frontWindow);
                    // Clearing the shared-window field lets the next conversation of that kind
                    // create a fresh shared window instead of reusing a closed one.
                    if (sender == p2pChatConversationWindow)
                    {
                        this.p2pChatConversationWindow.Closing -= this.ConversationWindowClosing;
                        this.p2pChatConversationWindow = null;
                    }
                    else if (sender == groupChatConversationWindow)
                    {
                        this.groupChatConversationWindow.Closing -= this.ConversationWindowClosing;
                        this.groupChatConversationWindow = null;
                    }
                    else
                    {
                        // Stand-alone and popped-out windows only detach the handler; no field
                        // refers to them.
                        ConversationWindow window = sender as ConversationWindow;
                        if (window != null)
                        {
                            window.Closing -= this.ConversationWindowClosing;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pops out the specified conversation from its window and creates a new window with this
        /// conversation.
        /// This does not start a new conversation.
        /// </summary>
        /// <param name="conversation">The conversation</param>
        /// <param name="topWindowCoordinate">The top coordinate where the pop out conversation should be shown</param>
        /// <param name="leftWindowCoordinate">The left coordinate where the pop out conversation should be shown</param>
        public void PopOutConversation(Conversation conversation, double topWindowCoordinate, double leftWindowCoordinate)
        {
            // Nothing happens when no tracked window holds the conversation.
            ConversationWindow window = this.GetWindowFromConversation(conversation);
            if (window != null)
            {
                // The conversation is removed before the new window is built so it is never listed
                // in two windows at once.
                window.RemoveConversation(conversation);
                this.CreateStandAloneWindow(conversation, true, topWindowCoordinate, leftWindowCoordinate);
            }
        }

        /// <summary>
        /// Creates the specified chat conversation to the respective P2P or Group window.
        /// </summary>
        /// <param name="conversation">The conversation</param>
        public void PopInConversation(Conversation conversation)
        {
            // Pop-in either adopts the conversation's own window as the missing shared window or
            // moves the tab into the existing shared window.
            bool isGroupChat = ConversationHelper.IsGroupChat(conversation);
            ConversationWindow localWindow = this.GetWindowFromConversation(conversation);

            // With no shared group window, the current window simply becomes it; the conversation
            // stays where it is.
            if (isGroupChat && this.groupChatConversationWindow == null)
            {
                // use the conversation's window as the group chat window
                this.groupChatConversationWindow = localWindow;
                return;
            }

            if (!isGroupChat && this.p2pChatConversationWindow == null)
            {
                // use the conversation's window as the P2P window
                this.p2pChatConversationWindow = localWindow;
                return;
            }

            // The tab leaves its old window before BeginConversation adds it to the shared window;
            // the old window is not closed here even if it is left empty.
            localWindow.RemoveConversation(conversation);
            // BeginConversation may number the room name again and, with separate windows enabled,
            // would open another stand-alone window instead.
            this.BeginConversation(conversation);
        }

        /// <summary>
        /// Creates a new standalone window for the specified conversation
        /// </summary>
        /// <param name="conversation">The conversation</param>
        /// <param name="setPosition">Specifies whether position should be set</param>
        /// <param name="topWindowCoordinate">The top coordinate where the pop out conversation should be shown</param>
        /// <param name="leftWindowCoordinate">The left coordinate where the pop out conversation should be shown</param>
        private void CreateStandAloneWindow(
            Conversation conversation,
            bool setPosition,
            double topWindowCoordinate,
            double leftWindowCoordinate)
        {
            // create a new conversation window
            var window = new ConversationWindow();
            // Handler and list entry are set up as for shared windows so closing a stand-alone
            // window also ends its conversations and leaves the list.
            window.Closing += this.ConversationWindowClosing;
            window.AddNewConversation(conversation);
            imConversationWindows.Add(window);

            // set the left and top value of the new conversation window 
            // if the window needs to be positioned in a certain place or 
            // the position needs to be calculated based on the type of chat window
            if (setPosition)
            {
                // Explicit coordinates come from the pop-out drop point; PlaceOnScreen then keeps
                // the window visible on a screen.
                window.Top = topWindowCoordinate;
                window.Left = leftWindowCoordinate;
                Utilities.PresenterBase.PlaceOnScreen(window);
            }
            else if (ConversationHelper.IsGroupChat(conversation))
            {
                // The cascade helper is created lazily from this window's own size the first time
                // a window of this kind is placed.
                if (this.groupChatWindowCascadeHelper == null)
                {
                    this.CreateWindowCascadeHelper(window.Width, window.Height, true);
                }

                Point newPosition = this.groupChatWindowCascadeHelper.GetPosition();
                window.Left = newPosition.X;
                window.Top = newPosition.Y;
            }
            else
            {
                if (this.p2pChatWindowCascadeHelper == null)
                {
                    this.CreateWindowCascadeHelper(window.Width, window.Height, false);
                }

                Point newPosition = this.p2pChatWindowCascadeHelper.GetPosition();
                window.Left = newPosition.X;
                window.Top = newPosition.Y;
            }

            // DefaultSetting is cleared after positioning so the computed or given position is
            // what the window uses.
            window.DefaultSetting = null;
            window.Show();
        }

        /// <summary>
        /// Checks whether a tab can be popped in from the P2P window or the Group chat window
        /// </summary>
        /// <param name="conversation">The conversation that needs popping</param>
        /// <returns>Whether pop-in is an option</returns>
        public bool CanTabPopin(Conversation conversation)
        {
            // Pop-in has no target when every chat uses its own window.
            if (ServiceLocator.Instance.SettingsService.UseSeparateWindowsForChats)
            {
                return false;
            }

            bool canPopin = false;
            ConversationWindow conversationWindow = this.GetWindowFromConversation(conversation);
            Utilities.Assertion.Assert(conversationWindow != null, "Conversation window not found");
            
            if (ConversationHelper.IsGroupChat(conversation))
            {
                // A tab can pop in unless it already sits in the shared window of its kind; with
                // no shared window it can always pop in.
                canPopin = (this.groupChatConversationWindow == null) || !(this.groupChatConversationWindow == conversationWindow);
            }
            else
            {
                canPopin = (this.p2pChatConversationWindow == null) || !(this.p2pChatConversationWindow == conversationWindow);
            }

            return canPopin;
        }

        /// <summary>
        /// Check if the conversation can be tear out to a new window
        /// </summary>
        /// <param name="conversation">The conversation that needs popping</param>
        /// <returns>Whether tear out to a new window is an option</returns>
        public bool CanTearOutChat(Conversation conversation)
        {
            return ConversationHelper.IsGroupChat(conversation)
                       ? this.CanTearConversationFromWindow(this.groupChatConversationWindow, conversation)
                       : this.CanTearConversationFromWindow(this.p2pChatConversationWindow, conversation);
        }

        /// <summary>
        /// Determines whether a tab can tear out of a window
        /// </summary>
        /// <param name="window">The window</param>
        /// <param name="conversation">The conversation that needs popping</param>
        /// <returns>Whether tear out to a new window is an option</returns>
        private bool CanTearConversationFromWindow(ConversationWindow window, Conversation conversation)
        {
            // Tear-out is offered only from the shared window of the conversation's kind and only
            // when another tab would remain there.
            return window != null && window.ContainsConversation(conversation) && (window.TotalConversationsInThisWindow() > 1);
        }

        /// <summary>
        /// Retrieves the window instance identified by the conversation
        /// </summary>
        /// <param name="conversation">The conversation</param>
        /// <returns>The window instance</returns>
        public ConversationWindow GetWindowFromConversation(Conversation conversation)
        {
            bool conversationExists = false;
            IImConversationWindow conversationWindow = null;
            int i = 0; 
            // The loop stops at the first window containing the conversation; the result is null
            // when none does or that window is not a ConversationWindow.
            while (i < imConversationWindows.Count && !conversationExists)
            {
                IImConversationWindow localWindow = imConversationWindows[i];
                if (localWindow.ContainsConversation(conversation))
                {
                    conversationWindow = localWindow;
                    conversationExists = true;
                }

                i++;
            }
                                       
            return conversationWindow as ConversationWindow;
        }

        /// <summary>
        /// Bring window to front containing the specified conversation
        /// Do not switch tab
        /// </summary>
        /// <param name="conversation">The conversation</param>
        private void BringIMConversationWindowToFront(Conversation conversation)
        {
            if (conversation != null)
            {
                // The assertion only reports; a conversation unknown to the manager still goes on
                // to a window lookup.
                Utilities.Assertion.Assert(
                    ServicesClient.Instance.ConversationManager.Conversations.Contains(conversation),
                    "conversation is not in the dictionary");

                ConversationWindow window = this.GetWindowFromConversation(conversation);
                if (window != null)
                {
                    window.BringToFront();
                }
            }
        }

        /// <summary>
        /// Bring the window containing the specified conversation to front and switch to the corresponding tab
        /// </summary>
        /// <param name="conversation">The conversation</param>
        public void BringIMConversationToFront(Conversation conversation)
        {
            if (conversation != null)
            {
                this.BringIMConversationWindowToFront(conversation);
                // The window is looked up again after being raised; both lookups return the same
                // window for the same conversation.
                ConversationWindow window = this.GetWindowFromConversation(conversation);
                if (window != null)
                {
                    window.SetSelectedTab(conversation);
                }
            }
        }

        /// <summary>
        /// Close all the selected chat conversation, leaving out this conversation window
        /// </summary>
        /// <param name="conversation">selected chat conversation</param>
        public void CloseAllConversationsButThis(Conversation conversation)
        {
            ConversationWindow window = this.GetWindowFromConversation(conversation);
            // The window is not null-checked, so the conversation must be in a tracked window.
            window.EndAllConversationsInThisWindowButThis(conversation);
        }

        /// <summary>
        /// Determine whether CloseAllConversationsButThis function should be enabled or not
        /// </summary>
        /// <param name="conversation">selected chat conversation</param>
        /// <returns>Whether closeAllConversationsButThis can be done</returns>
        public bool CloseAllButThisEnabled(Conversation conversation)
        {
            ConversationWindow window = this.GetWindowFromConversation(conversation);
            // Enabled only when the window holds other conversations to close; the window must
            // exist.
            return (window.TotalConversationsInThisWindow() > 1);
        }
    }
}
