using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when instant message capabilities have been updated.
    /// </summary>
    public class InstantMessageSnapshotEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageCapability[] capabilities;
        /// <summary>
        /// The capabilities and data travel in one object so handlers see both from the same
        /// notification.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageData data;

        /// <param name="capabilities">Instant message capabilities</param>
        /// <param name="data">Instant message data</param>
        public InstantMessageSnapshotEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageCapability[] capabilities, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageData data)
        {
            this.capabilities = capabilities;
            // Both values are stored by reference without null checks, so either one may be null.
            this.data = data;
        }

        /// <summary>
        /// Current instant message capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageCapability[] Capabilities
        {
            get
            {
                // Returns the shared array rather than a copy.
                return capabilities;
            }
        }

        /// <summary>
        /// Instant Message Data
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageData InstantMessageData
        {
            get
            {
                // Exposed as InstantMessageData even though the field is named data. A handler
                // reading it gets the same object the constructor received.
                return data;
            }
        }
    }
}
