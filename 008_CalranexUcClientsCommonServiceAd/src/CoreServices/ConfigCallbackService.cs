using System;
using System.ServiceModel;
using System.Text;

using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService;

using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// Implements the Configuration Service Callback interface.
    ///    
    /// The callback mechanism is to be implemented using singleton pattern 
    /// (no multiple instance needed).
    /// </summary>
    [ServiceBehavior(Name = "ConfigCallbackListener", Namespace = "http://client.config.v2.soap.uc.calranex.com")]
    public class ConfigCallbackService : CallbackService, ConfigCallbackListener
    {
        private static ConfigCallbackService instance = null;

        /// <summary>
        /// Hiding Constructor.
        /// </summary>
        private ConfigCallbackService()
        {
        }

        /// <summary>
        /// Returns the Configuration Services Callback Service Singleton
        /// </summary>
        public static ConfigCallbackService Instance
        {
            get { 
                if (instance == null)
                {
                    instance = new ConfigCallbackService();
                }

                return instance;
            }
        }

        /// <summary>
        /// Starts the Configuration Services Callback service.
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown in case of a null value.</exception>
        /// <exception cref="InvalidOperationException">Thrown if the service host is already opened.</exception>
        public override void StartCallbackService()
        {
            // First make sure that the service is stopped, then start
            // This also takes care of possible multiple calls to start the service
            StopCallbackService();

            // Stopping first makes repeated starts safe: a host already opened by an earlier start
            // is closed before a new one is built into callbackServiceHost.
            try
            {
                // The helper fills callbackServiceHost through the ref parameter, so the endpoint
                // logged on the next line is read from the host it has just opened.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(ConfigCallbackService), typeof(ConfigCallbackListener));                                

                // The flag is set only after the host opened and its endpoint was logged; if
                // either step throws, the flag stays false and a later StopCallbackService leaves
                // the host alone.
                log.Info("Config Callback Service Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);
                // Set flag indicating that the service is started.
                isHostStarted = true;
            }
            catch (ArgumentNullException e)
            {
                log.Error("ArgumentNullException occured opening Config Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                // Each handler logs the failure and rethrows it, so callers still see the original
                // exception type named in the method's exception tags.
                throw e;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException occured opening Config Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException occured opening Config Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException occured opening Config Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
        }

        /// <summary>
        /// Stops the Configuration Services Callback Service.
        /// </summary>
        /// <exception cref="CommunicationObjectFaultedException">Thrown if the service host cannot be closed</exception>
        /// <exception cref="TimeoutException">Thrown if closing the service host times out</exception>
        public override void StopCallbackService()
        {
            // Closes the service host if it was started.
            if (isHostStarted)
            {
                // Nothing is closed unless the flag is set, so calling stop before any successful
                // start, or twice in a row, does nothing.
                log.Info("Closing Config Service Callback Listener");

                try
                {
                    try
                    {
                        // Close can fail on a faulted host or time out; in both cases the host is
                        // aborted before the exception is rethrown, so it is torn down either way.
                        callbackServiceHost.Close();

                        log.Info("Config Service Callback Listener Closed.");
                    }
                    catch (CommunicationObjectFaultedException e)
                    {
                        string message = "Config Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now." ;
                        // Abort is called before the log line and the rethrow, so the host is torn
                        // down even if logging fails.
                        callbackServiceHost.Abort();
                        log.Error(message + "[StackTrace = " + e.StackTrace + "]");
                        throw e;
                    }
                    catch (TimeoutException e)
                    {
                        string message = "Config Callback Service could not be stopped - TimeoutException. Aborting now.";
                        callbackServiceHost.Abort();
                        log.Error(message + "[StackTrace = " + e.StackTrace + ")");
                        throw e;
                    }
                }
                finally
                {
                    // Clear flag indicating that the service is not started.
                    isHostStarted = false;
                }
            }
        }

        /// <summary>
        /// This callback is invoked on confCallbackPort from the server to indicate that 
        /// the config data has been created.
        /// onConfigDataCreated ( onConfigDataCreated request )  
        /// </summary>
        public void onConfigDataCreated(onConfigDataCreated request)
        {
            // A caller that fails this check is dropped without logging and without queuing
            // anything; the identifier is compared only for accepted callers.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // The callback is queued only when it carries this client's identifier; on a mismatch
            // it is logged as fatal and no event is queued.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConfigDataCreatedEventArgs args = new ConfigDataCreatedEventArgs(request.configType,
                                                                                request.key,
                                                                                request.value);

                // The event is queued under the server's sequence number along with a fixed type
                // name; the same pairing is used by every callback below.
                EventQueueManager.AddItem(request.sequenceNumber, "CONFIG_DATA_CREATED", args);

                // Each debug message is built only when debug logging is on, so the string work is
                // skipped otherwise.
                if (log.IsDebugEnabled)
                    log.Debug("ConfigCallbackService.onConfigDataCreated: Ctype = " + args.Ctype +
                              " Key = " + args.Key + " Value = " + args.Value);
            }
            else
            {
                // The expected identifier goes through PrintSecuredClientId, while the received
                // identifier is written as it was sent.
                log.Fatal("Incorrect ID received for callback ConfigCallbackService.onConfigDataCreated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// This callback is invoked on confCallbackPort from the server to indicate that 
        /// the config data has been deleted.
        /// onConfigDataDeleted ( onConfigDataDeleted request )  
        /// </summary>
        public void onConfigDataDeleted(onConfigDataDeleted request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Delete events carry only the config type and key, with no value.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConfigDataDeletedEventArgs args = new ConfigDataDeletedEventArgs(request.configType,
                                                                                request.key);

                EventQueueManager.AddItem(request.sequenceNumber, "CONFIG_DATA_DELETED", args);

                if (log.IsDebugEnabled)
                    log.Debug("ConfigCallbackService.onConfigDataDeleted: Ctype = " + args.Ctype + 
                              " Key = " + args.Key);       
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConfigCallbackService.onConfigDataDeleted. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// This callback is invoked on confCallbackPort from the server to indicate that 
        /// the config data has been updated.
        /// onConfigDataUpdated ( onConfigDataUpdated request )  
        /// </summary>
        public void onConfigDataUpdated(onConfigDataUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConfigDataUpdatedEventArgs args = new ConfigDataUpdatedEventArgs(request.configType,
                                                                                request.key,
                                                                                request.value);

                EventQueueManager.AddItem(request.sequenceNumber, "CONFIG_DATA_UPDATED", args);

                // Only the type and key are logged for updates, not the new value.
                if (log.IsDebugEnabled)
                    log.Debug("ConfigCallbackService.onConfigDataUpdated: Ctype = " + args.Ctype + 
                              " Key = " + args.Key);          
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConfigCallbackService.onConfigDataUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// This callback is invoked on confCallbackPort from the server to indicate that 
        /// the queued config data is ready to be delivered.
        /// onConfigSnapshot ( onConfigSnapshot request )  
        /// </summary>
        public void onConfigSnapshot(onConfigSnapshot request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The snapshot event holds the full config list and the capabilities sent with it.
                ConfigSnapShotEventArgs args = new ConfigSnapShotEventArgs(request.configs,
                                                                            request.capabilities);

                // The snapshot is queued under its own sequence number, in the same queue as
                // single create, update and delete events.
                EventQueueManager.AddItem(request.sequenceNumber, "CONFIG_SNAP_SHOT", args);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConfigCallbackService.onConfigSnapShot. [ConfigTypes = (");
                    // The counter puts a comma before every item but the first; for configs of
                    // types A, B and C the text reads "(A,B,C)".
                    int configCount = 0;
                    // This loop reads args.Configs, while the capabilities loop below reads
                    // request.capabilities directly.
                    foreach (Config c in args.Configs)
                    {
                        if (configCount++ != 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(c.configType);
                    }
                    sb.Append(")/Capabilities = (");
                    int capCount = 0;
                    // Each capability is written with ToString, so the log shows whatever text
                    // that returns.
                    foreach (ConfigCapability c in request.capabilities)
                    {
                        if (capCount++ != 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(c.ToString());
                    }
                    sb.Append(")]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConfigCallbackService.onConfigSnapShot. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// This callback is invoked on confCallbackPort from the server to indicate errors.
        /// onError ( onError request )  
        /// </summary>
        public void onError(onError request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Only ErrorCode is logged at debug level, though the whole error object is
                // queued.
                ErrorEventArgs args = new ErrorEventArgs(request.Error);

                EventQueueManager.AddItem(request.sequenceNumber, "CONFIG_ERROR", args);

                if (log.IsDebugEnabled)
                    log.Debug("ConfigCallbackService.onError: " + args.ErrorCode);          
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConfigCallbackService.onError. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// This callback is invoked on confCallbackPort from the server 
        /// when the capabilities has been updated for the client
        /// onCapabilitiesUpdated ( onCapabilitiesUpdated request )  
        /// </summary>
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // This check matches request.clientId against this client's identifier; a capabilities
            // update for any other identifier is logged, not queued.
            if (ContextManager.Instance.ClientId == request.clientId)
            {

                ConfigCapabilitiesUpdatedEventArgs args = new ConfigCapabilitiesUpdatedEventArgs(request.capabilities);

                EventQueueManager.AddItem(request.sequenceNumber, "CONFIG_CAPABILITIES_UPDATED", args);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConfigCallbackService.onCapabilitiesUpdated. ");
                    // The identifier is passed through PrintSecuredClientId here too, as in the
                    // fatal messages.
                    sb.Append("[ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));
                    sb.Append("/Capabilities = (");
                    int capCount = 0;
                    foreach (ConfigCapability c in request.capabilities)
                    {
                        if (capCount++ != 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(c.ToString());
                    }
                    sb.Append(")]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConfigCallbackService.onCapabilitiesUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }
    }
}
