using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Main;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for ParticipantListControl.xaml
    /// </summary>
    public partial class ParticipantListControl : UserControl
    {
        /// <summary>
        /// Extra data format that carries the click offset inside the dragged element, set
        /// alongside the contact data.
        /// </summary>
        private const string DragOffsetFormat = "DnD.DragOffset";

        private bool initialized = false;
        private UIElement draggedElt;
        private Point dragStartPoint;        // The point where the mouse was originally clicked
        private bool isMouseDown;                  // Flag determining whether the left button has been pressed
        private Point offsetPoint;               // Point where the mouse was clicked on the object to be dragged

        public ParticipantListControl()
        {
            InitializeComponent();
        }

        public GroupChatControlViewModel GroupChatControlViewModel
        {
            get
            {
                return (GroupChatControlViewModel)this.DataContext;
            }
        }

        private void OnPreviewMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            // When the left mouse button is clicked, we need to keep track of 2 things:
            // - The point on the screen where the object was clicked
            // - The point on the object itself where the mouse was clicked
            // This is so that we can re-position the (object) correctly.
            draggedElt = e.Source as UIElement;
            // Both points are taken relative to the pressed element, so they hold the same value
            // when the button goes down.
            dragStartPoint = e.GetPosition(draggedElt);
            offsetPoint = e.GetPosition(draggedElt);
            isMouseDown = true;
        }

        private void OnPreviewMouseUp(Object sender, MouseButtonEventArgs e)
        {
            // When the mouse is no longer down, reset our state variables.
            isMouseDown = false;
        }

        private void OnPreviewMouseMoved(Object sender, MouseEventArgs e)
        {
            // While the mouse is being moved around (whether or not the button is down),
            // we need to ensure that we haven't inadvertently started a drag operation.
            if (isMouseDown && IsDragGesture(e.GetPosition(draggedElt)))
            {
                DragStarted(sender as UIElement);
            }
        }

        
        /// <summary>
        /// Compare the current mouse position against the original mouse position to determine if the mouse was dragged at least further than
        /// the minimum specified distance
        /// </summary>
        /// <param name="point">Origin point of the drag operation</param>
        /// <returns>If the mouse move distance exceeds the minimum distance, return true; otherwise, false</returns>
        private bool IsDragGesture(Point point)
        {
            // Calculate the distance between the mouse's origin and its current location.
            bool isHorizontalDrag = Math.Abs(point.X - dragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance;
            bool isVerticalDrag = Math.Abs(point.Y - dragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance;
            // Either axis crossing its own threshold is enough. For example, a 5 pixel horizontal
            // move with a 4 pixel threshold counts, even with no vertical movement.
            return (isHorizontalDrag || isVerticalDrag);
        }

        private void DragStarted(UIElement uiElt)
        {
            // The flag is cleared before the blocking DoDragDrop, so mouse moves during the drag
            // cannot start a second one.
            isMouseDown = false;
            if (uiElt != null && this.ParticipantListBox.SelectedItems.Count > 0)
            {
                List<object> contactList = new List<object>();
                // Participants without a contact are skipped. If none remain, no drag starts but
                // draggedElt is still cleared.
                foreach (Participant participant in ParticipantListBox.SelectedItems)
                {
                    if (participant != null && participant.Contact != null)
                    {
                        contactList.Add(participant.Contact);
                    }
                }

                if (contactList.Count > 0)
                {
                    DataObject dataObj = new DataObject(typeof(ContactDragDropData), new ContactDragDropData(contactList));
                    if (dataObj != null)
                    {
                        dataObj.SetData(DragOffsetFormat, this.offsetPoint);
                        // DoDragDrop returns only after a drop or cancel, so draggedElt is cleared
                        // once the drag has ended.
                        DragDrop.DoDragDrop(draggedElt, dataObj, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                }

                draggedElt = null;                
            }
        }

        #region private methods
        private bool IsValidDataObject(IDataObject dataObj)
        {
            bool returnVal = false;
            // The drop is accepted only when the conversation can take new participants and the
            // data carries ContactDragDropData that the helper accepts.
            if (dataObj != null && this.GroupChatControlViewModel != null && this.GroupChatControlViewModel.Conversation 
                    != null && ConversationHelper.CanAddParticipantsToImConversation(this.GroupChatControlViewModel.Conversation) 
                    && dataObj.GetDataPresent(typeof(ContactDragDropData)))
            {
                ContactDragDropData contactDragDropdata = dataObj.GetData(typeof(ContactDragDropData)) as ContactDragDropData;
                if (ConversationHelper.CanDragItemsToConversation(contactDragDropdata))
                {
                     returnVal = true;
                }
            }
                       
            return returnVal;
        }

        private void Participants_DragOver(object sender, DragEventArgs e)
        {
            if (e != null && sender != null)
            {
                DragDropEffects effects = DragDropEffects.None;
                if (IsValidDataObject(e.Data))
                {
                    ContactDragDropData dragData = e.Data.GetData(typeof(ContactDragDropData)) as ContactDragDropData;
                    if (dragData != null && this.GroupChatControlViewModel.CheckDragAndDropContext(dragData))
                    {
                        effects = DragDropEffects.Copy | DragDropEffects.Move;
                    }
                }
                // Effects default to None, which shows the no-drop cursor. Handled stops further
                // DragOver processing of this event.
                e.Effects = effects;
                e.Handled = true;
            }
        }

        private void Participants_Drop(object sender, DragEventArgs e)
        {
            // Validity is checked again on drop, because the conversation's state can change
            // during the drag.
            if (e != null && sender != null && IsValidDataObject(e.Data))
            {
                ContactDragDropData dragData = e.Data.GetData(typeof(ContactDragDropData)) as ContactDragDropData;
                if (dragData != null && this.GroupChatControlViewModel != null)
                {
                    this.GroupChatControlViewModel.AddParticipantsFromDragAndDrop(dragData);
                }
            }
        }

        private void ParticipantListBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Set the selected items in the context menu control.
            ServiceLocator.Instance.ContextMenuControlViewModel.SetSelectedItems(ParticipantListBox.SelectedItems);            
            // The menu entries depend on whether the room is persistent and whether participants
            // may be removed.
            ServiceLocator.Instance.ContextMenuControlViewModel.Update(RightClickMenuContext.GroupChat, this.GroupChatControlViewModel.Conversation.Config.IMConfig.PersistRoom,
                this.GroupChatControlViewModel.Conversation.Capabilities.RemoveParticipants);
        }

        private void ParticipantListBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.StartDefaultConversationWithSelectedParticipants();
            }
            else if (e.Key == Key.Delete)
            {
                // Delete removes participants only in a persistent room that allows removal.
                if (this.GroupChatControlViewModel != null 
                    && this.GroupChatControlViewModel.Conversation.Config.IMConfig.PersistRoom 
                    && this.GroupChatControlViewModel.Conversation.Capabilities.RemoveParticipants)
                {
                    List<Participant> participants = GetSelectedParticipants();
                    foreach (Participant participant in participants)
                    {
                        // The local user and participants without a contact are never removed.
                        if (participant.Contact != null && participant.Contact != ServicesClient.Instance.ClientUser)
                        {
                            participant.Remove();
                        }
                    }
                }
            }
        }

        private void ParticipantListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any double-click event qualifies; the check only requires a click count above zero.
            if (e.ClickCount > 0)
            {
                this.StartDefaultConversationWithSelectedParticipants();
            }
        }

        private void StartDefaultConversationWithSelectedParticipants()
        {
            List<Participant> participants = this.GetSelectedParticipants();
            // Nothing is started when no participant is selected.
            if (participants.Count > 0)
            {
                ConversationHelper.StartIMConversation(participants.ToArray());
            }
        }

        /// <summary>
        /// Null entries in the selection are dropped; the result can be empty but is never null.
        /// </summary>
        private List<Participant> GetSelectedParticipants()
        {
            List<Participant> participants = new List<Participant>();
            if (ParticipantListBox.SelectedItems.Count > 0)
            {
                foreach (Participant participant in ParticipantListBox.SelectedItems)
                {
                    if (participant != null)
                    {
                        participants.Add(participant);
                    }
                }
            }
            return participants;
        }

        private void ParticipantListControl_loaded(object sender, RoutedEventArgs e)
        {
            // This control could be used in both group chat conversation and a group chat creation or add
            // (see ConversationsListControl.SetTabContentToConversation() and StartGroupChatWithTheSelectedParticipants())
            // For group chat creation or add case, there are no tab items at all
            if (!initialized)
            {
                ConversationWindow.AddTabClosingListenerIfConversationWindow(this, this.OnTabClosing);

                initialized = true;
            }
            
        }

        private void OnTabClosing(Conversation obj)
        {
            Conversation conversation = null;
            if (this.GroupChatControlViewModel != null)
            {
                conversation = this.GroupChatControlViewModel.Conversation;
            }

            // The handler reacts only when the tab for this control's conversation closes. It then
            // detaches itself and the view model's participant collection listener.
            if (conversation == obj)
            {
                ConversationWindow.RemoveTabClosingListenerIfConversationWindow(this, this.OnTabClosing);
                this.GroupChatControlViewModel.UnregisterForParticipantCollectionChanged();
            }
        }

        /// <summary>
        /// Called when the room name entry text box has been loaded.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e">Event arguments.</param>
        private void RoomNameEntryTextBoxLoaded(object sender, RoutedEventArgs e)
        {
            // The room name box takes keyboard focus as soon as it loads, so typing can begin at
            // once.
            Keyboard.Focus(RoomNameEntry);
        }

        #endregion
    }
}
