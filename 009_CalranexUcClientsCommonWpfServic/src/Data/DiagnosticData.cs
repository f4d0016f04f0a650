using System;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Object contains the echo metric for audio diagnostic.
    /// </summary>
    public class AudioDiagnosticEchoMetrics : DependencyObject
    {
        #region Dependency Properties

        /// <summary>
        /// The ANLP dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey AnlpPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "Anlp",
                typeof(int),
                typeof(AudioDiagnosticEchoMetrics),
                new UIPropertyMetadata(0)
            );

        /// <summary>
        /// The ANLP dependency property.
        /// </summary>
        public static readonly DependencyProperty AnlpProperty = AnlpPropertyKey.DependencyProperty;

        /// <summary>
        /// The ERL dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey ErlPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "Erl",
                typeof(int),
                typeof(AudioDiagnosticEchoMetrics),
                new UIPropertyMetadata(0)
            );

        /// <summary>
        /// The ERL dependency property.
        /// </summary>
        public static readonly DependencyProperty ErlProperty = ErlPropertyKey.DependencyProperty;

        /// <summary>
        /// The ERLE dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey ErlePropertyKey = DependencyProperty.RegisterReadOnly
            (
                "Erle",
                typeof(int),
                typeof(AudioDiagnosticEchoMetrics),
                new UIPropertyMetadata(0)
            );

        /// <summary>
        /// The ERLE dependency property.
        /// </summary>
        public static readonly DependencyProperty ErleProperty = ErlePropertyKey.DependencyProperty;

        /// <summary>
        /// The RERL dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey RerlPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "Rerl",
                typeof(int),
                typeof(AudioDiagnosticEchoMetrics),
                new UIPropertyMetadata(0)
            );

        /// <summary>
        /// The RERL dependency property.
        /// </summary>
        public static readonly DependencyProperty RerlProperty = RerlPropertyKey.DependencyProperty;

        #endregion

        #region Public Interface

        /// <summary>
        /// Gets the ANLP property.
        /// </summary>
        public int Anlp
        {
            // Reads come through the public AnlpProperty, so XAML bindings and triggers can see
            // the value, but only this assembly can write it, because SetValue needs the internal
            // key.
            get { return (int)GetValue(AnlpProperty); }
            // SetValue with the key is the only way to change a read-only dependency property;
            // calling SetValue with AnlpProperty would throw instead of storing the value.
            internal set { SetValue(AnlpPropertyKey, value); }
        }

        /// <summary>
        /// Gets the ERL property.
        /// </summary>
        public int Erl
        {
            // Until the setter runs, this returns the registered default of 0, so a zero cannot be
            // told apart from a metric that was never reported.
            get { return (int)GetValue(ErlProperty); }
            // Setting the same value again raises no change notification, since the dependency
            // property system only signals when the stored value differs.
            internal set { SetValue(ErlPropertyKey, value); }
        }

        /// <summary>
        /// Gets the ERLE property.
        /// </summary>
        public int Erle
        {
            // Like every DependencyObject, this must be read on the thread that created the
            // instance; a read from any other thread throws.
            get { return (int)GetValue(ErleProperty); }
            internal set { SetValue(ErlePropertyKey, value); }
        }

        /// <summary>
        /// The RERL property.
        /// </summary>
        public int Rerl
        {
            // The value is typed int, so a fractional reading from the source must be rounded or
            // truncated before it reaches the internal setter.
            get { return (int)GetValue(RerlProperty); }
            internal set { SetValue(RerlPropertyKey, value); }
        }

        #endregion
    }

    /// <summary>
    /// Object contains the noise levels for audio diagnostic.
    /// </summary>
    public class AudioDiagnosticNoiseLevels : DependencyObject
    {
        #region Dependency Properties

        /// <summary>
        /// The RECEIVE_LEVEL dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey ReceiveLevelPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "ReceiveLevel",
                typeof(int),
                typeof(AudioDiagnosticNoiseLevels),
                new UIPropertyMetadata(0)
            );

        /// <summary>
        /// The RECEIVE_LEVEL dependency property.
        /// </summary>
        public static readonly DependencyProperty ReceiveLevelProperty = ReceiveLevelPropertyKey.DependencyProperty;

        /// <summary>
        /// The TRANSMIT_LEVEL dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey TransmitLevelPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "TransmitLevel",
                typeof(int),
                typeof(AudioDiagnosticNoiseLevels),
                new UIPropertyMetadata(0)
            );

        /// <summary>
        /// The TRANSMIT_LEVEL dependency property.
        /// </summary>
        public static readonly DependencyProperty TransmitLevelProperty = TransmitLevelPropertyKey.DependencyProperty;

        #endregion

        #region Public Interface

        /// <summary>
        /// Gets the RECEIVE_LEVEL property.
        /// </summary>
        public int ReceiveLevel
        {
            // This holds the noise level in the receive direction; AudioDiagnosticSpeechLevels has
            // a property with the same name that holds the speech level.
            get { return (int)GetValue(ReceiveLevelProperty); }
            internal set { SetValue(ReceiveLevelPropertyKey, value); }
        }

        /// <summary>
        /// Gets the TRANSMIT_LEVEL property.
        /// </summary>
        public int TransmitLevel
        {
            // Defaults to 0 until assigned, which a bound view shows as a real level.
            get { return (int)GetValue(TransmitLevelProperty); }
            internal set { SetValue(TransmitLevelPropertyKey, value); }
        }

        #endregion
    }

    /// <summary>
    /// Object contains the speech levels for audio diagnostic
    /// </summary>
    public class AudioDiagnosticSpeechLevels : DependencyObject
    {
        #region Dependency Properties

        // RECEIVE_LEVEL dependency property registration
        internal static readonly DependencyPropertyKey ReceiveLevelPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "ReceiveLevel",
                typeof(int),
                typeof(AudioDiagnosticSpeechLevels),
                new UIPropertyMetadata(0)
            );
        /// <summary>
        /// The name "ReceiveLevel" can be registered here and in AudioDiagnosticNoiseLevels because
        /// registration is keyed by owner type as well as name.
        /// </summary>
        public static readonly DependencyProperty ReceiveLevelProperty = ReceiveLevelPropertyKey.DependencyProperty;

        // TRANSMIT_LEVEL dependency property registration
        internal static readonly DependencyPropertyKey TransmitLevelPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "TransmitLevel",
                typeof(int),
                typeof(AudioDiagnosticSpeechLevels),
                new UIPropertyMetadata(0)
            );
        /// <summary>
        /// A public field exposing the DependencyProperty lets bindings and styles refer to the
        /// property while writes still need the internal key.
        /// </summary>
        public static readonly DependencyProperty TransmitLevelProperty = TransmitLevelPropertyKey.DependencyProperty;

        #endregion

        #region Public Interface

        /// <summary>
        /// Gets the RECEIVE_LEVEL property.
        /// </summary>
        public int ReceiveLevel
        {
            // Same defaults and threading rules as the noise levels: 0 until set, readable only on
            // the thread that created the object.
            get { return (int)GetValue(ReceiveLevelProperty); }
            internal set { SetValue(ReceiveLevelPropertyKey, value); }
        }

        /// <summary>
        /// Gets the TRANSMIT_LEVEL property.
        /// </summary>
        public int TransmitLevel
        {
            get { return (int)GetValue(TransmitLevelProperty); }
            internal set { SetValue(TransmitLevelPropertyKey, value); }
        }

        #endregion
    }

    /// <summary>
    /// Holds the details of one audio stream; each value is public for reading and binding but can
    /// be set only inside this assembly.
    /// </summary>
    public class AudioStreamInfo : DependencyObject
    {
        #region Dependency Properties

        // BITRATE dependency property registration
        internal static readonly DependencyPropertyKey BitratePropertyKey = DependencyProperty.RegisterReadOnly
            (
                "Bitrate",
                typeof(int),
                typeof(AudioStreamInfo),
                new UIPropertyMetadata(0)
            );
        /// <summary>
        /// The read-only key and this public field must refer to the same registration; setting
        /// through any other key fails.
        /// </summary>
        public static readonly DependencyProperty BitrateProperty = BitratePropertyKey.DependencyProperty;

        // CODEC dependency property registration
        internal static readonly DependencyPropertyKey CodecPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "Codec",
                typeof(string),
                typeof(AudioStreamInfo),
                new UIPropertyMetadata(null)
            );
        /// <summary>
        /// Codec defaults to null rather than an empty string, so a binding shows nothing until the
        /// value is assigned.
        /// </summary>
        public static readonly DependencyProperty CodecProperty = CodecPropertyKey.DependencyProperty;

        // IP_ADDRESS dependency property registration
        internal static readonly DependencyPropertyKey IpAddressPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "IpAddress",
                typeof(string),
                typeof(AudioStreamInfo),
                new UIPropertyMetadata(null)
            );
        /// <summary>
        /// The address is stored as plain text and is never parsed or checked here, so anything
        /// assigned is shown as it is.
        /// </summary>
        public static readonly DependencyProperty IpAddressProperty = IpAddressPropertyKey.DependencyProperty;

        // IP_PORT dependency property registration
        internal static readonly DependencyPropertyKey IpPortPropertyKey = DependencyProperty.RegisterReadOnly
            (
                "IpPort",
                typeof(int),
                typeof(AudioStreamInfo),
                new UIPropertyMetadata(0)
            );
        /// <summary>
        /// Typed int with a default of 0; this type sets no 0 to 65535 limit, so any out-of-range
        /// value passes through unchanged.
        /// </summary>
        public static readonly DependencyProperty IpPortProperty = IpPortPropertyKey.DependencyProperty;

        #endregion

        #region Public Interface

        /// <summary>
        /// Gets the BITRATE property.
        /// </summary>
        public int Bitrate
        {
            // Returns 0 until a bitrate is assigned, so a view cannot tell a missing value from a
            // real zero.
            get { return (int)GetValue(BitrateProperty); }
            internal set { SetValue(BitratePropertyKey, value); }
        }

        /// <summary>
        /// Gets the CODEC property.
        /// </summary>
        public string Codec
        {
            // Can return null, so a converter or formatter bound to this must handle null.
            get { return (string)GetValue(CodecProperty); }
            internal set { SetValue(CodecPropertyKey, value); }
        }

        /// <summary>
        /// Gets the IP_ADDRESS property.
        /// </summary>
        public string IpAddress
        {
            // Can return null before assignment, in the same way as Codec.
            get { return (string)GetValue(IpAddressProperty); }
            internal set { SetValue(IpAddressPropertyKey, value); }
        }

        /// <summary>
        /// Gets the IP_PORT property.
        /// </summary>
        public int IpPort
        {
            // Returns 0 until assigned, and a port of 0 is not a usable endpoint, so treat it as
            // not reported.
            get { return (int)GetValue(IpPortProperty); }
            internal set { SetValue(IpPortPropertyKey, value); }
        }

        #endregion
    }
}
