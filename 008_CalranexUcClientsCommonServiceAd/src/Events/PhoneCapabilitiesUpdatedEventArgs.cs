using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when phone capabilities for this device have been updated.
    /// </summary>
    public class PhoneCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference with no copy or null check.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCapability[] capabilities;

        /// <param name="capabilities">Capabilities</param>
        public PhoneCapabilitiesUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Phone Capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCapability[] Capabilities
        {
            get
            {
                // Returns the shared array, so element changes are visible to other handlers.
                return capabilities;
            }
        }
    }
}
