using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more contacts are added to the specified group.
    /// </summary>
    public class ContactsAddedToGroupEventArgs : EventArgs
    {
        /// <summary>
        /// The group id and its contacts are kept together so a handler can apply them without a
        /// second lookup. Neither value is validated.
        /// </summary>
        string groupId;
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactSummary[] contactSummaries;

        /// <param name="groupId">Group id</param>
        /// <param name="contactSummaries">Contact Summaries</param>
        public ContactsAddedToGroupEventArgs(string groupId, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactSummary[] contactSummaries)
        {
            this.groupId = groupId;
            // The array is kept by reference, not copied.
            this.contactSummaries = contactSummaries;
        }

        /// <summary>
        /// Group id
        /// </summary>
        public string GroupId
        {
            get
            {
                return groupId;
            }
        }

        /// <summary>
        /// Contact summaries
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactSummary[] ContactSummaries
        {
            get
            {
                // Returns the shared array; any element changes are visible to every other
                // subscriber.
                return contactSummaries;
            }
        }
    }
}
