/*
 * Event data holding whether static video throttling is enabled, a single boolean fixed at
 * construction and exposed by a read-only property.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoStaticThrottlingEnabledEventArgs : EventArgs
    {
        private bool staticThrottlingEnabled;

        public VideoStaticThrottlingEnabledEventArgs(bool staticThrottlingEnabled)
        {
            this.staticThrottlingEnabled = staticThrottlingEnabled;
        }

        public bool StaticThrottlingEnabled
        {
            get { return (staticThrottlingEnabled); }
        }
    }
}
