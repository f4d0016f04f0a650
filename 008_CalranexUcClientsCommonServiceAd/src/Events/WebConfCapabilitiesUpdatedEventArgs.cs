/*
 * Event data for updated web conference capabilities: the array given to the constructor is kept
 * by reference and returned unchanged by Capabilities.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class WebConfCapabilitiesUpdatedEventArgs : EventArgs
    {
        private WebConfCapability[] capabilities;

        public WebConfCapabilitiesUpdatedEventArgs(WebConfCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        public WebConfCapability[] Capabilities
        {
            get { return (capabilities); }
        }
    }
}
