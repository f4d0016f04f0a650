using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Raised when the roster of a conversation is to be shown or hidden.
    /// </summary>
    public class ToggleConvRosterEventArgs : EventArgs
    {
        public ToggleConvRosterEventArgs(Conversation conv, object customUserData)
        {
        }
    }
}
