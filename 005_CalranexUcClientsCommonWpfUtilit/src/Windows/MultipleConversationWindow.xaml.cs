/*
 * Hosts a list of voice conversations in one window and keeps the selected conversation and
 * participant in step with shared parameter objects, so keyboard-gesture commands act on the
 * current selection. On load it hooks the conversation manager's local voice conversations, builds
 * title and height bindings and binds every command. After that it closes itself once no listed
 * conversation is accepted. Moves and resizes reposition the conversation dialpad and debounce a
 * video relayout on a pool thread. Closing is intercepted so calls are ended or disposed and the
 * user may be warned. DTMF key presses and contact drops are routed to the dialpad or raised as
 * bubbling routed events.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;

    using GarroVel;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
    using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Notifications;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

    using log4net;

    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;

    using Keyboard = System.Windows.Input.Keyboard;
    using DataObject = System.Windows.DataObject;
    using Timer = System.Timers.Timer;
    using MediaState = Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaState;

    public partial class MultipleConversationWindow : CustomWindow
    {
        /// <summary>
        /// Logger shared by every instance; several debug calls pass an empty string when debug
        /// logging is off, so no message text is built in that case.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(MultipleConversationWindow));

        /// <summary>
        /// Bubbling routed event raised by the WPF drop handler when ContactDragDropData lands on a
        /// conversation row; its arguments carry the unique dropped contacts and the conversation
        /// under the drop point.
        /// </summary>
        public static readonly RoutedEvent ConversationWindowWpfDroppedEvent =
            EventManager.RegisterRoutedEvent(
                "ConversationWindowWpfDropped",
                RoutingStrategy.Bubble,
                typeof(EventHandler<ConversationWindowWpfDropEventArgs>),
                typeof(MultipleConversationWindow));

        /// <summary>
        /// Bubbling routed event raised by OnConversationDrop when the native drag-drop helper
        /// delivers a contact string onto a conversation row.
        /// </summary>
        public static readonly RoutedEvent SessionWindowDroppedEvent =
            EventManager.RegisterRoutedEvent(
                "SessionWindowDropped",
                RoutingStrategy.Bubble,
                typeof(EventHandler<SessionWindowDropEventArgs>),
                typeof(MultipleConversationWindow));

        /// <summary>
        /// Bubbling routed event carrying ContactFoundEventArgs; handlers attach through the
        /// RosterContactDoubleClicked wrapper below.
        /// </summary>
        public static readonly RoutedEvent RosterContactDoubleClickedEvent =
            EventManager.RegisterRoutedEvent(
                "RosterContactDoubleClicked",
                RoutingStrategy.Bubble,
                typeof(EventHandler<ContactFoundEventArgs>),
                typeof(MultipleConversationWindow));

        /// <summary>
        /// Bubbling routed event with plain RoutedEventArgs; handlers attach through the
        /// OpenHelpTopicsRequested wrapper below.
        /// </summary>
        public static readonly RoutedEvent OpenHelpTopicsRequestedEvent =
            EventManager.RegisterRoutedEvent(
                "OpenHelpTopicsRequested",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(MultipleConversationWindow));

        /// <summary>
        /// Defaults to false; the Activated handler forces Topmost on briefly and then restores it
        /// to this value, so only a true value leaves the window pinned above others.
        /// </summary>
        public static readonly DependencyProperty IsTopMostWindowProperty = DependencyProperty.Register(
            "IsTopMostWindow",
            typeof(bool),
            typeof(MultipleConversationWindow),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Written by RefreshCurrentSelectedConversation from the list's selected item and copied
        /// into KeyGestureConversationCommandParameter, so it must be refreshed whenever the
        /// selection changes.
        /// </summary>
        public static readonly DependencyProperty CurrentSelectedConversationProperty = 
            DependencyProperty.Register(
                "CurrentSelectedConversation", 
                typeof(Conversation), 
                typeof(MultipleConversationWindow),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Created once in BindConversationCommands and handed to every conversation command
        /// binding; because all bindings hold this one object, updating its CurrentConversation
        /// retargets every key gesture at the same time.
        /// </summary>
        public static readonly DependencyProperty KeyGestureConversationCommandParameterProperty = 
            DependencyProperty.Register(
                "KeyGestureConversationCommandParameter",
                typeof(ConversationCommandParameter),
                typeof(MultipleConversationWindow),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Chosen by RefreshCurrentSelectedParticipant: the only remote participant, null when
        /// there are none, or the roster's choice when there are several.
        /// </summary>
        public static readonly DependencyProperty CurrentSelectedParticipantProperty = 
            DependencyProperty.Register(
                "CurrentSelectedParticipant", 
                typeof(Participant), 
                typeof(MultipleConversationWindow),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Created once in BindParticipantCommands and shared by every participant command binding;
        /// its CurrentParticipant is overwritten each time the selected participant is recomputed.
        /// </summary>
        public static readonly DependencyProperty KeyGestureParticipantCommandParameterProperty = 
            DependencyProperty.Register(
                "KeyGestureParticipantCommandParameter",
                typeof(ParticipantCommandParameter),
                typeof(MultipleConversationWindow),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Defaults to false; only when true does the VideoControl getter search the item template
        /// for a video control.
        /// </summary>
        public static readonly DependencyProperty IsVideoWindowProperty =
            DependencyProperty.Register("IsVideoWindow", typeof(bool), typeof(MultipleConversationWindow), new UIPropertyMetadata(false));

        /// <summary>
        /// Set by ShowFullscreen before the conversation control lookup, so it can hold a
        /// full-screen window even when this window had no control to hand it; ExitFullscreen acts
        /// on it.
        /// </summary>
        private FullScreenWindow fullScreenVideoRef;//reference to full screen video window

        /// <summary>
        /// Cached VideoControl found in the template of the current voice conversation's row; it
        /// can be null, and it is dropped by ClearRemoteVideoReference or by a lookup that reaches
        /// a leaf element.
        /// </summary>
        private VideoControl videoControl;
        /// <summary>
        /// Passed to ApplyControlSettings when the window source is initialized; the shorter
        /// constructors supply Rect.Empty.
        /// </summary>
        private Rect rect;

        /// <summary>
        /// Set on every move or resize and cleared by the relayout worker each pass, so the worker
        /// only stops once a whole 100 ms sleep passes with no new change.
        /// </summary>
        private bool windowSizeOrLocationChanging;
        /// <summary>
        /// True while a relayout worker is queued or looping, so further changes only raise the
        /// flag above instead of queueing another worker.
        /// </summary>
        private bool windowSizeOrLocationChangingThreadRunning;

        /// <summary>
        /// Watches Window.WindowStateProperty on this window; created in the Loaded handler.
        /// </summary>
        private PropertyChangeNotifier windowStateNotifier;

        /// <summary>
        /// True for the duration of OnWindowClosing; both the Close overload and the
        /// collection-changed auto-close check it, so a close is not started again while the
        /// closing logic (and its dialogs) is running.
        /// </summary>
        private bool isClosing;
        /// <summary>
        /// Raised while OnWindowClosing is showing its warning if a conversation is added to the
        /// list, so the close logic recounts from a fresh snapshot.
        /// </summary>
        private bool isUpdateNeeded;
        /// <summary>
        /// Paired with parkedCallTimerQueue by position: each removeParkedConversation call
        /// enqueues one id here and one timer there, and each timeout dequeues the head of both.
        /// </summary>
        private Queue<String> parkedCallConversationIdQueue;
        /// <summary>
        /// Holds the one-shot timers started by removeParkedConversation, oldest first; the timeout
        /// handler dequeues the head rather than the timer that actually fired.
        /// </summary>
        private Queue<Timer> parkedCallTimerQueue;

        /// <summary>
        /// Only created when the constructor is asked for it; it is registered with the native
        /// window handle in the Loaded handler and reports drops to OnConversationDrop.
        /// </summary>
        private DragDropHelperClass dragDropHelper;
        /// <summary>
        /// Cleared when saved window settings were applied at source initialization.
        /// </summary>
        private bool placeRelativeToMoc;
        /// <summary>
        /// Backing field for IsFullScreenActive; ShowFullscreen sets it to true just before hiding
        /// this window.
        /// </summary>
        private bool fullScreenShowing;

        public FullScreenWindow FullScreenVideoRef
        {
            get
            {
                return this.fullScreenVideoRef;
            }
        }

        /// <summary>
        /// Wrapped videoControl. To update the Layout when video collapes.
        /// </summary>
        public VideoControl VideoControl
        {
            // Searches lazily only for video windows and only while nothing is cached; the result
            // can still be null when the current voice conversation has no generated row or no
            // video control in it.
            get
            {
                if (videoControl == null && IsVideoWindow)
                {
                    tryGetCurrentVideoControl();
                }

                return videoControl;
            }
        }

        public bool PlaceRelativeToMoc
        {
            get
            {
                return this.placeRelativeToMoc;
            }

            set
            {
                this.placeRelativeToMoc = value;
            }
        }

        public bool IsFullScreenActive
        {
            get
            {
                return this.fullScreenShowing;
            }

            set
            {
                this.fullScreenShowing = value;
            }
        }

        /// <summary>
        /// CLR event wrapper over the routed event, so += attaches a handler that also receives
        /// instances bubbling up from child elements.
        /// </summary>
        public event EventHandler<ConversationWindowWpfDropEventArgs> ConversationWindowWpfDropped
        {
            add
            {
                this.AddHandler(ConversationWindowWpfDroppedEvent, value);
            }

            remove
            {
                this.RemoveHandler(ConversationWindowWpfDroppedEvent, value);
            }
        }

        public event EventHandler<SessionWindowDropEventArgs> SessionWindowDropped
        {
            add
            {
                this.AddHandler(SessionWindowDroppedEvent, value);
            }

            remove
            {
                this.RemoveHandler(SessionWindowDroppedEvent, value);
            }
        }

        public event EventHandler<ContactFoundEventArgs> RosterContactDoubleClicked
        {
            add
            {
                this.AddHandler(RosterContactDoubleClickedEvent, value);
            }

            remove
            {
                this.RemoveHandler(RosterContactDoubleClickedEvent, value);
            }
        }

        public event RoutedEventHandler OpenHelpTopicsRequested
        {
            add
            {
                this.AddHandler(OpenHelpTopicsRequestedEvent, value);
            }

            remove
            {
                this.RemoveHandler(OpenHelpTopicsRequestedEvent, value);
            }
        }

        /// <summary>
        /// CLR wrapper for the dependency property; the value takes effect on the next activation,
        /// not immediately.
        /// </summary>
        public bool IsTopMostWindow
        {
            get
            {
                return (bool) this.GetValue(IsTopMostWindowProperty);
            }

            set
            {
                this.SetValue(IsTopMostWindowProperty, value);
            }
        }

        public Conversation CurrentSelectedConversation
        {
            get
            {
                return (Conversation)this.GetValue(CurrentSelectedConversationProperty);
            }

            set
            {
                this.SetValue(CurrentSelectedConversationProperty, value);
            }
        }

        public ConversationCommandParameter KeyGestureConversationCommandParameter
        {
            get
            {
                return (ConversationCommandParameter)this.GetValue(KeyGestureConversationCommandParameterProperty);
            }

            set
            {
                this.SetValue(KeyGestureConversationCommandParameterProperty, value);
            }
        }

        public Participant CurrentSelectedParticipant
        {
            get
            {
                return (Participant)this.GetValue(CurrentSelectedParticipantProperty);
            }

            set
            {
                this.SetValue(CurrentSelectedParticipantProperty, value);
            }
        }

        public ParticipantCommandParameter KeyGestureParticipantCommandParameter
        {
            get
            {
                return (ParticipantCommandParameter)this.GetValue(KeyGestureParticipantCommandParameterProperty);
            }

            set
            {
                this.SetValue(KeyGestureParticipantCommandParameterProperty, value);
            }
        }

        public bool IsVideoWindow
        {
            get
            {
                return (bool) this.GetValue(IsVideoWindowProperty);
            }

            set
            {
                this.SetValue(IsVideoWindowProperty, value);
            }
        }
        #region Constructors

        /// <summary>
        /// Multiple Conversation Window constructor
        /// </summary>
        public MultipleConversationWindow() : this(true)
        {
        }

        /// <summary>
        /// Supplies Rect.Empty as the rect handed to the settings restore.
        /// </summary>
        public MultipleConversationWindow(bool loadDragDropHelper) : this(loadDragDropHelper, Rect.Empty)
        {
        }

        /// <summary>
        /// The rect is handed to the saved-settings restore. With loadDragDropHelper the window gets
        /// the native drag-drop helper, which it registers once loaded; contacts dropped through it
        /// reach OnConversationDrop.
        /// </summary>
        public MultipleConversationWindow(bool loadDragDropHelper, Rect rect)
        {
            // Kept for OnSourceInitialized, which passes it to the settings manager when the
            // native window is created.
            this.rect = rect;
            // Both parked-call queues exist from construction on, so removeParkedConversation can
            // be called at any point in the window's life.
            this.parkedCallConversationIdQueue = new Queue<String>();
            this.parkedCallTimerQueue = new Queue<Timer>();

            // Must run before ConversationListControl is touched below, because that named element
            // only exists once the markup has been loaded.
            this.InitializeComponent();

            this.Loaded += this.OnMultipleConversationWindowLoaded;
            this.Activated += this.OnMultipleConversationWindowActivated;
            this.Closing += this.OnWindowClosing;
            // The command UI events are static, so their delegate lists would keep this window
            // reachable after closing; removing the handlers on Closed releases it.
            this.Closed += delegate { this.UnlistenToCommandUIEvents(); };
            // The handler is static and removes itself after its first run, so the saved settings
            // are applied only once per window.
            this.SourceInitialized += OnSourceInitialized;
            this.ConversationListControl.SelectionChanged += this.OnConversationSelectionChanged;
            // Subscribed at construction so full-screen and keypad requests can reach the window
            // even before it is loaded.
            this.ListenToCommandUIEvents();

            // The native helper needs a window handle, so only the object and its Drop handler are
            // set up here; registration waits for Loaded.
            if (loadDragDropHelper)
            {
                this.dragDropHelper = new DragDropHelperClass();
                this.dragDropHelper.Drop += this.OnConversationDrop;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A call can be dropped into the expanded list
        /// </summary>
        public void RegisterForWpfDragAndDrops()
        {
            // The guard makes repeated calls harmless: the Drop handler is attached only when this
            // call is the one that turns AllowDrop on, so a window whose AllowDrop is already true
            // gets no handler from here.
            if (!this.AllowDrop)
            {
                this.AllowDrop = true;
                this.Drop += this.OnMultipleConversationWindowWpfDrop;
            }
        }

        /// <summary>
        /// Handles WPF drops of contacts; other data formats, or drops outside any conversation
        /// row, raise nothing.
        /// </summary>
        private void OnMultipleConversationWindowWpfDrop(object sender, DragEventArgs e)
        {
            if (e != null && sender != null)
            {
                // GetData returns an object; anything that is not ContactDragDropData ends up null
                // here and the drop is ignored.
                ContactDragDropData droppedData = e.Data.GetData(typeof(ContactDragDropData)) as ContactDragDropData;
                if (droppedData != null)
                {
                    // GetDroppedConversation expects screen coordinates and converts back itself,
                    // so the window-relative drop position is first turned into screen space.
                    var dropPoint = this.PointToScreen(e.GetPosition(this));
                    // The casts truncate fractional pixels, e.g. a screen point of (512.7, 300.2)
                    // becomes (512, 300) before the hit test.
                    Conversation conversationDroppedOn = this.GetDroppedConversation((int)dropPoint.X, (int)dropPoint.Y);

                    if (conversationDroppedOn != null)
                    {
                        ConversationWindowWpfDropEventArgs eventArgs = new ConversationWindowWpfDropEventArgs(
                            ConversationWindowWpfDroppedEvent,
                            this,
                            droppedData.GetUniqueContactsFromDragDropData(),
                            conversationDroppedOn);
                        this.RaiseEvent(eventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Runs once the visual tree exists: wires the collection and size/location monitors,
        /// registers the native drop target, builds the title and height bindings, binds commands
        /// and then seeds the selection state.
        /// </summary>
        private void OnMultipleConversationWindowLoaded(object sender, RoutedEventArgs e)
        {
            ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.LocalVoiceConversations).CollectionChanged += this.OnConversationsCollectionChanged;
            
            //Monitor conversation window state & location changes
            this.LocationChanged += this.OnMultipleConversationWindowLocationChanged;
            this.SizeChanged += this.OnMultipleConversationWindowSizeChanged;

            // Check for window state change
            this.windowStateNotifier = new PropertyChangeNotifier(this, Window.WindowStateProperty);
            
            // The native handle only exists after the window source is created, which is why
            // helper registration happens here and not in the constructor.
            if (this.dragDropHelper != null)
            {
                WindowInteropHelper conversationWindowInteropHelper = new WindowInteropHelper(this);
                this.dragDropHelper.RegisterWindow((int)conversationWindowInteropHelper.Handle);
            }

            // Bind to the title property
            MultiBinding titleBinding = new MultiBinding();
            titleBinding.Converter = new ConversationWindowTitleConverter();

            Binding conversationsCountBinding = new Binding();
            conversationsCountBinding.Source = this.ConversationListControl;
            conversationsCountBinding.Path = new PropertyPath("Items.Count");
            conversationsCountBinding.Mode = BindingMode.OneWay;

            Binding currentVoiceConversationBinding = new Binding();
            currentVoiceConversationBinding.Source = ServicesClient.Instance.ConversationManager;
            currentVoiceConversationBinding.Path = new PropertyPath("CurrentVoiceConversation");
            currentVoiceConversationBinding.Mode = BindingMode.OneWay;

            // The indexers in these paths do not throw when the collections are empty; WPF binding
            // reports an unset value to the converter instead.
            Binding secondCurrentVoiceConversationParticipantBinding = new Binding();
            secondCurrentVoiceConversationParticipantBinding.Source = ServicesClient.Instance;
            secondCurrentVoiceConversationParticipantBinding.Path = new PropertyPath("ConversationManager.CurrentVoiceConversation.RemoteParticipants[0].VoiceMedia.DisplayName");
            secondCurrentVoiceConversationParticipantBinding.Mode = BindingMode.OneWay;

            Binding currentVoiceConversationParticipantBinding = new Binding();
            currentVoiceConversationParticipantBinding.Source = this.ConversationListControl;
            currentVoiceConversationParticipantBinding.Path = new PropertyPath("Items[0].RemoteParticipants[0].Contact.DisplayName");
            currentVoiceConversationParticipantBinding.Mode = BindingMode.OneWay;

            titleBinding.Bindings.Add(conversationsCountBinding);
            titleBinding.Bindings.Add(currentVoiceConversationBinding);
            titleBinding.Bindings.Add(secondCurrentVoiceConversationParticipantBinding);
            titleBinding.Bindings.Add(currentVoiceConversationParticipantBinding);

            BindingOperations.SetBinding(this, TitleProperty, titleBinding);

            // Installs the height bindings only when the list already has a nonzero ActualHeight;
            // if it is still zero at this point nothing is bound.
            this.SetupHeightBindings();
            // Switched to manual after the height setup so later content changes do not resize the
            // window on their own.
            this.SizeToContent = SizeToContent.Manual;
            //Bind to CommandKeyBinding 
            this.BindAllCommands();

            // we don't have to focus on the custom frame, but it would require more work to setup 
            // the max height binding for the converter otherwise.
            Control customFrame = (Control)this.Template.FindName("PART_CustomFrame", this);

            if (customFrame != null)
            {
                customFrame.Focusable = false;
            }
                       
            // Seeds the selected participant from the roster of the currently selected
            // conversation's row, if that row and roster exist yet.
            var rosterControl = this.FindSelectedRosterControl();
            if (rosterControl != null)
            {
                this.CurrentSelectedParticipant = rosterControl.CurrentSelectedParticipant;
            }

            // Fills CurrentSelectedConversation and the participant from the list selection and
            // pushes both into the key-gesture parameters.
            this.RefreshCurrentSelectedConversation();

            // With this registry switch on, the change-number menu item is collapsed.
            if(RegistryLookupUtils.IsEnabledCallwithEdit)
            {
                this.ChangeNumberMenuItem.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Raises the window to the top of the Z order on every activation, then falls back to
        /// IsTopMostWindow so it stays pinned only when that property is true.
        /// </summary>
        private void OnMultipleConversationWindowActivated(object sender, EventArgs e)
        {
            //Always floats conversation window to the top of Z order to appear at current position in the event that it has lost focus.
            //For example, modal dialogs may have temporarily put the conversation window into the background.
            Topmost = true;
            this.Focus();
            Topmost = IsTopMostWindow;
        }

        /// <summary>
        /// Binds both MaxHeight and MinHeight to the same converter result, which pins the window
        /// height to a value derived from the list's ActualHeight and the window itself. It also
        /// copies Width and MinWidth from the application window style onto the window; other
        /// setters in that style are ignored. If the list has not been measured yet, neither the
        /// heights nor the widths are set.
        /// </summary>
        internal void SetupHeightBindings()
        {
            // Because we cannot change the max Height of 500 by setting .MaxHeight and the
            // ConversationListControl.ActualHeight is 0 at the first time, we need to wait
            // until we get its width & height property.
            if (this.ConversationListControl.ActualHeight > 0)
            {
                MultiBinding maxHeightMultiBinding = new MultiBinding();
                // The converter receives the list's ActualHeight followed by the window itself,
                // with "Height" as its parameter.
                maxHeightMultiBinding.Converter = new ConversationWindowMaxSizeConverter();
                maxHeightMultiBinding.ConverterParameter = "Height";
                Binding callViewHeightBinding = new Binding();
                callViewHeightBinding.Source = this.ConversationListControl;
                callViewHeightBinding.Path = new PropertyPath("ActualHeight");
                callViewHeightBinding.Mode = BindingMode.OneWay;

                Binding thisBinding = new Binding();
                thisBinding.Source = this;
                thisBinding.Mode = BindingMode.OneWay;

                maxHeightMultiBinding.Bindings.Add(callViewHeightBinding);
                maxHeightMultiBinding.Bindings.Add(thisBinding);

                // Binding the minimum and the maximum to one value leaves the user no room to
                // resize the height; the window follows the list as it grows or shrinks.
                BindingOperations.SetBinding(this, MaxHeightProperty, maxHeightMultiBinding);
                BindingOperations.SetBinding(this, MinHeightProperty, maxHeightMultiBinding);

                // A missing resource, or one that is not a Style, leaves the width untouched.
                Style tableCellStyle =
                    Application.Current.TryFindResource(
                        "Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Windows.Common.MultipleConversationWindow") as
                    Style;
                if (tableCellStyle != null)
                {
                    foreach (Setter setter in tableCellStyle.Setters)
                    {
                        if ("Width".Equals(setter.Property.Name))
                        {
                            this.SetValue(WidthProperty, setter.Value);
                        }

                        if ("MinWidth".Equals(setter.Property.Name))
                        {
                            this.SetValue(MinWidthProperty, setter.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the first render, focuses the row of the view's current item and selects index
        /// zero; the two can name different rows if the current item is not the first.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            // We'll select the conversation control and put keyboard focus on it. 
            if (this.ConversationListControl != null && this.ConversationListControl.Items.Count >= 1)
            {
                // get our first item
                var item = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(this.ConversationListControl.Items.CurrentItem);
                if (item != null)
                {
                    item.Focus();
                    Keyboard.Focus(item);
                }

                this.ConversationListControl.SelectedIndex = 0;
            }
        }

        private void OnCurrentSelectedParticipantValueChanged(object sender, EventArgs e)
        {
            this.RefreshCurrentSelectedParticipant();
        }

        /// <summary>
        /// Keeps the window open only while at least one listed conversation is accepted; an empty
        /// list, or one where every conversation is ringing or otherwise not yet accepted, closes
        /// it. For example, one ringing call plus one accepted call keeps the window open and
        /// repositions it.
        /// </summary>
        private void OnConversationsCollectionChanged(
            object sender,
            NotifyCollectionChangedEventArgs e)
        {
            log.Debug(log.IsDebugEnabled ? "Entering OnConversationsCollectionChanged" : string.Empty);
            log.Debug("Conversation Collection Changed: "+e.Action);

            // Keep track if the active conversation count is 0 
            // There is a scenario where the window may have more than 2 conversations even though the count is below 2
            bool closeWindow = true;

            // Scans the list's items, not the manager's collection that raised the event, so the
            // decision uses whatever the list holds at this moment.
            foreach (Conversation conv in this.ConversationListControl.Items)
            {
                if (conv.AcceptanceState == ConversationAcceptanceState.Accepted)
                {
                    closeWindow = false;
                    break;
                }
            }

            // While OnWindowClosing is running, a close is not started again from here.
            if (closeWindow && !isClosing)
            {
                try
                {
                    // Close can throw InvalidOperationException when the window is in a state
                    // where it cannot close; the exception is logged and the window stays.
                    this.Close();
                }
                catch (InvalidOperationException ex)
                {
                    log.Debug("Cannot close  windows in its current State", ex);
                }
            }
            else
            {
                // When the window stays, it is placed on screen again and the selection state is
                // re-read, since the list contents have changed.
                PresenterBase.PlaceOnScreen(this);
                this.RefreshCurrentSelectedConversation();
            }

            log.Debug(log.IsDebugEnabled ? "Exiting OnConversationsCollectionChanged" : string.Empty);
        }

        /// <summary>
        /// Attached only for the duration of OnWindowClosing: an added item marks that the closing
        /// logic must recount, and a list that has become empty clears that mark again.
        /// </summary>
        private void OnMultipleConversationWindowItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                this.isUpdateNeeded = true;
            }

            if (this.ConversationListControl.Items.Count == 0)
            {
                this.isUpdateNeeded = false;
            }
        }

        /// <summary>
        /// Called when the window is closing. This can be the application saying the conversation window is closing.
        /// </summary>
        /// <param name="sender">The window issuing the closing event</param>
        /// <param name="e">The arguments describing the closing event</param>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            log.Info("Entering OnWindowClosing");
            e.Cancel = true;

            this.isClosing = true;
            this.SaveSettings();

            // The warning dialog is shown only when this configuration value equals "True"; any
            // other value skips it.
            bool confirmClose = ConfigHelper.Instance.ValueEquals(
                "WARN_CLOSING_ACTIVE_CONVERSATION",
                "True");

            // Check if the user wants to end an open call, if so display a warning.
            bool showMessageWindow = true;
            bool activeIsOnHold = false;
            Conversation[] currentConversations = null;
            int numberOfActiveConversations = 0;
            List<Conversation> countedConversations = new List<Conversation>();
            bool isCallParked = false;

            // May be updated while the following code is running, so lock it to stop that.
            lock (this.ConversationListControl.Items)
            {
                currentConversations = new Conversation[this.ConversationListControl.Items.Count];
                this.ConversationListControl.Items.CopyTo(currentConversations, 0);
                ((INotifyCollectionChanged)this.ConversationListControl.Items).CollectionChanged += this.OnMultipleConversationWindowItemCollectionChanged;
            }

            numberOfActiveConversations = 0;
            isCallParked = false;
            foreach (Conversation conversation in currentConversations)
            {
                // A parked conversation is not counted as active; it marks the call as parked,
                // which selects the call-park wording of the warning.
                if (!string.IsNullOrEmpty(conversation.ParkedDirectoryNumber))
                {
                    activeIsOnHold = true;
                    isCallParked = true;
                }
                else
                {
                    if (!conversation.OnHold)
                    {
                        // Each conversation that is not on hold overwrites this flag with its End
                        // capability, so the last such conversation in the list decides the value.
                        activeIsOnHold = conversation.Capabilities.End;
                    }

                    // A conversation counts as active only when it has not ended.
                    if (conversation.State != ConversationState.Ended)
                    {
                        numberOfActiveConversations++;
                        countedConversations.Add(conversation);
                    }
                }
            }

            // Warns only when the active count exceeds the notification queue size; for example,
            // with a queue size of 0 a single started call gives 1 > 0 and the dialog appears.
            if (confirmClose && numberOfActiveConversations > NotificationManager.Instance.NotificationQueueSize)
            {
                //close conversation window right away if there are no conversations in the window.
                //this happens when the conference participant shared calranex data collaboration only.
                if (currentConversations.Length == 0)
                {
                    e.Cancel = false;
                    return;
                }

                string title =
                    Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.EndActiveConversationWarningWindow.Alert") as
                    string;
                string message = string.Empty;
                string affirmativeCaption =
                    Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.EndActiveConversationWarningWindow.Proceed") as string;

                //show specific alert for call park
                if (isCallParked)
                {
                    // A parked call changes only the warning text; the rest of the dialog is the
                    // same.
                    message =
                        Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfUtilities.EndActiveConversationWarningWindow.CallPark.Warning") as string;
                }
                else
                {
                    message =
                        Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfUtilities.EndActiveConversationWarningWindow.Warning") as string;
                }

                // The return value is taken as the user's answer: false means the close was
                // declined.
                showMessageWindow = PresenterBase.ShowDefaultMessageWindow(
                     title,
                     message,
                     affirmativeCaption,
                     null,
                     true,
                     this);

                if (!showMessageWindow)
                {
                    e.Cancel = true;
                    if (numberOfActiveConversations <= NotificationManager.Instance.NotificationQueueSize && !isCallParked)
                    {
                        e.Cancel = false;
                    }

                    // Clearing isClosing after a refusal lets a later close attempt run through
                    // this handler again.
                    this.isClosing = false;
                    log.Info("Exiting OnWindowClosing");
                    return;
                }
            }

            //need to recheck that whether one conversation has been removed from convesationWindow in previous code 
            if (this.isUpdateNeeded)
            {
                numberOfActiveConversations = 0;
                countedConversations.Clear();
                lock (this.ConversationListControl.Items)
                {
                    currentConversations = new Conversation[this.ConversationListControl.Items.Count];
                    this.ConversationListControl.Items.CopyTo(currentConversations, 0);
                }

                foreach (Conversation conversation in currentConversations)
                {
                    if (!string.IsNullOrEmpty(conversation.ParkedDirectoryNumber))
                    {
                        activeIsOnHold = true;
                    }
                    else
                    {
                        if (!conversation.OnHold)
                        {
                            activeIsOnHold = conversation.Capabilities.End;
                        }

                        if (conversation.State != ConversationState.Ended)
                        {
                            numberOfActiveConversations++;
                            countedConversations.Add(conversation);
                        }
                    }
                }
            }

            //to keep avoid changing instance inside CollectionChanged eventHandle
            ((INotifyCollectionChanged)this.ConversationListControl.Items).CollectionChanged -= this.OnMultipleConversationWindowItemCollectionChanged;
            // Reset so the next close attempt starts without a pending recount.
            this.isUpdateNeeded = false;

            // Started calls that can end and are not on hold are ended; every non-Started
            // conversation is disposed; each step lowers the active count only for a conversation
            // that was counted above.
            foreach (Conversation conversation in currentConversations)
            {
                if (conversation.Capabilities.End && !conversation.OnHold && conversation.State == ConversationState.Started)
                {
                    conversation.End();
                    // Only conversations counted earlier lower the count, so a parked
                    // conversation, which was never counted, leaves it unchanged.
                    numberOfActiveConversations -= countedConversations.Contains(conversation) ? 1 : 0;
                }
                else if (conversation.State != ConversationState.Started)
                {
                    conversation.Dispose();
                    numberOfActiveConversations -= countedConversations.Contains(conversation) ? 1 : 0;
                }
            }

            // Any count left above zero means a Started call on hold, or one that could not
            // be ended, is still present, so the user is told instead of the window closing.
            if (numberOfActiveConversations > 0 || (!activeIsOnHold && numberOfActiveConversations > NotificationManager.Instance.NotificationQueueSize))
            {
                PresenterBase.ShowDefaultMessageWindow(
                    Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.EndActiveConversationWarningWindow.Alert") as string,
                    Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.EndActiveConversationWarningWindow.CloseWarning") as string,
                    Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.EndActiveConversationWarningWindow.EndCallInfo") as string,
                    null,
                    false,
                    this);
                //close conversation window right away if there are no conversations in the window.
                //this happens when the conference participant shared calranex data collaboration only.
                if (this.ConversationListControl.Items.Count == 0)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }

                this.isClosing = false;
                log.Info("Exiting OnWindowClosing");
                return;
            }
            else if (numberOfActiveConversations <= 0 || currentConversations.Length == 0
                || this.ConversationListControl.Items.Count == 0 || (currentConversations.Length == 1 && this.ConversationListControl.Items.Contains(currentConversations[0])))
            {
                e.Cancel = false;
                this.isClosing = false;

                log.Info("Exiting OnWindowClosing");
                return;
            }
            else
            {
                //it should not arrive this location
                this.isClosing = false;
                log.Info("Exiting OnWindowClosing");
                return;
            }
        }
 
        /// <summary>
        /// Save upon exit to disk for future restore
        /// </summary>
        public override void SaveSettings()
        {
            log.Info("Entering SaveSettings");
            string key = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
            this.DefaultSetting = new ControlSetting(key, this, false, true);

            // call the base to complete the process
            base.SaveSettings();

            log.Info("Exiting SaveSettings");
        }

        /// <summary>
        /// Debounces relayout while the window is moving or resizing: each call sets the changing
        /// flag, and a single pool worker keeps clearing it and sleeping 100 ms until one full
        /// sleep passes without a new call. Only then is the video relayout posted to the UI
        /// thread. Example: moves every 50 ms for one second keep the worker looping; about 100 ms
        /// after the last move it leaves the loop.
        /// </summary>
        private void RefreshLayout()
        {
            log.Info("Entering RefreshLayout");
            this.windowSizeOrLocationChanging = true;

            // Let's have a background thread that handles the refresh when the window comes to rest.
            if (!this.windowSizeOrLocationChangingThreadRunning)
            {
                this.windowSizeOrLocationChangingThreadRunning = true;
                WaitCallback callback = (stateInfo) =>
                {
                    // While the window is changing, we'll keep changing this value, which effectively
                    // delays the move refresh until the window stops changing.
                    while (this.windowSizeOrLocationChanging)
                    {
                        this.windowSizeOrLocationChanging = false;
                        Thread.Sleep(100);
                    }

                    // Relayout touches UI elements, so it is posted to the dispatcher at
                    // ContextIdle and runs after pending layout and render work.
                    this.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.ContextIdle,
                        new ThreadStart(
                            () =>
                            {

                                if (this.videoControl != null)
                                {
                                    this.videoControl.DoRelayout();
                                }
                            }));

                    // Cleared once the relayout has been posted, not when it has run, so a new
                    // move can start a fresh worker while the previous relayout is still queued.
                    this.windowSizeOrLocationChangingThreadRunning = false;
                };

                ThreadPool.QueueUserWorkItem(callback);
            }

            log.Info("Exiting RefreshLayout");
        }

        /// <summary>
        /// Event handler for Location changed event from the base CustomWindow
        /// </summary>
        /// <param name="sender">Conversation window</param>
        /// <param name="e">Event data</param>
        private void OnMultipleConversationWindowLocationChanged(object sender, EventArgs e)
        {
            log.Info("Entering OnMultipleConversationWindowLocationChanged");

            if (ConversationDialpadWindow.Instance.IsThisWindowOpen)
            {
                // Posted at Render priority so the dialpad is repositioned against the window's
                // new location.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new ThreadStart(
                    () =>
                    {
                        UpdateDialpadWindowLocation();
                    }));   
            }

            if (this.WindowState != WindowState.Maximized)
            {
                // If myvideowindow isn't attached, keep looking for one!
                if (this.videoControl == null
                    || !this.videoControl.IsLoaded || this.videoControl.Conversation == null
                    || (ServicesClient.Instance.ConversationManager.CurrentVoiceConversation != null
                        && this.videoControl.Conversation.ConversationId
                            != ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.ConversationId))
                {
                    this.tryGetCurrentVideoControl();
                }

                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new ThreadStart(
                    () =>
                    {
                        if (this.videoControl != null && this.videoControl.Conversation != null)
                        {
                            this.videoControl.UpdateLocalAndRemoteVideo();
                        }
                    }));

                this.RefreshLayout();
            }
            log.Info("Exiting OnMultipleConversationWindowLocationChanged");
        }

        /// <summary>
        /// Event handler for Size changed event from CustomWindow
        /// </summary>
        /// <param name="sender">CustomWindow window</param>
        /// <param name="e">Event data</param>
        private void OnMultipleConversationWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            log.Debug(log.IsDebugEnabled ? "Entering OnMultipleConversationWindowSizeChanged" : string.Empty);

            if (ConversationDialpadWindow.Instance.IsThisWindowOpen)
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new ThreadStart(
                    () =>
                    {
                        UpdateDialpadWindowLocation();
                    }));
            }

            if (this.WindowState == WindowState.Maximized)
            {
                // If myvideowindow isn't attached, keep looking for one!
                if (this.videoControl == null
                    || !this.videoControl.IsLoaded || this.videoControl.Conversation == null
                    || (ServicesClient.Instance.ConversationManager.CurrentVoiceConversation != null
                        && this.videoControl.Conversation.ConversationId
                            != ServicesClient.Instance.ConversationManager.CurrentVoiceConversation.ConversationId))
                {
                    this.tryGetCurrentVideoControl();
                }

                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new ThreadStart(
                    () =>
                    {
                        if (this.videoControl != null && this.videoControl.Conversation != null)
                        {
                            this.videoControl.UpdateLocalAndRemoteVideo();
                        }
                    }));
            }
            else
            {
                this.RefreshLayout();
            }

            log.Debug(log.IsDebugEnabled ? "Exiting OnMultipleConversationWindowSizeChanged" : string.Empty);
        }

        /// <summary>
        /// Runs on a pool thread, because System.Timers.Timer raises Elapsed there when no
        /// synchronizing object is set. It disposes the oldest queued timer and then, through the
        /// dispatcher, dequeues the oldest parked conversation id and disposes that conversation if
        /// the manager still knows it.
        /// </summary>
        private void OnParkCallTimeOut(object sender, ElapsedEventArgs args)
        {
            log.Info("Entering OnParkCallTimeOut");
            Timer timer;
            try
            {
                // An empty timer queue or a null head leaves both queues untouched, which keeps
                // the id and timer queues the same length.
                if (this.parkedCallTimerQueue != null && this.parkedCallTimerQueue.Count > 0 && this.parkedCallTimerQueue.Peek() != null)
                {
                    timer = this.parkedCallTimerQueue.Dequeue();
                    timer.Dispose();

                    this.Dispatcher.RunWithAccess(
                        () =>
                        {
                            if (this.parkedCallConversationIdQueue != null && this.parkedCallConversationIdQueue.Count > 0)
                            {
                                string conversationId = this.parkedCallConversationIdQueue.Dequeue();
                                Conversation parkConv = ServicesClient.Instance.ConversationManager.GetConversationById(conversationId);
                                if (parkConv != null)
                                {
                                    parkConv.Dispose();
                                }
                            }
                        });
                }
            }
            catch (InvalidOperationException op)
            {
                // InvalidOperationException is what Queue raises when dequeuing from an empty
                // queue; it is only logged.
                log.Debug("InvalidOperatioin for Queue. ", op);

            }
            catch (ConversationStateException ex)
            {
                // A conversation whose state forbids disposal is only logged and stays with the
                // manager.
                log.Debug("Conversation can not be disposed. ", ex);
            }

            log.Info("Exiting OnParkCallTimeOut");
        }

        /// <summary>
        /// With no selection the previous conversation and participant stay as they were; a
        /// selected item that is not a Conversation sets the property to null.
        /// </summary>
        private void RefreshCurrentSelectedConversation()
        {
            // Setup CurrentSelectedConversation
            if (this.ConversationListControl != null && this.ConversationListControl.SelectedItem != null)
            {
                this.CurrentSelectedConversation = this.ConversationListControl.SelectedItem as Conversation;
                if (this.KeyGestureConversationCommandParameter != null)
                {
                    this.KeyGestureConversationCommandParameter.CurrentConversation = this.CurrentSelectedConversation;
                }

                // The participant depends on the conversation just chosen, so it is recomputed
                // after the conversation is set.
                this.RefreshCurrentSelectedParticipant();
            }
        }

        /// <summary>
        /// Picks the participant for key gestures: the only remote participant, null when there are
        /// none, and with several the roster's current choice, or the first remote participant if
        /// no roster control is found. A null conversation leaves everything unchanged.
        /// </summary>
        private void RefreshCurrentSelectedParticipant()
        {
            // Setup CurrentSelectedParticipant
            if (this.CurrentSelectedConversation != null)
            {
                if (this.CurrentSelectedConversation.RemoteParticipants.Count == 1)
                {
                    this.CurrentSelectedParticipant = this.CurrentSelectedConversation.RemoteParticipants[0];
                }
                else if (this.CurrentSelectedConversation.RemoteParticipants.Count == 0)
                {
                    this.CurrentSelectedParticipant = null;
                }
                else
                {
                    RosterControl rosterControl = this.FindSelectedRosterControl();
                    if (rosterControl != null)
                    {
                        // The roster's own selection can itself be null, in which case no
                        // participant is selected.
                        this.CurrentSelectedParticipant = rosterControl.CurrentSelectedParticipant;
                    }
                    else
                    {
                        this.CurrentSelectedParticipant = this.CurrentSelectedConversation.RemoteParticipants[0];
                    }
                }

                if (this.KeyGestureParticipantCommandParameter != null)
                {
                    this.KeyGestureParticipantCommandParameter.CurrentParticipant = this.CurrentSelectedParticipant;
                }
            }
        }

        private void OnConversationSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.RefreshCurrentSelectedConversation();
        }

        /// <summary>
        /// Hides the base method, so this check applies only when the window is closed through a
        /// reference of this class; a call through a Window reference reaches the base Close
        /// directly.
        /// </summary>
        public new void Close()
        {
            if (isClosing == false)
            {
                base.Close();
            }
            else
            {
                log.Error("Cannot close the conversation window cause the window is closing.");
            }
        }

        /// <summary>
        /// Follows the first-child chain from the active conversation's row down to the StackPanel
        /// named TemplateContentPanel, finds "callControl" in its name scope and moves the dialpad
        /// to it. Nothing moves when there is no active conversation or no generated row.
        /// </summary>
        private void UpdateDialpadWindowLocation()
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter UpdateDialpadWindowLocation");
            
            var activeConversation = this.getActiveConversation();
            // getActiveConversation falls back to the selected item, which may not be active, so
            // the result is checked again here.
            if (CheckIfSelectedConversationIsActive(activeConversation))
            {
                log.Debug("Getting selected conversation ");

                try
                {
                    ListBoxItem item = this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(activeConversation) as ListBoxItem;
                    if (item != null)
                    {
                        DependencyObject reference = VisualTreeHelper.GetChild(item, 0);
                        // The walk stops at a null child or at the StackPanel with this name; a
                        // leaf with no children makes GetChild throw, which is caught below.
                        while (!(reference is StackPanel) && reference != null ||
                               reference is StackPanel && !"TemplateContentPanel".Equals(((StackPanel)reference).Name))
                        {
                            reference = VisualTreeHelper.GetChild(reference, 0);
                        }

                        if (reference != null)
                        {
                            StackPanel template = reference as StackPanel;
                            CallControl activeCallControl = template.FindName("callControl") as CallControl;
                            log.Debug("Showing Dialpad for conversation");
                            ConversationDialpadWindow.UpdateWindowLocation(activeCallControl);
                        }
                        else
                        {
                            log.Debug("Cannot find the active call control.");
                        }

                    }
                    else
                    {
                        log.Debug("CurrentConversation item is changed.- no need to show dialpad");
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    log.Debug("UpdateDialpadWindowLocation ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
                }

            }
            else
            {
                log.Debug("No active conversation - no need to show dialpad");
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit UpdateDialpadWindowLocation");

        }

        /// <summary>
        /// Finds the row of the current voice conversation, then walks its first-child chain,
        /// calling FindName for "videoControl" on each FrameworkElement and stopping at the first
        /// hit. If the row has not been generated, the cached value is left unchanged; reaching a
        /// leaf clears it to null.
        /// </summary>
        public void tryGetCurrentVideoControl()
        {
            log.Info("Entering tryGetCurrentVideoControl");
            ListBoxItem item = this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(ServicesClient.Instance.ConversationManager.CurrentVoiceConversation) as ListBoxItem;
            if (item != null)
            {
                DependencyObject reference = item;
                while (reference != null)
                {
                    if (reference is FrameworkElement)
                    {
                        videoControl = (reference as FrameworkElement).FindName("videoControl") as VideoControl;
                        if (videoControl != null)
                        {
                            break;
                        }
                    }

                    try
                    {
                        // Only the first child at each level is followed, so a video control in a
                        // later branch of the template is found only if some element on this chain
                        // can resolve it by name.
                        reference = VisualTreeHelper.GetChild(reference, 0);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        log.Debug("tryGetCurrentVideoControl ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
                        this.videoControl = null;
                        return;
                    }
                }
            }

            log.Info("Exiting tryGetCurrentVideoControl");
        }

        /// <summary>
        /// Returns the space the window adds around its content: the window's real size minus that
        /// of the first ContentPresenter above the list. For example, a 400 by 300 window around a
        /// 380 by 260 presenter gives (20, 40). A null window, or one without the list, gives (0,
        /// 0).
        /// </summary>
        public static Point GetPadding(MultipleConversationWindow window)
        {
            if (window != null && window.ConversationListControl != null)
            {
                var objControl = (DependencyObject)window.ConversationListControl;
                ContentPresenter presenter = null;
                // Climbs one parent at a time; once a ContentPresenter is found the loop ends, and
                // the extra step to its parent does not affect the presenter used below.
                while (objControl != null && presenter == null)
                {
                    objControl = VisualTreeHelper.GetParent(objControl);
                    presenter = objControl as ContentPresenter;
                    if (presenter != null)
                    {
                        objControl = VisualTreeHelper.GetParent(objControl);
                    }
                }

                var height = PresenterBase.GetRealHeight(window) - PresenterBase.GetRealHeight(presenter);
                var width = PresenterBase.GetRealWidth(window) - PresenterBase.GetRealWidth(presenter);
                return new Point(width, height);
            }

            return new Point(0, 0);
        }

        #endregion   

        #region Request Keyboard Handlers

        /// <summary>
        /// Local, global, conversation and participant bindings are all added to this window's
        /// CommandBindings, so gestures work wherever focus sits inside it.
        /// </summary>
        private void BindAllCommands()
        {
            this.BindLocalCommands();
            this.BindGlobalAppCommands();
            this.BindConversationCommands();
            this.BindParticipantCommands();
        }

        public void BindLocalCommands()
        {
            // Routes the standard Close command through the guarded Close overload.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, this.OnExecutedClose));
        }

        public void BindGlobalAppCommands()
        {
            GlobalAppCommands.BindOpenHelpCommandToWindow(this);
        }

        /// <summary>
        /// Creates the shared conversation parameter from the current selection, tagged
        /// "KeyGesture", and passes it to each binding that takes one; the merge, local-video and
        /// video-settings bindings get no parameter. The roster toggle uses this window's own
        /// execute and can-execute handlers.
        /// </summary>
        private void BindConversationCommands()
        {
            this.KeyGestureConversationCommandParameter = new ConversationCommandParameter(
                this.CurrentSelectedConversation, 
                this, 
                "KeyGesture");

            ConversationCommands.BindToggleRosterCommandToWindow(
                this, 
                this.KeyGestureConversationCommandParameter,
                this.OnExecutedToggleRoster, 
                this.OnCanExecuteToggleRoster);

            ConversationCommands.BindToggleKeypadCommandToWindow(this, this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindVolumeUpCommandToWindow(this, this.KeyGestureConversationCommandParameter);
            ConversationCommands.BindVolumeDownCommandToWindow(this, this.KeyGestureConversationCommandParameter);
            ConversationCommands.BindToggleMutedStateCommandToWindow(this, this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindConfWithSelectedContactCommandToWindow(
                this,
                this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindMergeConversationsCommandToWindow(this);

            ConversationCommands.BindQuickConvMergeCommandToWindow(this, this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindTransferToSelectedContactCommandToWindow(
                this,
                this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindTransferToRemoteDestCommandToWindow(
                this,
                this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindCompleteTransferCommandToWindow(
                this,
                this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindParkCallCommandToWindow(this, this.KeyGestureConversationCommandParameter);
            ConversationCommands.BindHoldResumeCallCommandToWindow(this, this.KeyGestureConversationCommandParameter);
            ConversationCommands.BindEndCallCommandToWindow(this, this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindAddRemoveVideoCommandToWindow(this, this.KeyGestureConversationCommandParameter);
            ConversationCommands.BindToggleVideoPauseCommandToWindow(this, this.KeyGestureConversationCommandParameter);
            ConversationCommands.BindShowNoLocalVideoCommandToWindow(this);
            ConversationCommands.BindShowDefaultLocalVideoCommandToWindow(this);
            ConversationCommands.BindShowFullScreenVideoCommandToWindow(
                this,
                this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindOpenVideoSettingsCommandToWindow(this);

            ConversationCommands.BindStartIMCommandToWindow(this, this.KeyGestureConversationCommandParameter);
            ConversationCommands.BindStartGroupWebShareCommandToWindow(this, this.KeyGestureConversationCommandParameter);

            ConversationCommands.BindConnectionStatisticsCommandToWindow(this, this.KeyGestureConversationCommandParameter);
        }

        /// <summary>
        /// Same pattern for participants: one shared parameter, built from the current participant,
        /// is handed to all six participant bindings.
        /// </summary>
        private void BindParticipantCommands()
        {
            this.KeyGestureParticipantCommandParameter = new ParticipantCommandParameter(
                this.CurrentSelectedParticipant, 
                this,
                "KeyGesture");

            ParticipantCommands.BindDialDefaultNumberCommandToWindow(this, this.KeyGestureParticipantCommandParameter);
            ParticipantCommands.BindChangeDefaultNumberCommandToWindow(this, this.KeyGestureParticipantCommandParameter);
            ParticipantCommands.BindStartIMCommandToWindow(this, this.KeyGestureParticipantCommandParameter);
            ParticipantCommands.BindViewContactCardCommandToWindow(this, this.KeyGestureParticipantCommandParameter);
            ParticipantCommands.BindJoinToConfCommandToWindow(this, this.KeyGestureParticipantCommandParameter);
            ParticipantCommands.BindDropFromConfCommandToWindow(this, this.KeyGestureParticipantCommandParameter);
        }

        /// <summary>
        /// Handle UI events from ConversationCommands
        /// </summary>
        private void ListenToCommandUIEvents()
        {
            ConversationCommands.ShowFullScreenVideoEvent += this.OnShowFullScreenVideoEvent;
            ConversationCommands.ToggleConvKeypadEvent += this.OnToggleConvKeypadEvent;
        }

        /// <summary>
        /// Unhook potential memory leaks
        /// </summary>
        private void UnlistenToCommandUIEvents()
        {
            ConversationCommands.ShowFullScreenVideoEvent -= this.OnShowFullScreenVideoEvent;
            ConversationCommands.ToggleConvKeypadEvent -= this.OnToggleConvKeypadEvent;
        }
        #endregion Request Keyboard Handlers

        /// <summary>
        /// Resets the items source on the listbox to cause the full tree to render again. Used when COLORschemes are switched
        /// </summary>
        public void ResetBinding()
        {
            log.Info("Entering ResetBinding");
            // This is done to recache the remote participant rooster window. The Roster window may have been inactive when Calranex JApplications
            // Colors Scheme was changed. Resetting the binding causes the entire 'tree' to reload
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneTime;
            binding.Source = ServicesClient.Instance;
            binding.Path = new PropertyPath("ConversationManager.LocalVoiceConversations");
            // The local value and the old binding are both removed so the new binding is not
            // overridden by either.
            this.ConversationListControl.ClearValue(ItemsControl.ItemsSourceProperty);
            BindingOperations.ClearBinding(this.ConversationListControl, ItemsControl.ItemsSourceProperty);
            BindingOperations.SetBinding(this.ConversationListControl, ItemsControl.ItemsSourceProperty, binding);

            // As a result of the resetbinding, we might lose our selected item.
            // Need to reselect the selected item.
            ThreadPool.QueueUserWorkItem((stateInfo) =>
            {
                this.Dispatcher.BeginInvoke(
                     System.Windows.Threading.DispatcherPriority.ContextIdle,
                     new ThreadStart(
                         () =>
                         {
                             // get our first item
                             if (this.ConversationListControl != null && this.ConversationListControl.Items.CurrentItem != null)
                             {
                                 ListBoxItem item = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(this.ConversationListControl.Items.CurrentItem);
                                 if (item != null)
                                 {
                                     item.Focus();
                                 }
                             }
                         }));
            });
            log.Info("Exiting ResetBinding");
        }

        /// <summary>
        /// Clears a reference to the remote videoControl when the control has been unloaded.
        /// </summary>
        /// <param name="control"></param>
        public void ClearRemoteVideoReference(VideoControl control)
        {
            if (this.videoControl == control)
            {
                this.videoControl = null;
            }
        }

        /// <summary>
        /// Looks the id up in the manager and tests whether this window's list holds that exact
        /// conversation object.
        /// </summary>
        public bool ContainsConversation(String conversationId)
        {   
            return this.ConversationListControl.Items.Contains(ServicesClient.Instance.ConversationManager.GetConversationById(conversationId));
        }

        /// <summary>
        /// Schedules disposal of a parked conversation 10,000 ms (ten seconds) later with a
        /// one-shot timer; an id the manager does not know schedules nothing. The id and timer are
        /// queued after the timer starts, and the timeout handler pairs them by position.
        /// </summary>
        public void removeParkedConversation(string conversationId)
        {
            log.Info("Entering removeParkedConversation");
            Conversation conv = ServicesClient.Instance.ConversationManager.GetConversationById(conversationId);
            if (conv != null)
            {
                try
                {
                    Timer timer = new Timer(10000);
                    timer.Elapsed += this.OnParkCallTimeOut;
                    timer.AutoReset = false;
                    timer.Start();

                    this.parkedCallConversationIdQueue.Enqueue(conversationId);
                    this.parkedCallTimerQueue.Enqueue(timer);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    log.Debug("Exception happened when Timer started. ", ex);
                }
            }
            log.Info("Exiting removeParkedConversation");
        }
        #region Event Handlers
        /// <summary>
        /// Accepts every drag over the target as a move and marks it handled, so no other element
        /// changes the effect.
        /// </summary>
        private void OnConversationDragOver(object sender, DragEventArgs e)
        {
            log.Debug(log.IsDebugEnabled ? "Entering: OnConversationDragOver" : string.Empty);
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
            log.Debug(log.IsDebugEnabled ? "Exiting: OnConversationDragOver" : string.Empty);
        }

        /// <summary>
        /// Converts screen coordinates to window coordinates, hit-tests, then climbs parents to the
        /// nearest ListBoxItem whose content is a Conversation; list items holding anything else
        /// are passed over. Returns null when nothing is hit or no such row is above the hit
        /// element.
        /// </summary>
        private Conversation GetDroppedConversation(int x, int y)
        {
            var objectLocation = this.PointFromScreen(new Point(x, y));
            HitTestResult result = VisualTreeHelper.HitTest(this, objectLocation);

            if (result == null)
            {
                return null;
            }

            DependencyObject reference = result.VisualHit;
            while (reference != null && (!(reference is ListBoxItem) || !(((ListBoxItem)reference).Content is Conversation)))
            {
                reference = VisualTreeHelper.GetParent(reference);
            }

            // Get the ListBoxItem
            ListBoxItem itemDroppedOn = reference as ListBoxItem;

            if (itemDroppedOn != null)
            {
                return itemDroppedOn.Content as Conversation;
            }

            return null;
        }

        /// <summary>
        /// Selects the row the contact was dropped on (a miss clears the selection) and raises
        /// SessionWindowDropped for that conversation; a drop outside every row is only logged.
        /// </summary>
        private void OnConversationDrop(String droppedContactString, int x, int y)
        {
            log.Debug(log.IsDebugEnabled ? "Entering: OnConversationDrop" : string.Empty);
            Conversation conversationDroppedOn = this.GetDroppedConversation(x, y);

            this.ConversationListControl.SelectedItem = conversationDroppedOn;

            // if the call is dropped on the current call
            if (conversationDroppedOn != null)
            {
                SessionWindowDropEventArgs eventArgs = new SessionWindowDropEventArgs(
                    SessionWindowDroppedEvent,
                    this,
                    droppedContactString,
                    conversationDroppedOn);
                this.RaiseEvent(eventArgs);
            }
            else
            {
                log.Error("Attempted to drop a contact to a NULL conversation - cannot drop");
            }

            log.Debug(log.IsDebugEnabled ? "Exiting: OnConversationDrop" : string.Empty);
        }  
        #endregion

        #region Private Methods

        /// <summary>
        /// If a numeric is pressed on the MCW then we will forward it to the DialPad
        /// </summary>
        /// <param name="e">TextCompositionEventArgs data</param>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            log.Debug(log.IsDebugEnabled ? "Entering: OnPreviewTextInput" : string.Empty);

            string keyPressPreview = e.Text;
            if (CheckIfKeyIsDtmf(keyPressPreview))
            {
                log.Debug("Checking if an active conversation exists");
                // check if an active Conversation exists, before sending numbers off to the DialPad
                var activeConversation = this.getActiveConversation();
                if (CheckIfSelectedConversationIsActive(activeConversation))
                {
                    log.Debug("Getting selected conversation ");

                    try 
                    {
                        // Uses the same first-child walk to the TemplateContentPanel panel as
                        // UpdateDialpadWindowLocation to reach the row's call control.
                        ListBoxItem item = this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(activeConversation) as ListBoxItem;
                        if (item != null)
                        {
                            DependencyObject reference = VisualTreeHelper.GetChild(item, 0);
                            while (!(reference is StackPanel) && reference != null ||
                                   reference is StackPanel && !"TemplateContentPanel".Equals(((StackPanel)reference).Name))
                            {
                                reference = VisualTreeHelper.GetChild(reference, 0);
                            }

                            StackPanel template = reference as StackPanel;
                            CallControl activeCallControl = template.FindName("callControl") as CallControl;
                            log.Debug("Showing Dialpad for conversation");
                            if (!ConversationDialpadWindow.Instance.IsThisWindowOpen)
                            {
                                ConversationDialpadWindow.Instance.ShowConversationDialpad(activeCallControl, this.CurrentSelectedConversation);
                            }
                            log.Debug("Appending user input from the conversation window to the password field");
                            ConversationDialpadWindow.Instance.ConversationDialpadControl.AppendToPassword(keyPressPreview);
                            // Marking the input handled keeps the digit from also being typed into
                            // whatever element has focus.
                            e.Handled = true;
                        }
                        else
                        {
                            log.Debug("If Dtmf key press no longer opens the DialPad from the conversation window then the Visual tree may have been changed");
                            log.Debug("No currentConversation - no need to show dialpad");
                        }
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        log.Debug("If Dtmf key press no longer opens the DialPad from the conversation window then the Visual tree may have been changed");
                        log.Error("Could not locate Call Control in the Visual Tree", ex);
                    }

                }
                else
                {
                    log.Debug("No active conversation - no need to show dialpad");
                }
            }
            else
            {
                log.Debug("Not numeric key pressed");
            }

            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Searches every conversation known to the manager, not only those listed here, and
        /// returns the first active one; otherwise it returns the selected item, which may be
        /// inactive, so callers check it again.
        /// </summary>
        private Conversation getActiveConversation()
        {
            if (this.ConversationListControl == null)
            {
                return null;
            }

            foreach (Conversation convToCheck in ServicesClient.Instance.ConversationManager.Conversations)
            {
                if (CheckIfSelectedConversationIsActive(convToCheck))
                {
                    return convToCheck;
                }
            }

            // Active Conversation did not exist, so pick another
            return this.ConversationListControl.SelectedItem as Conversation;
        }

        /// <summary>
        /// Maps numeric row and numpad digit keys, Multiply and Oem7 to their dial characters; any
        /// other key throws ArgumentException.
        /// </summary>
        private static string ConvertKeyToString(Key keyToConvert)
        {
            switch (keyToConvert)
            {
                case Key.NumPad0:
                    return "0";

                case Key.NumPad1:
                    return "1";

                case Key.NumPad2:
                    return "2";

                case Key.NumPad3:
                    return "3";

                case Key.NumPad4:
                    return "4";

                case Key.NumPad5:
                    return "5";

                case Key.NumPad6:
                    return "6";

                case Key.NumPad7:
                    return "7";

                case Key.NumPad8:
                    return "8";

                case Key.NumPad9:
                    return "9";

                case Key.Multiply:
                    return "*";

                case Key.Oem7:
                    return "#";

                case Key.D0:
                    return "0";

                case Key.D1:
                    return "1";

                case Key.D2:
                    return "2";

                case Key.D3:
                    return "3";

                case Key.D4:
                    return "4";

                case Key.D5:
                    return "5";

                case Key.D6:
                    return "6";

                case Key.D7:
                    return "7";

                case Key.D8:
                    return "8";

                case Key.D9:
                    return "9";
                default:
                    throw new ArgumentException("Invalid Character");
            }
        }

        /// <summary>
        /// Accepts exactly one character from 0-9, * or #; longer text such as "12", an empty
        /// string or null all fall to the default branch and give false.
        /// </summary>
        private static bool CheckIfKeyIsDtmf(string charToCheck)
        {
            bool result = false;
            switch (charToCheck)
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                case "#":
                case "*":
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Convert the user key press into a DTMFcharacter
        /// </summary>
        /// <param name="keyToConvert">Supplied key</param>
        /// <returns>The DTMFCharacter equivalent of the Key</returns>
        private static DtmfCharacter ConvertNumericKeyToDtmfCharacter(Key keyToConvert)
        {
            switch (keyToConvert)
            {
                case Key.NumPad0:
                    return DtmfCharacter.Zero;

                case Key.NumPad1:
                    return DtmfCharacter.One;

                case Key.NumPad2:
                    return DtmfCharacter.Two;

                case Key.NumPad3:
                    return DtmfCharacter.Three;

                case Key.NumPad4:
                    return DtmfCharacter.Four;

                case Key.NumPad5:
                    return DtmfCharacter.Five;

                case Key.NumPad6:
                    return DtmfCharacter.Six;

                case Key.NumPad7:
                    return DtmfCharacter.Seven;

                case Key.NumPad8:
                    return DtmfCharacter.Eight;

                case Key.NumPad9:
                    return DtmfCharacter.Nine;

                case Key.Multiply:
                    return DtmfCharacter.Star;

                case Key.Oem7:
                    return DtmfCharacter.Pound;

                case Key.D0:
                    return DtmfCharacter.Zero;

                case Key.D1:
                    return DtmfCharacter.One;

                case Key.D2:
                    return DtmfCharacter.Two;

                case Key.D3:
                    return DtmfCharacter.Three;

                case Key.D4:
                    return DtmfCharacter.Four;

                case Key.D5:
                    return DtmfCharacter.Five;

                case Key.D6:
                    return DtmfCharacter.Six;

                case Key.D7:
                    return DtmfCharacter.Seven;

                case Key.D8:
                    return DtmfCharacter.Eight;

                case Key.D9:
                    return DtmfCharacter.Nine;
                default:
                    throw new ArgumentException("Invalid Character");
            }
        }

        /// <summary>
        /// Active means Started, accepted, not on hold, and at least one remote
        /// participant whose voice media is Active.
        /// </summary>
        private static bool CheckIfSelectedConversationIsActive(Conversation conversation)
        {
            bool result = false;
            log.Info("Entering CheckIfSelectedConversationIsActive");
            if (conversation != null)
            {
                if (conversation.RemoteParticipants.Count > 0)
                {
                    if (conversation.State == ConversationState.Started
                        && conversation.AcceptanceState == ConversationAcceptanceState.Accepted && !conversation.OnHold)
                    {
                        foreach (Participant participant in conversation.RemoteParticipants)
                        {
                            if (participant != null && participant.GetVoiceMediaState() == MediaState.Active)
                            {
                                log.Debug("GetVoiceMediaState Is active");
                                result = true;
                                return result;
                            }
                        }

                        // Only the first participant's state is logged, even when it was not the
                        // one examined last.
                        log.Debug("Should be active is actually [" + conversation.RemoteParticipants[0].GetVoiceMediaState().ToString() + "]");
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    log.Debug("No Remote Participants in Conversation while checking if conversation active");
                    return false;
                }
            }
            else
            {
                log.Debug("No conversation passed in to check if active");
                return false;
            }
        }

        /// <summary>
        /// Delegates entirely to DialNumberFormatter.IsValidDialString.
        /// </summary>
        private static bool IsPhoneNumber(String number)
        {
            return DialNumberFormatter.IsValidDialString(number);
        }

        /// <summary>
        /// Logs the visual tree depth-first, one line per element, indented by one space per level
        /// and showing the element's Name in parentheses; a failed child lookup ends that subtree.
        /// </summary>
        private void PrintVisualTree(int depth, DependencyObject obj)
        {
            try
            {
                string elementName = null;
                if (obj is FrameworkElement)
                {
                    elementName = ((FrameworkElement)obj).Name;
                }

                string elementInfo = new string(' ', depth) + obj + "(" + elementName + ")";
                log.Info(elementInfo);

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    this.PrintVisualTree(depth + 1, VisualTreeHelper.GetChild(obj, i));
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                log.Debug("PrintVisualTree ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
            }
        }

        /// <summary>
        /// Depth-first search: each child is tested before its own subtree is searched, and the
        /// first match in that order is returned; null means none was found or a child lookup
        /// failed.
        /// </summary>
        private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            try
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                    if (child != null && child is childItem)
                    {
                        return (childItem)child;
                    }
                    else
                    {
                        var childInItem = this.FindVisualChild<childItem>(child);
                        if (childInItem != null)
                        {
                            return childInItem;
                        }
                    }
                }

                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                log.Debug("FindVisualChild ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
                return null;
            }
        }

        /// <summary>
        /// Uses the view's CurrentItem, which can differ from SelectedItem unless the list keeps
        /// them synchronized.
        /// </summary>
        private ConversationControl FindSelectedConversationControl()
        {
            ConversationControl conversationControl = null;
            if (this.ConversationListControl != null)
            {
                var listboxItem = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(this.ConversationListControl.Items.CurrentItem);
                if (listboxItem != null)
                {
                    conversationControl = this.FindVisualChild<ConversationControl>(listboxItem);
                }
            }

            return conversationControl;
        }

        private ConferenceControl FindSelectedConferenceControl()
        {
            ConferenceControl conferenceControl = null;
            if (this.ConversationListControl != null)
            {
                var listboxItem = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(this.ConversationListControl.Items.CurrentItem);
                if (listboxItem != null)
                {
                    conferenceControl = this.FindVisualChild<ConferenceControl>(listboxItem);
                }
            }

            return conferenceControl;
        }

        /// <summary>
        /// Returns null when the conversation has no generated row in this list or its row contains
        /// no RosterControl.
        /// </summary>
        public RosterControl FindRosterControl(Conversation conversation)
        {
            RosterControl rosterControl = null;
            if (this.ConversationListControl != null)
            {
                var listboxItem = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(conversation);
                if (listboxItem != null)
                {
                    rosterControl = this.FindVisualChild<RosterControl>(listboxItem);
                }
            }

            return rosterControl;
        }

        /// <summary>
        /// Uses CurrentSelectedConversation, so the result follows the last refreshed selection
        /// rather than the view's current item.
        /// </summary>
        private RosterControl FindSelectedRosterControl()
        {
            return this.FindRosterControl(this.CurrentSelectedConversation);
        }

        /// <summary>
        /// Same lookup as FindRosterControl but returns the first CallControl in the given
        /// conversation's row.
        /// </summary>
        public CallControl FindCallControl(Conversation conversation)
        {
            CallControl callControl = null;
            if (this.ConversationListControl != null)
            {
                var listboxItem = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(conversation);
                if (listboxItem != null)
                {
                    callControl = this.FindVisualChild<CallControl>(listboxItem);
                }
            }

            return callControl;
        }

        /// <summary>
        /// Like FindSelectedConversationControl, this goes through the view's current item rather
        /// than the selected item.
        /// </summary>
        private CallControl FindSelectedCallControl()
        {
            CallControl callControl = null;
            if (this.ConversationListControl != null)
            {
                var listboxItem = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(this.ConversationListControl.Items.CurrentItem);
                if (listboxItem != null)
                {
                    callControl = this.FindVisualChild<CallControl>(listboxItem);
                }
            }

            return callControl;
        }

        /// <summary>
        /// Close can throw InvalidOperationException in some window states; the exception is only
        /// logged.
        /// </summary>
        private void OnExecutedClose(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (InvalidOperationException ex)
            {
                log.Debug("Cannot close  windows in its current State", ex);
            }
        }

        /// <summary>
        /// Besides answering CanExecute, it relabels the toggle-roster menu item to open or close
        /// depending on whether the roster expander is expanded; WPF re-queries CanExecute often,
        /// so the label follows the roster state. No roster control means the command is disabled.
        /// </summary>
        private void OnCanExecuteToggleRoster(object sender, CanExecuteRoutedEventArgs e)
        {
            bool canExecute = false;
            ConversationCommandParameter parameter = e.Parameter as ConversationCommandParameter;
            if (ConversationCommands.CheckToggleRosterCapability(parameter))
            {
                var rosterControl = this.FindSelectedRosterControl();
                if (rosterControl != null)
                {    
                    string resourceKey = "Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.OpenParticipantsList";
                    if (rosterControl.RosterExpander != null && rosterControl.RosterExpander.IsExpanded)
                    {
                        resourceKey = "Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.CloseParticipantsList";
                    }

                    // Update the label header for the toggle roster menu item based on the state of the roster
                    if (this.ToggleRosterMenuItem != null && !string.IsNullOrEmpty(resourceKey))
                    {
                        this.ToggleRosterMenuItem.Header = this.TryFindResource(resourceKey);
                    }

                    canExecute = true;
                }
            }
            
            e.CanExecute = canExecute;
            e.Handled = true;
        }

        /// <summary>
        /// Repeats the capability check before toggling, so a stale or direct execution still
        /// respects it.
        /// </summary>
        private void OnExecutedToggleRoster(object sender, ExecutedRoutedEventArgs e)
        {
            ConversationCommandParameter parameter = e.Parameter as ConversationCommandParameter;
            if (ConversationCommands.CheckToggleRosterCapability(parameter))
            {
                var rosterControl = this.FindSelectedRosterControl();
                if (rosterControl != null)
                {
                    rosterControl.ToggleRosterExpander();
                }
            }
        }

        /// <summary>
        /// The event is static, so every window receives it; only a window whose list has a row for
        /// the target conversation walks to that row's call control and toggles the dialpad with
        /// the currently selected conversation.
        /// </summary>
        private void OnToggleConvKeypadEvent(object sender, ToggleConvKeypadEventArgs e)
        {
            if (e != null)
            { 
                Conversation theConversation = e.TargetConversation;
                if (theConversation != null)
                {
                    ListBoxItem item = this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(theConversation) as ListBoxItem;
                    if (item != null)
                    {
                        try
                        {
                            DependencyObject reference = VisualTreeHelper.GetChild(item, 0);
                            while (!(reference is StackPanel) && reference != null || reference is StackPanel && !"TemplateContentPanel".Equals(((StackPanel)reference).Name))
                            {
                                reference = VisualTreeHelper.GetChild(reference, 0);
                            }

                            if (reference != null)
                            {
                                StackPanel template = reference as StackPanel;
                                CallControl activeCallControl = template.FindName("callControl") as CallControl;
                                log.Debug("Showing Dialpad for conversation");
                                ConversationDialpadWindow.Instance.ToggleConversationDialpad(activeCallControl, this.CurrentSelectedConversation);
                            }
                            else
                            {
                                log.Debug("Cannot find the active call control.");
                            }
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            log.Debug("UpdateDialpadWindowLocation ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any request with arguments is forwarded, even when the target conversation is not in
        /// this window; ShowFullscreen then finds no control and does not hide the window.
        /// </summary>
        private void OnShowFullScreenVideoEvent(object sender, ShowFullScreenVideoEventArgs e)
        {  
            if (e != null)
            {
                Conversation theConversation = e.TargetConversation;

                this.ShowFullscreen(theConversation);
            }
        }

        /// <summary>
        /// Opens full screen video
        /// </summary>
        /// <param name="theConversation"></param>
        public void ShowFullscreen(Conversation theConversation)
        {
            if (theConversation != null)
            {
                FullScreenWindow window = new FullScreenWindow(theConversation);
                if (window != null)
                {
                    // If dailpad window is open, we need to close it. it will lost focus after transfer to FullScreenWindow.
                    DialpadWindow.CloseWindow();
                    ConversationDialpadWindow.Instance.HideConversationDialpad();
                    fullScreenVideoRef = window;
                    ConversationControl convControl = this.FindConversationControl(theConversation);
                    if (convControl != null)
                    {
                        window.VideoConversationControl = convControl;
                        window.ShowFullScreenVideo();
                        // Don't close this window as we need to show it again when we exit full screen mode.
                        IsFullScreenActive = true;
                        // Hidden rather than closed so the same window can be shown again when
                        // full screen ends.
                        this.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Hands the video back through the full-screen window's own method; with no full-screen
        /// window recorded nothing happens.
        /// </summary>
        public void ExitFullscreen()
        {
            if (this.fullScreenVideoRef != null)
            {
                this.fullScreenVideoRef.ShowVideoInBricklet();
            }
        }
        #endregion

        #region Find Controls

        /// <summary>
        /// Returns the first ConversationControl inside the conversation's row, or null if the row
        /// has not been generated.
        /// </summary>
        private ConversationControl FindConversationControl(Conversation conversation)
        {
            ConversationControl conversationControl = null;
            if (this.ConversationListControl != null)
            {
                var listboxItem = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(conversation);
                if (listboxItem != null)
                {
                    conversationControl = this.FindVisualChild<ConversationControl>(listboxItem);
                }
            }

            return conversationControl;
        }

        /// <summary>
        /// Returns the first VideoControl inside the conversation's row, independent of the cached
        /// videoControl field.
        /// </summary>
        public VideoControl FindVideoControl(Conversation conversation)
        {
            VideoControl videoControl = null;
            if (this.ConversationListControl != null)
            {
                var listboxItem = (ListBoxItem)this.ConversationListControl.ItemContainerGenerator.ContainerFromItem(conversation);
                if (listboxItem != null)
                {
                    videoControl = this.FindVisualChild<VideoControl>(listboxItem);
                }
            }

            return videoControl;
        }
        #endregion

        /// <summary>
        /// Reads the settings saved under the same class-name key as SaveSettings and applies them
        /// with the constructor's rect; a successful apply means the saved position wins, so
        /// placement relative to the other window is turned off. It then unsubscribes so it runs
        /// once per window.
        /// </summary>
        private static void OnSourceInitialized(object sender, EventArgs e)
        {
            MultipleConversationWindow convWindow = sender as MultipleConversationWindow;

            // read back the settings from file
            convWindow.DefaultSetting = UserControlSettingsManager.GetControlSettings(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
            if (UserControlSettingsManager.Instance.ApplyControlSettings(convWindow.DefaultSetting, convWindow, convWindow.rect))
            {
                // means we're using the window settings from last time, so override the window start position
                convWindow.placeRelativeToMoc = false;
            }


            convWindow.SourceInitialized -= OnSourceInitialized;
        }
    }
}
