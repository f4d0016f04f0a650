/*
 * Merges several notification effects into one Storyboard that fits within this effect's own
 * Duration. GetStoryboard asks each child for its storyboard and rescales it through SpeedRatio.
 * By default all children run side by side; when Sequential is set, they run one after another
 * with staggered BeginTime values.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    /// <summary>
    /// Combination of NotificationEffects with WPF animations.
    /// </summary>
    public class ComboNotificationEffect : NotificationEffect
    {
        private bool sequential = false;

        /// <summary>
        /// Starts empty, so GetStoryboard always has an array to loop over; an empty array yields
        /// an empty Storyboard.
        /// </summary>
        private INotificationEffect[] effects = new INotificationEffect[0];

        public INotificationEffect[] Effects
        {
            get { return this.effects; }
            // A null assignment is ignored and the previous array is kept, so passing null to a
            // params constructor leaves the empty default.
            set
            {
                if (value != null)
                {
                    this.effects = value;
                }
            }
        }

        public bool Sequential
        {
            get { return this.sequential; }
            set { this.sequential = value; }
        }

        public ComboNotificationEffect(params INotificationEffect[] effects)
        {
            this.Effects = effects;
        }

        public ComboNotificationEffect(bool sequential, params INotificationEffect[] effects)
        {
            this.sequential = sequential;
            this.Effects = effects;
        }

        public ComboNotificationEffect(Duration duration, bool sequential, params INotificationEffect[] effects)
            : base(duration)
        {
            this.sequential = sequential;
            this.Effects = effects;
        }

        public ComboNotificationEffect(Duration duration, params INotificationEffect[] effects) : base(duration)
        {
            this.Effects = effects;
        }

        /// <summary>
        /// Every Duration involved must hold a TimeSpan, because Duration.TimeSpan throws for
        /// Automatic and Forever.
        /// </summary>
        public override Storyboard GetStoryboard(Window notification)
        {
            Storyboard result = new Storyboard();
            double ratio = 1.0;

            double startTimeMs = 0.0;

            // In sequential mode, ratio is the total child time divided by the combo time:
            // children of 1000 ms and 3000 ms in a 2000 ms combo give ratio 2.
            if (this.sequential)
            {
                double totalEffectsTimeMs = 0;
                foreach (INotificationEffect effect in this.effects)
                {
                    totalEffectsTimeMs += effect.Duration.TimeSpan.TotalMilliseconds;
                }

                ratio = totalEffectsTimeMs / this.duration.TimeSpan.TotalMilliseconds;
            }

            foreach (INotificationEffect effect in this.effects)
            {
                Storyboard animation = effect.GetStoryboard(notification);

                if (this.sequential)
                {
                    animation.SpeedRatio = ratio;
                    animation.BeginTime = System.TimeSpan.FromMilliseconds(startTimeMs);
                    // The next child starts when this one ends at the sped-up rate; in that
                    // example the first runs from 0 to 500 ms and the second from 500 to 2000 ms.
                    startTimeMs += effect.Duration.TimeSpan.TotalMilliseconds / ratio;
                }
                else
                {
                    // In parallel mode, each child is stretched or squeezed to the combo duration:
                    // a 1000 ms child in a 2000 ms combo gets speed 0.5.
                    animation.SpeedRatio = effect.Duration.TimeSpan.TotalMilliseconds / this.duration.TimeSpan.TotalMilliseconds;
                }

                result.Children.Add(animation);
            }
            return result;
        }
    }
}
