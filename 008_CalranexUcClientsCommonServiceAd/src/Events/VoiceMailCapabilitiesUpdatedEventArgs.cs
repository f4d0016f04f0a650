/*
 * Event data for updated voice mail capabilities, holding the array passed to the constructor by
 * reference, without copying or null checking, and returning it from Capabilities.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VoiceMailCapabilitiesUpdatedEventArgs : EventArgs
    {
        private VoiceMailCapability[] capabilities;

        public VoiceMailCapabilitiesUpdatedEventArgs(VoiceMailCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        public VoiceMailCapability[] Capabilities
        {
            get { return (capabilities); }
        }
    }
}
