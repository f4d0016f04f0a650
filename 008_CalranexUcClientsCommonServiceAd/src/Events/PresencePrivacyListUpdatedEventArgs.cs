using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when the privacy list has been updated.
    /// </summary>
    public class PresencePrivacyListUpdatedEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry[] privacyList;
        bool companyAllowed;
        /// <summary>
        /// The two flags travel alongside the list and are stored independently; nothing checks
        /// them against the list entries.
        /// </summary>
        bool allOthersAllowed;

        /// <param name="privacyList">Privacy list</param>
        /// <param name="companyAllowed">Flag to indicate if company is allowed</param>
        /// <param name="allOthersAllowed">Flag to indicate if all others are allowed</param>
        public PresencePrivacyListUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry[] privacyList, bool companyAllowed, bool allOthersAllowed)
        {
            this.privacyList = privacyList;
            this.companyAllowed = companyAllowed;
            // The list is kept by reference without a copy or null check.
            this.allOthersAllowed = allOthersAllowed;
        }

        /// <summary>
        /// Privacy list
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry[] PrivacyList
        {
            get
            {
                // Returns the shared array, so an edit made by one handler is seen by the others.
                return privacyList;
            }
        }

        /// <summary>
        /// Flag to indicate if company is allowed
        /// </summary>
        public bool CompanyAllowed
        {
            get
            {
                // Reports the flag as passed to the constructor.
                return companyAllowed;
            }
        }

        /// <summary>
        /// Flag to indicate if all others are allowed
        /// </summary>
        public bool AllOthersAllowed
        {
            get
            {
                // Reports the flag as passed to the constructor.
                return allOthersAllowed;
            }
        }
    }
}
