/*
 * Shows instant-message and presence history in a WPF tab, with a filter combo box and a roster
 * column that collapses and restores. The constructor builds the filter entries from application
 * string resources, with separators between groups. Choosing an entry maps the chosen string to a
 * filter type on the filtered collection. The history list is bound lazily:
 * SetHistoryListControlItemSource queues work at ContextIdle priority that creates the filtered
 * collection and its view on first use and binds ItemsSource to CommunicationEventsCollection.
 * ClearHistoryListControlItemSource removes that binding and shows the loading text. Unloading
 * releases the filtered collection when it holds items, so the next bind rebuilds it.
 */
#pragma warning disable 1591

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Threading;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using System.Collections.ObjectModel;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using log4net;
    using System.Reflection;
    using CommunicationEventFilter = Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.CommunicationHistoryViewObservableCollection<Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent>.FilterType;


    /// <summary>
    /// Interaction logic for EimHistoryTabItemControl.xaml
    /// </summary>
    public partial class EimHistoryTabItemControl : TabItem, Calranex.Uc.Clients.Common.WpfUtilities.Utilities.ISaveSettings {
        public static readonly DependencyProperty OriginalContactProperty =
            DependencyProperty.Register("OriginalContact", typeof(Contact), typeof(EimHistoryTabItemControl));

        public Contact OriginalContact {
            get { return (Contact)GetValue(OriginalContactProperty); }
            set { SetValue(OriginalContactProperty, value); }
        }

        /// <summary>
        /// OnLoaded fills this from the settings manager, keyed by the full name of this class.
        /// </summary>
        public static readonly DependencyProperty DefaultSettingProperty =
            DependencyProperty.Register("DefaultSetting", typeof(ControlSetting), typeof(EimHistoryTabItemControl), new UIPropertyMetadata(null));

        public ControlSetting DefaultSetting {
            get { return (ControlSetting)GetValue(DefaultSettingProperty); }
            set { SetValue(DefaultSettingProperty, value); }
        }

        /// <summary>
        /// Backing list for the combo box entries, in a fixed order: 0 All, 1 separator, 2 Today, 3
        /// Yesterday, 4 Last7Days, 5 Last30Days, 6 separator, 7 Missed, 8 Urgent, 9 Deleted.
        /// </summary>
        private ObservableCollection<object> filterCategories = new ObservableCollection<object>();

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Defaults to -1, which OnSelected reads as "no entry chosen"; SetFilterCategories sets it
        /// to 0 during construction.
        /// </summary>
        public static readonly DependencyProperty SelectedFilterProperty =
            DependencyProperty.Register("SelectedFilter", typeof(int),
            typeof(EimHistoryTabItemControl), new UIPropertyMetadata(-1));

        public static readonly DependencyProperty HistoryTypeProperty =
            DependencyProperty.Register("HistoryType", typeof(CommunicationHistoryType), typeof(EimHistoryTabItemControl),
            new UIPropertyMetadata(CommunicationHistoryType.Eim));

        public CommunicationHistoryType HistoryType {
            get { return (CommunicationHistoryType)GetValue(HistoryTypeProperty); }
            set { SetValue(HistoryTypeProperty, value); }
        }


        /// <summary>
        /// Null until the first deferred bind runs, and set back to null on unload when it holds
        /// items.
        /// </summary>
        private CommunicationHistoryViewObservableCollection<CommunicationEvent> filteredCommunicationEvents;

        public CommunicationHistoryViewObservableCollection<CommunicationEvent> FilteredCommunicationEvents {
            get { return this.filteredCommunicationEvents; }
        }

        /// <summary>
        /// View over a read-only wrapper of the filtered events; it is the ItemsSource the binding
        /// path names, and it is created in the same step as the filtered collection.
        /// </summary>
        private CustomListCollectionView<CommunicationEvent> communicationEventsCollection;

        public CustomListCollectionView<CommunicationEvent> CommunicationEventsCollection {
            get { return this.communicationEventsCollection; }
        }

        private ReadOnlyObservableCollection<object> readOnlyFilterCategories;

        /// <summary>
        /// The wrapper is created once and shares the underlying list, so entries added later still
        /// appear through it.
        /// </summary>
        public ReadOnlyObservableCollection<object> FilterCategories {
            get {
                if (this.readOnlyFilterCategories == null) {
                    this.readOnlyFilterCategories = new ReadOnlyObservableCollection<object>(this.filterCategories);
                }
                return this.readOnlyFilterCategories;
            }
        }

        /// <summary>
        /// Width and MinWidth of grid column 1, saved while the roster is hidden so they can be
        /// restored when it shows again.
        /// </summary>
        private GridLength rosterColumnWidth;
        private double rosterColumnMinWidth;

        /// <summary>
        /// InitializeComponent must run first because ChatMessagesGrid and
        /// ParticipantListScrollViewer are named XAML elements. IsVisible is false until an element
        /// is rendered, so the final call normally saves the starting widths and collapses the
        /// column to Auto.
        /// </summary>
        public EimHistoryTabItemControl() {
            this.InitializeComponent();
            this.SetFilterCategories();
            if (log.IsInfoEnabled) {
                log.Info("Creating Eim History TabItem");
            }
            rosterColumnWidth = this.ChatMessagesGrid.ColumnDefinitions[1].Width;
            rosterColumnMinWidth = this.ChatMessagesGrid.ColumnDefinitions[1].MinWidth;
            RosterExpandedOrCollapsed(this.ParticipantListScrollViewer.IsVisible);
        }

        /// <summary>
        /// Hands this tab to HistoryListControl as its settings parent after the control's settings
        /// are looked up.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e) {
            this.DefaultSetting = UserControlSettingsManager.GetControlSettings(MethodBase.GetCurrentMethod().DeclaringType.ToString());
            this.HistoryListControl.SettingsParent = this;
            
        }

        /// <summary>
        /// The binding is cleared before the notifiers are disposed and the items removed, so the
        /// list stops reading the collection first. An empty collection is kept and reused on the
        /// next bind.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e) {
            ClearHistoryListControlItemSource();
            if (this.filteredCommunicationEvents != null && this.filteredCommunicationEvents.Count > 0) {
                this.filteredCommunicationEvents.DisposeNotifiers();
                this.filteredCommunicationEvents.Clear();
                this.filteredCommunicationEvents = null;
            }
        }

        /// <summary>
        /// Each label is read with TryFindResource as string, so a missing resource adds a null
        /// entry. Selecting index 0 here makes the initial combo selection "All".
        /// </summary>
        private void SetFilterCategories() {
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.All") as string);
            this.filterCategories.Add(new Separator());
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Today") as string);
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Yesterday") as string);
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last7Days") as string);
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last30Days") as string);
            this.filterCategories.Add(new Separator());
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Missed") as string);
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Urgent") as string);
            this.filterCategories.Add(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Deleted") as string);
            this.SelectedFilter = 0;
        }

        public int SelectedFilter {
            get { return (int)GetValue(SelectedFilterProperty); }
            set { SetValue(SelectedFilterProperty, value); }
        }

        /// <summary>
        /// Acts only when this tab is selected and some item was deselected. The first selection,
        /// which removes nothing, is therefore ignored. The chosen item is compared against the
        /// same resource strings used to build the list. A Separator matches none of them, so the
        /// filter stays as it was but the list is still rebound. IsFilterChanged goes back to false
        /// before the deferred rebind actually runs.
        /// </summary>
        private void OnComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e) {
            log.Debug("ComboBoxSelection starts to Change");
            if (this.IsSelected && e.RemovedItems.Count > 0) {
                this.HistoryListControl.IsFilterChanged = true;
                ComboBox comboBox = sender as ComboBox;
                if (null != comboBox) {
                    this.ClearHistoryListControlItemSource();
                    if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.All") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.All);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Today") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.Today);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Yesterday") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.Yesterday);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last7Days") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.Last7);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Last30Days") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.Last30);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Missed") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.Missed);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Urgent") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.Urgent);
                    }
                    else if (comboBox.SelectedItem.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Filter.Type.Deleted") as string)) {
                        this.filteredCommunicationEvents.SetFilterType(CommunicationEventFilter.Deleted);
                    }
                    this.SetHistoryListControlItemSource();
                }
                this.HistoryListControl.IsFilterChanged = false;
            }
            log.Debug("ComboBoxSelection ends to Change");
        }

        /// <summary>
        /// Queued at ContextIdle, so the work runs after pending layout and input work, and the
        /// loading text stays visible until then. The binding is added only when none exists, so
        /// repeated calls do not stack bindings. On first use, or after unload has dropped the
        /// filtered collection, the source defaults to the All filter and a new view is built
        /// around it.
        /// </summary>
        private void SetHistoryListControlItemSource() {
            this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (DispatcherOperationCallback)((state) => {
                this.HistoryListControl.IsSortable = true;

                if (this.filteredCommunicationEvents == null) {
                    this.filteredCommunicationEvents =
                        new CommunicationHistoryViewObservableCollection<CommunicationEvent>(ServicesClient.Instance.CommunicationEventManager.InstantMessageAndPresenceEvents, CommunicationEventFilter.All);
                    this.communicationEventsCollection = new CustomListCollectionView<CommunicationEvent>(new ReadOnlyObservableCollection<CommunicationEvent>(this.filteredCommunicationEvents));
                }

                if (null == BindingOperations.GetBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty)) {
                    Binding binding = new Binding();
                    binding.Mode = BindingMode.OneWay;
                    binding.Source = this;
                    binding.Path = new PropertyPath("CommunicationEventsCollection");
                    BindingOperations.SetBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty, binding);
                }

                this.LoadingText.Visibility = Visibility.Collapsed;
                return null;
            }), null);

        }

        /// <summary>
        /// Turns off sorting and removes ItemsSource, so the list shows nothing while the loading
        /// text is visible.
        /// </summary>
        private void ClearHistoryListControlItemSource() {
            this.HistoryListControl.IsSortable = false;
            BindingOperations.ClearBinding(this.HistoryListControl, ItemsControl.ItemsSourceProperty);
            this.LoadingText.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// When no filter has been chosen yet, picks the first entry. Every time the tab is
        /// selected, it shows the loading text and schedules the bind.
        /// </summary>
        private void OnSelected(object sender, RoutedEventArgs e) {
            if (this.FilterComboBox.Items.Count > 0 && this.SelectedFilter == -1) {
                this.FilterComboBox.SelectedIndex = 0;
            }
            this.LoadingText.Visibility = Visibility.Visible;
            this.SetHistoryListControlItemSource();

        }


        /// <summary>
        /// Satisfies ISaveSettings; this tab persists nothing.
        /// </summary>
        public void SaveSettings() {
        }

        /// <summary>
        /// NewValue arrives boxed, so casting to bool? skips any value that is not a bool.
        /// </summary>
        private void RosterIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            var val = e.NewValue as bool?;
            if (val.HasValue) {
                RosterExpandedOrCollapsed(val.Value);
            }
        }

        /// <summary>
        /// Example: with column 1 at 250 px and MinWidth 150, hiding the roster saves 250 and 150,
        /// then sets Auto and 0 so the column shrinks to its hidden content. Showing the roster
        /// puts 250 and 150 back. Any user resize made while the roster is visible is kept, because
        /// it is saved on the next hide.
        /// </summary>
        private void RosterExpandedOrCollapsed(bool visible) {
            var rosterColumn = this.ChatMessagesGrid.ColumnDefinitions[1];
            if (visible) {
                rosterColumn.Width = this.rosterColumnWidth;
                rosterColumn.MinWidth = this.rosterColumnMinWidth;
            } else {
                this.rosterColumnWidth = rosterColumn.Width;
                this.rosterColumnMinWidth = rosterColumn.MinWidth;
                rosterColumn.Width = GridLength.Auto;
                rosterColumn.MinWidth = 0;
            }
        }
    }
}
