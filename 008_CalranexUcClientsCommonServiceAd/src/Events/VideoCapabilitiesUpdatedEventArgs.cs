/*
 * Delivers the updated video capability array to handlers, storing the array reference as passed
 * and exposing it through Capabilities without copying or null checks.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoCapabilitiesUpdatedEventArgs: EventArgs
    {
        private VideoCapability[] capabilities;

        public VideoCapabilitiesUpdatedEventArgs(VideoCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        public VideoCapability[] Capabilities
        {
            get { return capabilities; }
        }
    }
}
