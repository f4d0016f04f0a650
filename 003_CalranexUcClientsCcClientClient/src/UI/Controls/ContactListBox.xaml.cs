/*
 * Code-behind for the contact list control: double-clicking a contact starts a conversation,
 * double-clicking a group header toggles it open or closed, Enter hands off to the view model, and
 * the context menu is loaded with the current selection. It also lets the user drag the selected
 * contacts or groups onto a contact box or group header to move them into that group. A press, a
 * move past the system drag distance and the drag itself are linked through isMouseDown, which is
 * cleared on release, on a double-click and when the drag starts. Drag-over events also scroll the
 * list when the pointer is near its top or bottom edge. That scrolling uses a ScrollViewer and a
 * Border found once on Loaded, and does nothing until both are found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;
using MouseUtils = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils.MouseUtils;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for ContactListBox.xaml
    /// </summary>
    public partial class ContactListBox : UserControl
    {
        /// <summary>
        /// Data format key under which the press position inside the dragged element travels
        /// alongside the contact data.
        /// </summary>
        private const string DragOffsetFormat = "DnD.DragOffset";

        // Speed control constants
        private const int minimumVerticalPositionDifferenceWhichTriggersScroll = 40;
        private const int numberOfSpeedRegions = 4;
        private const int scrollingDelayFactor = 4;

        /// <summary>
        /// The element that received the press; it also becomes the drag source.
        /// </summary>
        private UIElement draggedElt;
        /// <summary>
        /// Press position relative to draggedElt, used as the starting point for the drag-distance
        /// test.
        /// </summary>
        private Point dragStartPoint;
        private bool isMouseDown;
        /// <summary>
        /// Same position as dragStartPoint, but stored in the drag data under DragOffsetFormat.
        /// </summary>
        private Point offsetPoint;

        private ScrollViewer scrollViewer;
        private Border contactListBorder;

        /// <summary>
        /// Counts drag-over events in an edge band since the last scroll step, so ScrollOnDemand
        /// can scroll on only every Nth event.
        /// </summary>
        private int scrollingDelayer;


        public ContactListBox()
        {
            InitializeComponent();
            // The visual tree lookups need the template to be applied, so they wait for Loaded.
            this.Loaded += this.ContactListBox_Loaded;
        }

        private void ContactListBox_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unsubscribing makes the lookups run only once, even if the control is loaded again.
            this.Loaded -= this.ContactListBox_Loaded;
            // The first ScrollViewer inside the control does the scrolling; the nearest ancestor
            // Border is the frame whose height sets the scroll bands.
            this.scrollViewer = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ScrollViewer), this) as ScrollViewer;
            this.contactListBorder = VisualTreeNavigator.FindVisualAncestor(typeof(Border), this) as Border;
        }

        private void ContactBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only the second click of a double-click does anything here; single clicks are left
            // to selection and the drag handlers.
            if (e.ClickCount == 2)
            {
                // dismiss the Contact Card
                PresenterBase.CloseContactCardPopUp();

                // Queued on the dispatcher so the conversation starts after this click has
                // finished processing; sender must be a ContactBoxBase whose DataContext is a
                // Contact.
                this.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Threading.ThreadStart(() => { ConversationHelper.StartDefaultConversation((Contact)((ContactBoxBase)sender).DataContext); }));

                // If we get a DoubleClick, reset the mouse down variable to avoid StartDnD
                this.isMouseDown = false;
            }
        }

        private ContactsScreenViewModel ContactsScreenViewModel
        {
            // Returns null when there is no DataContext, and the cast throws if the DataContext is
            // some other type.
            get { return (ContactsScreenViewModel)this.DataContext; }
        }

        // Used to start a conversation or expand a group expander based on the enter key pressed
        private void ContactsListPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.ContactsScreenViewModel.StartConversationOrExpandGroup();
            }
        }

        private void ContactsListContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (this.ContactsScreenViewModel != null)
            {
                // The shared context menu view model gets the selection before the menu shows,
                // then rebuilds its entries for the Hub context.
                ServiceLocator.Instance.ContextMenuControlViewModel.SetSelectedItems(this.ContactsScreenViewModel.AllSelectedItemsCollection, this.ContactsScreenViewModel.SelectedContactCollection, this.ContactsScreenViewModel.SelectedSearchResults);
                ServiceLocator.Instance.ContextMenuControlViewModel.Update(RightClickMenuContext.Hub);
            }
        }

        private void GroupHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                FrameworkElement element = sender as FrameworkElement;
                if (element != null)
                {
                    ContactListItemViewModel groupViewModel = element.DataContext as ContactListItemViewModel;
                    // Flips the header's group between expanded and collapsed.
                    groupViewModel.IsGroupExpanded = !groupViewModel.IsGroupExpanded;
                }
            }
        }

        #region DnD From Contact List

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A preview (tunnelling) handler, so the press is recorded before child elements can
            // handle it.
            this.draggedElt = e.Source as UIElement;
            this.dragStartPoint = e.GetPosition(this.draggedElt);
            this.offsetPoint = e.GetPosition(this.draggedElt);
            this.isMouseDown = true;
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.isMouseDown = false;
        }

        private void OnPreviewMouseMoved(object sender, MouseEventArgs e)
        {
            // Both positions are relative to draggedElt, so the distance test compares points in
            // the same coordinates.
            if (this.isMouseDown && this.IsDragGesture(e.GetPosition(this.draggedElt)))
            {
                this.DragStarted(sender as UIElement);
            }
        }

        private bool IsDragGesture(Point point)
        {
            // Either axis alone is enough: with a threshold of 4, a move of 3 px across and 5 px
            // down starts a drag.
            bool horizontalMove = Math.Abs(point.X - this.dragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance;
            bool verticalMove = Math.Abs(point.Y - this.dragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance;
            return horizontalMove || verticalMove;
        }

        private void DragStarted(UIElement uiElt)
        {
            // Cleared first so mouse moves during the blocking DoDragDrop do not start a second
            // drag; with nothing selected the user must press again.
            this.isMouseDown = false;

            if (uiElt != null && this.ContactsScreenViewModel != null && this.ContactsScreenViewModel.AllSelectedItemsCollection.Count > 0)
            {
                // The payload is the view model's current selection, not the element under the
                // mouse.
                DataObject data = new DataObject(typeof(ContactDragDropData), this.ContactsScreenViewModel.GetDragDropDataWithSelectedContacts());

                if (data != null)
                {
                    data.SetData(DragOffsetFormat, this.offsetPoint);
                    // Blocks until the drop completes or is cancelled; draggedElt is released
                    // afterwards.
                    DragDrop.DoDragDrop(this.draggedElt, data, DragDropEffects.Move);
                }

                this.draggedElt = null;
            }
        }


        #endregion

        #region DnD Processing Moved Contacts

        // Checks the data object associated with the DnD is valid and contains data of a certain type
        private static bool IsValidDataObject(IDataObject obj)
        {
            bool dataObjectTest = false;

            if (obj != null)
            {
                // Only ContactDragDropData is accepted; any other dragged data gets no effect.
                dataObjectTest = obj.GetDataPresent(typeof(ContactDragDropData));
            }

            return dataObjectTest;
        }

        // When a contact or group is dragged and entered or dragged over a group name this allows...
        // the contact or group to be dragged over the group name making the group name the target of the drag
        private void ItemDraggedOverOrEnter(object sender, DragEventArgs e)
        {
            if (e != null && sender != null)
            {
                DragDropEffects dragDropEffects = DragDropEffects.None;

                // Scrolling runs on every drag-over, even for data this list will not accept.
                this.ScrollOnDemand();

                if (IsValidDataObject(e.Data))
                {
                    ContactGroup targetGroup = null;
                    // A contact box targets the group it sits in; a header TextBlock targets the
                    // group of its item view model.
                    if (sender is ContactBoxBase)
                    {
                        targetGroup = ((ContactBoxBase)sender).Group;
                    }
                    else if (sender is TextBlock)
                    {
                        targetGroup = ((ContactListItemViewModel)((TextBlock)sender).DataContext).Group;
                    }

                    if (targetGroup != null)
                    {
                        ContactDragDropData objectsBeingDragged = e.Data.GetData(typeof(ContactDragDropData)) as ContactDragDropData;
                        // Move is offered only when groups are not being dropped on a contact and
                        // the view model allows the move into that group; otherwise the effect
                        // stays None.
                        if (objectsBeingDragged != null && this.ContactsScreenViewModel != null && !DraggingGroupOntoContact(objectsBeingDragged, sender) && ContactsScreenViewModel.AllowItemsToBeMovedIntoGroup(objectsBeingDragged, targetGroup))
                        {
                            dragDropEffects = DragDropEffects.Move;
                        }
                    }
                }

                e.Effects = dragDropEffects;
                // Marked handled so outer elements do not overwrite the chosen effect.
                e.Handled = true;
            }
        }

        // Make sure that we are not dragging a group on top of a contact
        private static bool DraggingGroupOntoContact(ContactDragDropData objectsBeingDragged, object objectBeingDroppedOnto)
        {
            // Only contact boxes reject groups; a header TextBlock accepts them.
            if (objectBeingDroppedOnto is ContactBoxBase)
            {
                foreach (var obj in objectsBeingDragged.Items)
                {
                    if (obj is ContactGroup)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        // When a contact or group is dropped onto a group name this allows the contact or group to get added to the dropped on group
        private void ItemsDropped(object sender, DragEventArgs e)
        {
            if (e != null && sender != null && IsValidDataObject(e.Data))
            {
                ContactGroup targetGroup = null;
                // For any other sender type, targetGroup stays null and is still passed to
                // MoveItemsIntoGroup.
                if (sender is TextBlock)
                {
                    targetGroup = ((ContactListItemViewModel)((TextBlock)sender).DataContext).Group;
                }
                else if (sender is ContactBoxBase)
                {
                    targetGroup = ((ContactBoxBase)sender).Group;
                }

                ContactDragDropData items = e.Data.GetData(typeof(ContactDragDropData)) as ContactDragDropData;

                if (items != null && this.ContactsScreenViewModel != null)
                {
                    ContactsScreenViewModel.MoveItemsIntoGroup(items, targetGroup);
                }
            }
        }

        private void ScrollOnDemand()
        {
            if (this.scrollViewer == null || this.contactListBorder == null)
            {
                return;
            }

            // The global mouse position is converted into the border's coordinates, so Y is
            // measured from the top of the border.
            Point mousePosition = this.contactListBorder.PointFromScreen(MouseUtils.GetPosition());

            // With a border 500 high, Y=15 scrolls up and Y=470 scrolls down (470 > 500-40); Y=200
            // does nothing.
            bool scrollUp = mousePosition.Y < ContactListBox.minimumVerticalPositionDifferenceWhichTriggersScroll;
            bool scrollDown = mousePosition.Y > this.contactListBorder.ActualHeight - ContactListBox.minimumVerticalPositionDifferenceWhichTriggersScroll;

            if (scrollUp || scrollDown)
            {
                // This is needed to control the speed of the scroll, higher number means slower (because we scroll less frequently)
                ++this.scrollingDelayer;

                double differenceToBorder = scrollUp ? mousePosition.Y : this.contactListBorder.ActualHeight - mousePosition.Y;

                // The step interval grows with distance from the edge: Y=15 gives 1.5, which
                // becomes 1, so every event scrolls; Y=35 gives 3, so every third event scrolls.
                double scrollingSpeed = differenceToBorder / 10d;

                int slownessFactor = Math.Max(1, (int)scrollingSpeed);

                if ((this.scrollingDelayer % slownessFactor) == 0)
                {
                    // The counter restarts after each step, so the interval is counted again from
                    // zero.
                    this.scrollingDelayer = 0;

                    if (scrollUp)
                    {
                        // Scrolls by a single line per step.
                        this.scrollViewer.LineUp();
                    }
                    else
                    {
                        this.scrollViewer.LineDown();
                    }
                }
            }
        }



        #endregion
    }
}
