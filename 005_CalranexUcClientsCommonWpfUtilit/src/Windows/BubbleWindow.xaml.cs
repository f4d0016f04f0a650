/*
 * Shows a control in a bubble-shaped window placed just below a target element, and keeps it there
 * while the element or its parent window moves or resizes. The constructor places the control in
 * the grid, positions the window and hooks events on the element and its parent. The parent
 * becomes the Owner; closing the parent closes the bubble and hiding the parent hides it. Closing
 * is two-phase: the first Close is cancelled while handlers are removed and WindowClosingAnimation
 * starts, then its Completed handler sets a flag and closes for real. Tab and Shift+Tab on the
 * element move focus into the bubble and back out.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using log4net;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for BubbleWindow.xaml
    /// </summary>
    public partial class BubbleWindow : Window
    {
        /// <summary>
        /// Fraction of the bubble's width placed to the left of the target's horizontal center. The
        /// right-to-left value is used when FlowDirection is RightToLeft.
        /// </summary>
        private const double BUBBLE_POSITION_RATIO = 0.842;
        private const double BUBBLE_POSITION_RATIO_RIGHT_TO_LEFT = 0.265;
        private static readonly ILog log = LogManager.GetLogger(typeof(BubbleWindow));

        /// <summary>
        /// When false, moves and resizes of the target or the parent leave the bubble in place; a
        /// size change of the bubble itself still repositions it.
        /// </summary>
        private bool followWindow = true;
        private Window parentWindow;
        private FrameworkElement frameworkElement;
        private Control containedControl;
        /// <summary>
        /// Set only by the closing animation's Completed handler; until then every close request is
        /// cancelled so the animation can play.
        /// </summary>
        private bool closeStoryBoardCompleted;

        private double positionRatio;
        /// <summary>
        /// True when the target element last got focus from inside this bubble; it decides whether
        /// Tab leaves the target or enters the bubble.
        /// </summary>
        private bool focusFromBubble;
        public bool FollowWindow
        {
            get { return followWindow; }
            set { followWindow = value; }
        }
        


        public BubbleWindow(FrameworkElement frameworkElement, Control control)
        {
            InitializeComponent();

            if (FlowDirection == FlowDirection.RightToLeft)
            {
                positionRatio = BUBBLE_POSITION_RATIO_RIGHT_TO_LEFT;
            }
            else
            {
                positionRatio = BUBBLE_POSITION_RATIO;
            }

            this.containedControl = control;
            this.frameworkElement = frameworkElement;

            // Row 1, column 0 of mainGrid is the slot for the hosted control; the Contains check
            // avoids adding it twice.
            Grid.SetRow(control, 1);
            Grid.SetColumn(control, 0);

            if (!mainGrid.Children.Contains(control))
            {
                mainGrid.Children.Add(control);
            }

            // Runs before the window has been laid out, so Bubble.ActualWidth may still be zero
            // here; BubbleNotificationWindow_SizeChanged repositions once layout has run.
            UpdateBubbleLocation();
            AttachEventHandlers();
        }

        /// <summary>
        /// Puts the window's top at the target's bottom edge and sets Left to the target's center
        /// minus positionRatio of the bubble width. PointToScreen values are divided by
        /// PresenterHelper.ScreenDpiScale before they are mixed with element sizes. Example at
        /// scale 1: a target at (400, 100) sized 200x30 with a 300-wide bubble and ratio 0.842
        /// gives Top 130 and Left 400 + 100 - 252.6 = 247.4.
        /// </summary>
        private void UpdateBubbleLocation()
        {
            if (frameworkElement != null)
            {
                try
                {
                    log.Debug("Updating location of Bubble Window");
                    Point topLeftPoint = frameworkElement.TranslatePoint(new Point(0, 0), frameworkElement);

                    Point left = frameworkElement.PointToScreen(topLeftPoint);

                    Top = left.Y / PresenterHelper.ScreenDpiScale + frameworkElement.ActualHeight;
                    Left = (left.X / PresenterHelper.ScreenDpiScale + (frameworkElement.ActualWidth / 2.0)) - (Bubble.ActualWidth * positionRatio);
                }
                catch (InvalidOperationException)
                {
                    // PointToScreen throws this when the element is no longer connected to a
                    // presentation source; the bubble then keeps its last position.
                    log.Info("Cannot update position of Bubble Window.  Placement target may be closing.");
                }
            }
        }

        private void AttachEventHandlers()
        {
            // The parent is resolved from the target element; without one, the bubble does not
            // follow, hide or close with any window.
            parentWindow = Window.GetWindow(frameworkElement);

            if (frameworkElement != null)
            {
                frameworkElement.SizeChanged += new SizeChangedEventHandler(fwkElement_SizeChanged);
                frameworkElement.PreviewGotKeyboardFocus += new KeyboardFocusChangedEventHandler(fwkElement_PreviewGotKeyboardFocus);
                frameworkElement.KeyDown += new KeyEventHandler(frameworkElement_KeyDown);
            }

            if (parentWindow != null)
            {
                parentWindow.LocationChanged += new EventHandler(parentWindow_LocationChanged);
                parentWindow.SizeChanged += new SizeChangedEventHandler(parentWindow_SizeChanged);
                parentWindow.Closing += new System.ComponentModel.CancelEventHandler(parentWindow_Closing);
                parentWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(parentWindow_IsVisibleChanged);

                this.Owner = parentWindow; //this only changes zorder, not the modal state
            }
        }

        /// <summary>
        /// Detaches exactly the handlers that AttachEventHandlers added. It runs at the first
        /// Closing, so parent events no longer move or close a bubble that is already animating
        /// out.
        /// </summary>
        private void RemoveEventHandlers()
        {
            if (frameworkElement != null)
            {
                frameworkElement.SizeChanged -= new SizeChangedEventHandler(fwkElement_SizeChanged);
                frameworkElement.PreviewGotKeyboardFocus -= new KeyboardFocusChangedEventHandler(fwkElement_PreviewGotKeyboardFocus);
                frameworkElement.KeyDown -= new KeyEventHandler(frameworkElement_KeyDown);
            }

            if (parentWindow != null)
            {
                parentWindow.LocationChanged -= new EventHandler(parentWindow_LocationChanged);
                parentWindow.SizeChanged -= new SizeChangedEventHandler(parentWindow_SizeChanged);
                parentWindow.Closing -= new System.ComponentModel.CancelEventHandler(parentWindow_Closing);
                parentWindow.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(parentWindow_IsVisibleChanged);
            }
        }

        /// <summary>
        /// Takes over Tab and Shift+Tab on the target. If focus just came from the bubble, it moves
        /// to the next or previous element; otherwise focus goes into the bubble. Other modifier
        /// combinations pass through untouched.
        /// </summary>
        void frameworkElement_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Tab)
            {
                e.Handled = true;

                if (focusFromBubble)
                {
                    frameworkElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    focusFromBubble = false;
                }
                else
                {
                        Keyboard.Focus(this);
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Tab)
            {
                e.Handled = true;

                if (focusFromBubble)
                {
                    frameworkElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    focusFromBubble = false;
                }
                else
                {
                        Keyboard.Focus(this);
                }
            }
        }

        /// <summary>
        /// Records whether the previous focus owner was inside this bubble window, for use by
        /// frameworkElement_KeyDown.
        /// </summary>
        void fwkElement_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.OldFocus is DependencyObject && this == Window.GetWindow((DependencyObject)e.OldFocus))
            {
                focusFromBubble = true;
            }
            else
            {
                focusFromBubble = false;
            }
        }

        /// <summary>
        /// Focus that arrives at the close button straight from the parent window is redirected to
        /// the hosted control instead.
        /// </summary>
        void CloseButton_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.OldFocus is DependencyObject && parentWindow == Window.GetWindow((DependencyObject)e.OldFocus))
            {
                e.Handled = true;
                Keyboard.Focus(containedControl);
            }
        }
        /// <summary>
        /// Focus that lands on the window itself moves on to the next focusable element, unless the
        /// close button already holds it.
        /// </summary>
        void BubbleNotificationWindow_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!CloseButton.IsKeyboardFocused)
            {
                BubbleNotificationWindow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Leaving the close button sends keyboard focus back to the parent window.
        /// </summary>
        void CloseButton_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Keyboard.Focus(parentWindow);
        }

        void CloseButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                Close();
                e.Handled = true;
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing the parent closes the bubble, which starts the closing animation rather than
        /// closing at once.
        /// </summary>
        private void parentWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Close();
        }

        private void parentWindow_LocationChanged(object sender, EventArgs e)
        {
            if (followWindow)
            {
                UpdateBubbleLocation();
            }
        }

        private void fwkElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (followWindow)
            {
                UpdateBubbleLocation();
            }
        }

        private void parentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (followWindow)
            {
                UpdateBubbleLocation();
            }
        }

        private void BubbleNotificationWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //adjust size of bubble to window size - this will only touch the x aspect of the bubble
            //the y aspect is set through the maintain code to the size of the window
            if (this.ActualWidth > Bubble.ActualWidth)
            {
                Bubble.Width = this.ActualWidth;
            }

            // Repositions regardless of FollowWindow, because a change of the bubble's width
            // changes the computed Left.
            UpdateBubbleLocation();
        }

        /// <summary>
        /// Mirrors the parent's visibility; a Collapsed or Hidden parent hides the bubble.
        /// </summary>
        private void parentWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (parentWindow.Visibility == Visibility.Collapsed || parentWindow.Visibility == Visibility.Hidden)
            {
                this.Visibility = Visibility.Hidden;
            }
            else if (parentWindow.Visibility == Visibility.Visible)
            {
                this.Visibility = Visibility.Visible;
            }
        }

        private void WindowClosingAnimation_Completed(object sender, EventArgs e)
        {
            closeStoryBoardCompleted = true;

            // Detaches the hosted control from mainGrid before the final Close, taking it out of
            // this window's tree.
            if (mainGrid.Children.Contains(containedControl))
            {
                mainGrid.Children.Remove(containedControl);
            }

            Close();
        }

        /// <summary>
        /// On the first close, cancels it, detaches the handlers and starts the storyboard. After
        /// WindowClosingAnimation_Completed sets the flag and calls Close again, the close goes
        /// through.
        /// </summary>
        private void BubbleNotificationWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!closeStoryBoardCompleted)
            {
                RemoveEventHandlers();
                e.Cancel = true;
                Storyboard closingAnimation = TryFindResource("WindowClosingAnimation") as Storyboard;
                closingAnimation.Begin();
            }
        }
    }
}
