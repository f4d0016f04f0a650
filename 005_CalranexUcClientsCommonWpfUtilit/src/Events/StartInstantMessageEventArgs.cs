using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Carries the contacts to start an instant message conversation with.
    /// </summary>
    public class StartInstantMessageEventArgs : EventArgs
    {
        private Contact[] requestedRemoteContacts;

        /// <summary>
        /// The array is stored as given, not copied.
        /// </summary>
        public Contact[] RequestedRemoteContacts
        {
            get { return requestedRemoteContacts; }
        }

        public StartInstantMessageEventArgs(Contact[] requestedRemoteContacts, string subject, object customUserData)
        {
            this.requestedRemoteContacts = requestedRemoteContacts;
        }
    }
}
