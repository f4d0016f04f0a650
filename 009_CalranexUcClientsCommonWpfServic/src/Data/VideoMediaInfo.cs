/*
 * Holds one video stream's description (stream id, native width and height, and the reason its
 * profile changed) as read-only dependency properties on a WPF Freezable. Values come in through
 * the public constructor or through static Convert factories that read the service-client or
 * callback-listener conversation adaptor types. The service-client type is the only outbound
 * target. Profile-change reasons pass through enum switches that throw ArgumentException on any
 * value without a case. The four Freezable copy overrides each run the base copy and then
 * CopyReadOnlyValues, so clones and frozen copies carry the source's values instead of the
 * registered defaults.
 */
using System;
using System.Text;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Setters are internal, so code in this assembly can change values after construction while
    /// other assemblies can only read them; once the instance is frozen, any set throws
    /// InvalidOperationException.
    /// </summary>
    public class VideoMediaInfo : Freezable
    {
        /// <summary>
        /// Registered with default -1, so an instance from CreateInstanceCore reports -1 until a
        /// constructor or CopyReadOnlyValues assigns a stream id.
        /// </summary>
        internal static readonly DependencyPropertyKey streamIdPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "streamId",
                typeof(int),
                typeof(VideoMediaInfo),
                new UIPropertyMetadata(-1));

        public static readonly DependencyProperty streamIdProperty =
            streamIdPropertyKey.DependencyProperty;

        public int streamId
        {
            get { return (int)GetValue(streamIdProperty); }
            internal set { SetValue(streamIdPropertyKey, value); }
        }

        /// <summary>
        /// Defaults to 0 until assigned; any int is stored as given, with no range check.
        /// </summary>
        internal static readonly DependencyPropertyKey nativeWidthPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "nativeWidth",
                typeof(int),
                typeof(VideoMediaInfo),
                new UIPropertyMetadata(0));

        public static readonly DependencyProperty nativeWidthProperty =
            nativeWidthPropertyKey.DependencyProperty;

        public int nativeWidth
        {
            get { return (int)GetValue(nativeWidthProperty); }
            internal set { SetValue(nativeWidthPropertyKey, value); }
        }

        /// <summary>
        /// Defaults to 0 like the width, and likewise accepts any int.
        /// </summary>
        internal static readonly DependencyPropertyKey nativeHeightPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "nativeHeight",
                typeof(int),
                typeof(VideoMediaInfo),
                new UIPropertyMetadata(0));

        public static readonly DependencyProperty nativeHeightProperty =
            nativeHeightPropertyKey.DependencyProperty;

        public int nativeHeight
        {
            get { return (int)GetValue(nativeHeightProperty); }
            internal set { SetValue(nativeHeightPropertyKey, value); }
        }

        /// <summary>
        /// Defaults to NoChange, the same value the NO_CHANGE adaptor member converts to.
        /// </summary>
        internal static readonly DependencyPropertyKey ProfileChangedReasonPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "ProfileChangedReason",
                typeof(ProfileChangedReason),
                typeof(VideoMediaInfo),
                new UIPropertyMetadata(ProfileChangedReason.NoChange));

        public static readonly DependencyProperty ProfileChangedReasonProperty =
            ProfileChangedReasonPropertyKey.DependencyProperty;

        public ProfileChangedReason ProfileChangedReason
        {
            get { return (ProfileChangedReason)GetValue(ProfileChangedReasonProperty); }
            internal set { SetValue(ProfileChangedReasonPropertyKey, value); }
        }

        /// <summary>
        /// Reserved for CreateInstanceCore; the copy overrides then fill its values from the
        /// source.
        /// </summary>
        private VideoMediaInfo() { } // Hide Constructor

        /// <summary>
        /// Stores the values as given with no validation. For example, (3, 640, 360, NoChange)
        /// yields streamId 3 and a 640 by 360 native size.
        /// </summary>
        public VideoMediaInfo(int streamId, int nativeWidth, int nativeHeight, ProfileChangedReason profileChangedReason)
        {
            this.streamId = streamId;
            this.nativeWidth = nativeWidth;
            this.nativeHeight = nativeHeight;
            ProfileChangedReason = profileChangedReason;
        }

        /// <summary>
        /// Produces five lines, header first. For stream 3 at 640 by 360 with NoChange, the
        /// remaining lines read "Stream ID: 3", "Native Width: 640", "Native Height: 360" and
        /// "Profile Changed Reason: NoChange", with the enum printed by name.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("-- Video Media Info--");
            sb.AppendLine("Stream ID: " + streamId);
            sb.AppendLine("Native Width: " + nativeWidth);
            sb.AppendLine("Native Height: " + nativeHeight);
            sb.AppendLine("Profile Changed Reason: " + ProfileChangedReason);
            return sb.ToString();
        }

        /// <summary>
        /// Copies the three integers directly and maps the reason through the outbound switch, so
        /// CameraChange goes out as STREAM_RENEGOTIATE_VIDEO. A reason with no case throws
        /// ArgumentException before the adaptor object is returned.
        /// </summary>
        internal static Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.VideoMediaInfo Convert(
            VideoMediaInfo servicesClientVideoMediaInfo)
        {
            var VideoMediaInfo = new ServiceAdaptors.ServiceClients.ConversationService.VideoMediaInfo()
            {
                streamId = servicesClientVideoMediaInfo.streamId,
                nativeWidth = servicesClientVideoMediaInfo.nativeWidth,
                nativeHeight = servicesClientVideoMediaInfo.nativeHeight,
                profileChangedReason = Convert(servicesClientVideoMediaInfo.ProfileChangedReason)
            };
            return (VideoMediaInfo);
        }

        /// <summary>
        /// Builds through the public constructor after converting the adaptor's
        /// profileChangedReason, so a bad reason throws before any instance exists.
        /// </summary>
        internal static VideoMediaInfo Convert(
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.VideoMediaInfo adaptorVideoMediaInfo)
        {
            return new VideoMediaInfo(adaptorVideoMediaInfo.streamId, adaptorVideoMediaInfo.nativeWidth,
                    adaptorVideoMediaInfo.nativeHeight, Convert(adaptorVideoMediaInfo.profileChangedReason));
        }

        /// <summary>
        /// Same as above for the callback-listener type; its reason goes through the
        /// callback-listener overload because the enum type differs.
        /// </summary>
        internal static VideoMediaInfo Convert(
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.VideoMediaInfo adaptorVideoMediaInfo)
        {
            return new VideoMediaInfo(adaptorVideoMediaInfo.streamId, adaptorVideoMediaInfo.nativeWidth,
                    adaptorVideoMediaInfo.nativeHeight, Convert(adaptorVideoMediaInfo.profileChangedReason));
        }

        /// <summary>
        /// STREAM_DYNAMIC_THROTTLE_ENCODER becomes EncoderThrottle and STREAM_UPDATE_BITRATE becomes
        /// LowBitrateMode, so the client side can tell them apart after conversion.
        /// </summary>
        internal static ProfileChangedReason Convert(
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason profileChangedReason)
        {
            // A reason outside the five cases, such as an integer cast to the enum, reaches
            // default and throws ArgumentException.
            switch (profileChangedReason)
            {
                // STREAM_UPDATE_BITRATE maps back to LowBitrateMode, so converting out and back
                // keeps LowBitrateMode.
                case ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_DYNAMIC_THROTTLE_ENCODER:
                    return ProfileChangedReason.EncoderThrottle;
                case ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_UPDATE_BITRATE:
                    return ProfileChangedReason.LowBitrateMode;
                case ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_ENCODER_PREFS_CHANGE:
                    // STREAM_ENCODER_PREFS_CHANGE pairs with DecoderThrottle here and in the
                    // outbound switch, so this pair also survives a round trip.
                    return ProfileChangedReason.DecoderThrottle;
                case ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_RENEGOTIATE_VIDEO:
                    return ProfileChangedReason.CameraChange;
                case ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.NO_CHANGE:
                    return ProfileChangedReason.NoChange;
                default:
                    throw new ArgumentException("Unexpected Profile Changed Reason");
            }
        }

        /// <summary>
        /// Mirrors the service-client switch case for case, so both adaptor sources yield the same
        /// client reason for the same member name.
        /// </summary>
        internal static ProfileChangedReason Convert(
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.ProfileChangedReason profileChangedReason)
        {
            switch (profileChangedReason)
            {
                case ServiceAdaptors.CallbackListeners.ConversationService.ProfileChangedReason.STREAM_DYNAMIC_THROTTLE_ENCODER:
                    return ProfileChangedReason.EncoderThrottle;
                case ServiceAdaptors.CallbackListeners.ConversationService.ProfileChangedReason.STREAM_UPDATE_BITRATE:
                    return ProfileChangedReason.LowBitrateMode;
                case ServiceAdaptors.CallbackListeners.ConversationService.ProfileChangedReason.STREAM_ENCODER_PREFS_CHANGE:
                    return ProfileChangedReason.DecoderThrottle;
                case ServiceAdaptors.CallbackListeners.ConversationService.ProfileChangedReason.STREAM_RENEGOTIATE_VIDEO:
                    return ProfileChangedReason.CameraChange;
                case ServiceAdaptors.CallbackListeners.ConversationService.ProfileChangedReason.NO_CHANGE:
                    return ProfileChangedReason.NoChange;
                default:
                    throw new ArgumentException("Unexpected Profile Changed Reason");
            }
        }

        /// <summary>
        /// Inverse of the service-client inbound switch for all five reasons; for example,
        /// DecoderThrottle leaves as STREAM_ENCODER_PREFS_CHANGE and comes back as DecoderThrottle.
        /// There is no outbound overload for the callback-listener enum.
        /// </summary>
        internal static Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason Convert(
        ProfileChangedReason profileChangedReason)
        {
            switch (profileChangedReason)
            {
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.ProfileChangedReason.EncoderThrottle:
                    return ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_DYNAMIC_THROTTLE_ENCODER;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.ProfileChangedReason.LowBitrateMode:
                    return ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_UPDATE_BITRATE;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.ProfileChangedReason.DecoderThrottle:
                    return ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_ENCODER_PREFS_CHANGE;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.ProfileChangedReason.CameraChange:
                    return ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.STREAM_RENEGOTIATE_VIDEO;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.ProfileChangedReason.NoChange:
                    return ServiceAdaptors.ServiceClients.ConversationService.ProfileChangedReason.NO_CHANGE;
                default:
                    throw new ArgumentException("Unexpected Profile Changed Reason");
            }
        }

        /// <summary>
        /// Supplies the blank instance for Freezable copies; its starting values (-1, 0, 0,
        /// NoChange) are replaced by the copy overrides below.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new VideoMediaInfo();
        }

        /// <summary>
        /// Freezable's own copy skips read-only dependency properties, so each copy path sets them
        /// here from the source.
        /// </summary>
        protected override void CloneCore(Freezable sourceFreezable)
        {
            // The base copy runs first, then the read-only values. Without the second call, a
            // clone of stream 3 at 640 by 360 would report streamId -1 and a 0 by 0 size.
            base.CloneCore(sourceFreezable);
            CopyReadOnlyValues((VideoMediaInfo)sourceFreezable);
        }

        /// <summary>
        /// Used for current-value clones; the read-only values are copied after the base step in
        /// the same way.
        /// </summary>
        protected override void CloneCurrentValueCore(Freezable sourceFreezable)
        {
            base.CloneCurrentValueCore(sourceFreezable);
            CopyReadOnlyValues((VideoMediaInfo)sourceFreezable);
        }

        /// <summary>
        /// Freezable freezes the new instance after this returns, so the read-only values must be
        /// written here; writing them after the freeze would throw InvalidOperationException.
        /// </summary>
        protected override void GetAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetAsFrozenCore(sourceFreezable);
            CopyReadOnlyValues((VideoMediaInfo)sourceFreezable);
        }

        /// <summary>
        /// Same ordering as the frozen copy above, for the current-value frozen copy.
        /// </summary>
        protected override void GetCurrentValueAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetCurrentValueAsFrozenCore(sourceFreezable);
            CopyReadOnlyValues((VideoMediaInfo)sourceFreezable);
        }

        /// <summary>
        /// Callers cast sourceFreezable to VideoMediaInfo; that holds because Freezable passes the
        /// instance being copied. The internal setters can write the read-only keys here because
        /// the target is not yet frozen.
        /// </summary>
        private void CopyReadOnlyValues(VideoMediaInfo source)
        {
            streamId = source.streamId;
            nativeWidth = source.nativeWidth;
            nativeHeight = source.nativeHeight;
            ProfileChangedReason = source.ProfileChangedReason;
        }
    }
}
