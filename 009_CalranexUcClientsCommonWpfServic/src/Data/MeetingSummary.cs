/*
 * Holds one web-conference meeting as read-only dependency properties built from the service-layer
 * summary, and sets StartOrJoin on its capabilities either at once for a host or when the start
 * time is reached for anyone else. Convert fills every property, and the StartDateTime assignment
 * runs OnStartDateTimeChanged, which for a non-host arms a DispatcherTimer for the remaining wait.
 * Each tick either re-arms the timer while the start is still ahead or sets the capability and
 * drops the timer. The meetingCapabilitiesTimer field is the only state the timer methods share,
 * and null there means no wait is pending.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    public class MeetingSummary : DependencyObject
    {
        /// <summary>
        /// Holds the one pending start-time timer, or null when none is armed; every caller of
        /// StartMeetingCapabilitiesTimer first makes sure it is null, by a check or through
        /// StopAndRemoveMeetingCapabilitiesTimer, so no earlier timer is left with a handler
        /// attached.
        /// </summary>
        internal DispatcherTimer meetingCapabilitiesTimer;

        /// <summary>
        /// The key is internal so code in this assembly can set IsHost; it must hold its final
        /// value before StartDateTime changes, because the start-time callback reads it to choose
        /// between enabling StartOrJoin at once and arming a timer.
        /// </summary>
        internal static readonly DependencyPropertyKey IsHostPropertyKey = DependencyProperty.RegisterReadOnly(
                "IsHost",
                typeof(bool),
                typeof(MeetingSummary),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsHostProperty = IsHostPropertyKey.DependencyProperty;

        public bool IsHost
        {
            get
            {
                return (bool)GetValue(IsHostProperty);
            }
            internal set
            {
                SetValue(IsHostPropertyKey, value);
            }
        }

        internal static readonly DependencyPropertyKey MeetingKeyPropertyKey =
            DependencyProperty.RegisterReadOnly("MeetingKey", typeof(string), typeof(MeetingSummary), new UIPropertyMetadata(null));

        public static readonly DependencyProperty MeetingKeyProperty = MeetingKeyPropertyKey.DependencyProperty;

        public string MeetingKey
        {
            get
            {
                return (string)GetValue(MeetingKeyProperty);
            }
            internal set
            {
                SetValue(MeetingKeyPropertyKey, value);
            }
        }

        internal static readonly DependencyPropertyKey ConferenceNamePropertyKey = DependencyProperty.RegisterReadOnly(
            "ConferenceName", typeof(string), typeof(MeetingSummary), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ConferenceNameProperty = ConferenceNamePropertyKey.DependencyProperty;

        public string ConferenceName
        {
            get
            {
                return (string)GetValue(ConferenceNameProperty);
            }
            internal set
            {
                SetValue(ConferenceNamePropertyKey, value);
            }
        }

        internal static readonly DependencyPropertyKey ContactPropertyKey = DependencyProperty.RegisterReadOnly(
            "Contact", typeof(Contact), typeof(MeetingSummary), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ContactProperty = ContactPropertyKey.DependencyProperty;

        public Contact Contact
        {
            get
            {
                return (Contact)GetValue(ContactProperty);
            }
            internal set
            {
                SetValue(ContactPropertyKey, value);
            }
        }

        internal static readonly DependencyPropertyKey HostEmailPropertyKey = DependencyProperty.RegisterReadOnly(
            "HostEmail", typeof(string), typeof(MeetingSummary), new UIPropertyMetadata(null));

        public static readonly DependencyProperty HostEmailProperty = HostEmailPropertyKey.DependencyProperty;

        public string HostEmail
        {
            get
            {
                return (string)GetValue(HostEmailProperty);
            }
            internal set
            {
                SetValue(HostEmailPropertyKey, value);
            }
        }

        /// <summary>
        /// Changing this value runs OnStartDateTimeChanged; assigning default(DateTime), the
        /// registered default, to a new instance is no change, so it neither enables StartOrJoin
        /// nor arms a timer.
        /// </summary>
        internal static readonly DependencyPropertyKey StartDateTimePropertyKey = DependencyProperty.RegisterReadOnly(
            "StartDateTime", typeof(DateTime), typeof(MeetingSummary), new UIPropertyMetadata(default(DateTime), OnStartDateTimeChanged));

        public static readonly DependencyProperty StartDateTimeProperty = StartDateTimePropertyKey.DependencyProperty;

        public DateTime StartDateTime
        {
            get
            {
                return (DateTime)GetValue(StartDateTimeProperty);
            }
            internal set
            {
                SetValue(StartDateTimePropertyKey, value);
            }
        }

        /// <summary>
        /// The default is 0, like the value-type defaults used elsewhere.
        /// </summary>
        internal static readonly DependencyPropertyKey DurationPropertyKey = DependencyProperty.RegisterReadOnly(
            "Duration", typeof(long), typeof(MeetingSummary), new UIPropertyMetadata((long)0));

        public static readonly DependencyProperty DurationProperty = DurationPropertyKey.DependencyProperty;

        public long Duration
        {
            get
            {
                return (long)GetValue(DurationProperty);
            }
            internal set
            {
                SetValue(DurationPropertyKey, value);
            }
        }

        /// <summary>
        /// Must be non-null before StartDateTime changes, since both the start-time callback and
        /// the timer tick write StartOrJoin on this object.
        /// </summary>
        internal static readonly DependencyPropertyKey MeetingCapabilitiesPropertyKey = DependencyProperty.RegisterReadOnly(
            "MeetingCapabilities", typeof(MeetingCapabilities), typeof(MeetingSummary), new UIPropertyMetadata(null));

        public static readonly DependencyProperty MeetingCapabilitiesProperty = MeetingCapabilitiesPropertyKey.DependencyProperty;

        public MeetingCapabilities MeetingCapabilities
        {
            get
            {
                return (MeetingCapabilities)GetValue(MeetingCapabilitiesProperty);
            }
            internal set
            {
                SetValue(MeetingCapabilitiesPropertyKey, value);
            }
        }

        /// <summary>
        /// Constructor for MeetingSummary.
        /// </summary>
        /// <remarks>
        /// Private so that only the Convert method can instantiate this class.
        /// </remarks>
        private MeetingSummary()
        {
        }

        /// <summary>
        /// Destructor. Try and release DispatchTimer since it's a big risk for mem leak
        /// </summary>
        ~MeetingSummary()
        {
            StopAndRemoveMeetingCapabilitiesTimer();
        }

        private void OnMeetingCapabilitiesTimerTick(object sender, EventArgs e)
        {
            // Runs on the dispatcher thread. If the start time is still ahead, the wait was longer
            // than one interval allows, so a new timer covers the rest. Otherwise the timer is removed.
            if (this.StartDateTime.Ticks > DateTime.UtcNow.Ticks)
            {
                StopAndRemoveMeetingCapabilitiesTimer();
                StartMeetingCapabilitiesTimer(this);
                return;
            }

            // The start time has been reached or passed, so the capability is turned on and the
            // timer is removed so it cannot fire again.
            this.MeetingCapabilities.StartOrJoin = true;
            StopAndRemoveMeetingCapabilitiesTimer();
        }

        private void StartMeetingCapabilitiesTimer(MeetingSummary meetingSummary)
        {
            DateTime meetingStartTime = meetingSummary.StartDateTime;

            // StartDateTime is compared with UtcNow, so it is treated as a UTC time; a start
            // already in the past arms nothing and leaves StartOrJoin as it is, while a start
            // equal to now still arms a timer with an interval of about zero.
            if (meetingStartTime.Ticks >= DateTime.UtcNow.Ticks)
            {
                // The parameterless constructor binds the timer to the dispatcher of the calling
                // thread, so ticks arrive on the thread that set StartDateTime.
                meetingSummary.meetingCapabilitiesTimer = new DispatcherTimer();
                // The interval is the remaining wait, capped at the longest interval the timer
                // accepts. For example, a start 90 seconds away gives a 90-second interval. UtcNow
                // is read a second time here, so the interval is a little shorter than the gap
                // tested above.
                TimeSpan remainingWait = new TimeSpan((meetingStartTime.Ticks - DateTime.UtcNow.Ticks));
                // int.MaxValue milliseconds, about 24.8 days, is the largest Interval
                // DispatcherTimer accepts; a start 30 days away first waits about 24.8 days, then
                // the tick finds the start still ahead and re-arms for the remaining 5.2 days.
                TimeSpan longestWait = TimeSpan.FromMilliseconds(int.MaxValue);
                meetingSummary.meetingCapabilitiesTimer.Interval = remainingWait > longestWait ? longestWait : remainingWait;
                // At each call site meetingSummary is this instance, so this subscription matches
                // the handler that StopAndRemoveMeetingCapabilitiesTimer later detaches from
                // this.OnMeetingCapabilitiesTimerTick.
                meetingSummary.meetingCapabilitiesTimer.Tick += meetingSummary.OnMeetingCapabilitiesTimerTick;
                meetingSummary.meetingCapabilitiesTimer.Start();
            }
        }

        private void StopAndRemoveMeetingCapabilitiesTimer()
        {
            if (meetingCapabilitiesTimer != null)
            {
                // Detaching the handler, stopping and clearing the field together leave the
                // instance with no pending wait, which the tick handler and the start-time
                // callback rely on before arming a new timer.
                meetingCapabilitiesTimer.Tick -= this.OnMeetingCapabilitiesTimerTick;
                meetingCapabilitiesTimer.Stop();
                meetingCapabilitiesTimer = null;
            }
        }

        /// <summary>
        /// Runs on every change of StartDateTime, including the one Convert makes; a host gets
        /// StartOrJoin at once with no timer, while anyone else gets a fresh timer for the new
        /// start time, any earlier one being stopped first so two never run together.
        /// </summary>
        private static void OnStartDateTimeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MeetingSummary meetingSummary = obj as MeetingSummary;

            if (meetingSummary.IsHost)
            {
                meetingSummary.MeetingCapabilities.StartOrJoin = true;
            }
            else
            {
                if (meetingSummary.meetingCapabilitiesTimer == null)
                {
                    meetingSummary.StartMeetingCapabilitiesTimer(meetingSummary);
                }
                else
                {
                    meetingSummary.StopAndRemoveMeetingCapabilitiesTimer();
                    meetingSummary.StartMeetingCapabilitiesTimer(meetingSummary);
                }
            }
        }

        /// <summary>
        /// convert the service layer datatype to client layer datatype
        /// </summary>
        /// <param name="adaptorType">service layer meeting summary</param>
        /// <returns>client layer meeting summary</returns>
        public static MeetingSummary Convert(ServiceAdaptors.ServiceClients.WebConfService.MeetingSummary adaptorType)
        {
            // The initializer assigns in the written order, so MeetingCapabilities and IsHost are
            // already in place when the StartDateTime assignment fires the change callback; moving
            // StartDateTime earlier would let the callback read a null capability object or the
            // default IsHost of false. The contact is looked up by id through the shared
            // ServicesClient instance, so its ContactManager must be ready when this runs.
            MeetingSummary meetingSummary = new MeetingSummary()
            {
                MeetingCapabilities = MeetingCapabilities.Convert(adaptorType.meetingCapability),
                IsHost = adaptorType.isHost,
                MeetingKey = adaptorType.meetingKey,
                ConferenceName = adaptorType.confName,
                Contact = ServicesClient.Instance.ContactManager.GetContactByContactId(adaptorType.contactId),
                HostEmail = adaptorType.hostEmail,
                StartDateTime = new DateTime(DateTimeHelper.ConvertMillisecondTimestampToTicks(adaptorType.startDateTime)),
                Duration = adaptorType.duration
            };

            // For a non-host whose start is still ahead, the returned summary already has a
            // running timer that will turn on StartOrJoin by itself.
            return meetingSummary;
        }
    }
}
