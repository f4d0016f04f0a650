using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when presence subscription request arrived.
    /// </summary>
    public class PresenceSubscriptionRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Stored without validation, so a null or empty id is possible.
        /// </summary>
        string contactId;

        /// <param name="contactId">Contact id</param>
        public PresenceSubscriptionRequestEventArgs(string contactId)
        {
            this.contactId = contactId;
        }

        /// <summary>
        /// Contact id
        /// </summary>
        public string ContactId
        {
            get
            {
                // Returns the id exactly as it was passed to the constructor.
                return contactId;
            }
        }
    }
}
