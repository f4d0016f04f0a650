using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when config capabilities have been updated.
    /// </summary>
    public class ConfigCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given, with no copy and no null check.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.ConfigCapability[] capabilities;

        /// <param name="capabilities">Capabilities</param>
        public ConfigCapabilitiesUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.ConfigCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Config Capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.ConfigCapability[] Capabilities
        {
            get
            {
                // Returns the shared array to every handler.
                return capabilities;
            }
        }
    }
}
