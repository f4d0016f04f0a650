/*
 * Receives conversation event callbacks from a remote conversation service over WCF and turns each
 * one into an entry in the shared event queue. One lazily created instance owns the service host
 * inherited from CallbackService: StartCallbackService opens it through ServiceHelper,
 * StopCallbackService closes it, and isHostStarted records which state the host is in. Every
 * callback method takes the same path. It rejects the call unless IsValidRequester accepts the
 * current operation context, then checks that the request's client ID equals the one held by
 * ContextManager. It wraps the payload in an event-args object and hands it to
 * EventQueueManager.AddItem with the request's sequence number and an event name string. Requests
 * carrying another client ID are logged at Fatal level and dropped without queuing anything.
 */
using System;
using System.ServiceModel;
using System.Text;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// The Name and Namespace given here are the service name and XML namespace WCF publishes for
    /// this listener, so changing either changes the contract that callers address.
    /// </summary>
    [ServiceBehavior(Name = "ConversationCallbackListener", 
        Namespace = "http://client.conversation.v2.soap.uc.calranex.com")]
    public class ConversationCallbackService : CallbackService, ConversationCallbackListener
    {
        /// <summary>
        /// Holds the single instance; it stays null until Instance is first read.
        /// </summary>
        private static ConversationCallbackService instance;
        /// <summary>
        /// Private so that Instance is the only way to obtain an object of this class.
        /// </summary>
        private ConversationCallbackService() { }
        public static ConversationCallbackService Instance
        {
            get
            {
                // Creates the instance on first access; every later read returns that same object.
                if (instance == null)
                    instance = new ConversationCallbackService();
                return instance;
            }
        }

        /// <summary>
        /// Opens the callback host and rethrows any failure after logging it, so the caller learns
        /// whether the listener is actually running.
        /// </summary>
        public override void StartCallbackService()
        {
            // Stops any host already running first, so calling Start twice replaces the old host
            // instead of leaving two open.
            StopCallbackService();
            try
            {
                // The host field is passed by ref so ServiceHelper can assign the newly created
                // host to it; the service type and the listener contract type tell it what to
                // host.
                ServiceHelper.StartCallbackService(ref callbackServiceHost,
                    typeof(ConversationCallbackService),
                    typeof(ConversationCallbackListener)
                    );
                // Reads the first endpoint of the opened host, so the helper is expected to have
                // configured at least one endpoint by this point.
                log.Info("Conversation Callback Service running at endpoint: "
                    + callbackServiceHost.Description.Endpoints[0].Address);

                // Set only after the helper returns without throwing, so a failed start leaves the
                // flag false and a later StopCallbackService will not try to close that host.
                isHostStarted = true;
            }
            catch (ArgumentNullException e)
            {
                // Each of the four catch blocks logs the message and stack trace, then rethrows;
                // exception types not listed here pass through without being logged in this
                // method.
                log.Error("ArgumentNullException occured opening Conversation Callback Service. [Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException occured opening Conversation Callback Service. [Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException occured opening Conversation Callback Service. [Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException occured opening Conversation Callback Service. [Message = " + e.Message + "]" +
                    "[StackTrace = " + e.StackTrace + "]");
                throw e;
            }
        }
        /// <summary>
        /// Closes the host if it was started; calling it when nothing is running does nothing,
        /// which is why StartCallbackService can call it unconditionally.
        /// </summary>
        public override void StopCallbackService()
        {
            // Guards against closing a host that was never opened or was already stopped.
            if (isHostStarted)
            {
                log.Info("Closing Conversation Service Callback Listener");
                try
                {
                    // Close lets the host shut down gracefully; it can fail when the host is
                    // faulted or the shutdown times out.
                    callbackServiceHost.Close();
                    log.Info("Conversation Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException e)
                {
                    string msg = "Conversation Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    // When a graceful close fails, Abort tears the host down at once, so the
                    // listener is gone even though the exception is still rethrown below.
                    callbackServiceHost.Abort();
                    log.Error(msg + "[StackTrace = " + e.StackTrace + ")");
                    throw e;
                }
                catch (TimeoutException e)
                {
                    string msg = "Conversation Callback Service could not be stopped - TimeoutException. Aborting now.";
                    // Same fallback as the faulted case: abort, log, then rethrow the timeout to
                    // the caller.
                    callbackServiceHost.Abort();
                    log.Error(msg + "[StackTrace = " + e.StackTrace + ")");
                    throw e;
                }
                finally
                {
                    // Runs on success and on failure alike, so after any Stop attempt the service
                    // counts as not started and a later Stop will not touch this host again.
                    isHostStarted = false;
                }
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_STARTED event carrying the conversation object from the request.
        /// </summary>
        public void onConversationStarted(onConversationStarted request)
        {
            // A requester rejected by IsValidRequester is ignored silently, with no log entry and
            // no queued event.
            if (!IsValidRequester(OperationContext.Current))
                return;

            // Callbacks are accepted only for the client ID this process registered with; a match
            // is required before anything is queued.
            if (request.clientId == ContextManager.Instance.ClientId)
            {
                ConversationStartedEventArgs e = new ConversationStartedEventArgs(request.conversation);
                // The sequence number from the request is passed along with the event, which lets
                // the queue manager work with the order in which the server issued events.
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_STARTED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onConversationStarted. [");
                    sb.Append("ConversationID = " + e.Conversation.conversationId);
                    sb.Append("]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                // The expected ID goes through PrintSecuredClientId, while the received ID is
                // written as it arrived.
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onConversationStarted. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_ENDED event with the conversation ID plus the reason value and its
        /// text from the request.
        /// </summary>
        public void onConversationEnded(onConversationEnded request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (request.clientId == ContextManager.Instance.ClientId)
            {
                ConversationEndedEventArgs e = new ConversationEndedEventArgs(
                    request.conversationId, request.reason, request.reasonText);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_ENDED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onConversationEnded. [");
                    sb.Append("ConversationID = " + e.ConversationId + "/");
                    // The debug line ends with the reason and then the reason text, each in its
                    // own segment.
                    sb.Append("Reason = " + e.Reason.ToString() + "]");
                    sb.Append("ReasonText = " + e.ReasonText + "]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onConversationEnded. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_SNAPSHOT event holding the full list of conversations and the
        /// service capabilities sent in one request.
        /// </summary>
        public void onConversationSnapshot(onConversationSnapshot request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConversationSnapshotEventArgs e = new ConversationSnapshotEventArgs(
                    request.conversations, request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_SNAPSHOT", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onConversationSnapshot. [Conversations = (");
                    // Either collection may be null; the log then shows NULL in its place instead
                    // of skipping the section.
                    if (e.Conversations != null)
                    {
                        foreach (Conversation c in e.Conversations)
                        {
                            // Every ID is followed by a comma, including the last; two
                            // conversations a and b log as "ConversationID = a,ConversationID =
                            // b,".
                            sb.Append("ConversationID = " + c.conversationId + ",");

                        }
                    }
                    else
                        sb.Append("NULL");
                    sb.Append(")/Capabilities = (");
                    if (e.Capabilities != null)
                    {
                        // Capabilities are written with their ToString form, each followed by a
                        // comma in the same way as the conversations.
                        foreach (ConversationServiceCapability c in e.Capabilities)
                            sb.Append(c + ",");
                    }
                    else
                        sb.Append("NULL");
                    sb.Append(")]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onConversationSnapshot. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues the addition of a participant under the event name
        /// CONVERSATION_PARTICIPANT_JOINED; consumers match on that string rather than on the
        /// method name.
        /// </summary>
        public void onParticipantAdded(onParticipantAdded request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (request.clientId == ContextManager.Instance.ClientId)
            {
                ParticipantAddedEventArgs e = new ParticipantAddedEventArgs(
                    request.conversationId, request.participant);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_PARTICIPANT_JOINED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onParticipantAdded. [");
                    // The debug line shows both the contact ID and the participant ID taken from
                    // the added participant object.
                    sb.Append("ConversationID = " + e.ConversationId + "/" +
                        "ContactID = " + e.Participant.contactId + "/" +
                        "ParticipantID = " + e.Participant.participantId + "]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onParticipantAdded. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_ERROR event built from the error object in the request; only the
        /// error code is written to the debug log.
        /// </summary>
        public void onError(onError request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (request.clientId == ContextManager.Instance.ClientId)
            {
                ErrorEventArgs e = new ErrorEventArgs(request.Error);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_ERROR", e);

                if (log.IsDebugEnabled)
                    log.Debug("ConversationCallbackService.onError: " + e.ErrorCode);
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onError. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_PARTICIPANT_REMOVED event identified by conversation ID and
        /// participant ID only, with no participant object.
        /// </summary>
        public void onParticipantRemoved(onParticipantRemoved request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (request.clientId == ContextManager.Instance.ClientId)
            {
                ParticipantRemovedEventArgs e = new ParticipantRemovedEventArgs(
                    request.conversationId, request.participantId);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_PARTICIPANT_REMOVED", e);

                if (log.IsDebugEnabled)
                {
                    // Unlike most other callbacks, this debug line also prints the client ID,
                    // passed through PrintSecuredClientId.
                    log.Debug("ConversationCallbackService.onParticipantRemoved [ConversationID = " + request.conversationId
                        + "/ParticipantId = " + request.participantId + "/ClientId = "
                        + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onParticipantRemoved. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_MEDIA_DATA_UPDATED event for one participant, carrying the media
        /// data object from the request.
        /// </summary>
        public void onParticipantMediaDataUpdated(onParticipantMediaDataUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (request.clientId == ContextManager.Instance.ClientId)
            {
                ParticipantMediaDataEventArgs e = new ParticipantMediaDataEventArgs(request.conversationId,
                    request.participantId, request.mediaData);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_MEDIA_DATA_UPDATED", e);

                if (log.IsDebugEnabled)
                {
                    // The debug line reads the state, type and address fields of the media data
                    // directly from the request.
                    log.Debug("ConversationCallbackService.onParticipantMediaDataUpdated [ConversationID = " +
                        request.conversationId + " /ParticipantID = " + request.participantId +
                        "][MediaState = " + request.mediaData.state + "/MediaType = " + request.mediaData.type +
                        "/Address = " + request.mediaData.address + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onParticipantMediaDataUpdated. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_PARTICIPANT_CHANGED event pairing the participant's previous ID
        /// with the new participant object, so consumers can find the old entry and replace it.
        /// </summary>
        public void onParticipantChanged(onParticipantChanged request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (request.clientId == ContextManager.Instance.ClientId)
            {
                ParticipantChangedEventArgs e = new ParticipantChangedEventArgs(request.conversationId,
                    request.oldParticipantId, request.participant);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_PARTICIPANT_CHANGED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onParticipantChanged. [");
                    // Only the conversation ID and the old participant ID are logged; the new
                    // participant's details are not.
                    sb.Append("ConversationID = " + e.ConversationId + "/OldParticipantId = " + e.OldParticipantId);
                    sb.Append("]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onParticipantChanged. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues service-wide capability changes as CONVERSATION_SERVICE_CAPABILITIES_UPDATED;
        /// this request has no conversation ID, unlike onConversationCapabilitiesUpdated.
        /// </summary>
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConversationServiceCapabilitiesUpdatedEventArgs e = new
                    ConversationServiceCapabilitiesUpdatedEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_SERVICE_CAPABILITIES_UPDATED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onCapabilitiesUpdated. ");
                    sb.Append("[ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));
                    sb.Append("/Capabilities = (");
                    // Commas go between entries only, so capabilities A, B and C log as "A,B,C".
                    for (int i = 0; i < request.capabilities.Length; i++)
                    {
                        if (i != 0)
                            sb.Append(",");
                        sb.Append(request.capabilities[i].ToString());
                    }
                    sb.Append(")]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onCapabilitiesUpdated. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues capability changes for one conversation as CONVERSATION_CAPABILITIES_UPDATED,
        /// keyed by the conversation ID in the request.
        /// </summary>
        public void onConversationCapabilitiesUpdated(onConversationCapabilitiesUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConversationCapabilitiesUpdatedEventArgs e = new
                    ConversationCapabilitiesUpdatedEventArgs(request.conversationId, request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_CAPABILITIES_UPDATED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onConversationCapabilitiesUpdated. ");
                    sb.Append("[ConversationId = " + request.conversationId);
                    sb.Append("/ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));
                    sb.Append("/Capabilities = (");
                    // Same separator rule as the service-wide handler: a comma before every entry
                    // except the first.
                    for (int i = 0; i < request.capabilities.Length; i++)
                    {
                        if (i != 0)
                            sb.Append(",");
                        sb.Append(request.capabilities[i].ToString());
                    }
                    sb.Append(")]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onConversationCapabilitiesUpdated. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_REMOTE_MEDIA_OFFERED event naming the conversation, the offering
        /// participant and the media type offered.
        /// </summary>
        public void onRemoteMediaOffered(onRemoteMediaOffered request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConversationRemoteMediaOfferedEventArgs e = new
                    ConversationRemoteMediaOfferedEventArgs(request.conversationId,
                    request.participantId, request.mediaType);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_REMOTE_MEDIA_OFFERED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onRemoteMediaOffered. ");
                    sb.Append("[ConversationId = " + request.conversationId);
                    sb.Append("/ParticipantId = " + request.participantId);
                    sb.Append("/MediaType = " + request.mediaType.ToString() + "]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onRemoteMediaOffered. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Queues a CONVERSATION_CONFIG_UPDATED event with the conversation ID and the new
        /// configuration object; only the ID is written to the debug log.
        /// </summary>
        public void onConversationConfigUpdated(onConversationConfigUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
                return;

            // Uses the same client ID match as every other callback before anything is queued.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ConversationConfigUpdatedEventArgs e = new ConversationConfigUpdatedEventArgs
                    (request.conversationId, request.conversationConfig);
                EventQueueManager.AddItem(request.sequenceNumber, "CONVERSATION_CONFIG_UPDATED", e);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ConversationCallbackService.onConversationConfigUpdated. ");
                    sb.Append("[ConversationId = " + request.conversationId);
                    sb.Append("]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback ConversationCallbackService.onConversationConfigUpdated. [Expected = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }
    }
}
