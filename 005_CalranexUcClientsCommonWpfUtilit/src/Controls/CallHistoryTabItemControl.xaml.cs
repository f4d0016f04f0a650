/*
 * Shows the shared voice conversation history in a child list control inside a tab, with a combo
 * box of date and call-direction filters. Construction fills the filter choices from application
 * resources, and loading reads saved settings and hooks the list's request events, which are
 * re-raised as this tab's own bubbling routed events. Selecting the tab, and each filter change,
 * defers building a filtered collection plus a view over it, then binds the list's ItemsSource to
 * that view through CommunicationEventsCollection. A filter change first clears the binding, sets
 * the filter type on the filtered collection, then rebinds. Unloading unhooks the events, may
 * dispose and drop the filtered collection, and stores DefaultSetting under the control's type
 * name.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using log4net;    
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Data = Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
    using FilterType = Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.CommunicationHistoryViewObservableCollection<Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent>.FilterType;
    using System.Windows.Threading;
    using System.Windows.Data;

    /// <summary>
    /// Interaction logic for CallHistoryTabItemControl.xaml
    /// </summary>
    public partial class CallHistoryTabItemControl : TabItem, ISaveSettings
    {
        /// <summary>
        /// Logger used for logging.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Events

        /// <summary>
        /// Identifies the ConversationRequested routed event.
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent =
            EventManager.RegisterRoutedEvent("ConversationRequested", RoutingStrategy.Bubble, typeof(System.EventHandler<ConversationRequestedEventArgs>), typeof(CallHistoryTabItemControl));

        /// <summary>
        /// Notifies clients that a ConversationRequested event has occurred.
        /// </summary>
        public event EventHandler<ConversationRequestedEventArgs> ConversationRequested
        {
            // Handlers go into the element's routed event store, so they receive the events that
            // OnConversationRequested raises with ConversationRequestedEvent, as well as any
            // raised below and bubbling up.
            add { AddHandler(ConversationRequestedEvent, value); }
            remove { RemoveHandler(ConversationRequestedEvent, value); }
        }

        /// <summary>
        /// Identifies the ContactCardRequested routed event.
        /// </summary>
        public static readonly RoutedEvent ContactCardRequestedEvent =
            EventManager.RegisterRoutedEvent("ContactCardRequested", RoutingStrategy.Bubble, typeof(System.EventHandler<ContactCardRequestedEventArgs>), typeof(CallHistoryTabItemControl));

        /// <summary>
        /// Notifies clients that a ContactCardRequested event has occurred.
        /// </summary>
        public event EventHandler<ContactCardRequestedEventArgs> ContactCardRequested
        {
            // Same routed-event pattern as ConversationRequested; OnContactCardRequested is the
            // shown source of these events.
            add { AddHandler(ContactCardRequestedEvent, value); }
            remove { RemoveHandler(ContactCardRequestedEvent, value); }
        }
        #endregion Events



        #region Properties

        public Contact OriginalContact
        {
            get { return (Contact)GetValue(OriginalContactProperty); }
            set { SetValue(OriginalContactProperty, value); }
        }

        public static readonly DependencyProperty OriginalContactProperty = DependencyProperty.Register("OriginalContact", typeof(Contact), typeof(CallHistoryTabItemControl));

        /// <summary>
        /// Filled in OnLoaded from the settings manager and written back by SaveSettings; the
        /// default is null, so SaveSettings run before OnLoaded stores null under the type key.
        /// </summary>
        public ControlSetting DefaultSetting
        {
            get { return (ControlSetting)GetValue(DefaultSettingProperty); }
            set { SetValue(DefaultSettingProperty, value); }
        }

        public static readonly DependencyProperty DefaultSettingProperty =
            DependencyProperty.Register("DefaultSetting", typeof(ControlSetting), typeof(CallHistoryTabItemControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Null until a deferred SetHistoryListControlItemSource run finds the voice history, and
        /// reset to null in OnUnloaded when it holds items; every filter branch in
        /// OnComboBoxSelectionChanged depends on it being non-null.
        /// </summary>
        private CommunicationHistoryViewObservableCollection<CommunicationEvent> filteredCommunicationEvents;

        public CommunicationHistoryViewObservableCollection<CommunicationEvent> FilteredCommunicationEvents
        {
            get
            {
                return filteredCommunicationEvents;
            }
        }

        /// <summary>
        /// A view over a read-only wrapper of filteredCommunicationEvents, rebuilt together with
        /// it; OnUnloaded does not reset it, so it keeps pointing at the old collection until the
        /// next rebuild.
        /// </summary>
        private CustomListCollectionView<CommunicationEvent> communicationEventsCollection;

        public CustomListCollectionView<CommunicationEvent> CommunicationEventsCollection
        {
            get
            {
                return communicationEventsCollection;
            }
        }

        /// <summary>
        /// Typed as object because it mixes localized strings with Separator items; index 0 holds
        /// the All text, which OnSelected relies on when it picks index 0.
        /// </summary>
        private ObservableCollection<object> filterCategories = new ObservableCollection<object>();

        private ReadOnlyObservableCollection<object> readOnlyFilterCategories;

        /// <summary>
        /// The wrapper is made on first read and wraps the live list, so it shows items added later
        /// and raises their change notifications.
        /// </summary>
        public ReadOnlyObservableCollection<object> FilterCategories
        {
            get
            {
                if (readOnlyFilterCategories == null)
                {
                    readOnlyFilterCategories = new ReadOnlyObservableCollection<object>(filterCategories);
                }
                return readOnlyFilterCategories;
            }
        }

        /// <summary>
        /// Defaults to -1, the no-selection value; OnSelected forces the first filter only while it
        /// is still -1.
        /// </summary>
        public int SelectedFilter
        {
            get { return (int)GetValue(SelectedFilterProperty); }
            set { SetValue(SelectedFilterProperty, value); }
        }

        public static readonly DependencyProperty SelectedFilterProperty =
            DependencyProperty.Register("SelectedFilter", typeof(int), typeof(CallHistoryTabItemControl), new UIPropertyMetadata(-1));

        public CommunicationHistoryType HistoryType
        {
            get { return (CommunicationHistoryType)GetValue(HistoryTypeProperty); }
            set { SetValue(HistoryTypeProperty, value); }
        }

        public static readonly DependencyProperty HistoryTypeProperty =
            DependencyProperty.Register("HistoryType", typeof(CommunicationHistoryType), typeof(CallHistoryTabItemControl), new UIPropertyMetadata(CommunicationHistoryType.Conversation));
        #endregion Properties

        /// <summary>
        /// CallHistoryTabItemControl default constructor.
        /// </summary>
        public CallHistoryTabItemControl()
        {
            this.InitializeComponent();

            // Runs once per instance, so the filter choices are fixed for the life of the control.
            SetFilterCategories();

            if (log.IsInfoEnabled)
            {
                log.Info("Creating Voicemail History TabItem");
            }
        }

        #region Public Methods

        /// <summary>
        /// The key is the full type name found by reflection, the same key OnLoaded reads; removing
        /// an existing entry first lets Add store the current DefaultSetting where one was already
        /// cached.
        /// </summary>
        public void SaveSettings()
        {
            string controlType = MethodBase.GetCurrentMethod().DeclaringType.ToString();
            log.Debug("Saving settings for: " + controlType);
            if (UserControlSettingsManager.Instance.Settings.ContainsKey(controlType))
            {
                //remove the old cached setting
                UserControlSettingsManager.Instance.Settings.Remove(controlType);
            }

            UserControlSettingsManager.Instance.Settings.Add(controlType, DefaultSetting);

        }        
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// TryFindResource returns null for a missing key, and casting null to string stays null,
        /// so a missing resource adds a null entry; the two Separators group all-time, date-range
        /// and call-type choices.
        /// </summary>
        private void SetFilterCategories()
        { 
            // OnComboBoxSelectionChanged looks up these same keys and compares the selected item
            // with their text, so the texts here and there must stay identical.
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.All"));
            filterCategories.Add(new Separator());
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Today"));
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Yesterday"));
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last7Days"));
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last30Days"));
            filterCategories.Add(new Separator());
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Missed"));
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Placed"));
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Received"));
            filterCategories.Add((string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Deleted"));
        }

        private void SetHistoryListControlItemSource()
        {
            // ContextIdle priority lets work queued at higher priority, such as layout and
            // rendering of the loading text, run first; the method returns before any of the body
            // runs, and the callback returns null only to fit DispatcherOperationCallback.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (DispatcherOperationCallback)delegate
            {
                log.Debug("Start to set the ItemSource in CallHistoryTabItemControl.");
                // Paired with ClearHistoryListControlItemSource, which turns sorting off while the
                // list is unbound.
                this.HistoryListControl.IsSortable = true;
                // The filtered collection and its view are built while none is held, and only
                // when the manager's voice history is already available. If the history is still
                // null on the first selection, nothing is built, and the binding below resolves to
                // a null view until a later selection succeeds.
                if (ServicesClient.Instance.CommunicationEventManager != null && ServicesClient.Instance.CommunicationEventManager.VoiceConversationHistoryEvents != null && this.filteredCommunicationEvents == null)
                {
                    // Wraps the manager's voice conversation history; later filter changes call
                    // SetFilterType on this instance.
                    this.filteredCommunicationEvents = new CommunicationHistoryViewObservableCollection<CommunicationEvent>(ServicesClient.Instance.CommunicationEventManager.VoiceConversationHistoryEvents, 0);
                    // The view sits on a read-only wrapper, so edits through the view cannot
                    // change the filtered collection.
                    this.communicationEventsCollection = new CustomListCollectionView<CommunicationEvent>(new ReadOnlyObservableCollection<CommunicationEvent>(this.filteredCommunicationEvents));
                    // A binding made while the view was missing is dropped so the one below reads the new view.
                    BindingOperations.ClearBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty);
                }

                // A binding is made only when none exists; ClearHistoryListControlItemSource
                // removes it, so every filter change passes through here again and rebinds.
                if (BindingOperations.GetBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty) == null)
                {
                    Binding bind = new Binding();
                    bind.Mode = BindingMode.OneWay;
                    bind.Source = this;
                    // CommunicationEventsCollection is a plain getter without change notification,
                    // so the binding reads its value when the binding is set rather than tracking
                    // later reassignment.
                    bind.Path = new PropertyPath("CommunicationEventsCollection");
                    BindingOperations.SetBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty, bind);
                }
                // The loading text is hidden even when no view could be built, leaving an empty
                // list.
                LoadingText.Visibility = Visibility.Collapsed;
                log.Debug("End to set the ItemSource in CallHistoryTabItemControl.");
                return null;
            }, null);

        }

        /// <summary>
        /// Undoes SetHistoryListControlItemSource: sorting off, ItemsSource binding removed,
        /// loading text shown; it runs synchronously, while the rebind that follows is deferred.
        /// </summary>
        private void ClearHistoryListControlItemSource()
        {
            log.Debug("Start to clear the ItemSource in CallHistoryTabItemControl.");
            this.HistoryListControl.IsSortable = false;
            BindingOperations.ClearBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty);
            LoadingText.Visibility = Visibility.Visible;
            log.Debug("End to clear the ItemSource in CallHistoryTabItemControl.");
        }
        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// <c>OnLoaded</c> Initializes the CallHistoryTabItemControl
        /// </summary>
        /// <param name="sender"><see cref="System.Object" />The originator of this event.</param>
        /// <param name="e"><see cref="RoutedEventArgs"/> Contains state information and event data associated with a routed event.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            log.Debug("Start to CallHistoryTabItemControl OnLoaded.");
            // Uses the same type-name key as SaveSettings, so a setting saved at unload is found
            // at the next load.
            DefaultSetting = UserControlSettingsManager.GetControlSettings(MethodBase.GetCurrentMethod().DeclaringType.ToString());

            HistoryListControl.SettingsParent = this;

            //Subscribe to Events
            HistoryListControl.ConversationRequested += OnConversationRequested;
            // Subscribing here and unsubscribing in OnUnloaded keeps a single handler each across
            // repeated load and unload cycles.
            HistoryListControl.ContactCardRequested += OnContactCardRequested;
            log.Debug("End to CallHistoryTabItemControl OnLoaded.");
        }

        /// <summary>
        /// <c>OnSelected</c> Select event handler
        /// </summary>
        /// <param name="sender"><see cref="System.Object" />The originator of this event.</param>
        /// <param name="e"><see cref="RoutedEventArgs"/> Contains state information and event data associated with a routed event.</param>
        private void OnSelected(object sender, RoutedEventArgs e)
        {
            log.Debug("Start to CallHistoryTabItemControl OnSelected.");
            // On the first selection nothing is chosen yet, so item 0, the All text from
            // SetFilterCategories, becomes the active filter.
            if (FilterComboBox.Items.Count > 0 && this.SelectedFilter == -1)
            {
                FilterComboBox.SelectedIndex = 0;
            }
            // Shown now and hidden by the deferred SetHistoryListControlItemSource once the
            // binding is in place.
            LoadingText.Visibility = Visibility.Visible;
            SetHistoryListControlItemSource();
            log.Debug("End to CallHistoryTabItemControl OnSelected.");
        }

        /// <summary>
        /// Called when a ContactCardRequested event is received from a child control.
        /// </summary>
        /// <param name="sender">The originator of this event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnContactCardRequested(object sender, ContactCardRequestedEventArgs e)
        {
            // Marking the child's event handled stops it from bubbling further; a new event built
            // from e, carrying this control's own routed event, takes its place so listeners above
            // see it as raised by this tab.
            e.Handled = true;
            ContactCardRequestedEventArgs args = new ContactCardRequestedEventArgs(e);
            args.RoutedEvent = ContactCardRequestedEvent;
            this.RaiseEvent(args);
        }

        private void OnConversationRequested(object sender, ConversationRequestedEventArgs e)
        {
            // Same relay as OnContactCardRequested: the child's event stops here and a copy is
            // raised as this control's ConversationRequestedEvent.
            e.Handled = true;
            ConversationRequestedEventArgs args = new ConversationRequestedEventArgs(e);
            args.RoutedEvent = ConversationRequestedEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// <c>OnUnloaded</c> Unsubscribes the events and save the state
        /// </summary>
        /// <param name="sender"><see cref="System.Object" />The originator of this event.</param>
        /// <param name="e"><see cref="RoutedEventArgs"/> Contains state information and event data associated with a routed event.</param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            log.Debug("Start to CallHistoryTabItemControl OnUnloaded.");
            HistoryListControl.ConversationRequested -= OnConversationRequested;
            HistoryListControl.ContactCardRequested -= OnContactCardRequested;

            // Notifiers are disposed only when the collection exists and holds items; an empty
            // collection keeps its notifiers. A disposed collection is dropped, so the next
            // selection builds a new one that tracks the history again.
            if (this.filteredCommunicationEvents != null && this.filteredCommunicationEvents.Count > 0)
            {
                this.filteredCommunicationEvents.DisposeNotifiers();
                this.filteredCommunicationEvents = null;
            }

            // Settings are stored on every unload, whether or not the collection was dropped.
            SaveSettings();
            log.Debug("End to CallHistoryTabItemControl OnUnloaded.");
        }


        #endregion Event Handlers

        private void OnComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            log.Debug("ComboBoxSelection starts to Change");
            // Acts only while this tab is selected and when a previous item was replaced; the
            // first choice, made from no selection, skips this path, and OnSelected binds the list
            // itself.
            if (IsSelected && e.RemovedItems.Count > 0)
            {
                log.Debug("Change Started");
                // Raised for the whole clear-filter-rebind sequence; the early return for a null
                // selection below leaves it true.
                HistoryListControl.IsFilterChanged = true;
                ComboBox cb = sender as ComboBox;
                if (cb != null)
                {
                    // A cleared selection changes nothing and marks the event handled.
                    if (cb.SelectedItem == null)
                    {
                        e.Handled = true;
                        return;
                    }

                    // Clearing first makes GetBinding return null inside
                    // SetHistoryListControlItemSource, so the rebind at the end creates a fresh
                    // binding.
                    ClearHistoryListControlItemSource();

                    // Each branch compares the selected item with the resource text that
                    // SetFilterCategories added; a Separator or an item matching none leaves the
                    // filter type unchanged, but the list is still cleared and rebound.
                    if (filteredCommunicationEvents == null)
                    {
                        // The voice history was not yet available, so there is nothing to filter.
                    }
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.All") as string))
                    {
                        // filteredCommunicationEvents is set here; the branch above handles the
                        // case where it has not been built yet.
                        filteredCommunicationEvents.SetFilterType(FilterType.All);
                    }
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Today") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Today);
                    }
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Yesterday") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Yesterday);
                    }
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last7Days") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Last7);
                    }
                   
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last30Days") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Last30);
                    }
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Missed") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Missed);
                    }                 
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Placed") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Placed);
                    }
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Received") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Received);
                    }
                    else if (cb.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Deleted") as string))
                    {
                        filteredCommunicationEvents.SetFilterType(FilterType.Deleted);
                    }                    

                    // Deferred through the dispatcher, so the list stays unbound with the loading
                    // text visible until the callback runs.
                    SetHistoryListControlItemSource();
                }
                // Runs before the deferred rebind, so the flag is already false when the new
                // binding is set.
                HistoryListControl.IsFilterChanged = false;
            }
            log.Debug("ComboBoxSelection ends to Change");
        }
    }

}
