using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects;
using Calranex.Uc.Clients.Common.WpfUtilities.Notifications.LayoutMethods;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications
{
    /// <summary>
    /// Manages a notifications windows displayed in a NotificationManager
    /// </summary>
    public class NotificationManager
    {
        /// <summary>
        /// Logger class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Windows currently laid out on screen, in display order. Membership here is what makes a
        /// window "managed"; removal relayouts the rest.
        /// </summary>
        private List<Window> notifications = new List<Window>();

        /// <summary>
        /// stores expiring notification windows, and the storyboards that accompany them
        /// </summary>
        private Dictionary<Window, Storyboard> expiringNotifications = new Dictionary<Window, Storyboard>();

        /// <summary>
        /// Never null: the setter ignores null and the constructor assigns a stacking layout.
        /// </summary>
        private INotificationLayoutMethod layoutMethod;

        /// <summary>
        /// The three effects stay null unless advanced graphics are enabled, so every use must
        /// tolerate null.
        /// </summary>
        private INotificationEffect layoutEffect;
        private INotificationEffect newNotificationLayoutEffect;
        private INotificationEffect expiredEffect;

        private static readonly object singletonLock = new object();
        private static readonly object accessLock = new object();

        /// <summary>
        /// Shared across all notifications, not per window; ExpireNotification and
        /// RemoveNotification set it back to true.
        /// </summary>
        private bool AllowMouseInterups = true;

        /// <summary>
        /// Gets or sets the layout method.
        /// </summary>
        /// <value>The layout method.</value>
        public INotificationLayoutMethod LayoutMethod
        {
            get { return layoutMethod; }
            set
            {
                if (value != null)
                {
                    layoutMethod = value;
                }
            }
        }

        /// <summary>
        /// Gets the size of the notification queue.
        /// </summary>
        /// <value>The size of the notification queue.</value>
        public int NotificationQueueSize
        {
            get { return notifications.Count; }
        }

        /// <summary>
        /// Gets or sets the layout effect.
        /// </summary>
        /// <value>The layout effect.</value>
        public INotificationEffect LayoutEffect
        {
            get { return layoutEffect; }
            set { layoutEffect = value; }
        }

        /// <summary>
        /// Gets or sets the new notification layout effect.
        /// </summary>
        /// <value>The new notification layout effect.</value>
        public INotificationEffect NewNotificationLayoutEffect
        {
            get { return newNotificationLayoutEffect; }
            set { newNotificationLayoutEffect = value; }
        }

        /// <summary>
        /// Gets or sets the expired effect.
        /// </summary>
        /// <value>The expired effect.</value>
        public INotificationEffect ExpiredEffect
        {
            get { return expiredEffect; }
            set { expiredEffect = value; }
        }

        private static NotificationManager singleton;
        public static NotificationManager Instance
        {
            get
            {
                // Lock makes lazy creation single-instance even if first touched from two threads.
                lock (singletonLock)
                {
                    if (singleton == null)
                    {
                        singleton = new NotificationManager();
                    }
                    return singleton;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationManager"/> class.
        /// </summary>
        private NotificationManager()
        {
            layoutMethod = new StackingNotificationLayoutMethod(true);
            // Without advanced graphics no effects are set, so windows move without animation and
            // expiry removes them at once.
            if (GraphicsHelper.Instance.EnableAdvancedGraphics)
            {
                layoutEffect = new SlidingNotificationMovingEffect();
                // TimeSpan(30) is 30 ticks, 3 microseconds, so this entry animation is effectively
                // instant.
                newNotificationLayoutEffect = new ComboNotificationMovingEffect(new SlidingNotificationMovingEffect(new Duration(new TimeSpan(30))), new FadeInNotificationEffect(new Duration(new TimeSpan(30))));

                expiredEffect = new FadeOutNotificationEffect();
            }
        }

        /// <summary>
        /// Returns if a specific notification window is already managed by the NotificationManager
        /// </summary>
        /// <param name="notification"></param>
        /// <returns></returns>
        public bool IsNotificationManaged(Window notification)
        {
            // Reads the list without accessLock.
            return notifications.Contains(notification);
        }

        /// <summary>
        /// Adds the notification window.
        /// </summary>
        /// <param name="newNotification"></param>
        public void AddNotification(Window newNotification)
        {
            // A zero time to live means the window never expires on its own.
            AddNotification(newNotification, TimeSpan.FromSeconds(0));
        }

        /// <summary>
        /// Adds the a windoe to the notification queue and displaye it.
        /// </summary>
        /// <param name="newNotification">The new window to display.</param>
        /// <param name="timeToLive">Time to live.</param>
        public void AddNotification(Window newNotification, TimeSpan timeToLive)
        {
            lock (accessLock)
            {
                // Adding the same window twice is ignored and only logged.
                if (!notifications.Contains(newNotification))
                {
                    log.Debug("Adding a new notification to the NotificationManager with name: " + newNotification.Name);

                    // A blank name is rejected because storyboards target the window by name.
                    if (newNotification.Name == null || newNotification.Name.Trim().Length == 0)
                    {
                        throw new ArgumentException("Notification windows must have a name to enable storyboard usage");
                    }

                    newNotification.ShowActivated = false;
                    newNotification.WindowStyle = WindowStyle.None;
                    // Transparency must be set before the window is first shown, so the caller
                    // must add windows that are not yet open.
                    newNotification.AllowsTransparency = (bool)Application.Current.FindResource("Calranex.Uc.Clients.Common.Config.Transparency");
                    newNotification.Topmost = true;

                    // Added before Layout so the new window takes its slot and gets the entry
                    // effect.
                    notifications.Add(newNotification);

                    layoutMethod.Layout(notifications, layoutEffect, newNotification, newNotificationLayoutEffect);

                    // Closing the window by any means unregisters it and relayouts the rest.
                    newNotification.Closed += (sender, e) =>
                    {
                        log.Debug("Closed event on notification");
                        RemoveNotification(newNotification);
                        return;
                    };
                    // Windows with a positive time to live expire on a timer that pauses while the
                    // mouse is over them.
                    if (timeToLive.TotalMilliseconds > 0)
                    {
                        DispatcherTimer timeToLiveTimer = new DispatcherTimer();
                        timeToLiveTimer.Tick += (sender, e) =>
                        {
                            log.Debug("TTL tick event on notification");
                            ((DispatcherTimer)sender).Stop();
                            ExpireNotification(newNotification);
                            return;
                        };
                        timeToLiveTimer.Interval = timeToLive;
                        timeToLiveTimer.Start();
                        newNotification.MouseEnter += (sender, e) =>
                        {
                            if (AllowMouseInterups == true)
                            {
                                log.Debug("PreviewMouseEnter on notification with time to live");
                                log.Debug("stopping timer");
                                // Hovering also rolls back an expiry animation already running, so
                                // the window stays.
                                timeToLiveTimer.Stop();
                                CancelExpiry(newNotification);
                            }
                            return;
                        };
                        newNotification.MouseLeave += (sender, e) =>
                        {
                            if (AllowMouseInterups == true)
                            {
                                log.Debug("PreviewMouseLeave on notification with time to live");
                                log.Debug("restarting timer");
                                timeToLiveTimer.Start();
                            }
                            return;
                        };
                    }
                    else
                    {
                        newNotification.PreviewMouseDown += ((sender, e) =>
                        {
                            if (AllowMouseInterups == true)
                            {
                                log.Debug("PreviewMouseDown on notification without time to live");
                            }
                            return;
                        });
                    }
                }
                else
                {
                    log.Debug("Attempted to add a notification to the NotificationManager with name: " + newNotification.Name);
                }
            }
        }

        /// <summary>
        /// Cancels the expiry.
        /// </summary>
        /// <param name="notification">The notification.</param>
        /// <returns></returns>
        public bool CancelExpiry(Window notification)
        {
            log.Debug("canceling expiry");
            Storyboard expiryStoryboard;
            if (expiringNotifications.TryGetValue(notification, out expiryStoryboard))
            {
                log.Debug("canceling expiry for real");
                // Seeking to the start before stopping restores the window's faded state rather
                // than leaving it part-animated.
                expiryStoryboard.Seek(notification, TimeSpan.FromSeconds(0), TimeSeekOrigin.BeginTime);
                expiryStoryboard.Stop(notification);
                expiringNotifications.Remove(notification);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Immediately expires a notification on the NotificationManager
        /// </summary>
        /// <param name="notification">The notification to be expired</param>
        public void ExpireNotification(Window notification)
        {
            ExpireNotification(notification, true);
        }

        /// <summary>
        /// Immediately expires a notification on the NotificationManager
        /// </summary>
        /// <param name="notification">The notification to be expired</param>
        /// <param name="allowMouseInterupt">whether to allow the expire animation to be interupted by the mouse pointer</param>
        public void ExpireNotification(Window notification, bool allowMouseInterupt)
        {
            // While this expiry runs, hover handlers honour the flag; it is reset to true when the
            // expiry finishes.
            AllowMouseInterups = allowMouseInterupt;

            log.Debug("expiring");
            if (expiredEffect != null)
            {
                log.Debug("expiring for real");
                Storyboard expireStoryboard = expiredEffect.GetStoryboard(notification);
                Timeline.SetDesiredFrameRate(expireStoryboard, 24);

                // Re-expiring replaces the stored storyboard so CancelExpiry stops the latest one.
                if (expiringNotifications.ContainsKey(notification))
                {
                    expiringNotifications.Remove(notification);
                }

                if (notification != null)
                {
                    expiringNotifications.Add(notification, expireStoryboard);
                }

                // Removal waits for the animation; a hover cancel removes the entry so the window
                // survives unless Completed still fires.
                expireStoryboard.Completed += (s, e) =>
                {
                    log.Debug("Expiry Storyboard Completed event on notification");
                    AllowMouseInterups = true;
                    expiringNotifications.Remove(notification);
                    RemoveNotification(notification);
                    return;
                };
                // True makes the storyboard controllable, which Seek and Stop in CancelExpiry
                // need.
                expireStoryboard.Begin(notification, true);
            }
            else
            {
                log.Debug("no expiring effect so removing directly");
                RemoveNotification(notification);
            }

            // reset to allow once no expiry animation is running
            if (expiredEffect == null)
            {
                AllowMouseInterups = true;
            }
        }

        /// <summary>
        /// Removes a notification from the NotificationManager
        /// </summary>
        /// <param name="notification">The notification to remove</param>
        /// <returns></returns>
        public bool RemoveNotification(Window notification)
        {
            log.Debug("removing");
            if (notifications.Contains(notification))
            {
                log.Debug("removing for real");
                // Cancel first so a running fade does not keep animating a closed window.
                CancelExpiry(notification);
                notifications.Remove(notification);

                // Relayout before Close so remaining windows slide into the freed space.
                layoutMethod.Layout(notifications, layoutEffect);

                try
                {
                    // Close raises Closed, which calls back here; the window is already out of the
                    // list, so that call returns false.
                    notification.Close();
                }
                catch (InvalidOperationException)
                {
                    // notification is not opened.
                }

                AllowMouseInterups = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only when an incoming-call window for this exact conversation is on screen.
        /// </summary>
        public bool HasNotificationWindow(Conversation c)
        {
            foreach (var w in notifications)
            {
                var incWindow = w as IncomingCallWindow;
                if (incWindow != null && incWindow.IncomingCallControl.Conversation == c)
                {
                    return true;
                }
            }

            return false;
        }

    }
}
