/*
 * Gives a WPF window a templated custom frame in place of the standard chrome, with its own title
 * bar, system buttons, tool menu and edge-drag resizing, and keeps maximizing within the monitor
 * work area. OnApplyTemplate finds the frame part, binds the minimize, maximize, tool-menu and
 * close commands, and installs a native message hook. It then queues UpdateFrameSettings, which
 * posts UpdateFrameBehavior to the dispatcher to wire the title bar, the close button, the sizing
 * overlay and the eight border segments once the template parts exist. Mouse-down on a segment
 * stores a cursor offset in ptCursorOffset, and later mouse moves read that offset in
 * PerformResize, so these calls must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

using System.Reflection;
using log4net;
using NativeUtils = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
	/// <summary>
	/// Extension of the default <see cref="System.Windows.Window"/> class.
	/// </summary>
	public class CustomMagneticWindow : Window, Utilities.ISaveSettings
	{
		/// <summary>
		/// Logger for the specified class.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region [ Fields ]

		/// <summary>
		/// Template part PART_CustomFrame; when it is null, none of the custom command, frame or
		/// resize wiring is set up and measuring falls back to the base window.
		/// </summary>
		private Control customFrame;
		private FrameworkElement titleBar;
		/// <summary>
		/// Distance between the cursor and the dragged edge, captured on mouse-down and reused on
		/// every following mouse move, so the edge stays under the cursor while resizing.
		/// </summary>
		private Point ptCursorOffset;
		/// <summary>
		/// The eight border segment fields are compared by reference in GetCursorOffset and
		/// PerformResize to tell which edge or corner is being dragged.
		/// </summary>
		private FrameworkElement sizingBorderLeft;
		private FrameworkElement sizingBorderTopLeft;
		private FrameworkElement sizingBorderTop;
		private FrameworkElement sizingBorderTopRight;
		private FrameworkElement sizingBorderRight;
		private FrameworkElement sizingBorderBottomRight;
		private FrameworkElement sizingBorderBottom;
		private FrameworkElement sizingBorderBottomLeft;
		/// <summary>
		/// Kept so the title bar drag handler is attached only once, even though
		/// UpdateFrameBehavior runs again after each restore from maximized.
		/// </summary>
		private MouseButtonEventHandler titleBarDragMoveEventHandler;
		/// <summary>
		/// Non-null once the overlay visibility binding exists, which stops later
		/// UpdateFrameBehavior calls from creating a second binding.
		/// </summary>
		private Binding sizingBorderOverlayVisibilityBinding;
		/// <summary>
		/// Records every border Path that already has mouse handlers, so repeated template lookups
		/// do not stack duplicate handlers on the same element.
		/// </summary>
		private readonly HashSet<Path> subscribedSizingBorders = new HashSet<Path>();

		#endregion

		#region [ Dependency Properties ]

		#region CustomResizeModeProperty

		/// <summary>
		/// Defaults to CanResize and replaces ResizeMode for this frame: it decides whether the
		/// minimize and maximize commands are enabled, whether edge dragging resizes, and the
		/// sizing overlay visibility through ResizeModeToVisibilityConverter.
		/// </summary>
		public static readonly DependencyProperty CustomResizeModeProperty = DependencyProperty.Register(
			"CustomResizeMode",
			typeof(ResizeMode),
			typeof(CustomMagneticWindow),
			new UIPropertyMetadata(ResizeMode.CanResize));

		public ResizeMode CustomResizeMode
		{
			get
			{
				return (ResizeMode)GetValue(CustomResizeModeProperty);
			}
			set
			{
				SetValue(CustomResizeModeProperty, value);
			}
		}

		#endregion

		#region ShowCloseButtonProperty

		/// <summary>
		/// Bound to the close button's IsEnabled, not its visibility, so false leaves the button
		/// visible but disabled.
		/// </summary>
		public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register(
			"ShowCloseButton",
			typeof(bool),
			typeof(CustomMagneticWindow),
			new UIPropertyMetadata(true));

		public bool ShowCloseButton
		{
			get
			{
				return (bool)GetValue(ShowCloseButtonProperty);
			}
			set
			{
				SetValue(ShowCloseButtonProperty, value);
			}
		}
		#endregion

		#region ToolMenuProperty

		/// <summary>
		/// The menu shown by the ShowToolMenu command; while it is null, that command cannot
		/// execute.
		/// </summary>
		public static readonly DependencyProperty ToolMenuProperty = DependencyProperty.Register(
			"ToolMenu",
			typeof(ContextMenu),
			typeof(CustomMagneticWindow),
			new UIPropertyMetadata(null));

		public ContextMenu ToolMenu
		{
			get
			{
				return (ContextMenu)GetValue(ToolMenuProperty);
			}
			set
			{
				SetValue(ToolMenuProperty, value);
			}
		}

		#endregion

		#region DefaultSettingProperty

		/// <summary>
		/// The setting that SaveSettings stores under its Key; a null value makes SaveSettings do
		/// nothing.
		/// </summary>
		public static readonly DependencyProperty DefaultSettingProperty = DependencyProperty.Register(
			"DefaultSetting",
			typeof(Utilities.Data.ControlSetting),
			typeof(CustomMagneticWindow),
			new UIPropertyMetadata(null));

		public Utilities.Data.ControlSetting DefaultSetting
		{
			get
			{
				return (Utilities.Data.ControlSetting)GetValue(DefaultSettingProperty);
			}
			set
			{
				SetValue(DefaultSettingProperty, value);
			}
		}

		#endregion
		
		#region StoreSettingsProperty

		/// <summary>
		/// Defaults to true; setting it to false makes SaveSettings skip storing DefaultSetting.
		/// </summary>
		public static readonly DependencyProperty StoreSettingsProperty = DependencyProperty.Register(
			"StoreSettings",
			typeof(bool),
			typeof(CustomMagneticWindow),
			new UIPropertyMetadata(true));

		public bool StoreSettings
		{
			get
			{
				return (bool)GetValue(StoreSettingsProperty);
			}
			set
			{
				SetValue(StoreSettingsProperty, value);
			}
		}

		#endregion

		#region ShowTitlebarProperty

        /// <summary>
        /// Defaults to false, and through BooleanToVisibilityConverter this collapses the title bar
        /// unless it is set to true.
        /// </summary>
        public static readonly DependencyProperty ShowTitlebarProperty = DependencyProperty.Register(
            "ShowTitlebar",
            typeof(bool),
            typeof(CustomMagneticWindow),
            new UIPropertyMetadata(false));

        public bool ShowTitlebar
        {
            get
            {
                return (bool)GetValue(ShowTitlebarProperty);
            }
            set
            {
                SetValue(ShowTitlebarProperty, value);
            }
        }

		#endregion

		#endregion

		#region [ Methods ]

		#region [ Public ]

		/// <summary>
		/// Command bindings and the frame Loaded handler are added only when the template has a
		/// PART_CustomFrame, while the Closing handler and the native hook are attached in every
		/// case.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Retrieve the custom frame from the style.
			this.customFrame = (Control)this.Template.FindName("PART_CustomFrame", this);

			// Besides the command bindings, this block queues a frame update, which does its work
			// only if the window is in the Normal state at this moment.
			if (this.customFrame != null)
			{
				// Add command bindings for the different system buttons.
				this.CommandBindings.Add(new CommandBinding(CustomWindowCommands.MinimizeWindow, this.OnExecutedMinimizeWindow, this.OnCanExecuteMinimizeWindow));
				this.CommandBindings.Add(new CommandBinding(CustomWindowCommands.MaximizeWindow, this.OnExecutedMaximizeWindow, this.OnCanExecuteMaximizeWindow));
				this.CommandBindings.Add(new CommandBinding(CustomWindowCommands.ShowToolMenu, this.OnExecutedShowToolMenu, this.OnCanExecuteShowToolMenu));
				this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, this.OnExecutedCloseWindow));

				// Set custom frame behavior after loading.
				this.customFrame.Loaded += this.OnCustomFrameLoaded;

				// Call update.
				this.UpdateFrameSettings();
			}

			// Bind Closing event handler.
			this.Closing += this.OnCustomWindowClosing;

			// Try setting hook.
			HwndSource source = HwndSource.FromHwnd((new WindowInteropHelper(this)).Handle);

			// Routes native window messages through WindowProc so that maximize sizing can be
			// adjusted for the current monitor.
			source.AddHook(new HwndSourceHook(WindowProc));
		}

		#endregion

		#region [ Private ]

		/// <summary>
		/// Method -> Executed when the custom frame element loaded.
		/// </summary>
		private void OnCustomFrameLoaded(Object sender, RoutedEventArgs e)
		{
			// Find the title bar element inside the custom frame.
			this.titleBar = (FrameworkElement)this.customFrame.Template.FindName("PART_TitleBar", this.customFrame);

			// Binds the title bar Visibility to ShowTitlebar, so later changes to that property
			// show or hide the bar without further code.
			if (this.titleBar != null)
			{
				Binding theBinding = new Binding();
				theBinding.Source = this;
				theBinding.Path = new PropertyPath("ShowTitlebar");
				theBinding.Converter = new BooleanToVisibilityConverter();

				BindingOperations.SetBinding(this.titleBar, FrameworkElement.VisibilityProperty, theBinding);
			}
		}

		/// <summary>
		/// Method -> Unbinds Closing event handler.
		/// </summary>
		private void OnCustomWindowClosing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			Window window = sender as Window;
			// The handler removes itself on the first Closing event, so it runs at most once per
			// subscription.
			window.Closing -= this.OnCustomWindowClosing;
		}

		/// <summary>
		/// Method -> Updates all custom frame settings.
		/// </summary>
		private void UpdateFrameSettings()
		{
			// Only if frame is loaded and window state is normal.
			if (this.customFrame != null && this.WindowState == System.Windows.WindowState.Normal)
			{
				// Start thread for update operation so it doesn't block current working programm flow.
				new System.Threading.Thread(() => this.UpdateFrameBehavior()).Start();
			}
		}

		
		/// <summary>
		/// Copies DefaultSetting into the shared settings manager under DefaultSetting.Key when
		/// StoreSettings is true and a default setting is present.
		/// </summary>
		public virtual void SaveSettings()
		{
			if (StoreSettings && DefaultSetting != null)
			{
				// Any existing entry under the same key is removed first, so the following Add
				// stores the current DefaultSetting even when the key was already present.
				if (UserControlSettingsManager.Instance.Settings.ContainsKey(DefaultSetting.Key))
				{
					UserControlSettingsManager.Instance.Settings.Remove(DefaultSetting.Key);
				}

				UserControlSettingsManager.Instance.Settings.Add(DefaultSetting.Key, DefaultSetting);
			}
		}

		/// <summary>
		/// Method -> Updates the different frame components behavior.
		/// </summary>
		private void UpdateFrameBehavior()
		{
			// The caller's worker thread only posts this work; the body runs on the UI thread at
			// ContextIdle priority, after pending layout and rendering work, when template parts
			// created by loading can be found.
			this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new System.Threading.ThreadStart(() =>
				{
					// Apply title bar behavior.
					if (this.titleBar != null)
					{
                        // ControlButtonContainer is found by name inside the title bar, and
                        // CloseButton is then found in that container's template.
                        Control controlButtonContainer = titleBar.FindName("ControlButtonContainer") as Control;

                        // Apply close button behavior.
                        Button closeButton = controlButtonContainer.Template.FindName("CloseButton", controlButtonContainer) as Button;

						// The close button binding looks up the nearest ancestor Window rather
						// than using this instance directly, and SetBinding replaces any earlier
						// binding on each run.
						Binding closeButtonBinding = new Binding();
						closeButtonBinding.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Window), 1);
						closeButtonBinding.Path = new PropertyPath("ShowCloseButton");

						BindingOperations.SetBinding(closeButton, Button.IsEnabledProperty, closeButtonBinding);

						// Create drag on mouse handler for the title bar so window can be moved inside desktop region.
						if (this.titleBarDragMoveEventHandler == null)
						{
							// The handler is created and subscribed only on the first run; later
							// runs see the stored delegate and skip this.
							this.titleBarDragMoveEventHandler = new MouseButtonEventHandler(OnTitleBarMouseLeftButtonDown);
							this.titleBar.MouseLeftButtonDown += this.titleBarDragMoveEventHandler;
						}
					}

					// Apply sizing border overlay behavior.
					FrameworkElement sizingBorderOverlay = (FrameworkElement)this.customFrame.Template.FindName("SizingBorderOverlay", this.customFrame);

					// The overlay binding is one-way from CustomResizeMode and is created only
					// once, on the first run that finds SizingBorderOverlay.
					if (sizingBorderOverlay != null && this.sizingBorderOverlayVisibilityBinding == null)
					{
						this.sizingBorderOverlayVisibilityBinding = new Binding();
						this.sizingBorderOverlayVisibilityBinding.Source = this;
						this.sizingBorderOverlayVisibilityBinding.Path = new PropertyPath("CustomResizeMode");
						this.sizingBorderOverlayVisibilityBinding.Converter = new ResizeModeToVisibilityConverter();
						this.sizingBorderOverlayVisibilityBinding.Mode = BindingMode.OneWay;

						BindingOperations.SetBinding(sizingBorderOverlay, FrameworkElement.VisibilityProperty, this.sizingBorderOverlayVisibilityBinding);
					}

					// Try getting sizing border segments.
					this.sizingBorderLeft = this.GetSizableBorder("PART_ResizeBorderLeft");
					// These lookups repeat on every run; the fields are refreshed for the identity
					// checks in GetCursorOffset and PerformResize, while GetSizableBorder
					// subscribes handlers only for Paths it has not seen before.
					this.sizingBorderTopLeft = this.GetSizableBorder("PART_ResizeBorderTopLeft");
					this.sizingBorderTop = this.GetSizableBorder("PART_ResizeBorderTop");
					this.sizingBorderTopRight = this.GetSizableBorder("PART_ResizeBorderTopRight");
					this.sizingBorderRight = this.GetSizableBorder("PART_ResizeBorderRight");
					this.sizingBorderBottomRight = this.GetSizableBorder("PART_ResizeBorderBottomRight");
					this.sizingBorderBottom = this.GetSizableBorder("PART_ResizeBorderBottom");
					this.sizingBorderBottomLeft = this.GetSizableBorder("PART_ResizeBorderBottomLeft");
				}));
		}

		/// <summary>
		/// Method -> Event handler to move window during drag on mouse..
		/// </summary>
		private void OnTitleBarMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
		{
			// Starts a window move for the left-button press on the title bar.
			this.DragMove();
		}

		/// <summary>
		/// Method -> Gets a sizeable border segment and subscribes to needed mouse events.
		/// </summary>
		private Path GetSizableBorder(String borderSegmentID)
		{
			// Returns the named Path from the frame template, or null when it is absent, and wires
			// the mouse-down, mouse-up and mouse-move resize handlers the first time a Path is
			// seen.
			Path sizableBorder = (Path)this.customFrame.Template.FindName(borderSegmentID, this.customFrame);

			// HashSet.Add returns false for a Path that was already registered, which skips the
			// handler setup for it.
			if (sizableBorder != null && this.subscribedSizingBorders.Add(sizableBorder))
			{
				// Create event handler.
				sizableBorder.MouseLeftButtonDown += (object sender, MouseButtonEventArgs args) =>
				{
					// Maximized windows ignore the press, so no offset is stored and no capture is
					// taken, and the move handler never resizes.
					if (this.WindowState != System.Windows.WindowState.Maximized)
					{
						Path borderSegment = (Path)sender;
						this.ptCursorOffset = this.GetCursorOffset(args.GetPosition(this), borderSegment);
						// Mouse capture keeps MouseMove events reaching this segment even after
						// the cursor leaves its thin area, and it serves as the flag checked in
						// the move handler.
						borderSegment.CaptureMouse();
					}
				};

				sizableBorder.MouseLeftButtonUp += (object sender, MouseButtonEventArgs args) =>
				{
					Path borderSegment = (Path)sender;
					// Releasing capture ends the resize because the move handler acts only while
					// the segment holds capture.
					borderSegment.ReleaseMouseCapture();
				};

				sizableBorder.MouseMove += (object sender, MouseEventArgs args) =>
				{
					Path borderSegment = (Path)sender;

					// Without capture, the cursor is only passing over the edge, so no resize
					// happens.
					if (borderSegment.IsMouseCaptured)
					{
						this.PerformResize(args.GetPosition(this), borderSegment);
					}
				};
			}

			return sizableBorder;
		}

		/// <summary>
		/// Method -> Builds the cursor offset.
		/// </summary>
		private Point GetCursorOffset(Point ptMousePosition, Path borderSegment)
		{
			// For left and top edges the offset is the cursor position itself; for right and
			// bottom edges it is the gap to ActualWidth or ActualHeight. Example: with a 400-wide
			// window and a press on the right edge at X=397, the offset X is 3.
			Point ptCursorOffset = new Point(0.0, 0.0);

			if (borderSegment == this.sizingBorderLeft)
			{
				ptCursorOffset.X = ptMousePosition.X;
			}
			else if (borderSegment == this.sizingBorderTopLeft)
			{
				ptCursorOffset.Y = ptMousePosition.Y;
				ptCursorOffset.X = ptMousePosition.X;
			}
			else if (borderSegment == this.sizingBorderTop)
			{
				ptCursorOffset.Y = ptMousePosition.Y;
			}
			else if (borderSegment == this.sizingBorderTopRight)
			{
				ptCursorOffset.Y = ptMousePosition.Y;
				ptCursorOffset.X = this.ActualWidth - ptMousePosition.X;
			}
			else if (borderSegment == this.sizingBorderRight)
			{
				ptCursorOffset.X = this.ActualWidth - ptMousePosition.X;
			}
			else if (borderSegment == this.sizingBorderBottomRight)
			{
				ptCursorOffset.X = this.ActualWidth - ptMousePosition.X;
				ptCursorOffset.Y = this.ActualHeight - ptMousePosition.Y;
			}
			else if (borderSegment == this.sizingBorderBottom)
			{
				ptCursorOffset.Y = this.ActualHeight - ptMousePosition.Y;
			}
			else if (borderSegment == this.sizingBorderBottomLeft)
			{
				ptCursorOffset.Y = this.ActualHeight - ptMousePosition.Y;
				ptCursorOffset.X = ptMousePosition.X;
			}

			return ptCursorOffset;
		}

		/// <summary>
		/// Method -> Performs interactive resizing.
		/// </summary>
		private void PerformResize(Point ptMousePosition, Path borderSegment)
		{
			// Computes new bounds from the window-relative cursor position and the stored offset,
			// then clamps them to Min/Max sizes and to the title bar size; resize modes other than
			// CanResize and CanResizeWithGrip leave the window unchanged.
			if (this.CustomResizeMode == System.Windows.ResizeMode.CanResize ||
				this.CustomResizeMode == System.Windows.ResizeMode.CanResizeWithGrip)
			{
				double newLeft = this.Left;
				double newWidth = this.ActualWidth;
				double newTop = this.Top;
				double newHeight = this.ActualHeight;
				// Left-side edges move Left by the cursor delta and shrink Width by the same
				// amount. Example: offset X=3 and cursor at X=-7 give delta -10, so Left decreases
				// by 10 and Width grows by 10.
				if (borderSegment == this.sizingBorderLeft)
				{
					newLeft += (ptMousePosition.X - this.ptCursorOffset.X);
					newWidth -= (ptMousePosition.X - this.ptCursorOffset.X);
				}
				else if (borderSegment == this.sizingBorderTopLeft)
				{
					newLeft += (ptMousePosition.X - this.ptCursorOffset.X);
					newWidth -= (ptMousePosition.X - this.ptCursorOffset.X);
					newTop += (ptMousePosition.Y - this.ptCursorOffset.Y);
					newHeight -= (ptMousePosition.Y - this.ptCursorOffset.Y);
				}
				else if (borderSegment == this.sizingBorderTop)
				{
					newTop += (ptMousePosition.Y - this.ptCursorOffset.Y);
					newHeight -= (ptMousePosition.Y - this.ptCursorOffset.Y);
				}
				else if (borderSegment == this.sizingBorderTopRight)
				{
					// Right-side edges set Width directly. Example: offset X=3 and cursor at X=420
					// give Width 423, which keeps the grabbed point 3 units inside the right edge.
					newWidth = ptMousePosition.X + this.ptCursorOffset.X;
					newTop += (ptMousePosition.Y - this.ptCursorOffset.Y);
					newHeight -= (ptMousePosition.Y - this.ptCursorOffset.Y);
				}
				else if (borderSegment == this.sizingBorderRight)
				{
					newWidth = ptMousePosition.X + this.ptCursorOffset.X;
				}
				else if (borderSegment == this.sizingBorderBottomRight)
				{
					newWidth = ptMousePosition.X + this.ptCursorOffset.X;
					newHeight = ptMousePosition.Y + this.ptCursorOffset.Y;
				}
				else if (borderSegment == this.sizingBorderBottom)
				{
					newHeight = ptMousePosition.Y + this.ptCursorOffset.Y;
				}
				else if (borderSegment == this.sizingBorderBottomLeft)
				{
					newLeft += (ptMousePosition.X - this.ptCursorOffset.X);
					newWidth -= (ptMousePosition.X - this.ptCursorOffset.X);
					newHeight = ptMousePosition.Y + this.ptCursorOffset.Y;
				}

				// A negative width or height discards the whole step, so the window keeps its
				// previous bounds.
				if (newWidth >= 0 && newHeight >= 0)
				{
					// Verify min and max sizes.
					if (!Double.IsNaN(this.MinWidth) && newWidth < this.MinWidth)
					{
						// Width and height are clamped to the window's Min/Max values; the NaN
						// checks skip any bound that holds no number.
						newWidth = this.MinWidth;
					}

					if (!Double.IsNaN(this.MaxWidth) && newWidth > this.MaxWidth)
					{
						newWidth = this.MaxWidth;
					}

					if (!Double.IsNaN(this.MinHeight) && newHeight < this.MinHeight)
					{
						newHeight = this.MinHeight;
					}

					if (!Double.IsNaN(this.MaxHeight) && newHeight > this.MaxHeight)
					{
						newHeight = this.MaxHeight;
					}

					// Verify dimension caused by header height and margin.
					FrameworkElement titleBar = (FrameworkElement)this.customFrame.Template.FindName("PART_TitleBar", this.customFrame);

					// When the title bar part exists, its fixed Height and MinWidth set a further
					// floor on the size, padded by the MainGrid margins.
					if (titleBar != null)
					{
						Double windowFrameHeight = 0;
						double widths = 0;

						FrameworkElement mainGrid = (FrameworkElement)this.customFrame.Template.FindName("MainGrid", this.customFrame);

						if (mainGrid != null && !Double.IsNaN(mainGrid.Margin.Top))
						{
							// The vertical padding is twice the MainGrid top margin.
							windowFrameHeight = mainGrid.Margin.Top + mainGrid.Margin.Top;
						}

						if (mainGrid != null)
						{
							// Also add your extra margin sizes if not 0.
							if (!Double.IsNaN(mainGrid.Margin.Left) && !Double.IsNaN(mainGrid.Margin.Right))
							{
								widths = mainGrid.Margin.Left + mainGrid.Margin.Right;
							}
						}

						// The floor applies only when the title bar has an explicit Height,
						// because an unset Height is NaN.
						if (!Double.IsNaN(titleBar.Height) && newHeight < titleBar.Height)
						{
							newHeight = titleBar.Height + windowFrameHeight;
						}

						if (!Double.IsNaN(titleBar.MinWidth) && newWidth < titleBar.MinWidth)
						{
							newWidth = titleBar.MinWidth + widths;
						}
					}

					// Resize window.
					this.SizeToContent = System.Windows.SizeToContent.Manual;
					// SizeToContent is set to Manual just above so that these explicit Width and
					// Height values decide the size instead of content sizing.
					this.Left = newLeft;
					this.Width = newWidth;
					this.Top = newTop;
					this.Height = newHeight;
				}
			}
		}

		/// <summary>
		/// Window size calculation.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			// In the Normal state the window asks for exactly what the custom frame wants at the
			// offered size; otherwise the base measurement is used.
			if (this.customFrame != null && this.WindowState == WindowState.Normal)
			{
				this.customFrame.Measure(availableSize);
				return this.customFrame.DesiredSize;
			}

			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Command handler -> Check if the minimize window command can executed.
		/// </summary>
		private void OnCanExecuteMinimizeWindow(Object sender, CanExecuteRoutedEventArgs e)
		{
			// Minimizing is allowed in every resize mode except NoResize.
			if (this.CustomResizeMode == System.Windows.ResizeMode.CanResize ||
				this.CustomResizeMode == System.Windows.ResizeMode.CanResizeWithGrip ||
				this.CustomResizeMode == System.Windows.ResizeMode.CanMinimize)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}

		/// <summary>
		/// Command handler -> Minimize the window.
		/// </summary>
		private void OnExecutedMinimizeWindow(Object sender, ExecutedRoutedEventArgs args)
		{
			this.WindowState = System.Windows.WindowState.Minimized;
		}

		/// <summary>
		/// Command handler -> Check if the maximize window command can be executed.
		/// </summary>
		private void OnCanExecuteMaximizeWindow(Object sender, CanExecuteRoutedEventArgs e)
		{
			// Maximizing is allowed only in the two resizable modes.
			if (this.CustomResizeMode == System.Windows.ResizeMode.CanResize ||
				this.CustomResizeMode == System.Windows.ResizeMode.CanResizeWithGrip)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}

		/// <summary>
		/// Command handler -> Maximizes the window.
		/// </summary>
		private void OnExecutedMaximizeWindow(Object sender, ExecutedRoutedEventArgs args)
		{
			// On restore, the background rectangle gets a 2-unit margin and the button gets the
			// maximize style, which the other branch reverses when maximizing.
			if (this.WindowState == System.Windows.WindowState.Maximized)
			{
				// Change the background rectangle margin if it was maximized.
				FrameworkElement customFrameBackgroundRectangle = (FrameworkElement)this.customFrame.Template.FindName("BackgroundRectangle", this.customFrame);
				if (customFrameBackgroundRectangle != null)
				{
					customFrameBackgroundRectangle.Margin = new Thickness(2);
				}

				this.WindowState = System.Windows.WindowState.Normal;

				// Change the maximize button style.
				if (args.OriginalSource is Button)
				{
					((Button)args.OriginalSource).Style = this.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Windows.CustomWindow.MaximizeButton") as Style; 
				}
			}
			else
			{
				// Reset the margins of the background rectangle before maximizing.
				FrameworkElement customFrameBackgroundRectangle = (FrameworkElement)this.customFrame.Template.FindName("BackgroundRectangle", this.customFrame);
				if (customFrameBackgroundRectangle != null)
				{
					customFrameBackgroundRectangle.Margin = new Thickness(0);
				}

				// When maximized, the rectangle margin is 0 and the pressed button gets the
				// restore style.
				this.WindowState = System.Windows.WindowState.Maximized;

				// Change the maximize button style.
				if (args.OriginalSource is Button)
				{
					((Button)args.OriginalSource).Style = this.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Windows.CustomWindow.RestoreButton") as Style; 
				}
			}

			// The frame is refreshed only when the new state is Normal, because
			// UpdateFrameSettings checks the window state.
			this.UpdateFrameSettings();
		}

		/// <summary>
		/// Command handler -> Checks if the tool menu command can be executed.
		/// </summary>
		private void OnCanExecuteShowToolMenu(Object sender, CanExecuteRoutedEventArgs e)
		{
			// Enables the command exactly when a tool menu is assigned.
			if (this.ToolMenu != null)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}

		/// <summary>
		/// Command handler -> Shows the tool menu.
		/// </summary>
		private void OnExecutedShowToolMenu(Object sender, ExecutedRoutedEventArgs args)
		{
			if (this.ToolMenu != null)
			{
				Window containingWindow = null;

				// Try getting the parent window either
				if (args.OriginalSource is Button)
				{
					CustomMagneticWindow.log.Debug("Tool Menu is called by pressing the menu button.");

					// From the button.
					DependencyObject elementTraversal = (DependencyObject)args.OriginalSource;

					// When the command comes from the menu button, the visual tree is walked
					// upward from that button to the Window that contains it.
					while (!(elementTraversal is Window))
					{
						elementTraversal = VisualTreeHelper.GetParent(elementTraversal);
					}

					containingWindow = elementTraversal as Window;
				}
				else if (args.OriginalSource is Window)
				{
					CustomMagneticWindow.log.Debug("Tool Menu is called by the access key.");

					// Or directly from the window.
					containingWindow = (Window)args.OriginalSource;
				}

				// Show the the tool menu.
				if (containingWindow != null)
				{
					CustomMagneticWindow.log.Debug("Show the Tool Menu.");

					// Set place holder.
					containingWindow.ContextMenu = this.ToolMenu;
					// The menu is attached to the window as its ContextMenu only while it is open,
					// and it opens 5 units right and 20 units down relative to the window's
					// top-left corner.
					containingWindow.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
					containingWindow.ContextMenu.PlacementTarget = containingWindow;
					containingWindow.ContextMenu.VerticalOffset = 20.0;
					containingWindow.ContextMenu.HorizontalOffset = 5.0;
					// Open the tool menu.
					containingWindow.ContextMenu.IsOpen = true;

					// Subscribe to Closed event.
					containingWindow.ContextMenu.Closed += this.ContextMenu_Closed;
				}
			}
		}

		/// <summary>
		/// Event listener -> ContextMenu was closed.
		/// </summary>
		private void ContextMenu_Closed(Object sender, RoutedEventArgs e)
		{
			// Clears the window's temporary ContextMenu and unsubscribes this handler, so each
			// opening adds exactly one Closed handler and removes it again.
			ContextMenu contextMenu = sender as ContextMenu;

			Window containingWindow = contextMenu.PlacementTarget as Window;
			containingWindow.ContextMenu = null;

			// Unsubscribe from Closed event.
			contextMenu.Closed -= this.ContextMenu_Closed;
		}

		/// <summary>
		/// Command handler -> Closes the window.
		/// </summary>
		private void OnExecutedCloseWindow(Object sender, ExecutedRoutedEventArgs args)
		{
			this.Close();
		}
		
		/// <summary>
		/// Method -> Export a window message procedure.
		/// </summary>
		private static IntPtr WindowProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
		{
			// Only one message is acted on and passed to WmGetMinMaxInfo; every other message is
			// left unhandled for normal processing.
			switch (msg)
			{
				case 0x0024:
					CustomMagneticWindow.WmGetMinMaxInfo(hwnd, lParam);
					// Marking the message handled stops default processing after the maximize
					// limits have been written.
					handled = true;
					break;
			}
			// Zero is returned for every message, whether it was handled or not.
			return (IntPtr)0;
		}

		/// <summary>
		/// Method -> Native method for monitor size calculation.
		/// </summary>
		[DllImport("User32")]
		internal static extern IntPtr MonitorFromWindow(IntPtr handle, Int32 flags);

		/// <summary>
		/// Method -> Monitor size calculation.
		/// </summary>
		private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
		{
			// Reads the native min/max info from lParam, fills in the maximize position and size
			// from the nearest monitor's work area, and writes the structure back.
			NativeUtils.MINMAXINFO mmi = (NativeUtils.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(NativeUtils.MINMAXINFO));

			const Int32 MONITOR_DEFAULTTONEAREST = 2;
			// The nearest-monitor flag makes the lookup pick a monitor even when the window lies
			// off every screen; the zero check skips the change if none is returned.
			IntPtr monitor = CustomMagneticWindow.MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);

			if (monitor != IntPtr.Zero)
			{
				NativeUtils.MONITORINFO monitorInfo = new NativeUtils.MONITORINFO();
				monitorInfo.size = Marshal.SizeOf(monitorInfo);

				NativeUtils.MonitorUtils.GetMonitorInfo(monitor, ref monitorInfo);

				NativeUtils.RECT rcWorkArea = monitorInfo.work;
				NativeUtils.RECT rcMonitorArea = monitorInfo.monitor;

				// The maximize position is the work area's offset from the monitor's origin, and
				// the maximize size is the work area's size. Example: a 1920x1080 monitor whose
				// work area starts at top 40 gives a position y of 40 and a height of 1040.
				mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.left - rcMonitorArea.left);
				mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.top - rcMonitorArea.top);
				mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left);
				mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top);
			}

			// The changed structure is copied back into the caller's lParam memory, which is how
			// the new limits reach the window.
			Marshal.StructureToPtr(mmi, lParam, true);
		}
		#endregion

		#endregion
	}
}
