using System;
using System.Reflection;
using log4net;

/* Domain classes for communicating errors to the listener */
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// This EventArgs subclass is passed when a web conference invitation is returned with a failed status
    /// </summary>
    public class WebConfErrorEventArgs : EventArgs
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The WebConfError that was returned by the model
        /// </summary>
        private Error webConfError;

        /// <summary>
        /// A clone of the WebConfInviteRequest that was originally used to make the invitation request, so that the request can be re-tried
        /// </summary>
        private WebConfInviteRequest originalWebShareInviteRequest;

        /// <summary>
        /// Settable after construction; the setter stores the value as given without cloning or
        /// null checks.
        /// </summary>
        public Error WebConfError
        {
            get
            {
                return this.webConfError;
            }

            set
            {
                this.webConfError = value;
            }
        }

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
        /// Stores the error as given, but keeps a clone of the request so later changes to the
        /// caller's request do not alter what a retry would send. A null request leaves the
        /// property null and only logs a warning, so handlers must check it before retrying.
        /// </summary>
        public WebConfErrorEventArgs(Error error, WebConfInviteRequest origWebConfRequest)
        {
            this.webConfError = error;

            if (origWebConfRequest != null)
            {
                this.originalWebShareInviteRequest = origWebConfRequest.Clone();
            }
            else
            {
                log.Warn("WebConf EventArg was unable to assign an original request object because the WebConfInviteRequest input was null");
            }
        }
    }
}
