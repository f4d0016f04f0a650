using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of one or more new contact groups added by specific event. 
    /// </summary>
    public class ContactGroupsAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the array reference exactly as the constructor received it. It is not copied or
        /// checked, so a null or empty array reaches handlers unchanged.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.GroupSummary[] groupSummary;

        /// <param name="groupSummary">Group summary</param>
        public ContactGroupsAddedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.GroupSummary[] groupSummary)
        {
            this.groupSummary = groupSummary;
        }

        /// <summary>
        /// Summary of groups for a given event
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.GroupSummary[] GroupSummary
        {
            get
            {
                // Returns the stored array itself, so every handler shares one instance and sees
                // any element changes another handler makes.
                return groupSummary;
            }
        }
    }
}
