/*
 * Passes the new value of the mute-video-when-audio-is-muted setting to handlers as an immutable
 * boolean read through MuteOnAudioMute.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoMuteOnAudioMuteChangedEventArgs : EventArgs
    {
        private bool muteOnAudioMute;

        public VideoMuteOnAudioMuteChangedEventArgs(bool muteOnAudioMute)
        {
            this.muteOnAudioMute = muteOnAudioMute;
        }

        public bool MuteOnAudioMute
        {
            get { return (muteOnAudioMute); }
        }
    }
}
