/*
 * Holds three long RTP values as WPF read-only dependency properties, each starting at zero.
 * CallStatistics writes them from the audio section of each report through the internal setters,
 * and bindings read them through the public identifiers. As with any DependencyObject, access must
 * stay on the creating thread.
 */
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// CallStatistics creates one instance of this type for the voice side and no other. These
    /// values are replaced whole on each audio report that has an rtpStats section.
    /// </summary>
    public class RtpStatistics : DependencyObject
    {
        /// <summary>
        /// Identifies the AverageJitter dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey AverageJitterPropertyKey = DependencyProperty.RegisterReadOnly(
            "AverageJitter", typeof(long), typeof(RtpStatistics), new UIPropertyMetadata((long)0));

        /// <summary>
        /// Identifies the AverageJitter dependency property.
        /// </summary>
        public static readonly DependencyProperty AverageJitterProperty = AverageJitterPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the DiscardedPackets dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey DiscardedPacketsPropertyKey = DependencyProperty.RegisterReadOnly(
            "DiscardedPackets", typeof(long), typeof(RtpStatistics), new UIPropertyMetadata((long)0));

        /// <summary>
        /// Identifies the DiscardedPackets dependency property.
        /// </summary>
        public static readonly DependencyProperty DiscardedPacketsProperty = DiscardedPacketsPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the MaxJitter dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey MaxJitterPropertyKey = DependencyProperty.RegisterReadOnly(
            "MaxJitter", typeof(long), typeof(RtpStatistics), new UIPropertyMetadata((long)0));

        /// <summary>
        /// Identifies the MaxJitter dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxJitterProperty = MaxJitterPropertyKey.DependencyProperty;

        /// <summary>
        /// The value is copied from the report as given; this class computes no average of its own.
        /// </summary>
        public long AverageJitter
        {
            get
            {
                return (long)GetValue(AverageJitterProperty);
            }

            internal set
            {
                SetValue(AverageJitterPropertyKey, value);
            }
        }

        /// <summary>
        /// All three defaults are written (long)0 because the properties are typed long. A boxed
        /// int default would be rejected when the property is registered.
        /// </summary>
        public long DiscardedPackets
        {
            get
            {
                return (long)GetValue(DiscardedPacketsProperty);
            }

            // Writing through the internal key limits changes to this assembly. Bindings are
            // notified only when the value actually changes.
            internal set 
            {
                SetValue(DiscardedPacketsPropertyKey, value);
            }
        }

        /// <summary>
        /// Holds the reported maximum as delivered. Nothing here compares it with AverageJitter or
        /// with earlier values.
        /// </summary>
        public long MaxJitter
        {
            get
            {
                return (long)GetValue(MaxJitterProperty);
            }

            internal set
            {
                SetValue(MaxJitterPropertyKey, value);
            }
        }
    }
}
