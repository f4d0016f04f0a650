using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects;
using System.Reflection;
using log4net;
using System.Windows;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.LayoutMethods
{
    /// <summary>
    /// Notification layout method in which
    /// notifications are displayed one on top of
    /// the other on the bottom right side of the screen.
    /// </summary>
    public class StackingNotificationLayoutMethod : INotificationLayoutMethod
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Define the space between the notification window
        /// and the sides of the screen.
        /// </summary>
        protected int windowSpacing;

        /// <summary>
        /// Defines whether or not to show the notifications
        /// in a reversed order.
        /// </summary>
        protected bool reverse;

        /// <summary>
        /// Reusable storyboard to move notifications.
        /// </summary>
        private Storyboard sb;

        /// <summary>
        /// Negative values are ignored and the previous spacing is kept. The default is 0.
        /// </summary>
        public int WindowSpacing
        {
            get { return this.windowSpacing; }
            set
            {
                if (value >= 0)
                {
                    this.windowSpacing = value;
                }
            }
        }

        public bool Reverse
        {
            get { return this.reverse; }
            set { this.reverse = value; }
        }

        public StackingNotificationLayoutMethod(bool reverse) : this()
        {
            this.reverse = reverse;
        }

        /// <summary>
        /// The shared storyboard is built here but not used by Layout, which builds a storyboard
        /// for each effect.
        /// </summary>
        public StackingNotificationLayoutMethod()
        {
            // reusable storyboard stuffs
            DoubleAnimation slideToTopAnimation = new DoubleAnimation();
            DoubleAnimation slideToLeftAnimation = new DoubleAnimation();
            this.sb = new Storyboard();
            this.sb.Children.Add(slideToTopAnimation);
            this.sb.Children.Add(slideToLeftAnimation);
        }

        /// <summary>
        /// Sets the position of windows in notifications.
        /// </summary>
        public void Layout(List<Window> notifications)
        {
            this.Layout(notifications, null);
        }

        public virtual void Layout(List<Window> notifications, INotificationEffect layoutEffect)
        {
            this.Layout(notifications, layoutEffect, null, null);
        }

        /// <summary>
        /// Stacks windows upward from the bottom of the work area in list order, and starts a new
        /// column to the left when a window would go above the top. The list is reversed in place
        /// and then restored, so callers must not change it during the call. A new notification is
        /// shown off the bottom edge of the screen first, so a moving effect can slide it into
        /// place.
        /// </summary>
        public virtual void Layout(List<Window> notifications, INotificationEffect layoutEffect, Window newNotification, INotificationEffect newNotificationLayoutEffect)
        {
            double height, left, shift, columnOffset;
            Rect workingArea = SystemParameters.WorkArea;
            height = workingArea.Bottom;
            left = 0;
            shift = 0;
            columnOffset = 0;

            // if there is a new notification
            //  -- position and Show it, then immediately apply layout to push it, perform animation, etc.
            if (newNotification != null)
            {
                // position the new window offscreen below the bottom when running layout effects
                // then move it to the top like everything else
                newNotification.Top = SystemParameters.PrimaryScreenHeight;

                // consistent positioning for the initial animation of a new window
                newNotification.Left = SystemParameters.PrimaryScreenWidth - (newNotification.Width + this.windowSpacing);

                // making sure the new notification does not take the focus when it shows on the screen
                newNotification.ShowActivated = false;
                log.Info("Showing the Window " + newNotification.Name);
                newNotification.Show();
            }

            if (this.reverse)
            {
                notifications.Reverse();
            }

            // loop through notifications
            //  -- first loop goes through the notification list and re-render positions for each of them
            //  -- also takes an opportunity to run any WindowLayout effects that were passed it
            //  -- check if height is offscreen, to be put into a new column
            foreach (Window notification in notifications)
            {
                height -= (notification.Height + this.windowSpacing);
                // Left is taken from the right edge of the screen, moved by the offset of the current column.
                left = SystemParameters.PrimaryScreenWidth - (notification.Width + this.windowSpacing) - columnOffset;

                // -- if we need to start a column, go back up to the top of the screen
                // -- then shift the window to the left
                if (height < SystemParameters.WorkArea.Top)
                {
                    // -- wrap back to the same distance from the bottom based on this window's height
                    height = SystemParameters.WorkArea.Bottom - (notification.Height + this.windowSpacing);
                    // Moves left by the widest window in the previous column plus the spacing. For
                    // example, with 300-wide windows and spacing 10, the second column starts 310
                    // further left than the previous column.
                    columnOffset += (shift + this.windowSpacing);
                    left -= (shift + this.windowSpacing);
                    shift = notification.Width;
                }

                if (newNotification != null && notification.Equals(newNotification))
                {
                    LayoutNotification(notification, newNotificationLayoutEffect, height, left);
                }
                else
                {
                    LayoutNotification(notification, layoutEffect, height, left);
                }

                // store longest width for the next time we shift
                if (notification.Width > shift)
                {
                    shift = notification.Width;
                }
            }

            if (this.reverse)
            {
                notifications.Reverse();
            }
        }

        /// <summary>
        /// A moving effect is given the target position to animate to. Any other effect needs the
        /// window placed first, so it runs at the final position.
        /// </summary>
        private static void LayoutNotification(Window notification, INotificationEffect layoutEffect, double top, double left)
        {
            if (layoutEffect != null)
            {
                if (typeof(INotificationMovingEffect).IsAssignableFrom(layoutEffect.GetType()))
                {
                    log.Debug("detected moving affect setting to " + top + " " + left);
                    INotificationMovingEffect movingEffect = (INotificationMovingEffect)layoutEffect;
                    movingEffect.Top = top;
                    movingEffect.Left = left;
                }
                else
                {
                    // set top and left prior to the effect which does not move the notification
                    notification.Top = top;
                    notification.Left = left;
                }

                Storyboard storyboard = layoutEffect.GetStoryboard(notification);

                // clean up layout effect when it's done
                storyboard.Completed += (s, e) =>
                {
                    log.Debug("Layout Storyboard Completed event on notification");

                    // remove the effect
                    // http://stackoverflow.com/questions/2491037/what-is-the-correct-way-to-remove-all-state-transitions-on-a-wpf-control
                    storyboard.Stop(notification);

                    // Setting back to expected top/left
                    notification.Top = top;
                    notification.Left = left;
                };

                // Begins as controllable; this is required so the Stop call in the Completed
                // handler can remove the animation.
                storyboard.Begin(notification, true);
            }
            else
            {
                notification.Top = top;
                notification.Left = left;
            }
        }
    }
}
