/*
 * Event data holding a single boolean for whether dynamic video throttling is enabled; the value
 * is set once in the constructor and only read afterwards.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoDynamicThrottlingEnabledEventArgs : EventArgs
    {
        private bool dynamicThrottlingEnabled;

        public VideoDynamicThrottlingEnabledEventArgs(bool dynamicThrottlingEnabled)
        {
            this.dynamicThrottlingEnabled = dynamicThrottlingEnabled;
        }

        public bool DynamicThrottlingEnabled
        {
            get { return (dynamicThrottlingEnabled); }
        }
    }
}
