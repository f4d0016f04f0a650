using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when a phone participant has been updated.
    /// </summary>
    public class PhoneParticipantUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference without a null check.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneParticipant participant;

        /// <param name="participant">Phone participant</param>
        public PhoneParticipantUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneParticipant participant)
        {
            this.participant = participant;
        }

        /// <summary>
        /// Phone participant
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneParticipant PhoneParticipant
        {
            get
            {
                // Returns the same participant object to every handler.
                return participant;
            }
        }
    }
}
