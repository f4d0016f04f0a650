/*
 * Event data carrying the mute-video-on-escalation flag; there is no setter, so every handler
 * reads the value given to the constructor.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoMuteOnEscalationChangedEventArgs : EventArgs
    {
        private bool muteVideoOnEscalation;

        public VideoMuteOnEscalationChangedEventArgs(bool muteVideoOnEscalation)
        {
            this.muteVideoOnEscalation = muteVideoOnEscalation;
        }

        public bool MuteVideoOnEscalation
        {
            get { return (muteVideoOnEscalation); }
        }
    }
}
