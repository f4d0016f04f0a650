/*
 * Pairs the phone data and phone capabilities of one snapshot for handlers; the private fields are
 * written only by the constructor, so the pair is read-only afterwards, unlike the reset event
 * args, whose properties have setters.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Snapshot information about phone data
    /// </summary>
    public class PhoneSnapshotEventArgs : EventArgs
    {
        private Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneData phoneData;
        /// <summary>
        /// The array reference is stored as passed, so it is shared with the sender rather than
        /// copied.
        /// </summary>
        private Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCapability[] capabilities;

        /// <summary>
        /// Phone Data
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneData PhoneData
        {
            get { return phoneData; }
        }

        /// <summary>
        /// Phone Capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCapability[] Capabilities
        {
            get { return capabilities; }
        }

        /// <summary>
        /// Constructor for Phone snapshot event
        /// </summary>
        /// <param name="phoneData">PhoneData</param>
        /// <param name="capabilities">Capabilities</param>
        public PhoneSnapshotEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneData phoneData, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneCapability[] capabilities)
        {
            // Assigned in parameter order with no null checks; a null from the sender reaches
            // handlers unchanged.
            this.phoneData = phoneData;
            this.capabilities = capabilities;
        }
    }
}
