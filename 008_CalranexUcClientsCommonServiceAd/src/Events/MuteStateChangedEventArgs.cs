/*
 * Tells handlers the new mute state, true when muted, set once in the constructor and exposed
 * read-only.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class MuteStateChangedEventArgs : EventArgs
    {		
        private bool isMuted;

        public MuteStateChangedEventArgs(bool isMuted)
        {
            this.isMuted = isMuted;
        }
		

        public bool IsMuted
        {
            get { return isMuted; }
        }
	}
}
