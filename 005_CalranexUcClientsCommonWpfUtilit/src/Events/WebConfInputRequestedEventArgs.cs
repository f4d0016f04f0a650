using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Passed when a web conference invitation failed with an error the user may fix by giving
    /// more input; it carries the same data as a failed invitation.
    /// </summary>
    public class WebConfInputRequestedEventArgs : WebConfErrorEventArgs
    {
        public WebConfInputRequestedEventArgs(Error error, WebConfInviteRequest origWebConfRequest)
            : base(error, origWebConfRequest)
        {
        }
    }
}
