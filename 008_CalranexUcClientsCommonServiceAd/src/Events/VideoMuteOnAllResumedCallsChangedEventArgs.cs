/*
 * Event data for a change to the mute-video-on-all-resumed-calls setting, holding the new boolean,
 * which the constructor sets and the getter-only property returns unchanged.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoMuteOnAllResumedCallsChangedEventArgs : EventArgs
    {
        private bool muteVideoOnAllResumedCalls;

        public VideoMuteOnAllResumedCallsChangedEventArgs(bool muteVideoOnAllResumedCalls)
        {
            this.muteVideoOnAllResumedCalls = muteVideoOnAllResumedCalls;
        }

        public bool MuteVideoOnAllResumedCalls
        {
            get { return (muteVideoOnAllResumedCalls); }
        }
    }
}
