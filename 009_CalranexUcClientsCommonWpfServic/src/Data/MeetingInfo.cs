using System;
using System.Windows;
using Cis_Web_Conf_Msg = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;
using His_Web_Conf_Msg = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService;


namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Represents the meeting information. 
    /// </summary>
    public class MeetingInfo : DependencyObject
    {
        /// <summary>
        /// Property that gets the meeting id
        /// </summary>
        public string MeetingId
        {
            get { return (string)GetValue(MeetingIdProperty); }
            internal set { SetValue(MeetingIdPropertyKey, value); }
        }

        /// <summary>
        /// Property that gets the meeting title
        /// </summary>
        public string MeetingTitle
        {
            get { return (string)GetValue(MeetingTitleProperty); }
            internal set { SetValue(MeetingTitlePropertyKey, value); }
        }

        /// <summary>
        /// Property that gets attend URL
        /// </summary>
        public string AttendURL
        {
            get { return (string)GetValue(AttendURLProperty); }
            internal set { SetValue(AttendURLPropertyKey, value); }
        }

        /// <summary>
        /// Property that gets initiator attend URL
        /// </summary>
        public string InitiatorAttendURL
        {
            get { return (string)GetValue(InitiatorAttendURLProperty); }
            internal set { SetValue(InitiatorAttendURLPropertyKey, value); }
        }

        /// <summary>
        /// Property that gets numeric meeting password
        /// </summary>
        public string NumericMeetingPassword
        {
            get { return (string)GetValue(NumericMeetingPasswordProperty); }
            internal set { SetValue(NumericMeetingPasswordPropertyKey, value); }
        }

        /// <summary>
        /// Property that gets requested meeting password
        /// </summary>
        public string RequestedMeetingPassword
        {
            get { return (string)GetValue(RequestedMeetingPasswordProperty); }
            internal set { SetValue(RequestedMeetingPasswordPropertyKey, value); }
        }

        /// <summary>
        /// Converts from CallbackListeners to Wpf service
        /// </summary>
        /// <param name="callbackMeetingInfo">Callback listeners' meeting information</param>
        /// <returns>Wpf service meeting information</returns>
        public static MeetingInfo Convert(Cis_Web_Conf_Msg.MeetingInfo callbackMeetingInfo)
        {
            // Live callback data has no title, so MeetingTitle keeps its empty-string default.
            return new MeetingInfo()
            {
                MeetingId = callbackMeetingInfo.meetingId,
                AttendURL = callbackMeetingInfo.attendURL,
                InitiatorAttendURL = callbackMeetingInfo.initiatorAttendURL,
                NumericMeetingPassword = callbackMeetingInfo.numericMeetingPassword,
                RequestedMeetingPassword = callbackMeetingInfo.requestedMeetingPassword
            };
        }

        /// <summary>
        /// Converts from Service client to Wpf service
        /// </summary>
        /// <param name="webConfServiceMeetingInfo">Service client meeting information</param>
        /// <returns>Wpf service meeting information</returns>
        public static MeetingInfo Convert(His_Web_Conf_Msg.MeetingInfo webConfServiceMeetingInfo)
        {
            // Only the service-client form carries a meeting title, and it is the only source that
            // sets one.
            return new MeetingInfo()
            {
                MeetingTitle = webConfServiceMeetingInfo.meetingTitle,
                MeetingId = webConfServiceMeetingInfo.meetingId,
                AttendURL = webConfServiceMeetingInfo.attendURL,
                InitiatorAttendURL = webConfServiceMeetingInfo.initiatorAttendURL,
                NumericMeetingPassword = webConfServiceMeetingInfo.numericMeetingPassword,
                RequestedMeetingPassword = webConfServiceMeetingInfo.requestedMeetingPassword
            };
        }

        /// <summary>
        /// Deep copy MeetingInfo Object
        /// </summary>
        /// <returns>Cloned MeetingInfo Object</returns>
        public MeetingInfo Clone()
        {
            MeetingInfo clone = new MeetingInfo();
            // A new object is never null here, so this block always runs.
            if (clone != null)
            {
                // The values copied are strings, which are immutable, so sharing them gives the
                // same result as a deep copy. The clone has no link back to this object.
                clone.MeetingTitle = this.MeetingTitle;
                clone.MeetingId = this.MeetingId;
                clone.AttendURL = this.AttendURL;
                clone.InitiatorAttendURL = this.InitiatorAttendURL;
                clone.NumericMeetingPassword = this.NumericMeetingPassword;
                clone.RequestedMeetingPassword = this.RequestedMeetingPassword;
            }
            return clone;
        }

        /// <summary>
        /// MeetingId Property Definition
        /// </summary>
        internal static readonly DependencyPropertyKey MeetingIdPropertyKey = DependencyProperty.RegisterReadOnly("MeetingId", typeof(string), typeof(MeetingInfo), new UIPropertyMetadata(string.Empty));
        
        /// <summary>
        /// MeetingId Property Definition
        /// </summary>
        public static readonly DependencyProperty MeetingIdProperty = MeetingIdPropertyKey.DependencyProperty;

        /// <summary>
        /// MeetingTitle Property Definition
        /// </summary>
        internal static readonly DependencyPropertyKey MeetingTitlePropertyKey = DependencyProperty.RegisterReadOnly("MeetingTitle", typeof(string), typeof(MeetingInfo), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// MeetingTitleProperty Property Definition 
        /// </summary>
        public static readonly DependencyProperty MeetingTitleProperty = MeetingTitlePropertyKey.DependencyProperty;

        /// <summary>
        /// AttendURL Property Definition
        /// </summary>
        internal static readonly DependencyPropertyKey AttendURLPropertyKey = DependencyProperty.RegisterReadOnly("AttendURL", typeof(string), typeof(MeetingInfo), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// AttendURLProperty Property Definition 
        /// </summary>
        public static readonly DependencyProperty AttendURLProperty = AttendURLPropertyKey.DependencyProperty;

        /// <summary>
        /// InitiatorAttendURL Property Definition
        /// </summary>
        internal static readonly DependencyPropertyKey InitiatorAttendURLPropertyKey = DependencyProperty.RegisterReadOnly("InitiatorAttendURL", typeof(string), typeof(MeetingInfo), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// InitiatorAttendURLProperty Property Definition
        /// </summary>
        public static readonly DependencyProperty InitiatorAttendURLProperty = InitiatorAttendURLPropertyKey.DependencyProperty;

        /// <summary>
        /// NumericMeetingPassword Property Definition
        /// </summary>
        internal static readonly DependencyPropertyKey NumericMeetingPasswordPropertyKey = DependencyProperty.RegisterReadOnly("NumericMeetingPassword", typeof(string), typeof(MeetingInfo), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// NumericMeetingPassword Property Definition
        /// </summary>
        public static readonly DependencyProperty NumericMeetingPasswordProperty = NumericMeetingPasswordPropertyKey.DependencyProperty;

        /// <summary>
        /// RequestedMeetingPassword Property Definition
        /// </summary>
        internal static readonly DependencyPropertyKey RequestedMeetingPasswordPropertyKey = DependencyProperty.RegisterReadOnly("RequestedMeetingPassword", typeof(string), typeof(MeetingInfo), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// RequestedMeetingPasswordProperty Property Definition
        /// </summary>
        public static readonly DependencyProperty RequestedMeetingPasswordProperty = RequestedMeetingPasswordPropertyKey.DependencyProperty;
    }
}
