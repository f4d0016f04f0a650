using System;
using System.Linq;
using System.ServiceModel;
using log4net;
using System.Reflection;
using System.ServiceModel.Channels;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// Common callback service mechanism that can be used by all the softphone services that needs a localhost callback service
    /// </summary>
    public class CallbackService
    {
        /// <summary>
        /// Instance of basic HttpBinding callback host
        /// </summary>
        protected ServiceHost callbackServiceHost;

        /// <summary>
        /// Property to identify if the local callback service mechanism is active
        /// </summary>
        public bool IsHostStarted
        {
            get
            {
                // Null until a derived class creates the host in StartCallbackService.
                if (callbackServiceHost == null)
                {
                    return false;
                }

                // Any state other than Opened, including Opening, Faulted or Closed, counts as not
                // started.
                return (callbackServiceHost.State == CommunicationState.Opened) ? true : false;
            }
        }

        /// <summary>
        /// IsHostStarted reads the host state, not this field.
        /// </summary>
        protected Boolean isHostStarted;
        
        /// <summary>
        /// Initializes an instance of the callback service hosted with basic http binding
        /// </summary>
        public virtual void StartCallbackService()
        {
        }

        /// <summary>
        /// Stops the active callback service
        /// </summary>
        public virtual void StopCallbackService()
        {

        }

        /// <summary>
        /// Validates if the callback is initiated from a local host
        /// </summary>
        /// <param name="context">the current operation context</param>
        /// <returns>true if the call back is from a local host, else false</returns>
        public virtual bool IsValidRequester(OperationContext context)
        {
            string host = null;
            string origin = null;

            // A message with no To header cannot be checked against the loopback address, so it is
            // rejected.
            if (context.IncomingMessageHeaders != null && context.IncomingMessageHeaders.To != null)
            {
                host = context.IncomingMessageHeaders.To.DnsSafeHost;
            }
            else
            {
                return false;
            }

            if (context.IncomingMessageProperties != null)
            {
                // Assumes the transport supplied the remote endpoint property; if it is absent the
                // cast yields null and reading Address throws instead of returning false.
                RemoteEndpointMessageProperty property = (RemoteEndpointMessageProperty)context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                origin = property.Address;
            }
            else
            {
                return false;
            }

            if (!host.Equals("127.0.0.1") || !origin.Equals("127.0.0.1"))
            {
                log.Error("Got a request from [" + origin + "] which is not allowed, rejecting");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Logger for the class
        /// </summary>
        protected static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
