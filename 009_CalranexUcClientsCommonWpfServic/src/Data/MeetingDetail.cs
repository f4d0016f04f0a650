using System;
using System.Linq;
using System.Text;
using System.Windows;

using ServiceClients = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A client wrapper for an item returned from the Services Adaptor's
    /// WebConfService instance.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.  Therefore, the dependency properties are also readonly
    /// so that bound data is always made appropriately.
    /// </remarks>
    public class MeetingDetail : DependencyObject
    {
        #region meetingSummary

        /// <summary>
        /// The meeting summary
        /// </summary>
        internal static readonly DependencyPropertyKey MeetingSummaryPropertyKey =
            DependencyProperty.RegisterReadOnly("MeetingSummary", typeof(MeetingSummary), typeof(MeetingDetail),
                new UIPropertyMetadata(null));

        /// <summary>
        /// The meeting summary
        /// </summary>
        public static readonly DependencyProperty MeetingSummaryProperty = MeetingSummaryPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets the meeting summary.
        /// </summary>
        public MeetingSummary MeetingSummary
        {
            get { return (MeetingSummary)GetValue(MeetingSummaryProperty); }
            // This setter is public, unlike the other properties, but it still writes through the
            // read-only key, so only this class's code can actually reach SetValue with it.
            set { SetValue(MeetingSummaryPropertyKey, value); }
        }

        #endregion

        #region isRecurring

        /// <summary>
        /// Whether this meeting is a recurring meeting
        /// </summary>
        internal static readonly DependencyPropertyKey IsRecurringPropertyKey =
            DependencyProperty.RegisterReadOnly("IsRecurring", typeof(bool), typeof(MeetingDetail),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Whether this meeting is a recurring meeting
        /// </summary>
        public static readonly DependencyProperty IsRecurringProperty = IsRecurringPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether this meeting is a recurring meeting.
        /// </summary>
        public bool IsRecurring
        {
            get { return (bool)GetValue(IsRecurringProperty); }
            internal set { SetValue(IsRecurringPropertyKey, value); }
        }

        #endregion

        #region tollNum

        /// <summary>
        /// Toll number to access the meeting
        /// </summary>
        internal static readonly DependencyPropertyKey TollNumPropertyKey =
            DependencyProperty.RegisterReadOnly("TollNum", typeof(string), typeof(MeetingDetail),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Toll number to access the meeting
        /// </summary>
        public static readonly DependencyProperty TollNumProperty = TollNumPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets toll number to access the meeting.
        /// </summary>
        public string TollNum
        {
            get { return (string)GetValue(TollNumProperty); }
            internal set { SetValue(TollNumPropertyKey, value); }
        }

        #endregion

        #region tollFreeNum

        /// <summary>
        /// Toll free number to access the meeting
        /// </summary>
        internal static readonly DependencyPropertyKey TollFreeNumPropertyKey =
            DependencyProperty.RegisterReadOnly("TollFreeNum", typeof(string), typeof(MeetingDetail),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Toll free number to access the meeting
        /// </summary>
        public static readonly DependencyProperty TollFreeNumProperty = TollFreeNumPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets toll free number to access the meeting.
        /// </summary>
        public string TollFreeNum
        {
            get { return (string)GetValue(TollFreeNumProperty); }
            internal set { SetValue(TollFreeNumPropertyKey, value); }
        }

        #endregion

        #region meetingPassword

        /// <summary>
        /// password of the meeting
        /// </summary>
        internal static readonly DependencyPropertyKey MeetingPasswordPropertyKey =
            DependencyProperty.RegisterReadOnly("MeetingPassword", typeof(string), typeof(MeetingDetail),
                new UIPropertyMetadata(null));

        /// <summary>
        /// password of the meeting
        /// </summary>
        public static readonly DependencyProperty MeetingPasswordProperty = MeetingPasswordPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets password of the meeting.
        /// </summary>
        public string MeetingPassword
        {
            get { return (string)GetValue(MeetingPasswordProperty); }
            internal set { SetValue(MeetingPasswordPropertyKey, value); }
        }

        #endregion

        #region attendeeId

        /// <summary>
        /// Attendee ids of the meeting
        /// </summary>
        internal static readonly DependencyPropertyKey AttendeeIdPropertyKey =
            DependencyProperty.RegisterReadOnly("AttendeeId", typeof(string[]), typeof(MeetingDetail),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Attendee ids of the meeting
        /// </summary>
        public static readonly DependencyProperty AttendeeIdProperty = AttendeeIdPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the attendee ids of the meeting.
        /// </summary>
        public string[] AttendeeId
        {
            get { return (string[])GetValue(AttendeeIdProperty); }
            internal set { SetValue(AttendeeIdPropertyKey, value); }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of this MeetingDetail class.
        /// </summary>
        private MeetingDetail()
        {
        }

        /// <summary>
        /// Converts an adaptor meeting detail to a client MeetingDetail object.
        /// </summary>
        /// <param name="adaptorType">Adaptor meeting detail.</param>
        /// <returns>The converted MeetingDetail object.</returns>
        public static MeetingDetail Convert (global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingDetail adaptorType)
        {
            // The private constructor means instances only come from Convert, which copies every
            // field once. A null adaptorType throws NullReferenceException on the first field
            // access.
            MeetingDetail meetingDetail = new MeetingDetail();
            // The nested summary is converted through MeetingSummary.Convert, so a null summary is
            // handled, or not, by that method.
            meetingDetail.MeetingSummary = MeetingSummary.Convert(adaptorType.meetingSummary);
            meetingDetail.IsRecurring = adaptorType.isRecurring;
            meetingDetail.TollNum = adaptorType.tollNum;
            meetingDetail.TollFreeNum = adaptorType.tollFreeNum;
            meetingDetail.MeetingPassword = adaptorType.meetingPassword;
            // The attendee id array is assigned as the same array reference, not copied, so later
            // changes to the adaptor's array show up here as well.
            meetingDetail.AttendeeId = adaptorType.attendeeId;

            return meetingDetail;
        }
    }
}
