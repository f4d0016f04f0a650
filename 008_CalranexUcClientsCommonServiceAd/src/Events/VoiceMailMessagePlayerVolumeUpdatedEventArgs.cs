/*
 * Carries a volume update for one voice mail player session: the session id string and the integer
 * volume, both fixed at construction; the constructor applies no range check to volume.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VoiceMailMessagePlayerVolumeUpdatedEventArgs : EventArgs
    {
        private string sessionId;
        private int volume;

        public VoiceMailMessagePlayerVolumeUpdatedEventArgs(string sessionId, int volume)
        {
            this.sessionId = sessionId;
            this.volume = volume;
        }

        public string SessionId
        {
            get { return (sessionId); }
        }

        public int Volume
        {
            get { return (volume); }
        }
    }
}
