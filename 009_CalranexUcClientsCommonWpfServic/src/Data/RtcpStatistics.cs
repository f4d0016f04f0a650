/*
 * Holds nine RTCP counters for one media stream as WPF read-only dependency properties. Each has
 * an internal key for writing and a public identifier for reading and binding. Every counter
 * starts at zero and changes only through its internal setter, which CallStatistics.Update calls
 * with the adaptor's rtcpStats values. Reads and writes go through GetValue and SetValue, so they
 * must run on the thread that created the instance.
 */
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// CallStatistics keeps two separate instances, one for voice and one for video. The same type
    /// therefore serves both streams without their counters sharing storage.
    /// </summary>
    public class RtcpStatistics : DependencyObject
    {
        /// <summary>
        /// Identifies the BytesReceived dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey BytesReceivedPropertyKey = DependencyProperty.RegisterReadOnly(
            "BytesReceived", typeof(int), typeof(RtcpStatistics), new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the BytesReceived dependency property.
        /// </summary>
        public static readonly DependencyProperty BytesReceivedProperty = BytesReceivedPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the BytesSent dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey BytesSentPropertyKey = DependencyProperty.RegisterReadOnly(
            "BytesSent", typeof(int), typeof(RtcpStatistics), new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the BytesSent dependency property.
        /// </summary>
        public static readonly DependencyProperty BytesSentProperty = BytesSentPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the CumulativeLost dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey CumulativeLostPropertyKey = DependencyProperty.RegisterReadOnly(
            "CumulativeLost", typeof(long), typeof(RtcpStatistics), new UIPropertyMetadata((long)0));

        /// <summary>
        /// Identifies the CumulativeLost dependency property.
        /// </summary>
        public static readonly DependencyProperty CumulativeLostProperty = CumulativeLostPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the ExtendedMax dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey ExtendedMaxPropertyKey = DependencyProperty.RegisterReadOnly(
            "ExtendedMax", typeof(long), typeof(RtcpStatistics), new UIPropertyMetadata((long)0));

        /// <summary>
        /// Identifies the ExtendedMax dependency property.
        /// </summary>
        public static readonly DependencyProperty ExtendedMaxProperty = ExtendedMaxPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the FractionLost dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey FractionLostPropertyKey = DependencyProperty.RegisterReadOnly(
            "FractionLost", typeof(int), typeof(RtcpStatistics), new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the FractionLost dependency property.
        /// </summary>
        public static readonly DependencyProperty FractionLostProperty = FractionLostPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the Jitter dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey JitterPropertyKey = DependencyProperty.RegisterReadOnly(
            "Jitter", typeof(long), typeof(RtcpStatistics), new UIPropertyMetadata((long)0));

        /// <summary>
        /// Identifies the Jitter dependency property.
        /// </summary>
        public static readonly DependencyProperty JitterProperty = JitterPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the PacketsReceived dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey PacketsReceivedPropertyKey = DependencyProperty.RegisterReadOnly(
            "PacketsReceived", typeof(int), typeof(RtcpStatistics), new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the PacketsReceived dependency property.
        /// </summary>
        public static readonly DependencyProperty PacketsReceivedProperty = PacketsReceivedPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the PacketsSent dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey PacketsSentPropertyKey = DependencyProperty.RegisterReadOnly(
            "PacketsSent", typeof(int), typeof(RtcpStatistics), new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the PacketsSent dependency property.
        /// </summary>
        public static readonly DependencyProperty PacketsSentProperty = PacketsSentPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the Rtt dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey RttPropertyKey = DependencyProperty.RegisterReadOnly(
            "Rtt", typeof(int), typeof(RtcpStatistics), new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the Rtt dependency property.
        /// </summary>
        public static readonly DependencyProperty RttProperty = RttPropertyKey.DependencyProperty;

        /// <summary>
        /// Registered as int with default 0. The getter's unboxing cast works because both the
        /// metadata default and every value stored through the key are boxed ints.
        /// </summary>
        public int BytesReceived
        {
            get
            {
                return (int)GetValue(BytesReceivedProperty);
            }

            // Writing through BytesReceivedPropertyKey is limited to this assembly. WPF raises a
            // change notification to bindings only when the new value differs from the stored one,
            // so repeating the same number causes no update.
            internal set
            {
                SetValue(BytesReceivedPropertyKey, value);
            }
        }

        public int BytesSent
        {
            get
            {
                return (int)GetValue(BytesSentProperty);
            }

            internal set
            {
                SetValue(BytesSentPropertyKey, value);
            }
        }

        /// <summary>
        /// Registered as long, so its metadata default is written (long)0. A plain 0 would be a
        /// boxed int, which registration rejects as the wrong default type, and this getter's
        /// (long) unboxing could not read it.
        /// </summary>
        public long CumulativeLost
        {
            get
            {
                return (long)GetValue(CumulativeLostProperty);
            }
            
            internal set 
            {
                SetValue(CumulativeLostPropertyKey, value);
            }
        }

        /// <summary>
        /// Also typed long. Casting the raw GetValue result to int throws InvalidCastException,
        /// because a boxed long unboxes only to long.
        /// </summary>
        public long ExtendedMax
        {
            get
            {
                return (long)GetValue(ExtendedMaxProperty);
            }

            internal set
            {
                SetValue(ExtendedMaxPropertyKey, value);
            }
        }

        /// <summary>
        /// Stored exactly as copied from the adaptor report. This class does no scaling or range
        /// check, so its meaning and range are whatever the service sends.
        /// </summary>
        public int FractionLost
        {
            get
            {
                return (int)GetValue(FractionLostProperty);
            }

            internal set
            {
                SetValue(FractionLostPropertyKey, value);
            }
        }

        /// <summary>
        /// Typed long like CumulativeLost and ExtendedMax, whereas the byte and packet counters in
        /// this class are int. Readers must use the matching type for each property.
        /// </summary>
        public long Jitter
        {
            get
            {
                return (long)GetValue(JitterProperty);
            }

            internal set
            {
                SetValue(JitterPropertyKey, value);
            }
        }

        /// <summary>
        /// Holds the last reported value rather than a running total. Update assigns it directly
        /// each time an rtcpStats section arrives.
        /// </summary>
        public int PacketsReceived
        {
            get
            {
                return (int)GetValue(PacketsReceivedProperty);
            }

            internal set
            {
                SetValue(PacketsReceivedPropertyKey, value);
            }
        }

        public int PacketsSent
        {
            get
            {
                return (int)GetValue(PacketsSentProperty);
            }

            internal set
            {
                SetValue(PacketsSentPropertyKey, value);
            }
        }

        /// <summary>
        /// Reads 0, the registered default, until the first report with an rtcpStats section
        /// reaches this instance.
        /// </summary>
        public int Rtt
        {
            get
            {
                return (int)GetValue(RttProperty);
            }

            internal set
            {
                SetValue(RttPropertyKey, value);
            }
        }
    }
}
