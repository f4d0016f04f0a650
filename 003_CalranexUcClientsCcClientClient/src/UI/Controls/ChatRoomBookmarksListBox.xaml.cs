using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class ChatRoomBookmarksListBox : UserControl
    {
        /// <summary>
        /// Two way mirror of the screen view model's SelectedBookmark. The change callback restyles
        /// the item containers.
        /// </summary>
        public static readonly DependencyProperty MirroredSelectedBookmarkProperty = 
            DependencyProperty.Register("MirroredSelectedBookmark", typeof(ChatRoomBookmark), typeof(ChatRoomBookmarksListBox), new PropertyMetadata(SelectedBookmarkChanged));

        public ChatRoomBookmarksListBox()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.DataContextChangedAction;
            this.Loaded += this.ChatRoomBookmarksListBoxLoaded;
        }

        private void ChatRoomBookmarksListBoxLoaded(object sender, RoutedEventArgs e)
        {
            // Both session end and application exit detach the delete handler. Loaded is unhooked
            // after the first run so these are added only once.
            ServiceLocator.Instance.SessionService.EndSessionStarted += this.EndSessionStarted;
            ServiceLocator.Instance.SessionService.ExitApplicationStarted += this.EndSessionStarted;
            this.Loaded -= this.ChatRoomBookmarksListBoxLoaded;
        }

        public ChatRoomBookmark MirroredSelectedBookmark
        {
            get { return (ChatRoomBookmark)this.GetValue(MirroredSelectedBookmarkProperty); }
            set { this.SetValue(MirroredSelectedBookmarkProperty, value); }
        }

        /// <summary>
        /// Called when the data context changes.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DataContextChangedAction(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null data context means the view model is being detached, so its listeners and the
            // selection binding are cleared on the old one.
            if (this.ContactsScreenViewModel == null)
            {
                // OldValue is dereferenced here, which assumes the data context was set before it
                // was cleared.
                if (e.OldValue.GetType() == typeof(ContactsScreenViewModel))
                {
                    ContactsScreenViewModel oldVm = (ContactsScreenViewModel)e.OldValue;
                    oldVm.RemoveChatRoomBookmarkListeners();

                    BindingOperations.ClearBinding(oldVm, ContactsScreenViewModel.SelectedBookmarkProperty);
                }

                return;
            }

            // The handler is added only once, so repeated data context changes do not make it run
            // twice per deletion.
            if (this.chatRoomDeletedNotification == null)
            {
                this.chatRoomDeletedNotification += this.ChatRoomDeletedHandler;
            }

            this.ContactsScreenViewModel.SetChatRoomDeletedNotification(this.chatRoomDeletedNotification);

            // The view model's SelectedBookmark is bound to this control, so selection can flow in
            // both directions.
            Binding myBinding = new Binding();
            myBinding.Source = this;
            myBinding.Path = new PropertyPath("MirroredSelectedBookmark");
            myBinding.Mode = BindingMode.TwoWay;

            ContactsScreenViewModel chatRoomsScreenViewModel = this.DataContext as ContactsScreenViewModel;
            Assertion.Assert(chatRoomsScreenViewModel != null, "The type of the viewmodel must be ContactsScreenViewModel.");
            BindingOperations.SetBinding(chatRoomsScreenViewModel, ContactsScreenViewModel.SelectedBookmarkProperty, myBinding);
        }

        /// <summary>
        /// Handlers notified when a chat room bookmark is deleted.
        /// </summary>
        private event Action<ChatRoomBookmark> chatRoomDeletedNotification;

        /// <summary>
        /// Gets the contacts screen view model.
        /// </summary>
        private ContactsScreenViewModel ContactsScreenViewModel
        {
            get
            {
                return (ContactsScreenViewModel)this.DataContext;
            }
        }

        /// <summary>
        /// Called when the context menu is opening.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChatRoomBookmarksList_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (this.ContactsScreenViewModel != null)
            {
                List<object> selectedItems = new List<object>();
                if (this.ContactsScreenViewModel.SelectedBookmark != null)
                {
                    selectedItems.Add(this.ContactsScreenViewModel.SelectedBookmark);
                }

                ServiceLocator.Instance.ContextMenuControlViewModel.SetSelectedItems(selectedItems);
                ServiceLocator.Instance.ContextMenuControlViewModel.Update(RightClickMenuContext.ChatRoomBookmark);
            }
        }

        /// <summary>
        /// Called when a key is pressed in the chat room list.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChatRoomListKeyDown(object sender, KeyEventArgs e)
        {
            if (this.ChatRoomBookmarksList != null)
            {
                ChatRoomBookmark selectedChatRoom = this.ChatRoomBookmarksList.SelectedItem as ChatRoomBookmark;

                if (selectedChatRoom != null)
                {
                    if (e.Key == Key.Delete)
                    {
                        // the remove chatroom triggers it's own normalization logic, which will also set the selection
                        this.ContactsScreenViewModel.RemoveSelectedChatRoom();
                    }
                    else if (e.Key == Key.Return && !e.IsRepeat)
                    {
                        this.ContactsScreenViewModel.JoinSelectedChatRoom();
                    }
                }
            }
        }

        /// <summary>
        /// Called when a chat room is double clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChatRoomBookmarksList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click always reports a click count above zero, so every double click joins
            // the selected room.
            if (e.ClickCount > 0)
            {
                this.ContactsScreenViewModel.JoinSelectedChatRoom();
            }
        }

        /// <summary>
        /// Selects the chat room bookmark.
        /// </summary>
        /// <param name="itemToSelect">
        /// The item to select.
        /// </param>
        private void SelectChatRoomBookmark(object itemToSelect)
        {
            if (itemToSelect != null)
            {
                // The container exists only when the item has been generated, so an item that is
                // not realized in the list is selected through the list itself.
                ListBoxItem itemContainerToSelect = this.ChatRoomBookmarksList.ItemContainerGenerator.ContainerFromItem(itemToSelect) as ListBoxItem;
                if (itemContainerToSelect == null)
                {
                    this.ChatRoomBookmarksList.SelectedItem = itemToSelect;
                    return;
                }

                itemContainerToSelect.IsSelected = true;

                // set focus to it
                itemContainerToSelect.BringIntoView();
                itemContainerToSelect.Focus();

                // set the tag
                itemContainerToSelect.Tag = "Selected";
            }
        }

        /// <summary>
        /// Called when the selection model changes.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChatRoomBookmarksList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.ContactsScreenViewModel != null)
            {
                // Runs only when there is a view model, because the mirrored value is bound to it.
                this.MirroredSelectedBookmark = this.ChatRoomBookmarksList.SelectedItem as ChatRoomBookmark;
            }
        }

        /// <summary>
        /// Make see threw TabTest, the tag is used to style with white lettering in blue background
        /// the chat room selected
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void SelectedBookmarkChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ChatRoomBookmarksListBox instance = sender as ChatRoomBookmarksListBox;
            Assertion.Assert(instance != null, "Sender must be of type ChatRoomBookmarksListBox");

            // set to selected
            ListBoxItem itemContainerToSelect = instance.ChatRoomBookmarksList.ItemContainerGenerator.ContainerFromItem(instance.ChatRoomBookmarksList.SelectedItem) as ListBoxItem;
            if (itemContainerToSelect != null)
            {
                itemContainerToSelect.Tag = "Selected";
            }

            // set old to not selected
            object oldValue = e.OldValue;
            if (oldValue != null)
            {
                // A container that is no longer generated is skipped, so its tag stays as it was.
                ListBoxItem itemContainerOld = (ListBoxItem)instance.ChatRoomBookmarksList.ItemContainerGenerator.ContainerFromItem(oldValue);
                if (itemContainerOld != null)
                {
                    itemContainerOld.Tag = "NotSelected";
                }
            }
        }

        /// <summary>
        /// Function to set the focus to the item that was clicked on. 
        /// Set the tag of Selected
        /// </summary>
        /// <param name="sender">
        /// The sender
        /// </param>
        /// <param name="e">
        /// Event args
        /// </param>
        private void ChatRoomsList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ListBox parent = this.ChatRoomBookmarksList;

            System.Windows.IInputElement obj = parent.InputHitTest(e.GetPosition(parent));

            // Walks up from the element that was hit until a ListBoxItem is found, stopping at the
            // ListBox or when the walk runs out of elements.
            while ((!(obj is ListBox)) && (obj != null))
            {
                if (obj is ListBoxItem) // Only gets called when click on the border of the item
                {
                    break;
                }

                FrameworkElement fe = obj as FrameworkElement;
                if (fe == null)
                {
                    break;
                }

                // walk up the tree a little, as they may have clicked on a portion of the list box item
                obj = (IInputElement)(fe.Parent ?? fe.TemplatedParent);
            }

            if (obj is ListBoxItem)
            {
                IInputElement item = obj;

                // Focusing the item raises GotFocus, which restores or sets the selection.
                item.Focus();
            }
        }

        /// <summary>
        /// Function to change the selection when got focus is fired
        /// </summary>
        /// <param name="sender">
        /// Sender making the call
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // if something is already selected, make it the selected item
            if (this.MirroredSelectedBookmark != null)
            {
                // Putting the mirrored bookmark back as the selection keeps the list and the view
                // model in step after focus is lost and regained.
                this.ChatRoomBookmarksList.SelectedItem = this.MirroredSelectedBookmark;
            }
            else
            {
                // Select the first bookmark if there are any bookmarks at least
                this.SelectFirstItem();
            }
        }

        public void SelectFirstItem()
        {
            ListBox parent = this.ChatRoomBookmarksList;

            // With no items, index 0 leaves the list without a selection.
            parent.SelectedIndex = 0;
        }

        private void ChatRoomDeletedHandler(ChatRoomBookmark chatroomBookmarkToDelete)
        {
            if (this.ContactsScreenViewModel.SelectedBookmark == chatroomBookmarkToDelete)
            {
                int curIdx = this.ChatRoomBookmarksList.SelectedIndex;
                // The next bookmark is chosen, or the previous one when the deleted bookmark is
                // last. With 3 items and index 2 this selects 1. With a single item it gives -1
                // and nothing is selected.
                int selectIdx = curIdx == (this.ChatRoomBookmarksList.Items.Count - 1) ? curIdx - 1 : curIdx + 1;

                if (selectIdx >= 0)
                {
                    this.SelectChatRoomBookmark(this.ChatRoomBookmarksList.Items[selectIdx]);
                }
            }
        }

        private void EndSessionStarted()
        {
            // The exit event subscription stays in place. Only the session end subscription and
            // the delete handler are removed.
            ServiceLocator.Instance.SessionService.EndSessionStarted -= this.EndSessionStarted;
            this.chatRoomDeletedNotification -= this.ChatRoomDeletedHandler;
        }
    }
}
