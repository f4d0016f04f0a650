/*
 * Carries one boolean, fixed at construction and exposed read-only as Disable, to handlers of a
 * video disable-state change.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoDisableStateChangedEventArgs : EventArgs
    {
        private bool diabled;

        public VideoDisableStateChangedEventArgs(bool diabled)
        {
            this.diabled = diabled;
        }

        public bool Disable
        {
            get { return (diabled); }
        }
    }
}
