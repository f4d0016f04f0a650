/*
 * Snapshot event data for the web conference service, holding only its capability array, which is
 * stored as passed and exposed through a read-only property.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class WebConfSnapshotEventArgs : EventArgs
    {
        private WebConfCapability[] capabilities;

        public WebConfSnapshotEventArgs(WebConfCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        public WebConfCapability[] Capabilities
        {
            get { return (capabilities); }
        }
    }
}
