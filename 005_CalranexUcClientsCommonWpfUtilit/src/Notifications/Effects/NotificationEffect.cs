/*
 * Base for notification effects: holds the Duration they all use, one second unless a subclass
 * sets another, and leaves building the Storyboard to subclasses.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    /// <summary>
    /// Storyboard effect on a Notification.
    /// </summary>
    public abstract class NotificationEffect : INotificationEffect
    {
        /// <summary>
        /// Duration value.
        /// </summary>
        protected Duration duration = new Duration(System.TimeSpan.FromSeconds(1));

        public Duration Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        protected NotificationEffect() { }
        protected NotificationEffect(Duration duration) { this.duration = duration; }

        public abstract Storyboard GetStoryboard(Window notification);
    }
}
