/*
 * Hands event subscribers the updated set of device capabilities as a single array fixed at
 * construction.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class DeviceCapabilitiesUpdatedEventArgs : EventArgs
    {		
        private DeviceCapability[] capabilities;

        public DeviceCapabilitiesUpdatedEventArgs(DeviceCapability[] capabilities)

        {

            // Only the array reference is stored, so later edits the caller makes to its elements
            // stay visible to handlers.
            this.capabilities = capabilities;

        }



		public DeviceCapability[] Capabilities

        {

            get { return capabilities; }

        }
    }
}
