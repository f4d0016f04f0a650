/*
 * Event data for a change to the mute-video-on-all-new-calls setting: one boolean, set by the
 * constructor and exposed through a read-only property.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoMuteOnAllNewCallsChangedEventArgs : EventArgs
    {
        private bool muteVideoOnAllNewCalls;

        public VideoMuteOnAllNewCallsChangedEventArgs(bool muteVideoOnAllNewCalls)
        {
            this.muteVideoOnAllNewCalls = muteVideoOnAllNewCalls;
        }

        public bool MuteVideoOnAllNewCalls
        {
            get { return (muteVideoOnAllNewCalls); }
        }
    }
}
