using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when the phone presence option is updated
    /// </summary>
    public class PhonePresenceOptionUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// The enum value is stored without a range check.
        /// </summary>
        PhonePresenceOptionType phonePresenceOption;

        /// <param name="phonePresenceOption">phonePresenceOption</param>
        public PhonePresenceOptionUpdatedEventArgs(PhonePresenceOptionType phonePresenceOption)
        {
            this.phonePresenceOption = phonePresenceOption;
        }

        /// <summary>
        /// Gets the phone presence option
        /// </summary>
        public PhonePresenceOptionType PhonePresenceOption
        {
            get
            {
                // Returns the value exactly as it was passed in.
                return phonePresenceOption;
            }
        }
    }
}
