using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when one or more contact has been allowed
    /// </summary>
    public class ContactsAllowedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given, with no copy and no null check on the ids.
        /// </summary>
        string[] contactIds;

        /// <param name="contactIds">ContactIds</param>
        public ContactsAllowedEventArgs(string[] contactIds)
        {
            this.contactIds = contactIds;
        }

        /// <summary>
        /// Contact ids which are currently allowed
        /// </summary>
        public string[] ContactIds
        {
            get
            {
                // Returns the same array instance to every handler.
                return contactIds;
            }
        }
    }
}
