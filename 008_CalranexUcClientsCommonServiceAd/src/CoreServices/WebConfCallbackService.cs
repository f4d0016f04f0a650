/*
 * Hosts a WCF callback endpoint for web conference events and turns each accepted callback into an
 * item on the shared event queue. One lazily created instance is reached through Instance.
 * StartCallbackService opens the host through ServiceHelper and sets isHostStarted, and
 * StopCallbackService closes the host and clears the flag; these two methods share the host and
 * the flag. Each listener method first rejects callers that IsValidRequester refuses. It then
 * compares the request's client id with ContextManager's id and queues a typed event under a fixed
 * string key with the request's sequence number, or logs a fatal mismatch.
 */
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using System;
using System.Text;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    using System.ServiceModel;

    [ServiceBehavior(Name = "WebConfCallbackListener", Namespace = "http://client.webconf.v2.soap.uc.calranex.com")]
    public partial class WebConfCallbackService : CallbackService, WebConfCallbackListener
    {
        /// <summary>
        /// Holds the single shared instance; it stays null until Instance is first read.
        /// </summary>
        private static WebConfCallbackService instance = null;

        /// <summary>
        /// Kept private so that Instance is the only way to get an object of this class.
        /// </summary>
        private WebConfCallbackService()
        {
            //EmptyConstructor
        }

        public static WebConfCallbackService Instance
        {
            get
            {
                // The first read creates the instance, and every later read returns that same
                // object.
                if (instance == null)
                {
                    instance = new WebConfCallbackService();
                }
                return instance;
            }
        }

        public override void StartCallbackService()
        {
            // Stopping first means that calling start twice closes the running host before a new
            // one is opened in its place.
            StopCallbackService();
            try
            {
                // The host field is passed by ref so that ServiceHelper can assign the newly
                // opened host to it, using this class as the service type and
                // WebConfCallbackListener as the contract.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(WebConfCallbackService), typeof(WebConfCallbackListener));
                // Only the first endpoint's address is logged, even if the host exposes more than
                // one.
                log.Info("WebConf Callback Service Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);
                // Set only after the open and the log succeed. If any of the caught exceptions is
                // rethrown, the flag stays false from the stop above.
                isHostStarted = true;
            }
            catch (ArgumentNullException ane)
            {
                log.Error("ArgumentNullException occured opening WebConf Callback Service. [Message = " + ane.Message + "][StackTrace = " + ane.StackTrace + "]");
                throw ane;
            }
            catch (InvalidOperationException ioe)
            {
                log.Error("InvalidOperationException occured opening WebConf Callback Service. [Message = " + ioe.Message + "][StackTrace = " + ioe.StackTrace + "]");
                throw ioe;
            }
            catch (CommunicationObjectFaultedException cofe)
            {
                log.Error("CommunicationObjectFaultedException occured opening WebConf Callback Service. [Message = " + cofe.Message + "][StackTrace = " + cofe.StackTrace + "]");
                throw cofe;
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException occured opening WebConf Callback Service. [Message = " + te.Message + "][StackTrace = " + te.StackTrace + "]");
                throw te;
            }
        }

        public override void StopCallbackService()
        {
            // Without a started host this method does nothing, so it is harmless to call before
            // any start.
            if (isHostStarted)
            {
                log.Info("Closing WebConf Service Callback Listener");
                try
                {
                    this.callbackServiceHost.Close();
                    log.Info("WebConf Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException e)
                {
                    String msg = "WebConf Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    // Abort tears the host down when a graceful Close fails. The error is logged
                    // after the abort and then rethrown to the caller.
                    this.callbackServiceHost.Abort();
                    log.Error(msg + "[StackTrace = " + e.StackTrace + "]");
                    throw e;
                }
                catch (TimeoutException e)
                {
                    String msg = "WebConf Callback Service could not be stopped - TimeoutException. Aborting now.";
                    this.callbackServiceHost.Abort();
                    log.Error(msg + "[StackTrace = " + e.StackTrace + ")");
                    throw e;
                }
                finally
                {
                    // Cleared in finally, so the flag is false after any outcome of Close,
                    // including a rethrown exception. This keeps a later stop from trying to close
                    // the same host again.
                    isHostStarted = false;
                }
            }
        }

        #region WebConfCallbackListener Members

        public void onError(onError request)
        {
            // Check that this is one we want
            if (!IsValidRequester(OperationContext.Current))
            {
                // Callbacks that fail the requester check are dropped without logging.
                return;
            }

            // Only callbacks carrying this client's id are queued. Any other id is logged as
            // fatal, with the expected id masked by PrintoutHelper, and nothing is queued.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ErrorEventArgs eea = new ErrorEventArgs(request.Error);
                // The server's sequence number is handed to the queue together with the event key
                // and its arguments.
                EventQueueManager.AddItem(request.sequenceNumber, "WEBCONF_ERROR", eea);
                if (log.IsDebugEnabled)
                {
                    // The message text is built only when debug logging is on.
                    log.Debug("WebConfCallbackService.onError: " + eea.ErrorCode);
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback WebConfCallbackService.onError. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        public void onWebConfSnapshot(onWebConfSnapshot request)
        {
            // Check that this is one we want
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The capability collection from the request is passed unchanged into the event
                // args.
                WebConfSnapshotEventArgs webconfEventArgs = new WebConfSnapshotEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "WEBCONF_SNAP_SHOT", webconfEventArgs);
                if (log.IsDebugEnabled)
                {
                    // Builds a comma-separated list. For example, three capabilities A, B and C
                    // give "A,B,C," and the trailing comma is then removed.
                    StringBuilder capabilities = new StringBuilder();
                    foreach (WebConfCapability capability in request.capabilities)
                    {
                        capabilities.Append(capability.ToString() + ",");
                    }
                    // An empty capability list leaves the builder empty. This check skips Remove,
                    // which would otherwise be asked to start at index -1.
                    if (capabilities.Length > 0)
                    {
                        capabilities.Remove(capabilities.Length - 1, 1);
                    }
                    log.Debug("WebConfCallbackService.onWebConfSnapshot. [Capabilities = (" + capabilities.ToString() + ")]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback WebConfCallbackService.onWebConfSnapshot. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            // Check that this is one we want
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Follows the same path as the snapshot handler, but the event is queued under
                // WEBCONF_CAPABILITIES_UPDATED.
                WebConfCapabilitiesUpdatedEventArgs capUpdateEvent = new WebConfCapabilitiesUpdatedEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "WEBCONF_CAPABILITIES_UPDATED", capUpdateEvent);
                if (log.IsDebugEnabled)
                {
                    StringBuilder capabilities = new StringBuilder();
                    foreach (WebConfCapability capability in request.capabilities)
                    {
                        capabilities.Append(capability.ToString() + ",");
                    }
                    if (capabilities.Length > 0)
                    {
                        // Removes the trailing comma, guarded in the same way for an empty list.
                        capabilities.Remove(capabilities.Length - 1, 1);
                    }
                    log.Debug("WebConfCallbackService.onCapabilitiesUpdated. [Capabilities = (" + capabilities.ToString() + ")]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback WebConfCallbackService.onCapabilitiesUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        public void onWebConferenceCreated(onWebConferenceCreated request)
        {
            // Check that this is one we want
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The conference handle and the meeting info are both carried in the queued event.
                WebConferenceCreatedEventArgs webConfCreatedEvent = new WebConferenceCreatedEventArgs(request.handle, request.meetingInfo);
                EventQueueManager.AddItem(request.sequenceNumber, "WEBCONF_CONF_CREATED", webConfCreatedEvent);
                if (log.IsDebugEnabled)
                {
                    // Logs the meeting id and both URLs from the meeting info.
                    log.Debug("WebConfCallbackService.onWebConferenceCreated. [Handle = " + request.handle + "/MeetingId = " + request.meetingInfo.meetingId + "/InitiatorAttendURL = "+ request.meetingInfo.initiatorAttendURL + "/AttendURL = " + request.meetingInfo.attendURL + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback WebConfCallbackService.onWebConferenceCreated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }


        /// <summary>
        /// Queues an alert for a meeting as a WEBCONF_MEETING_ALERT event.
        /// </summary>
        public void onMeetingAlert(onMeetingAlert request)
        {
            // Check that this is one we want
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Uses the same client id check as the other handlers. The meeting details are queued
            // as received.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                MeetingAlertEventArgs meetingAlertEvent = new MeetingAlertEventArgs(request.meetingDetails);
                EventQueueManager.AddItem(request.sequenceNumber, "WEBCONF_MEETING_ALERT", meetingAlertEvent);
                if (log.IsDebugEnabled)
                {
                    // If the details or the summary is null, the conditional yields null, and
                    // string concatenation prints that as an empty key.
                    log.Debug("WebConfCallbackService.onMeetingAlert. [MeetingKey = " + (request.meetingDetails != null && request.meetingDetails.meetingSummary != null ? request.meetingDetails.meetingSummary.meetingKey : null) + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback WebConfCallbackService.onMeetingAlert. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        #endregion
    }
}
