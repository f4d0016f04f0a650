using System;
using System.Reflection;
using log4net;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// This EventArgs subclass is passed when a web conference invitation is aborted
    /// </summary>
    public class WebConfAbortedEventArgs : EventArgs
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The WebConfInviteRequest that was originally used to make the invitation request, so that the request can be re-tried.
        /// </summary>
        private WebConfInviteRequest originalWebShareInviteRequest;

        /// <summary>
        /// May be null when the event was raised without a request.
        /// </summary>
        public WebConfInviteRequest OriginalWebShareInviteRequest
        {
            get
            {
                return this.originalWebShareInviteRequest;
            }

            set
            {
                this.originalWebShareInviteRequest = value;
            }
        }

        /// <summary>
        /// Unlike the error event, the request is stored by reference, not cloned, so changes made
        /// by the caller after raising the event are visible to handlers. A null request leaves the
        /// property null with a logged warning.
        /// </summary>
        public WebConfAbortedEventArgs(WebConfInviteRequest origWebConfRequest)
        {
            if (origWebConfRequest != null)
            {
                this.originalWebShareInviteRequest = origWebConfRequest;
            }
            else
            {
                log.Warn("WebConf EventArg was unable to assign an original request object because the WebConfInviteRequest input was null");
            }
        }
    }
}
