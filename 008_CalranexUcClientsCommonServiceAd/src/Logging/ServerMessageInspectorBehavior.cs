/*
 * Installs a ServerMessageInspector on every endpoint dispatcher of the service host, but only if
 * debug logging is enabled when ApplyDispatchBehavior runs. Otherwise no inspector is attached
 * here, so none raises OnSOAPMessageReceived. Deriving from Attribute lets it be applied to a
 * service class, where WCF picks it up as a service behavior. The other interface members do
 * nothing.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System;
using System.Collections.ObjectModel;
using log4net;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Logging
{
    /// <summary>
    /// This class is to enable logging for SOAP messages
    /// received by core app from client app.
    /// </summary>
    class ServerMessageInspectorBehavior : Attribute, IServiceBehavior
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void AddBindingParameters(ServiceDescription serviceDescription, System.ServiceModel.ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, System.ServiceModel.ServiceHostBase serviceHostBase)
        {
            if (log.IsDebugEnabled)
            {
                // A new inspector is created for each endpoint, but all of them share the
                // inspector class's static handler and logger.
                foreach (ChannelDispatcher channel in serviceHostBase.ChannelDispatchers)
                {
                    foreach (EndpointDispatcher endpoint in channel.Endpoints)
                    {
                        endpoint.DispatchRuntime.MessageInspectors.Add(new ServerMessageInspector());
                    }
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, System.ServiceModel.ServiceHostBase serviceHostBase)
        {
        }
    }
}
