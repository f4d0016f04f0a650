/*
 * Replaces the standard window chrome with a templated frame and re-implements its behaviors in
 * code. When the template contains PART_CustomFrame, OnApplyTemplate turns off native resizing,
 * binds the minimize, maximize, tool-menu and close commands, and hooks the window procedure so a
 * maximized window fits the monitor work area. It then posts the wiring of title-bar dragging, the
 * close button and eight resize border paths to the dispatcher; those paths resize the window by
 * hand from mouse moves. Placement settings are read from UserControlSettingsManager in the
 * constructor, applied in OnSourceInitialized, and rebuilt and stored again when the window
 * closes. A polling timer stops taskbar flashing once the window comes to the foreground.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Data;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Timers;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using NativeUtils = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    ///     Derives from Window and provides customized chrome and associated behaviors.
    /// </summary>
    public class CustomWindow : Window, ISaveSettings
    {
        /// <summary>
        /// One logger for all instances, named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stands in for Window.ResizeMode, because OnApplyTemplate forces the real ResizeMode to
        /// NoResize whenever the custom frame is found. This value gates PerformResize and the
        /// minimize and maximize CanExecute handlers, and it drives the sizing overlay's visibility
        /// through a converter.
        /// </summary>
        public static readonly DependencyProperty CustomResizeModeProperty =
            DependencyProperty.Register("CustomResizeMode",
                                        typeof(ResizeMode),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(ResizeMode.CanResize));

        public static readonly DependencyProperty ShowStatusBarProperty =
         DependencyProperty.Register("ShowStatusBar",
                                     typeof(bool),
                                     typeof(CustomWindow),
                                     new UIPropertyMetadata(false));

        /// <summary>
        /// OverrideSize, OverridePosition and OverrideWindowState are read only when the window's
        /// settings are rebuilt on close, where they are passed into the new ControlSetting.
        /// SetWindowSettingsAndSave may reset OverridePosition to false first.
        /// </summary>
        public static readonly DependencyProperty OverrideSizeProperty =
            DependencyProperty.Register("OverrideSize",
                                        typeof(bool),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty OverridePositionProperty =
            DependencyProperty.Register("OverridePosition",
                                        typeof(bool),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty OverrideWindowStateProperty =
            DependencyProperty.Register("OverrideWindowState",
                                        typeof(bool),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(false));

        /// <summary>
        /// UpdateFrameBehavior binds the close button's IsEnabled to this property, so false greys
        /// the button out rather than hiding it.
        /// </summary>
        public static readonly DependencyProperty ShowCloseButtonProperty =
            DependencyProperty.Register("ShowCloseButton",
                                        typeof(bool),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(true));

        public static readonly DependencyProperty ShowMenuProperty =
            DependencyProperty.Register("ShowMenu",
                                        typeof(Visibility),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// The menu the ShowToolMenu command opens; while it is null that command cannot execute.
        /// </summary>
        public static readonly DependencyProperty ToolMenuProperty =
            DependencyProperty.Register("ToolMenu",
                                        typeof(ContextMenu),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(null));

        /// <summary>
        /// Loaded in the constructor under GetWindowClassKey, applied in OnSourceInitialized and
        /// replaced by a fresh snapshot in SetWindowSettingsAndSave. While it is null, nothing is
        /// applied back or saved on close.
        /// </summary>
        public static readonly DependencyProperty DefaultSettingProperty =
            DependencyProperty.Register("DefaultSetting",
                                        typeof(ControlSetting),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(null));

        /// <summary>
        /// When false, SaveSettings leaves the shared settings store untouched, although
        /// SetWindowSettingsAndSave still rebuilds DefaultSetting.
        /// </summary>
        public static readonly DependencyProperty StoreSettingsProperty =
            DependencyProperty.Register("StoreSettings",
                                        typeof(bool),
                                        typeof(CustomWindow),
                                        new UIPropertyMetadata(true));

        /// <summary>
        /// Only ever assigned Maximized, in OnCustomWindowStateChanged; once it has been set,
        /// UpdateFrameSettings no longer starts the frame wiring.
        /// </summary>
        private WindowState PreviousWindowState { get; set; }

        public ResizeMode CustomResizeMode
        {
            get { return (ResizeMode)GetValue(CustomResizeModeProperty); }
            set { SetValue(CustomResizeModeProperty, value); }
        }

        public bool ShowStatusBar
        {
            get { return (bool)GetValue(ShowStatusBarProperty); }
            set { SetValue(ShowStatusBarProperty, value); }
        }

        public bool OverrideSize
        {
            get { return (bool)GetValue(OverrideSizeProperty); }
            set { SetValue(OverrideSizeProperty, value); }
        }

        public bool OverridePosition
        {
            get { return (bool)GetValue(OverridePositionProperty); }
            set { SetValue(OverridePositionProperty, value); }
        }

        public bool OverrideWindowState
        {
            get { return (bool)GetValue(OverrideWindowStateProperty); }
            set { SetValue(OverrideWindowStateProperty, value); }
        }

        public bool ShowCloseButton
        {
            get { return (bool)GetValue(ShowCloseButtonProperty); }
            set { SetValue(ShowCloseButtonProperty, value); }
        }

        public Visibility ShowMenu
        {
            get { return (Visibility)GetValue(ShowMenuProperty); }
            set { SetValue(ShowMenuProperty, value); }
        }

        public ContextMenu ToolMenu
        {
            get { return (ContextMenu)GetValue(ToolMenuProperty); }
            set { SetValue(ToolMenuProperty, value); }
        }

        public ControlSetting DefaultSetting
        {
            get { return (ControlSetting)GetValue(DefaultSettingProperty); }
            set { SetValue(DefaultSettingProperty,value); }
        }

        public bool StoreSettings
        {
            get { return (bool)GetValue(StoreSettingsProperty); }
            set { SetValue(StoreSettingsProperty, value); }
        }

        /// <summary>
        /// Set only in OnApplyTemplate when the custom frame exists; otherwise it stays
        /// IntPtr.Zero.
        /// </summary>
        public IntPtr WindowHandler
        {
            get { return this.windowHandler; }
        }

        /// <summary>
        /// When true, OnSourceInitialized does not apply the stored settings to this window.
        /// </summary>
        protected bool isToast { get; set; }

        public CustomWindow()
        {
            // GetWindowClassKey is virtual and is called here from the base constructor, so an
            // override runs before the derived constructor body and must not depend on state set
            // there.
            DefaultSetting = UserControlSettingsManager.GetControlSettings(GetWindowClassKey());
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Retrieve the template parts from the visual tree. This also retains support
            // for the WPF designer because those parts are guaranteed to exist in any instance
            // of its parent visual (the custom window frame).
            customFrame = Template.FindName("PART_CustomFrame", this) as Control;

            // Without this template part the window keeps its native chrome, and none of the
            // command bindings, the state handler or the message hook are added; only the Closing
            // handler below is attached.
            if (customFrame != null)
            {
                // Get rid of the standard chrome.
                ResizeMode = ResizeMode.NoResize;

                // Bind the command handlers.
                CommandBindings.Add(new CommandBinding(CustomWindowCommands.MinimizeWindow,
                                                        OnExecutedMinimizeWindow, OnCanExecuteMinimizeWindow));

                CommandBindings.Add(new CommandBinding(CustomWindowCommands.MaximizeWindow,
                                                        OnExecutedMaximizeWindow, OnCanExecuteMaximizeWindow));

                CommandBindings.Add(new CommandBinding(CustomWindowCommands.ShowToolMenu,
                                        OnExecutedShowToolMenu, OnCanExecuteShowToolMenu));

                // Close goes through OnExecutedCloseWindow so that flashing is stopped before the
                // window closes.
                CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, OnExecutedCloseWindow));
                // Keeps the frame margin and the maximize or restore button style in step with the
                // window state.
                this.StateChanged += new EventHandler(OnCustomWindowStateChanged);

                // Posts the template-part wiring to a later dispatcher pass; see
                // UpdateFrameSettings.
                UpdateFrameSettings();

                // The hook lets WindowProc limit the maximized bounds to the monitor work area,
                // which a window with custom chrome would otherwise exceed.
                windowHandler = new WindowInteropHelper(this).Handle;
                HwndSource hwndSource = HwndSource.FromHwnd(windowHandler);
                hwndSource.AddHook(new HwndSourceHook(WindowProc));
            }
            // The handler removes itself when it runs, so the settings are saved on the first
            // Closing only.
            this.Closing += new System.ComponentModel.CancelEventHandler(OnCustomWindowClosing);
        }

        /// <summary>
        /// Normal state gives the frame's BackgroundRectangle a 2-pixel margin and the maximize
        /// button style; Maximized and Minimized remove the margin and apply the restore style. Any
        /// template part that cannot be found is skipped without error.
        /// </summary>
        private void OnCustomWindowStateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Normal)
            {
                if (customFrame != null)
                {
                    FrameworkElement frameworkElement = customFrame.Template.FindName("BackgroundRectangle", customFrame) as FrameworkElement;
                    if (frameworkElement != null)
                    {
                        frameworkElement.Margin = new Thickness(2.0);
                    }

                    Control controlButtonContainer = customFrame.Template.FindName("ControlButtonContainer", customFrame) as Control;
                    if (controlButtonContainer != null)
                    {
                        Button maximizeButton = controlButtonContainer.Template.FindName("MaximizeButton", controlButtonContainer) as Button;
                        if (maximizeButton != null)
                        {
                            Style normalStyle = TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Windows.CustomWindow.MaximizeButton") as Style;
                            if (normalStyle != null)
                            {
                                maximizeButton.Style = normalStyle;
                            }
                        }
                    }
                }
            }
            else
            {
                if (customFrame != null)
                {
                    if (this.WindowState == System.Windows.WindowState.Maximized)
                    {
                        // Only Maximized is recorded, so minimizing the window does not touch
                        // PreviousWindowState.
                        this.PreviousWindowState = this.WindowState;
                    }
                    
                    FrameworkElement frameworkElement = customFrame.Template.FindName("BackgroundRectangle", customFrame) as FrameworkElement;
                    if (frameworkElement != null)
                    {
                        frameworkElement.Margin = new Thickness(0.0);
                    }

                    Control controlButtonContainer = customFrame.Template.FindName("ControlButtonContainer", customFrame) as Control;
                    if (controlButtonContainer != null)
                    {
                        Button maximizeButton = controlButtonContainer.Template.FindName("MaximizeButton", controlButtonContainer) as Button;
                        if (maximizeButton != null)
                        {
                            Style normalStyle = TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Windows.CustomWindow.RestoreButton") as Style;
                            if (normalStyle != null)
                            {
                                maximizeButton.Style = normalStyle;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Triggers the settings snapshot as the window begins to close; sender is expected to be
        /// this window.
        /// </summary>
        private void OnCustomWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Window closingWindow = sender as Window;
            closingWindow.Closing -= new System.ComponentModel.CancelEventHandler(OnCustomWindowClosing);
            this.SetWindowSettingsAndSave();
        }

        /// <summary>
        /// Snapshots the current window into a new ControlSetting and stores it through
        /// SaveSettings. It does nothing when no setting was loaded.
        /// </summary>
        public void SetWindowSettingsAndSave()
        {
            if (DefaultSetting != null)
            {
                double windowTop = DefaultSetting.Top;
                // Double.Equals treats NaN as equal to NaN, unlike ==, so this test really detects
                // a setting with no stored position. Example: the stored Top and Left are NaN and
                // the window opened at (100, 200) and is still there, so OverridePosition becomes
                // false and the position is not marked as overridden.
                if (windowTop.Equals(Double.NaN) && DefaultSetting.Left.Equals(Double.NaN) && this.Top == initialTop && this.Left == initialLeft)
                {
                    this.OverridePosition = false;
                }
                DefaultSetting = new ControlSetting(GetWindowClassKey(), this, this.OverrideSize, this.OverridePosition, this.OverrideWindowState);
                SaveSettings();
            }
        }

        /// <summary>
        /// Key under which this window's settings are loaded and stored; by default it is the full
        /// type name, so all instances of one window class share one entry unless a subclass
        /// overrides this.
        /// </summary>
        public virtual string GetWindowClassKey()
        {
            return this.GetType().ToString();
        }

        /// <summary>
        /// Called from OnApplyTemplate and after each maximize toggle. It starts the wiring only
        /// while the frame exists, the window is in Normal state and has not been recorded as
        /// maximized.
        /// </summary>
        private void UpdateFrameSettings()
        {
            // We do this here (as opposed to some other place) because we need to allow time for the tempate has to be applied to the window and we need to wait until the template
            // is applied in order to access those controls within it.
            if (customFrame != null && PreviousWindowState != System.Windows.WindowState.Maximized && this.WindowState == System.Windows.WindowState.Normal)
            {
                // The thread only posts UpdateFrameBehavior's work back to the dispatcher, so the
                // actual wiring still runs on the UI thread.
                new Thread(() => { UpdateFrameBehavior(); } ).Start();
            }
        }

        /// <summary>
        /// Replaces the entry under the setting's key: any existing entry is removed first so that
        /// Add never meets a key that is already present.
        /// </summary>
        public virtual void SaveSettings()
        {
            if (this.StoreSettings && this.DefaultSetting != null && this.DefaultSetting != null)
            {
                if (UserControlSettingsManager.Instance.Settings.ContainsKey(this.DefaultSetting.Key))
                {
                    UserControlSettingsManager.Instance.Settings.Remove(this.DefaultSetting.Key);
                }
                UserControlSettingsManager.Instance.Settings.Add(this.DefaultSetting.Key, this.DefaultSetting);
            }
        }

        /// <summary>
        /// Runs its body at ContextIdle priority, after layout and rendering, when the frame's
        /// template parts exist. It can run more than once; the drag handler and the overlay
        /// binding are guarded by fields so each is set up once, while the border fields are
        /// fetched again on each run.
        /// </summary>
        private void UpdateFrameBehavior()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new ThreadStart(() =>
            {
                // Locate the title bar so we can wire up close button and dragging behavior.
                FrameworkElement titleBar = customFrame.Template.FindName("PART_TitleBar", customFrame) as FrameworkElement;
                // Without a title bar, neither dragging nor the close-button binding is set up.
                if (titleBar != null)
                {
                    // Wire up show/hide close button.
                    Control controlButtonContainer = titleBar.FindName("ControlButtonContainer") as Control;
                    if (controlButtonContainer != null)
                    {
                        // The close button lives inside the control button container's own
                        // template, so it is looked up there rather than in the frame's.
                        Button closeButton = (controlButtonContainer.Template.FindName("CloseButton", controlButtonContainer) as Button);

                        // Bind the enabled state of the close button to the ShowCloseButton property.
                        Binding binding = new Binding();
                        // FindAncestor at level 1 resolves to the nearest Window above the button,
                        // which is this window, so the binding reads its ShowCloseButton.
                        binding.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor,
                                                                    typeof(Window), 1);
                        binding.Path = new PropertyPath("ShowCloseButton");
                        BindingOperations.SetBinding(closeButton, Button.IsEnabledProperty, binding);
                    }

                    // Wire up the mouse events for dragging.
                    // The handler is only subscribed once to avoid registering it multiple times.
                    if (titleBarDragMoveEventHandler == null)
                    {
                        // Storing the delegate doubles as a flag that records the subscription has
                        // been made.
                        titleBarDragMoveEventHandler = OnTitleBarMouseLeftButtonDown;
                        titleBar.MouseLeftButtonDown += titleBarDragMoveEventHandler;
                    }
                }

                // Bind the sizing border overlay's visibility to the user control's CustomResizeMode property abstraction.
                FrameworkElement sizingBorderOverlay = customFrame.Template.FindName("SizingBorderOverlay", customFrame) as FrameworkElement;
                // The binding object is kept in a field so the overlay is bound only once across
                // runs.
                if (sizingBorderOverlay != null && sizingBorderOverlayVisibilityBinding == null)
                {
                    sizingBorderOverlayVisibilityBinding = new Binding();
                    sizingBorderOverlayVisibilityBinding.Source = this;
                    sizingBorderOverlayVisibilityBinding.Path = new PropertyPath("CustomResizeMode");
                    sizingBorderOverlayVisibilityBinding.Converter = new ResizeModeToVisibilityConverter();
                    sizingBorderOverlayVisibilityBinding.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(sizingBorderOverlay, FrameworkElement.VisibilityProperty, sizingBorderOverlayVisibilityBinding);
                }

                // Hook up the sizing borders.
                sizingBorderLeft        = GetSizableBorder("PART_ResizeBorderLeft");
                sizingBorderTopLeft     = GetSizableBorder("PART_ResizeBorderTopLeft");
                sizingBorderTop         = GetSizableBorder("PART_ResizeBorderTop");
                sizingBorderTopRight    = GetSizableBorder("PART_ResizeBorderTopRight");
                sizingBorderRight       = GetSizableBorder("PART_ResizeBorderRight");
                sizingBorderBottomRight = GetSizableBorder("PART_ResizeBorderBottomRight");
                sizingBorderBottom      = GetSizableBorder("PART_ResizeBorderBottom");
                sizingBorderBottomLeft  = GetSizableBorder("PART_ResizeBorderBottomLeft");
            }));
        }

        private void OnTitleBarMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window for as long as the left button stays down; it may only be
            // called while the left button is pressed, which this handler guarantees.
            DragMove();
        }

        /// <summary>
        /// Makes one border path a resize handle: a press captures the mouse and records the cursor
        /// offset, a move while captured resizes, and a release ends the capture. Presses while
        /// maximized are ignored, so no capture and no resize happen then.
        /// </summary>
        private Path GetSizableBorder(string borderSegmentID)
        {
            Path borderSegment = customFrame.Template.FindName(borderSegmentID, customFrame) as Path;
            if (borderSegment != null)
            {
                borderSegment.MouseLeftButtonDown += (sender, args) =>
                {
                    // Only grab the capture if not maximized.
                    if (this.WindowState != System.Windows.WindowState.Maximized)
                    {
                        // Cache the current cursor offset while the user is in the process of dragging a resize border.
                        Path pathSource = sender as Path;
                        // Mouse positions are taken relative to this window, so the offset is
                        // measured from the window's own edges.
                        ptCursorOffset = GetCursorOffset(args.GetPosition(this), pathSource);
                        pathSource.CaptureMouse();
                    }
                };
                borderSegment.MouseLeftButtonUp += (sender, args) =>
                {
                    Path pathSource = sender as Path;
                    pathSource.ReleaseMouseCapture();
                };

                borderSegment.MouseMove += (sender, args) =>
                {
                    Path pathSource = sender as Path;
                    if (pathSource.IsMouseCaptured)
                    {
                        PerformResize(args.GetPosition(this), pathSource);
                    }
                };
            }
            return borderSegment;
        }

        /// <summary>
        /// Returns how far the press point lies from the edge being dragged. Left and top edges use
        /// the raw coordinate; right and bottom edges use the distance to ActualWidth or
        /// ActualHeight. Example: in an 800-wide window, a press at X = 797 on the right border
        /// gives X offset 3. A segment matching none of these gives (0, 0).
        /// </summary>
        private Point GetCursorOffset(Point ptMousePosition, Path borderSegment)
        {
            Point offsetPoint = new Point(0, 0);
            if (borderSegment == sizingBorderLeft)
            {
                offsetPoint.X = ptMousePosition.X;
            }
            else if (borderSegment == sizingBorderTopLeft)
            {
                offsetPoint.Y = ptMousePosition.Y;
                offsetPoint.X = ptMousePosition.X;
            }
            else if (borderSegment == sizingBorderTop)
            {
                offsetPoint.Y = ptMousePosition.Y;
            }
            else if (borderSegment == sizingBorderTopRight)
            {
                offsetPoint.Y = ptMousePosition.Y;
                offsetPoint.X = (this.ActualWidth - ptMousePosition.X);
            }
            else if (borderSegment == sizingBorderRight)
            {
                offsetPoint.X = (this.ActualWidth - ptMousePosition.X);
            }
            else if (borderSegment == sizingBorderBottomRight)
            {
                offsetPoint.X = (this.ActualWidth - ptMousePosition.X);
                offsetPoint.Y = (this.ActualHeight - ptMousePosition.Y);
            }
            else if (borderSegment == sizingBorderBottom)
            {
                offsetPoint.Y = (this.ActualHeight - ptMousePosition.Y);
            }
            else if (borderSegment == sizingBorderBottomLeft)
            {
                offsetPoint.Y = (this.ActualHeight - ptMousePosition.Y);
                offsetPoint.X = ptMousePosition.X;
            }
            return offsetPoint;
        }

        /// <summary>
        /// Computes the new bounds for one mouse move on a border, clamps them to the size limits
        /// and to the title bar, and then applies them. Left and top edges move the origin by the
        /// mouse delta and shrink the size by the same delta; right and bottom edges set the size
        /// to mouse position plus offset. Nothing changes unless CustomResizeMode allows resizing.
        /// </summary>
        private void PerformResize(Point ptMousePosition, Path borderSegment)
        {
            if (CustomResizeMode == ResizeMode.CanResize || CustomResizeMode == ResizeMode.CanResizeWithGrip)
            {
                // Width, Height, Canvas.Left, and Canvas.Top are invalid on Window so use native Window.Left, Window.Top,
                // ActualWidth, and ActualHeight.
                double newLeft = this.Left;
                double newWidth = this.ActualWidth;
                double newTop = this.Top;
                double newHeight = this.ActualHeight;

                bool isTopGrowing = false;
                bool isLeftGrowing = false;

                // Example: a press on the left border at X = 2 gives offset 2; when the mouse
                // reaches X = -48, the delta is -50, so Left moves 50 to the left and Width grows
                // by 50, and the right edge stays where it was.
                if (borderSegment == sizingBorderLeft)
                {
                    // isLeftGrowing records that Left was moved, so the clamps below can shift
                    // Left back and keep the right edge fixed.
                    if (newWidth >= this.MinWidth)
                    {
                        newLeft += (ptMousePosition.X - ptCursorOffset.X);
                        isLeftGrowing = true;
                    }
                    newWidth -= (ptMousePosition.X - ptCursorOffset.X);
                }
                else if (borderSegment == sizingBorderTopLeft)
                {
                    if (newWidth >= this.MinWidth)
                    {
                        newLeft += (ptMousePosition.X - ptCursorOffset.X);
                        isLeftGrowing = true;
                    }
                    newWidth -= (ptMousePosition.X - ptCursorOffset.X);
                    if (newHeight >= this.MinHeight)
                    {
                        newTop += (ptMousePosition.Y - ptCursorOffset.Y);
                        isTopGrowing = true;
                    }
                    newHeight -= (ptMousePosition.Y - ptCursorOffset.Y);
                }
                else if (borderSegment == sizingBorderTop)
                {
                    if (newHeight >= this.MinHeight)
                    {
                        newTop += (ptMousePosition.Y - ptCursorOffset.Y);
                        isTopGrowing = true;
                    }
                    newHeight -= (ptMousePosition.Y - ptCursorOffset.Y);
                }
                else if (borderSegment == sizingBorderTopRight)
                {
                    // Right-side edges do not use a delta: the width becomes the mouse X plus the
                    // offset. Example: offset 3 and the mouse at X = 900 give a width of 903.
                    newWidth = ptMousePosition.X + ptCursorOffset.X;
                    if (newHeight >= this.MinHeight)
                    {
                        newTop += (ptMousePosition.Y - ptCursorOffset.Y);
                        isTopGrowing = true;
                    }
                    newHeight -= (ptMousePosition.Y - ptCursorOffset.Y);
                }
                else if (borderSegment == sizingBorderRight)
                {
                    newWidth = ptMousePosition.X + ptCursorOffset.X;
                }
                else if (borderSegment == sizingBorderBottomRight)
                {
                    newWidth = ptMousePosition.X + ptCursorOffset.X;
                    newHeight = ptMousePosition.Y + ptCursorOffset.Y;
                }
                else if (borderSegment == sizingBorderBottom)
                {
                    newHeight = ptMousePosition.Y + ptCursorOffset.Y;
                }
                else if (borderSegment == sizingBorderBottomLeft)
                {
                    if (newWidth > this.MinWidth)
                    {
                        newLeft += (ptMousePosition.X - ptCursorOffset.X);
                        isLeftGrowing = true;
                    }
                    newWidth -= (ptMousePosition.X - ptCursorOffset.X);
                    newHeight = ptMousePosition.Y + ptCursorOffset.Y;
                }

                // Only update the window's actual size if the size is not negative.
                // Implementing the actual resizing logic without a thumb controll is surprisingly intricate...
                if (newWidth >= 0 && newHeight >= 0)
                {
                    // Make sure our changes are still holding min/max constraints.
                    if (!double.IsNaN(this.MinWidth))
                    {
                        if (newWidth < this.MinWidth)
                        {
                            // Prevent the left border from moving to the right farther than the left border of the window.
                            // Without this, the right side of the window would get pushed to the left until it hits the
                            // left side.
                            if (isLeftGrowing)
                            {
                                // Example: MinWidth is 300, the width is 310 and the left border
                                // is dragged 30 to the right. That gives Left + 30 and width 280;
                                // the clamp sets the width to 300 and moves Left back by 20, so
                                // the right edge stays put.
                                newLeft -= (this.MinWidth - newWidth);
                            }
                            newWidth = this.MinWidth;
                        }
                    }

                    if (!double.IsNaN(this.MaxWidth))
                    {
                        if (newWidth > this.MaxWidth)
                        {
                            // Prevent the left border from moving to the left farther than the left border of the window.
                            // Without this, the left side of the window would get pushed to the right even though the right
                            // side is still holding the proper max constraint.
                            if (isLeftGrowing)
                            {
                                // Shifts Left by the amount trimmed from the width, so the right
                                // edge keeps its position while the maximum width holds.
                                newLeft += (newWidth - this.MaxWidth);
                            }
                            newWidth = this.MaxWidth;
                        }
                    }

                    if (!double.IsNaN(this.MinHeight))
                    {
                        if (newHeight < this.MinHeight)
                        {
                            // Prevent the top border from moving down farther than the top of the window.
                            // Without this, the bottom of the window would get pushed up until it hits the
                            // top of the window.
                            if (isTopGrowing)
                            {
                                // Moves Top back up by the height that was added, so the bottom
                                // edge does not move.
                                newTop -= (this.MinHeight - newHeight);
                            }
                            newHeight = this.MinHeight;
                        }
                    }

                    if (!double.IsNaN(this.MaxHeight))
                    {
                        if (newHeight > this.MaxHeight)
                        {
                            // Prevent the top border from moving up farther than the top of the window.
                            // Without this, the top of the window would get pushed down even though the bottom of the window
                            // is still holding the proper max constraint.
                            if (isTopGrowing)
                            {
                                newTop += (newHeight - this.MaxHeight);
                            }
                            newHeight = this.MaxHeight;
                        }
                    }

                    // We now need to make sure that our resizing accounts for the template's inner TitleBar's actual size.
                    // Make sure we fit the title bar's height...
                    FrameworkElement titleBar = customFrame.Template.FindName("PART_TitleBar", customFrame) as FrameworkElement;
                    if (titleBar != null)
                    {
                        double totalOffsetHeight = 0;
                        double totalOffsetWidth = 0;

                        // For the window frame, this is the total amount of height that should be subtracted from the title bar height in order
                        // to account for the position of the title row. This will be the margin on the outer grid.
                        FrameworkElement outerMarginGrid = customFrame.Template.FindName("MainGrid", customFrame) as FrameworkElement;
                        if (outerMarginGrid != null)
                        {
                            if (!double.IsNaN(outerMarginGrid.Margin.Top))
                            {
                                totalOffsetHeight = outerMarginGrid.Margin.Top + outerMarginGrid.Margin.Top;
                            }
                        }

                        if (outerMarginGrid != null)
                        {
                            if (!double.IsNaN(outerMarginGrid.Margin.Left) && !double.IsNaN(outerMarginGrid.Margin.Right))
                            {
                                totalOffsetWidth = outerMarginGrid.Margin.Left + outerMarginGrid.Margin.Right;
                            }
                        }
                        
                        // Account for the size of the title bar.
                        if (!double.IsNaN(titleBar.Height))
                        {
                            // When the height falls below the title bar's height, it is raised to
                            // that height plus the margin offset.
                            if (newHeight < titleBar.Height)
                            {
                                newHeight = titleBar.Height + totalOffsetHeight;
                            }
                        }

                        // Account for the size of the minimized controls.
                        if (!double.IsNaN(titleBar.MinWidth))
                        {
                            // When the width falls below the title bar's MinWidth, it is raised to
                            // that width plus the left and right margins.
                            if (newWidth < titleBar.MinWidth)
                            {
                                newWidth = titleBar.MinWidth + totalOffsetWidth;
                            }
                        }
                    }

                    // Finally, we can actually change the dimensions of the window.
                    this.SizeToContent = SizeToContent.Manual;
                    this.Left = newLeft;
                    this.Width = newWidth;
                    this.Top = newTop;
                    this.Height = newHeight;
                }
            }
        }

        /// <summary>
        /// In Normal state with a custom frame, the window takes the frame's desired size as its
        /// own; other states fall back to the default measure.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (this.customFrame != null && this.WindowState == System.Windows.WindowState.Normal && this.customFrame != null)
            {
                this.customFrame.Measure(availableSize);
                return this.customFrame.DesiredSize;
            }
            return base.MeasureOverride(availableSize);
        }
        
        /// <summary>
        /// Minimizing is allowed for every resize mode except NoResize.
        /// </summary>
        private void OnCanExecuteMinimizeWindow(object sender, CanExecuteRoutedEventArgs e)
        {
            if (CustomResizeMode == ResizeMode.CanResize
                || CustomResizeMode == ResizeMode.CanResizeWithGrip
                || CustomResizeMode == ResizeMode.CanMinimize)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void OnExecutedMinimizeWindow(object sender, ExecutedRoutedEventArgs args)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// A MultipleConversationWindow can be maximized only while IsVideoWindow is true; any
        /// other window needs a resizable CustomResizeMode.
        /// </summary>
        private void OnCanExecuteMaximizeWindow(object sender, CanExecuteRoutedEventArgs e)
        {
            // Don't maximize Conversation window unless in video window
            MultipleConversationWindow conversationWindow = this as MultipleConversationWindow;
            if (conversationWindow == null || conversationWindow.IsVideoWindow)
            {
                if (CustomResizeMode == ResizeMode.CanResize || CustomResizeMode == ResizeMode.CanResizeWithGrip)
                {
                    e.CanExecute = true;
                    return;
                }
            }
            e.CanExecute = false;
        }

        /// <summary>
        /// Toggles between Maximized and Normal; the StateChanged handler then updates the frame
        /// margin and the button style.
        /// </summary>
        private void OnExecutedMaximizeWindow(object sender, ExecutedRoutedEventArgs args)
        {
            if (WindowState == System.Windows.WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.WindowState.Maximized;
            }
            UpdateFrameSettings();
        }

        private void OnCanExecuteShowToolMenu(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.ToolMenu != null)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /**
         * WARNING: Do not call this directly as there are multiple ways to execute this command (including the access key).
         * If you execute it directly without subsequently calling OnExecutedXXX, then the event may be invoked twice.
         */
        private void OnExecutedShowToolMenu(object sender, ExecutedRoutedEventArgs args)
        {
            // Works out which window hosts the menu from the command's source. A button leads to
            // its enclosing Window, and a Window source, from the access key, is used directly;
            // any other source shows nothing.
            if (this.ToolMenu != null)
            {
                Window window = null;
                if (args.OriginalSource is Button)
                {
                    // Tool Menu is shown by pressing the menu button.
                    log.Debug("Tool Menu is called by pressing the menu button.");
                    DependencyObject current = ((DependencyObject)args.OriginalSource);
                    // The button must sit inside a Window's visual tree for this walk to end.
                    while (!(current is Window))
                    {
                        current = VisualTreeHelper.GetParent(current);
                    }
                    window = current as Window;
                }
                else if (args.OriginalSource is Window)
                {
                    // Tool Menu is shown by pressing alt-O.
                    log.Debug("Tool Menu is called by the access key.");
                    window = (Window)args.OriginalSource;
                }

                if (window != null)
                {
                    log.Debug("Show the Tool Menu.");
                    // The tool menu is borrowed as the window's ContextMenu only while it is open
                    // and is placed 5 right and 20 down from the window's top-left corner.
                    window.ContextMenu = this.ToolMenu;
                    window.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
                    window.ContextMenu.PlacementTarget = window;
                    window.ContextMenu.VerticalOffset = 20;
                    window.ContextMenu.HorizontalOffset = 5;

                    PopupRootBehavior.Open(window.ContextMenu);

                    // Clear the attached binding command context menu after closing.
                    window.ContextMenu.Closed += ContextMenu_Closed;
                }
            }
        }

        /// <summary>
        /// Clears the borrowed ContextMenu so a right-click on the window does not show the tool
        /// menu, and unsubscribes so handlers do not pile up over repeated openings.
        /// </summary>
        private void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            ContextMenu menu = sender as ContextMenu;
            Window window = menu.PlacementTarget as Window;
            window.ContextMenu = null;
            menu.Closed -= ContextMenu_Closed;
        }

        /// <summary>
        /// Stops any flashing and detaches the state handler before closing; Close then raises
        /// Closing, which saves the settings. Subclasses can override this to change closing
        /// behavior.
        /// </summary>
        protected virtual void OnExecutedCloseWindow(object sender, ExecutedRoutedEventArgs args)
        {
            StopFlashWindow();
            this.StateChanged -= new EventHandler(OnCustomWindowStateChanged);
            this.Close();
        }

        /// <summary>
        /// Handles only the message that carries a MINMAXINFO structure in lParam, marking it
        /// handled; all other messages pass on to WPF unchanged.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x0024:
                    WmGetMinMaxInfo(hwnd, lParam);
                    handled = true;
                    break;
            }
            return (IntPtr)0;
        }

        /// <summary>
        /// Rewrites the maximized position and size so a maximized window fills the work area of
        /// its monitor rather than the whole monitor. Example: a 1920x1080 monitor with a 40-pixel
        /// taskbar at the bottom gives position (0, 0) and size (1920, 1040); with a 60-pixel
        /// taskbar on the left, the position becomes (60, 0).
        /// </summary>
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            NativeUtils.MINMAXINFO mmi = (NativeUtils.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(NativeUtils.MINMAXINFO));

            int MONITOR_DEFAULTTONEAREST = 0x00000002;
            // The nearest monitor is used, so the window maximizes on whichever screen it mostly
            // occupies.
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);

            if (monitor != IntPtr.Zero)
            {
                NativeUtils.MONITORINFO monitorInfo = new NativeUtils.MONITORINFO();
                monitorInfo.size = Marshal.SizeOf(monitorInfo);
                NativeUtils.MonitorUtils.GetMonitorInfo(monitor, ref monitorInfo);

                NativeUtils.RECT rcWorkArea = monitorInfo.work;
                NativeUtils.RECT rcMonitorArea = monitorInfo.monitor;

                mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.left - rcMonitorArea.left);
                mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.top - rcMonitorArea.top);

                mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left);
                mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top);
            }

            // The structure is written back even when no monitor was found, in which case it is
            // unchanged.
            Marshal.StructureToPtr(mmi, lParam, true);
        }

        #region Flash Window
        /// <summary>
        /// Created anew on each start and disposed on each stop, so at most one timer exists at a
        /// time.
        /// </summary>
        private System.Timers.Timer flashWindowTimer;

        public void StartFlashWindow()
        {
            // Flashes cFlashCount (5) times by default.
            StartFlashWindow(cFlashCount);
        }

        /// <summary>
        /// Starts the flash through WindowHelper and a timer that watches for the window reaching
        /// the foreground.
        /// </summary>
        public void StartFlashWindow(uint count)
        {
            WindowHelper.FlashWindow(this, count);
            this.StartFlashWindowTimer();
        }

        public void StopFlashWindow()
        {
            this.StopFlashWindowTimer();
            WindowHelper.StopFlashWindow(this);
        }

        private void StartFlashWindowTimer()
        {
            // Disposes any running timer first, so repeated starts do not leave extra timers
            // polling.
            StopFlashWindowTimer();

            // Polls every 250 ms; the timer repeats until StopFlashWindowTimer disposes it.
            flashWindowTimer = new System.Timers.Timer(250);
            flashWindowTimer.Elapsed += HandleFlashWindowTimer;
            flashWindowTimer.Enabled = true;
        }

        private void StopFlashWindowTimer()
        {
            if (flashWindowTimer != null)
            {
                if (flashWindowTimer.Enabled)
                {
                    flashWindowTimer.Stop();
                }
                flashWindowTimer.Elapsed -= HandleFlashWindowTimer;
                flashWindowTimer.Dispose();

                flashWindowTimer = null;
            }
        }

        /// <summary>
        /// Elapsed fires on a thread-pool thread, so the check is marshalled to the dispatcher
        /// before reading WindowState or the window handle.
        /// </summary>
        void HandleFlashWindowTimer(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(() =>
            {
                // Flashing ends only once the window is not minimized and is the foreground
                // window; otherwise the timer keeps polling.
                if (this.WindowState != WindowState.Minimized && (NativeUtils.NativeMethods.GetForegroundWindow() == NativeUtils.NativeMethods.GetHandleForWindow(this)))
                {
                    // stop timer if window is in foreground
                    StopFlashWindow();
                }
                return;
            }));
        }
        #endregion

        #region Z-Ordering
        /// <summary>
        ///     Ensures the window is visible, restored, and in focus.
        /// </summary>
        public void BringToFront()
        {
            // A minimized window is restored first so that Show and Activate make it visible.
            if (WindowState == System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }

            // Turning Topmost on and then off raises the window above others without leaving it
            // pinned on top.
            this.Topmost = true;
            this.ShowActivated = true;
            Show();
            Activate();
            this.Topmost = false;
        }

        /// <summary>
        /// Call this method on Alerts, Notifications, etc when showing dialog windows
        /// with the intent of them remaining on top.
        /// </summary>
        /// <returns></returns>
        public bool? ShowDialogTopmost()
        {
            // Topmost stays true after the dialog closes; ShowDialog blocks until it does.
            this.Topmost = true;
            return this.ShowDialog();
        }

        #endregion Z-Ordering

        #region New public method

        /// <summary>
        /// This method checks for invalid operation exception and logs error in that case
        /// </summary>
        public new void Show()
        {
            // This hides Window.Show rather than overriding it, so the try/catch applies only when
            // the call is made through a CustomWindow reference, not through a Window reference.
            try
            {
                base.Show();
            }
            catch (InvalidOperationException ex)
            {
                log.Error("Something wrong when showing the window.", ex);
            }
        }

        #endregion

        #region Override Method

        /// <summary>
        /// Runs once the native window exists. Stored settings are applied first, unless this is a
        /// toast, and the resulting position is then recorded so SetWindowSettingsAndSave can tell
        /// whether the user moved the window.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            if (!isToast)
            {
                UserControlSettingsManager.Instance.ApplyControlSettings(this.DefaultSetting, this);
            }
            this.initialLeft = this.Left;
            this.initialTop = this.Top;
        }
        #endregion

        #region Implementation Details

        /// <summary>
        /// Used by WmGetMinMaxInfo to find the monitor nearest the window.
        /// </summary>
        [DllImport("User32", EntryPoint = "MonitorFromWindow")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        private const uint cFlashCount = 5;
        /// <summary>
        /// Null when the template lacks PART_CustomFrame; most frame behaviors check it before use.
        /// </summary>
        private Control customFrame;
        /// <summary>
        /// Written on a border press and read on each mouse move while that border holds the
        /// capture.
        /// </summary>
        private Point ptCursorOffset;
        private FrameworkElement sizingBorderLeft;
        private FrameworkElement sizingBorderTopLeft;
        private FrameworkElement sizingBorderTop;
        private FrameworkElement sizingBorderTopRight;
        private FrameworkElement sizingBorderRight;
        private FrameworkElement sizingBorderBottomRight;
        private FrameworkElement sizingBorderBottom;
        private FrameworkElement sizingBorderBottomLeft;
        /// <summary>
        /// Non-null once the title-bar drag handler has been attached, so it is never attached
        /// twice.
        /// </summary>
        private MouseButtonEventHandler titleBarDragMoveEventHandler;
        private Binding sizingBorderOverlayVisibilityBinding;
        /// <summary>
        /// Position right after the settings were applied, compared on close to decide whether the
        /// window has moved.
        /// </summary>
        private double initialTop = 0;
        private double initialLeft = 0;
        private IntPtr windowHandler;
        #endregion Implementation Details
    }
}
