using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when custom presence state has been updated.
    /// </summary>
    public class CustomPresenceStatesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference with no null check or copy.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.CustomPresenceState[] customPresenceStates;

        /// <param name="customPresenceStates">Custom presence states</param>
        public CustomPresenceStatesUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.CustomPresenceState[] customPresenceStates)
        {
            this.customPresenceStates = customPresenceStates;
        }

        /// <summary>
        /// Custom presence state
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.CustomPresenceState[] CustomPresenceStates
        {
            get
            {
                // Returns the shared array, so element changes are seen by every handler.
                return customPresenceStates;
            }
        }
    }
}
