/*
 * Carries the client id string reported when another client login is detected; it is set once and
 * read-only.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class PresenceOnOtherClientLoginDetectedEventArgs : EventArgs
    {
        string clientId;

        public PresenceOnOtherClientLoginDetectedEventArgs(string clientId)
        {
            this.clientId = clientId;
        }

        public string ClientId
        {
            get
            {
                return clientId;
            }
        }
    }
}
