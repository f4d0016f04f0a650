namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Notifications;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using log4net;

    /// <summary>
    /// This class implements the full screen window used to show video.
    /// This inherits from the class AFadeInHandler.
    /// </summary>
    /// <seealso cref="Window"/>
    public partial class FullScreenWindow : AFadeInHandler
    {
        /// <summary>
        /// logger variable is used to log information and errors/exceptions in application.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FullScreenWindow));

        /// <summary>
        /// Identified the Conversation DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ConversationProperty = DependencyProperty.Register(
            "Conversation",
            typeof(Conversation),
            typeof(FullScreenWindow),
            new UIPropertyMetadata(null, OnConversationChanged));

        /// <summary>
        /// Indicates whether the fade-in controls may be hidden on the next timer tick.
        /// </summary>
        public bool removeControls = true;

        /// <summary>
        /// Conversation control.
        /// </summary>
        private ConversationControl conversationControl;

        /// <summary>
        /// Property change notifier for remote video changes
        /// </summary>
        private PropertyChangeNotifier registeredNotifier;

        /// <summary>
        /// Exit window button control.
        /// </summary>
        private ExitFullScreenWindowButton exitFullScreenWindowButton;

        /// <summary>
        /// Holds the location of exit full screen control
        /// </summary>
        private FullScreenControls fullScreenControls;

        /// <summary>
        /// Gets Exit Full Screen Window Button.
        /// </summary>
        public ExitFullScreenWindowButton ExitFullScreenWindowButton
        {
            get { return exitFullScreenWindowButton; }
        }

        /// <summary>
        /// Gets Full Screen Controls to see the method to control video
        /// </summary>
        public FullScreenControls FullScreenControls
        {
            get { return fullScreenControls; }
        }

        #region Constructor

        /// <summary>
        /// Creates a new instanec of the <see cref="FullScreenWindow"/> class.
        /// </summary>
        public FullScreenWindow()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering FullScreenWindow");
            }

            this.InitializeComponent();
            // The parameterless constructor has no Conversation yet, so ResolveTitle falls through
            // to the generic window title.
            this.Title = this.ResolveTitle();

            // Create the ExitFullScreenWindowButton
            this.exitFullScreenWindowButton = new ExitFullScreenWindowButton();

            // Create the FullScreen Controls we use to control the the inVideo Controls
            this.fullScreenControls = new FullScreenControls();

            // Set the Owner of FSControls to this screen
            this.fullScreenControls.Owner = this;

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting FullScreenWindow");
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="FullScreenWindow"/> class.
        /// </summary>
        /// <param name="conv">The conversation that is going to full screen.</param>
        public FullScreenWindow(Conversation conv)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering FullScreenWindow");
            }

            this.InitializeComponent();

            // Conversation is set before ResolveTitle so the title can use the remote
            // participants. Setting it also runs OnConversationChanged, which starts watching
            // RemoteVideoActive.
            this.Conversation = conv;

            this.Title = this.ResolveTitle();

            // Create the ExitFullScreenWindowButton
            this.exitFullScreenWindowButton = new ExitFullScreenWindowButton();

            // Create the FullScreen Controls we use to control the the inVideo Controls
            this.fullScreenControls = new FullScreenControls(this.Conversation);

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting FullScreenWindow");
            }
        }

        #endregion

        #region Event handling
        /// <summary>
        /// Shows Fullscreen Video
        /// </summary>
        internal void ShowFullScreenVideo()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering ShowFullScreenVideo");
            }

            this.Show();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting ShowFullScreenVideo");
            }
        }

        #endregion

        /// <summary>
        /// Calculates the position of exit video window and calling control
        /// </summary>
        private void CalculateWindowLocation()
        {
            this.CalculateCloseWindowLocation();
            this.CalculateCallControlLocation();
        }

        /// <summary>
        /// Exit Full Screen Window Button Closing Event
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void ExitFullScreenWindowButton_Closing(object sender, CancelEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering exitFullScreenWindowButton_Closing");
            }

            this.ShowVideoInBricklet();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting exitFullScreenWindowButton_Closing");
            }
        }

        /// <summary>
        /// Mouse Exit Event on Call Contols
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void mouseExitFullScreenControls(object sender, MouseEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering mouseEnterFullScreenControls_MouseEnter");
            }

            removeControls = true;

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting mouseEnterFullScreenControls_MouseEnter");
            }
        }

        /// <summary>
        /// Mouse Enter Event on Call Contols
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void mouseEnterFullScreenControls_MouseEnter(object sender, MouseEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering mouseEnterFullScreenControls_MouseEnter");
            }

            removeControls = false;

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting mouseEnterFullScreenControls_MouseEnter");
            }
        }

        /// <summary>
        /// Calculates where the Call Controls will appear.
        /// </summary>
        private void CalculateCallControlLocation()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering CalculateCallControlLocation");
            }

            // Centres the call controls horizontally and keeps their bottom edge 5 units above the
            // window's bottom edge. With Left 0, ActualWidth 1920 and controls Width 400, Left is
            // 0 + (960 - 200) = 760. With Top 0, ActualHeight 1080 and Height 60, Top is 0 + 1075
            // - 60 = 1015.
            this.fullScreenControls.Left = this.AbsMinus(this.Left
                + ((this.ActualWidth / 2) - (this.fullScreenControls.Width / 2)));

            this.fullScreenControls.Top = this.AbsMinus(this.Top
                + (this.ActualHeight - 5)
                - this.fullScreenControls.Height);

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting CalculateCallControlLocation");
            }
        }

        /// <summary>
        /// Calculates where the Exit Video Window is going to appear.
        /// </summary>
        private void CalculateCloseWindowLocation()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering CalculateCloseWindowLocation");
            }

            // Puts the exit button in the top-right corner. With Left 0, ActualWidth 1920 and
            // button Width 40, the button's Left is 1880. On a monitor to the left of the primary
            // screen, Left can be negative, for example -1920.
            this.exitFullScreenWindowButton.Top = this.AbsMinus(this.Top);
            this.exitFullScreenWindowButton.Left = this.AbsMinus(this.Left
                    + (this.ActualWidth - this.exitFullScreenWindowButton.Width));

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting CalculateCloseWindowLocation");
            }
        }

        /// <summary>
        /// Sets and gets the the window handle of the remote video.
        /// </summary>
        public int VideoHwnd
        {
            get
            {
                // Before the window has an HwndSource (not yet shown, or already torn down), there
                // is no native handle and -1 is returned instead. Callers compare against this
                // value in OnWindowClosing.
                if (PresentationSource.FromVisual(this) != null)
                {
                    // The presentation source of a WPF top-level window is an HwndSource, so the
                    // cast yields the native handle of this window. The remote video is rendered
                    // into that handle.
                    return (PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource).Handle.ToInt32();
                }

                return -1;
            }
        }

        /// <summary>
        /// Gets or sets the bricklet that contains the original video control.
        /// </summary>
        public ConversationControl VideoConversationControl
        {
            get { return this.conversationControl; }
            set { this.conversationControl = value; }
        }

        /// <summary>
        /// Gets or sets the conversation that is associated with this view.
        /// </summary>
        public Conversation Conversation
        {
            get { return (Conversation)this.GetValue(ConversationProperty); }
            set { this.SetValue(ConversationProperty, value); }
        }

        /// <summary>
        /// Called when [conversation changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnConversationChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var window = sender as FullScreenWindow;
            if (window != null)
            {
                // A new notifier is created each time the Conversation changes, and it is bound to
                // that conversation's RemoteVideoActive property.
                window.registeredNotifier = new PropertyChangeNotifier(window.Conversation, Conversation.RemoteVideoActiveProperty);
                window.registeredNotifier.DependencyPropertyChanged += window.OnRemoteVideoActiveConvChanged;
            }
        }

        /// <summary>
        /// Fires when the remote video active changes
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event arguments</param>
        private void OnRemoteVideoActiveConvChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering OnConversationChanged");
            }

            // When the remote side stops sending video there is nothing to show full screen, so
            // the video is handed back to the bricklet and this window closes.
            if (this.Conversation != null && !this.Conversation.RemoteVideoActive)
            {
                this.ShowVideoInBricklet();
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting OnConversationChanged");
            }
        }

        /// <summary>
        /// Redisplays the video in the bricklet and closes the full screen window.
        /// </summary>
        /// <param name="sender">Te sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/>
        /// instance containing the event data.</param>
        private void ShowVideoInBricklet(object sender, RoutedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering ShowVideoInBricklet");
            }

            this.ShowVideoInBricklet();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting ShowVideoInBricklet");
            }
        }

        /// <summary>
        /// Redisplays the video in the bricklet and closes the full screen window.
        /// </summary>
        public void ShowVideoInBricklet()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering ShowVideoInBricklet");
            }

            // Get a reference to the multiple conversation window
            MultipleConversationWindow window = null;
            // Uses the first MultipleConversationWindow found among the application's open
            // windows. If there is none, only the controls and this window are closed.
            foreach (Window item in Application.Current.Windows)
            {
                window = item as MultipleConversationWindow;
                if (window != null)
                {
                    break;
                }
            }

            if (window != null)
            {
                // The conversation window is told full screen has ended before its video control
                // is rebound to the bricklet handles.
                window.IsFullScreenActive = false;

                // display the video control, any any subsequent windows chained off of it.
                this.DisplayVideoInBricket(window);
            }

            // The controls are hidden before they are closed so they disappear straight away
            // rather than lingering while this window closes.
            this.fullScreenControls.Visibility = Visibility.Hidden;
            this.fullScreenControls.Close();

            if (window != null)
            {
                try
                {
                    // Show throws InvalidOperationException when the conversation window is
                    // already closing. That case is only logged, so this window still closes
                    // below.
                    window.Show();
                }
                catch (InvalidOperationException)
                {
                    log.Warn("Unable to re-open ConversationWindow as it is already closing.");
                }
            }

            // Closing runs OnWindowClosing, which closes the exit button and resets the remote
            // handle if it still points at this window.
            this.Close();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting ShowVideoInBricklet");
            }
        }

        /// <summary>
        /// Redisplays the video in the bricklet and subsequent child windows
        /// to the original bricklet control from a fullscreen display.
        /// </summary>
        private void DisplayVideoInBricket(MultipleConversationWindow window)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering DisplayVideoInBricket");
            }

            // Find the conversation window parent
            if (this.VideoConversationControl != null)
            {
                VisualTreeHelper.GetParent(this.VideoConversationControl);
            }

            // Find the control to Update.
            var control = window.FindVideoControl(this.Conversation);

            // With no remote video active, the bricklet's video windows are cleaned up before the
            // handles are read.
            if (!this.Conversation.RemoteVideoActive)
            {
                control.CleanUpWindows();
            }

            // Find hwnd required by the new control and store it
            // into the viewmodel.  This will be within the
            // updatelocalandremote method
            if (control.RemoteVideo != null)
            {
                // The handles are copied into the conversation before UpdateLocalAndRemoteVideo,
                // so the video is redirected from this window back to the bricklet's own video
                // windows.
                control.Conversation.RemoteVideoWindowHandle = control.RemoteVideo.VideoHwnd;
            }

            if (control.LocalVideo != null)
            {
                control.Conversation.LocalVideoWindowHandle = control.LocalVideo.VideoHwnd;
            }

            // Call the Update Method of Local and Remote Video
            control.UpdateLocalAndRemoteVideo();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting DisplayVideoInBricket");
            }
        }

        /// <summary>
        /// Timer Tick Event Handler
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments </param>
        protected override void OnTimerTick(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("Entering Timer_Tick");
            }

            // While the mouse is over the call controls, the mouse-enter handler clears this flag,
            // so the timer tick leaves everything visible.
            if (!this.removeControls)
            {
                return;
            }

            // Idle state hides the cursor as well as both control windows, leaving only the video.
            this.Cursor = Cursors.None;
            this.exitFullScreenWindowButton.Visibility = Visibility.Hidden;
            this.fullScreenControls.Visibility = Visibility.Hidden;

            // Changing this window's z-order can push the dialpad behind it, so Topmost is
            // asserted again.
            if (ConversationDialpadWindow.Instance.IsThisWindowOpen)
            {
                // Work around for Dialpad not being forced back on top when we change the z order of this window.
                ConversationDialpadWindow.Instance.Topmost = true;
            }

            if (log.IsDebugEnabled)
            {
                log.Debug("Exiting Timer_Tick");
            }
        }

        /// <summary>
        /// Shows exit video window with Clicking Mouse Button or Moving Mouse
        /// </summary>
        protected override void ShowFadeInComponents()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering ShowFadeInComponents");
            }

            if (this.timer != null)
            {
                // Restarting the timer resets the idle countdown, so every mouse move, click or
                // key press keeps the controls visible for another interval.
                this.timer.Start();

                // Clearing the local value drops the Cursors.None set by the timer tick and
                // restores the inherited cursor.
                this.ClearValue(CursorProperty);

                this.exitFullScreenWindowButton.Show();
                this.fullScreenControls.Show();

                if (ConversationDialpadWindow.Instance.IsThisWindowOpen)
                {
                    // Work around for Dialpad not being forced back on top when we change the z order of this window.
                    ConversationDialpadWindow.Instance.Topmost = true;
                }

                // Topmost is set after Show so the control windows stay above the full-screen
                // video window. The dialpad is raised again afterwards so it ends up above them.
                this.exitFullScreenWindowButton.Topmost = true;
                this.fullScreenControls.Topmost = true;

                if (ConversationDialpadWindow.Instance.IsThisWindowOpen)
                {
                    // Work around for Dialpad not being forced back on top when we change the z order of this window.
                    ConversationDialpadWindow.Instance.Topmost = true;
                }
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting ShowFadeInComponents");
            }
        }

        /// <summary>
        /// Fires when the mouse is down.
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments </param>
        private void MousePreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering MousePreviewMouseDown");
            }

            this.ShowFadeInComponents();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting MousePreviewMouseDown");
            }
        }

        /// <summary>
        /// Fires when the mouse is moved.
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments </param>
        private void MousePreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering MousePreviewMouseMove");
            }

            this.ShowFadeInComponents();
            if (log.IsInfoEnabled)
            {
                log.Info("Exiting MousePreviewMouseMove");
            }
        }

        /// <summary>
        /// Handles escape key press
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void OnFullScreenKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape leaves full screen. Any other key only wakes the fade-in controls.
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.ShowVideoInBricklet();
            }
            else
            {
                this.ShowFadeInComponents();
            }
        }

        #region Event handling

        /// <summary>
        /// Handles the window closing event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/>
        /// instance containing the event data.</param>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // Clean up the Exit Full Screen Window Button
            this.exitFullScreenWindowButton.Closing -= this.ExitFullScreenWindowButton_Closing;

            // Exceptions from closing the exit button are swallowed so the rest of the cleanup
            // still runs.
            if (this.exitFullScreenWindowButton != null)
            {
                try
                {
                    this.exitFullScreenWindowButton.Close();
                }
                catch (Exception)
                {
                }
            }

            this.exitFullScreenWindowButton = null;

            // Clean up the Call Control Buttons
            this.fullScreenControls.MouseEnter -= this.mouseEnterFullScreenControls_MouseEnter;
            this.fullScreenControls.MouseLeave -= this.mouseExitFullScreenControls;
            this.fullScreenControls.Close();

            // The handle is reset only if it still points at this window, so a handle already
            // given back to the bricklet is not overwritten.
            if (this.Conversation != null && this.Conversation.RemoteVideoWindowHandle == VideoHwnd)
            {
                this.Conversation.RemoteVideoWindowHandle = -1;
            }
        }

        /// <summary>
        /// Handles the mouse double click event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs" /> instance containing the event data.</param>
        private void OnWindowDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.ShowVideoInBricklet();
        }

        private void setPosition()
        {
            Rect monitorSettings = new Rect();

            if (this.VideoConversationControl != null)
            {
                // Full screen covers the monitor that holds the window hosting the original video
                // control.
                monitorSettings = GraphicsHelper.GetScreenFromWindow(Window.GetWindow(this.VideoConversationControl), false);
            }
            else
            {
                // Must be Single Monitor Screen Share.
                monitorSettings = GraphicsHelper.GetScreenSize(true, false);
            }

            // The window is sized to the monitor's full rectangle as well as positioned on it, so
            // it fills that monitor exactly.
            this.Top = monitorSettings.Top;
            this.Left = monitorSettings.Left;

            // Had to resize due to border issues with multiple monitors
            this.Width = monitorSettings.Width;
            this.Height = monitorSettings.Height;
        }

        /// <summary>
        /// Handles the load event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The window must be positioned first, because the control locations are derived from
            // this window's Top, Left and ActualWidth.
            this.setPosition();

            this.CalculateWindowLocation();

            // Show components and enable fading
            this.exitFullScreenWindowButton.Show();
            this.fullScreenControls.Show();

            // The native handle only exists once the window is loaded, so remote video is pointed
            // at this window here rather than in the constructor. This line needs a non-null
            // Conversation.
            this.Conversation.RemoteVideoWindowHandle = this.VideoHwnd;

            // Attach Fade In Event Handling Events
            this.exitFullScreenWindowButton.Closing += this.ExitFullScreenWindowButton_Closing;
            this.fullScreenControls.MouseEnter += this.mouseEnterFullScreenControls_MouseEnter;
            this.fullScreenControls.MouseLeave += this.mouseExitFullScreenControls;

            // Starts the idle timer so the controls fade out if the user does nothing.
            this.ShowFadeInComponents();

            this.fullScreenControls.FullScreenReference = this;
        }

        #endregion

        /// <summary>
        /// Gets the title of the window.
        /// </summary>
        /// <returns>The title of the window.</returns>
        private string ResolveTitle()
        {
            Conversation conv = this.Conversation;
            if (conv != null)
            {
                // With more than one remote participant, the conference title is used without any
                // name.
                if (conv.RemoteParticipants.Count > 1)
                {
                    return Application.Current.TryFindResource(
                        "Calranex.Uc.Clients.Common.WpfUtilities.MultipleConversationWindow.TitleConference") as string;
                }

                // The single-call title resource contains a "$1" placeholder, which is replaced
                // below with the participant's name.
                var sb = new StringBuilder((Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MultipleConversationWindow.TitleSingle") as string));
                string remoteControlTitle = string.Empty;
                if (conv.RemoteParticipants.Count == 1)
                {
                    if (conv.RemoteParticipants[0].Contact != null)
                    {
                        remoteControlTitle = conv.RemoteParticipants[0].Contact.DisplayName;
                    }
                    else if (conv.RemoteParticipants[0].GetMedia(MediaType.Voice) != null)
                    {
                        // Without a contact, the display name from the participant's audio media
                        // is used instead.
                        remoteControlTitle = conv.RemoteParticipants[0].GetMedia(MediaType.Voice).DisplayName;
                    }
                }

                if (!string.IsNullOrEmpty(remoteControlTitle))
                {
                    sb.Replace("$1", remoteControlTitle);
                }
                else
                {
                    // With no name available, the audio address is used. If that is missing too,
                    // the localized "unknown" text is used.
                    sb.Replace(
                        "$1",
                        (((conv.RemoteParticipants.Count > 0 && conv.RemoteParticipants[0] != null))
                        && (conv.RemoteParticipants[0].GetMedia(MediaType.Voice) != null)) ? conv.RemoteParticipants[0].GetMedia(MediaType.Voice).Address : Application.Current.TryFindResource(
                        "Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Unknown") as string);
                }

                return sb.ToString();
            }

            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MultipleConversationWindow.Title") as string;
        }

        /// <summary>
        /// Performs and absolute value minus operation
        /// </summary>
        /// <param name="value">Value that will be calculated</param>
        /// <returns>Absolute Value of passed value</returns>
        private double AbsMinus(double value)
        {
            // Returns a value with the same magnitude and sign as the input. For example, -1920
            // stays -1920 and 760 stays 760.
            if (value < 0)
            {
                return Math.Abs(value) * -1;
            }

            return Math.Abs(value);
        }
    }
}
