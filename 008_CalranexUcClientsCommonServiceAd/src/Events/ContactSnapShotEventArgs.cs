using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when contact capabilities has been updated
    /// </summary>
    public class ContactSnapShotEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given, with no copy and no null check. A null or empty array passes straight
        /// through to handlers.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactServiceCapability[] capabilities;

        /// <param name="capabilities">Capabilities</param>
        public ContactSnapShotEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactServiceCapability[] capabilities)
        {
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Contact Capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactServiceCapability[] Capabilities
        {
            get
            {
                // Returns the same array instance on every read, so edits made by one handler
                // reach the others.
                return capabilities;
            }
        }
    }
}
