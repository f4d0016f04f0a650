using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when the presence of one or more contacts is updated. This can include printing the updated contact presence data.
    /// </summary>
    public class ContactPresenceUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as passed, with no copy and no null check. Handlers must handle a null or empty
        /// array themselves.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactPresence[] contactPresences;

        /// <param name="contactPresences">Contact presences</param>
        public ContactPresenceUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactPresence[] contactPresences)
        {
            this.contactPresences = contactPresences;
        }

        /// <summary>
        /// Updated contact presences
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactPresence[] ContactPresences
        {
            get
            {
                // Returns the same array to every caller, so changing its elements changes what
                // later handlers read.
                return contactPresences;
            }
        }
    }
}
