using System;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Passed when a web conference invitation request is started. The request is stored by
    /// reference, so a handler can change its state (for example cancel it).
    /// </summary>
    public class WebConfRequestInitiatedEventArgs : EventArgs
    {
        private WebConfInviteRequest originalWebShareInviteRequest;

        public WebConfInviteRequest OriginalWebShareInviteRequest
        {
            get
            {
                return this.originalWebShareInviteRequest;
            }
        }

        public WebConfRequestInitiatedEventArgs(WebConfInviteRequest origWebConfRequest)
        {
            this.originalWebShareInviteRequest = origWebConfRequest;
        }
    }
}
