/*
 * Presents the voicemail list as a tab. It fills a filter list from application resource strings
 * and builds a filtered view over the service client's voicemail events when the tab is selected.
 * It rebinds the history list whenever the filter combo box changes. Binding runs on the
 * dispatcher at ContextIdle, and a filter change clears the binding first so the next bind reads
 * the current view. Conversation and contact card requests from the embedded history list are
 * stopped and raised again as this tab's own bubbling events, and the volume keys are routed to
 * the voicemail player. The control's setting is read on Loaded and written back under the same
 * type name on Unloaded.
 */
using System;
using System.Reflection;
using System.Windows.Controls;
using System.Windows;
using System.Collections.ObjectModel;
using log4net;

using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using FilterType = Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.CommunicationHistoryViewObservableCollection<Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent>.FilterType;
using System.Windows.Data;
using System.Windows.Threading;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for VoicemailHistoryTabItemControl.xaml
    /// </summary>
    public partial class VoicemailHistoryTabItemControl : TabItem, ISaveSettings
    {
        /// <summary>
        /// One logger for the class, named after the declaring type found at run time.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region RoutedEvent
        /// <summary>
        /// Identifies the VoicemailHistoryTabItemControl.ConversationRequested routed event.
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent =
            EventManager.RegisterRoutedEvent(
                "ConversationRequested",
                    RoutingStrategy.Bubble, typeof(EventHandler<ConversationRequestedEventArgs>),
                        typeof(VoicemailHistoryTabItemControl));

        /// <summary>
        /// Add/Remove ConversationRequestedEvent handler.
        /// </summary>
        public event EventHandler<ConversationRequestedEventArgs> ConversationRequested
        {
            // The handler goes into the element's routed-event store rather than a delegate field,
            // so it runs when OnConversationRequested raises ConversationRequestedEvent from this
            // tab.
            add { this.AddHandler(ConversationRequestedEvent, value); }
            remove { this.RemoveHandler(ConversationRequestedEvent, value); }
        }

        /// <summary>
        /// Identifies the VoicemailHistoryTabItemControl.ContactCardRequested routed event.
        /// </summary>
        public static readonly RoutedEvent ContactCardRequestedEvent =
            EventManager.RegisterRoutedEvent(
                "ContactCardRequested",
                    RoutingStrategy.Bubble, typeof(EventHandler<ContactCardRequestedEventArgs>),
                        typeof(VoicemailHistoryTabItemControl));

        /// <summary>
        /// Add/Remove ContactCardRequestedEvent handler.
        /// </summary>
        public event EventHandler<ContactCardRequestedEventArgs> ContactCardRequested
        {
            // Kept in the routed-event store like ConversationRequested; OnContactCardRequested is
            // what raises this event from the tab.
            add { this.AddHandler(ContactCardRequestedEvent, value); }
            remove { this.RemoveHandler(ContactCardRequestedEvent, value); }
        }
        #endregion

        #region UIDependencyProperties, Normal Property
        /// <summary>
        /// The backing store for OriginalContact
        /// </summary>
        public static readonly DependencyProperty OriginalContactProperty =
            DependencyProperty.Register(
                "OriginalContact",
                    typeof(Contact),
                        typeof(VoicemailHistoryTabItemControl));

        /// <summary>
        /// Gets or sets a value(Contact) for OriginalContact,
        /// This parameter is used to carry the origin user selected contact we get when DataContext is set
        /// </summary>
        public Contact OriginalContact
        {
            get
            {
                return (Contact)GetValue(OriginalContactProperty);
            }

            set
            {
                SetValue(OriginalContactProperty, value);
            }
        }
        /// <summary>
        /// The backing store for DefaultSetting
        /// </summary>
        public static readonly DependencyProperty DefaultSettingProperty =
            DependencyProperty.Register(
                "DefaultSetting",
                typeof(ControlSetting),
                typeof(VoicemailHistoryTabItemControl), new UIPropertyMetadata(null));
        /// <summary>
        /// Gets or sets a value for DefaultSetting.
        /// </summary>
        public ControlSetting DefaultSetting
        {
            // Holds whatever UserControlSettingsManager returned in OnLoaded, and SaveSettings
            // writes this same object back; the metadata default is null.
            get { return (ControlSetting)GetValue(DefaultSettingProperty); }
            set { SetValue(DefaultSettingProperty, value); }
        }
        #endregion

        #region Bindable properties
        /// <summary>
        /// Created lazily in SetHistoryListControlItemSource and set back to null in OnUnloaded
        /// when it holds items; while it is null a filter change does no clearing or filtering.
        /// </summary>
        private CommunicationHistoryViewObservableCollection<CommunicationEvent> filteredCommunicationEvents;


        /// <summary>
        /// Gets a value for FilteredCommunicationEvents.
        /// </summary>
        public CommunicationHistoryViewObservableCollection<CommunicationEvent> FilteredCommunicationEvents
        {
            get
            {
                return this.filteredCommunicationEvents;
            }
        }

        /// <summary>
        /// Read-only view over filteredCommunicationEvents. The ItemsSource binding points at this
        /// property, which raises no change notice, so a new instance is only picked up after the
        /// binding is cleared and set again.
        /// </summary>
        private CustomListCollectionView<CommunicationEvent> communicationEventsCollection;
        /// <summary>
        /// Gets a value for CommunicationEventsCollection.
        /// </summary>
        public CustomListCollectionView<CommunicationEvent> CommunicationEventsCollection
        {
            get
            {
                return this.communicationEventsCollection;
            }
        }

        #region FilterCategoriesProperty
        private ReadOnlyObservableCollection<object> readOnlyFilterCategories;
        /// <summary>
        /// Gets FilterCategories.
        /// </summary>
        public ReadOnlyObservableCollection<object> FilterCategories
        {
            get
            {
                // Built on first read only; because it wraps the same filterCategories instance,
                // entries added later still show through.
                if (this.readOnlyFilterCategories == null)
                {
                    this.readOnlyFilterCategories = new ReadOnlyObservableCollection<object>(this.filterCategories);
                }

                return this.readOnlyFilterCategories;
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this exists when
        /// SetFilterCategories fills it. The entries end up as All, separator, Today, Yesterday,
        /// Last7Days, Last30Days, separator, Unread, Read, Urgent, Private, Deleted: twelve in all,
        /// with All at index 0.
        /// </summary>
        private ObservableCollection<object> filterCategories = new ObservableCollection<object>();

        #endregion

        #region SelectedFilterProperty
        /// <summary>
        /// Backing store for the SelectedFilter property.
        /// </summary>
        public static readonly DependencyProperty SelectedFilterProperty =
            DependencyProperty.Register(
                "SelectedFilter",
                typeof(int),
                typeof(VoicemailHistoryTabItemControl), new UIPropertyMetadata(-1));

        /// <summary>
        /// Gets or sets SelectedFilter.
        /// </summary>
        public int SelectedFilter
        {
            // The metadata default of -1 means no filter has been chosen yet; OnSelected tests for
            // it before selecting the first combo box entry.
            get { return (int)GetValue(SelectedFilterProperty); }
            set { SetValue(SelectedFilterProperty, value); }
        }
        #endregion

        #region HistoryTypeProperty
        /// <summary>
        /// Backing store for the HistoryType property.
        /// </summary>
        public static readonly DependencyProperty HistoryTypeProperty =
            DependencyProperty.Register(
                "HistoryType",
                typeof(CommunicationHistoryType),
                typeof(VoicemailHistoryTabItemControl), new UIPropertyMetadata(CommunicationHistoryType.Voicemail));
        
        /// <summary>
        /// Gets or sets HistoryType.
        /// </summary>
        public CommunicationHistoryType HistoryType
        {
            get { return (CommunicationHistoryType)GetValue(HistoryTypeProperty); }
            set { SetValue(HistoryTypeProperty, value); }
        }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the VoicemailHistoryTabItemControl.
        /// </summary>
        public VoicemailHistoryTabItemControl()
            : base()
        {
            InitializeComponent();
            // Each call appends to the list, so running it a second time on the same instance
            // would add a second copy of every entry.
            SetFilterCategories();

            if (log.IsInfoEnabled)
            {
                log.Info("Creating Voicemail History TabItem");
            }
        }

        private void SetFilterCategories()
        {
            // TryFindResource returns null instead of throwing when the key is missing, and the as
            // cast also gives null for a non-string resource, so a missing text becomes a null
            // entry.
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.All") as string);
            // Separators are real items in the list; none of the string comparisons in
            // OnComboBoxSelectionChanged matches them.
            this.filterCategories.Add(new Separator());
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Today") as string);
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Yesterday") as string);
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last7Days") as string);
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last30Days") as string);
            this.filterCategories.Add(new Separator());
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Unread") as string);
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Read") as string);
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Urgent") as string);
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Private") as string);
            this.filterCategories.Add(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Deleted") as string);
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Step of one volume key press on the voicemail player, the same step as the call volume.
        /// </summary>
        private const int playerVolumeStep = 25;

        /// <summary>
        /// The volume keys of this tab change the voicemail player's volume, not the call's.
        /// </summary>
        private void BindCommunicationEventCommands()
        {
            // Both commands share one CanExecute check, so neither runs while the manager or its
            // message player is missing.
            ConversationCommands.BindVolumeUpCommandToUIElement(this, this.OnExecutedPlayerVolumeUp, this.OnCanExecutePlayerVolume);
            ConversationCommands.BindVolumeDownCommandToUIElement(this, this.OnExecutedPlayerVolumeDown, this.OnCanExecutePlayerVolume);
        }

        private void OnCanExecutePlayerVolume(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Both the manager and its MessagePlayer must exist. Marking the query handled stops
            // it here, so elements further up the tree do not answer for the same command.
            e.CanExecute = ServicesClient.Instance.CommunicationEventManager != null &&
                           ServicesClient.Instance.CommunicationEventManager.MessagePlayer != null;
            e.Handled = true;
        }

        private void OnExecutedPlayerVolumeUp(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Asks for a step of +25 and logs the level that ChangeVolumeLevel returns after the
            // change.
            log.Info("Voicemail player volume set to " + ServicesClient.Instance.CommunicationEventManager.ChangeVolumeLevel(playerVolumeStep));
        }

        private void OnExecutedPlayerVolumeDown(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Same call with -25, so one key press down undoes one key press up.
            log.Info("Voicemail player volume set to " + ServicesClient.Instance.CommunicationEventManager.ChangeVolumeLevel(-playerVolumeStep));
        }

        /// <summary>
        /// Set the HistoryListControl item source
        /// </summary>
        void SetHistoryListControlItemSource()
        {
            // ContextIdle is a low dispatcher priority, so the bind runs after pending input,
            // layout and render work rather than inside the handler that called it. The caller
            // returns before this runs.
            this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new DispatcherOperationCallback(
                obj =>
                {
                    log.Debug("Start to set the ItemSource in VoicemailHistoryTabItemControl.");

                    // Make it sortable.
                    this.HistoryListControl.IsSortable = true;

                    // The filtered view is created on a run where the manager and its voicemail
                    // list exist and no view is held; later runs reuse it and only rebind.
                    if (ServicesClient.Instance.CommunicationEventManager != null &&
                        ServicesClient.Instance.CommunicationEventManager.VoiceMailEvents != null &&
                        this.filteredCommunicationEvents == null)
                    {
                        // The new view always starts on FilterType.All; any other filter only
                        // applies after a later combo box change.
                        this.filteredCommunicationEvents =
                            new CommunicationHistoryViewObservableCollection<CommunicationEvent>(
                                ServicesClient.Instance.CommunicationEventManager.VoiceMailEvents,
                                FilterType.All);
                        
                        // The read-only wrapper keeps the list view from changing the filtered
                        // collection's items.
                        this.communicationEventsCollection = new CustomListCollectionView<CommunicationEvent>(new ReadOnlyObservableCollection<CommunicationEvent>(this.filteredCommunicationEvents));
                        // Dropping the old binding makes the check below succeed, so a fresh
                        // binding reads the new CommunicationEventsCollection.
                        BindingOperations.ClearBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty);
                    }

                    // The binding is null on the first run and after
                    // ClearHistoryListControlItemSource; an existing binding is left untouched.
                    if (BindingOperations.GetBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty) == null)
                    {
                        // Set the calllog itemsource
                        Binding binding = new Binding();
                        binding.Mode = BindingMode.OneWay;
                        binding.Source = this;
                        binding.Path = new PropertyPath("CommunicationEventsCollection");
                        BindingOperations.SetBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty, binding);
                    }

                    // The loading text is hidden even when no view could be made because the
                    // manager or its voicemail list was null.
                    this.LoadingText.Visibility = Visibility.Collapsed;

                    log.Debug("End to set the ItemSource in VoicemailHistoryTabItemControl.");
                    // DispatcherOperationCallback has to return an object; nothing reads this
                    // null.
                    return null;
                }), null);
        }

        void ClearHistoryListControlItemSource()
        {
            log.Debug("Start to clear the ItemSource in VoicemailHistoryTabItemControl."); 

            // Disable the sortable and clear the sorting
            this.HistoryListControl.IsSortable = false;

            // With the binding gone the list shows no items until SetHistoryListControlItemSource
            // binds again.
            BindingOperations.ClearBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty);

            // Show the loading text
            this.LoadingText.Visibility = Visibility.Visible;

            log.Debug("End to clear the ItemSource in VoicemailHistoryTabItemControl."); 
        }
        #endregion

        #region TabItem Events
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            log.Debug("Start to VoicemailHistoryTabItemControl OnLoaded.");

            // Initialize DefaultSetting - We only read the setting
            this.DefaultSetting = UserControlSettingsManager.GetControlSettings(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());

            this.HistoryListControl.SettingsParent = this;

            // WPF can raise Loaded more than once, and OnUnloaded removes these same handlers, so
            // they do not pile up across load and unload cycles.
            this.HistoryListControl.ConversationRequested += OnConversationRequested;
            this.HistoryListControl.ContactCardRequested += OnContactCardRequested;

            this.BindCommunicationEventCommands();

            log.Debug("End to VoicemailHistoryTabItemControl OnLoaded.");
        }

        private void OnSelected(object sender, RoutedEventArgs e)
        {
            log.Debug("Start to VoicemailHistoryTabItemControl OnSelected.");

            // Only the first selection with no filter chosen picks entry 0 (All). Changing
            // SelectedIndex from -1 leaves RemovedItems empty, so OnComboBoxSelectionChanged does
            // no filtering for that change.
            if (this.FilterComboBox.Items.Count > 0 &&
                this.SelectedFilter == -1)
            {
                this.FilterComboBox.SelectedIndex = 0;
            }

            // Shown now and hidden again by the queued bind once it runs.
            LoadingText.Visibility = Visibility.Visible;
            this.SetHistoryListControlItemSource();

            log.Debug("End to VoicemailHistoryTabItemControl OnSelected.");
        }

        private void OnContactCardRequested(object sender, ContactCardRequestedEventArgs e)
        {
            // Stop routing event from HistoryList
            e.Handled = true;

            // Construct new event
            ContactCardRequestedEventArgs newArgs = new ContactCardRequestedEventArgs(e);
            // Marking the original handled stops it bubbling further on its own, and the copy
            // carries this tab's event identity, so outer listeners attach to the tab rather than
            // the inner list.
            newArgs.RoutedEvent = ContactCardRequestedEvent;

            // Raise new event
            this.RaiseEvent(newArgs);
        }

        private void OnConversationRequested(object sender, ConversationRequestedEventArgs e)
        {
            // Stop routing event from HistoryList
            e.Handled = true;

            // Construct new event
            ConversationRequestedEventArgs newArgs = new ConversationRequestedEventArgs(e);
            // Same forwarding as OnContactCardRequested, here for conversation requests.
            newArgs.RoutedEvent = ConversationRequestedEvent;

            // Raise new event
            this.RaiseEvent(newArgs);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            log.Debug("Start to VoicemailHistoryTabItemControl OnUnloaded.");

            // Pairs with the subscriptions made in OnLoaded.
            this.HistoryListControl.ConversationRequested -= OnConversationRequested;
            this.HistoryListControl.ContactCardRequested -= OnContactCardRequested;

            // An empty view keeps its notifiers and its reference, so the next
            // SetHistoryListControlItemSource reuses it. A non-empty view is disposed and nulled,
            // and a fresh one is built on the next selection.
            if (this.filteredCommunicationEvents != null &&
                this.filteredCommunicationEvents.Count > 0)
            {
                this.filteredCommunicationEvents.DisposeNotifiers();
                this.filteredCommunicationEvents = null;
            }

            // Save settings when control is unloaded
            this.SaveSettings();

            log.Debug("End to VoicemailHistoryTabItemControl OnUnloaded.");
        }

        private void OnComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            log.Debug("ComboBoxSelection starts to Change");
            // Acts only while this tab is selected and only when an entry was replaced. For
            // example, going from All to Today gives one removed item and is filtered, while the
            // first pick from -1 removes nothing and is skipped.
            if (this.IsSelected && e.RemovedItems.Count > 0)
            {
                log.Debug("Change Started");
                // IsFilterChanged stays true through the clear and filter steps and is reset
                // below. The player resources are released before the list loses its items.
                this.HistoryListControl.IsFilterChanged = true;
                this.HistoryListControl.DisposeVoicemailPlayerResources();

                ComboBox comboBox = sender as ComboBox;
                // With no view built yet, nothing is cleared or filtered and only the flag is
                // reset.
                if (comboBox != null && this.FilteredCommunicationEvents != null)
                {
                    // Clearing hides the list and shows the loading text while the filter changes.
                    // A separator entry matches no branch below, so the old filter stays, but the
                    // list is still cleared and rebound.
                    this.ClearHistoryListControlItemSource();
                    // The chosen item is matched against the same resource strings used to build
                    // the list, so a display text can only map to one category. The filter is
                    // applied only once FilteredCommunicationEvents has been created.
                    if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.All") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.All);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Today") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Today);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Yesterday") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Yesterday);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last7Days") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Last7);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last30Days") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Last30);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Unread") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Unread);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Read") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Read);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Urgent") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Urgent);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Private") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Private);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Deleted") as string))
                    {
                        this.FilteredCommunicationEvents.SetFilterType(FilterType.Deleted);
                    }
                    // Only queues the rebind; it runs after this handler has returned and after
                    // IsFilterChanged has been set back to false.
                    this.SetHistoryListControlItemSource();
                }
                this.HistoryListControl.IsFilterChanged = false;
            }
            log.Debug("ComboBoxSelection ends to Change");
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Save settings for this user control.
        /// </summary>
        public void SaveSettings()
        {
            // Gives the full name of this class, the same key OnLoaded reads with, so the setting
            // saved here is the one loaded next time.
            string controlName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
            log.Debug("Saving settings for: " + controlName);

            // Remove key if existing in Settings since we will add a new one
            if (UserControlSettingsManager.Instance.Settings.ContainsKey(controlName))
            {
                // Removing first means the Add below inserts a new entry and does not meet an
                // existing key.
                UserControlSettingsManager.Instance.Settings.Remove(controlName);
            }

            // Preserve the old DefaultSetting
            UserControlSettingsManager.Instance.Settings.Add(controlName, (AbstractSetting)DefaultSetting);
        }
        #endregion
    }
}
