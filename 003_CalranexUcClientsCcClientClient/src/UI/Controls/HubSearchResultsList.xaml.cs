/*
 * Specialises the multi-select contact list for search results: dragging selected results starts a
 * contact drag-and-drop, double-clicking a result starts a conversation with it, Return acts on
 * the selection, and opening the context menu hands the selection to the shared context-menu view
 * model. DisplaySearchResults decides after a search whether to select the first result or clear
 * selections, depending on whether the search term is a phone number.
 */
using System.Threading;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Markup;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {
    /// <summary>
    /// An expanded multi-select list box self aware of PreviewMouseLeftDown events.
    /// </summary>
    public partial class HubSearchResultsList : MultiSelectContactList {

        #region Constructors

        /// <summary>
        /// HubSearchResultsList Constructor.
        /// </summary>
        public HubSearchResultsList() {
            this.InitializeComponent ();
        }

        #endregion Constructors

        #region Drag & Drop Event Handlers

        /// <summary>
        /// Called when any mouse move across the control.
        /// </summary>
        private void MouseMoveMethod ( object sender, MouseEventArgs e ) {
            // Dragging on the scrollbar should scroll rather than drag contacts, so a ScrollBar
            // found in this control's visual tree is checked for the mouse before any drag starts.
            FrameworkElement vsb = VisualTreeNavigator.FindVisualTreeDecendentOfType ( typeof(ScrollBar), this );
            if ( vsb.IsMouseOver == false && e.LeftButton == MouseButtonState.Pressed && ( (SearchViewModel)DataContext ).SelectedSearchResults.Count > 0 ) {
                // Wraps the selected contacts under the ContactDragDropData type key so drop
                // targets can ask for that format; DoDragDrop blocks until the drop ends and
                // allows either move or copy.
                DataObject data = new DataObject ( typeof (ContactDragDropData), ViewModel.GetDragDropDataWithSelectedContacts () );

                DragDrop.DoDragDrop ( this, data, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        #endregion Drag & Drop Event Handlers

        #region Events

        /// <summary>
        /// Handle mouse left click double clicks by starting the default conversation.
        /// </summary>
        /// <param name="sender">
        ///   Event sender.
        /// </param>
        /// <param name="e">
        ///   Event arguments.
        /// </param>
        private void SearchContactBox_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e ) {
            if ( e.ClickCount == 2 ) {

                // Queued on the dispatcher instead of called inline, so the conversation starts
                // after the current mouse event has finished; the clicked box's DataContext must
                // be a Contact or the cast throws.
                this.Dispatcher.BeginInvoke ( DispatcherPriority.Normal, new ThreadStart ( () => ConversationHelper.StartDefaultConversation ( (Contact)((ContactBoxBase)sender).DataContext ) ) );
            }
        }

        #endregion Events

        /// <summary>
        /// Casts DataContext on every read: a null DataContext gives null, and a DataContext of any
        /// other type throws InvalidCastException.
        /// </summary>
        private ContactsScreenViewModel ViewModel {
            get {
                return (ContactsScreenViewModel)this.DataContext;
            }
        }

        private void SearchContactBox_PreviewKeyDown ( object sender, KeyEventArgs e ) {
            // allow keyboard selection in search results

            if ( e.Key == Key.Return && this.LocalSelectedItems.Count > 0) {
                this.ViewModel.SearchResultListEnter ();
            }
        }

        public void DisplaySearchResults () {

            bool isPhoneNumber = SearchViewModel.IsStringPhoneNumber ( this.ViewModel.SearchTerm );

            // A non-phone term with no local selection selects the first result; a phone-number
            // term clears any existing selection; a non-phone term with an existing selection, or
            // a phone term with none, changes nothing.
            if ( isPhoneNumber == false && this.LocalSelectedItems.Count == 0 ) {
                this.DisplaySearchResultsAndSelectFirstItem ();
            } else {
                if ( isPhoneNumber && this.AllSelectedItems.Count > 0 ) {
                    this.ClearAllSelections ();
                }
            }
        }

        private void DisplaySearchResultsAndSelectFirstItem () {

            // Execute after all items are done being rendered.
            this.Dispatcher.BeginInvoke ( DispatcherPriority.Background, new ThreadStart ( () => this.SelectFirstItemAndBringIntoView () ) );
        }

        private void SearchResultsListBox_ContextMenuOpening ( object sender, ContextMenuEventArgs e ) {

            // If no Datacontext then it will cause NullReferenceException on App Shutdown
            if ( DataContext != null ) {
                ServiceLocator.Instance.ContextMenuControlViewModel.SetSelectedItems ( ViewModel.AllSelectedItemsCollection, ViewModel.SelectedContactCollection, ViewModel.SelectedSearchResults );
                ServiceLocator.Instance.ContextMenuControlViewModel.Update ( RightClickMenuContext.Search );
            }
        }
    }
}
