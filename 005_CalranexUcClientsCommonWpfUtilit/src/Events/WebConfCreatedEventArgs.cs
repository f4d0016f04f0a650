using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Passed when the web conference meeting of an invitation request was created.
    /// </summary>
    public class WebConfCreatedEventArgs : EventArgs
    {
        private MeetingInfo webConfMeetingInfo;
        private WebConfInviteRequest originalWebShareInviteRequest;

        public MeetingInfo WebConfMeetingInfo
        {
            get
            {
                return this.webConfMeetingInfo;
            }
        }

        /// <summary>
        /// May be null when no request was current when the meeting was created.
        /// </summary>
        public WebConfInviteRequest OriginalWebShareInviteRequest
        {
            get
            {
                return this.originalWebShareInviteRequest;
            }
        }

        public WebConfCreatedEventArgs(MeetingInfo meetingInfo, WebConfInviteRequest origWebConfRequest)
        {
            this.webConfMeetingInfo = meetingInfo;
            this.originalWebShareInviteRequest = origWebConfRequest;
        }
    }
}
