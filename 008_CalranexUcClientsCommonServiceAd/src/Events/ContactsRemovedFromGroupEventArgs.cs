using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more contacts have been removed from the specified group.
    /// </summary>
    public class ContactsRemovedFromGroupEventArgs : EventArgs
    {
        string groupId;
        /// <summary>
        /// The ids are not checked against the group. Null, empty or duplicate entries pass through
        /// as given.
        /// </summary>
        string[] contactIds;

        /// <param name="groupId">Group id</param>
        /// <param name="contactIds">Contact ids</param>
        public ContactsRemovedFromGroupEventArgs(string groupId, string[] contactIds)
        {
            this.groupId = groupId;
            // Stored by reference; the caller's array is shared, not copied.
            this.contactIds = contactIds;
        }

        /// <summary>
        /// Group id of which contacts has been removed
        /// </summary>
        public string GroupId
        {
            get
            {
                return groupId;
            }
        }

        /// <summary>
        /// Contact ids that have been removed from the group
        /// </summary>
        public string[] ContactIds
        {
            get
            {
                // Returns the shared array, so changes made by one handler are seen by the other
                // handlers.
                return contactIds;
            }
        }
    }
}
