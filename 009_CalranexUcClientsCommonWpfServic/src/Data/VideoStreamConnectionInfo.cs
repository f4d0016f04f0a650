/*
 * Describes one video stream connection as read-only WPF dependency properties: codec settings, a
 * current and a negotiated H.264 profile level, network address, and packet parameters. It also
 * translates between the client-side ProfileLevel enum and the ProfileLevel enums of the phone
 * service client, the video service client and the video callback listener. Three Convert
 * overloads map service values into the client enum, and C# picks among them by the argument's
 * type. ConvertPhoneService and ConvertVideoService map client values back out. All five switches
 * list the same seventeen levels, and any other value throws ArgumentException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Inherits DependencyObject's thread affinity, so every property read and write must happen on
    /// the thread that created the instance.
    /// </summary>
    public class VideoStreamConnectionInfo : DependencyObject
    {
        /// <summary>
        /// Every property here follows one pattern. An internal key authorizes SetValue, a public
        /// identifier is derived from it, and a wrapper reads through the identifier and writes
        /// through the key. As a result, code outside this assembly can bind to CallReference and
        /// read it, but cannot set it.
        /// </summary>
        internal static readonly DependencyPropertyKey CallReferencePropertyKey = DependencyProperty.RegisterReadOnly("CallReference", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        /// <summary>
        /// Passing this read-only identifier to SetValue throws, which is why the setter below has
        /// to use CallReferencePropertyKey.
        /// </summary>
        public static readonly DependencyProperty CallReferenceProperty = CallReferencePropertyKey.DependencyProperty;

        /// <summary>
        /// Codec defaults to null rather than an empty string, so readers and bindings see null
        /// until the value is set and must handle it.
        /// </summary>
        internal static readonly DependencyPropertyKey CodecPropertyKey = DependencyProperty.RegisterReadOnly("Codec", typeof(string), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(null));

        public static readonly DependencyProperty CodecProperty = CodecPropertyKey.DependencyProperty;

        /// <summary>
        /// The metadata default must match the registered type. A boxed int 0 fits typeof(int), but
        /// a default such as 0L would make registration fail in the type initializer, and with it
        /// every use of this class.
        /// </summary>
        internal static readonly DependencyPropertyKey CodecBitratePropertyKey = DependencyProperty.RegisterReadOnly("CodecBitrate", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty CodecBitrateProperty = CodecBitratePropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey CodecFrameratePropertyKey = DependencyProperty.RegisterReadOnly("CodecFramerate", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty CodecFramerateProperty = CodecFrameratePropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey CodecHeightPropertyKey = DependencyProperty.RegisterReadOnly("CodecHeight", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty CodecHeightProperty = CodecHeightPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey CodecLevelPropertyKey = DependencyProperty.RegisterReadOnly("CodecLevel", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty CodecLevelProperty = CodecLevelPropertyKey.DependencyProperty;

        /// <summary>
        /// Both profile-level properties default to H264ProfileNone. Each converter below maps this
        /// member to and from the service-side H264_PROFILE_NONE, so an unset property converts
        /// cleanly in either direction.
        /// </summary>
        internal static readonly DependencyPropertyKey CurrentProfileLevelPropertyKey = DependencyProperty.RegisterReadOnly("CurrentProfileLevel", typeof(ProfileLevel), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(ProfileLevel.H264ProfileNone));

        public static readonly DependencyProperty CurrentProfileLevelProperty = CurrentProfileLevelPropertyKey.DependencyProperty;

        /// <summary>
        /// This value is stored separately from CurrentProfileLevel. Nothing in this class derives
        /// one from the other or checks that they agree, so each must be set on its own.
        /// </summary>
        internal static readonly DependencyPropertyKey NegotiatedProfileLevelPropertyKey = DependencyProperty.RegisterReadOnly("NegotiatedProfileLevel", typeof(ProfileLevel), typeof(VideoStreamConnectionInfo),
           new UIPropertyMetadata(ProfileLevel.H264ProfileNone));

        public static readonly DependencyProperty NegotiatedProfileLevelProperty = NegotiatedProfileLevelPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey CodecWidthPropertyKey = DependencyProperty.RegisterReadOnly("CodecWidth", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty CodecWidthProperty = CodecWidthPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey DscpTosPropertyKey = DependencyProperty.RegisterReadOnly("DscpTos", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty DscpTosProperty = DscpTosPropertyKey.DependencyProperty;

        /// <summary>
        /// The address is kept as plain text, as given. Nothing here parses or validates it, and it
        /// stays null until set.
        /// </summary>
        internal static readonly DependencyPropertyKey IpAddressPropertyKey = DependencyProperty.RegisterReadOnly("IpAddress", typeof(string), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(null));

        public static readonly DependencyProperty IpAddressProperty = IpAddressPropertyKey.DependencyProperty;

        /// <summary>
        /// No range check is applied, so any int, including negative values or values above 65535,
        /// is stored as given.
        /// </summary>
        internal static readonly DependencyPropertyKey IpPortPropertyKey = DependencyProperty.RegisterReadOnly("IpPort", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty IpPortProperty = IpPortPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey MtuPropertyKey = DependencyProperty.RegisterReadOnly("Mtu", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty MtuProperty = MtuPropertyKey.DependencyProperty;

        /// <summary>
        /// Stored without validation, like the other integer fields; the default 0 is what readers
        /// see before the first write.
        /// </summary>
        internal static readonly DependencyPropertyKey RtpPayloadTypePropertyKey = DependencyProperty.RegisterReadOnly("RtpPayloadType", typeof(int), typeof(VideoStreamConnectionInfo),
          new UIPropertyMetadata(0));

        public static readonly DependencyProperty RtpPayloadTypeProperty = RtpPayloadTypePropertyKey.DependencyProperty;

        /// <summary>
        /// Bindings and XAML read dependency properties through CallReferenceProperty and do not
        /// call this wrapper. Logic added to this getter or setter would therefore be skipped by
        /// those paths and by direct SetValue calls with the key.
        /// </summary>
        public int CallReference
        {
            get { return (int)GetValue(CallReferenceProperty); }
            internal set { SetValue(CallReferencePropertyKey, value); }
        }

        public string Codec
        {
            get { return (string)GetValue(CodecProperty); }
            // The internal setter keeps writes inside this assembly. The cast in the getter relies
            // on the registration type being string, so a null value passes through unchanged.
            internal set { SetValue(CodecPropertyKey, value); }
        }

        public int CodecBitrate
        {
            get { return (int)GetValue(CodecBitrateProperty); }
            internal set { SetValue(CodecBitratePropertyKey, value); }
        }

        public int CodecFramerate
        {
            get { return (int)GetValue(CodecFramerateProperty); }
            internal set { SetValue(CodecFrameratePropertyKey, value); }
        }

        public int CodecHeight
        {
            get { return (int)GetValue(CodecHeightProperty); }
            internal set { SetValue(CodecHeightPropertyKey, value); }
        }

        public int CodecLevel
        {
            get { return (int)GetValue(CodecLevelProperty); }
            internal set { SetValue(CodecLevelPropertyKey, value); }
        }

        public ProfileLevel CurrentProfileLevel
        {
            // GetValue returns object, and the cast unboxes it to the client enum. It never fails,
            // because registration fixed the property type to ProfileLevel.
            get { return (ProfileLevel)GetValue(CurrentProfileLevelProperty); }
            internal set { SetValue(CurrentProfileLevelPropertyKey, value); }
        }

        public ProfileLevel NegotiatedProfileLevel
        {
            get { return (ProfileLevel)GetValue(NegotiatedProfileLevelProperty); }
            internal set { SetValue(NegotiatedProfileLevelPropertyKey, value); }
        }

        public int CodecWidth
        {
            get { return (int)GetValue(CodecWidthProperty); }
            internal set { SetValue(CodecWidthPropertyKey, value); }
        }

        public int DscpTos
        {
            get { return (int)GetValue(DscpTosProperty); }
            internal set { SetValue(DscpTosPropertyKey, value); }
        }

        public string IpAddress
        {
            get { return (string)GetValue(IpAddressProperty); }
            internal set { SetValue(IpAddressPropertyKey, value); }
        }

        public int IpPort
        {
            get { return (int)GetValue(IpPortProperty); }
            internal set { SetValue(IpPortPropertyKey, value); }
        }

        public int Mtu
        {
            get { return (int)GetValue(MtuProperty); }
            internal set { SetValue(MtuPropertyKey, value); }
        }

        public int RtpPayloadType
        {
            get { return (int)GetValue(RtpPayloadTypeProperty); }
            internal set { SetValue(RtpPayloadTypePropertyKey, value); }
        }

        /// <summary>
        /// Maps the phone service client's enum onto the client ProfileLevel one member at a time.
        /// For example, H264_PROFILE_1_B becomes H264Profile1B and H264_PROFILE_NONE becomes
        /// H264ProfileNone. ConvertPhoneService undoes this for every listed member, so converting
        /// out and back returns the starting value.
        /// </summary>
        internal static ProfileLevel Convert(ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel profileLevel)
        {
            switch (profileLevel)
            {
                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1:
                    return ProfileLevel.H264Profile1;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_1:
                    return ProfileLevel.H264Profile1_1;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_2:
                    return ProfileLevel.H264Profile1_2;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_3:
                    return ProfileLevel.H264Profile1_3;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_B:
                    return ProfileLevel.H264Profile1B;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_2:
                    return ProfileLevel.H264Profile2;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_2_1:
                    return ProfileLevel.H264Profile2_1;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_2_2:
                    return ProfileLevel.H264Profile2_2;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_3:
                    return ProfileLevel.H264Profile3;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_3_1:
                    return ProfileLevel.H264Profile3_1;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_3_2:
                    return ProfileLevel.H264Profile3_2;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_4:
                    return ProfileLevel.H264Profile4;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_4_1:
                    return ProfileLevel.H264Profile4_1;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_4_2:
                    return ProfileLevel.H264Profile4_2;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_5:
                    return ProfileLevel.H264Profile5;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_5_1:
                    return ProfileLevel.H264Profile5_1;

                case ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_NONE:
                    return ProfileLevel.H264ProfileNone;

                // Reached by any value outside the seventeen named cases, such as an integer cast
                // to the enum or a member the service enum has but this switch lacks. The caller
                // gets an ArgumentException instead of a fallback level.
                default:
                    throw new ArgumentException("Unexpected Profile Level");
            }
        }

        /// <summary>
        /// The same seventeen-entry mapping, applied to the video service client's enum. Because
        /// the overloads differ only in parameter type, a caller passing a value of this enum gets
        /// this method without naming the source service.
        /// </summary>
        internal static ProfileLevel Convert(ServiceAdaptors.ServiceClients.VideoService.ProfileLevel profileLevel)
        {
            switch (profileLevel)
            {
                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1:
                    return ProfileLevel.H264Profile1;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_1:
                    return ProfileLevel.H264Profile1_1;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_2:
                    return ProfileLevel.H264Profile1_2;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_3:
                    return ProfileLevel.H264Profile1_3;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_B:
                    return ProfileLevel.H264Profile1B;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_2:
                    return ProfileLevel.H264Profile2;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_2_1:
                    return ProfileLevel.H264Profile2_1;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_2_2:
                    return ProfileLevel.H264Profile2_2;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_3:
                    return ProfileLevel.H264Profile3;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_3_1:
                    return ProfileLevel.H264Profile3_1;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_3_2:
                    return ProfileLevel.H264Profile3_2;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_4:
                    return ProfileLevel.H264Profile4;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_4_1:
                    return ProfileLevel.H264Profile4_1;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_4_2:
                    return ProfileLevel.H264Profile4_2;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_5:
                    return ProfileLevel.H264Profile5;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_5_1:
                    return ProfileLevel.H264Profile5_1;

                case ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_NONE:
                    return ProfileLevel.H264ProfileNone;

                default:
                    // As in the phone service overload, any unlisted value throws instead of
                    // falling back to H264ProfileNone.
                    throw new ArgumentException("Unexpected Profile Level");
            }
        }

        /// <summary>
        /// Third source enum, from the video callback listener, mapped with the same
        /// member-for-member table as the two service client overloads.
        /// </summary>
        internal static ProfileLevel Convert(ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel profileLevel)
        {
            switch (profileLevel)
            {
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_1:
                    return ProfileLevel.H264Profile1;

                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_1_1:
                    return ProfileLevel.H264Profile1_1;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_1_2:
                    return ProfileLevel.H264Profile1_2;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_1_3:
                    return ProfileLevel.H264Profile1_3;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_1_B:
                    return ProfileLevel.H264Profile1B;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_2:
                    return ProfileLevel.H264Profile2;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_2_1:
                    return ProfileLevel.H264Profile2_1;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_2_2:
                    return ProfileLevel.H264Profile2_2;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_3:
                    return ProfileLevel.H264Profile3;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_3_1:
                    return ProfileLevel.H264Profile3_1;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_3_2:
                    return ProfileLevel.H264Profile3_2;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_4:
                    return ProfileLevel.H264Profile4;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_4_1:
                    return ProfileLevel.H264Profile4_1;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_4_2:
                    return ProfileLevel.H264Profile4_2;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_5:
                    return ProfileLevel.H264Profile5;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_5_1:
                    return ProfileLevel.H264Profile5_1;
                case ServiceAdaptors.CallbackListeners.VideoService.ProfileLevel.H264_PROFILE_NONE:
                    return ProfileLevel.H264ProfileNone;

                default:
                    // Throws ArgumentException for any value not matched above. A level added to
                    // the listener enum must also get a case here.
                    throw new ArgumentException("Unexpected Profile Level");
            }
        }

        /// <summary>
        /// This reverses the phone service Convert overload. It needs a distinct name because its
        /// parameter type is the same as ConvertVideoService's, and C# cannot overload methods on
        /// return type alone.
        /// </summary>
        internal static ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel ConvertPhoneService(ProfileLevel profileLevel)
        {
            switch (profileLevel)
            {
                case ProfileLevel.H264Profile1:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1;

                case ProfileLevel.H264Profile1_1:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_1;

                case ProfileLevel.H264Profile1_2:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_2;

                case ProfileLevel.H264Profile1_3:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_3;

                case ProfileLevel.H264Profile1B:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_1_B;

                case ProfileLevel.H264Profile2:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_2;

                case ProfileLevel.H264Profile2_1:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_2_1;

                case ProfileLevel.H264Profile2_2:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_2_2;

                case ProfileLevel.H264Profile3:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_3;

                case ProfileLevel.H264Profile3_1:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_3_1;

                case ProfileLevel.H264Profile3_2:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_3_2;

                case ProfileLevel.H264Profile4:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_4;

                case ProfileLevel.H264Profile4_1:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_4_1;

                case ProfileLevel.H264Profile4_2:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_4_2;

                case ProfileLevel.H264Profile5:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_5;

                case ProfileLevel.H264Profile5_1:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_5_1;

                case ProfileLevel.H264ProfileNone:
                    return ServiceAdaptors.ServiceClients.PhoneService.ProfileLevel.H264_PROFILE_NONE;

                default:
                    // Reached only by ProfileLevel values outside the seventeen named members. If
                    // ProfileLevel gains a member, it throws here, and in the other switches,
                    // until a case is added to each.
                    throw new ArgumentException("Unexpected Profile Level");
            }
        }

        /// <summary>
        /// This reverses the video service client Convert overload. For example, H264Profile4_2
        /// becomes H264_PROFILE_4_2, and passing that back to Convert yields H264Profile4_2 again.
        /// </summary>
        internal static ServiceAdaptors.ServiceClients.VideoService.ProfileLevel ConvertVideoService(ProfileLevel profileLevel)
        {
            switch (profileLevel)
            {
                case ProfileLevel.H264Profile1:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1;

                case ProfileLevel.H264Profile1_1:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_1;

                case ProfileLevel.H264Profile1_2:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_2;

                case ProfileLevel.H264Profile1_3:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_3;

                case ProfileLevel.H264Profile1B:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_1_B;

                case ProfileLevel.H264Profile2:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_2;

                case ProfileLevel.H264Profile2_1:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_2_1;

                case ProfileLevel.H264Profile2_2:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_2_2;

                case ProfileLevel.H264Profile3:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_3;

                case ProfileLevel.H264Profile3_1:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_3_1;

                case ProfileLevel.H264Profile3_2:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_3_2;

                case ProfileLevel.H264Profile4:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_4;

                case ProfileLevel.H264Profile4_1:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_4_1;

                case ProfileLevel.H264Profile4_2:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_4_2;

                case ProfileLevel.H264Profile5:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_5;

                case ProfileLevel.H264Profile5_1:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_5_1;

                case ProfileLevel.H264ProfileNone:
                    return ServiceAdaptors.ServiceClients.VideoService.ProfileLevel.H264_PROFILE_NONE;

                default:
                    // Any unlisted value throws ArgumentException, so a caller holding an
                    // out-of-range ProfileLevel must handle the exception.
                    throw new ArgumentException("Unexpected Profile Level");
            }
        }
    }
}
