/*
 * Holds the statistics of one call as WPF read-only dependency properties. Each property points to
 * a sub-object: audio echo, noise and speech diagnostics, audio stream info, audio RTCP and RTP
 * counters, or video frame, stream and RTCP data. The constructor creates every sub-object, and
 * Update then copies a phone-service adaptor report into those same objects field by field.
 * Sections missing from a report leave earlier values in place. The exception is a report with no
 * video section, which sets the four video properties to null; a later report with video recreates
 * them. Only this assembly can set the properties, and, as with any DependencyObject, calls must
 * run on the thread that created the instance.
 */
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Derives from DependencyObject so that each statistics group can send WPF change
    /// notifications to bindings. Instances come only from the internal constructor, so code
    /// outside this assembly can read an instance but cannot create one.
    /// </summary>
    public class CallStatistics : DependencyObject
    {
        /// <summary>
        /// DiagnosticEchoMetrics read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey DiagnosticEchoMetricsPropertyKey = DependencyProperty.RegisterReadOnly(
            "DiagnosticEchoMetrics", typeof(AudioDiagnosticEchoMetrics), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// DiagnosticEchoMetrics read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty DiagnosticEchoMetricsProperty = DiagnosticEchoMetricsPropertyKey.DependencyProperty;

        /// <summary>
        /// DiagnosticNoiseLevels read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey DiagnosticNoiseLevelsPropertyKey = DependencyProperty.RegisterReadOnly(
            "DiagnosticNoiseLevels", typeof(AudioDiagnosticNoiseLevels), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// DiagnosticNoiseLevels read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty DiagnosticNoiseLevelsProperty = DiagnosticNoiseLevelsPropertyKey.DependencyProperty;

        /// <summary>
        /// DiagnosticSpeechLevels read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey DiagnosticSpeechLevelsPropertyKey = DependencyProperty.RegisterReadOnly(
            "DiagnosticSpeechLevels", typeof(AudioDiagnosticSpeechLevels), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// AudioDiagnosticSpeechLevels read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty DiagnosticSpeechLevelsProperty = DiagnosticSpeechLevelsPropertyKey.DependencyProperty;

        /// <summary>
        /// AudioStreamInfo read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VoiceCallReceiveInfoPropertyKey = DependencyProperty.RegisterReadOnly(
            "AudioStreamInfo", typeof(AudioStreamInfo), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// AudioStreamInfo read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VoiceCallReceiveInfoProperty = VoiceCallReceiveInfoPropertyKey.DependencyProperty;

        /// <summary>
        /// AudioStreamInfo read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VoiceCallTransmitInfoPropertyKey = DependencyProperty.RegisterReadOnly(
            "VoiceCallTransmitInfo", typeof(AudioStreamInfo), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// AudioStreamInfo read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VoiceCallTransmitInfoProperty = VoiceCallTransmitInfoPropertyKey.DependencyProperty;

        /// <summary>
        /// RtcpStatistics read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VoiceCallRtcpStatsPropertyKey = DependencyProperty.RegisterReadOnly(
            "RtcpStatistics", typeof(RtcpStatistics), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// RtcpStatistics read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VoiceCallRtcpStatsProperty = VoiceCallRtcpStatsPropertyKey.DependencyProperty;

        /// <summary>
        /// RtpStatistics read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VoiceCallRtpStatsPropertyKey = DependencyProperty.RegisterReadOnly(
            "RtpStatistics", typeof(RtpStatistics), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// RtpStatistics read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VoiceCallRtpStatsProperty = VoiceCallRtpStatsPropertyKey.DependencyProperty;

        /// <summary>
        /// VideoStreamConnectionInfo read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VideoCallTransmitInfoPropertyKey = DependencyProperty.RegisterReadOnly(
            "VideoCallTransmitInfo", typeof(VideoStreamConnectionInfo), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// VideoStreamConnectionInfo read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VideoCallTransmitInfoProperty = VideoCallTransmitInfoPropertyKey.DependencyProperty;

        /// <summary>
        /// VideoStreamConnectionInfo read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VideoCallReceiveInfoPropertyKey = DependencyProperty.RegisterReadOnly(
            "VideoCallReceiveInfo", typeof(VideoStreamConnectionInfo), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// VideoStreamConnectionInfo read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VideoCallReceiveInfoProperty = VideoCallReceiveInfoPropertyKey.DependencyProperty;

        /// <summary>
        /// VideoFrameInfo read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VideoCallFrameInfoPropertyKey = DependencyProperty.RegisterReadOnly(
            "VideoCallFrameInfo", typeof(VideoFrameInfo), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// VideoFrameInfo read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VideoCallFrameInfoProperty = VideoCallFrameInfoPropertyKey.DependencyProperty;

        /// <summary>
        /// RtcpStatistics read-only dependency property.
        /// </summary>
        internal static readonly DependencyPropertyKey VideoCallRtcpStatsPropertyKey = DependencyProperty.RegisterReadOnly(
            "VideoCallRtcpStats", typeof(RtcpStatistics), typeof(CallStatistics), new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// RtcpStatistics read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty VideoCallRtcpStatsProperty = VideoCallRtcpStatsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the echo statistics.
        /// </summary>
        public AudioDiagnosticEchoMetrics DiagnosticEchoMetrics
        {
            // Returns the effective value for this instance. The (PropertyChangedCallback)null
            // cast in the registration picks the callback overload, so no default value is given
            // and the property reads null until the constructor stores an object.
            get
            {
                return (AudioDiagnosticEchoMetrics)GetValue(DiagnosticEchoMetricsProperty);
            }
            // Writes need the internal DiagnosticEchoMetricsPropertyKey. Outside this assembly,
            // calling SetValue with the public DiagnosticEchoMetricsProperty identifier throws
            // InvalidOperationException, because that identifier is read-only.
            internal set
            {
                SetValue(DiagnosticEchoMetricsPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the noise levels statistics.
        /// </summary>
        public AudioDiagnosticNoiseLevels DiagnosticNoiseLevels
        {
            // The constructor is the only code here that assigns this property, and Update writes
            // into the object it holds. A reference taken once therefore keeps showing the latest
            // noise levels rather than a snapshot.
            get
            {
                return (AudioDiagnosticNoiseLevels)GetValue(DiagnosticNoiseLevelsProperty);
            }
            internal set
            {
                SetValue(DiagnosticNoiseLevelsPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the speech levels statistics.
        /// </summary>
        public AudioDiagnosticSpeechLevels DiagnosticSpeechLevels
        {
            get
            {
                return (AudioDiagnosticSpeechLevels)GetValue(DiagnosticSpeechLevelsProperty);
            }
            internal set
            {
                SetValue(DiagnosticSpeechLevelsPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the audio voice call receive statistics.
        /// </summary>
        public AudioStreamInfo VoiceCallReceiveInfo
        {
            // Like the noise levels, this object is created once by the constructor and changed in
            // place by Update, so a caller holding it sees each new receive report.
            get
            {
                return (AudioStreamInfo)GetValue(VoiceCallReceiveInfoProperty);
            }

            internal set
            {
                SetValue(VoiceCallReceiveInfoPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the audio voice call transmit statistics.
        /// </summary>
        public AudioStreamInfo VoiceCallTransmitInfo
        {
            // Returns a different AudioStreamInfo instance from VoiceCallReceiveInfo. The transmit
            // and receive directions share a type but never share state, so filling one leaves the
            // other untouched.
            get
            {
                return (AudioStreamInfo)GetValue(VoiceCallTransmitInfoProperty);
            }
            internal set
            {
                SetValue(VoiceCallTransmitInfoPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the voice call RTCP statistics.
        /// </summary>
        public RtcpStatistics VoiceCallRtcpStats
        {
            // Returns the audio-side RtcpStatistics, a separate instance from VideoCallRtcpStats,
            // so audio and video RTCP counters never overwrite each other.
            get
            {
                return (RtcpStatistics)GetValue(VoiceCallRtcpStatsProperty);
            }

            internal set
            {
                SetValue(VoiceCallRtcpStatsPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the voice call RTP statistics.
        /// </summary>
        public RtpStatistics VoiceCallRtpStats
        {
            get
            {
                return (RtpStatistics)GetValue(VoiceCallRtpStatsProperty);
            }

            internal set
            {
                SetValue(VoiceCallRtpStatsPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the video call transmit Info.
        /// </summary>
        public VideoStreamConnectionInfo VideoCallTransmitInfo
        {
            // May return null: after a report without a video section this property is cleared, so
            // callers must check for null before reading its members.
            get
            {
                return (VideoStreamConnectionInfo)GetValue(VideoCallTransmitInfoProperty);
            }

            // Update uses this setter both to clear the value and to install a fresh
            // VideoStreamConnectionInfo. Each change of reference raises a property change for
            // bindings on this path.
            internal set
            {
                SetValue(VideoCallTransmitInfoPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the video call Receive Info.
        /// </summary>
        public VideoStreamConnectionInfo VideoCallReceiveInfo
        {
            // A reference taken before the video properties are cleared keeps the old object with
            // its last values. Update never writes to that object again, because a later video
            // report installs a new instance here.
            get
            {
                return (VideoStreamConnectionInfo)GetValue(VideoCallReceiveInfoProperty);
            }
            internal set
            {
                SetValue(VideoCallReceiveInfoPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the video call Frame Info.
        /// </summary>
        public VideoFrameInfo VideoCallFrameInfo
        {
            // Update checks this property to decide whether to recreate all four video objects. It
            // must be set and cleared together with VideoCallReceiveInfo, VideoCallTransmitInfo
            // and VideoCallRtcpStats, or that check would leave some of them null.
            get
            {
                return (VideoFrameInfo)GetValue(VideoCallFrameInfoProperty);
            }

            internal set
            {
                SetValue(VideoCallFrameInfoPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the video call RTCP statistics.
        /// </summary>
        public RtcpStatistics VideoCallRtcpStats
        {
            // Can be null like the other video properties. A freshly recreated instance reads 0 in
            // every counter until a report's rtcpStats section fills it.
            get
            {
                return (RtcpStatistics)GetValue(VideoCallRtcpStatsProperty);
            }

            internal set
            {
                SetValue(VideoCallRtcpStatsPropertyKey, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the CallStatistics class.
        /// </summary>
        internal CallStatistics()
        {
            // Every sub-object is created up front, so bindings and Update can reach their members
            // without a null check. This holds until a report without video clears the video
            // group.
            this.DiagnosticEchoMetrics = new AudioDiagnosticEchoMetrics();
            this.DiagnosticNoiseLevels = new AudioDiagnosticNoiseLevels();
            this.DiagnosticSpeechLevels = new AudioDiagnosticSpeechLevels();
            // These four video objects form the group that Update clears and recreates as one.
            // Creating all of them here keeps the rule that they are either all present or all
            // null.
            this.VideoCallFrameInfo = new VideoFrameInfo();
            this.VideoCallReceiveInfo = new VideoStreamConnectionInfo();
            this.VideoCallRtcpStats = new RtcpStatistics();
            this.VideoCallTransmitInfo = new VideoStreamConnectionInfo();
            this.VoiceCallReceiveInfo = new AudioStreamInfo();
            this.VoiceCallRtcpStats = new RtcpStatistics();
            this.VoiceCallRtpStats = new RtpStatistics();
            this.VoiceCallTransmitInfo = new AudioStreamInfo();
        }

        /// <summary>
        /// Update the call statistics object with the values from the adaptor call statistics.
        /// </summary>
        /// <param name="adaptorCallStats"> Adaptor call statistics. </param>
        internal void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.CallStatistics adaptorCallStats)
        {
            // adaptorCallStats must not be null, because this first member access throws
            // NullReferenceException. Each nested section is checked before use, and a missing
            // section keeps the matching values from earlier reports. For example, if one report
            // sets audio Jitter to 20 and the next has no rtcpStats, VoiceCallRtcpStats.Jitter
            // still reads 20.
            if (adaptorCallStats.audioStats != null)
            {
                // Update diagnostic echo metrics
                if (adaptorCallStats.audioStats.diagnosticStats != null)
                {
                    // Update echo metrics
                    if (adaptorCallStats.audioStats.diagnosticStats.echoMetrics != null)
                    {
                        // Values are written into the object DiagnosticEchoMetrics already holds.
                        // The top-level property keeps the same reference and raises no change of
                        // its own, so anything showing these numbers must follow the nested
                        // members.
                        this.DiagnosticEchoMetrics.Anlp = adaptorCallStats.audioStats.diagnosticStats.echoMetrics.anlp;
                        this.DiagnosticEchoMetrics.Erl = adaptorCallStats.audioStats.diagnosticStats.echoMetrics.erl;
                        this.DiagnosticEchoMetrics.Erle = adaptorCallStats.audioStats.diagnosticStats.echoMetrics.erle;
                        this.DiagnosticEchoMetrics.Rerl = adaptorCallStats.audioStats.diagnosticStats.echoMetrics.rerl;
                    }

                    // Update noise levels
                    if (adaptorCallStats.audioStats.diagnosticStats.noiseLevels != null)
                    {
                        // Receive and transmit noise levels come from the same noiseLevels
                        // section, so they always change as a pair. If that section is absent,
                        // both keep the values from the last report that had one.
                        this.DiagnosticNoiseLevels.ReceiveLevel = adaptorCallStats.audioStats.diagnosticStats.noiseLevels.receiveLevel;
                        this.DiagnosticNoiseLevels.TransmitLevel = adaptorCallStats.audioStats.diagnosticStats.noiseLevels.transmitLevel;
                    }

                    // Update speech levels
                    if (adaptorCallStats.audioStats.diagnosticStats.speechLevels != null)
                    {
                        this.DiagnosticSpeechLevels.ReceiveLevel = adaptorCallStats.audioStats.diagnosticStats.speechLevels.receiveLevel;
                        this.DiagnosticSpeechLevels.TransmitLevel = adaptorCallStats.audioStats.diagnosticStats.speechLevels.transmitLevel;
                    }
                }

                // Update the VoiceCallReceiveInfo content.
                if (adaptorCallStats.audioStats.receiveInfo != null)
                {
                    // Audio stream info is copied without conversion. Bitrate, codec, address and
                    // port all come from the same receiveInfo section, so they always describe the
                    // same report.
                    this.VoiceCallReceiveInfo.Bitrate = adaptorCallStats.audioStats.receiveInfo.bitrate;
                    this.VoiceCallReceiveInfo.Codec = adaptorCallStats.audioStats.receiveInfo.codec;
                    this.VoiceCallReceiveInfo.IpAddress = adaptorCallStats.audioStats.receiveInfo.ipAddress;
                    this.VoiceCallReceiveInfo.IpPort = adaptorCallStats.audioStats.receiveInfo.ipPort;
                }

                // Update the VoiceCallTransmitInfo content.
                if (adaptorCallStats.audioStats.transmitInfo != null)
                {
                    this.VoiceCallTransmitInfo.Bitrate = adaptorCallStats.audioStats.transmitInfo.bitrate;
                    this.VoiceCallTransmitInfo.Codec = adaptorCallStats.audioStats.transmitInfo.codec;
                    this.VoiceCallTransmitInfo.IpAddress = adaptorCallStats.audioStats.transmitInfo.ipAddress;
                    this.VoiceCallTransmitInfo.IpPort = adaptorCallStats.audioStats.transmitInfo.ipPort;
                }

                // Update the voice call RTCP statistics content.
                if (adaptorCallStats.audioStats.rtcpStats != null)
                {
                    // All nine audio RTCP fields are copied as one group from the adaptor's
                    // rtcpStats. Nothing here adds to earlier values or compares with them, so
                    // each report's numbers replace the previous ones outright.
                    this.VoiceCallRtcpStats.BytesReceived = adaptorCallStats.audioStats.rtcpStats.bytesReceived;
                    this.VoiceCallRtcpStats.BytesSent = adaptorCallStats.audioStats.rtcpStats.bytesSent;
                    this.VoiceCallRtcpStats.CumulativeLost = adaptorCallStats.audioStats.rtcpStats.cumulativeLost;
                    this.VoiceCallRtcpStats.ExtendedMax = adaptorCallStats.audioStats.rtcpStats.extendedMax;
                    this.VoiceCallRtcpStats.FractionLost = adaptorCallStats.audioStats.rtcpStats.fractionLost;
                    this.VoiceCallRtcpStats.Jitter = adaptorCallStats.audioStats.rtcpStats.jitter;
                    this.VoiceCallRtcpStats.PacketsReceived = adaptorCallStats.audioStats.rtcpStats.packetsReceived;
                    this.VoiceCallRtcpStats.PacketsSent = adaptorCallStats.audioStats.rtcpStats.packetsSent;
                    this.VoiceCallRtcpStats.Rtt = adaptorCallStats.audioStats.rtcpStats.rtt;
                }

                // Update the voice call RTP statistics content.
                if (adaptorCallStats.audioStats.rtpStats != null)
                {
                    // Only the audio section carries RTP values. The video branch below writes no
                    // RTP statistics, so VoiceCallRtpStats reflects audio alone.
                    this.VoiceCallRtpStats.AverageJitter = adaptorCallStats.audioStats.rtpStats.averageJitter;
                    this.VoiceCallRtpStats.DiscardedPackets = adaptorCallStats.audioStats.rtpStats.discardedPackets;
                    this.VoiceCallRtpStats.MaxJitter = adaptorCallStats.audioStats.rtpStats.maxJitter;
                }
            }

            // Whether videoStats is present decides between filling and clearing. A call whose
            // reports switch between having video and not switches the four video properties
            // between live objects and null. Each switch back creates fresh objects that start at
            // their defaults. For example, if that report's video section lacks rtcpStats,
            // VideoCallRtcpStats.Rtt reads 0 rather than the value seen before video was dropped.
            if (adaptorCallStats.videoStats != null)
            {
                // Recreate the video objects if an earlier report without video cleared them.
                if (this.VideoCallFrameInfo == null)
                {
                    // The constructor and the else branch below always set or clear the four video
                    // objects together. A null VideoCallFrameInfo is therefore enough to show that
                    // all four need recreating, and that all four are non-null from here on.
                    this.VideoCallFrameInfo = new VideoFrameInfo();
                    this.VideoCallReceiveInfo = new VideoStreamConnectionInfo();
                    this.VideoCallRtcpStats = new RtcpStatistics();
                    this.VideoCallTransmitInfo = new VideoStreamConnectionInfo();
                }

                // Update the VideoCallFrameInfo content.
                if (adaptorCallStats.videoStats.frameInfo != null)
                {
                    // Frame counters are copied as reported. Nothing accumulates or checks them,
                    // so a lower value from the service simply replaces a higher one.
                    this.VideoCallFrameInfo.ErrorDecodeFrames = adaptorCallStats.videoStats.frameInfo.errorDecodeFrames;
                    this.VideoCallFrameInfo.ReceivedDeltaFrames = adaptorCallStats.videoStats.frameInfo.receivedDeltaFrames;
                    this.VideoCallFrameInfo.ReceivedKeyFrames = adaptorCallStats.videoStats.frameInfo.receivedKeyFrames;
                    this.VideoCallFrameInfo.SentDeltaFrames = adaptorCallStats.videoStats.frameInfo.sentDeltaFrames;
                    this.VideoCallFrameInfo.SentKeyFrames = adaptorCallStats.videoStats.frameInfo.sentKeyFrames;
                    this.VideoCallFrameInfo.ZeroDecodeFrames = adaptorCallStats.videoStats.frameInfo.zeroDecodeFrames;
                    this.VideoCallFrameInfo.ZeroEncodeFrames = adaptorCallStats.videoStats.frameInfo.zeroEncodeFrames;
                }

                // Update the VideoCallReceiveInfo content.
                if (adaptorCallStats.videoStats.receiveInfo != null)
                {
                    // The receive and transmit blocks copy the same member list into two separate
                    // VideoStreamConnectionInfo objects. Keeping the two lists alike keeps both
                    // directions showing the same fields.
                    this.VideoCallReceiveInfo.CallReference = adaptorCallStats.videoStats.receiveInfo.callReference;
                    this.VideoCallReceiveInfo.Codec = adaptorCallStats.videoStats.receiveInfo.codec;
                    this.VideoCallReceiveInfo.CodecBitrate = adaptorCallStats.videoStats.receiveInfo.codecBitrate;
                    this.VideoCallReceiveInfo.CodecFramerate = adaptorCallStats.videoStats.receiveInfo.codecFramerate;
                    this.VideoCallReceiveInfo.CodecHeight = adaptorCallStats.videoStats.receiveInfo.codecHeight;
                    this.VideoCallReceiveInfo.CodecLevel = adaptorCallStats.videoStats.receiveInfo.codecLevel;
                    // CurrentProfileLevel and NegotiatedProfileLevel are the only fields passed
                    // through VideoStreamConnectionInfo.Convert before being stored. Every other
                    // field in this block is copied from the adaptor unchanged.
                    this.VideoCallReceiveInfo.CurrentProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.receiveInfo.profileLevel);
                    this.VideoCallReceiveInfo.NegotiatedProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.receiveInfo.negotiatedProfileLevel);
                    this.VideoCallReceiveInfo.CurrentProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.receiveInfo.profileLevel);
                    this.VideoCallReceiveInfo.NegotiatedProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.receiveInfo.negotiatedProfileLevel);
                    this.VideoCallReceiveInfo.CodecWidth = adaptorCallStats.videoStats.receiveInfo.codecWidth;
                    this.VideoCallReceiveInfo.DscpTos = adaptorCallStats.videoStats.receiveInfo.dscpTOS;
                    this.VideoCallReceiveInfo.IpAddress = adaptorCallStats.videoStats.receiveInfo.ipAddress;
                    this.VideoCallReceiveInfo.IpPort = adaptorCallStats.videoStats.receiveInfo.ipPort;
                    this.VideoCallReceiveInfo.Mtu = adaptorCallStats.videoStats.receiveInfo.mtu;
                    this.VideoCallReceiveInfo.RtpPayloadType = adaptorCallStats.videoStats.receiveInfo.rtpPayloadType;
                }

                // Update the VideoCallTransmitInfo content.
                if (adaptorCallStats.videoStats.transmitInfo != null)
                {
                    // VideoCallTransmitInfo cannot be null here, because the recreate step above
                    // runs whenever videoStats is present.
                    this.VideoCallTransmitInfo.CallReference = adaptorCallStats.videoStats.transmitInfo.callReference;
                    this.VideoCallTransmitInfo.Codec = adaptorCallStats.videoStats.transmitInfo.codec;
                    this.VideoCallTransmitInfo.CodecBitrate = adaptorCallStats.videoStats.transmitInfo.codecBitrate;
                    this.VideoCallTransmitInfo.CodecFramerate = adaptorCallStats.videoStats.transmitInfo.codecFramerate;
                    this.VideoCallTransmitInfo.CodecHeight = adaptorCallStats.videoStats.transmitInfo.codecHeight;
                    this.VideoCallTransmitInfo.CodecLevel = adaptorCallStats.videoStats.transmitInfo.codecLevel;
                    this.VideoCallTransmitInfo.CurrentProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.transmitInfo.profileLevel);
                    this.VideoCallTransmitInfo.NegotiatedProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.transmitInfo.negotiatedProfileLevel);
                    this.VideoCallTransmitInfo.CurrentProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.transmitInfo.profileLevel);
                    this.VideoCallTransmitInfo.NegotiatedProfileLevel = VideoStreamConnectionInfo.Convert(adaptorCallStats.videoStats.transmitInfo.negotiatedProfileLevel);
                    this.VideoCallTransmitInfo.CodecWidth = adaptorCallStats.videoStats.transmitInfo.codecWidth;
                    this.VideoCallTransmitInfo.DscpTos = adaptorCallStats.videoStats.transmitInfo.dscpTOS;
                    this.VideoCallTransmitInfo.IpAddress = adaptorCallStats.videoStats.transmitInfo.ipAddress;
                    this.VideoCallTransmitInfo.IpPort = adaptorCallStats.videoStats.transmitInfo.ipPort;
                    this.VideoCallTransmitInfo.Mtu = adaptorCallStats.videoStats.transmitInfo.mtu;
                    this.VideoCallTransmitInfo.RtpPayloadType = adaptorCallStats.videoStats.transmitInfo.rtpPayloadType;
                }

                // Update the video call RTCP statistics content.
                if (adaptorCallStats.videoStats.rtcpStats != null)
                {
                    // Video RTCP uses the same nine fields as the audio RTCP block but writes into
                    // VideoCallRtcpStats. That object is non-null here because the step above
                    // recreated it if an earlier report had cleared it.
                    this.VideoCallRtcpStats.BytesReceived = adaptorCallStats.videoStats.rtcpStats.bytesReceived;
                    this.VideoCallRtcpStats.BytesSent = adaptorCallStats.videoStats.rtcpStats.bytesSent;
                    this.VideoCallRtcpStats.CumulativeLost = adaptorCallStats.videoStats.rtcpStats.cumulativeLost;
                    this.VideoCallRtcpStats.ExtendedMax = adaptorCallStats.videoStats.rtcpStats.extendedMax;
                    this.VideoCallRtcpStats.FractionLost = adaptorCallStats.videoStats.rtcpStats.fractionLost;
                    this.VideoCallRtcpStats.Jitter = adaptorCallStats.videoStats.rtcpStats.jitter;
                    this.VideoCallRtcpStats.PacketsReceived = adaptorCallStats.videoStats.rtcpStats.packetsReceived;
                    this.VideoCallRtcpStats.PacketsSent = adaptorCallStats.videoStats.rtcpStats.packetsSent;
                    this.VideoCallRtcpStats.Rtt = adaptorCallStats.videoStats.rtcpStats.rtt;
                }
            }
            else
            {
                // Setting these to null tells bindings that video is absent. The next report
                // with a video section recreates these objects. VoiceCallRtpStats
                // and all audio objects are never cleared.
                this.VideoCallFrameInfo = null;
                this.VideoCallReceiveInfo = null;
                this.VideoCallRtcpStats = null;
                // After this branch runs, every video property reads null until a report with
                // video arrives. Code that reads their members must test for null first.
                this.VideoCallTransmitInfo = null;
            }
        }
    }
}
