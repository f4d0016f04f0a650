/*
 * Builds a Storyboard that animates a notification window's Opacity from 1 to 0 over the effect's
 * Duration; the window itself is not closed.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    /// <summary>
    /// Quick and easy way to make a notification fade out.
    /// </summary>
    public class FadeOutNotificationEffect : NotificationEffect
    {
        public FadeOutNotificationEffect() { }

        public FadeOutNotificationEffect(Duration duration) : base(duration) { }

        public override Storyboard GetStoryboard(Window notification)
        {
            DoubleAnimation fadeOutAnimation = new DoubleAnimation();
            Storyboard sb = new Storyboard();
            sb.Children.Add(fadeOutAnimation);
            fadeOutAnimation.From = 1.0;
            fadeOutAnimation.To = 0.0;
            fadeOutAnimation.Duration = this.duration;

            // The animation targets the window by name, so notification.Name must be set and
            // resolvable when the storyboard begins.
            Storyboard.SetTargetName(fadeOutAnimation, notification.Name);
            Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath(Window.OpacityProperty));

            return sb;
        }
    }
}
