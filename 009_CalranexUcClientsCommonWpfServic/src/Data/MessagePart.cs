/*
 * Describes one segment of a message as a start time index, a duration and a beep flag, each a
 * read-only WPF dependency property that the UI can bind to but only this assembly can set through
 * the internal keys.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System.Windows;

    public class MessagePart : DependencyObject
    {
        /// <summary>
        /// Leaves all three properties at their registered defaults of zero, zero and false.
        /// </summary>
        public MessagePart()
        {
        }

        /// <summary>
        /// As a DependencyObject, the part belongs to the thread that constructs it, so these sets
        /// and later reads must happen on that thread.
        /// </summary>
        public MessagePart(long startTimeIndex, long duration, bool isBeep)
        {
            this.StartTimeIndex = startTimeIndex;
            this.Duration = duration;
            this.IsBeep = isBeep;
        }

        #region StartTimeIndex

        /// <summary>
        /// The default is cast to long because WPF rejects a default whose type differs from the
        /// property type, and a plain 0 would be an int.
        /// </summary>
        internal static readonly DependencyPropertyKey StartTimeIndexPropertyKey = DependencyProperty.RegisterReadOnly("StartTimeIndex", typeof(long), typeof(MessagePart), new UIPropertyMetadata((long)0));
        public static readonly DependencyProperty StartTimeIndexProperty = StartTimeIndexPropertyKey.DependencyProperty;

        public long StartTimeIndex
        {
            get
            {
                return (long)GetValue(StartTimeIndexProperty);
            }

            // Setting goes through the key, since the public property identifier alone cannot
            // change a read-only value.
            internal set
            {
                SetValue(StartTimeIndexPropertyKey, value);
            }
        }
        #endregion StartTimeIndex

        #region Duration

        internal static readonly DependencyPropertyKey DurationPropertyKey = DependencyProperty.RegisterReadOnly("Duration", typeof(long), typeof(MessagePart), new UIPropertyMetadata((long)0));
        public static readonly DependencyProperty DurationProperty = DurationPropertyKey.DependencyProperty;

        public long Duration
        {
            get
            {
                return (long)GetValue(DurationProperty);
            }

            internal set
            {
                SetValue(DurationPropertyKey, value);
            }
        }
        #endregion Duration

        #region IsBeep

        internal static readonly DependencyPropertyKey IsBeepPropertyKey = DependencyProperty.RegisterReadOnly("IsBeep", typeof(bool), typeof(MessagePart), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsBeepProperty = IsBeepPropertyKey.DependencyProperty;

        public bool IsBeep
        {
            get
            {
                return (bool)GetValue(IsBeepProperty);
            }

            internal set
            {
                SetValue(IsBeepPropertyKey, value);
            }
        }

        #endregion
    }
}
