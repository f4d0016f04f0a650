using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when presence capabilities have been updated. 
    /// </summary>
    public class PresenceCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference with no validation, so a null or empty array reaches handlers.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCapability[] capabilities;

        /// <param name="capabilities">Capabilities</param>
        public PresenceCapabilitiesUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Presence capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCapability[] Capabilities
        {
            get
            {
                // Returns the same array to every handler, so element changes are shared.
                return capabilities;
            }
        }
    }
}
