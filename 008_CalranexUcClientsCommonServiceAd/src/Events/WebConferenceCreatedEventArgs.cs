/*
 * Reports a newly created web conference to handlers as a handle string plus its MeetingInfo, both
 * set by the constructor and read back through getter-only properties.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class WebConferenceCreatedEventArgs : EventArgs
    {
        private String handle;
        private MeetingInfo meetingInfo;

        public WebConferenceCreatedEventArgs(String handle, MeetingInfo meetingInfo)
        {
            this.handle = handle;
            this.meetingInfo = meetingInfo;
        }

        public String Handle
        {
            get { return (handle); }
        }

        public MeetingInfo MeetingInfo
        {
            get { return (meetingInfo); }
        }
    }
}
