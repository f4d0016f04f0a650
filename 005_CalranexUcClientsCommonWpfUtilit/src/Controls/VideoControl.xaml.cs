namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
    using log4net;

    /// <summary>
    /// Interaction logic for VideoControl.xaml
    /// </summary>
    public partial class VideoControl : ConversationControlBase
    {
        #region Constants, Fields

        /// <summary>
        /// DependencyProperty for the ConversationControl 
        /// </summary>
        public static readonly DependencyProperty ConversationControlProperty = DependencyProperty.Register("ConversationControl", typeof(ConversationControl), typeof(VideoControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Logging component
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// parent window for the window chrome
        /// </summary>
        private static Dimensions parentWindowChrome = StandardDimensions.EmptyDimension;

        /// <summary> 
        /// Indicates whethre or not the video control is resizing
        /// </summary>
        private bool isVideoSizeChanging = false;

        /// <summary>
        /// checks for the window is changing size
        /// </summary>
        private bool isWindowChangingSize = false;

        /// <summary>
        /// Checks if its the initial size of the window
        /// </summary>
        private bool initialSize = false;

        /// <summary>
        /// checks for video dimension
        /// </summary>
        private bool isVideoDimensionSet = false;

        /// <summary>
        /// checks for event handlers added
        /// </summary>
        private bool eventHandlersAdded = false;

        /// <summary>
        /// checks for the resize event handler
        /// </summary>
        private bool resizeHandlerAdded = false;

        /// <summary>
        /// check for the remove resize event handler
        /// </summary>
        private bool removeResizeHandler = false;

        /// <summary>
        /// parent window of the video control
        /// </summary>
        private Window parentWindow = null;

        /// <summary>
        /// parent control of the video control
        /// </summary>
        private UserControl parentControl;

        /// <summary>
        /// Local Video window.
        /// </summary>
        private LocalVideoWindow localVideo = null;

        /// <summary>
        /// Remote video window.
        /// </summary>
        private RemoteVideoWindow remoteVideo = null;

        /// <summary>
        /// watch event handler added to a dependency peroperty
        /// </summary>
        private PropertyChangeNotifier remoteStreamDimensionsChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the VideoControl class
        /// </summary>
        public VideoControl()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering VideoControl");
            }

            this.InitializeComponent();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting VideoControl");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets LocalWindowOffset
        /// </summary>
        internal System.Windows.Point LocalWindowOffset
        {
            get
            {
                return this.localWindowOffset;
            }

            set
            {
                // Both the current and the desired offset are set, so later confinement starts
                // from the value the user chose rather than from an earlier clamped value.
                this.localWindowOffset = this.localWindowOffsetDesired = value;
            }
        }

        /// <summary>
        /// The desired offset keeps the user's chosen position, while localWindowOffset may be
        /// clamped to fit inside the remote window.
        /// </summary>
        private System.Windows.Point localWindowOffsetDesired = new System.Windows.Point(0, 0);
        private System.Windows.Point localWindowOffset = new System.Windows.Point(0, 0);

        /// <summary>
        /// Gets LocalVideo
        /// </summary>
        public LocalVideoWindow LocalVideo
        {
            get
            { 
                return this.localVideo;
            }
        }

        /// <summary>
        /// Gets remoteVideo
        /// </summary>
        public RemoteVideoWindow RemoteVideo
        {
            get
            { 
                return this.remoteVideo;
            }
        }

        /// <summary>
        /// Gets or sets the ConversationControl
        /// </summary>
        public ConversationControl ConversationControl
        {
            get
            {
                return (ConversationControl)this.GetValue(ConversationControlProperty);
            }

            set
            {
                this.SetValue(ConversationControlProperty, value);
            }
        }

        /// <summary>
        /// Gets the parent UserControl.
        /// </summary>
        public UserControl GetParentControl
        {
            get
            {
                DependencyObject parent = this as DependencyObject;

                // The loop stops at a conversation or conference control, or earlier at a Border
                // that names one of them.
                while (!(parent is ConversationControl) &&
                        !(parent is ConferenceControl))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                    if (parent is Border)
                    {
                        Border control = parent as Border;
                        if (control.FindName("conversationControl") != null)
                        {
                            return control.FindName("conversationControl") as ConversationControl;
                        }

                        if (control.FindName("conferenceControl") != null)
                        {
                            return control.FindName("conferenceControl") as ConferenceControl;
                        }
                    }
                }

                return parent as UserControl;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Handler to Control Loaded event
        /// </summary>
        /// <param name="sender">sender of the object</param>
        /// <param name="e">event args</param>
        private void OnVideoControlLoaded(object sender, RoutedEventArgs e)
        {
            // The Loaded event is marked handled so that it does not bubble to parent handlers.
            e.Handled = true;

            // No video windows are set up without a conversation or a hosting window, or while the
            // window is in full screen.
            if (this.Conversation == null || this.GetMultiConversationWindow() == null || this.GetMultiConversationWindow().IsFullScreenActive)
            {
                return;
            }

            // PropertyChangeNotifier
            this.remoteStreamDimensionsChanged = new PropertyChangeNotifier(this.Conversation, Conversation.RemoteVideoWindowDimensionsProperty);
            this.remoteStreamDimensionsChanged.DependencyPropertyChanged += new DependencyPropertyChangedEventHandler(this.OnRemoteStreamDimensionsChanged);

            ConversationCommands.ChangeLocalVideoDisplayTypeEvent += new EventHandler<ChangeLocalVideoDisplayTypeEventArgs>(this.OnChangeLocalVideoDisplayTypeEvent);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.OnVisibilityChanged);

            this.parentWindow = this.GetMultiConversationWindow();
            
            if (this.remoteVideo == null && this.Conversation.RemoteVideoActive)
            {
                this.CreateRemoteVideo();
            }

            if (this.remoteVideo != null && !this.remoteVideo.IsVisible && this.Conversation.RemoteVideoActive)
            {
                if (this.Visibility == Visibility.Visible)
                {
                    // The visibility handler is called by hand because an already visible control
                    // raises no IsVisibleChanged event.
                    this.OnVisibilityChanged(this, new DependencyPropertyChangedEventArgs(IsVisibleProperty, false, true));
                }
                else
                {
                    this.Visibility = Visibility.Visible;
                }

                this.SetUpRemote();
            }
        }

        /// <summary>
        /// sets the sizes sent in the eventargs to the remote video if the remote video is active
        /// </summary>
        /// <param name="sizeInfo">size info</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            if (this.Conversation == null || !this.Conversation.RemoteVideoActive || this.isWindowChangingSize)
            {
                return;
            }

            // SetInitialVideoSize will reset height and width that desired prior to the control being visible
            if (this.initialSize && this.RemoteVideo != null)
            {
                this.SetInitialVideoSize();
                this.UpdateLocalAndRemoteVideo();
                this.initialSize = false;
            }
        }

        /// <summary>
        /// Method that is executed when a setting is saved and we need to change the local view appropriately.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnChangeLocalVideoDisplayTypeEvent(object sender, ChangeLocalVideoDisplayTypeEventArgs e)
        {
            if (e != null)
            {
                Conversation targetConversation = e.TargetConversation;
                if (targetConversation != null)
                {
                    // The setting event is raised for every conversation, so only the conversation
                    // that matches acts on it.
                    if (targetConversation.ConversationId == this.Conversation.ConversationId)
                    {
                        LocalVideoDisplayType localVideoTypeToDisplay = e.LocalVideoTypeToDisplay;

                        if (localVideoTypeToDisplay == LocalVideoDisplayType.NotShowing)
                        {
                            LocalVideoWindow.CurrentLocalPreviewState = LocalVideoWindow.LocalPreviewState.NotShowing;

                            // The choice is saved to configuration so that later conversations
                            // start with the same self-preview state.
                            ConfigHelper.Instance.SetValue("LOCAL_VIDEO_DISPLAY_SETTING", LocalVideoWindow.LocalPreviewState.NotShowing.ToString());

                            this.StopShowingLocalVideo();
                        }
                        else
                        {
                            LocalVideoWindow.CurrentLocalPreviewState = LocalVideoWindow.LocalPreviewState.Showing;

                            ConfigHelper.Instance.SetValue("LOCAL_VIDEO_DISPLAY_SETTING", LocalVideoWindow.LocalPreviewState.Showing.ToString());

                            if (this.localVideo == null || !this.localVideo.IsVisible)
                            {
                                this.ShowLocalVideoFromConfigSetting();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the property changed event for remote video dimensions.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event params</param>
        internal void OnRemoteStreamDimensionsChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            log.Info("Entering OnRemoteStreamDimensionsChanged");
            Dimensions newSize = e.NewValue as Dimensions;

            // if the dimension of the remote video is smaller than CIF, use CIF
            if (newSize < StandardDimensions.CIF)
            {
                newSize = StandardDimensions.CIF;
            }

            if (this.remoteVideo != null)
            {
                // Both Dimensions take their height from this control, and only the width of the
                // second comes from the parent control.
                Dimensions realVideoBounds = new Dimensions(PresenterBase.GetRealHeight(this), PresenterBase.GetRealWidth(this));
                Dimensions realParentSize = new Dimensions(PresenterBase.GetRealHeight(this), PresenterBase.GetRealWidth(this.parentControl));

                // Check if we're expanding the remote video
                if (e.OldValue as Dimensions == StandardDimensions.EmptyDimension ||
                    newSize != e.OldValue as Dimensions && newSize >= realVideoBounds)
                {
                    // Get the real parent size because parentWindow.ActualWidth/ActualHeight could be too small
                    if (realParentSize.Width > newSize.Width)
                    {
                        newSize = new Dimensions(newSize.Height, realParentSize.Width);
                    }

                    // The chrome is only known once SetUpParentWindow has measured it; before that
                    // the best fit is made without it.
                    if (parentWindowChrome == StandardDimensions.EmptyDimension)
                    {
                        newSize = GraphicsHelper.GetBestFitScreenSize(this, newSize);
                    }
                    else
                    {
                        newSize = GraphicsHelper.GetBestFitScreenSize(this, newSize, parentWindowChrome);
                    }

                    // Setting this flag stops SetInitialVideoSize from overriding the size from
                    // now on.
                    this.isVideoDimensionSet = true;
                    this.SetRemoteVideoSize(newSize.Height, newSize.Width);

                    if (this.localVideo != null)
                    {
                        this.localVideo.SetLocalVideoSize(newSize);
                    }

                    // Update video windows
                    this.UpdateLocalAndRemoteVideo();
                }
                else
                {
                    // Here we know that we're shrinking the remote video, so just change the size of our local video.
                    if (this.localVideo != null)
                    {
                        this.localVideo.SetLocalVideoSize(realVideoBounds);
                    }

                    // Update video windows
                    this.UpdateLocalAndRemoteVideo();
                }

                // Now set up the parent window
                this.SetUpParentWindow();
                Window parentWindow = Window.GetWindow(this);

                // This is a front-end only thing here, to make the window stay on screen
                if (parentWindow != null)
                {
                    PresenterBase.PlaceOnScreen(parentWindow);
                }
            }

            log.Info("Exiting OnRemoteStreamDimensionsChanged");
        }

        /// <summary>
        /// Handler to the unloaded event
        /// </summary>
        /// <param name="sender">control</param>
        /// <param name="e">event args</param>
        private void OnVideoControlUnloaded(object sender, RoutedEventArgs e)
        {
            MultipleConversationWindow parentWindow = (MultipleConversationWindow)this.parentWindow;

            // Full screen is left before unloading so that the window does not stay in full-screen
            // mode without its video.
            if (parentWindow != null && parentWindow.IsFullScreenActive)
            {
                parentWindow.ExitFullscreen();
            }

            BindingOperations.ClearAllBindings(this);

            ConversationCommands.ChangeLocalVideoDisplayTypeEvent -= new EventHandler<ChangeLocalVideoDisplayTypeEventArgs>(this.OnChangeLocalVideoDisplayTypeEvent);

            if (this.remoteStreamDimensionsChanged != null)
            { 
                this.remoteStreamDimensionsChanged.DependencyPropertyChanged -= new DependencyPropertyChangedEventHandler(this.OnRemoteStreamDimensionsChanged);
                this.remoteStreamDimensionsChanged.Dispose();
                this.remoteStreamDimensionsChanged = null;
            }            

            // When this control goes away, another conversation with active video takes over the
            // window bindings and layout.
            if (parentWindow != null && ServicesClient.Instance.ConversationManager != null)
            {
                VideoControl videoControl = parentWindow.FindVideoControl(ServicesClient.Instance.ConversationManager.CurrentVoiceConversation);
                if (videoControl != null)
                {
                    if (videoControl.Conversation != this.Conversation && videoControl.Conversation.RemoteVideoActive)
                    {
                        videoControl.SetupRemoteVideoBindings();
                        videoControl.UpdateLocalAndRemoteVideo();
                    }
                }
            }
        }

        /// <summary>
        /// Method that is executed when the visibility is changed for the video control. This will hide/show
        /// the local/remote video window and make sure that we only show one local/remote video.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering visibilityChanged");
            }

            MultipleConversationWindow parentWindow = (MultipleConversationWindow)this.parentWindow;

            // Any of these conditions hides the video. In full screen the windows are only hidden,
            // not closed, so they can be reused after full screen ends.
            if (!(bool)e.NewValue || this.Visibility != Visibility.Visible || this.Conversation.State != ConversationState.Started)
            {
                if (parentWindow != null && parentWindow.IsFullScreenActive)
                {
                    if (this.remoteVideo != null)
                    {
                        this.remoteVideo.StopShowingVideo();
                    }

                    if (this.localVideo != null)
                    {
                        this.localVideo.StopShowingVideo();
                    }
                }
                else
                {
                    this.CleanUpWindows();
                }
            }
            else if (((bool)e.NewValue || this.Visibility == Visibility.Visible) && this.IsLoaded)
            {
                if (this.remoteVideo == null)
                {
                    this.CreateRemoteVideo();
                    this.remoteVideo.Owner = this.GetMultiConversationWindow();

                    if (this.parentWindow != null)
                    {
                        this.SetupRemoteVideoBindings();
                    }

                    this.UpdateRemoteLocation();
                    this.remoteVideo.ShowVideo();
                }
                else
                {
                    this.UpdateRemoteLocation();
                    this.remoteVideo.ShowVideo();
                    // The handle of the remote window is given back to the conversation so the
                    // stream is drawn into this window.
                    if (this.Conversation.RemoteVideoWindowHandle != this.remoteVideo.VideoHwnd)
                    {
                        this.Conversation.RemoteVideoWindowHandle = this.remoteVideo.VideoHwnd;
                    }

                    if (this.parentWindow != null)
                    {
                        this.SetupRemoteVideoBindings();
                        // If the remote window is smaller than the stream in both directions, a
                        // resize is simulated from the current size to the stream size.
                        if (this.remoteVideo.Width < this.Conversation.RemoteVideoWindowDimensions.Width &&
                            this.remoteVideo.Height < this.Conversation.RemoteVideoWindowDimensions.Height)
                        {
                            this.OnRemoteStreamDimensionsChanged(
                                this,
                                new DependencyPropertyChangedEventArgs(
                                Conversation.RemoteVideoWindowDimensionsProperty,
                                new Dimensions(
                                this.remoteVideo.Height,
                                this.remoteVideo.Width),
                                this.Conversation.RemoteVideoWindowDimensions));
                        }
                    }
                }

                this.SetUpLocalVideoWindow();
            }

            this.UpdateLocalAndRemoteVideo();
            if (log.IsInfoEnabled)
            {
                log.Info("Exiting visibilityChanged");
            }
        }

        /// <summary>
        /// Set's up the height and width bindings on the video control
        /// </summary>
        private void SetupRemoteVideoBindings()
        {
            log.Info("Enting SetupRemoteVideoBindings");
            if (this.remoteVideo != null)
            {
                Binding heightBinding = new Binding();
                heightBinding.Source = this.remoteVideo;
                heightBinding.Path = new PropertyPath("Height");
                // Two-way bindings keep this control and the remote window the same size,
                // whichever one of them is resized.
                heightBinding.Mode = BindingMode.TwoWay;
                heightBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                // These fallback sizes are used only while the source property cannot supply a
                // value.
                heightBinding.FallbackValue = 288;
                BindingOperations.SetBinding(this, HeightProperty, heightBinding);
                Binding widthBinding = new Binding();
                widthBinding.Source = this.remoteVideo;
                widthBinding.Path = new PropertyPath("Width");
                widthBinding.Mode = BindingMode.TwoWay;
                widthBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                widthBinding.FallbackValue = 351;
                BindingOperations.SetBinding(this, WidthProperty, widthBinding);

                this.SetUpParentWindow();
                this.SetLocalAndRemoteVisiblityBinding();
            }
        }

        /// <summary>
        /// Does some cleanup with the parent window; removes event handlers, etc.
        /// </summary>
        private void SetUpParentWindow()
        {
            if (this.parentWindow != null)
            {
                MultipleConversationWindow window = this.parentWindow as MultipleConversationWindow;

                // The chrome is measured once and kept in a static field, so every VideoControl
                // shares the first window's measurement.
                if (parentWindowChrome == StandardDimensions.EmptyDimension)
                {
                    parentWindowChrome = this.GetWindowChrome(window);
                }

                window.IsVideoWindow = true;

                if (!this.eventHandlersAdded)
                {
                    this.eventHandlersAdded = true;
                    window.ConversationListControl.SizeChanged += new SizeChangedEventHandler(this.OnListControlSizeChanged);
                    window.IsMouseCaptureWithinChanged += new DependencyPropertyChangedEventHandler(this.WindowMouseCapturedChanged);
                    window.StateChanged += new EventHandler(this.WindowStateChanged);
                }

                // Set up maximum/minimum heights and widths
                window.MaxHeight = double.PositiveInfinity;

                if (this.remoteVideo.ActualHeight >= StandardDimensions.CIF.Height)
                {
                    // The minimum height lets the window shrink only until the remote video
                    // reaches CIF height; for example, with a 500 list, 40 chrome and a 400 video,
                    // the minimum is 500 + 40 - (400 - CIF.Height).
                    window.MinHeight = window.ConversationListControl.ActualHeight + parentWindowChrome.Height - (this.remoteVideo.ActualHeight - StandardDimensions.CIF.Height);
                }

                // The window can never be narrower than CIF plus the chrome width.
                window.MinWidth = StandardDimensions.CIF.Width + parentWindowChrome.Width;
                if (this.remoteVideo != null && this.Visibility == Visibility.Visible)
                {
                    // The window width follows the remote video width so that the video fills the
                    // conversation area.
                    window.Width = this.remoteVideo.Width + parentWindowChrome.Width;
                }
                else
                {
                    window.Width = this.parentWindow.ActualWidth;
                }
            }
        }

        /// <summary>
        /// Handler to handle parent window state change changes
        /// </summary>
        /// <param name="sender">window</param>
        /// <param name="e">event arags</param>
        private void WindowStateChanged(object sender, EventArgs e)
        {
            MultipleConversationWindow window = this.parentWindow as MultipleConversationWindow;
            ConversationListControl ccl = window.ConversationListControl;

            if (this.parentWindow.WindowState == WindowState.Maximized)
            {
                // Removing the handler before adding it keeps only one subscription however often
                // the window is maximized.
                this.parentWindow.SizeChanged -= new SizeChangedEventHandler(this.OnParentWindowSizeChanged);
                this.parentWindow.SizeChanged += new SizeChangedEventHandler(this.OnParentWindowSizeChanged);

                ccl.SizeChanged -= new SizeChangedEventHandler(this.OnListControlSizeChanged);
            }
        }

        /// <summary>
        /// Handles parent window mouse capture change 
        /// </summary>
        /// <param name="sender">Parent window</param>
        /// <param name="e">Event arguments</param>
        private void WindowMouseCapturedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            MultipleConversationWindow window = this.parentWindow as MultipleConversationWindow;
            ConversationListControl ccl = window.ConversationListControl;

            if (e.OldValue != e.NewValue)
            {
                // While the mouse is captured, as in a drag-resize, the window size is tracked
                // directly; on release, the height is snapped back to the list control and list
                // tracking resumes.
                if ((bool)e.NewValue && !this.resizeHandlerAdded)
                {
                    ccl.SizeChanged -= new SizeChangedEventHandler(this.OnListControlSizeChanged);
                    window.SizeChanged += new SizeChangedEventHandler(this.OnParentWindowSizeChanged);
                    this.resizeHandlerAdded = true;
                }
                else
                {
                    window.SizeChanged -= new SizeChangedEventHandler(this.OnParentWindowSizeChanged);
                    this.UpdateWindowHeight();
                    ccl.SizeChanged += new SizeChangedEventHandler(this.OnListControlSizeChanged);
                    this.resizeHandlerAdded = false;
                }
            }
        }

        private void UpdateWindowHeight()
        {
            MultipleConversationWindow window = this.parentWindow as MultipleConversationWindow;
            ConversationListControl ccl = window.ConversationListControl;
            // The window height is the list control's real height plus the chrome height measured
            // earlier.
            int newHeight = (int)PresenterBase.GetRealHeight(ccl) + parentWindowChrome.Height;
            if (window.ActualHeight != newHeight)
            {
                window.Height = newHeight;
                if (this.remoteVideo != null && this.remoteVideo.ActualHeight >= StandardDimensions.CIF.Height)
                {
                    // The minimum height again allows shrinking only until the video reaches CIF
                    // height.
                    window.MinHeight = newHeight - (this.remoteVideo.ActualHeight - StandardDimensions.CIF.Height);
                }
            }
        }

        /// <summary>
        /// gets the diff b/w the actual width of the window & control to get chrome width
        /// </summary>
        /// <param name="window">multiple conversation window</param>
        /// <returns>dimensions of the chrome</returns>
        private Calranex.Uc.Clients.Common.WpfServicesClient.Data.Dimensions GetWindowChrome(MultipleConversationWindow window)
        {
            // The 2 pixels are added to the measured chrome width; the height is only the window
            // height minus the list control height.
            double chromeWidth = window.ActualWidth - window.ConversationListControl.ActualWidth + 2;
            return new Calranex.Uc.Clients.Common.WpfServicesClient.Data.Dimensions(window.ActualHeight - window.ConversationListControl.ActualHeight, chromeWidth);
        }

        /// <summary>
        /// Sets up the Visibility bindings between the video control, local video, and remote video
        /// </summary>
        private void SetLocalAndRemoteVisiblityBinding()
        {
            Binding visibilityBinding = new Binding();
            visibilityBinding.Source = this;
            visibilityBinding.Path = new PropertyPath("Visibility");
            visibilityBinding.Mode = BindingMode.OneWay;

            if (this.remoteVideo != null)
            {
                try
                {
                    BindingOperations.SetBinding(this.remoteVideo, VisibilityProperty, visibilityBinding);
                }
                catch (InvalidOperationException)
                {
                    // Ignore: the binding's already set, so do nothing
                }
            }

            if (this.localVideo != null)
            {
                try
                {
                    BindingOperations.SetBinding(this.localVideo, VisibilityProperty, visibilityBinding);
                }
                catch (InvalidOperationException)
                {
                    // Ignore: the binding's already set, so do nothing
                }
            }
        }

        /// <summary>
        /// Tears down the video bindings
        /// </summary>
        private void TearDownRemoteVideoBindings()
        {
            MultipleConversationWindow window = this.parentWindow as MultipleConversationWindow;

            if (this.parentWindow != null)
            {
                this.eventHandlersAdded = false;
                window.SizeChanged -= new SizeChangedEventHandler(this.OnParentWindowSizeChanged);
                window.ConversationListControl.SizeChanged -= new SizeChangedEventHandler(this.OnListControlSizeChanged);
                window.IsMouseCaptureWithinChanged -= new DependencyPropertyChangedEventHandler(this.WindowMouseCapturedChanged);
                window.StateChanged -= new EventHandler(this.WindowStateChanged);

                // Set the sizes of the window back to default
                window.Height = double.NaN;
                window.Width = double.NaN;
            }

            if (this.remoteVideo != null)
            {
                BindingOperations.ClearAllBindings(this.remoteVideo);
            }

            if (this.localVideo != null)
            {
                BindingOperations.ClearAllBindings(this.localVideo);
            }

            if (window != null)
            {
                // In full screen the height bindings and the video-window flag are left as they
                // are.
                if (!window.IsFullScreenActive)
                {
                    window.SetupHeightBindings();
                    window.IsVideoWindow = false;
                }
            }
        }

        /// <summary>
        /// Does some repositioning of the video windows if the video windows get moved around on screen
        /// </summary>
        public void DoRelayout()
        {
            log.Info("Entering DoRelayout");

            if (this.remoteVideo != null)
            {
                this.UpdateWindowHeight();
                this.UpdateLocalAndRemoteVideo();
                this.SetUpParentWindow();
            }

            log.Info("Exiting DoRelayout");
        }

        /// <summary>
        /// Re-sizes the video window if the grid cell size is updated or window is resized
        /// This is mainly used to update the size of the window if there is
        /// space available in the grid, then window of remote participants
        /// should also occupy the space available for better user experience
        /// </summary>
        private void ResizeVideoIfRequired()
        {
            log.Info("Entering ResizeVideoIfRequired");
            MultipleConversationWindow window = this.GetMultiConversationWindow();
            // While the window is maximized, the resize follows the parent window size instead.
            if (window == null || window.WindowState == WindowState.Maximized)
            {
                return;
            }

            // the remote video will re-size itself if the grid cell size is updated or window is resized
            if (this.remoteVideo != null) 
            {
                Dimensions realVideoBounds = new Dimensions(PresenterBase.GetRealHeight(this), PresenterBase.GetRealWidth(this));
                if (parentWindowChrome == StandardDimensions.EmptyDimension)
                {
                    realVideoBounds = GraphicsHelper.GetBestFitScreenSize(this, realVideoBounds);
                }
                else
                {
                    realVideoBounds = GraphicsHelper.GetBestFitScreenSize(this, realVideoBounds, parentWindowChrome);
                }

                this.isVideoDimensionSet = true;
                this.SetRemoteVideoSize(realVideoBounds.Height, realVideoBounds.Width);

                if (this.localVideo != null)
                {
                    this.localVideo.SetLocalVideoSize(realVideoBounds);
                }

                // Update video windows
                this.UpdateLocalAndRemoteVideo();

                // Now set up the parent window
                this.SetUpParentWindow();

                Window parentWindow = Window.GetWindow(this);

                // This is a front-end only thing here, to make the window stay on screen
                if (parentWindow != null)
                {
                    PresenterBase.PlaceOnScreen(parentWindow);
                }
            }
            log.Info("Exiting ResizeVideoIfRequired");
        }

        /// <summary>
        /// Handler to handle the List Control size change.
        /// </summary>
        /// <param name="sender">List Control</param>
        /// <param name="e">Event Arguments</param>
        private void OnListControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Size newSize = e.NewSize;  // find out if the height changed

            // Only a change in height matters here; a change in width alone is ignored.
            if (newSize.Height != e.PreviousSize.Height)
            {
                this.UpdateWindowHeight();
                this.UpdateLocalAndRemoteVideo();
                this.ResizeVideoIfRequired();
            }
        }

        /// <summary>
        /// Handles the change event if parent window is diretly re-sized
        /// </summary>
        /// <param name="sender">Parent Window</param>
        /// <param name="e">event arguments</param>
        private void OnParentWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // This flag makes OnRenderSizeChanged ignore the size changes caused by the code
            // below, so it does not reset the initial size partway through a window resize.
            this.isWindowChangingSize = true;
            if (sender is MultipleConversationWindow)
            {
                MultipleConversationWindow window = sender as MultipleConversationWindow;

                if (e.PreviousSize.Height != e.NewSize.Height)
                {
                    try
                    {
                        // The control changes by the same amount as the window; for example, a
                        // window going from 600 to 650 high makes this control 50 taller, but
                        // never smaller than CIF.
                        double newActualHeight = this.ActualHeight + (e.NewSize.Height - e.PreviousSize.Height);
                        if (newActualHeight < StandardDimensions.CIF.Height)
                        {
                            this.Height = StandardDimensions.CIF.Height;
                        }
                        else
                        {
                            this.Height = newActualHeight;
                        }
                    }
                    catch (ArgumentException)
                    {
                        // this exception occurs when the new value is greater than the previous value & greater than the decimal value
                    }
                }

                if (e.PreviousSize.Width != e.NewSize.Width)
                {
                    try
                    {
                        double newActualWidth = this.ActualWidth + (e.NewSize.Width - e.PreviousSize.Width);
                        if (newActualWidth < StandardDimensions.CIF.Width)
                        {
                            this.Width = StandardDimensions.CIF.Width;
                        }
                        else
                        {
                            this.Width = newActualWidth;
                        }
                    }
                    catch (ArgumentException)
                    {
                        // this exception occurs when the new value is greater than the previous value & greater than the decimal value
                    }
                }

                this.isWindowChangingSize = false;
                // When the window is not maximized the handler removes itself and returns to
                // tracking the list control; the remove before the add keeps exactly one
                // subscription.
                if (this.removeResizeHandler && this.parentWindow.WindowState != WindowState.Maximized)
                {
                    window.SizeChanged -= new SizeChangedEventHandler(this.OnParentWindowSizeChanged);

                    window.ConversationListControl.SizeChanged -= new SizeChangedEventHandler(this.OnListControlSizeChanged);
                    window.ConversationListControl.SizeChanged += new SizeChangedEventHandler(this.OnListControlSizeChanged);
                    this.removeResizeHandler = false;
                }
                else
                {
                    if (this.parentWindow.WindowState == WindowState.Maximized)
                    {
                        // when in a maximized window, we retain the size changed event, so that, we know when the size changes.
                        this.removeResizeHandler = true;
                    }
                }
            }
        }

        /// <summary>
        /// hide the escalation control, if it's already being shown
        /// </summary>
        private void hideEscalationControl()
        {
            VideoEscalationNotificationControl vencControl = null;
            DependencyObject parent = this as DependencyObject;

            // The search follows only the first child at each level, so it finds the notification
            // control only along that single path down the tree.
            while (parent != null)
            {
                if (parent is FrameworkElement)
                {
                    vencControl = ((FrameworkElement)parent).FindName("videoEscalationNotificationControl") as VideoEscalationNotificationControl;
                    if (vencControl != null)
                    {
                        break;
                    }
                }

                try
                {
                    parent = VisualTreeHelper.GetChild(parent, 0);
                }
                catch (ArgumentOutOfRangeException)
                {
                    vencControl = null;
                    parent = null;
                }
            }

            if (vencControl != null)
            {
                vencControl.Visibility = Visibility.Collapsed;
            }
        }

        #region Video Handling

        /// <summary>
        /// Turns on the user's self preview.
        /// </summary>
        public void ShowLocalVideoFromConfigSetting()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering ShowDefaultLocalVideo");
            }

            // The remote window is activated before anything else, so the self-preview has an
            // active owner to sit on.
            if (this.remoteVideo != null && !this.remoteVideo.IsActive)
            {
                this.remoteVideo.Activate();
            }

            if (LocalVideoWindow.CurrentLocalPreviewState == LocalVideoWindow.LocalPreviewState.NotShowing)
            {
                return;
            }

            // The TopEdge state always creates a new local window here; Showing creates one only
            // when no window exists yet.
            if (LocalVideoWindow.CurrentLocalPreviewState == LocalVideoWindow.LocalPreviewState.TopEdge || this.localVideo == null)
            {
                this.CreateLocalVideo();
                this.localVideo.SetLocalVideoSize(this.GetLocalVideoDimensions());
            }

            this.StartShowingLocalVideo();
            if (log.IsInfoEnabled)
            {
                log.Info("Exiting ShowDefaultLocalVideo");
            }
        }

        /// <summary>
        /// Gets the local video dimensions
        /// </summary>
        /// <returns>dimensions</returns>
        private Dimensions GetLocalVideoDimensions()
        {
            if (this.remoteVideo != null)
            {
                // The actual size is used once the window has been laid out; before that, the
                // requested size is used, and CIF is used if neither is set.
                if (this.remoteVideo.ActualWidth > 0)
                {
                    return new Dimensions(this.remoteVideo.ActualHeight, this.remoteVideo.ActualWidth);
                }
                else if (remoteVideo.Width > 0)
                {
                    return new Dimensions(this.remoteVideo.Height, this.remoteVideo.Width);
                }
            }

            return StandardDimensions.CIF;
        }

        /// <summary>
        /// Shows the default local video (TopEdge position)
        /// </summary>
        public void ShowDefaultLocalVideo()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering ShowDefaultLocalVideo");
            }

            this.CreateLocalVideo();
            this.LocalVideo.SetLocalVideoSize(this.GetLocalVideoDimensions());
            this.StartShowingLocalVideo();
            this.SetLocalVideoRelativeToRemoteVideo();
            if (log.IsInfoEnabled)
            {
                log.Info("Exiting ShowDefaultLocalVideo");
            }
        }

        /// <summary>
        /// Stops showing the self preview.
        /// </summary>
        public void StopShowingLocalVideo()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering StopShowingLocalVideo");
            }

            if (this.localVideo != null)
            {
                // The owner is cleared before hiding so that the local window is no longer tied to
                // the remote window.
                this.localVideo.Owner = null;
                this.localVideo.StopShowingVideo();
                this.localVideo = null;
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting StopShowingLocalVideo");
            }
        }

        /// <summary>
        /// Starts showing the local/self preview.
        /// </summary>
        private void StartShowingLocalVideo()
        {
            this.UpdateLocalAndRemoteVideo();
            // Making the remote window the owner keeps the self-preview above it and moving with
            // it.
            this.LocalVideo.Owner = this.remoteVideo;
            try
            {
                this.LocalVideo.ShowVideo();
            }
            catch (InvalidOperationException e)
            {
                log.Error("Unable to open local video window.", e);
            }
        }

        /// <summary>
        /// Starts showing the remote video.
        /// </summary>
        private void StartShowingRemoteVideo()
        {
            this.remoteVideo.Owner = this.GetMultiConversationWindow();

            this.SetInitialVideoSize();
            this.UpdateRemoteLocation();
            try
            {
                this.remoteVideo.ShowVideo();
            }
            catch (InvalidOperationException e)
            {
                log.Error("Unable to open remote video window.", e);
            }

            // The location is set again after showing, because the window's position can shift
            // once it is shown.
            this.UpdateRemoteLocation();
        }

        /// <summary>
        /// Instantiates the local/self preview.
        /// </summary>
        private void CreateLocalVideo()
        {
            // Ensuring that the existing local video window is closed and defunct. 
            if (this.localVideo != null)
            {
                BindingOperations.ClearAllBindings(this.localVideo);
                localVideo.Close();
                this.localVideo = null;
            }

            // Create the LocalVideoWindow
            if (this.localVideo == null)
            {
                this.localVideo = new LocalVideoWindow();
                if (this.localVideo != null)
                {
                    // Set the context menu
                    ConversationContextMenu contextMenu = new ConversationContextMenu();
                    if (contextMenu != null)
                    {
                        localVideo.ContextMenu = contextMenu;
                        localVideo.ContextMenu.DataContext = this.Conversation;
                        localVideo.ContextMenu.PlacementTarget = this;
                    }

                    // Set some properties
                    localVideo.VideoControl = this;
                    localVideo.Conversation = this.Conversation;
                    // CreateLocalVideo reads the remote window's size, so it requires the remote
                    // video to exist already.
                    localVideo.SetLocalVideoSize(new Dimensions(this.remoteVideo.Height, this.remoteVideo.Width));
                    this.SetLocalVideoRelativeToRemoteVideo();

                    // The new window's handle is given to the conversation so that the
                    // self-preview stream is drawn into it.
                    Conversation.LocalVideoWindowHandle = localVideo.VideoHwnd;
                }
            }
        }

        /// <summary>
        /// Instantiates the remote video.
        /// </summary>
        private void CreateRemoteVideo()
        {
            Dimensions parentSize = new Dimensions(this.Height, this.Width);

            if (this.remoteVideo == null)
            {
                this.remoteVideo = new RemoteVideoWindow();
                if (this.remoteVideo != null)
                {
                    // Set the conversation's remote video owner.
                    ConversationContextMenu contextMenu = new ConversationContextMenu();
                    if (contextMenu != null)
                    {
                        remoteVideo.ContextMenu = contextMenu;
                        remoteVideo.ContextMenu.DataContext = this.Conversation;
                        remoteVideo.ContextMenu.PlacementTarget = this;
                    }
                    remoteVideo.VideoControl = this;
                    remoteVideo.Owner = this.GetMultiConversationWindow();

                    // Set some properties
                    remoteVideo.Conversation = this.Conversation;
                    Binding visibilityBinding = new Binding();
                    visibilityBinding.Source = this;
                    visibilityBinding.Path = new PropertyPath("Visibility");
                    visibilityBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(remoteVideo, VisibilityProperty, visibilityBinding);
                    // The initial size is set at creation only when the stream or this control is
                    // bigger than CIF; otherwise it waits for later size updates.
                    if (this.Conversation.RemoteVideoWindowDimensions > StandardDimensions.CIF ||
                        parentSize > StandardDimensions.CIF)
                    {
                        SetInitialVideoSize();
                    }
                }
            }
        }

        /// <summary>
        /// This function retrieves the multi conversation window reference.
        /// </summary>
        /// <returns>Returns a reference to the multi conversation window</returns>
        private MultipleConversationWindow GetMultiConversationWindow()
        {
            // This cast throws if the control is hosted in any other type of window.
            return (MultipleConversationWindow)Window.GetWindow(this);
        }

        /// <summary>
        /// Updates the location of the local video window.
        /// </summary>
        internal void UpdateLocalLocation()
        {
            if (localVideo != null)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("Entering UpdateLocalLocation");
                }

                if (this.parentWindow == null)
                {
                    this.parentWindow = Window.GetWindow(this);
                }

                // This is done to put the local video window at the top of the Z-stacking order
                // within the application.
                this.localVideo.Topmost = true;
                this.localVideo.Topmost = false;
                
                if (localWindowOffset.X != 0 || localWindowOffset.Y != 0)
                {
                    // Since Conversations can be equal in dimensions, we can't be certain where
                    // the local window was positioned (on a diff. conversation), so position it at the default
                    this.SetLocalVideoRelativeToRemoteVideo();
                }
                else
                {
                    this.SetLocalDefaultVideoLocation();
                }

                if (log.IsInfoEnabled)
                {
                    log.Info("Exiting UpdateLocalLocation");
                }
            }
        }

        /// <summary>
        /// Updates the location of the remote video window.
        /// </summary>
        internal void UpdateRemoteLocation()
        {
            // The remote window is placed only when the conversation has at least one remote
            // participant.
            if (remoteVideo != null && this.Conversation != null && this.Conversation.RemoteParticipants.Count > 0)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("Entering UpdateRemoteLocation");
                }

                if (this.parentWindow == null)
                {
                    this.parentWindow = Window.GetWindow(this);
                }

                Point pt = this.GetRemoteVideoRootPoint();
                this.SetRemoteVideoLocation(pt, this.parentControl);

                if (log.IsInfoEnabled)
                {
                    log.Info("Exiting UpdateRemoteLocation");
                }
            }
        }

        /// <summary>
        /// Updates both local/remote video windows location.
        /// </summary>
        internal void UpdateLocalAndRemoteVideo()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering UpdateLocalAndRemoteVideo");
            }

            try
            {
                if (this.remoteVideo != null && this.Conversation != null && this.Conversation.RemoteParticipants.Count > 0 && this.remoteVideo.Visibility == Visibility.Visible)
                {
                    if (this.parentWindow == null)
                    {
                        this.parentWindow = Window.GetWindow(this);
                    }

                    Point pt = this.GetRemoteVideoRootPoint();
                    this.SetLocalAndRemoteVideoLocation(pt, this);
                }
            }
            catch (InvalidOperationException e)
            {
                log.Debug("Unable to set video window location", e);
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting UpdateLocalAndRemoteVideo");
            }
        }

        /// <summary>
        /// Sets the initial size of the Video Control and the Remote Video Window.
        /// This is used when the first video stream is shown and when its codec
        /// media info has not been received. 
        /// </summary>
        public void SetInitialVideoSize()
        {
            if (this.remoteVideo != null && this.Conversation != null && this.Conversation.RemoteParticipants.Count > 0)
            {
                if (this.Conversation.RemoteParticipants[0].GetVideoMedia() != null && this.Conversation.RemoteParticipants[0].GetVideoMedia().VideoMediaInfo != null)
                {
                    // if the remote video has 0 dimensions & MediaInfo header is blank/empty - check for the remote video window dimension list
                    // set to the last size if available
                    if (this.Conversation.RemoteParticipants[0].GetVideoMedia().VideoMediaInfo != null && !this.isVideoDimensionSet)
                    {
                        if (this.Conversation.RemoteVideoWindowDimensions < StandardDimensions.CIF)
                        {
                            Dimensions parentSize = new Dimensions(this.Height, this.Width);
                            // RemoteParticipants.Count is always above 0 at this point, so this
                            // branch always sets CIF.
                            if (parentSize < StandardDimensions.CIF || this.Conversation.RemoteParticipants.Count > 0)
                            {
                                // while in the unloaded window, in multi party, if the video loads for the B party, set it to CIF
                                remoteVideo.SetRemoteVideoSize(StandardDimensions.CIF);
                            }
                            else
                            {
                                // remote window dimensions are wrongly set to CIF at a few instances eg: as reported in 72194
                                // here, we resize the video remote window based on the parent size, so that this goes to the right place
                                remoteVideo.SetRemoteVideoSize(parentSize);
                            }
                        }
                        else
                        {
                            // Normal setting of the remote video size
                            remoteVideo.SetRemoteVideoSize(this.Conversation.RemoteVideoWindowDimensions);
                        }
                    }
                }
                else
                {
                    remoteVideo.SetRemoteVideoSize(StandardDimensions.CIF);
                }

                // The control is then matched to the remote window's size.
                if (this.Width != remoteVideo.Width)
                {
                    this.Width = remoteVideo.Width;
                }

                if (this.Height != remoteVideo.Height)
                {
                    this.Height = remoteVideo.Height;
                }
            }
        }

        /// <summary>
        /// Sets the remote video root point.
        /// </summary>
        /// <param name="rootPoint">Root point.</param>
        /// <param name="control">VideoControl</param>
        private void SetRemoteVideoLocation(Point rootPoint, UserControl control)
        {
            // Remote video location
            if (this.parentWindow.WindowState == WindowState.Maximized)
            {
                // When the window is maximized its Top and Left do not give the visible origin, so
                // the screen bounds are used as the origin instead.
                Rect screen = GraphicsHelper.GetScreenFromWindow(this.parentWindow, true, false);
                this.remoteVideo.Top = rootPoint.Y + screen.Top;
                this.remoteVideo.Left = rootPoint.X + screen.Left;
            }
            else
            {
                this.remoteVideo.Top = rootPoint.Y + this.parentWindow.Top;
                this.remoteVideo.Left = rootPoint.X + this.parentWindow.Left;
            } 
        }

        /// <summary>
        /// Sets both the local and remote video window locations.
        /// </summary>
        /// <param name="rootPoint">Root point.</param>
        /// <param name="control">VideoControl</param>
        private void SetLocalAndRemoteVideoLocation(Point rootPoint, UserControl control)
        {
            if (this.remoteVideo == null)
            {
                return;
            }

            this.SetRemoteVideoLocation(rootPoint, control);

            // Local video location
            if (this.localVideo != null)
            {
                if (localWindowOffset.X != 0 || localWindowOffset.Y != 0)
                {
                    // Since Conversations can be equal in dimensions, we can't be certain where
                    // the local window was positioned (on a diff. conversation), so position it at the default
                    this.SetLocalVideoRelativeToRemoteVideo();
                }
                else
                {
                    this.SetLocalDefaultVideoLocation();
                }
            }
        }

        public void SetLocalVideoLocation()
        {
            if (localVideo != null)
            {
                // Since Conversations can be equal in dimensions, we can't be certain where
                // the local window was positioned (on a diff. conversation), so position it at the default
                if (localWindowOffset.X != 0 || localWindowOffset.Y != 0)
                {
                    this.SetLocalVideoRelativeToRemoteVideo();
                }
                else
                {
                    this.SetLocalDefaultVideoLocation();
                }
            }
        }

        /// <summary>
        /// Sets the local video default location on top of the remote video window.
        /// </summary>
        private void SetLocalDefaultVideoLocation()
        {
            double localHeight = Math.Max(PresenterBase.GetRealHeight(this.LocalVideo), 0);

            if (this.remoteVideo != null)
            {
                // The self-preview sits 5 pixels from the remote window's bottom-left corner; for
                // example, with the remote window at Top 100 and 288 high and the local window 72
                // high, Top is 100 + 288 - 77 = 311.
                localVideo.Top = remoteVideo.Top + Math.Max(PresenterBase.GetRealHeight(this.remoteVideo), 0) - (localHeight + 5);
                localVideo.Left = remoteVideo.Left + 5;
            }
        }

        /// <summary>
        /// Sets the local video window location on top of the remote video window relative to the stored offset.
        /// </summary>
        private void SetLocalVideoRelativeToRemoteVideo()
        {
            if (this.localVideo == null)
            {
                return;
            }

            // Only recalculate the desired offset if our offset is non-zero (not first time).
            if (this.localWindowOffset.X != 0 || this.localWindowOffset.Y != 0)
            {
                // Restore the desired offset to reconfirm the relative window location.
                this.localWindowOffset = this.localWindowOffsetDesired;

                // Make sure offset is within bounds.
                if (this.localWindowOffset.X + this.localVideo.ActualWidth > this.remoteVideo.ActualWidth - 2 ||
                    this.localWindowOffset.Y + this.localVideo.ActualHeight > this.remoteVideo.ActualHeight - 2)
                {
                    // Confinement works on integer pixels inside a rectangle the size of the
                    // remote window, so the offset is rounded before ConfineWindowTo adjusts it
                    // and then stored back as the adjusted value.
                    Rect boundsWanted = new Rect(0, 0, Convert.ToInt32(this.remoteVideo.ActualWidth), Convert.ToInt32(this.remoteVideo.ActualHeight));
                    int x = Convert.ToInt32(this.localWindowOffset.X);
                    int y = Convert.ToInt32(this.localWindowOffset.Y);
                    this.LocalVideo.ConfineWindowTo(boundsWanted, ref x, ref y);
                    this.localWindowOffset.X = x;
                    this.localWindowOffset.Y = y;
                }

                this.localVideo.Top = this.remoteVideo.Top + this.localWindowOffset.Y;
                this.localVideo.Left = this.remoteVideo.Left + this.localWindowOffset.X;
            }
        }

        /// <summary>
        /// Returns the root point.  This is the shared virtual point that we're using to guide
        /// both the local and remote video windows.
        /// </summary>
        /// <returns>Returns the root location</returns>
        private Point GetRemoteVideoRootPoint()
        {
            if (this.parentWindow == null)
            {
                this.parentWindow = Window.GetWindow(this);
            }
            
            if (this.parentControl == null)
            {
                this.parentControl = this.GetParentControl;
            }

            // The control's top-left corner in window coordinates is the anchor for placing both
            // video windows.
            GeneralTransform generalTransform1 = this.TransformToAncestor(this.parentWindow);
            Point point1 = generalTransform1.Transform(new Point(0, 0));
            return point1;
        }

        /// <summary>
        /// Determines whether a remote video is supported and either sets up the local/remote video windows or does nothing if the
        /// current visibility is not visible.
        /// </summary>
        private void SetUpRemote()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering SetUpRemote");
            }

            if (this.IsVisible)
            {
                Dimensions dimensions1 = new Dimensions(this.remoteVideo.Height, this.remoteVideo.Width);
                Dimensions dimensions2 = this.Conversation.RemoteVideoWindowDimensions;
                // A resize is simulated only when the remote window size differs from the stream
                // size.
                if (dimensions1 != dimensions2)
                {
                    this.OnRemoteStreamDimensionsChanged(this, new DependencyPropertyChangedEventArgs(Conversation.RemoteVideoWindowDimensionsProperty, dimensions1, dimensions2));
                }

                this.StartShowingRemoteVideo();
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting SetUpRemote");
            }
        }

        /// <summary>
        /// Sets up the local/receive preview window.
        /// </summary>
        public void SetUpLocalVideoWindow()
        {
            this.ShowLocalVideoFromConfigSetting();
        }

        /// <summary>
        /// Cleans up the windows used in the video window.
        /// </summary>
        public void CleanUpWindows()
        {
            MultipleConversationWindow window = (MultipleConversationWindow)this.parentWindow;

            if (window != null)
            {
                this.TearDownRemoteVideoBindings();
                // Bindings are torn down while parentWindow is still set, because that teardown
                // needs the window.
                window.ClearRemoteVideoReference(this);

                // Restore the window back to normal
                if (window.WindowState == WindowState.Maximized)
                {
                    window.WindowState = WindowState.Normal;
                }
            }

            if (this.remoteVideo != null)
            {
                try
                {
                    BindingOperations.ClearAllBindings(this.remoteVideo);
                    // Closing a window that is already closed can throw, and that case is ignored.
                    this.remoteVideo.Close();
                }
                catch (InvalidOperationException)
                {
                    // Ignore: the window's already closed, so do nothing
                }

                this.remoteVideo = null;
            }

            if (this.localVideo != null)
            {
                try
                {
                    BindingOperations.ClearAllBindings(this.localVideo);
                    this.localVideo.Close();
                }
                catch (InvalidOperationException)
                {
                    // Ignore: the window's already closed, so do nothing
                }

                this.localVideo = null;
            }
        }

        /// <summary>
        /// Sets the video window's size if it differs from the current size.
        /// </summary>
        /// <param name="newHeight">The height to set if necessary</param>
        /// <param name="newWidth">The width to set if necessary</param>
        internal void SetRemoteVideoSize(double newHeight, double newWidth)
        {
            // Comparing against the remote window's real size skips the work when nothing changed,
            // which avoids a loop of size updates through the two-way bindings.
            bool heightChanged = newHeight != PresenterBase.GetRealHeight(this.remoteVideo);
            bool widthChanged = newWidth != PresenterBase.GetRealWidth(this.remoteVideo);

            // should set the size of the remote video only if the remote dimenssions have changed
            if (heightChanged || widthChanged)
            {
                this.SetRemoteVideoSize(newHeight, newWidth, heightChanged, widthChanged);
            }
        }

        /// <summary>
        /// Sets the video window's size.
        /// </summary>
        /// <param name="newHeight">The height to set if necessary</param>
        /// <param name="newWidth">The width to set if necessary</param>
        /// <param name="heightChanged">Whether the height changed</param>
        /// <param name="widthChanged">Whether the width changed</param>
        internal void SetRemoteVideoSize(double newHeight, double newWidth, bool heightChanged, bool widthChanged)
        {
            if (this.remoteVideo != null)
            {
                // The flag guards against re-entry, because setting Height and Width here feeds
                // back through the two-way bindings to the remote window.
                if (!this.isVideoSizeChanging)
                {
                    this.isVideoSizeChanging = true;
                    this.Height = newHeight;
                    this.Width = newWidth;
                    this.isVideoSizeChanging = false;
                }

                this.UpdateLocalAndRemoteVideo();
            }
        }
        #endregion
        #endregion
    }
}
