/*
 * A ListView that shows one kind of communication history (conversations, instant messages or
 * voicemail, chosen by HistoryEventType) and manages selection, sorting and participant actions
 * for it. The first visible Loaded event applies a style, subscribes to voice-conversation and
 * ItemsSource changes, and queues an initial selection: the entry matching OriginalContact, or
 * else the first row. Sorting goes through the CustomListCollectionView in ItemsSource. Each
 * SortBy method passes a comparer to Resort, which flips the direction when the same sort type is
 * chosen twice and records the result per view. DisposeResources undoes the subscriptions that
 * Loaded made, and the voicemail playback fields are shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Errors;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for HistoryListControl.xaml
    /// </summary>
    public partial class HistoryListControl : ListView
    {
        private const double constSkipInterval = 10.0;
        private const double playingInterval = 200.0;
        /// <summary>
        /// Stored and returned as is by SettingsParent; nothing here calls it.
        /// </summary>
        private ISaveSettings settingsParent;
        /// <summary>
        /// Shared flag for suppressing selection-change handling.
        /// </summary>
        private bool ignoreSelectionChange;
        /// <summary>
        /// Header of the column that was clicked last.
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked;
        /// <summary>
        /// Holds the last sort type and direction applied to each collection view, keyed by the
        /// view itself. Resort writes an entry on every call, so switching ItemsSource between
        /// views keeps each view's own sort state.
        /// </summary>
        private Dictionary<CustomListCollectionView<CommunicationEvent>, CustomSortDescription> sortDescriptorsPerView = new Dictionary<CustomListCollectionView<CommunicationEvent>, CustomSortDescription>();
        /// <summary>
        /// Set at the end of the one-time setup in the Loaded handler. That setup does not run
        /// again once it is true, and OriginalContact changes only reselect after it is true.
        /// </summary>
        private bool hasListControlBeenLoaded;
        /// <summary>
        /// Voicemail playback state, shared with the voicemail parts of this partial class.
        /// </summary>
        private DispatcherTimer playerTimer;
        private PropertyChangeNotifier voicemailPlayerStateChangedNotifier;
        private PropertyChangeNotifier voicemailInitializeStateNotifier;
        private Slider playingSlider;
        private double initialDragSliderValue;
        private double playingDuration;
        private Point initialDragMousePoint = new Point(0, 0);
        private VoiceMailEvent currentPlayingVoicemail;
        private VoiceMailEvent willPlayingVoicemail;
        private long startPlayingPosition;
        /// <summary>
        /// default(DateTime) stands for no recorded start time.
        /// </summary>
        private DateTime accurateStartPlayingTime = default(DateTime);
        private DispatcherTimer repositioningTimer;
        private PropertyChangeNotifier communicationEventsNotifier;
        private bool isFilterChanged;
        private bool isSortable;
        private CommunicationEvent nextSelectedItem;
        private int nextSelectedIndex = -1;
        private DispatcherTimer sortTimer;
        private bool allowSort = true;

        /// <summary>
        /// Resolved on each read from the window that hosts the control; Window.GetWindow gives
        /// null while the control is not inside a window.
        /// </summary>
        internal System.Windows.Window ParentWindow
        {
            get
            {
                return Window.GetWindow(this);
            }
        }

        public ISaveSettings SettingsParent
        {
            get
            {
                return settingsParent;
            }

            set
            {
                settingsParent = value;
            }
        }

        /// <summary>
        /// Gets or sets the DialedPhoneNumber of the History Control.
        /// </summary>
        public string DialedPhoneNumber
        {
            get { return (string)GetValue(DialedPhoneNumberProperty); }
            set { SetValue(DialedPhoneNumberProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Contact that represents the current selection contact
        /// This is used to highlight a particular history item
        /// </summary>
        public Contact OriginalContact
        {
            get { return (Contact)GetValue(OriginalContactProperty); }
            set { SetValue(OriginalContactProperty, value); }
        }

        public CommunicationEventCommandParameter MenuItemCommunicationEventCommandParameter
        {
            get { return (CommunicationEventCommandParameter)GetValue(MenuItemCommunicationEventCommandParameterProperty); }
            set { SetValue(MenuItemCommunicationEventCommandParameterProperty, value); }
        }

        public CommunicationEventCommandParameter KeyGestureCommunicationEventCommandParameter
        {
            get { return (CommunicationEventCommandParameter)GetValue(KeyGestureCommunicationEventCommandParameterProperty); }
            set { SetValue(KeyGestureCommunicationEventCommandParameterProperty, value); }
        }

        public HistorySortCriteria SortCriteria
        {
            get { return (HistorySortCriteria)GetValue(SortCriteriaProperty); }
            set { SetValue(SortCriteriaProperty, value); }
        }

        public CustomListCollectionView<CommunicationEvent> CommunicationHistoryEvents
        {
            get { return (CustomListCollectionView<CommunicationEvent>)GetValue(CommunicationHistoryEventsProperty); }
            private set { SetValue(CommunicationHistoryEventsProperty, value); }
        }

        /// <summary>
        /// The setter is private, so only this class changes the value; outside code can read or
        /// bind to it.
        /// </summary>
        public bool Repositioning
        {
            get { return (bool)GetValue(RepositioningProperty); }
            private set { SetValue(RepositioningProperty, value); }
        }

        /// <summary>
        /// Read by OnCommunicationEventsCollectionChanged: while true, a new ItemsSource is neither
        /// re-sorted nor reselected.
        /// </summary>
        public bool IsFilterChanged
        {
            get
            {
                return this.isFilterChanged;
            }

            set
            {
                this.isFilterChanged = value;
            }
        }

        /// <summary>
        /// Must be true for a new ItemsSource to be re-sorted and to have its first row selected.
        /// </summary>
        public bool IsSortable
        {
            get
            {
                return this.isSortable;
            }

            set
            {
                this.isSortable = value;
            }
        }

        /// <summary>
        /// Set about 0.7 seconds after a selection settles, by
        /// DelayPropagationOfCommunicationEventChanged, rather than on every selection change.
        /// </summary>
        public CommunicationEvent SelectedCommunicationEventDelayed
        {
            get { return (CommunicationEvent)GetValue(SelectedCommunicationEventDelayedProperty); }
            set { SetValue(SelectedCommunicationEventDelayedProperty, value); }
        }

        public CommunicationHistoryType HistoryEventType
        {
            get { return (CommunicationHistoryType)GetValue(HistoryEventTypeProperty); }
            set { SetValue(HistoryEventTypeProperty, value); }
        }

        public long CurrentTime
        {
            get { return (long)GetValue(CurrentTimeProperty); }
            set { SetValue(CurrentTimeProperty, value); }
        }

        public TimeSpan RestPlayingTime
        {
            get { return (TimeSpan)GetValue(RestPlayingTimeProperty); }
            private set { SetValue(RestPlayingTimeProperty, value); }
        }

        /// <summary>
        /// Before the first load nothing happens here, because the deferred SelectItem queued in
        /// the Loaded handler reads OriginalContact itself. Clearing the contact to null leaves the
        /// current selection as it is.
        /// </summary>
        private static void OnOriginalContactPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            HistoryListControl listControl = obj as HistoryListControl;
            if (listControl != null && listControl.hasListControlBeenLoaded)
            {
                if (listControl.OriginalContact != null)
                {
                    listControl.SelectItemAccordingToOriginalContact();
                }
            }
        }

        public event EventHandler<ConversationRequestedEventArgs> ConversationRequested
        {
            add { AddHandler(ConversationRequestedEvent, value); }
            remove { RemoveHandler(ConversationRequestedEvent, value); }
        }

        public event EventHandler<ContactCardRequestedEventArgs> ContactCardRequested
        {
            add { AddHandler(ContactCardRequestedEvent, value); }
            remove { RemoveHandler(ContactCardRequestedEvent, value); }
        }

        /// <summary>
        /// Both command parameters are cleared before the XAML content is built by
        /// InitializeComponent.
        /// </summary>
        public HistoryListControl()
        {
            this.MenuItemCommunicationEventCommandParameter = null;
            this.KeyGestureCommunicationEventCommandParameter = null;

            this.InitializeComponent();

            if (log.IsInfoEnabled)
            {
                log.Info("Opening History List");
            }
        }

        /// <summary>
        /// Get timespan to midnight based on input datetime
        /// default is use current time
        /// </summary>
        /// <param name="now">date to get the time</param>
        /// <returns>timespan</returns>
        private static TimeSpan GetTimeSpanToMidnight(DateTime now)
        {
            // Example: 22:30 on a given day gives the next day at 00:00, so the result is 1 hour
            // 30 minutes.
            try
            {
                DateTime midnight = now.Date.AddDays(1);
                TimeSpan left = midnight - now;

                return left;
            }
            catch (ArgumentException ex)
            {
                // AddDays throws ArgumentOutOfRangeException, an ArgumentException, when the next
                // midnight would pass DateTime.MaxValue. In that case the result is zero.
                if (log.IsErrorEnabled)
                {
                    log.Error("ERROR - GetTimeSpanToMidnight Failed : " + ex.Message, ex);
                }

                return new TimeSpan(0, 0, 0);
            }
        }

        /// <summary>
        /// Handle the event History List Loaded
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void OnCommunicationHistoryListControlLoaded(object sender, RoutedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Loading History List");
            }

            // Setup runs once and only while visible. A Loaded event that arrives while the
            // control is hidden leaves setup for a later Loaded event.
            if (this.IsVisible && !hasListControlBeenLoaded)
            {
                // Voicemail lists use the style without virtualization
                if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
                {
                    // Voicemail uses the list style without virtualization; the other history
                    // types use the virtualizing variant. TryFindResource gives null if the key is
                    // not found, and the style is then cleared.
                    this.Style = Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.ListViews.HistoryWindow.DefaultListView") as Style;
                }
                else
                {
                    this.Style = Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.ListViews.HistoryWindow.DefaultListViewWithVirtualization") as Style;
                }

                // hook up notification - for pausing voicemail when a new voice conversation starts
                ((System.Collections.Specialized.INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.LocalVoiceConversations).CollectionChanged += this.OnLocalVoiceConversationsChanged;

                // Watches the ItemsSource dependency property, so the handler fires when a
                // different collection is assigned, not when items inside it change.
                this.communicationEventsNotifier = new PropertyChangeNotifier(this, ItemsControl.ItemsSourceProperty);
                this.communicationEventsNotifier.ValueChanged += this.OnCommunicationEventsCollectionChanged;

                // ContextIdle priority runs the selection after pending layout and binding work,
                // so Items already reflects the bound collection when SelectItem reads it.
                this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (DispatcherOperationCallback) ((o) =>
                {
                    SelectItem();
                    return null;
                }), null);

                if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
                {
                    ResetVoicemailPlayer(true, true);
                }

                BindCommunicationEventCommands();
                // Set last, so OriginalContact changes during the setup above do not trigger a
                // second selection.
                this.hasListControlBeenLoaded = true;
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Loaded History List");
            }
        }

        /// <summary>
        /// Selects an item in the history list
        /// </summary>
        private void SelectItem()
        {
            // A known contact takes precedence over selecting the first row.
            if (OriginalContact != null)
            {
                SelectItemAccordingToOriginalContact();
            }
            else
            {
                this.SelectFirstItemIfPossible();
            }
        }

        /// <summary>
        /// Select the first item.
        /// </summary>
        private void SelectFirstItemIfPossible()
        {
            // An empty list sets SelectedIndex to -1, which clears any selection.
            if (this.Items != null && this.Items.Count > 0)
            {
                this.SelectedIndex = 0;
            }
            else
            {
                this.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Selects an item in the history list which matches to the original contact
        /// </summary>
        private void SelectItemAccordingToOriginalContact()
        {
            Assertion.Assert(OriginalContact != null, "OriginalContact must not be null here.");
            
            // Sorting by name first means the index found below is a position in name order.
            // Because Resort flips the direction when name is already the active sort, repeated
            // calls alternate between ascending and descending.
            SortByName();
            this.SelectedIndex = GetIndexOfOriginalContact();
            // ScrollIntoView brings the chosen row into view, which matters for the virtualizing
            // style where rows far down may not be realized.
            this.ScrollIntoView(this.SelectedItem);
        }

        /// <summary>
        /// Finds the index of the original contact.
        /// </summary>
        /// <returns> The index of the original contact</returns>
        private int GetIndexOfOriginalContact()
        {
            for (int i = 0; i < this.Items.Count; i++)
            {
                // Try to find the communication and instant message history item reference
                CommunicationEvent item = this.Items[i] as CommunicationEvent;
                ConversationHistoryEvent historyEvent = this.Items[i] as ConversationHistoryEvent;

                // An item matches when one of its participants has the same ContactId as
                // OriginalContact. For group chats that participant must also be the initiator;
                // for one-to-one chats and for events that are not ConversationHistoryEvent, any
                // participant counts. Example: a group chat where the contact joined but did not
                // start it is skipped, and the search moves on. The first match in current order
                // wins.
                if (item != null && item.RemoteParticipants.Count > 0)
                {
                    for (int j = 0; j < item.RemoteParticipants.Count; j++)
                    {
                        bool needInitiator = historyEvent == null || historyEvent.IsGroupChat == false;
                        bool foundContact = item.RemoteParticipants[j].Contact != null && item.RemoteParticipants[j].Contact.ContactId == OriginalContact.ContactId;
                        if (foundContact)
                        {
                            if (item.RemoteParticipants[j].IsInitiator == true || needInitiator == true)
                            {
                                return i;
                            }
                        }
                    }
                }
            }

            // nothing matched so just return selection to first item in the list
            return 0;
        }

        /// <summary>
        /// Local Voice Conversations Changed (New, removed)
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="eventArgs">The NotifyCollectionChangedEventArgs that describe event data</param>
        public virtual void OnLocalVoiceConversationsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs eventArgs)
        {
            // Only additions of voice conversations with items pause playback; removals, resets
            // and other actions are logged and ignored.
            log.Info("Entering HistoryListControl OnLocalVoiceConversationsChanged");
            
            if (eventArgs.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                if (eventArgs.NewItems != null)
                {
                    log.Debug("New conversation added - Attempting Pausing current playing voicemail if one exists");
                    PauseVoicemail();
                }
            }

            log.Info("Exiting HistoryListControl OnLocalVoiceConversationsChanged");
        }

        private void DelayPropagationOfCommunicationEventChanged(object data)
        {
            // Sleep over to make sure that we never start attempting loading history
            // until the user has stopped scanning or using the arrows.
            // Note: This runs on a background thread.
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(0.7));

            // The parameter carries the item selected when the delay started and the history event
            // whose transcript is refreshed.
            DelayPropagationOfCommunicationEventChangedParameter parameter = data as DelayPropagationOfCommunicationEventChangedParameter;
            this.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                new System.Threading.ThreadStart(() =>
                    {
                     // There's no point wasting time on calculating the 
                     // IM transcript if the user is no longer focussing on it. 
                     if (this.SelectedItems.Count > 0 && this.SelectedItems[this.SelectedItems.Count - 1] == parameter.selectedItem)
                     {
                         // Acting only when the last entry of SelectedItems is still the captured
                         // item debounces fast arrow-key scanning: each superseded selection drops
                         // out here, and only the final one updates the delayed property and loads
                         // its transcript.
                         this.SelectedCommunicationEventDelayed = parameter.selectedItem;
                         parameter.historyEvent.RefreshInstantMessageTranscript();
                     }
                    }));
        }

        /// <summary>
        /// Reverses the subscriptions made in the Loaded handler. hasListControlBeenLoaded is not
        /// reset, so a later Loaded event does not subscribe again.
        /// </summary>
        public void DisposeResources()
        {
            log.Info("History window dispose.");
            ((System.Collections.Specialized.INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.LocalVoiceConversations).CollectionChanged -= this.OnLocalVoiceConversationsChanged;
            if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
            {
                DisposeVoicemailPlayerResources();
            }

            // The notifier exists only if the Loaded setup ran, hence the null check.
            if (this.communicationEventsNotifier != null)
            {
                this.communicationEventsNotifier.ValueChanged -= this.OnCommunicationEventsCollectionChanged;
                this.communicationEventsNotifier.Dispose();
            }

            log.Debug("History window dispose completed.");
        }

        /// <summary>
        /// Unloading only pauses playback; the player's resources are released in DisposeResources.
        /// </summary>
        private void OnCommunicationHistoryListControlUnloaded(object sender, RoutedEventArgs e)
        {
            // Pause voicemail play if history window closed
            if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
            {
                this.PauseVoicemail();
            }
        }

        /// <summary>
        /// On ItemsSource Changed re-apply the sort and select the first item,
        /// unless the filter has changed or the list is not sortable
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Event argument</param>
        private void OnCommunicationEventsCollectionChanged(object sender, EventArgs e)
        {
            // Skipped while a filter change is in progress or while sorting is disabled, so a
            // filtered view keeps its selection and order.
            if (!isFilterChanged && isSortable)
            {
                log.Debug("CommunicationEvents Collection Changed");
                ApplySort();
                SelectFirstItemIfPossible();
            }
        }

        /// <summary>
        /// Resort the control
        /// </summary>
        /// <param name="items">items to be sorted</param>
        /// <param name="comparer">comparer used for sorting</param>
        private void Resort(CustomListCollectionView<CommunicationEvent> items, ComparerWrapper<CommunicationEvent> comparer)
        {
            // Despite its name, this is the sort type of the comparer being applied now, not the
            // previous one.
            SortType oldSortType = comparer.WrappedTypedComparer.GetComparerSortType();

            // The comparer currently on the view decides the direction. The same sort type as
            // before flips it; a different type, or no comparer yet, starts Ascending. Example:
            // name ascending, then name again gives descending, a third time gives ascending
            // again, and date after that gives date ascending.
            ComparerWrapper<CommunicationEvent> oldComparer = (ComparerWrapper<CommunicationEvent>)items.SortByComparer;
            ListSortDirection newSortDirection = ListSortDirection.Ascending;
            if (oldComparer != null)
            {
                if (oldComparer.WrappedTypedComparer.GetComparerSortType() == oldSortType)
                {
                    newSortDirection = items.SortDirection == ListSortDirection.Descending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                }
            }

            items.Resort(comparer, newSortDirection);
            // Publishes the chosen type and direction through the SortCriteria dependency
            // property, and also keeps them per view in sortDescriptorsPerView.
            this.SortCriteria = GetSortCriteria(oldSortType, newSortDirection);

            CustomSortDescription newSortDescriptor = new CustomSortDescription(oldSortType, newSortDirection);
            this.sortDescriptorsPerView[items] = newSortDescriptor;
        }

        /// <summary>
        /// Sorts the control by the name
        /// </summary>
        private void SortByName()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("SortByName starting History window");
            }

            // Every SortBy method expects ItemsSource to be a CustomListCollectionView of
            // CommunicationEvent, since the view does the sorting and keeps the current comparer
            // and direction.
            var itemsSourceObj = this.ItemsSource;
            CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
            log.Debug("Sorting list by name:" + items.SortDirection);

            // Each history type has its own name comparer. A type outside these three is not
            // re-sorted, but filterComplete still runs.
            if (this.HistoryEventType == CommunicationHistoryType.Eim)
            {
                this.Resort(items, communicationEventEimNameComparer);
            }
            else if (this.HistoryEventType == CommunicationHistoryType.Conversation)
            {
                this.Resort(items, communicationEventNameComparer);
            }
            else if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
            {
                this.Resort(items, communicationEventVoiceMailNameComparer);
            }

            this.filterComplete();

            if (log.IsInfoEnabled)
            {
                log.Info("SortByName finished History window");
            }
        }

        /// <summary>
        /// Sorts the control by the creation date (including sorting by day)
        /// </summary>
        private void SortByDate()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("SortByDate starting History window");
            }

            var itemsSourceObj = this.ItemsSource;
            CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
            log.Debug("Sorting list by Date:" + items.SortDirection);

            this.Resort(items, communicationEventDateComparer);
            this.filterComplete();

            if (log.IsInfoEnabled)
            {
                log.Info("SortByDate finished History window");
            }
        }

        /// <summary>
        /// Sorts the control by the subject
        /// </summary>
        private void SortBySubject()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("SortBySubject starting History window");
            }

            var itemsSourceObj = this.ItemsSource;
            CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
            log.Debug("Sorting list by Subject:" + items.SortDirection);

            this.Resort(items, communicationEventSubjectComparer);
            this.filterComplete();

            if (log.IsInfoEnabled)
            {
                log.Info("SortBySubject finished History window");
            }
        }

        /// <summary>
        /// Sorts the list by priority.
        /// </summary>
        private void SortByPriority()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("SortByPriority starting History window");
            }

            var itemsSourceObj = this.ItemsSource;
            CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
            log.Debug("Sorting list by Priority:" + items.SortDirection);

            // Priority sorting applies only to voicemail; for other history types this logs and
            // changes nothing.
            if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
            {
                this.Resort(items, communicationEventPriorityComparer);
                this.filterComplete();
            }

            if (log.IsInfoEnabled)
            {
                log.Info("SortByPriority finished History window");
            }
        }

        private void SortByTypeIM()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("SortByTypeIM starting History window");
            }

            var itemsSourceObj = this.ItemsSource;
            CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
            log.Debug("Sorting list by TypeIM:" + items.SortDirection);

            this.Resort(items, communicationEventTypeIMComparer);
            this.filterComplete();

            if (log.IsInfoEnabled)
            {
                log.Info("SortByTypeIM finished History window");
            }
        }

        /// <summary>
        /// Sorts the control by the type
        /// </summary>
        private void SortByType()
        {
            // Sort by type depends on the history type. Instant messages use their own comparer
            // through SortByTypeIM, conversations use the plain type comparer, and voicemail sorts
            // with the sensitivity nested comparer.
            if (this.HistoryEventType == CommunicationHistoryType.Eim)
            {
                this.SortByTypeIM();
            }
            else if (this.HistoryEventType == CommunicationHistoryType.Conversation)
            {
                var itemsSourceObj = this.ItemsSource;
                CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
                log.Debug("Sorting list by Type:" + items.SortDirection);

                this.Resort(items, communicationEventTypeComparer);
                this.filterComplete();
            }
            else if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("SortByType starting History window");
                }

                var itemsSourceObj = this.ItemsSource;
                CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
                this.Resort(items, communicationEventSensitivityNestedComparer);
                this.filterComplete();
            }


            if (log.IsInfoEnabled)
            {
                log.Info("SortByDate finished History window");
            }
        }

        /// <summary>
        /// Sorts the control by the duration
        /// </summary>
        private void SortByDuration()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("SortByDuration starting History window");
            }

            var itemsSourceObj = this.ItemsSource;
            CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
            log.Debug("Sorting list by Duration:" + items.SortDirection);

            this.Resort(items, communicationEventDurationComparer);
            this.filterComplete();

            if (log.IsInfoEnabled)
            {
                log.Info("SortByDuration finished History window");
            }
        }

        /// <summary>
        /// Sorts the control by the number
        /// </summary>
        private void SortByNumber()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("SortByNumber starting History window");
            }

            var itemsSourceObj = this.ItemsSource;
            CustomListCollectionView<CommunicationEvent> items = itemsSourceObj as CustomListCollectionView<CommunicationEvent>;
            log.Debug("Sorting list by Number:" + items.SortDirection);

            this.Resort(items, communicationEventNumberComparer);
            this.filterComplete();

            if (log.IsInfoEnabled)
            {
                log.Info("SortByNumber finished History window");
            }
        }

        /// <summary>
        /// Buffering Image Visibility changed event handler
        /// </summary>
        /// <param name="sender">The object which raised this Event</param>
        /// <param name="e">The Event Args passed</param>
        private void OnBufferingImageVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Passing true to Begin makes the storyboard controllable for this image, which
            // Stop(img) needs to end the animation when the image is hidden. A missing
            // BufferingProgress resource leaves the image without animation.
            Image img = sender as Image;
            if (img != null)
            {
                Storyboard progress = img.TryFindResource("BufferingProgress") as Storyboard;
                if (progress != null)
                {
                    if ((bool)e.NewValue)
                    {
                        progress.Begin(img, true);
                    }
                    else
                    {
                        progress.Stop(img);
                    }
                }
            }
        }

        /// <summary>
        /// On Conference With menu item click
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Event argument</param>
        private void OnClickMenuItemConferenceWith(object sender, RoutedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Starting add of history participant to active conversation");
            }

            // The active conversation is the DataContext of the clicked menu item; without one,
            // nothing is added.
            Conversation conversation = null;
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                conversation = menuItem.DataContext as Conversation;
            }

            if (conversation != null)
            {
                // Build a list of the existing participants in the conversation                
                List<string> conversationUids = new List<string>();
                // Builds the set of trimmed voice addresses already in the call, and skips
                // participants with a blank or missing address, so history participants are
                // compared on the same trimmed form.
                foreach (Participant participant in conversation.RemoteParticipants)
                {
                    if (participant.GetVoiceMediaAddress() != null && participant.GetVoiceMediaAddress().Trim().Length > 0)
                    {
                        conversationUids.Add(participant.GetVoiceMediaAddress().Trim());
                    }
                }

                if (log.IsInfoEnabled)
                {
                    log.Info("Active conversation found - try to add participant from history list");
                }

                // Check if the selected history event has participants first
                CommunicationEvent historyEvent = (CommunicationEvent)this.SelectedItem;
                // The selected history row supplies the candidates.
                if (historyEvent.RemoteParticipants.Count > 0)
                {
                    List<Participant> participantsToBeAdded = new List<Participant>();
                    foreach (HistoricalParticipant historicalParticipant in historyEvent.RemoteParticipants)
                    {
                        // A candidate needs a contact and a non-blank voice address. It is added
                        // only if that trimmed address is not already in the conversation, so
                        // people already in the call are not invited again.
                        if (historicalParticipant != null && historicalParticipant.Contact != null && historicalParticipant.GetVoiceMediaAddress() != null && historicalParticipant.GetVoiceMediaAddress().Trim().Length > 0)
                        {
                            string historyUri = historicalParticipant.GetVoiceMediaAddress().Trim();
                            if (!conversationUids.Contains(historyUri))
                            {
                                if (log.IsInfoEnabled)
                                {
                                    log.Info("Adding history participant to active conversation");
                                }

                                Contact contact = historicalParticipant.Contact;
                                // Each new participant is built from the historical contact with a
                                // voice media on the trimmed history address.
                                participantsToBeAdded.Add(
                                    new Participant(contact, new Media(MediaType.Voice, historyUri))
                                );
                            }
                        }
                    }

                    // All new participants go to the conversation in one AddParticipants call, and
                    // no call is made when nothing is left to add.
                    if (participantsToBeAdded != null && participantsToBeAdded.Count > 0)
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("Starting add to current active call");
                        }

                        conversation.AddParticipants(participantsToBeAdded.ToArray());

                        if (log.IsInfoEnabled)
                        {
                            log.Info("Finished add to current active call");
                        }
                    }
                }
                else
                {
                    if (log.IsInfoEnabled)
                    {
                        log.Info("No contacts details could be found to add to conference");
                    }
                }
            }
            else
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("No active conversation found - cannot join");
                }
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Completed add of history participant to active conversation");
            }
        }

        /// <summary>
        /// Validation for CommunicationEvent SelectAll can execution
        /// </summary>
        /// <param name="sender">Event Source</param>
        /// <param name="e">Event arguments</param>
        private void OnCanExecuteSelectAll(object sender, CanExecuteRoutedEventArgs e)
        {
            // Ctrl+A is enabled only when the list has at least one row.
            if (this.Items.Count > 0)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Called when Ctrl + A is pressed
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void OnExecutedSelectAll(object sender, ExecutedRoutedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Selecting all history items");
            }

            try
            {
                // Keyboard focus moves to the list before the selection is applied.
                Keyboard.Focus(this);
                this.SelectAll();

                if (log.IsInfoEnabled)
                {
                    log.Info("OnExecutedSelectAll Success");
                }
            }
            catch (NotSupportedException ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error("ERROR - OnExecutedSelectAll Failed : " + ex.Message, ex);
                }

                // ListBox.SelectAll throws NotSupportedException when SelectionMode is Single.
                // That case is logged and rethrown as a ClientError that keeps the original
                // exception as its cause.
                throw new ClientError(ClientErrorType.ERROR, "ERROR - OnExecutedSelectAll Failed :", ex);
            }
        }
    }
}
