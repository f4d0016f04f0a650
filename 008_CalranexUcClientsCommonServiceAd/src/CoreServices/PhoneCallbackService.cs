/*
 * Receives phone-service callbacks over WCF and turns each one into a queued client event. A
 * single instance, reached through Instance, starts and stops the hosting ServiceHost; the
 * inherited callbackServiceHost, isHostStarted and log fields carry the host state between the two
 * calls. StartCallbackService calls StopCallbackService first, so calling it again replaces a
 * running host rather than opening a second one. Each callback operation first checks the caller
 * with IsValidRequester, then compares request.clientId with ContextManager.Instance.ClientId. On
 * a match it wraps the payload in an event-args object and hands it to EventQueueManager with the
 * request's sequence number and an event name; on a mismatch it logs at Fatal level and queues
 * nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Description;

using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// Name and Namespace set the service name and XML namespace in the service description the
    /// host publishes, so changing either changes the contract the sender must target.
    /// </summary>
    [ServiceBehavior(Name = "PhoneCallbackListener",
                        Namespace = "http://client.phone.v2.soap.uc.calranex.com")]
    public class PhoneCallbackService : CallbackService, PhoneCallbackListener
    {
        /// <summary>
        /// Holds the single instance; it is created on the first read of Instance and reused for
        /// every later read.
        /// </summary>
        private static PhoneCallbackService instance;
        
        /// <summary>
        /// The constructor is private, so Instance is the only way for other code to obtain an
        /// object.
        /// </summary>
        private PhoneCallbackService()
        {
        }

        public static PhoneCallbackService Instance
        {
            get
            {
                // The first access finds null and builds the instance; every later access skips
                // this branch and returns the same object.
                if (instance == null)
                {
                    instance = new PhoneCallbackService();
                }
                return instance;
            }
        }

        public override void StartCallbackService()
        {   
            // Closing any host that is already running comes first, so a restart releases the old
            // endpoint before ServiceHelper opens a new one.
            StopCallbackService();                     

            try
            {
                // ServiceHelper takes the host field by ref and assigns the opened host to it,
                // which is why the following log line can read its description.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, 
                    typeof(PhoneCallbackService), typeof(PhoneCallbackListener));
                // Only the first configured endpoint's address is logged, even if the host exposes
                // several.
                log.Info("Phone Callback Service running at endpoint: " + 
                    callbackServiceHost.Description.Endpoints[0].Address);

		        // The flag is set only after the open succeeds; if any step above throws, it stays
		        // false and StopCallbackService will not try to close a host that never opened.
		        isHostStarted = true;
            }		
            catch (ArgumentNullException e)
            {
                // Each catch logs the message and stack trace and then rethrows, so the caller
                // still sees the failure; exception types not listed here propagate without being
                // logged by this method.
                log.Error("ArgumentNullException occured opening Phone Callback Service. " +
                    "[Message = " + e.Message + "]" + "[StackTrace = " + e.StackTrace + "]");	
		        throw e;
            }
	        catch (InvalidOperationException e)
	        {
                log.Error("InvalidOperationException occured opening Phone Callback Service. " +
                    "[Message = " + e.Message + "]" + "[StackTrace = " + e.StackTrace + "]");	
		        throw e;
            }	
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException occured opening Phone Callback Service. " +
                    "[Message = " + e.Message + "]" + "[StackTrace = " + e.StackTrace + "]");	
		        throw e;
            }	
            catch (TimeoutException e)
            {
                log.Error("TimeoutException occured opening Instant Message Callback Service. " +
                    "[Message = " + e.Message + "]" + "[StackTrace = " + e.StackTrace + "]");	
		        throw e;
            } 
        }

        public override void StopCallbackService()
        {
            // Nothing happens unless a host was successfully started, so calling Stop before
            // Start, or twice in a row, is harmless.
            if (isHostStarted == true)
            {            
                log.Info("Closing Phone Service Callback Listener");
                try
		        {
			        // Close shuts the host down gracefully and can throw if the host is faulted or
			        // the close does not finish in time.
			        callbackServiceHost.Close();		        
                    log.Info("Phone Service Callback Listener Closed.");
                }
		        // The service can be in a faulted state.
		        catch (CommunicationObjectFaultedException e)
		        {
			        String errMsg = "Phone Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";

                    // A host that cannot be closed is aborted so its resources are released
                    // immediately, and the exception is still rethrown after logging.
                    callbackServiceHost.Abort();

                    log.Error(errMsg + "[StackTrace = " + e.StackTrace + ")");
			        throw e;
                }
            
		        //The service operation may be timed out
		        catch (TimeoutException e)
		        {
			        String errMsg = "Phone Callback Service could not be stopped - TimeoutException. Aborting now.";
			
       			    // The timeout path mirrors the faulted path: abort the host, log, then
       			    // rethrow.
       			    callbackServiceHost.Abort();
			        
                    log.Error(errMsg + "[StackTrace = " + e.StackTrace + ")");	
			        throw e;
                }
                finally
		        {
			        // Clearing the flag in finally means the host counts as stopped whether Close
			        // succeeded, was replaced by Abort, or threw some other exception.
			        isHostStarted = false;
		        }
            }
        }

        // Phone Callback Implementations

        public void onPhoneParticipantUpdated(onPhoneParticipantUpdated request)
        {
            // Callbacks from a requester that fails IsValidRequester are dropped silently, with no
            // log entry and no queued event.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Only callbacks addressed to the current client ID are queued; anything else falls to
            // the Fatal log below.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                PhoneParticipantUpdatedEventArgs eventArgs = new PhoneParticipantUpdatedEventArgs(request.phoneParticipant);
                
                // The sequence number sent with the callback goes into the queue together with the
                // event name, so consumers receive it alongside the payload.
                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_PARTICIPANT_UPDATED", eventArgs);

                // The debug text is built only when debug logging is enabled, which avoids the
                // string work on every callback otherwise.
                if (log.IsDebugEnabled)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append("PhoneCallbackService.onPhoneParticipantUpdated. [");                    
                    message.Append("ParticipantID = " + eventArgs.PhoneParticipant.participantId);
                    message.Append("]");
                    
                    log.Debug(message.ToString());
                }
            }
            else
            {
                // The expected ID is formatted through PrintoutHelper.PrintSecuredClientId, while
                // the received ID is written exactly as it arrived.
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onPhoneParticipantUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        public void onLineStateUpdated(onLineStateUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The line carried by the callback becomes the event's LineState, which the debug
                // block below reads.
                PhoneLineStateUpdatedEventArgs eventArgs = new PhoneLineStateUpdatedEventArgs(request.line);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_LINE_STATE_UPDATED", eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append("PhoneCallbackService.onLineStateUpdated. [");

                    // Both the line state and its directory number are checked before use; if
                    // either is null, the literal text "DirectoryNumber = Null" is logged instead.
                    if (eventArgs.LineState != null && eventArgs.LineState.directoryNumber != null)
                    {
                        message.Append("DirectoryNumber = " + eventArgs.LineState.directoryNumber);
                    }
                    else
                    {
                        message.Append("DirectoryNumber = Null");
                    }

                    message.Append("]");

                    log.Debug(message.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onLineStateUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
        
        public void onError(onError request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The error payload is queued under the PHONE_ERROR name, and only its ErrorCode
                // appears in the debug log.
                ErrorEventArgs eventArgs = new ErrorEventArgs(request.Error);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_ERROR", eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PhoneCallbackService.onError: " + eventArgs.ErrorCode);
                }

            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onError. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        public void onPhoneSnapshot(onPhoneSnapshot request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // A snapshot carries both the phone data and its capabilities in one event; its
                // debug line records only that a snapshot arrived.
                PhoneSnapshotEventArgs eventArgs = new PhoneSnapshotEventArgs(request.phoneData, request.capabilities);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_SNAPSHOT", eventArgs);
            
                if (log.IsDebugEnabled)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append("PhoneCallbackService.onPhoneSnapshot. ");
                    
                    log.Debug(message.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onPhoneSnapshot. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
        
        public void onLineStateRemoved(onLineStateRemoved request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Only the removed line's identifier is passed on, queued as
                // PHONE_LINE_STATE_REMOVED.
                LineStateRemovedEventArgs eventArgs = new LineStateRemovedEventArgs(request.lineId);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_LINE_STATE_REMOVED", eventArgs);
                
                if (log.IsDebugEnabled)
                {
                    log.Debug("PhoneCallbackService.onLineStateRemoved. [LineId = " + eventArgs.LineId + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onLineStateRemoved. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
        
        public void onDoNotDisturbUpdated(onDoNotDisturbUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The do-not-disturb feature information is queued whole; the debug line shows its
                // initiator and state separated by a slash.
                DoNotDisturbStateUpdatedEventArgs eventArgs = new DoNotDisturbStateUpdatedEventArgs(request.doNotDisturbFeatureInformation);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_DO_NOT_DISTURB_FEATURE_STATE_UPDATED", eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PhoneCallbackService.onDoNotDisturbUpdated. " +
                        "[Initiator = " + eventArgs.DndFeatureInformation.initiator + "/State = " + eventArgs.DndFeatureInformation.state + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onDoNotDisturbUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        public void onDefaultLineUpdated(onDefaultLineUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The new default line is identified only by its line ID.
                PhoneDefaultLineUpdatedEventArgs eventArgs = new PhoneDefaultLineUpdatedEventArgs(request.lineId);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_DEFAULT_LINE_UPDATED", eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PhoneCallbackService.onDefaultLineUpdated. [LineId = " + eventArgs.LineId + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onDefaultLineUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        public void onPhoneReset(onPhoneReset request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // A reset event carries the phone data together with the reset reason, and the
                // debug line reads the device name from that phone data.
                PhoneResetEventArgs eventArgs = new PhoneResetEventArgs(request.phoneData, request.resetReason);
            
                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_RESET", eventArgs);
                
                if (log.IsDebugEnabled)
                {
                    log.Debug("PhoneCallbackService.onPhoneReset. [DeviceName = " +
                        request.phoneData.deviceName + "/Reason = " + request.resetReason + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onPhoneReset. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
         
        public void onCallParked(onCallParked request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // A parked call is described by its conversation ID and the number it was parked
                // to, and both are logged in separate brackets.
                CallParkedEventArgs eventArgs = new CallParkedEventArgs(request.conversationId, request.parkedToNumber);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_CALL_PARKED", eventArgs);
                
                if (log.IsDebugEnabled)
                {
                    log.Debug("PhoneCallbackService.onCallParked. [" +
                        request.conversationId + "] [" + request.parkedToNumber + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onCallParked. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The capability array from the request is queued as the event payload and is also
                // the array the debug block walks.
                PhoneCapabilitiesUpdatedEventArgs args = new PhoneCapabilitiesUpdatedEventArgs(request.capabilities);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_CAPABILITIES_UPDATED", args);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("PhoneCallbackService.onCapabilitiesUpdated. ");
                    // Unlike the other debug messages, this one includes the client ID, formatted
                    // through PrintSecuredClientId.
                    sb.Append("[ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));
                    sb.Append("/Capabilities = (");
                    PhoneCapability[] capabilities = request.capabilities;
                    // The capabilities are joined into one comma-separated list: a comma goes
                    // before every element except the one at index 0, so three entries A, B and C
                    // are logged as "(A,B,C)", and an empty array as "()".
                    for (int index = 0; index < capabilities.Length; index++)
                    {
                        if (index != 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(capabilities[index].ToString());
                    }
                    sb.Append(")]");

                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onCapabilitiesUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
        
        public void onCallAuthorizationCodeExpected(onCallAuthorizationCodeExpected request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Only the conversation that is waiting for an authorization code is passed on,
                // queued as PHONE_AUTHORIZATION_CODE_EXPECTED.
                PhoneCallAuthorizationCodeExpectedEventArgs eventArgs = new PhoneCallAuthorizationCodeExpectedEventArgs(request.conversationId);

                EventQueueManager.AddItem(request.sequenceNumber, "PHONE_AUTHORIZATION_CODE_EXPECTED", eventArgs);
                
                if (log.IsDebugEnabled)
                {
                    log.Debug("PhoneCallbackService.onCallAuthorizationCodeExpected. [" +
                        request.conversationId + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PhoneCallbackService.onCallAuthorizationCodeExpected. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
    }//End class
}//End namespace
