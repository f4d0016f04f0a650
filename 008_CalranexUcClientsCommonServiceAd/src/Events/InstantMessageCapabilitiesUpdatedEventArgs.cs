using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when instant message capabilities have been updated.
    /// </summary>
    public class InstantMessageCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference with no null check, so a null or empty capability list passes
        /// through.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageCapability[] capabilities;

        /// <param name="capabilities">Instant message capabilities</param>
        public InstantMessageCapabilitiesUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Current instant message capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageCapability[] Capabilities
        {
            get
            {
                // Returns the same array instance on every read, so element edits are shared
                // between handlers.
                return capabilities;
            }
        }
    }
}
