using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using log4net;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Logging
{
    /// <summary>
    /// Class to add a Client MessageInspector to client channel.
    /// </summary>
    class ClientMessageInspectorBehavior : IEndpointBehavior
    {
        /// <summary>
        /// The logger controls whether the inspector is attached at all.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The inspector is only added when the log level is set to DEBUG
            if (log.IsDebugEnabled)
            {
                // The level is read once, when the channel is built. Turning DEBUG on later does
                // not attach an inspector to existing channels.
                clientRuntime.MessageInspectors.Add(new ClientMessageInspector());
            }
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
