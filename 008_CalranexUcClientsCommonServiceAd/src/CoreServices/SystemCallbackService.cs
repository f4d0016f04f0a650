/*
 * Hosts the WCF endpoint on which the core calls this client back with system-level notifications,
 * through one shared instance. StartCallbackService closes any running host, has ServiceHelper
 * open a new one for this class and contract, and records success in the inherited isHostStarted
 * flag that StopCallbackService checks before closing. Each callback first passes the current
 * OperationContext to IsValidRequester and drops calls it rejects. Most callbacks wrap the payload
 * in event args and queue them in EventQueueManager with the request's sequence number and a
 * string label; onStarted instead raises its event directly on SystemAdaptor, and heartbeat
 * answers at once after comparing client IDs.
 */
using System;
using System.Text;
using System.ServiceModel;
using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;
using SystemCapability = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.SystemCapability;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// Name and Namespace set the service name and XML namespace that WCF publishes in this
    /// service's metadata.
    /// </summary>
    [ServiceBehavior(Name = "SystemCallbackListener", Namespace = "http://client.system.v2.soap.uc.calranex.com")]
    public class SystemCallbackService : CallbackService, SystemCallbackListener
    {
        /// <summary>
        /// Backing field for Instance; null until the first read.
        /// </summary>
        private static SystemCallbackService instance = null;
        /// <summary>
        /// The new modifier hides the base class's Instance, so a call made through the
        /// CallbackService type reaches the base member, not this one; here the object is created
        /// on the first read and the same one is returned afterwards.
        /// </summary>
        public static new SystemCallbackService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SystemCallbackService();
                }
                return instance;
            }
        }

        #region CallbackService Implementations

        public override void StopCallbackService()
        {
            // With no host recorded as started this does nothing, which makes the call at the top
            // of StartCallbackService harmless on a first start.
            if (isHostStarted)
            {
                log.Info("Closing System Service Callback Listener");
                try
                {
                    // Close waits for the host to shut down; a faulted host or an expired close
                    // timeout throws instead.
                    callbackServiceHost.Close();
                    log.Info("System Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException e)
                {
                    String message = "System Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    log.Error(message + "[StackTrace = " + e.StackTrace + ")");
                    // Abort forces the host down even though Close failed; the exception is then
                    // rethrown, as is the timeout case below.
                    callbackServiceHost.Abort();
                    throw e;
                }
                catch (TimeoutException e)
                {
                    String message = "System Callback Service could not be stopped - TimeoutException.";
                    log.Error(message + "[StackTrace = " + e.StackTrace + ")");
                    callbackServiceHost.Abort();
                    throw e;
                }
                finally
                {
                    // Cleared on success and on any exception, so later stop calls skip this host
                    // until a new start succeeds.
                    isHostStarted = false;
                }
            }
        }

        public override void StartCallbackService()
        {
            // Closing first lets this method serve as a restart without leaving an earlier host
            // listening.
            StopCallbackService();
            try
            {
                // The host field goes by ref so the helper assigns the new host; the two types
                // tell it which service class and which contract to host.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(SystemCallbackService), typeof(SystemCallbackListener));
                // Reads the first endpoint's address for the log, so this line expects the opened
                // host to have at least one endpoint.
                log.Info("System Callback Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);
                // Set only after the helper and the log line both succeed; if either throws, the
                // flag keeps the false value left by StopCallbackService.
                isHostStarted = true;
            }
            catch (ArgumentNullException e)
            {
                // Each catch logs the message and stack trace and rethrows; other exception types
                // pass through unlogged.
                log.Error("ArgumentNullException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
        }

        #endregion

        #region SystemCallbackListener methods

        public void onError(onError request)
        {

            // A rejected caller gets no event queued and nothing logged.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            var eventArgs = new ErrorEventArgs(request.Error);
            // The event is queued rather than raised on this WCF call, and the queue receives the
            // core's sequence number along with the label and args.
            EventQueueManager.AddItem(request.sequenceNumber, "SYSTEM_ERROR", eventArgs);
            // The check avoids building the message when debug logging is off; ErrorCode comes
            // from the args built from request.Error.
            if (CallbackService.log.IsDebugEnabled)
            {
                CallbackService.log.Debug("SystemCallbackService.onError: " + eventArgs.ErrorCode);
            }

        }

        public heartbeatResponse heartbeat(heartbeatRequest request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                // A rejected heartbeat gets null instead of a heartbeatResponse object.
                return null;
            }

            CallbackService.log.Info("SystemCallbackService.heartbeat - Heartbeat received from core");
            // With no context or no known local client ID there is nothing to compare, so the
            // heartbeat is acknowledged with true.
            if (ContextManager.Instance != null && !String.IsNullOrEmpty(ContextManager.Instance.ClientId))
            {
                // An empty ID from the core also counts as a match: with local ID A, a request
                // carrying A or an empty ID returns true, while one carrying B returns false.
                if (String.IsNullOrEmpty(request.clientId) || request.clientId.Equals(ContextManager.Instance.ClientId))
                {
                    return new heartbeatResponse(true);
                }
                else
                {
                    // Both IDs pass through PrintSecuredClientId before being written to the log.
                    CallbackService.log.Fatal("Incorrect ID received for callback SystemCallbackService.heartbeat. [Expect the clientId is" +
                                  PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" + "[Actual clientId is " +
                                  PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
                    return new heartbeatResponse(false);
                }
            }
            else
            {
                return new heartbeatResponse(true);
            }
        }

        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {

            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            var eventArgs = new SystemCapabilitiesUpdatedEventArgs(request.capabilities);
            EventQueueManager.AddItem(request.sequenceNumber, "SYSTEM_CAPABILITIES_UPDATED", eventArgs);
            if (CallbackService.log.IsDebugEnabled)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SystemCallbackService.onCapabilitiesUpdated: [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "][Capabilities = ");
                // A null list leaves the brackets empty instead of printing NULL as the other
                // callbacks do; each item gets a trailing comma, so items X and Y print as X,Y,.
                if (request.capabilities != null)
                {
                    foreach (var item in request.capabilities)
                    {
                        sb.Append(item + ",");
                    }
                }

                sb.Append("]");
                CallbackService.log.Debug(sb.ToString());
            }
        }

        public void onStarted(onStarted request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            var eventArgs = new SystemCoreStartedEventArgs(request.portNumber, request.securityKeyFile);
            // Unlike the other notifications, this skips EventQueueManager and raises the event on
            // SystemAdaptor during the callback itself, with no sequence number.
            SystemAdaptor.Instance.RaiseOnCoreStarted(eventArgs);
        }

        public void onSystemSnapshot(onSystemSnapshot request)
        {

            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // The args carry capabilities, server health and service information together, but the
            // debug line below lists only the first two.
            var eventArgs = new SystemSnapshotEventArgs(request.capabilities, request.serverHealthInformation, request.serviceInformations);
            EventQueueManager.AddItem(request.sequenceNumber, "SYSTEM_SNAP_SHOT", eventArgs);
            if (CallbackService.log.IsDebugEnabled)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SystemCallbackService.onSystemSnapshot: [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "][Capabilities = ");
                if (request.capabilities != null)
                {
                    foreach (var item in request.capabilities)
                    {
                        sb.Append(item.ToString() + ",");;
                    }
                }
                else
                {
                    sb.Append("NULL");
                }

                sb.Append("][ServerHealthInformation = ");
                // Each list prints its items through ToString with a trailing comma, and a null
                // list prints NULL.
                if (request.serverHealthInformation != null)
                {
                    foreach (var item in request.serverHealthInformation)
                    {
                        sb.Append(item.ToString() + ",");
                    }
                }
                else
                {
                    sb.Append("NULL");
                }

                sb.Append("]");
                CallbackService.log.Debug(sb.ToString());
            }
        }

        public void onServerHealthUpdated(onServerHealthUpdated request)
        {

            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            var eventArgs = new SystemServerHealthUpdatedEventArgs(request.serverHealthInformation);
            // Queued under its own label so server health changes reach the queue as a separate
            // event type from the full snapshot.
            EventQueueManager.AddItem(request.sequenceNumber, "SYSTEM_SERVER_HEALTH_INFORMATION", eventArgs);
            if (CallbackService.log.IsDebugEnabled)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SystemCallbackService.onServerHealthUpdated: [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "][ServerHealthInformation = ");
                if (request.serverHealthInformation != null)
                {
                    foreach (var item in request.serverHealthInformation)
                    {
                        sb.Append(item.ToString() + ",");
                    }
                }
                else
                {
                    sb.Append("NULL");
                }

                sb.Append("]");
                CallbackService.log.Debug(sb.ToString());
            }
        }

        public void onServiceInformationUpdated(onServiceInformationUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            var eventArgs = new SystemServiceInformationUpdatedEventArgs(request.serviceInformations);
            // Only the service information list is carried here; capabilities and server health
            // arrive through their own callbacks.
            EventQueueManager.AddItem(request.sequenceNumber, "SYSTEM_SERVICE_INFORMATION_UPDATED", eventArgs);
            if (CallbackService.log.IsDebugEnabled)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SystemCallbackService.onServiceInformationUpdated: [ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "][ServerServiceInformation = ");
                if (request.serviceInformations != null)
                {
                    foreach (var item in request.serviceInformations)
                    {
                        sb.Append(item.ToString() + ",");
                    }
                }
                else
                {
                    sb.Append("NULL");
                }

                sb.Append("]");
                CallbackService.log.Debug(sb.ToString());
            }
        }

        #endregion
    }
}
