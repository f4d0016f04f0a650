/*
 * Keeps the ListBox's built-in SelectedItems and a bindable LocalSelectedItems collection mirrored
 * in both directions, and anchors the context menu at the most recently selected item. Changes to
 * SelectedItems flow through OnSelectionChanged into LocalSelectedItems, while changes to
 * LocalSelectedItems flow through LocalSelectedItemsCollectionChanged back into SelectedItems.
 * Each handler raises its own flag while running and ignores events that arrive while the other's
 * flag is set, so a change made by one side is not echoed back. The SelectedItems subscription
 * lasts from Loaded to Unloaded; the LocalSelectedItems subscription follows whichever collection
 * the property currently holds.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Calranex.Uc.Clients.CcClient.Client.UI;
using Calranex.Uc.Clients.CcClient.Client.Util;

using log4net;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {

    /// <summary>
    /// This a custom list box that allows for selecting multiple and still maintairning and column width.
    /// This control also supports the use of tab
    /// </summary>
    public class MultiSelectContactList : ListBox {

        private static readonly ILog logger = LogManager.GetLogger (typeof (MultiSelectContactList));

        /// <summary>
        /// Raised while OnSelectionChanged runs; LocalSelectedItemsCollectionChanged returns early
        /// while it is set, which keeps edits made here from being pushed back into SelectedItems.
        /// </summary>
        private bool selectionChangeInProgress = false;
        /// <summary>
        /// The mirror-image flag, raised while LocalSelectedItemsCollectionChanged writes into
        /// SelectedItems so that OnSelectionChanged ignores the notifications this causes.
        /// </summary>
        private bool	localSelectionChangeInProgress;
        /// <summary>
        /// Tail element of LocalSelectedItems after each add or remove, or null when it is empty;
        /// OnContextMenuOpening uses it as the menu's anchor.
        /// </summary>
        private Object lastSelectedItem;

        /// <summary>
        /// Assigning a new collection moves the collection-changed subscription from the old
        /// collection to the new one through OnLocalSelectedItemsChanged.
        /// </summary>
        public static readonly DependencyProperty LocalSelectedItemsProperty = DependencyProperty.Register("LocalSelectedItems",
              typeof(ObservableCollection<Object>), typeof(MultiSelectContactList),
              new PropertyMetadata(OnLocalSelectedItemsChanged));

        public static readonly DependencyProperty AllSelectedItemsProperty = DependencyProperty.Register("AllSelectedItems",
              typeof(UnionObservableCollection<Object>), typeof(MultiSelectContactList));

        /// <summary>
        /// While true, newly selected items are added without clearing AllSelectedItems first.
        /// </summary>
        public static readonly DependencyProperty GroupExpansionChangeInProgressProperty = DependencyProperty.Register("GroupExpansionChangeInProgress",
              typeof(bool), typeof(MultiSelectContactList), new PropertyMetadata(false));

        public MultiSelectContactList() {
            // Extended mode gives Shift and Ctrl multi-selection, which OnSelectionChanged checks
            // when deciding whether to clear AllSelectedItems.
            SelectionMode = SelectionMode.Extended;
            this.Loaded += OnContactListLoaded;
            this.Unloaded += OnContactListUnloaded;
            GotKeyboardFocus += OnGotKeyboardFocus;
        }

        #region Overrides

        private void OnContactListLoaded(object sender, RoutedEventArgs e) {
            ((INotifyCollectionChanged)SelectedItems).CollectionChanged -= OnSelectionChanged;
            ((INotifyCollectionChanged)SelectedItems).CollectionChanged += OnSelectionChanged;
        }

        private void OnContactListUnloaded(object sender, RoutedEventArgs e) {
            ((INotifyCollectionChanged)SelectedItems).CollectionChanged -= OnSelectionChanged;
        }

        protected override DependencyObject GetContainerForItemOverride() {
            // Every generated item container is a MultiSelectContactListListBoxItem instead of a
            // plain ListBoxItem.
            return new MultiSelectContactListListBoxItem();
        }

        #endregion

        public ObservableCollection<Object> LocalSelectedItems {
            get {
                return (ObservableCollection<Object>)GetValue (LocalSelectedItemsProperty);
            }
            set {
                SetValue (LocalSelectedItemsProperty, value);
            }
        }

        public UnionObservableCollection<Object> AllSelectedItems {
            get {
                return (UnionObservableCollection<Object>)GetValue (AllSelectedItemsProperty);
            }
            set {
                SetValue (AllSelectedItemsProperty, value);
            }
        }

        public bool GroupExpansionChangeInProgress {
            get {
                return (bool)GetValue (GroupExpansionChangeInProgressProperty);
            }
            set {
                SetValue (GroupExpansionChangeInProgressProperty, value);
            }
        }

        #region Listbox Selection Changed

        /// <summary>
        /// Mirrors a change in SelectedItems into LocalSelectedItems; a Move is ignored because it
        /// changes no membership.
        /// </summary>
        private void OnSelectionChanged ( object sender, NotifyCollectionChangedEventArgs e ) {
            try {
                selectionChangeInProgress = true;

                // If we are just moving items around, ignore the selection changed event.
                if ( ( e.Action == NotifyCollectionChangedAction.Move ) || localSelectionChangeInProgress ) {
                    return;
                }

                // A Reset carries no item lists, so LocalSelectedItems is rebuilt from the whole
                // current SelectedItems.
                if ( e.Action == NotifyCollectionChangedAction.Reset ) {

                    this.LocalSelectedItems.Clear ();
                    this.AddToLocalSelectedItems ( SelectedItems );

                } else {

                    if ( e.NewItems != null ) {

                        // A plain click, with no Shift or Ctrl held and no group expansion
                        // underway, starts a fresh selection, so the AllSelectedItems union is
                        // cleared before the new items are added.
                        if ( this.GroupExpansionChangeInProgress == false &&
                            ! Keyboard.IsKeyDown ( Key.LeftShift ) &&
                            ! Keyboard.IsKeyDown ( Key.RightShift ) &&
                            ! Keyboard.IsKeyDown ( Key.LeftCtrl ) &&
                            ! Keyboard.IsKeyDown ( Key.RightCtrl ) ) {
                            this.AllSelectedItems.ClearCollection ();
                        }
                        this.AddToLocalSelectedItems ( e.NewItems );
                    }
                    if ( e.OldItems != null ) {

                        this.RemoveFromLocalSelectedItems ( e.OldItems );
                    }
                }
            } finally {
                // Runs on the early return as well, so the flag is never left raised.
                selectionChangeInProgress = false;
            }
        }

        /// <summary>
        /// After removal the tail becomes the anchor; for example, removing B from [A, B] leaves A,
        /// and removing A as well leaves null.
        /// </summary>
        private void RemoveFromLocalSelectedItems ( IList itemsToRemove ) {

            foreach ( Object item in itemsToRemove ) {
                this.LocalSelectedItems.Remove ( item );
            }
            if ( this.LocalSelectedItems.Count > 0 ) {

                lastSelectedItem = this.LocalSelectedItems[this.LocalSelectedItems.Count - 1];
            } else {
                lastSelectedItem = null;
            }
        }

        /// <summary>
        /// Appends in the given order and then takes the new tail as lastSelectedItem, so adding C
        /// to [A, B] makes C the anchor.
        /// </summary>
        private void AddToLocalSelectedItems ( IList itemsToAdd ) {
            foreach ( Object item in itemsToAdd ) {
                this.LocalSelectedItems.Add ( item );
            }
            if ( this.LocalSelectedItems.Count > 0 ) {

                lastSelectedItem = this.LocalSelectedItems[this.LocalSelectedItems.Count - 1];
            } else {
                lastSelectedItem = null;
            }
        }
        #endregion

        #region Local Selected Items

        /// <summary>
        /// Static dependency-property callback that unhooks the old collection and hooks the new
        /// one, skipping either step for null, so only the current collection drives SelectedItems.
        /// </summary>
        private static void OnLocalSelectedItemsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {

            if (logger.IsDebugEnabled) {
                logger.Debug ("OnSelectedItemsChanged OldValue: " + args.OldValue + " NewValue: " + args.NewValue);
            }

            MultiSelectContactList contactList = (MultiSelectContactList)obj;
            ObservableCollection<Object> oldCollection = args.OldValue as ObservableCollection<Object>;
            contactList.RemoveCollectionChangedEvents ( oldCollection );

            ObservableCollection<Object> newCollection = args.NewValue as ObservableCollection<Object>;
            contactList.SetupCollectionChangedEvents ( newCollection );
        }

        private void SetupCollectionChangedEvents(ObservableCollection<Object> collection) {
            if (collection != null) {
                collection.CollectionChanged += LocalSelectedItemsCollectionChanged;
            }
        }

        private void RemoveCollectionChangedEvents(ObservableCollection<Object> collection) {
            if (collection != null) {
                collection.CollectionChanged -= LocalSelectedItemsCollectionChanged;
            }
        }

        /// <summary>
        /// Mirrors edits to LocalSelectedItems back into SelectedItems, scrolling each newly
        /// selected item into view.
        /// </summary>
        private void LocalSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {

            try {
                localSelectionChangeInProgress = true;

                // If we are just moving items around, ignore the selection changed event.
                if ( ( e.Action == NotifyCollectionChangedAction.Move ) || selectionChangeInProgress ) {
                    return;
                }
                // A Reset carries no item lists, so SelectedItems is cleared and refilled from the
                // whole LocalSelectedItems collection.
                if ( e.Action == NotifyCollectionChangedAction.Reset ) {
                    this.SelectedItems.Clear ();
                    foreach ( Object item in LocalSelectedItems ) {
                        this.SelectedItems.Add ( item );
                        this.ScrollIntoView ( item );
                    }
                } else {
                    if ( e.NewItems != null ) {
                        foreach ( Object item in e.NewItems ) {
                            this.SelectedItems.Add ( item );
                            this.ScrollIntoView ( item );
                        }
                    }
                    if ( e.OldItems != null ) {
                        foreach ( Object item in e.OldItems ) {
                            this.SelectedItems.Remove ( item );
                        }
                    }

                }
            } finally {
                localSelectionChangeInProgress = false;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Handle while tabbing off of a control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGotKeyboardFocus ( object sender, KeyboardFocusChangedEventArgs e ) {

            // Only a focus change made while Tab is held, into a non-empty list with nothing in
            // AllSelectedItems, selects the first item; focus gained by mouse leaves the selection
            // alone.
            if ( Keyboard.IsKeyDown ( Key.Tab ) && ( this.Items.Count > 0 ) && ( AllSelectedItems.Count == 0 ) ) {
                SelectFirstItemAndBringIntoView ();
            }
        }

        public void SelectFirstItemAndBringIntoView () {
            if ( this.Items.Count > 0 ) {
                SelectItemAndBringIntoView ( this.Items[0] );
            }
        }

        public void SelectItemAndBringIntoView ( object itemToSelect ) {
            // Clearing first leaves the given item as the only selection; adding it to
            // SelectedItems then reaches LocalSelectedItems through OnSelectionChanged while the
            // list is loaded.
            ClearAllSelections ();
            SelectedItems.Add ( itemToSelect );

            ScrollIntoView ( itemToSelect );
        }

        /// <summary>
        /// Clears through the AllSelectedItems union rather than this ListBox's SelectedItems, and
        /// does nothing when no union is bound.
        /// </summary>
        public void ClearAllSelections () {

            if ( AllSelectedItems != null ) {

                AllSelectedItems.ClearCollection ();
            }
        }

        /// <summary>
        /// Anchors the menu to the container of lastSelectedItem so it opens beside the most recent
        /// selection; with nothing selected locally, placement is left unchanged.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e) {
            if (LocalSelectedItems.Count > 0 && lastSelectedItem != null) {
                var container = (ListBoxItem)this.ItemContainerGenerator.ContainerFromItem(lastSelectedItem);
                if (lastSelectedItem != null) {

                    ContextMenuService.SetPlacementTarget(this, container);

                    // Need to set the ContextMenu explicitly since ContextMenu is a singleton,
                    // setting the placement target is not going to force an update.
                    if (ContextMenu != null) ContextMenu.PlacementTarget = container;

                    // When the menu is not opened by the mouse the cursor position is negative,
                    // so place the menu at an offset from the last selected item.
                    if (e.CursorLeft < 0 || e.CursorTop < 0) {
                        // Keyboard-opened menus are placed 10 units right of and 10 units below
                        // the container's top-left corner.
                        ContextMenuService.SetPlacement(this, PlacementMode.RelativePoint);
                        ContextMenuService.SetHorizontalOffset(this, 10);
                        ContextMenuService.SetVerticalOffset(this, 10);
                    } else {
                        ContextMenuService.SetPlacement(this, PlacementMode.MousePoint);
                    }
                }
            }
        }

        #endregion
    }
}
