/*
 * Builds a Storyboard that animates a notification window's Opacity from 0 to 1 over the effect's
 * Duration.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    /// <summary>
    /// Quick and easy way to make a notification fade in.
    /// </summary>
    public class FadeInNotificationEffect : NotificationEffect
    {
        public FadeInNotificationEffect() { }

        public FadeInNotificationEffect(Duration duration) : base(duration) { }

        public override Storyboard GetStoryboard(Window notification)
        {
            DoubleAnimation fadeInAnimation = new DoubleAnimation();
            Storyboard sb = new Storyboard();
            sb.Children.Add(fadeInAnimation);

            fadeInAnimation.From = 0.0;
            fadeInAnimation.To = 1.0;
            fadeInAnimation.Duration = this.duration;

            // The animation targets the window by name, so it only resolves if notification.Name
            // is set and can be found from the element the storyboard is begun on.
            Storyboard.SetTargetName(fadeInAnimation, notification.Name);
            Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(Window.OpacityProperty));

            return sb;
        }
    }
}
