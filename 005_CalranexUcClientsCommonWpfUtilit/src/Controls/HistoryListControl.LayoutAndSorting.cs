/*
 * Keeps the history list's item order in step with a per-history-type sort saved in a
 * ControlSetting, and builds the list's columns and input wiring in code. InitializeComponent runs
 * once per instance: it hooks the input handlers and replaces View with a five-column GridView.
 * ApplySort(key, list, setting) looks up the SortSetting stored under the key, resorts the
 * CustomListCollectionView item source with a matching comparer, sets SortCriteria, and writes the
 * view's sort description back. The parameterless ApplySort feeds it HistoryEventType as the key,
 * then restores the selection and blocks further sorting for two seconds through a DispatcherTimer
 * whose tick turns sorting back on.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
	using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
	using Calranex.Uc.Clients.Common.WpfUtilities.Events;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting;
	using DispatcherTimer = System.Windows.Threading.DispatcherTimer;

	/// <summary>
	/// The class that defines the presentation logic for the history list control.
	/// </summary>
	public partial class HistoryListControl : ListView
	{
		#region Dependency Properties

		/// <summary>
		/// Holds the dialed number as a plain string, with a default of null and no change
		/// callback.
		/// </summary>
		public static readonly DependencyProperty DialedPhoneNumberProperty = DependencyProperty.Register("DialedPhoneNumber", typeof(string), typeof(HistoryListControl), new System.Windows.UIPropertyMetadata(null));

		/// <summary>
		/// The dependancy property for the OriginalContact property.
		/// </summary>
		public static readonly DependencyProperty OriginalContactProperty =
			DependencyProperty.Register("OriginalContact", typeof(Contact), typeof(HistoryListControl), new PropertyMetadata(OnOriginalContactPropertyChanged));

		/// <summary>
		/// The dependancy property for the MenuItemCommunicationEventCommandParameter property.
		/// Represents the parameter that is set when the a new menu item is selected.
		/// </summary>
		public static readonly DependencyProperty MenuItemCommunicationEventCommandParameterProperty =
			DependencyProperty.Register("MenuItemCommunicationEventCommandParameter", typeof(CommunicationEventCommandParameter), typeof(HistoryListControl),
										new System.Windows.UIPropertyMetadata(null));

		/// <summary>
		/// The dependancy property for the KeyGestureCommunicationEventCommandParameter property.
		/// Represents the parameter that is set when the a new key gesture is initated.
		/// </summary>
		public static readonly DependencyProperty KeyGestureCommunicationEventCommandParameterProperty =
			DependencyProperty.Register("KeyGestureCommunicationEventCommandParameter", typeof(CommunicationEventCommandParameter), typeof(HistoryListControl),
										new System.Windows.UIPropertyMetadata(null));

		/// <summary>
		/// The dependency property for the SortCriteria property.
		/// </summary>
		public static readonly DependencyProperty SortCriteriaProperty =
			DependencyProperty.Register("SortCriteria", typeof(HistorySortCriteria), typeof(HistoryListControl),
										new System.Windows.UIPropertyMetadata(HistorySortCriteria.Unknown));

        /// <summary>
        /// Registered without metadata, so the default is null and changes raise no callback.
        /// </summary>
        public static readonly DependencyProperty CommunicationHistoryEventsProperty =
            DependencyProperty.Register("CommunicationHistoryEvents", typeof(CustomListCollectionView<CommunicationEvent>), typeof(HistoryListControl));

		/// <summary>
		/// The dependancy property for the Repositioning property.
		/// Determines whether the current communication history list is repositioning the internal list of history events.
		/// </summary>
		public static readonly DependencyProperty RepositioningProperty =
			DependencyProperty.Register("Repositioning", typeof(bool), typeof(HistoryListControl),
										new System.Windows.UIPropertyMetadata(false));


        /// <summary>
        /// Registered without metadata, like CommunicationHistoryEvents: the default is null and
        /// there is no change callback.
        /// </summary>
        public static readonly DependencyProperty SelectedCommunicationEventDelayedProperty =
            DependencyProperty.Register("SelectedCommunicationEventDelayed", typeof(CommunicationEvent), typeof(HistoryListControl));

		/// <summary>
		/// The dependancy property for the HistoryEventType property.
		/// Represents what type of history will be displayed in the ListView control.
		/// </summary>
		public static readonly DependencyProperty HistoryEventTypeProperty =
			DependencyProperty.Register("HistoryEventType", typeof(CommunicationHistoryType), typeof(HistoryListControl),
										new System.Windows.UIPropertyMetadata(CommunicationHistoryType.Conversation));

		/// <summary>
		/// A long whose default is 0, with no change callback.
		/// </summary>
		public static readonly DependencyProperty CurrentTimeProperty =
			DependencyProperty.Register("CurrentTime", typeof(long), typeof(HistoryListControl),
									    new System.Windows.UIPropertyMetadata(0L));

		/// <summary>
		/// Defaults to TimeSpan.Zero, with no change callback.
		/// </summary>
		public static readonly DependencyProperty RestPlayingTimeProperty =
			DependencyProperty.Register("RestPlayingTime", typeof(TimeSpan), typeof(HistoryListControl),
										new System.Windows.UIPropertyMetadata(TimeSpan.Zero));

		#endregion //Dependency Properties

		/// <summary>
		/// Uses Direct routing, so only handlers attached to this control receive the event and it
		/// does not bubble; handlers get ConversationRequestedEventArgs.
		/// </summary>
		public static readonly RoutedEvent ConversationRequestedEvent = EventManager.RegisterRoutedEvent("ConversationRequested",
			RoutingStrategy.Direct, typeof(EventHandler<ConversationRequestedEventArgs>), typeof(HistoryListControl));

		/// <summary>
		/// Also Direct; handlers receive ContactCardRequestedEventArgs.
		/// </summary>
		public static readonly RoutedEvent ContactCardRequestedEvent = EventManager.RegisterRoutedEvent("ContactCardRequested",
			RoutingStrategy.Direct, typeof(EventHandler<ContactCardRequestedEventArgs>), typeof(HistoryListControl));

		#region Layout

		// The layout's parts, filled in by InitializeComponent.
		private bool _contentLoaded;
		/// <summary>
		/// Set to the control itself in InitializeComponent, so every handler attached through it
		/// is attached to this instance.
		/// </summary>
		internal HistoryListControl ListViewHistory;
		/// <summary>
		/// Kept as fields, unlike the Type, Name and Duration columns, which exist only as locals
		/// in InitializeComponent.
		/// </summary>
		internal FixedWidthGridViewColumn DateColumn;
		internal FixedWidthGridViewColumn SubjectColumn;

		/// <summary>
		/// Builds the layout of the control and connects its event handlers.
		/// </summary>
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}

			this._contentLoaded = true;

			this.ListViewHistory = this;
			this.ListViewHistory.Loaded += this.OnCommunicationHistoryListControlLoaded;
			this.ListViewHistory.Unloaded += this.OnCommunicationHistoryListControlUnloaded;
			this.ListViewHistory.SelectionChanged += this.OnListViewSelectionChanged;
			this.ListViewHistory.MouseDoubleClick += this.OnDoubleClickCommunicationEvent;
			this.ListViewHistory.AddHandler(Keyboard.PreviewKeyDownEvent, new KeyEventHandler(this.OnListViewHistoryKeyDown));
			this.ListViewHistory.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.OnClickGridViewColumnHeader));
			this.ListViewHistory.ContextMenuOpening += this.OnListViewHistoryContextMenuOpening;

			this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, this.OnExecutedDeleteHistoryEvent, this.OnCanExecuteDeleteHistoryEvent));
			this.CommandBindings.Add(new CommandBinding(ApplicationCommands.SelectAll, this.OnExecutedSelectAll, this.OnCanExecuteSelectAll));

			// The cells come from the application's CellTemplate* entries and selectors; the header
			// click sort (OnClickGridViewColumnHeader) recognises each column by the same instances.
			GridView gridView = new GridView();
			GridViewColumn typeColumn = new GridViewColumn();
			typeColumn.Header = "Type";
			typeColumn.CellTemplateSelector = this.TryFindResource("CommunicationHistoryTypeIconTemplateSelector") as DataTemplateSelector;
			GridViewColumn nameColumn = new GridViewColumn();
			nameColumn.Header = "Name";
			nameColumn.CellTemplateSelector = this.TryFindResource("CommunicationHistoryFromColumnTemplateSelector") as DataTemplateSelector;
			this.DateColumn = new FixedWidthGridViewColumn();
			this.DateColumn.Header = "Date";
			this.DateColumn.CellTemplate = this.TryFindResource("CellTemplateDate") as DataTemplate;
			GridViewColumn durationColumn = new GridViewColumn();
			durationColumn.Header = "Duration";
			durationColumn.CellTemplateSelector = this.TryFindResource("CommunicationHistoryDurationTemplateSelector") as DataTemplateSelector;
			this.SubjectColumn = new FixedWidthGridViewColumn();
			this.SubjectColumn.Header = "Subject";
			this.SubjectColumn.CellTemplate = this.TryFindResource("CellTemplateSubject") as DataTemplate;
			gridView.Columns.Add(typeColumn);
			gridView.Columns.Add(nameColumn);
			gridView.Columns.Add(this.DateColumn);
			gridView.Columns.Add(durationColumn);
			gridView.Columns.Add(this.SubjectColumn);
			this.View = gridView;
		}

		#endregion //Layout

		#region Methods

		/// <summary>
		/// The logger is named after the declaring type, which is read by reflection from the
		/// current method.
		/// </summary>
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// These static comparer wrappers are shared by every instance; ApplySort uses the
		/// sensitivity wrapper for SortBySensitivity and the date wrapper for the default sort.
		/// </summary>
		private static ComparerWrapper<CommunicationEvent> communicationEventEimNameComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventEimNameComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventNameComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventNameComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventVoiceMailNameComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventVoiceMailNameComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventDateComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventDateComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventSubjectComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventSubjectComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventPriorityComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventPriorityComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventTypeIMComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventTypeIMComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventTypeComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventTypeComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventSensitivityNestedComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventSensitivityNestedComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventDurationComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventDurationComparer());
		private static ComparerWrapper<CommunicationEvent> communicationEventNumberComparer = new ComparerWrapper<CommunicationEvent>(new CommunicationEventNumberComparer());


		/// <summary>
		/// Precondition: list.ItemsSource must be a
		/// CustomListCollectionView&lt;CommunicationEvent&gt; and setting must be non-null,
		/// otherwise cv or the dictionary lookup is null when it is used. Every path resorts cv,
		/// sets SortCriteria and saves the view's sort description under the key.
		/// </summary>
		public void ApplySort(string key, HistoryListControl list, ControlSetting setting)
		{
            log.Debug("Start to Apply Sort for " + key + ".");
            CustomListCollectionView<CommunicationEvent> cv = list.ItemsSource as CustomListCollectionView<CommunicationEvent>;
			AbstractSetting abstractSetting;
			SortSetting sortSetting;

            // When the key is missing, or its entry is not a SortSetting, control falls through to
            // the default sort: date, descending.
            if (setting.ControlSettingsDictionary.ContainsKey(key))
			{
                log.Debug("Apply Sort for " + key + ".");
                sortSetting = null;
                // The as cast gives null for any other AbstractSetting subtype, and that null also
                // leads to the default sort.
                setting.ControlSettingsDictionary.TryGetValue(key, out abstractSetting);
                sortSetting = abstractSetting as SortSetting;

                if (null != sortSetting)
				{
                    log.Debug("SortType Retrieved from SortSettings is: " + sortSetting.Type.ToString());
                    log.Debug("SortDirection Retrieved from SortSettings is " + sortSetting.Direction.ToString());

                    // Sensitivity uses the nested comparer instead of
                    // CustomSortDescription.GetComparer; like the other branch it returns, so
                    // the default date sort below does not override it.
                    if (sortSetting.Type == SortType.SortBySensitivity)
                    {
                        // The two branches differ only in the direction they pass to Resort.
                        if (sortSetting.Direction == ListSortDirection.Ascending)
                        {
                            cv.Resort(communicationEventSensitivityNestedComparer, ListSortDirection.Ascending);
                        }
                        else
                        {
                            cv.Resort(communicationEventSensitivityNestedComparer, ListSortDirection.Descending);
                        }
                        // GetSortCriteria has no case for SortBySensitivity, so this sets
                        // SortCriteria to Unknown.
                        list.SortCriteria = GetSortCriteria(sortSetting.Type, sortSetting.Direction);
                        // GetCustomSortDescription returns null when sortDescriptorsPerView has no
                        // entry for cv, and that null is what SaveSort then receives.
                        SortSetting.SaveSort(key, setting, this.GetCustomSortDescription(cv));
                        return;
                    }
                    else
                    {
                        // for other sort types
                        IComparer<CommunicationEvent> cmp = new ComparerWrapper<CommunicationEvent>(CustomSortDescription.GetComparer(sortSetting.Type));
                        // The saved direction is passed through unchanged;
                        // CustomSortDescription.GetComparer picks the comparer from the saved
                        // SortType.
                        cv.Resort(cmp, sortSetting.Direction);

                        // This is just for changing Sort Criteria when sort column is different from the saved one in SortSettings
                        list.SortCriteria = GetSortCriteria(sortSetting.Type, sortSetting.Direction);

                        SortSetting.SaveSort(key, setting, this.GetCustomSortDescription(cv));
                        return;
                    }
				}
			}

            // The fallback order: for a fresh setting with an empty dictionary, the list ends up
            // sorted by date, newest first, SortCriteria becomes DateDescending, and that sort is
            // saved under the key.
            sortSetting = new SortSetting();
            sortSetting.Direction = ListSortDirection.Descending;
            sortSetting.Type = SortType.SortByDate;

            // Unlike the saved-setting branches, here SortCriteria is set before the resort.
            list.SortCriteria = GetSortCriteria(sortSetting.Type, sortSetting.Direction);
            cv.Resort(communicationEventDateComparer, sortSetting.Direction);

            SortSetting.SaveSort(key, setting, this.GetCustomSortDescription(cv));
            log.Debug("End to Apply Sort for " + key + ".");
		}

        /// <summary>
        /// Returns the sort description stored for this view in sortDescriptorsPerView, or null
        /// when the view has none.
        /// </summary>
        private CustomSortDescription GetCustomSortDescription(CustomListCollectionView<CommunicationEvent> list)
        {
            if (this.sortDescriptorsPerView.ContainsKey(list))
            {
                return this.sortDescriptorsPerView[list];
            }

            return null;
        }

        /// <summary>
        /// Runs only when sorting is allowed, the control is loaded and visible, and SettingsParent
        /// is set; otherwise the call does nothing.
        /// </summary>
        public void ApplySort()
        {
            if (allowSort && this.IsLoaded && this.IsVisible && this.SettingsParent != null)
            {
                // The key is the enum name of HistoryEventType, so each history type keeps its own
                // sort entry in DefaultSetting.
                log.Debug("Try to Apply Sort for " + HistoryEventType.ToString() + ".");
				this.ApplySort(
					this.HistoryEventType.ToString(), this, SettingsParent.DefaultSetting);

                // After the resort, the same item is reselected if it is still in Items. Otherwise
                // the saved index is used, which may point at a different event now that the order
                // has changed.
                if (this.Items.Contains(nextSelectedItem))
                {
                    this.SelectedItem = nextSelectedItem;
                }
                else
                {
                    this.SelectedIndex = nextSelectedIndex;
                }

                // Both checks are needed: the index must be valid and an item must be selected
                // before scrolling to it.
                if (this.SelectedIndex >= 0
                    && this.SelectedItem != null)
                {
					this.ScrollIntoView(this.SelectedItem);
					// The container can be null when no ListViewItem has been generated for the
					// item, so Focus is called only when one is found.
					ListViewItem listViewItem = ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as ListViewItem;
                    if (listViewItem != null)
                    {
                        listViewItem.Focus();
                    }
                }

				if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
				{
					// Queued at ContextIdle, so RetrieveInlinePlayerSlider runs after pending
					// higher-priority dispatcher work, such as layout of the resorted rows, is
					// done.
					this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, new System.Windows.Threading.DispatcherOperationCallback(delegate(object arg)
					{
						this.RetrieveInlinePlayerSlider();
						return null;
					}
					), null);
				}
                  
                // Blocks further sorts; calls within the next two seconds pass none of the work
                // above. The check below keeps a timer that is already running from being
                // replaced.
                allowSort = false;

                if (null == sortTimer)
                {
                    // Created on the dispatcher of the calling thread, so the tick runs on that
                    // same thread.
                    sortTimer = new DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, System.Windows.Threading.Dispatcher.CurrentDispatcher);

                    sortTimer.Interval = TimeSpan.FromSeconds(2);
                    sortTimer.Tick += new EventHandler(OnSortTimerTick);
                    sortTimer.Start();
                }
            }
        }

        /// <summary>
        /// Acts as a single-shot tick: it turns sorting back on, stops the timer, detaches the
        /// handler and clears the field, so the next ApplySort starts a fresh two-second window.
        /// </summary>
        internal void OnSortTimerTick(Object sender, EventArgs e)
        {
            allowSort = true;

            sortTimer.Stop();
            sortTimer.Tick -= OnSortTimerTick;
            sortTimer = null;
        }

        /// <summary>
        /// Saves the current view's sort description under the HistoryEventType key. It requires
        /// SettingsParent to be non-null, because it is used here without a check.
        /// </summary>
        void SaveSort()
        {
            log.Debug("Saving sort");

            log.Debug("Saving sort for: " + Name);
            // If ItemsSource is not a CustomListCollectionView<CommunicationEvent>, this is null,
            // and the lookup in GetCustomSortDescription then receives a null key.
            CustomListCollectionView<CommunicationEvent> startingListView = ItemsSource as CustomListCollectionView<CommunicationEvent>;
            SortSetting.SaveSort(HistoryEventType.ToString(), SettingsParent.DefaultSetting, this.GetCustomSortDescription(startingListView));
            log.Debug("Finish saving sort");
        }

        /// <summary>
        /// Maps a sort type and direction onto the criteria enum. SortByName, SortByNameIM and
        /// SortByNameVoicemail all give NameAscending or NameDescending; for example,
        /// (SortByNameIM, Descending) returns NameDescending.
        /// </summary>
        private static HistorySortCriteria GetSortCriteria(SortType type, ListSortDirection direction)
        {
            #region Sort Date
            if (type == SortType.SortByDate && direction == ListSortDirection.Ascending)
            {
                return HistorySortCriteria.DateAscending;
            }
            else if (type == SortType.SortByDate && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.DateDescending;
            }
            #endregion Sort Date

            #region Sort Duration
            else if (type == SortType.SortByDuration && direction == ListSortDirection.Ascending)
            {
                return HistorySortCriteria.DurationAscending;
            }
            else if (type == SortType.SortByDuration && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.DurationDescending;
            }
            #endregion Sort Duration

            #region Sort Name
            else if (type == SortType.SortByName && direction == ListSortDirection.Ascending)
            {
                return HistorySortCriteria.NameAscending;
            }
            else if (type == SortType.SortByName && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.NameDescending;
            }
            #endregion Sort Name

            else if (type == SortType.SortByNameIM && direction == ListSortDirection.Ascending)
            {
                // The IM name sort shares the Name criteria, so SortCriteria cannot tell it apart
                // from SortByName.
                return HistorySortCriteria.NameAscending;
            }
            else if (type == SortType.SortByNameIM && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.NameDescending;
            }
            #region SortNameVoicemail Name
            else if (type == SortType.SortByNameVoicemail && direction == ListSortDirection.Ascending)
            {
                // The voicemail name sort shares the Name criteria as well.
                return HistorySortCriteria.NameAscending;
            }
            else if (type == SortType.SortByNameVoicemail && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.NameDescending;
            }
            #endregion Sort Name

            #region Sort Priority
            else if (type == SortType.SortByPriority && direction == ListSortDirection.Ascending)
            {
                return HistorySortCriteria.PriorityAscending;
            }
            else if (type == SortType.SortByPriority && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.PriorityDescending;
            }
            #endregion Sort Priority

            #region Sort Subject
            else if (type == SortType.SortBySubject && direction == ListSortDirection.Ascending)
            {
                return HistorySortCriteria.SubjectAscending;
            }
            else if (type == SortType.SortBySubject && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.SubjectDescending;
            }
            #endregion Sort Subject

            #region Sort Type
            else if (type == SortType.SortByType && direction == ListSortDirection.Ascending)
            {
                return HistorySortCriteria.TypeAscending;
            }
            else if (type == SortType.SortByType && direction == ListSortDirection.Descending)
            {
                return HistorySortCriteria.TypeDescending;
            }
            #endregion Sort Type

            else
            {
                // Reached for any type without a case here, such as SortBySensitivity, whatever
                // the direction.
                return HistorySortCriteria.Unknown;
            }
        }
		#endregion //Methods

		/// <summary>
		/// Holds the history event and the selected item whose change is propagated with a delay.
		/// </summary>
		private class DelayPropagationOfCommunicationEventChangedParameter
		{
			/// <summary>
			/// These are public mutable fields, read directly by whatever code receives the
			/// parameter object.
			/// </summary>
			public ConversationHistoryEvent historyEvent;
			public CommunicationEvent selectedItem;

			/// <summary>
			/// Stores both arguments as they are, without checking either for null.
			/// </summary>
			public DelayPropagationOfCommunicationEventChangedParameter(ConversationHistoryEvent conversationHistoryEvent, CommunicationEvent communicationEvent)
			{
				this.historyEvent = conversationHistoryEvent;
				this.selectedItem = communicationEvent;
			}
		}
	}
}
