/*
 * Builds a Storyboard that slides a notification window to the effect's Top and Left, animating
 * both window properties together over the effect's Duration.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    /// <summary>
    /// Quick and easy way to slide a notification to a position.
    /// </summary>
    public class SlidingNotificationMovingEffect : NotificationMovingEffect
    {
        public SlidingNotificationMovingEffect() { }

        public SlidingNotificationMovingEffect(Duration duration) : base(duration) { }

        public SlidingNotificationMovingEffect(double top, double left) : base(top, left) { }

        public SlidingNotificationMovingEffect(double top, double left, Duration duration)
            : base(top, left, duration) { }

        /// <summary>
        /// Top and Left are read when this runs, so callers that set them first, as the combination
        /// and layout code do, get a storyboard for that position.
        /// </summary>
        public override Storyboard GetStoryboard(Window notification)
        {
            // Neither animation sets From, so each starts from the window's current Top or Left,
            // and the same effect works from any starting position.
            DoubleAnimation slideToTopAnimation = new DoubleAnimation();
            DoubleAnimation slideToLeftAnimation = new DoubleAnimation();
            Storyboard sb = new Storyboard();
            sb.Children.Add(slideToTopAnimation);
            sb.Children.Add(slideToLeftAnimation);

            // slide to top position
            slideToTopAnimation.To = this.top;
            slideToTopAnimation.Duration = duration;
            // Both animations target the window by name, so notification.Name must be set for them
            // to resolve.
            Storyboard.SetTargetName(slideToTopAnimation, notification.Name);
            Storyboard.SetTargetProperty(slideToTopAnimation, new PropertyPath(Window.TopProperty));

            // slide to left position
            slideToLeftAnimation.To = this.left;
            slideToLeftAnimation.Duration = duration;
            Storyboard.SetTargetName(slideToLeftAnimation, notification.Name);
            Storyboard.SetTargetProperty(slideToLeftAnimation, new PropertyPath(Window.LeftProperty));

            return sb;
        }
    }
}
