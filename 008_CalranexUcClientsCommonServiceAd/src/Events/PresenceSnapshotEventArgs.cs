using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Snapshot of presence data
    /// </summary>
    public class PresenceSnapshotEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCapability[] capabilities;
        /// <summary>
        /// The field name is spelled customPresenceSates, but the property below exposes it as
        /// CustomPresenceStates. Rename both together or neither.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.CustomPresenceState[] customPresenceSates;
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry[] privacyList;
        bool companyAllowed;
        bool allOthersAllowed;
        bool calendarIntegration;
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PhonePresenceOptionType phonePresenceOption;
        /// <summary>
        /// The status is kept as free text with no checks, so null or empty values pass through.
        /// </summary>
        string outOfOfficeStatus;

        /// <param name="capabilites">Capabilites</param>
        /// <param name="customPresenceStates">Custom presence states</param>
        /// <param name="privacyList">Privacy list</param>
        /// <param name="companyAllowed">Company allowed</param>
        /// <param name="allOthersAllowed">All others allowed</param>
        /// <param name="calendarIntegration">Whether integration with exchange is enabled or not</param>
        /// <param name="phonePresenceOption">Phone Presence Option</param>
        /// <param name="outOfOfficeStatus">Out of office status</param>
        public PresenceSnapshotEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCapability[] capabilites, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.CustomPresenceState[] customPresenceStates, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry[] privacyList,
            bool companyAllowed, bool allOthersAllowed, bool calendarIntegration, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PhonePresenceOptionType phonePresenceOption, string outOfOfficeStatus)
        {
            // The parameter is spelled capabilites, and this line is where it is mapped to the
            // correctly spelled field. Renaming the parameter means changing this line too.
            this.capabilities = capabilites;
            this.customPresenceSates = customPresenceStates;
            this.privacyList = privacyList;
            this.companyAllowed = companyAllowed;
            this.allOthersAllowed = allOthersAllowed;
            this.calendarIntegration = calendarIntegration;
            this.phonePresenceOption = phonePresenceOption;
            // Every value is fixed here because the class exposes only getters. The arrays are
            // still shared by reference, not copied.
            this.outOfOfficeStatus = outOfOfficeStatus;
        }

        /// <summary>
        /// Presence Capabilities
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCapability[] Capabilities
        {
            get
            {
                // Returns the same array the constructor received.
                return capabilities;
            }
        }

        /// <summary>
        /// Custom Presence States
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.CustomPresenceState[] CustomPresenceStates
        {
            get
            {
                // Reads the misspelled field, so keep the two names in step.
                return customPresenceSates;
            }
        }

        /// <summary>
        /// Privacy List
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry[] PrivacyList
        {
            get
            {
                // Returns the shared privacy list array.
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
                return allOthersAllowed;
            }
        }

        /// <summary>
        /// Flag to indicate if Calendar Integration is enabled or not
        /// </summary>
        public bool CalendarIntegration
        {
            get
            {
                // Reports the flag as passed to the constructor.
                return calendarIntegration;
            }
        }
        /// <summary>
        /// Phone Presence Option
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PhonePresenceOptionType PhonePresenceOption
        {
            get
            {
                // Returns the enum value unchanged. It is not range-checked, so undefined values
                // pass through.
                return phonePresenceOption;
            }
        }

        /// <summary>
        /// Current Out of Office status
        /// </summary>
        public string OutOfOfficeStatus
        {
            get
            {
                // May be null or empty, because it was stored without any check.
                return outOfOfficeStatus;
            }
        }
    }
}
