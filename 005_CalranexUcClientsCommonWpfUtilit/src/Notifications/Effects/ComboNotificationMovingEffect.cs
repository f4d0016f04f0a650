/*
 * Merges notification effects, exactly one of which moves the window, into one Storyboard scaled
 * to this effect's Duration. The Effects setter enforces the single-moving-effect rule. Before
 * building the storyboard, GetStoryboard hands this object's Top and Left to the moving child, so
 * the whole group moves to wherever the combo itself is positioned. Timing works as in the plain
 * combination: children run in parallel, each sped up or slowed to fill the combo duration, or one
 * after another when Sequential is set.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    /// <summary>
    /// Notification Effect combination that also have a moving effect.
    /// </summary>
    public class ComboNotificationMovingEffect : NotificationMovingEffect
    {
        private bool sequential = false;

        /// <summary>
        /// Every constructor assigns through the Effects setter, so a non-null array without
        /// exactly one moving effect makes construction throw; a null array leaves this empty.
        /// </summary>
        private INotificationEffect[] effects = new INotificationEffect[0];

        public INotificationEffect[] Effects
        {
            get { return this.effects; }

            // The whole array is checked before it is stored, so a rejected assignment throws
            // ArgumentException and keeps the previous array; null is ignored.
            set
            {
                if (value != null)
                {
                    // check that we have a moving effect in effects
                    bool movingFound = false;

                    // enforce at most one moving effect
                    foreach (INotificationEffect notificationEffect in value)
                    {
                        // Matches any effect type that implements INotificationMovingEffect,
                        // including another combination of this kind.
                        if (typeof(INotificationMovingEffect).IsAssignableFrom(notificationEffect.GetType()))
                        {
                            if (movingFound)
                            {
                                throw new ArgumentException("The list of notifcation effects may contain only one moving effect");
                            }
                            movingFound = true;
                        }
                    }

                    // enforce inclusion of one or more moving effects
                    if (!movingFound)
                    {
                        throw new ArgumentException("The list of notifcation effects must contain at least one moving effect");
                    }

                    this.effects = value;
                }
            }
        }

        public bool Sequential
        {
            get { return this.sequential; }
            set { this.sequential = value; }
        }

        /// <summary>
        /// Constructors without top and left leave the target position at 0,0 until Top and Left
        /// are set.
        /// </summary>
        public ComboNotificationMovingEffect(params INotificationEffect[] effects)
        {
            this.Effects = effects;
        }

        public ComboNotificationMovingEffect(Duration duration, params INotificationEffect[] effects)
            : base(duration)
        {
            this.Effects = effects;
        }

        public ComboNotificationMovingEffect(bool sequential, params INotificationEffect[] effects)
        {
            this.sequential = sequential;
            this.Effects = effects;
        }

        public ComboNotificationMovingEffect(Duration duration, bool sequential, params INotificationEffect[] effects)
            : base(duration)
        {
            this.sequential = sequential;
            this.Effects = effects;
        }

        public ComboNotificationMovingEffect(double top, double left, params INotificationEffect[] effects)
            : base(top, left)
        {
            this.Effects = effects;
        }

        public ComboNotificationMovingEffect(double top, double left, bool sequential, params INotificationEffect[] effects)
            : base(top, left)
        {
            this.sequential = sequential;
            this.Effects = effects;
        }

        public ComboNotificationMovingEffect(double top, double left, Duration duration, params INotificationEffect[] effects)
            : base(top, left, duration)
        {
            this.Effects = effects;
        }

        public ComboNotificationMovingEffect(double top, double left, Duration duration, bool sequential, params INotificationEffect[] effects)
            : base(top, left, duration)
        {
            this.sequential = sequential;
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

            // In sequential mode, each child runs at speed ratio and starts where the previous one
            // ended, so the last one ends at the combo duration. For example, children of 500 ms
            // and 1500 ms in a 1000 ms combo give ratio 2 and run from 0 to 250 ms, then from 250
            // to 1000 ms.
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
                // The moving child's position is overwritten on every call, so any top and left it
                // was built with are replaced by the combo's.
                if (typeof(INotificationMovingEffect).IsAssignableFrom(effect.GetType()))
                {
                    INotificationMovingEffect movingEffect = (INotificationMovingEffect)effect;
                    movingEffect.Top = this.top;
                    movingEffect.Left = this.left;
                }

                Storyboard animation = effect.GetStoryboard(notification);
                if (this.sequential)
                {
                    animation.SpeedRatio = ratio;
                    animation.BeginTime = System.TimeSpan.FromMilliseconds(startTimeMs);
                    startTimeMs += effect.Duration.TimeSpan.TotalMilliseconds / ratio;
                }
                else
                {
                    // In parallel mode, each child's speed is its own length over the combo's: 500
                    // ms in a 1000 ms combo gives 0.5, so all children end together.
                    animation.SpeedRatio = effect.Duration.TimeSpan.TotalMilliseconds / this.duration.TimeSpan.TotalMilliseconds;
                }

                result.Children.Add(animation);
            }
            return result;
        }
    }
}
