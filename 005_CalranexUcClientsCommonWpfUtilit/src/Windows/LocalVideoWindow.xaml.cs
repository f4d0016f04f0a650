namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Shapes;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using log4net;

    /// <summary>
    /// Interaction logic for LocalVideoWindow.xaml
    /// </summary>
    public partial class LocalVideoWindow : Window
    {
        /// <summary>
        /// to save last custom Ratio
        /// </summary>
        private static double customRatio = 0.0d;

        /// <summary>
        ///  Define corners in clockwise order starting from top-left.
        /// </summary>
        private enum Corner
        {
            TopLeft = 0,

            TopRight = 1,

            BottomLeft = 2,

            BottomRight = 3,

            Unset = 4
        };

        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(LocalVideoWindow));

        /// <summary>
        /// Local video preview state.
        /// </summary>
        internal enum LocalPreviewState
        {
            /// <summary>
            /// Show local preview window
            /// </summary>
            Showing = 0,

            /// <summary>
            /// Not show local preview window
            /// </summary>
            NotShowing = 1,

            /// <summary>
            /// Show local preview window at the top edge of the remote video; a new local window is
            /// created for it
            /// </summary>
            TopEdge = 2
        }

        /// <summary>
        /// Conversation dependency property.
        /// </summary>
        public static readonly DependencyProperty ConversationProperty =
            DependencyProperty.Register(
                "Conversation",
                typeof(Conversation),
                typeof(LocalVideoWindow),
                new UIPropertyMetadata(null, OnConversationChanged));

        /// <summary>
        /// VideoControl property
        /// </summary>
        public static readonly DependencyProperty VideoControlProperty =
            DependencyProperty.Register("VideoControl", typeof(VideoControl), typeof(LocalVideoWindow), new UIPropertyMetadata(null));

        /// <summary>
        ///  ConversationWindow property
        /// </summary>
        public static readonly DependencyProperty ConversationWindowProperty =
            DependencyProperty.Register("ConversationWindow", typeof(MultipleConversationWindow), typeof(LocalVideoWindow), new UIPropertyMetadata(null));

        /// <summary>
        /// local video window mouse left button down point
        /// </summary>
        private Point mouseLeftDownPoint;

        /// <summary>
        /// LastMove Outside
        /// </summary>
        private static bool LastMoveOutside;

        /// <summary>
        /// Point of Cursor Offset when drag resize
        /// </summary>
        private Point ptCursorOffset;

        /// <summary>
        /// Conversation state changed notifier.
        /// </summary>
        private PropertyChangeNotifier conversationEndedNotifier;

        /// <summary>
        /// smallest ratio of the local window to the remote video
        /// </summary>
        private double smallRatio = 0.24;

        /// <summary>
        /// largest ratio of the local window to the remote video
        /// </summary>
        private double largeRatio = 0.49;

        /// <summary>
        /// Rectancle before local window moving
        /// </summary>
        private Rect tempRect = Rect.Empty;

        /// <summary>
        /// Initializes a new instance of the LocalVideoWindow class.
        /// </summary>
        public LocalVideoWindow()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering LocalVideoControl");
            }

            InitializeComponent();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting LocalVideoControl");
            }
        }

        /// <summary>
        /// Gets or sets Conversation state changed notifier.
        /// </summary>
        public PropertyChangeNotifier ConversationEndedNotifier
        {
            get
            {
                return this.conversationEndedNotifier;
            }

            set
            {
                this.conversationEndedNotifier = value;
            }
        }

        /// <summary>
        /// Gets VideoControl hwnd
        /// </summary>
        public int VideoHwnd
        {
            get
            {
                // There is no HwndSource until the window has been shown, and -1 then stands for
                // no handle, as in OnWindowClosing.
                if (PresentationSource.FromVisual(this) != null)
                {
                    return (((HwndSource)PresentationSource.FromVisual(this)).Handle).ToInt32();
                }

                return -1;
            }
        }

        /// <summary>
        /// Gets or sets conversation that is shown as VideoControl
        /// </summary>
        public Conversation Conversation
        {
            get { return (Conversation)GetValue(ConversationProperty); }
            set { SetValue(ConversationProperty, value); }
        }

        /// <summary>
        /// Gets or sets VideoControl 
        /// </summary>
        public VideoControl VideoControl
        {
            get { return (VideoControl)GetValue(VideoControlProperty); }
            set { SetValue(VideoControlProperty, value); }
        }

        /// <summary>
        /// Gets or sets Conversation Window 
        /// </summary>
        public MultipleConversationWindow ConversationWindow
        {
            get { return (MultipleConversationWindow)GetValue(ConversationWindowProperty); }
            set { SetValue(ConversationWindowProperty, value); }
        }

        /// <summary>
        /// Gets or sets current local preview state
        /// </summary>
        internal static LocalPreviewState CurrentLocalPreviewState
        {
            get
            {
                // The preview setting is kept in the shared configuration under one key across
                // calls.
                string currentState = ConfigHelper.Instance.GetValue("LOCAL_VIDEO_DISPLAY_SETTING");

                // A missing setting is written back as Showing, so later reads find a value.
                if (currentState == null)
                {
                    ConfigHelper.Instance.SetValue("LOCAL_VIDEO_DISPLAY_SETTING", LocalPreviewState.Showing.ToString());
                    return LocalPreviewState.Showing;
                }

                if (currentState.Equals(LocalPreviewState.Showing.ToString()))
                {
                    return LocalPreviewState.Showing;
                }

                if (currentState.Equals(LocalPreviewState.NotShowing.ToString()))
                {
                    return LocalPreviewState.NotShowing;
                }

                // An unrecognized stored value reads as Showing but is not rewritten.
                return LocalPreviewState.Showing;
            }

            set
            {
                string valueToWrite = value.ToString();
                ConfigHelper.Instance.SetValue("LOCAL_VIDEO_DISPLAY_SETTING", valueToWrite);
            }
        }

        /// <summary>
        /// Handles a change of the conversation shown in the local video window.
        /// </summary>
        /// <param name="obj">Local video window.</param>
        /// <param name="args">args</param>
        private static void OnConversationChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering OnConversationChanged");
            }

            // The window handle is handed to the conversation here. Before the window has a
            // presentation source, VideoHwnd is -1, and OnLocalVideoWindowLoaded sets the handle
            // again.
            LocalVideoWindow localVideoWindow = obj as LocalVideoWindow;

            if (localVideoWindow.Conversation != null)
            {
                localVideoWindow.Conversation.LocalVideoWindowHandle = localVideoWindow.VideoHwnd;

                // The old notifier is detached and disposed before a new one replaces it, so an
                // earlier conversation cannot close this window.
                if (localVideoWindow.ConversationEndedNotifier != null)
                {
                    localVideoWindow.ConversationEndedNotifier.DependencyPropertyChanged -= localVideoWindow.OnConversationEnded;
                    localVideoWindow.ConversationEndedNotifier.Dispose();
                    localVideoWindow.ConversationEndedNotifier = null;
                }

                localVideoWindow.ConversationEndedNotifier = new PropertyChangeNotifier(localVideoWindow.Conversation, Conversation.StateProperty);
                localVideoWindow.ConversationEndedNotifier.DependencyPropertyChanged += localVideoWindow.OnConversationEnded;
            }

            // Only one local preview stays open: every other instance is closed when a
            // conversation is assigned.
            foreach (Window window in Application.Current.Windows)
            {
                if (window is LocalVideoWindow && window != localVideoWindow)
                {
                    window.Close();
                }
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting OnConversationChanged");
            }
        }

        /// <summary>
        /// Handle when the conversation is ended. 
        /// </summary>
        /// <param name="sender">Object that triggers this even.</param>
        /// <param name="e">Event handler argument.</param>
        public void OnConversationEnded(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any change of the conversation state closes the preview. This handler does not check
            // which state was reached.
            Close();
        }

        /// <summary>
        /// Stop showing the local video.
        /// </summary>
        public void StopShowingVideo()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering StopShowingVideo");
            }

            // Hide keeps the window and its handle, so ShowVideo can show it again.
            Hide();

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting StopShowingVideo");
            }
        }

        /// <summary>
        /// Set local video's width and height according to remote video size and aspect ratio
        /// </summary>
        /// <param name="remoteVideoSize">remote video size</param>
        internal void SetLocalVideoSize(Dimensions remoteVideoSize)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering SetLocalVideoSize");
            }

            // A remote size below CIF in either dimension is replaced whole by CIF, so the preview
            // never scales off a tiny remote picture.
            if (remoteVideoSize.Width < StandardDimensions.CIF.Width || remoteVideoSize.Height < StandardDimensions.CIF.Height)
            {
                remoteVideoSize = StandardDimensions.CIF;
            }

            Dimensions localVideoSize = GetLocalVideoSize(remoteVideoSize);

            this.Width = localVideoSize.Width;
            this.Height = localVideoSize.Height;

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting SetLocalVideoSize");
            }
        }

        /// <summary>
        /// Get local video's size according to remote video size and aspect ratio
        /// </summary>
        /// <param name="remoteVideoSize">remote video size</param>
        /// <returns>local video's size</returns>
        private Dimensions GetLocalVideoSize(Dimensions remoteVideoSize)
        {
            double width = 0;
            double height = 0;
            Dimensions videoNativeResolution = GetVideoNativeResolution();
            // A native resolution smaller than CIF is raised to CIF before its aspect ratios are
            // used.
            if (videoNativeResolution < StandardDimensions.CIF)
            {
                videoNativeResolution = StandardDimensions.CIF;
            }

            // A customRatio of 0 means no resize has been saved yet. Ratios at or below smallRatio
            // use 0.24, ratios at or above largeRatio use 0.49, and anything between is used as it
            // is. For example, a 640x480 remote with 4:3 native video gives a width of 640*0.24 =
            // 153.6 and a height of 115.2.
            if (customRatio == 0.0d || customRatio <= this.smallRatio)
            {
                width = remoteVideoSize.Width * this.smallRatio;
                height = width * videoNativeResolution.InverseAspectRatio;

                // When the remote picture is wider than the native video, the size is taken from
                // the remote height instead, so the preview is not too tall. For example, a
                // 1280x720 remote with 640x480 native video gives a height of 720*0.24 = 172.8 and
                // a width of 172.8*4/3 = 230.4.
                if ((remoteVideoSize.AspectRatio > videoNativeResolution.AspectRatio)
                    && (remoteVideoSize.InverseAspectRatio < videoNativeResolution.InverseAspectRatio))
                {
                    height = remoteVideoSize.Height * this.smallRatio;
                    width = height * videoNativeResolution.AspectRatio;
                }
            }
            else if (customRatio >= this.largeRatio)
            {
                width = remoteVideoSize.Width * this.largeRatio;
                height = width * videoNativeResolution.InverseAspectRatio;

                if ((remoteVideoSize.AspectRatio > videoNativeResolution.AspectRatio)
                    && (remoteVideoSize.InverseAspectRatio < videoNativeResolution.InverseAspectRatio))
                {
                    height = remoteVideoSize.Height * this.largeRatio;
                    width = height * videoNativeResolution.AspectRatio;
                }
            }
            else
            {
                width = remoteVideoSize.Width * customRatio;
                height = width * videoNativeResolution.InverseAspectRatio;

                if ((remoteVideoSize.AspectRatio > videoNativeResolution.AspectRatio)
                    && (remoteVideoSize.InverseAspectRatio < videoNativeResolution.InverseAspectRatio))
                {
                    height = remoteVideoSize.Height * customRatio;
                    width = height * videoNativeResolution.AspectRatio;
                }
            }

            // A zero or empty native size can yield NaN through the aspect ratios, and QCIF is
            // then used as a fixed size.
            if (double.IsNaN(height) || double.IsNaN(width))
            {
                width = StandardDimensions.QCIF.Width;
                height = StandardDimensions.QCIF.Height;
            }

            // The Dimensions constructor takes height first and width second, and the same order
            // is used everywhere in this class.
            return new Dimensions(height, width);
        }

        /// <summary>
        /// Get Video Native Resolution
        /// </summary>
        /// <returns> Video Native Resolution</returns>
        private Dimensions GetVideoNativeResolution()
        {
            Media localvideo = Conversation.LocalParticipant.GetMedia(MediaType.Video);
            if (localvideo != null)
            {
                if (localvideo.VideoMediaInfo != null)
                {
                    Dimensions nativeResolution = new Dimensions(localvideo.VideoMediaInfo.nativeHeight, localvideo.VideoMediaInfo.nativeWidth);
                    if (nativeResolution != StandardDimensions.EmptyDimension)
                    {
                        return nativeResolution;
                    }
                }
            }

            // When the local media has no video info, or reports an empty native size, the remote
            // window dimensions supply the aspect ratio instead.
            return Conversation.RemoteVideoWindowDimensions;
        }

        /// <summary>
        /// Show local video.
        /// </summary>
        public void ShowVideo()
        {
            try
            {
                // The preview is shown only while remote video is active, and showing it also
                // saves the Showing preference.
                if (Conversation != null && Conversation.RemoteVideoActive)
                {
                    this.Show();
                    CurrentLocalPreviewState = LocalPreviewState.Showing;

                    if (VideoControl != null && Window.GetWindow(VideoControl) != null)
                    {
                        ConversationWindow = Window.GetWindow(VideoControl) as MultipleConversationWindow;
                        // Following the conversation window's state lets the preview hide on
                        // minimize and come back on restore.
                        ConversationWindow.StateChanged += this.OnConversationWindowStateChanged;
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only native Win32 errors are logged here. Other exceptions still propagate.
                log.Warn("Native Error showing LocalVideoWindow", ex);
            }
        }

        /// <summary>
        /// handle the change the state of the conversation window (minimized .... )
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void OnConversationWindowStateChanged(object sender, EventArgs e)
        {
            if (ConversationWindow == null)
            {
                ConversationWindow = sender as MultipleConversationWindow;
            }
            // A minimized conversation hides the preview. On restore, it reappears only when the
            // call is not on hold and the user's preference is Showing.
            if (ConversationWindow.WindowState == WindowState.Minimized)
            {
                this.Visibility = Visibility.Hidden;
            }
            else if (ConversationWindow.WindowState == WindowState.Normal ||
                     ConversationWindow.WindowState == WindowState.Maximized)
            {
                if (!VideoControl.Conversation.OnHold && CurrentLocalPreviewState == LocalPreviewState.Showing)
                {
                    try
                    {
                        // Setting Visibility on a window that is already closed throws
                        // InvalidOperationException, and that case is ignored.
                        this.Visibility = Visibility.Visible;
                    }
                    catch (System.InvalidOperationException)
                    {
                        //// when some logic causes the window to try to open after the close state
                        //// we can safely ignore this exception. 
                    }
                }
            }
        }

        /// <summary>
        /// Calles when the local video window is loaded
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
        private void OnLocalVideoWindowLoaded(object sender, RoutedEventArgs e)
        {
            if (VideoControl.Conversation != null)
            {
                VideoControl.Conversation.LocalVideoWindowHandle = VideoHwnd;
            }
        }

        /// <summary>
        /// Clean up when Conversation window is closed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Cancel Event</param>
        private void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ConversationWindow != null)
            {
                // Unsubscribing keeps the conversation window from calling back into a closed
                // preview.
                ConversationWindow.StateChanged -= this.OnConversationWindowStateChanged;
                if (VideoControl.Conversation != null)
                {
                    VideoControl.Conversation.LocalVideoWindowHandle = -1;
                }
            }

            if (this.conversationEndedNotifier != null)
            {
                this.conversationEndedNotifier.DependencyPropertyChanged -= this.OnConversationEnded;
                this.conversationEndedNotifier.Dispose();
                this.conversationEndedNotifier = null;
            }

            // Clearing the bindings and resetting the handle to -1 keeps the conversation from
            // holding this window after it closes.
            BindingOperations.ClearAllBindings(this);
            if (VideoControl.Conversation != null)
            {
                VideoControl.Conversation.LocalVideoWindowHandle = -1;
            }
        }

        /// <summary>
        /// checkIfCursorIsOverBorder
        /// </summary>
        /// <returns>true if cursor is over border</returns>
        private bool IsOverBorder()
        {
            bool IsOverSegment = false;
            if (PART_ResizeBorderTopLeft.IsMouseOver == true)
            {
                log.Debug("mouse over to part");
                IsOverSegment = true;
            }

            if (PART_ResizeBorderTopRight.IsMouseOver == true)
            {
                log.Debug("mouse over to part");
                IsOverSegment = true;
            }

            if (PART_ResizeBorderBottomRight.IsMouseOver == true)
            {
                log.Debug("mouse over to part");
                IsOverSegment = true;
            }

            if (PART_ResizeBorderBottomLeft.IsMouseOver == true)
            {
                log.Debug("mouse over to part");
                IsOverSegment = true;
            }

            return IsOverSegment;
        }

        /// <summary>
        /// Drag local video
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Mouse Event</param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (this.IsOverBorder())
            {
                return;
            }

            if (this.IsMouseCaptured && VideoControl != null && VideoControl.RemoteVideo != null)
            {
                this.GetLocalWindowOffset(e.GetPosition(VideoControl.RemoteVideo));
                VideoControl.UpdateLocalAndRemoteVideo();
            }
        }

        /// <summary>
        /// GetLocalWindowOffset
        /// </summary>
        /// <param name="currentPoint">CurrentPoint</param>
        private void GetLocalWindowOffset(Point currentPoint)
        {
            // The position is relative to the remote video, and adding its Left and Top turns it
            // into the same screen coordinates as Left and Top.
            int x = (int)(currentPoint.X + VideoControl.RemoteVideo.Left);
            int y = (int)(currentPoint.Y + VideoControl.RemoteVideo.Top);
            RemoteVideoWindow localWindowParent = VideoControl.RemoteVideo;
            Rect remoteVideoBounds = new Rect(Convert.ToInt32(localWindowParent.Left), Convert.ToInt32(localWindowParent.Top), Convert.ToInt32(localWindowParent.ActualWidth), Convert.ToInt32(localWindowParent.ActualHeight));

            // The cursor is clamped first, so dragging past the remote edge stops the window at
            // that edge instead of letting it jump.
            ConfineCursorTo(remoteVideoBounds, ref x, ref y);

            // Subtracting the grab point turns the cursor position into the window's top-left
            // corner, so the window keeps the spot where it was grabbed under the cursor.
            x = (int)(x - mouseLeftDownPoint.X);
            y = (int)(y - mouseLeftDownPoint.Y);

            ConfineWindowTo(remoteVideoBounds, ref x, ref y);

            // The offset is stored relative to the remote video, so the video control can place
            // the window again after the remote window moves.
            VideoControl.LocalWindowOffset = new Point(x - localWindowParent.Left, y - localWindowParent.Top);
        }

        /// <summary>
        /// Mouse Left Button Up : to save when user is resizing the local Window
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Mouse Button Event</param>
        private void OnLeftUp(object sender, MouseButtonEventArgs e)
        {
            this.ReleaseMouseCapture();
            // The ratio is the larger of the height and width shares of the video control, so the
            // snapped size covers the dimension that was stretched most. For example, 200 of 720
            // is 0.278 and 300 of 1280 is 0.234, which gives 0.278. The field is static, so every
            // later window of this class starts from it.
            customRatio = Math.Max((this.ActualHeight / VideoControl.ActualHeight), (this.ActualWidth / VideoControl.ActualWidth));

            // Corner to use for pivot.  If no corner is found to be closest then this
            // remains as Unset.
            Corner pivotCorner = Corner.Unset;
            Point pivotDefault = new Point();
            // A pivot is sought only when the resized window still lies fully on the remote video.
            // Otherwise the corner stays Unset and the window is moved back inside below.
            if (!this.OutsideRemoteVideo())
            {
                this.setPivot(out pivotCorner, out pivotDefault);
            }

            // This snaps the freshly dragged size to the ratio limits and the native aspect ratio.
            // The snapped size can differ from what the user dragged.
            this.SetLocalVideoSize(new Dimensions(VideoControl.ActualHeight, VideoControl.ActualWidth));

            // This re-anchors the corner that stayed still during the drag, so the snapped size
            // grows or shrinks toward the dragged corner. It must run after the resize, because it
            // reads ActualWidth and ActualHeight.
            this.PlaceRelativeToPivot(pivotCorner, pivotDefault);
            // The final clamp comes last, because snapping and re-anchoring can both push the
            // window past the remote edges.
            if (this.OutsideRemoteVideo())
            {
                this.PlaceInsideRemoteVideo();
            }
        }

        /// <summary>
        /// Position the LocalVideoWindow on the corner of the screen so that it remains fixed respect to the corner.
        /// </summary>
        /// <param name="corner">Corner the window will be positioned relative to</param>
        /// <param name="pivot">Default position of the corner.</param>
        private void PlaceRelativeToPivot(Corner corner, Point pivot)
        {
            switch (corner)
            {
                default:
                    // For Corner.Unset.
                    break;
                case Corner.TopLeft:
                    Top = pivot.Y;
                    Left = pivot.X;
                    break;
                case Corner.TopRight:
                    Top = pivot.Y;
                    Left = pivot.X - ActualWidth;
                    break;
                case Corner.BottomLeft:
                    Top = pivot.Y - ActualHeight;
                    Left = pivot.X;
                    break;
                case Corner.BottomRight:
                    Top = pivot.Y - ActualHeight;
                    Left = pivot.X - ActualWidth;
                    break;
            }
        }

        /// <summary>
        /// Compare the current local video window position before resize with now.  If they match for any corner 
        /// then that corner will be used for the pivot point.  If nothing matches, the corner stays unset.
        /// </summary>
        /// <param name="corner">Corner to use for pivot.</param>
        /// <param name="pivot">Defined pivot point.</param>
        private void setPivot(out Corner corner, out Point pivot)
        {
            // tempRect is taken on mouse down over a resize corner. The corner whose position did
            // not change is opposite the dragged one. TopLeft is tested first, so it wins when
            // several corners match, as after a move with no size change.
            Rect currentWindow = new Rect(Left, Top, ActualWidth, ActualHeight);
            if (currentWindow.TopLeft == tempRect.TopLeft)
            {
                corner = Corner.TopLeft;
                pivot = currentWindow.TopLeft;
                return;
            }

            if (currentWindow.TopRight == tempRect.TopRight)
            {
                corner = Corner.TopRight;
                pivot = currentWindow.TopRight;
                return;
            }

            if (currentWindow.BottomLeft == tempRect.BottomLeft)
            {
                corner = Corner.BottomLeft;
                pivot = currentWindow.BottomLeft;
                return;
            }

            if (currentWindow.BottomRight == tempRect.BottomRight)
            {
                corner = Corner.BottomRight;
                pivot = currentWindow.BottomRight;
                return;
            }

            corner = Corner.Unset;
            pivot = new Point();
        }

        /// <summary>
        /// Determine if the local windows is outside the current remote window.
        /// </summary>
        /// <returns>True if the local window is not fully on the remote window, else false.</returns>
        private bool OutsideRemoteVideo()
        {
            RemoteVideoWindow remote = this.VideoControl.RemoteVideo;
            if (Top < remote.Top)
            {
                return true;
            }

            if (Top + PresenterBase.GetRealHeight(this) > (remote.Top + PresenterBase.GetRealHeight(remote)))
            {
                return true;
            }

            if (Left < remote.Left)
            {
                return true;
            }

            if (Left + PresenterBase.GetRealWidth(this) > (remote.Left + PresenterBase.GetRealWidth(remote)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Place the local video window inside the remote video window.  This only moves to the position closest to the
        /// window.
        /// </summary>
        private void PlaceInsideRemoteVideo()
        {
            RemoteVideoWindow remote = this.VideoControl.RemoteVideo;
            // A 4-pixel margin is kept here, while dragging keeps 2. Each axis moves only far
            // enough to come back inside.
            if (Top < remote.Top + 4)
            {
                Top = remote.Top + 4;
            }
            else if (Top + (PresenterBase.GetRealHeight(this) + 4) > (remote.Top + PresenterBase.GetRealHeight(remote)))
            {
                Top = (remote.Top + PresenterBase.GetRealHeight(remote)) - (PresenterBase.GetRealHeight(this) + 4);
            }

            if (Left < remote.Left + 4)
            {
                Left = remote.Left + 4;
            }
            else if (Left + (PresenterBase.GetRealWidth(this) + 4) > (remote.Left + PresenterBase.GetRealWidth(remote)))
            {
                Left = (remote.Left + PresenterBase.GetRealWidth(remote)) - (PresenterBase.GetRealWidth(this) + 4);
            }
        }

        /// <summary>
        /// ConfineCursorTo the local video window
        /// </summary>
        /// <param name="area"> the local video window </param>
        /// <param name="X"> cursor x postion</param>
        /// <param name="Y"> cursor y postion</param>
        /// <returns> if the cursor is confined</returns>
        private static bool ConfineCursorTo(Rect area, ref int X, ref int Y)
        {
            // This returns true when either coordinate was clamped. The resize handlers use that
            // result to drop the move.
            bool result = false;

            // Adjust cursor to remain within bounds with a two pixel buffer: 
            if (X <= area.Left + 2)
            {
                result = true;
                X = (int)(area.Left + 2);
            }
            else if (X >= area.Right - 2)
            {
                result = true;
                X = (int)(area.Right - 2);
            }
            if (Y <= area.Top + 2)
            {
                result = true;
                Y = (int)(area.Top + 2);
            }
            else if (Y >= area.Bottom - 2)
            {
                result = true;
                Y = (int)(area.Bottom - 2);
            }
            return result;
        }

        /// <summary>
        /// Confine the LocalVideoWindow to the remote video window area with a buffer.
        /// </summary>
        /// <param name="area">remote Video Window area.</param>
        /// <param name="X">Cursor x position</param>
        /// <param name="Y">Cursor y position</param>
        internal void ConfineWindowTo(Rect area, ref int X, ref int Y)
        {
                // Adjust Window to remain within bounds with a two pixel buffer: 
                if (X <= area.Left + 2)
                {
                    X = (int)(area.Left + 2);
                }
                else if ((X + this.ActualWidth) >= (area.Right - 2))
                {
                    X = (int)((area.Right) - this.ActualWidth - 2);
                }
            
                // When the top edge is clamped, the method returns at once and the bottom edge is
                // not checked in that call.
                if (Y <= area.Top + 2)
                {
                    Y = (int)(area.Top + 2);
                    return;
                }

                if ((Y + this.ActualHeight) >= (area.Bottom - 2))
                {
                    Y = (int)((area.Bottom) - this.ActualHeight - 2);
                }
        }

        /// <summary>
        /// Handles the MouseLeftButtonDown and MouseRightButtonDown event for the window.
        /// </summary>
        /// <param name="e">event arguments.</param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            log.Info("OnPreviewMouseDown");
            
            // A press on a resize corner records the starting rectangle for setPivot. The method
            // returns before e.Handled is set, so the corner's own MouseLeftButtonDown still runs
            // and starts the resize.
            if (IsOverBorder())
            {
                this.tempRect = new Rect(Left, Top, this.ActualWidth, this.ActualHeight);
                return;
            }

            VideoControl.UpdateLocalAndRemoteVideo();

            if ((e.ChangedButton == MouseButton.Right) && (e.RightButton == MouseButtonState.Pressed))
            {
                if (!this.ContextMenu.IsOpen)
                {
                    PopupRootBehavior.Open(this.ContextMenu);
                }
            }
            else if ((e.ChangedButton == MouseButton.Left) && (e.LeftButton == MouseButtonState.Pressed))
            {
                // The grab point is in window coordinates. GetLocalWindowOffset subtracts it to
                // keep the cursor at the same spot on the window.
                this.mouseLeftDownPoint = e.GetPosition(this);
                this.CaptureMouse();
            }

            // Marking the event handled keeps the press from reaching the video content beneath.
            e.Handled = true;
        }

        /// <summary>
        /// Get the borders of the local window
        /// </summary>
        private void UpdateFrameBehavior()
        {
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (ThreadStart)(() =>
                {
                    this.GetSizableBorder(PART_ResizeBorderTopLeft);
                    this.GetSizableBorder(PART_ResizeBorderTopRight);
                    this.GetSizableBorder(PART_ResizeBorderBottomRight);
                    this.GetSizableBorder(PART_ResizeBorderBottomLeft);
                }));
        }

        /// <summary>
        /// Call UpdateFrameBehavior()
        /// </summary>
        private void UpdateFrameSettings()
        {
            if (this.WindowState == WindowState.Normal)
            {
                // The thread only posts to the dispatcher. The handlers are attached on the UI
                // thread at ContextIdle, after the template parts are laid out.
                System.Threading.Thread getBorderThread = new System.Threading.Thread(new ThreadStart(() =>
                    {
                        this.UpdateFrameBehavior();
                    }));
                getBorderThread.Start();
            }
        }

        /// <summary>
        /// Contains the logic to perform window-resizing
        /// </summary>
        /// <param name="sizingBorderSegment">Border Segment</param>
        private void GetSizableBorder(Path sizingBorderSegment)
        {
            if (sizingBorderSegment != null)
            {
                // Each corner records its cursor offset and captures the mouse, so moves keep
                // reaching it after the cursor leaves its 8-pixel square.
                sizingBorderSegment.MouseLeftButtonDown += (s, args) =>
                {
                    if (this.WindowState != WindowState.Maximized)
                    {
                        Path borderSegment = (Path)s;
                        this.ptCursorOffset = this.GetCursorOffset(args.GetPosition(this), borderSegment);
                        borderSegment.CaptureMouse();
                    }
                };

                sizingBorderSegment.MouseLeftButtonUp += (s, args) =>
                {
                    Path borderSegment = (Path)s;
                    borderSegment.ReleaseMouseCapture();
                    // After a release whose last move was still inside the remote video, the drag
                    // offset is recomputed from the release point, so the final size is kept
                    // within bounds.
                    if (!LastMoveOutside)
                    {
                        LastMoveOutside = false;
                        this.mouseLeftDownPoint = args.GetPosition(this);
                        this.GetLocalWindowOffset(args.GetPosition(VideoControl.RemoteVideo));
                    }
                };

                sizingBorderSegment.PreviewMouseMove += (s, args) =>
                {
                    Path borderSegment = (Path)s;
                    log.Debug("borderSegment pre IsMouseCaptured");
                    if (borderSegment.IsMouseCaptured)
                    {
                        log.Debug("borderSegment.IsMouseCaptured");

                        Point currentPoint = args.GetPosition(VideoControl.RemoteVideo);
                        int x = (int)(currentPoint.X + VideoControl.RemoteVideo.Left);
                        int y = (int)(currentPoint.Y + VideoControl.RemoteVideo.Top);
                        RemoteVideoWindow localWindowParent = VideoControl.RemoteVideo;
                        Rect remoteVideoBounds = new Rect(Convert.ToInt32(localWindowParent.Left), Convert.ToInt32(localWindowParent.Top), Convert.ToInt32(localWindowParent.ActualWidth), Convert.ToInt32(localWindowParent.ActualHeight));

                        // The result is stored in a static field, so the MouseLeftButtonUp handler
                        // can see whether the last move left the remote area.
                        LastMoveOutside = ConfineCursorTo(remoteVideoBounds, ref x, ref y);
                        
                        if (LastMoveOutside == true)
                        {
                            // Handling the preview event stops the bubbling MouseMove, so
                            // PerformResize is skipped for any move outside the remote video.
                            args.Handled = true;
                            return;
                        }
                            
                    }
                };

                sizingBorderSegment.MouseMove += (s, args) =>
                {
                    Path borderSegment = (Path)s;
                    log.Debug("borderSegment pre IsMouseCaptured");
                    if (borderSegment.IsMouseCaptured)
                    {
                        log.Debug("borderSegment.IsMouseCaptured");

                        this.PerformResize(args.GetPosition(this), borderSegment);
                    }
                };
            }
        }

        /// <summary>
        /// To identify a drag could screw up the local video windows or after drag W/H less than the remote small size
        /// </summary>
        /// <returns> a bool variable to indicate if local video window is outside the remote video window </returns>
        private bool dragTooLarge()
        {
            // This is true when a saved ratio falls outside the open range between smallRatio and
            // largeRatio. It is false when no ratio is saved or the window size is NaN.
            bool result = true;

            Dimensions localVideoSize = new Dimensions(VideoControl.ActualHeight, VideoControl.ActualWidth);
            if (localVideoSize.Width < StandardDimensions.CIF.Width || localVideoSize.Height < StandardDimensions.CIF.Height)
            {
                localVideoSize = StandardDimensions.CIF;
            }

            {
                if (customRatio == 0.0d)
                {
                    result = false;
                }
                else
                {
                    if (customRatio != 0.0d)
                    {
                        if (customRatio >= largeRatio)
                        {
                            result = true;
                        }
                        else if (customRatio <= smallRatio)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }

                if (double.IsNaN(this.Height) || double.IsNaN(this.Width))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Initialize the local window
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.UpdateFrameSettings();
        }

        /// <summary>
        /// Calculates the difference between the mouse cursor position to the edges of the window walls
        /// </summary>
        /// <param name="ptMousePosition">Mouse position.</param>
        /// <param name="borderSegment">Window border to calculate the offset to(top-left, top-right, bottom-left, bottom-right).</param>
        /// <returns>The difference between the border and the cursor.</returns>
        private Point GetCursorOffset(Point ptMousePosition, Path borderSegment)
        {
            Point ptCursorOffset = new Point(0, 0);

            // The offset is the cursor's distance from the dragged corner's own edges. Keeping it
            // during the drag stops the edge from jumping to the cursor.
            if (borderSegment == this.PART_ResizeBorderTopLeft)
            {
                ptCursorOffset.Y = ptMousePosition.Y;
                ptCursorOffset.X = ptMousePosition.X;
            }
            else if (borderSegment == this.PART_ResizeBorderTopRight)
            {
                ptCursorOffset.Y = ptMousePosition.Y;
                ptCursorOffset.X = this.ActualWidth - ptMousePosition.X;
            }
            else if (borderSegment == this.PART_ResizeBorderBottomRight)
            {
                ptCursorOffset.X = this.ActualWidth - ptMousePosition.X;
                ptCursorOffset.Y = this.ActualHeight - ptMousePosition.Y;
            }
            else if (borderSegment == this.PART_ResizeBorderBottomLeft)
            {
                ptCursorOffset.Y = this.ActualHeight - ptMousePosition.Y;
                ptCursorOffset.X = ptMousePosition.X;
            }

            return ptCursorOffset;
        }

        /// <summary>
        /// Performs resizing of the window.
        /// </summary>
        /// <param name="ptMousePosition">Mouse position.</param>
        /// <param name="borderSegment">Window border to resize.</param>
        private void PerformResize(Point ptMousePosition, Path borderSegment)
        {
            double windowLeft = this.Left;
            double windowWidth = this.ActualWidth;
            double windowTop = this.Top;
            double windowHeight = this.ActualHeight;

            if (borderSegment == this.PART_ResizeBorderTopLeft)
            {
                // Corners that move the left or top edge shift the origin only while the size is
                // strictly within Min and Max, so the opposite edge stays put.
                if (windowWidth > this.MinWidth && windowWidth < this.MaxWidth)
                {
                    windowLeft += (ptMousePosition.X - this.ptCursorOffset.X);
                }

                windowWidth -= (ptMousePosition.X - this.ptCursorOffset.X);

                if (windowHeight > this.MinHeight && windowHeight < this.MaxHeight)
                {
                    windowTop += (ptMousePosition.Y - this.ptCursorOffset.Y);
                }

                windowHeight -= (ptMousePosition.Y - this.ptCursorOffset.Y);
            }
            else if (borderSegment == this.PART_ResizeBorderTopRight)
            {
                // Edges on the right and bottom follow the cursor plus the starting offset, and
                // their origin stays unchanged.
                windowWidth = ptMousePosition.X + this.ptCursorOffset.X;

                if (windowHeight > this.MinHeight && windowHeight < this.MaxHeight)
                {
                    windowTop += (ptMousePosition.Y - this.ptCursorOffset.Y);
                }

                windowHeight -= (ptMousePosition.Y - this.ptCursorOffset.Y);
            }
            else if (borderSegment == this.PART_ResizeBorderBottomRight)
            {
                windowWidth = ptMousePosition.X + this.ptCursorOffset.X;
                windowHeight = ptMousePosition.Y + this.ptCursorOffset.Y;
            }
            else if (borderSegment == this.PART_ResizeBorderBottomLeft)
            {
                if (windowWidth > this.MinWidth && windowWidth < this.MaxWidth)
                {
                    windowLeft += (ptMousePosition.X - this.ptCursorOffset.X);
                }

                windowWidth -= (ptMousePosition.X - this.ptCursorOffset.X);
                windowHeight = ptMousePosition.Y + this.ptCursorOffset.Y;
            }

            // A negative size from a fast drag past the opposite edge is dropped, and the window
            // keeps its last size.
            if (windowWidth >= 0 && windowHeight >= 0)
            {
                if (!double.IsNaN(this.MinWidth) && windowWidth < this.MinWidth)
                {
                    windowWidth = this.MinWidth;
                }

                if (!double.IsNaN(this.MaxWidth) && windowWidth > this.MaxWidth)
                {
                    windowWidth = this.MaxWidth;
                }

                if (!double.IsNaN(this.MinHeight) && windowHeight < this.MinHeight)
                {
                    windowHeight = this.MinHeight;
                }

                if (!double.IsNaN(this.MaxHeight) && windowHeight > this.MaxHeight)
                {
                    windowHeight = this.MaxHeight;
                }

                // SizeToContent is set to Manual so the explicit Width and Height take effect.
                this.SizeToContent = System.Windows.SizeToContent.Manual;
                this.Left = windowLeft;
                this.Width = windowWidth;
                this.Top = windowTop;
                this.Height = windowHeight;
            }
        }

        /// <summary>
        /// To route this event up to the VideoPresenter to keep the chording behavior intact
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">keyboardEventArgs</param>
        private void keyDownEvent(object sender, KeyEventArgs e)
        {
            // The key press is re-raised on the conversation window, so its key chords still work
            // while the preview has focus.
            MultipleConversationWindow window = (MultipleConversationWindow)Window.GetWindow(VideoControl);
            window.RaiseEvent(e);
        }
    }
}
