/*
 * Hosts the WCF callback endpoint through which the server pushes communication-history
 * notifications, and turns each accepted notification into a typed event placed on
 * EventQueueManager under a string key and the server's sequence number. One shared object is
 * created lazily through Instance. StartCallbackService first calls StopCallbackService, then
 * opens a host through ServiceHelper and sets the inherited isHostStarted flag, which
 * StopCallbackService reads to decide whether there is anything to close. Every callback handler
 * takes the same path: return quietly if IsValidRequester rejects the current operation context,
 * compare request.clientId with ContextManager's ClientId, and then either enqueue the event or
 * log a Fatal mismatch.
 */
using System;
using System.ServiceModel;
using System.Text;
using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// The behavior's Name and Namespace set the service name and XML namespace that WCF uses for
    /// this callback listener, in place of the class name and the default namespace.
    /// </summary>
    [ServiceBehavior(Name = "CommunicationHistoryCallbackListener",
                Namespace = "http://client.communicationhistory.v2.soap.uc.calranex.com")]
    public class CommunicationHistoryCallbackService : CallbackService, CommunicationHistoryCallbackListener
    {
        /// <summary>
        /// Holds the one shared object; it stays null until Instance is first read.
        /// </summary>
        private static CommunicationHistoryCallbackService instance = null;

        /// <summary>
        /// Private so that code outside the class can get the object only through Instance.
        /// </summary>
        private CommunicationHistoryCallbackService()
        {
        }

        public static CommunicationHistoryCallbackService Instance
        {
            get
            {
                // The object is created on first access, and every later read returns that same
                // object, so the host fields and isHostStarted stay shared by all callers.
                if (instance == null)
                {
                    instance = new CommunicationHistoryCallbackService();
                }
                return instance;
            }
        }

        /// <summary>
        /// method to start the Communication History CallBack Service.
        /// </summary>
        public override void StartCallbackService()
        {
            // Stopping first means a repeated start closes the previous host before ServiceHelper
            // assigns a new one into callbackServiceHost. When isHostStarted is false this call
            // does nothing.
            StopCallbackService();

            try
            {
                // The inherited host field is passed by ref so that ServiceHelper can store the
                // host it opens there. The implementation type and the listener contract interface
                // describe what is hosted.
                ServiceHelper.StartCallbackService(ref callbackServiceHost,
                    typeof(CommunicationHistoryCallbackService),
                    typeof(CommunicationHistoryCallbackListener));
                // Reads Endpoints[0], so the opened host must expose at least one endpoint for
                // this log line to succeed.
                log.Info("Communication History Callback Service Service running at endpoint: " +
                    callbackServiceHost.Description.Endpoints[0].Address);
                // Set only after opening and logging both succeed. If either throws, the flag
                // stays false, because the StopCallbackService call above has already cleared it.
                isHostStarted = true;
            }
            catch (ArgumentNullException e)
            {
                // Each of the four caught exception types is logged with its message and stack
                // trace and then rethrown, so the caller still sees the failure. Other exception
                // types pass through without being logged here.
                log.Error("ArgumentNullException occured opening Communication History Callback Service. " +
                    "[Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException occured opening Communication History Callback Service. " +
                    "[Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException occured opening Communication History Callback Service. " +
                    "[Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException occured opening Communication History Callback Service. " +
                    "[Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
        }

        /// <summary>
        /// method to stop the Communication History Callback Service.
        /// </summary>
        public override void StopCallbackService()
        {
            // Closes only a host that this class recorded as started. A repeated stop, or a stop
            // before any start, is a no-op.
            if (isHostStarted)
            {
                log.Info("Closing Communication History Service Callback Listener");
                try
                {
                    // Close performs an orderly shutdown of the listener and can fail with a
                    // faulted-state exception or a timeout, which the two catch blocks below
                    // handle.
                    callbackServiceHost.Close();
                    log.Info("Communication History Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException e)
                {
                    string message = "Communication History Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    // When the orderly close fails, Abort tears the host down immediately. The
                    // exception is then logged and rethrown to the caller.
                    callbackServiceHost.Abort();
                    log.Error(message + "[StackTrace = " + e.StackTrace + ")");
                    throw e;
                }
                catch (TimeoutException e)
                {
                    string message = "Communication History Callback Service could not be stopped - TimeoutException. Aborting now.";
                    callbackServiceHost.Abort();
                    log.Error(message + "[StackTrace = " + e.StackTrace + ")");
                    throw e;
                }
                finally
                {
                    // Runs whether Close succeeded, aborted or threw, so a later
                    // StartCallbackService never tries to close this host again.
                    isHostStarted = false;
                }
            }
        }

        /// <summary>
        /// Queues a server-reported error for this client as a HISTORY_ERROR event carrying the
        /// error data.
        /// </summary>
        public void onError(onError request)
        {
            // The inherited requester check is applied to the current WCF call before anything
            // else. Rejected calls are dropped silently: no event is queued and nothing is logged
            // here.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Only notifications addressed to this client's current id are queued. A mismatch is
            // logged at Fatal level and the notification is otherwise discarded.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ErrorEventArgs eventArgs = new ErrorEventArgs(request.Error);
                // The server's sequenceNumber travels with the event so the queue receives it
                // together with the event type key.
                EventQueueManager.AddItem(request.sequenceNumber, "HISTORY_ERROR", eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("CommunicationHistoryCallbackService.onError: " + eventArgs.ErrorCode);
                }
            }
            else
            {
                // The expected id is printed through PrintSecuredClientId, while the id received
                // in the request is printed as it arrived.
                log.Fatal("Incorrect ID received for callback CommunicationHistoryCallbackService.onError. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues an updated capability list as a HISTORY_CAPABILITIES_UPDATED event, after the
        /// same requester and client-id checks as the other handlers.
        /// </summary>
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                CommunicationHistoryCapabilitiesUpdatedEventArgs eventArgs =
                    new CommunicationHistoryCapabilitiesUpdatedEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "HISTORY_CAPABILITIES_UPDATED", eventArgs);

                // The summary string is built only when debug logging is on, so a normal run does
                // not pay for the loop.
                if (log.IsDebugEnabled)
                {
                    StringBuilder capabilities = new StringBuilder();
                    capabilities.Append("CommunicationHistoryCallbackService.onCapabilitiesUpdated. " +
                            "[Capabilties = ");
                    // The trailing comma is kept in this handler, so capabilities A and B log as
                    // "[Capabilties = A,B,]".
                    foreach (CommunicationHistoryCapability capbility in request.capabilities)
                    {
                        capabilities.Append(capbility + ",");
                    }
                    capabilities.Append("]");

                    log.Debug(capabilities.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback CommunicationHistoryCallbackService.onCapabilitiesUpdated. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues newly added history events as HISTORY_EVENT_ADDED, and when debug logging is on,
        /// logs their event ids.
        /// </summary>
        public void onCommunicationEventsAdded(onCommunicationEventsAdded request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                CommunicationHistoryEventsAddedEventArgs eventArgs =
                    new CommunicationHistoryEventsAddedEventArgs(request.events);
                EventQueueManager.AddItem(request.sequenceNumber, "HISTORY_EVENT_ADDED", eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder events = new StringBuilder();
                    foreach (Event eventData in request.events)
                    {
                        // Only the eventId of each event goes into the log text, not the event
                        // contents.
                        events.Append(eventData.eventId + ",");
                    }

                    // Drops the final comma, so ids e1 and e2 build "e1,e2," and log as "e1,e2".
                    // An empty list leaves the builder at length 0, and the guard skips Remove,
                    // which would otherwise be called with a start index of -1.
                    if (events.Length > 0)
                    {
                        events.Remove(events.Length - 1, 1);
                    }

                    log.Debug("CommunicationHistoryCallbackService.onCommunicationEventsAdded. " +
                        "[Events = " + events.ToString() + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback CommunicationHistoryCallbackService.onCommunicationEventsAdded. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Same flow as the added handler, with modified events queued under
        /// HISTORY_EVENT_MODIFIED.
        /// </summary>
        public void onCommunicationEventsModified(onCommunicationEventsModified request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                CommunicationHistoryEventsModifiedEventArgs eventArgs =
                    new CommunicationHistoryEventsModifiedEventArgs(request.events);
                EventQueueManager.AddItem(request.sequenceNumber, "HISTORY_EVENT_MODIFIED", eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder events = new StringBuilder();
                    foreach (Event eventData in request.events)
                    {
                        events.Append(eventData.eventId + ",");
                    }

                    if (events.Length > 0)
                    {
                        events.Remove(events.Length - 1, 1);
                    }

                    log.Debug("CommunicationHistoryCallbackService.onCommunicationEventsModified. " +
                        "[Events = " + events.ToString() + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback CommunicationHistoryCallbackService.onCommunicationEventsModified. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Purge notifications carry only the event id strings, and those ids are what the
        /// HISTORY_EVENT_PURGED event receives.
        /// </summary>
        public void onCommunicationEventsPurged(onCommunicationEventsPurged request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                CommunicationHistoryEventsPurgedEventArgs eventArgs =
                    new CommunicationHistoryEventsPurgedEventArgs(request.eventIds);
                EventQueueManager.AddItem(request.sequenceNumber, "HISTORY_EVENT_PURGED", eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder events = new StringBuilder();
                    // Here the ids are plain strings and are appended directly, then comma-trimmed
                    // as in the other handlers.
                    foreach (string eventData in request.eventIds)
                    {
                        events.Append(eventData + ",");
                    }

                    if (events.Length > 0)
                    {
                        events.Remove(events.Length - 1, 1);
                    }

                    log.Debug("CommunicationHistoryCallbackService.onCommunicationEventsPurged. " +
                        "[Events = " + events.ToString() + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback CommunicationHistoryCallbackService.onCommunicationEventsPurged. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a full history snapshot, made of the event counts and the capability list, as
        /// HISTORY_SNAP_SHOT.
        /// </summary>
        public void onCommunicationHistorySnapshot(onCommunicationHistorySnapshot request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The event args receive the whole EventCounts object, although the debug line
                // below prints only its conversationTotal.
                CommunicationHistorySnapShotEventArgs eventArgs =
                    new CommunicationHistorySnapShotEventArgs(request.EventCounts, request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "HISTORY_SNAP_SHOT", eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder capabilities = new StringBuilder();
                    foreach (CommunicationHistoryCapability capbility in request.capabilities)
                    {
                        capabilities.Append(capbility.ToString() + ",");
                    }

                    // Removes the trailing comma, so a single capability X logs as "Capabilities =
                    // X" rather than "X,".
                    if (capabilities.Length > 0)
                    {
                        capabilities.Remove(capabilities.Length - 1, 1);
                    }

                    log.Debug("CommunicationHistoryCallbackService.onCommunicationHistorySnapshot. " +
                        "[ConversationTotal = " + request.EventCounts.conversationTotal + "/Capabilities = " + capabilities.ToString() +"]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback CommunicationHistoryCallbackService.onCommunicationHistorySnapshot. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues the instant-message transcripts retrieved for one history event, keyed by
        /// request.eventId, as HISTORY_IM_TRNSCRIPTS_RETRIEVED.
        /// </summary>
        public void onInstantMessageTranscriptsRetrieved(onInstantMessageTranscriptsRetrieved request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                InstantMessageTranscriptsRetrievedEventArgs eventArgs =
                    new InstantMessageTranscriptsRetrievedEventArgs(request.eventId, request.instantMessageTranscripts);
                // The event key is passed exactly as written here, so anything that matches on it
                // must use this same string.
                EventQueueManager.AddItem(request.sequenceNumber, "HISTORY_IM_TRNSCRIPTS_RETRIEVED", eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder instantMessageTranscripts = new StringBuilder();
                    foreach (InstantMessageData instantMessageData in request.instantMessageTranscripts)
                    {
                        // Each transcript entry is summarised as its datetime and participantId
                        // joined by a hyphen, and the message content is left out of the log.
                        instantMessageTranscripts.Append(instantMessageData.datetime + "-" + instantMessageData.participantId + ",");
                    }

                    if (instantMessageTranscripts.Length > 0)
                    {
                        // Trims the final comma: two entries log as "(d1-p1,d2-p2)", and an empty
                        // transcript list logs as "()".
                        instantMessageTranscripts.Remove(instantMessageTranscripts.Length - 1, 1);
                    }

                    log.Debug("CommunicationHistoryCallbackService.onInstantMessageTranscriptsRetrieved. " +
                        "[EventId = " + request.eventId + "/IMTranscripts = (" + instantMessageTranscripts.ToString() + ")]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback CommunicationHistoryCallbackService.onInstantMessageTranscriptsRetrieved. " +
                    "[Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]" +
                    "[Actual = " + request.clientId + "]");
            }
        }
    }
}
