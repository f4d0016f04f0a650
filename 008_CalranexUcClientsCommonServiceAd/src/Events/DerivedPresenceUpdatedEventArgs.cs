using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when derived presence has been updated.
    /// </summary>
    public class DerivedPresenceUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Kept by reference, so handlers share one details object, and a null value is passed
        /// through.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceDetails presenceDetails;

        /// <param name="presenceDetails">Presence details</param>
        public DerivedPresenceUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceDetails presenceDetails)
        {
            this.presenceDetails = presenceDetails;
        }

        /// <summary>
        /// Presence details
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceDetails PresenceDetails
        {
            get
            {
                // Returns the same object to every subscriber.
                return presenceDetails;
            }
        }
    }
}
