/*
 * Adds a target position, Top and Left, to the base notification effect so moving subclasses can
 * animate a window there. The combination effects and the stacking layout overwrite this position
 * through INotificationMovingEffect before asking for a storyboard.
 */
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    /// <summary>
    /// Storyboard effect that also have a position.
    /// </summary>
    public abstract class NotificationMovingEffect : NotificationEffect, INotificationMovingEffect
    {
        protected double top;

        protected double left;

        public double Top
        {
            get { return this.top; }
            set { this.top = value; }
        }

        public double Left
        {
            get { return this.left; }
            set { this.left = value; }
        }

        /// <summary>
        /// The position defaults to 0,0 when none is given, and the duration keeps the base one
        /// second.
        /// </summary>
        protected NotificationMovingEffect() { }
        protected NotificationMovingEffect(Duration duration) { this.duration = duration; }

        protected NotificationMovingEffect(double top, double left)
        {
            this.top = top;
            this.left = left;
        }

        protected NotificationMovingEffect(double top, double left, Duration duration)
        {
            this.top = top;
            this.left = left;
            this.duration = duration;
        }
    }
}
