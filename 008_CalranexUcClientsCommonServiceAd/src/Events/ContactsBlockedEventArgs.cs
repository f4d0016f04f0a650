using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more contacts has been blocked
    /// </summary>
    public class ContactsBlockedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference with no validation, so null, empty or duplicate ids pass through
        /// unchanged.
        /// </summary>
        string[] contactIds;

        /// <param name="contactIds">ContactIds</param>
        public ContactsBlockedEventArgs(string[] contactIds)
        {
            this.contactIds = contactIds;
        }

        /// <summary>
        /// ContactIds which are currently blocked
        /// </summary>
        public string[] ContactIds
        {
            get
            {
                // Returns the shared array rather than a copy.
                return contactIds;
            }
        }
    }
}
