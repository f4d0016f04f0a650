/*
 * A ListView of search results that pushes each selection change to the shared context menu, in
 * the Search context, and to the SearchViewModel held as DataContext. It starts a drag of a single
 * selected contact when the mouse moves with the left button down. A double click or the Return
 * key opens the default conversation with a contact.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class SearchResultsList : ListView
    {
        public SearchResultsList()
        {
            this.InitializeComponent();
            this.SelectionChanged += OnResultsSelectionChanged;
        }

        #region Event Handlers
        private void OnResultsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ServiceLocator.Instance.ContextMenuControlViewModel.SetSelectedItems(this.SelectedItems);
            ServiceLocator.Instance.ContextMenuControlViewModel.Update(RightClickMenuContext.Search);
            // A null DataContext skips only the view model update; the context menu is still
            // refreshed.
            if (this.DataContext != null)
            {
                ((SearchViewModel)this.DataContext).SetSelectedSearchResults(this.SelectedItems);
            }
        }

        private void MouseMoveMethod(object sender, MouseEventArgs e)
        {
            // Runs on every move while the left button is held; DoDragDrop blocks until the drop
            // ends, so one held gesture starts one drag.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ((SearchViewModel)this.DataContext).SetSelectedSearchResults(this.SelectedItems);
                // Only a selection of exactly one Contact is dragged; two selected contacts, or
                // one non-contact result, start no drag.
                if (this.SelectedItems.Count == 1 && this.SelectedItems[0] is Contact)
                {
                    DataObject dataObj = new DataObject(typeof(ContactDragDropData), new ContactDragDropData(this.SelectedItems[0] as Contact));
                    DragDrop.DoDragDrop(this, dataObj, DragDropEffects.Copy | DragDropEffects.Move);
                }
            }
        }

        private void SearchContactBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // Deferred through the dispatcher at Normal priority, so the conversation starts
                // after the current mouse event has finished.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
                {
                    ConversationHelper.StartDefaultConversation((Contact)((ContactBoxBase)sender).DataContext);
                }));
            }
        }

        private void SearchContactBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
                {
                    // The selection is read when the queued delegate runs, not when the key was
                    // released; a non-Contact selection yields null here.
                    Contact contact = ((SearchResultsList)sender).SelectedItem as Contact;
                    ConversationHelper.StartDefaultConversation(contact);
                }));
            }
        }

        private void SearchResultsListBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (this.DataContext != null)
            {
                // Uses the selection stored in the view model, which OnResultsSelectionChanged
                // keeps current, rather than this.SelectedItems.
                ServiceLocator.Instance.ContextMenuControlViewModel.SetSelectedItems((IList)((SearchViewModel)this.DataContext).SelectedSearchResults);
                ServiceLocator.Instance.ContextMenuControlViewModel.Update(RightClickMenuContext.Search);
            }
        }
        #endregion
    }
}
