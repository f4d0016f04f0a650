/*
 * Carries the out-of-office status as a raw string, set once and read-only; null is not checked.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class PresenceOnOutOfOfficeUpdatedEventArgs : EventArgs
    {
        string status;

        public PresenceOnOutOfOfficeUpdatedEventArgs(string status)
        {
            this.status = status;
        }

        public string Status
        {
            get
            {
                return status;
            }
        }
    }
}
