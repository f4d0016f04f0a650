/*
 * Holds seven integer frame counters as read-only WPF dependency properties, so views can bind to
 * them and get change notifications while only code in this assembly can write them. Each counter
 * has three parts: an internal registration key, a public identifier taken from that key, and a
 * CLR wrapper. The wrapper's getter reads through the identifier and its internal setter writes
 * through the key. Every counter reads 0 until it is first set.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Because this derives from DependencyObject, each instance is bound to the thread that
    /// created it. GetValue and SetValue on any counter must run on that thread, or WPF throws.
    /// </summary>
    public class VideoFrameInfo : DependencyObject
    {
        /// <summary>
        /// Holding this key is what allows writes, and keeping it internal lets outside code read
        /// ErrorDecodeFrames but not change it. WPF's XAML and binding lookups expect the
        /// registered name string to match the wrapper property's name.
        /// </summary>
        internal static readonly DependencyPropertyKey ErrorDecodeFramesPropertyKey = DependencyProperty.RegisterReadOnly("ErrorDecodeFrames", typeof(int), typeof(VideoFrameInfo),
          new UIPropertyMetadata(0));

        /// <summary>
        /// This public identifier is for bindings and GetValue. Passing it to SetValue throws
        /// because the property is registered read-only, so every setter here writes through its
        /// key instead.
        /// </summary>
        public static readonly DependencyProperty ErrorDecodeFramesProperty = ErrorDecodeFramesPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey ReceivedDeltaFramesPropertyKey = DependencyProperty.RegisterReadOnly("ReceivedDeltaFrames", typeof(int), typeof(VideoFrameInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty ReceivedDeltaFramesProperty = ReceivedDeltaFramesPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey ReceivedKeyFramesPropertyKey = DependencyProperty.RegisterReadOnly("ReceivedKeyFrames", typeof(int), typeof(VideoFrameInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty ReceivedKeyFramesProperty = ReceivedKeyFramesPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey SentDeltaFramesPropertyKey = DependencyProperty.RegisterReadOnly("SentDeltaFrames", typeof(int), typeof(VideoFrameInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty SentDeltaFramesProperty = SentDeltaFramesPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey SentKeyFramesPropertyKey = DependencyProperty.RegisterReadOnly("SentKeyFrames", typeof(int), typeof(VideoFrameInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty SentKeyFramesProperty = SentKeyFramesPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey ZeroDecodeFramesPropertyKey = DependencyProperty.RegisterReadOnly("ZeroDecodeFrames", typeof(int), typeof(VideoFrameInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty ZeroDecodeFramesProperty = ZeroDecodeFramesPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey ZeroEncodeFramesPropertyKey = DependencyProperty.RegisterReadOnly("ZeroEncodeFrames", typeof(int), typeof(VideoFrameInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty ZeroEncodeFramesProperty = ZeroEncodeFramesPropertyKey.DependencyProperty;

        public int ErrorDecodeFrames
        {
            get { return (int)GetValue(ErrorDecodeFramesProperty); }
            // A write through the key goes through the dependency property system, so bindings on
            // this counter are told about the change.
            internal set { SetValue(ErrorDecodeFramesPropertyKey, value); }
        }

        public int ReceivedDeltaFrames
        {
            get { return (int)GetValue(ReceivedDeltaFramesProperty); }
            internal set { SetValue(ReceivedDeltaFramesPropertyKey, value); }
        }

        public int ReceivedKeyFrames
        {
            get { return (int)GetValue(ReceivedKeyFramesProperty); }
            internal set { SetValue(ReceivedKeyFramesPropertyKey, value); }
        }

        public int SentDeltaFrames
        {
            get { return (int)GetValue(SentDeltaFramesProperty); }
            internal set { SetValue(SentDeltaFramesPropertyKey, value); }
        }

        public int SentKeyFrames
        {
            get { return (int)GetValue(SentKeyFramesProperty); }
            internal set { SetValue(SentKeyFramesPropertyKey, value); }
        }

        public int ZeroDecodeFrames
        {
            get { return (int)GetValue(ZeroDecodeFramesProperty); }
            internal set { SetValue(ZeroDecodeFramesPropertyKey, value); }
        }

        public int ZeroEncodeFrames
        {
            get { return (int)GetValue(ZeroEncodeFramesProperty); }
            internal set { SetValue(ZeroEncodeFramesPropertyKey, value); }
        }
    }
}
