/*
 * Shows a conversation's remote video in its own window, with a small separate button window that
 * switches the video to full screen. Assigning Conversation attaches a notifier to that
 * conversation's state, so any later state change closes the window. The native window handle is
 * passed to Conversation.RemoteVideoWindowHandle, and closing resets it to -1. Moving the mouse
 * places the button at the window's top-right and shows it, while the timer tick, window moves and
 * hiding all hide it again. OnWindowLoaded, the mouse handlers, keydownEvent and closing all
 * dereference VideoControl, so it must be set before they run.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;
using System.Windows.Input;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    public partial class RemoteVideoWindow : AFadeInHandler
    {
        #region Constructors

        public RemoteVideoWindow()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering RemoteVideoWindow");
            }

            InitializeComponent();

            // The button is its own window, created once here with its click wired.
            // ShowFadeInComponents can replace it, and closing unwires and closes whichever
            // instance is current.
            enterFullScreenWindowButton = new EnterFullScreenWindowButton();
            enterFullScreenWindowButton.EnterFullScreen.Click += OnEnterFullScreenClick;

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting RemoteVideoWindow");
            }
        }

        #endregion

        #region Member Variables

        private static readonly ILog log = LogManager.GetLogger(typeof(RemoteVideoWindow));

        /// <summary>
        /// Setting this triggers OnConversationChanged, which does its work only when a
        /// conversation is assigned.
        /// </summary>
        public static readonly DependencyProperty ConversationProperty = DependencyProperty.Register("Conversation",
            typeof (Conversation), typeof (RemoteVideoWindow),
            new UIPropertyMetadata(null, OnConversationChanged));

        /// <summary>
        /// Holds the control whose host window is looked up and cast to MultipleConversationWindow.
        /// That host supplies the full-screen state and the ShowFullscreen call.
        /// </summary>
        public static readonly DependencyProperty VideoControlProperty = DependencyProperty.Register("VideoControl",
            typeof (VideoControl), typeof (RemoteVideoWindow),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Both ratios are cached, and 0 means "not yet computed". They are filled in on the first
        /// call to the matching getter.
        /// </summary>
        private double aspectRatio;
        private double inverseAspectRatio;
        /// <summary>
        /// Shown next to this window on mouse movement and hidden by the timer, by moves and by
        /// hiding. It is replaced by a fresh instance if showing it throws
        /// InvalidOperationException.
        /// </summary>
        private EnterFullScreenWindowButton enterFullScreenWindowButton;

        #endregion

        #region Properties

        public EnterFullScreenWindowButton EnterFullScreenWindowButton
        {
            get
            {
                return enterFullScreenWindowButton;
            }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Found from VideoControl on load. It is the target of full-screen requests and the source
        /// of StateChanged and Topmost.
        /// </summary>
        private MultipleConversationWindow multipleConversationWindow;
        private PropertyChangeNotifier conversationEndedNotifier;
        #endregion

        #region Properties

        public PropertyChangeNotifier ConversationEndedNotifier
        {
            get
            {
                return conversationEndedNotifier;
            }
            set
            {
                conversationEndedNotifier = value;
            }
        }

        public Conversation Conversation
        {
            get
            {
                return (Conversation) GetValue(ConversationProperty);
            }
            set
            {
                SetValue(ConversationProperty, value);
            }
        }

        /// <summary>
        /// Yields -1 while the window has no presentation source (no native window yet). Otherwise
        /// it yields the HwndSource handle converted to int.
        /// </summary>
        public int VideoHwnd
        {
            get
            {
                return (PresentationSource.FromVisual(this) != null)
                           ? (int) (((HwndSource) PresentationSource.FromVisual(this)).Handle)
                           : -1;
            }
        }

        public VideoControl VideoControl
        {
            get
            {
                return (VideoControl) GetValue(VideoControlProperty);
            }
            set
            {
                SetValue(VideoControlProperty, value);
            }
        }

        #endregion

        #region Environment/Property Change

        private static void OnConversationChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering OnConversationChanged");
            }

            // All work here runs only when a new conversation is assigned, not when it is
            // cleared.
            if (args.NewValue != null)
            {
                var window = obj as RemoteVideoWindow;

                if (window != null)
                {
                    MultipleConversationWindow parentWindow = null;

                    if (window.VideoControl != null)
                    {
                        // The cast is a hard cast, so VideoControl must sit in a
                        // MultipleConversationWindow. If it is not yet in any window, GetWindow
                        // yields null and the handle step below is skipped.
                        parentWindow = (MultipleConversationWindow) (Window.GetWindow(window.VideoControl));
                    }

                    // Here the handle is pushed only while the parent is in full screen.
                    // OnWindowLoaded covers the opposite case, when the parent is not in full
                    // screen.
                    if (window.Conversation != null && parentWindow != null && parentWindow.IsFullScreenActive)
                    {
                        window.Conversation.RemoteVideoWindowHandle = window.VideoHwnd;
                    }

                    // When this branch runs, Conversation already holds the new non-null value,
                    // so the notifier code below is reached.
                    if (window.Conversation != null)
                    {
                        // The notifier from a previous conversation is detached and disposed
                        // first. Otherwise a state change on the old conversation would still
                        // close this window after a reassignment.
                        if (window.ConversationEndedNotifier != null)
                        {
                            window.ConversationEndedNotifier.DependencyPropertyChanged -= window.OnConversationEnded;
                            window.ConversationEndedNotifier.Dispose();
                            window.ConversationEndedNotifier = null;
                        }

                        // Watches Conversation.StateProperty. Every change of that property, not
                        // just one particular value, reaches OnConversationEnded.
                        window.ConversationEndedNotifier = new PropertyChangeNotifier(window.Conversation,
                                                                                      Conversation.StateProperty);
                        window.ConversationEndedNotifier.DependencyPropertyChanged += window.OnConversationEnded;
                    }
                    if (window.VideoControl != null)
                    {
                        window.VideoControl.UpdateRemoteLocation();
                    }
                }
            }
            if (log.IsInfoEnabled)
            {
                log.Info("Exiting OnConversationChanged");
            }
        }

        /// <summary>
        /// Closes the window on any state change of the watched conversation. Calling Close while
        /// closing is already under way throws InvalidOperationException, which is logged and
        /// swallowed.
        /// </summary>
        public void OnConversationEnded(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (InvalidOperationException eex)
            {
                log.Warn("Cannot close window - already closing", eex);
            }
        }

        #endregion

        #region Public Method(s)
        /// <summary>
        /// Stop showing the video of the selected conversation.
        /// </summary>
        public void StopShowingVideo()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering StopShowingVideo");
            }
            
            // Uses Hide rather than Close, so the window, its notifier and its handle all survive
            // and ShowVideo can show it again.
            Hide();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting StopShowingVideo");
            }
        }
                
        public void SetDefaultRemoteVideoSize()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering SetDefaultremoteVideoSize");
            }

            // Uses the conversation's own dimensions only when they exist and compare greater than
            // CIF; everything else falls back to CIF. Conversation must be non-null here.
            if (Conversation.RemoteVideoWindowDimensions != null
                && Conversation.RemoteVideoWindowDimensions > StandardDimensions.CIF)
            {
                SetRemoteVideoSize(Conversation.RemoteVideoWindowDimensions);
            }
            else
            {
                SetRemoteVideoSize(StandardDimensions.CIF);
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting SetDefaultremoteVideoSize");
            }
        }

        internal void SetRemoteVideoSize(Dimensions videoFormat)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering SetremoteVideoSize");
            }

            // Invalidate Arrange only when
            // the window is visible
            if (IsVisible)
            {
                InvalidateArrange();
            }

            // The window never gets smaller than CIF. A requested format smaller than CIF still
            // sets the window to CIF size, but the Arrange and Measure below use the unclamped
            // format size.
            Height = Math.Max(videoFormat.Height, StandardDimensions.CIF.Height);
            Width = Math.Max(videoFormat.Width, StandardDimensions.CIF.Width);

            // Measure and Arrange only when
            // the window is visible
            if (IsVisible)
            {
                // The layout pass is forced immediately at the new size, rather than left for the
                // next layout cycle.
                var size = new Size(videoFormat.Width, videoFormat.Height);
                var rect = new Rect(size);
                Arrange(rect);
                Measure(size);
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting SetremoteVideoSize");
            }
        }

        public double GetInverseAspectRatio()
        {
            // Computed once from the actual size at the first call; later resizes do not change
            // it. For example, a 640-wide, 480-high window gives 0.75 here and 1.333… from
            // GetAspectRatio.
            if (inverseAspectRatio == 0)
            {
                inverseAspectRatio = ActualHeight / ActualWidth;
            }

            return inverseAspectRatio;
        }

        public double GetAspectRatio()
        {
            if (aspectRatio == 0)
            {
                aspectRatio = ActualWidth / ActualHeight;
            }

            return aspectRatio;
        }

        internal void ShowVideo()
        {
            try
            {
                // Shows the window only while the conversation reports active remote video. A
                // native Win32Exception from Show is logged instead of propagating.
                if (Conversation != null && Conversation.RemoteVideoActive)
                {
                    Show();
                }
            }
            catch (Win32Exception ewin32)
            {
                log.Warn("Native Error showing RemoteVideoWindow:", ewin32);
            }
        }

        #endregion

        #region Event Handling/Handlers

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            log.Info("OnPreviewMouseDown");
            
            // Refreshes both video placements on every button press before anything else. Marking
            // the event handled keeps the press from reaching other handlers.
            VideoControl.UpdateLocalAndRemoteVideo();

            // The context menu opens only on a fresh right-button press and only if it is not
            // already open, so repeated right clicks do not reopen it.
            if (e.ChangedButton == MouseButton.Right && e.RightButton == MouseButtonState.Pressed
                && !ContextMenu.IsOpen)
            {
                PopupRootBehavior.Open(ContextMenu);
            }

            e.Handled = true;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            log.Info("Entering OnPreviewMouseDown");
            
            VideoControl.UpdateLocalAndRemoteVideo();
            e.Handled = true;

            log.Info("Exiting OnPreviewMouseDown");
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            log.Info("Entering RemoteVideoLoaded");

            // The parent is cached for the full-screen, Topmost and StateChanged uses elsewhere.
            // When the parent is not in full screen, this window's handle becomes the
            // conversation's remote video handle.
            multipleConversationWindow =
                (MultipleConversationWindow) Window.GetWindow(VideoControl);
            
            if (VideoControl.Conversation != null && multipleConversationWindow != null && 
                !multipleConversationWindow.IsFullScreenActive )
            {
                multipleConversationWindow.StateChanged += OnMultipleConversationWindowStateChanged;
                VideoControl.Conversation.RemoteVideoWindowHandle = VideoHwnd;
            }

            log.Info("Exiting RemoteVideoLoaded");
        }
        private void OnMultipleConversationWindowStateChanged(object sender, EventArgs e)
        {
            var window = sender as MultipleConversationWindow;
            // The sender is cast with "as" and used without a null check, so it must be a
            // MultipleConversationWindow. Minimizing the parent hides the floating button, which
            // would otherwise stay on screen.
            if (window.WindowState == WindowState.Minimized)
            {
                enterFullScreenWindowButton.Hide();
            }            
        }

        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            log.Info("Entering OnWindowClosing");

            // Detaches before closing completes, so a later conversation state change cannot call
            // Close on a closing window.
            if (conversationEndedNotifier != null)
            {
                conversationEndedNotifier.DependencyPropertyChanged -= OnConversationEnded;
                conversationEndedNotifier = null;
            }

            if (multipleConversationWindow != null)
            {
                multipleConversationWindow.StateChanged -= OnMultipleConversationWindowStateChanged;
            }

            if (enterFullScreenWindowButton != null)
            {
                enterFullScreenWindowButton.EnterFullScreen.Click -= OnEnterFullScreenClick;
                enterFullScreenWindowButton.Close();
            }

            // Resetting the handle to -1 must come before VideoControl is cleared below, because
            // the reset reads VideoControl.Conversation.
            VideoControl.Conversation.RemoteVideoWindowHandle = -1;

            // Bindings are cleared and the context menu, VideoControl and Owner references are
            // dropped. After this, the VideoControl-based handlers no longer work on this
            // instance.
            BindingOperations.ClearAllBindings(this);
            ContextMenu.DataContext = null;
            ContextMenu.PlacementTarget = null;
            ContextMenu = null;
            VideoControl = null;
            Owner = null;

            log.Info("exiting OnWindowClosing");
        }

        protected override void OnTimerTick(object sender, EventArgs e)
        {
            log.Debug("Entering Timer_Tick");

            // Uses Hidden rather than Hide(), so the button keeps its window and only stops being
            // visible.
            enterFullScreenWindowButton.Visibility = Visibility.Hidden;

            log.Debug("Exiting Timer_Tick");
        }

        protected override void ShowFadeInComponents()
        {
            log.Info("Entering ShowFadeInComponents");
            try
            {
                SetEnterFullScreenWindowCoordinates();

                // Matches the button's Topmost to the parent so it stacks with the parent window.
                // This needs multipleConversationWindow, which is set on load.
                enterFullScreenWindowButton.Topmost = multipleConversationWindow.Topmost;
                enterFullScreenWindowButton.Show();
            }
            catch (InvalidOperationException)
            {
                // If Show throws InvalidOperationException, a new button with its click rewired
                // replaces the old one. The new button is not shown until the next call.
                enterFullScreenWindowButton = new EnterFullScreenWindowButton();
                enterFullScreenWindowButton.EnterFullScreen.Click += OnEnterFullScreenClick;
            }

            log.Info("Entering ShowFadeInComponents");
        }

        private void SetEnterFullScreenWindowCoordinates()
        {
            log.Info("Entering setEnterFullScreenWindowCoordinates");

            enterFullScreenWindowButton.Top = Top;
            // Aligns the button's top with the window's top and its left edge 33 units inside the
            // right edge. For example, Left 100 and ActualWidth 400 give 467.
            enterFullScreenWindowButton.Left = Left + (ActualWidth - 33);

            log.Info("Exiting setEnterFullScreenWindowCoordinates");
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            log.Info("Entering PreviewMouseMove");
            ShowFadeInComponents();
            log.Info("Exiting PreviewMouseMove");
        }

        private void OnEnterFullScreenClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnEnterFullScreenClick");
            EnterFullScreenVideo();
            log.Info("Exiting OnEnterFullScreenClick");
        }

        private void EnterFullScreenVideo()
        {
            multipleConversationWindow.ShowFullscreen(Conversation);
        }

        private void OnLocationChanged(object sender, EventArgs e)
        {
            log.Info("Entering LocationChanged");
            // Hides the button when the window moves, because its position was computed from the
            // old location. The next mouse move repositions it.
            if (enterFullScreenWindowButton.IsVisible)
            {
                enterFullScreenWindowButton.Visibility = Visibility.Hidden;
            }
            log.Info("Exiting LocationChanged");
        }

        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EnterFullScreenVideo();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            if (VideoControl != null && VideoControl.LocalVideo != null)
            {
                // The new render size is passed with height first. The local video is then resized
                // and repositioned to follow this window.
                var dim = new Dimensions(sizeInfo.NewSize.Height, sizeInfo.NewSize.Width);
                VideoControl.LocalVideo.SetLocalVideoSize(dim);

                VideoControl.SetLocalVideoLocation();
            }
        }

        private void AFadeInHandler_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding this window, for example through StopShowingVideo, also hides the separate
            // button window.
            if (!(Boolean) e.NewValue)
            {
                enterFullScreenWindowButton.Hide();
            }
        }

        private void keydownEvent(object sender, KeyEventArgs e)
        {
            // Re-raises the same key event args on the parent window, so its key handling also
            // applies while this window has focus.
            var parentWindow = (MultipleConversationWindow)(Window.GetWindow(VideoControl));
            parentWindow.RaiseEvent(e);
        }

        #endregion
    }
}
