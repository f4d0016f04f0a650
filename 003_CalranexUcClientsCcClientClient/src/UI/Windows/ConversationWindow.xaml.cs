using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using ConversationControl = Calranex.Uc.Clients.CcClient.Client.UI.Controls.ConversationControl;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Interaction logic for ConversationWindow
    /// </summary>
    public partial class ConversationWindow : CustomWindow, IImConversationWindow
    {
        /// <summary>
        /// The dependency property for tab Items
        /// </summary>
        public static readonly DependencyProperty TabItemsProperty =
            DependencyProperty.Register("TabItems", typeof(ObservableCollection<TabItem>), typeof(ConversationWindow));

        /// <summary>
        /// The dependency property for selected tab item
        /// </summary>
        public static readonly DependencyProperty SelectedTabItemProperty =
            DependencyProperty.Register("SelectedTabItem", typeof(TabItem), typeof(ConversationWindow),
            new PropertyMetadata(SelectedTabItemChanged));

        /// <summary>
        /// The dependency property for selected tab conversations
        /// </summary>
        public static readonly DependencyProperty ConversationsProperty =
            DependencyProperty.Register("Conversations", typeof(ObservableCollection<Conversation>), typeof(ConversationWindow));

        /// <summary>
        /// The dependency property for selected conversation
        /// </summary>
        public static readonly DependencyProperty SelectedConversationProperty =
            DependencyProperty.Register("SelectedConversation", typeof(Conversation), typeof(ConversationWindow),
            new PropertyMetadata(SelectedConversationChanged));

        /// <summary>
        /// contains the conversations - allows you to find which TabItem contains a given conversation
        /// </summary>
        private readonly Dictionary<Conversation, TabItem> tabs = new Dictionary<Conversation, TabItem>();

        /// <summary>
        /// Used to tell subscribers of this class that a ConversationTab is closing
        /// </summary>
        private Action<Conversation> conversationTabClosing;

        /// <summary>
        /// track the current tab, if it is a conversation tab
        /// </summary>
        private TabItem conversationTabItem;

        /// <summary>
        /// Indicate whether or not the conversation window is group chat window
        /// </summary>
        private bool isGroupChatWindow;

        /// <summary>
        /// Creates a new instance of the <see cref="ConversationWindow"/> class
        /// </summary>
        public ConversationWindow()
        {
            // Both collections are created before InitializeComponent so the XAML bindings to
            // TabItems find a collection rather than null when they are first evaluated.
            this.Conversations = new ObservableCollection<Conversation>();
            this.TabItems = new ObservableCollection<TabItem>();

            this.InitializeComponent();
        }

        /// <summary>
        /// Event handler called when ConversationTabClosing
        /// </summary>
        private event Action<Conversation> ConversationTabClosing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.conversationTabClosing += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.conversationTabClosing -= value;
            }
        }

        /// <summary>
        /// Gets or sets the tab items to show in the conversation window, should never be set in code
        /// </summary>
        /// <value>a list of tab items, each tab item is for a different person - thus allows you to have the same window up, and swap convos by clicking tabs</value>
        public ObservableCollection<TabItem> TabItems
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
            get
            {
                return (ObservableCollection<TabItem>)this.GetValue(TabItemsProperty);
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
            set
            {
                this.SetValue(TabItemsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected tab item in the conversation window
        /// </summary>
        /// <value>the conversation tab item that is currently selected</value>
        public TabItem SelectedTabItem
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
            get
            {
                return (TabItem)this.GetValue(SelectedTabItemProperty);
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
            set
            {
                this.SetValue(SelectedTabItemProperty, value);
            }
        }

        /// <summary>
        /// Gets the conversations in this window (should only be set via AddConversation)
        /// </summary>
        /// <value>all conversations in this window</value>
        public ObservableCollection<Conversation> Conversations
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
            get
            {
                return (ObservableCollection<Conversation>)this.GetValue(ConversationsProperty);
            }

            private set
            {
                this.SetValue(ConversationsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected conversation in the conversation window
        /// </summary>
        /// <value>the conversation currently selected in this window</value>
        public Conversation SelectedConversation
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
            get
            {
                return (Conversation)this.GetValue(SelectedConversationProperty);
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
            set
            {
                this.SetValue(SelectedConversationProperty, value);
            }
        }

        /// <summary>
        /// Invoked when the SelectedTabItem is changed
        /// </summary>
        /// <param name="obj">unique id for this dependency property</param>
        /// <param name="args">contains information about change to dependency property</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private static void SelectedTabItemChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // SelectedTabItem and SelectedConversation update each other through these two
            // callbacks. The dependency property system raises no change when the value is equal,
            // so the round trip stops after one pass.
            var window = (ConversationWindow)obj;

            // A null selection, for example when the last tab is removed, is not passed on, so
            // SelectedConversation keeps its previous value.
            if (args.NewValue != null && args.NewValue != DependencyProperty.UnsetValue)
            {
                // Every tab's DataContext is expected to be a ConversationControlViewModel, or a
                // type derived from it, as AddNewConversation sets; any other DataContext makes
                // this cast throw.
                window.SelectedConversation = ((ConversationControlViewModel)((TabItem)args.NewValue).DataContext).Conversation;
            }
        }

        /// <summary>
        /// Invoked when the SelectedConverstion is changed
        /// </summary>
        /// <param name="obj">unique id for this dependency property</param>
        /// <param name="args">contains information about change to dependency property</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private static void SelectedConversationChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var window = (ConversationWindow)obj;

            if (args.NewValue != null && args.NewValue != DependencyProperty.UnsetValue)
            {
                // This throws KeyNotFoundException if the conversation has no tab in this window,
                // so SelectedConversation should only be set to conversations already added.
                window.SelectedTabItem = window.GetConversationControl((Conversation)args.NewValue);
            }
        }

        /// <summary>
        /// Adds a new conversation to the window
        /// </summary>
        /// <param name="conversation"> the conversation to add</param>
        public void AddNewConversation(Conversation conversation)
        {
            // The conversation is added to the bound collection before its tab exists; the tab is
            // created and registered in the lines below.
            this.Conversations.Add(conversation);

            var newTabItem = new TabItem();

            // Check whether or not the conversation is group chat
            if (conversation.Config.IMConfig != null && conversation.Config.IMConfig.GroupChat)
            {
                // Once a group chat is added the window stays flagged as a group chat window,
                // which changes the key returned by GetWindowClassKey and therefore the settings
                // loaded on the next line.
                this.isGroupChatWindow = true;

                // Must run after isGroupChatWindow is set, because GetWindowClassKey picks the
                // group chat key only from that flag.
                this.DefaultSetting = Utilities.UserControlSettingsManager.GetControlSettings(this.GetWindowClassKey());

                this.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.Common.WpfResourceLibrary.Selnetia.Styles.Windows.UCClient.GroupChatIMMultiConversationWindow");

                newTabItem.DataContext = new GroupChatControlViewModel(conversation);
                newTabItem.Header = new GroupChatConversationTabHeader();
                newTabItem.Content = new GroupChatConversationControl();
            }
            else
            {
                newTabItem.DataContext = new ConversationControlViewModel(conversation);
                newTabItem.Header = new ConversationTabHeader();
                newTabItem.Content = new ConversationControl();
            }

            ((ConversationControlViewModel)newTabItem.DataContext).ListenForNewMessages();

            this.TabItems.Add(newTabItem);
            // The index is read back after adding so that selection uses the tab's actual position
            // in the collection the TabControl is bound to.
            int addedTabIndex = this.TabItems.IndexOf(newTabItem);

            // The dictionary is the lookup used for selection, removal and the read-status pass,
            // so a conversation counts as being in this window only after this line.
            this.tabs[conversation] = newTabItem;

            // if this new conversation was initiated by the local user, we should show it immediately:
            if (newTabItem.DataContext is GroupChatControlViewModel || conversation.LocalParticipant.IsInitiator)
            {
                // Group chats and conversations the local user started are brought to the front at
                // once; incoming one-to-one conversations are added without taking the selection.
                this.ConversationTabControl.SelectedIndex = addedTabIndex;
            }

            // The read-status subscription is added per conversation and must be matched by
            // StopListeningForChangesToConversationReadStatus on removal, or the descriptor keeps
            // calling back into this window.
            this.ListenForChangesToConversationReadStatus(conversation);
            // Recomputed straight away so the new tab gets its Read or Unread tag without waiting
            // for a status change.
            this.SetMessageIconBasedOnConversationReadStatus();
        }

        /// <summary>
        /// Gets conversation window class key
        /// </summary>
        /// <returns>conversation window class key</returns>
        public override string GetWindowClassKey()
        {
            // Group chat windows use their own class key so their settings and style are kept
            // apart from one-to-one windows.
            if (this.isGroupChatWindow)
            {
                return "Calranex.Uc.Clients.CcClient.Client.UI.Windows.GroupChatConversationWindow";
            }

            return base.GetWindowClassKey();
        }

        /// <summary>
        /// Adds the specified listener as a Conversation Tab closing listener, if the window is actually a conversation window
        /// </summary>
        /// <param name="control">to use to find out if the window is a ConversationWindow</param>
        /// <param name="listener">the thing that should receive notifications about events</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public static void AddTabClosingListenerIfConversationWindow(Control control, Action<Conversation> listener)
        {
            var window = GetParentConversationWindow(control);

            if (window == null)
            {
                return;
            }

            // Subscribes straight to the backing field; controls that are not hosted in a
            // ConversationWindow are ignored without error.
            window.conversationTabClosing += listener;
        }

        /// <summary>
        /// Removes the specified listener as a Conversation Tab closing listener, if the window is actually a conversation window
        /// </summary>
        /// <param name="control">to use to find out if the window is a ConversationWindow</param>
        /// <param name="listener">the thing that should receive notifications about events</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public static void RemoveTabClosingListenerIfConversationWindow(Control control, Action<Conversation> listener)
        {
            var window = GetParentConversationWindow(control);

            if (window == null)
            {
                return;
            }

            window.conversationTabClosing -= listener;
        }

        /// <summary>
        /// Gets the conversation window that is the parent of this control
        /// </summary>
        /// <param name="control">inside the conversation window we're looking for</param>
        /// <returns>reference to the parent conversation window, or null if the window is not a conversation window</returns>
        private static ConversationWindow GetParentConversationWindow(Control control)
        {
            // Returns null when the control is not yet in a window or the window is of another
            // type.
            return Window.GetWindow(control) as ConversationWindow;
        }

        /// <summary>
        /// used to listen for changes to a message/conversation read status
        /// </summary>
        /// <param name="conversation">the conversation to hook up to listen for read-status changes</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private void ListenForChangesToConversationReadStatus(Conversation conversation)
        {
            var conversationPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(
                Conversation.ReadProperty,
                typeof(Conversation));

            // DependencyPropertyDescriptor.AddValueChanged holds a reference to this handler, and
            // so to this window, until RemoveValueChanged is called with the same conversation.
            conversationPropertyDescriptor.AddValueChanged(conversation, this.HandleChangeInConversationReadStatus);
        }

        /// <summary>
        /// used to stop listening for changes to a message/conversation read status
        /// </summary>
        /// <param name="conversation">the conversation to hook up to listen for read-status changes</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private void StopListeningForChangesToConversationReadStatus(Conversation conversation)
        {
            var conversationPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(
                Conversation.ReadProperty,
                typeof(Conversation));

            conversationPropertyDescriptor.RemoveValueChanged(conversation, this.HandleChangeInConversationReadStatus);
        }

        /// <summary>
        /// called when a conversation read status has changed
        /// </summary>
        /// <param name="sender">the object we're listening for changes on</param>
        /// <param name="e">standard event args - nothing will be in here</param>
        private void HandleChangeInConversationReadStatus(object sender, EventArgs e)
        {
            this.SetMessageIconBasedOnConversationReadStatus();
        }

        /// <summary>
        /// does the work of iterating through the conversations and choosing which icon to show
        /// </summary>
        private void SetMessageIconBasedOnConversationReadStatus()
        {
            var anyUnread = false;

            foreach (var conversation in this.tabs.Keys)
            {
                // The field is overwritten on each pass, so after the loop it holds the last tab
                // visited in dictionary order, not the selected one.
                this.conversationTabItem = this.tabs[conversation];

                if (!conversation.Read)
                {
                    this.conversationTabItem.Tag = "Unread";
                    anyUnread = true;
                }
                else
                {
                    this.conversationTabItem.Tag = "Read";
                }
            }

            // The TabControl's Tag sums up the window: Unread if at least one conversation is
            // unread. With no conversations it is Read.
            this.ConversationTabControl.Tag = anyUnread ? "Unread" : "Read";
        }

        #region IImConversationWindow Members

        /// <summary>
        /// Checks if this conversation window contains a given conversation
        /// </summary>
        /// <param name="conversation">conversation which we want to know about (if it is in this window or not)</param>
        /// <returns>true if the conversation is in this window, false otherwise</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public bool ContainsConversation(Conversation conversation)
        {
            return this.tabs.ContainsKey(conversation);
        }

        /// <summary>
        /// Gets a conversation control - the TabItem that the user sees, holding the convo control
        /// </summary>
        /// <param name="conversation">which conversation we are retrieving</param>
        /// <returns>the tab item that holds the conversation</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public TabItem GetConversationControl(Conversation conversation)
        {
            return this.tabs[conversation];
        }

        /// <summary>
        /// End the conversation when user click ctrl+w or escape
        /// </summary>
        /// <param name="sender">the tab item</param>
        /// <param name="e">the standard event args</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private void HandlePreviewKeyUpEvent(object sender, KeyEventArgs e)
        {
            // Escape, or Ctrl+W with no other modifier, ends the selected conversation; the tab is
            // not removed here but by whatever reacts to the conversation ending.
            if ((e.Key == Key.Escape) || (e.Key == Key.W && Keyboard.Modifiers == ModifierKeys.Control))
            {
                if (this.SelectedConversation != null)
                {
                    this.SelectedConversation.End();
                }
            }
        }

        /// <summary>
        /// Removes a conversation control - it does this by closing the tab holding the convo control
        /// </summary>
        /// <param name="conversation">the conversation to remove</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public void RemoveConversation(Conversation conversation)
        {
            this.RemoveConversationAndClose(conversation, true, false);
        }
        #endregion

        /// <summary>
        /// Removes a conversation control and closes the tab
        /// </summary>
        /// <param name="conversation">conversation that we want to remove</param>
        /// <param name="close">if the window should close</param>
        /// <param name="isClosingAllTabs">is this meant for all tabs</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private void RemoveConversationAndClose(Conversation conversation, bool close, bool isClosingAllTabs)
        {
            // Removing a conversation that is not in this window changes nothing, but the window
            // can still close below if it is already empty.
            if (this.tabs.ContainsKey(conversation))
            {
                // Need to notify conversation window that closing tab
                if (this.conversationTabClosing != null)
                {
                    this.conversationTabClosing(conversation);
                }

                this.Conversations.Remove(conversation);

                var item = this.tabs[conversation];
                ((ConversationControlViewModel)item.DataContext).StopListeningForNewMessages();

                int index = this.TabItems.IndexOf(item);
                // The tab is removed by index; the dictionary entry is removed afterwards, and
                // once the last one is gone the count check below can close the window.
                this.TabItems.RemoveAt(index);

                this.tabs.Remove(conversation);

                this.StopListeningForChangesToConversationReadStatus(conversation);

                // individual conversation contains quite amount of memory,
                // clean up right away if only close one conversation
                if (!isClosingAllTabs)
                {
                    GC.Collect();
                }
            }

            // Only callers that pass close = true close the window when it is empty; the bulk-end
            // methods pass false and leave the window open.
            if (close && this.tabs.Count == 0)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Ends all conversations in this window
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public void EndAllConversationsInThisWindow()
        {
            // must make a copy because ending a conversation mutates the conversations collection in this window
            var conversations = new List<Conversation>(this.tabs.Keys);

            // Each conversation is ended before its tab is removed, so it is no longer in the
            // dictionary when RemoveConversationAndClose runs.
            foreach (var conversation in conversations)
            {
                conversation.End();
                this.RemoveConversationAndClose(conversation, false, true);
            }

            // conversations collection can contain quite amount of memory,
            // clean up after ending all conversations
            GC.Collect();
        }

        /// <summary>
        /// Ends all conversations in this window except the given one
        /// </summary>
        /// <param name="thisConversation">the conversation to keep</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public void EndAllConversationsInThisWindowButThis(Conversation thisConversation)
        {
            // must make a copy because ending a conversation mutates the conversations collection in this window
            var conversations = new List<Conversation>(this.tabs.Keys);

            foreach (var conversation in conversations)
            {
                // The kept conversation is matched with Equals, the same comparison the dictionary
                // uses by default.
                if (!conversation.Equals(thisConversation))
                {
                    conversation.End();
                    // isClosingAllTabs is false here, so each removal also runs its own collection
                    // in addition to the one after the loop.
                    this.RemoveConversationAndClose(conversation, false, false);
                }
            }

            // conversations collection can contain quite amount of memory,
            // clean up after ending all conversations
            GC.Collect();
        }

        /// <summary>
        /// Gets the number of conversations in this window
        /// </summary>
        /// <returns>returns the total number of conversations this window has</returns>
        public int TotalConversationsInThisWindow()
        {
            return this.tabs.Keys.Count;
        }

        /// <summary>
        /// Sets the selected tab to be the one who contains the same conversation instance as the argument
        /// </summary>
        /// <param name="conversation">the instance being used to identify the tab item - should be the same instance of the data object you expect to be contained in the TabItem</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        public void SetSelectedTab(Conversation conversation)
        {
            if (conversation != null)
            {
                // Only an assertion guards this; in a build where it does nothing, a missing
                // conversation still throws on the dictionary lookup.
                Utilities.Assertion.Assert(this.tabs.ContainsKey(conversation), "conversation is not in the dictionary");
                // Uses the tab's index among the TabControl's items, which are the TabItems
                // collection.
                this.ConversationTabControl.SelectedIndex = this.ConversationTabControl.Items.IndexOf(this.tabs[conversation]);
            }
        }

        /// <summary>
        /// Event handler for the conversation tab selection changed event
        /// </summary>
        /// <param name="sender">the conversation tab control</param>
        /// <param name="e">standard event args</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private void ConversationTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside the tab content; only changes
            // raised by the TabControl itself are handled.
            if (e.OriginalSource is TabControl)
            {
                this.ScrollToSelectedTab();

                var selectedControl = this.ConversationTabControl.SelectedContent as IChatConversationControl;

                if (selectedControl != null)
                {
                    selectedControl.ProcessConversationSelected();
                }
            }
        }

        /// <summary>
        /// Scrolls to the selected conversation tab
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private void ScrollToSelectedTab()
        {
            // SelectedIndex is -1 when nothing is selected, in which case nothing is scrolled.
            if (this.ConversationTabControl.SelectedIndex >= 0)
            {
                var scrollViewer = this.GetScrollViewer();
                if (scrollViewer != null)
                {
                    if (this.ConversationTabControl.TabStripPlacement == Dock.Bottom || this.ConversationTabControl.TabStripPlacement == Dock.Top)
                    {
                        // The selected index is passed as the offset, which matches the tab's
                        // position when the header ScrollViewer scrolls by item rather than by
                        // pixels.
                        scrollViewer.ScrollToHorizontalOffset(this.ConversationTabControl.SelectedIndex);
                    }
                    else
                    {
                        scrollViewer.ScrollToVerticalOffset(this.ConversationTabControl.SelectedIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ScrollViewer of the ConversationTabControl
        /// </summary>
        /// <returns>The ScrollViewer of the ConversationTabControl</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Approved Suppression")]
        private ScrollViewer GetScrollViewer()
        {
            // Finds the ScrollViewer named HeaderScrollViewer in the TabControl template; returns
            // null if the template has none.
            var scrollViewer = VisualTreeNavigator.FindVisualTreeDecendent(typeof(ScrollViewer), "HeaderScrollViewer", this.ConversationTabControl) as ScrollViewer;

            return scrollViewer;
        }

        /// <summary>
        /// Updates the tab scroll position when the window size changes
        /// </summary>
        /// <param name="sender">parameter not needed</param>
        /// <param name="e">parameter not needed</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Common convention")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Common convention")]
        private void ClientConversationWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A resize can move the selected tab out of view in the header strip, so scrolling is
            // done again.
            this.ScrollToSelectedTab();
        }

        /// <summary>
        /// Updates the tab scroll position when the window state changes
        /// </summary>
        /// <param name="sender">parameter not needed</param>
        /// <param name="e">parameter not needed</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Common convention")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Common convention")]
        private void ClientConversationWindow_StateChanged(object sender, EventArgs e)
        {
            this.ScrollToSelectedTab();
        }
    }
}
