/*
 * A Freezable record of one media entry in communication history: media type, address, display
 * name and optional IM details. It is built from either the service-client Media or the
 * callback-listener Media. Two parallel Convert overloads map each namespace's MediaType enum to
 * the local one. Type and IMMediaInfo can only be set inside the class, while Address and
 * DisplayName have internal setters. CreateInstanceCore supplies the parameterless instance that
 * Freezable cloning needs.
 */
using System;
using System.Text;
using System.Windows;
using AdaptorBasicHistoricalNs = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
using CallbackListenerHistoricalNs = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class HistoricalMedia : Freezable
    {
        #region Public properties


        #region Type

        /// <summary>
        /// Defaults to IM, so an instance made by the parameterless constructor reports IM.
        /// </summary>
        private static readonly DependencyPropertyKey TypePropertyKey =
            DependencyProperty.RegisterReadOnly("Type", typeof(MediaType), typeof(HistoricalMedia),
                new UIPropertyMetadata(MediaType.IM));

        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;

        /// <summary>
        /// Contains the media (video, voice, web...) type
        /// </summary>
        public WpfServicesClient.Data.MediaType Type
        {
            get { return (MediaType)GetValue(TypeProperty); }
            private set { SetValue(TypePropertyKey, value); }
        }

        #endregion

        #region Address

        private static readonly DependencyPropertyKey AddressPropertyKey =
            DependencyProperty.RegisterReadOnly("Address", typeof(string), typeof(HistoricalMedia),
                                                new UIPropertyMetadata(null));

        public static readonly DependencyProperty AddressProperty = AddressPropertyKey.DependencyProperty;

        /// <summary>
        /// The internal setter lets code in this assembly change the address after construction.
        /// </summary>
        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            internal set { SetValue(AddressPropertyKey, value); }
        }

        #endregion

        #region DisplayName

        private static readonly DependencyPropertyKey DisplayNamePropertyKey =
            DependencyProperty.RegisterReadOnly("DisplayName", typeof(string), typeof(HistoricalMedia),
                                                new UIPropertyMetadata(null));

        public static readonly DependencyProperty DisplayNameProperty = DisplayNamePropertyKey.DependencyProperty;

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            internal set { SetValue(DisplayNamePropertyKey, value); }
        }

        #endregion

        #region IMMediaInfo

        /// <summary>
        /// Stays null unless the source media carried imMediaInfo.
        /// </summary>
        private static readonly DependencyPropertyKey IMMediaInfoPropertyKey =
            DependencyProperty.RegisterReadOnly("IMMediaInfo", typeof(IMMediaInfo), typeof(HistoricalMedia),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty IMMediaInfoProperty = IMMediaInfoPropertyKey.DependencyProperty;

        /// <summary>
        /// Gives more information about the media with MediaType.IM
        /// </summary> 
        public IMMediaInfo IMMediaInfo
        {
            get { return (IMMediaInfo)GetValue(IMMediaInfoProperty); }
            private set { SetValue(IMMediaInfoPropertyKey, value); }
        }

        #endregion
        #endregion
        #region Internal constructors
        /// <summary>
        /// Used by CreateInstanceCore. All properties keep their registered defaults.
        /// </summary>
        internal HistoricalMedia()
        {
        }

        /// <summary>
        /// DisplayName and IMMediaInfo stay null.
        /// </summary>
        internal HistoricalMedia(MediaType type, string address)
        {
            Address = address;
            Type = type;
        }
        #endregion
        #region internal static methods

        /// <summary>
        /// Two overloads are needed because the two namespaces declare separate MediaType enums
        /// with the same member names. An unmapped value throws ArgumentException.
        /// </summary>
        internal static MediaType Convert(AdaptorBasicHistoricalNs.MediaType adaptorType)
        {
            switch (adaptorType)
            {
                case AdaptorBasicHistoricalNs.MediaType.IM:
                    return MediaType.IM;

                case AdaptorBasicHistoricalNs.MediaType.VIDEO:
                    return MediaType.Video;

                case AdaptorBasicHistoricalNs.MediaType.VOICE:
                    return MediaType.Voice;

                case AdaptorBasicHistoricalNs.MediaType.WEB:
                    return MediaType.Web;

                default:
                    throw new ArgumentException("Unexpected media type");
            }
        }

        /// <summary>
        /// Mirrors the overload above for the callback-listener enum, with the same four mappings
        /// and the same exception.
        /// </summary>
        internal static MediaType Convert(CallbackListenerHistoricalNs.MediaType adaptorType)
        {
            switch (adaptorType)
            {
                case CallbackListenerHistoricalNs.MediaType.IM:
                    return MediaType.IM;

                case CallbackListenerHistoricalNs.MediaType.VIDEO:
                    return MediaType.Video;

                case CallbackListenerHistoricalNs.MediaType.VOICE:
                    return MediaType.Voice;

                case CallbackListenerHistoricalNs.MediaType.WEB:
                    return MediaType.Web;

                default:
                    throw new ArgumentException("Unexpected media type");
            }
        }

        /// <summary>
        /// Address is set before Convert, so an unmapped type throws after the address is already
        /// assigned.
        /// </summary>
        internal HistoricalMedia(AdaptorBasicHistoricalNs.Media media)
        {
            Address = media.address;
            Type = Convert(media.type);
            DisplayName = media.displayName;
            if(media.imMediaInfo != null)
            {
                IMMediaInfo = WpfServicesClient.Data.IMMediaInfo.Convert(media.imMediaInfo);
            }
        }

        /// <summary>
        /// Same steps as the service-client constructor, but for media arriving through the
        /// callback listener.
        /// </summary>
        internal HistoricalMedia(CallbackListenerHistoricalNs.Media media)
        {
            Address = media.address;
            Type = Convert(media.type);
            DisplayName = media.displayName;
            if (media.imMediaInfo != null)
            {
                IMMediaInfo = WpfServicesClient.Data.IMMediaInfo.Convert(media.imMediaInfo);
            }
        }
        #endregion
        #region Public obvious methods

        /// <summary>
        /// Returns true only when obj is a Media whose Type equals this Type. Address, DisplayName
        /// and IM details are not compared.
        /// </summary>
        public bool Equals(Object obj)
        {
            var media = obj is Media;
            if(media)
            {
                Media c = (Media)obj;
                if (c.Type.Equals(Type))
                {
                    return true;
                }
            }
            return false;            
        }

        /// <summary>
        /// Produces a three-line text with a header, the type and the address. DisplayName and
        /// IMMediaInfo are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();

            retVal.AppendLine("-- Historical Media --");
            retVal.AppendLine("Type: " + Type);
            retVal.AppendLine("Address: " + Address);          
  
            return retVal.ToString();
        }
       #endregion
        #region Freezable functions

         /// <summary>
         /// Freezable calls this to get a blank instance when cloning, and then copies the property
         /// values into it.
         /// </summary>
         protected override Freezable CreateInstanceCore()
        {
            return new HistoricalMedia();
        }

        #endregion

    }
}
