/*
 * Immutable event data with one boolean, Pause, that reports the new video pause state to
 * subscribers.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoPauseStateChangedEventArgs : EventArgs
    {
        private bool pause;

        public VideoPauseStateChangedEventArgs(bool pause)
        {
            this.pause = pause;
        }

        public bool Pause
        {
            get { return (pause); }
        }
    }
}
