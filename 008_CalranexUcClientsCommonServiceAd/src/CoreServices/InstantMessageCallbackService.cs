/*
 * Receives instant-message callbacks from the core service over a WCF endpoint and turns each one
 * into an event placed on a shared queue. One process-wide instance is reached through Instance;
 * StartCallbackService opens the host through ServiceHelper and StopCallbackService closes it,
 * with isHostStarted recording which state the host is in. Each callback runs the same checks in
 * the same order: validate the caller from the current operation context, then compare the
 * request's client ID with the one held by ContextManager. Only a matching request is wrapped in
 * an event-args object and passed to EventQueueManager with its sequence number and a fixed string
 * key.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// Handles responding to Callbacks via CallbackHandlerService for CoreService.InstantMessage service
    /// </summary>
    [ServiceBehavior(Name = "InstantMessageCallbackListener", Namespace = "http://client.instantmessage.v2.soap.uc.calranex.com")]
    public class InstantMessageCallbackService : CallbackService, InstantMessageCallbackListener
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static InstantMessageCallbackService instance = null;

        /// <summary>
        /// Private Contructor for Singleton
        /// </summary>
        private InstantMessageCallbackService()
        {
        }

        /// <summary>
        /// Gets the singleton instance of InstantMessageCallbackService
        /// </summary>
        public static InstantMessageCallbackService Instance
        {
            // Creates the instance lazily on first read and hands back the same object on every
            // later read, so all callers and the hosted service type share one isHostStarted flag
            // and one host.
            get
            {
                if (instance == null)
                {
                    instance = new InstantMessageCallbackService();
                }

                return instance;
            }
        }

        #region Service Management Operations

        /// <summary>
        /// Instructs the callback service to start listening for CoreServices.InstantMessage events
        /// </summary>
        public override void StartCallbackService()
        {
            // Closes any host this instance already started, so a repeated start replaces the
            // listener rather than opening a second one. If that close fails, the exception
            // escapes here and no new host is opened.
            StopCallbackService();
            try
            {
                // The host field is passed by reference so the helper can assign the newly opened
                // host to it; the endpoint logging below reads that field straight afterwards.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(InstantMessageCallbackService), typeof(InstantMessageCallbackListener));
                // Reads only the first endpoint of the host's description. The logged address is
                // the one to look for when checking where callbacks are expected to arrive.
                log.Info("InstantMessage Callback Service Service running at endpoint: " + 
                    callbackServiceHost.Description.Endpoints[0].Address);

                // The flag is set only after the helper returns and the address is logged. If any
                // step above throws, the flag stays false and a later StopCallbackService will not
                // try to close that host.
                this.isHostStarted = true;
            }
            catch (ArgumentNullException e)
            {
                // Each of the four caught exception types is logged with its message and stack
                // trace and then thrown again, so callers still see the failure. Exception types
                // not listed here pass through without this log entry.
                log.Error("ArgumentNullException occured opening InstantMessage Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (InvalidOperationException exc)
            {
                log.Error("InvalidOperationException occured opening InstantMessage Callback Service. [Message = " + exc.Message + "][StackTrace = " + exc.StackTrace + "]");
                throw exc;
            }
            catch (CommunicationObjectFaultedException fe)
            {
                log.Error("CommunicationObjectFaultedException occured opening InstantMessage Callback Service. [Message = " + fe.Message +
                    "][StackTrace = " + fe.StackTrace + "]");
                throw fe;
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException occured opening InstantMessage Callback Service. [Message = " + te.Message + "][StackTrace = " + te.StackTrace + "]");
                throw te;
            }
        }

        /// <summary>
        /// Instructs the callback service to stop listening for CoreServices.InstantMessage events
        /// </summary>
        public override void StopCallbackService()
        {
            // Stopping is a no-op unless a start finished successfully. Calling it twice in a row,
            // or before any start, does nothing.
            if (this.isHostStarted)
            {
                log.Info("Closing InstantMessage Service Callback Listener");

                // A failed Close of either caught kind is followed by Abort, so the host is
                // released either way, and the original exception is then thrown again to the
                // caller.
                try
                {
                    /// Attempt to close the Service nicely
                    callbackServiceHost.Close();

                    log.Info("InstantMessage Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException cofe)
                {
                    string message = "InstantMessage Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    callbackServiceHost.Abort();
                    log.Error(message + "[StackTrace = " + cofe.StackTrace + "]");
                    throw cofe;
                }
                catch (TimeoutException te)
                {
                    string message = "InstantMessage Callback Service could not be stopped - TimeoutException. Aborting now.";
                    callbackServiceHost.Abort();
                    log.Error(message + "[StackTrace = " + te.StackTrace + ")");
                    throw te;
                }
                finally
                {
                    // Runs on success and on failure, so after any stop attempt the instance
                    // counts as stopped. A later start will not try to close this host again, and
                    // a later stop will not either.
                    this.isHostStarted = false;
                }
            }
        }

        #endregion

        #region CoreService.InstantMessage Callback Operations
        
        /// <summary>
        /// Listens for InstantMessage OnError event
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client ID and error source.
        /// </param>
        public void onError(onError request)
        {
            // Calls that fail the requester check from the WCF operation context are dropped
            // before the client ID is read, with no event queued and nothing logged here.
            if (!IsValidRequester(OperationContext.Current)) return;
            
            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The error payload is wrapped as-is, and its error code is read back from the
                // args object for the debug line below.
                ErrorEventArgs args = new ErrorEventArgs(request.Error);
                // Every callback passes the server's sequence number together with a string key
                // that names the event kind. Consumers must match these keys exactly, since each
                // handler here uses its own literal.
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_ERROR", args);
                // The debug text is built only when debug logging is on. The string building in
                // the longer handlers is skipped completely otherwise.
                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageCallbackService.onError: " + args.ErrorCode);
                }
            }
            else
            {
                // A client ID mismatch queues nothing and is logged at Fatal level. Both IDs, the
                // expected and the received, go through PrintoutHelper.PrintSecuredClientId
                // instead of being written out raw.
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onError. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for InstantMessage onCapabilitiesUpdated event
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client ID and capabilities.
        /// </param> 
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            // The same gatekeeping as onError applies here: first the requester check, then the
            // client ID comparison, and only then is anything queued.
            if (!IsValidRequester(OperationContext.Current)) return;
            
            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The capabilities collection is handed straight to the event args. The loop below
                // reads the same collection again, but only when debug logging is on.
                InstantMessageCapabilitiesUpdatedEventArgs args = new InstantMessageCapabilitiesUpdatedEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_CAPABILITIES_UPDATED", args);
                if (log.IsDebugEnabled)
                {
                    // Joins the capabilities with commas for the log. For capabilities A and B the
                    // builder holds "A,B," before the trim below runs.
                    StringBuilder sb = new StringBuilder();
                    foreach (InstantMessageCapability im in request.capabilities)
                    {
                        sb.Append(im.ToString() + ",");
                    }
                    // The length check covers an empty capability list. Nothing was appended in
                    // that case, so there is no comma to remove, and the log line then shows "()".
                    if (sb.Length > 0)
                    {
                        // Drops the single trailing comma, so the "A,B," from the example above
                        // becomes "A,B".
                        sb.Remove(sb.Length - 1, 1);
                    }
                    log.Debug("InstantMessageCallbackService.onCapabilitiesUpdated. [Capabilities = (" + sb.ToString() + ")]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onCapabilitiesUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for InstantMessage onInstantMessageSnapshot event
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client ID, capabilities and instant message data.
        /// </param> 
        public void onInstantMessageSnapshot(onInstantMessageSnapshot request)
        {
            // Snapshot handling mirrors onCapabilitiesUpdated, but the event args carry both the
            // capabilities and the instant message data.
            if (!IsValidRequester(OperationContext.Current)) return;
            
            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Only the capabilities are written to the debug log below; the instant message
                // data is queued but not logged.
                InstantMessageSnapshotEventArgs args = new InstantMessageSnapshotEventArgs(request.capabilities, request.instantMessageData);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_SNAP_SHOT", args);
                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (InstantMessageCapability im in request.capabilities)
                    {
                        sb.Append(im.ToString() + ",");
                    }
                    if (sb.Length > 0)
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                    log.Debug("InstantMessageCallbackService.onInstantMessageSnapshot. [Capabilities = (" + sb.ToString() + ")]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onInstantMessageSnapshot. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for InstantMessage OnInstantMessageAdded event
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client ID, conversation ID and the added messages.
        /// </param> 
        public void onInstantMessagesAdded(onInstantMessagesAdded request)
        {
            // One callback can carry several messages for a single conversation. They are queued
            // together as one event under the conversation ID.
            if (!IsValidRequester(OperationContext.Current)) return;

            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                InstantMessagesAddedEventArgs args = new InstantMessagesAddedEventArgs(request.conversationId, request.instantmessages);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_ADDED", args);
                if (log.IsDebugEnabled)
                {
                    // Logs the number of messages rather than their content, using the length of
                    // the instantmessages array.
                    log.Debug("InstantMessageCallbackService.onInstantMessageAdded. [ConvesationId = " + request.conversationId + "/NumOfMessages = " + request.instantmessages.Length + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onInstantMessageAdded. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for InstantMesage onIsTypingIndicator event
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client ID, conversation ID, particiapntId and isTyping indicator.
        /// </param> 
        public void onIsTypingIndicator(onIsTypingIndicator request)
        {
            // The typing indicator is queued with the conversation, the participant and the
            // boolean state as they arrived, so each change of state becomes its own queued event.
            if (!IsValidRequester(OperationContext.Current)) return;

            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                InstantMessageIsTypingIndicatorEventArgs args = new InstantMessageIsTypingIndicatorEventArgs(request.conversationId, request.participantId, request.isTyping);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_IS_TYPING", args);
                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageCallbackService.onIsTypingIndicator. [ConvesationId = " + request.conversationId + "/ParticipantId = " + request.participantId + "/IsTyping = " + request.isTyping + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onIsTypingIndicator. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for chat room bookmarks added event
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client ID and contact chat room bookmarks added.
        /// </param> 
        public void onChatRoomBookmarksAdded(onChatRoomBookmarksAdded request)
        {
            // Several bookmarks can arrive in one callback, and they are queued together as a
            // single event.
            if (!IsValidRequester(OperationContext.Current)) return;
            
            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                InstantMessageOnChatRoomBookmarksAddedEventArgs args = new InstantMessageOnChatRoomBookmarksAddedEventArgs(request.chatRoomBookmarks);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_CHAT_BOOKMARKS_ADDED", args);
                if (log.IsDebugEnabled)
                {
                    // Builds the bookmark log text by string concatenation. Each bookmark adds
                    // "Nickname = n/Uri = u " with a trailing space, so one bookmark gives
                    // "(Nickname = n/Uri = u )" and an empty list gives "()".
                    string chatBookmarks = "(";
                    foreach (ChatRoomBookmark bookmark in request.chatRoomBookmarks)
                    {
                        chatBookmarks += "Nickname = " + bookmark.nickname + "/Uri = " + bookmark.uri + " ";
                    }
                    chatBookmarks += ")";

                    log.Debug("InstantMessageCallbackService.onChatRoomBookmarksAdded. [ChatRoomBookmarks = " + chatBookmarks + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onChatRoomBookmarksAdded. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for chat room bookmark removed event
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client ID and the removed chat room bookmark.
        /// </param> 
        public void onChatRoomBookmarkRemoved(onChatRoomBookmarkRemoved request)
        {
            // A removal carries a single bookmark rather than a collection. Its queue key differs
            // from the added key only in its final word.
            if (!IsValidRequester(OperationContext.Current)) return;

            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                InstantMessageOnChatRoomBookmarkRemovedEventArgs args = new InstantMessageOnChatRoomBookmarkRemovedEventArgs(request.chatRoomBookmark);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_CHAT_BOOKMARKS_REMOVED", args);
                if (log.IsDebugEnabled)
                {
                    // The nickname and URI are read straight from the one removed bookmark carried
                    // by the request.
                    log.Debug("InstantMessageCallbackService.onChatRoomBookmarkRemoved. [Nickname = " + request.chatRoomBookmark.nickname + "/URI = " + request.chatRoomBookmark.uri + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onChatRoomBookmarkRemoved. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for maxMessageSize updates
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client Id and maxMessageSize.
        /// </param> 
        public void onInstantMessageMaxMessageSizeUpdated(onInstantMessageMaxMessageSizeUpdated request)
        {
            // The new maximum size is queued unchanged. No range check is made on it here.
            if (!IsValidRequester(OperationContext.Current)) return;
            
            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                InstantMessageMaxMessageSizeUpdatedEventArgs args = new InstantMessageMaxMessageSizeUpdatedEventArgs(request.maxMessageSize);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_MAX_MESSAGE_SIZE_UPDATED", args);
                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageCallbackService.onInstantMessageMaxMessageSizeUpdated. [MaxMessageSize = " + request.maxMessageSize + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onInstantMessageMaxMessageSizeUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for isCopyPasteEnabled updates
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client Id and isEnabled.
        /// </param> 
        public void onIsCopyPasteEnabledUpdated(onIsCopyPasteEnabledUpdated request)
        {
            // The copy-paste flag is queued as the boolean that arrived, whether true or false, so
            // the queue's consumer decides what each value means.
            if (!IsValidRequester(OperationContext.Current)) return;
            
            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                InstantMessageOnIsCopyPasteEnabledEventArgs args = new InstantMessageOnIsCopyPasteEnabledEventArgs(request.isEnabled);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_IS_COPY_PASTE_ENABLED", args);
                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageCallbackService.onIsCopyPasteEnabled. [IsEnabled = " + request.isEnabled + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onIsCopyPasteEnabled. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }

        /// <summary>
        /// Listens for DND No notification updates
        /// </summary>
        /// <param name="request">
        /// Structure containing sequence number, client Id and enabled.
        /// </param> 
        public void onDNDNoNotifyEnabledUpdated(onDNDNoNotifyEnabledUpdated request)
        {
            // This is the last of the callbacks, and it follows the same order as the others:
            // requester check, client ID match, queue, then an optional debug line.
            if (!IsValidRequester(OperationContext.Current)) return;

            /// Ensure that response is for this plugin
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The DND flag arrives as enabled and is queued under the key
                // INSTANT_MESSAGE_ON_DND_ENABLED.
                InstantMessageOnDNDEnabledEventArgs args = new InstantMessageOnDNDEnabledEventArgs(request.enabled);
                EventQueueManager.AddItem(request.sequenceNumber, "INSTANT_MESSAGE_ON_DND_ENABLED", args);
                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageCallbackService.onDNDNoNotifyEnabledUpdated. [Enabled = " + request.enabled + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback InstantMessageCallbackService.onDNDNoNotifyEnabledUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
            }
        }
        #endregion
    }
}
