using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Carries the details of the meeting a meeting alert is about.
    /// </summary>
    public class MeetingAlertEventArgs : EventArgs
    {
        private MeetingDetail meetingDetails;

        public MeetingAlertEventArgs(MeetingDetail meetingDetails)
        {
            this.meetingDetails = meetingDetails;
        }

        public MeetingDetail MeetingDetails
        {
            get { return (meetingDetails); }
        }
    }
}
