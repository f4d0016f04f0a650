using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more contacts have been removed from cache.
    /// </summary>
    public class ContactsRemovedFromCacheEventArgs : EventArgs
    {
        /// <summary>
        /// Kept by reference without validation, so null, empty or duplicate ids reach handlers
        /// unchanged.
        /// </summary>
        string[] contactIds;

        /// <param name="contactIds">Contact ids</param>
        public ContactsRemovedFromCacheEventArgs(string[] contactIds)
        {
            this.contactIds = contactIds;
        }

        /// <summary>
        /// Contact ids who have been removed from cache
        /// </summary>
        public string[] ContactIds
        {
            get
            {
                return contactIds;
            }
        }
    }
}
