/*
 * Hands handlers the updated system capability array, read through Capabilities; the reference is
 * stored as passed, with no copy or null check.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class SystemCapabilitiesUpdatedEventArgs : EventArgs
    {
	    private SystemCapability[] capabilities;

        public SystemCapabilitiesUpdatedEventArgs(SystemCapability[] capabilities)
        {
		    this.capabilities = capabilities;
        }
		
		public SystemCapability[] Capabilities
        {
            get { return capabilities; }
        }
    }
}
