using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Raised when a call of one media type is to be placed to a participant.
    /// </summary>
    public class StartPlaceCallEventArgs : EventArgs
    {
        public StartPlaceCallEventArgs(Participant participant, MediaType mediaType)
        {
        }
    }
}
