/*
 * Puts a conversation service behind a single, process-wide adaptor. Outgoing requests go to the
 * service through a proxy client: starting, accepting, rejecting, ending and merging
 * conversations, and changing media, mute state, participants and configuration. Incoming
 * notifications come in through the shared callback service and are passed on as .NET events by
 * the Raise methods. The proxy and callback starters each keep their thread waiting on a wait
 * handle inherited from Adaptor, and Stop sets those handles before it aborts the threads.
 * Subscribe and Unsubscribe switch the inherited serviceSubscribed flag, which controls whether
 * the service-capabilities event is delivered. When an event has no handler, the message goes to
 * AdaptorManager's back bridge and to the warning log.
 */
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;

    using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;       

    /// <summary>
    /// Only one instance can exist, because the constructor is private and Instance is the only way
    /// to get the object. Callers reach every operation and event through Instance. Each operation
    /// sends the client id from ContextManager with the request, so all requests made through this
    /// adaptor belong to the current client context.
    /// </summary>
    public class ConversationAdaptor : Adaptor
    {
        // Singleton Instance
        private static ConversationAdaptor instance = null;

        /// <summary>
        /// Lock object used only by the Instance getter. It is static and readonly, so every thread
        /// locks the same object. Without it, two threads asking for Instance at the same time
        /// could each see null and build separate adaptors, each with its own proxy service.
        /// </summary>
        private static readonly object singletonLock = new object();
        
        /// <summary>
        /// Shared callback listener, taken from ConversationCallbackService.Instance in the
        /// constructor. StartCallbackAsync starts it, Stop stops it, and AdaptorStarted reads its
        /// IsHostStarted flag.
        /// </summary>
        private ConversationCallbackService conversationCallbackService; 
        /// <summary>
        /// Proxy wrapper owned by this adaptor and created once in the constructor. Every operation
        /// reads its Proxy property and fails early with a ConversationAdaptorException when that
        /// property is null. This happens, for example, before StartProxyAsync has run, or after
        /// the proxy service could not start.
        /// </summary>
        private ProxyService<ConversationServiceClient> conversationProxyService;

        #region ConversationAdaptor() constructor
        /// <summary>
        /// Runs only once, from the Instance getter while it holds singletonLock. It connects the
        /// adaptor to the shared callback service and creates a new, not yet started proxy service.
        /// No network work happens here; that waits until the start methods run.
        /// </summary>
        private ConversationAdaptor()
        {
            conversationCallbackService = ConversationCallbackService.Instance;  
            conversationProxyService = new ProxyService<ConversationServiceClient>();  
        }
        #endregion

        #region Singleton Method
        /// <summary>
        /// Creates the adaptor lazily on first access and returns the same object from then on. The
        /// null check and the construction both happen inside the lock, so one racing caller builds
        /// the instance and the others get that same instance.
        /// </summary>
        public static ConversationAdaptor Instance
        {
            get
            {
                lock (singletonLock)
                {
                    // Lazy initialization
                    if (instance == null)
                    {
                        instance = new ConversationAdaptor();
                    }
                }
                // The return sits outside the lock. This works because instance is only written
                // once, inside the lock, and never reset in this class.
                return instance;
            }
        }
        #endregion
        #region Start/Stop service

        /// <summary>
        /// Starts the adaptor through the base Adaptor start. If that throws an AdaptorException,
        /// Stop is called first so that any proxy, listener or thread that did start is torn down.
        /// The error is then logged with the type of its inner exception and thrown again to the
        /// caller. Other exception types pass through without the Stop call.
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting Conversation Adaptor");
            try
            {
                base.Start();
            }
            catch (Exceptions.AdaptorException e)
            {
                // Stop can itself throw a ConversationAdaptorException. If it does, that exception
                // replaces the original one and the log and rethrow below do not run.
                this.Stop();

                log.Error("AdaptorException Occured when bringing up Converstaion Service. InnerException = " + e.InnerException.GetType());
                throw e;
            }
            log.Info("Conversation Adaptor Started.");
        }

        /// <summary>
        /// Starts the callback listener and then keeps the calling thread blocked on
        /// callbackStartedEvent for as long as the listener should stay up. The thread is released
        /// only when Stop sets the event. The four listed startup failures are logged and the
        /// method returns, so the thread ends and no exception reaches the caller. In that case the
        /// host flag read by AdaptorStarted is what shows the listener is down.
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            log.Info("Starting Conversation Callback Listener");
            try
            {
                conversationCallbackService.StartCallbackService();
                
                log.Info("Conversation Callback Listener started.");
                // Blocks until Stop sets callbackStartedEvent in its finally block. Without this
                // wait the method would return right after the listener started. Stop would then
                // find this thread already finished when it tries to abort it.
                base.callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                // Each of these catch blocks logs and returns instead of throwing. A failed
                // listener start therefore leaves the adaptor running without callbacks instead of
                // bringing down the thread that runs this method.
                log.Error("ArgumentNullException - Conversation Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - Conversation Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Conversation Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Conversation Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Starts the proxy client and then keeps the thread parked on proxyStartedEvent until Stop
        /// sets it. Unlike the callback starter, each startup failure listed here is logged and
        /// rethrown as a ConversationAdaptorException with the original error as its inner
        /// exception. That exception is raised on whatever thread runs this method.
        /// </summary>
        internal override void StartProxyAsync(object state)
        {
            log.Info("Starting Conversation Proxy");
            try
            {
                conversationProxyService.StartProxyService();

                log.Info("Conversation Proxy Started.");
                // Parks this thread until Stop sets proxyStartedEvent. Stop sets it in a finally
                // block, so the wait is released even when stopping the proxy fails.
                base.proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                // All eight catch blocks below follow the same pattern: log the exception type and
                // message, then wrap the error with the same message text. Callers therefore only
                // have to handle ConversationAdaptorException and can read the cause from
                // InnerException.
                log.Error("ArguementException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                log.Error("TargetInvocationException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
            catch (MethodAccessException e)
            {
                log.Error("MethodAccessException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
            catch (MemberAccessException e)
            {
                log.Error("MemberAccessException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Error("COMException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                log.Error("TypeLoadException - Conversation Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new Exceptions.ConversationAdaptorException("Conversation Proxy could not be started", e);
            }
        }

        /// <summary>
        /// Tears down in four steps: stop the proxy, stop the callback listener, abort the callback
        /// thread, then abort the proxy thread. A failure while stopping the proxy is held back
        /// until the end, so the later steps still run and that error is thrown last. A failure
        /// while stopping the listener, or while aborting either thread, is thrown at once and
        /// skips the steps after it. Each wait handle is set in a finally block, so a parked
        /// starter thread is released whatever happens.
        /// </summary>
        internal override void Stop()
        {
            log.Info("Stopping Conversation Adaptor");
            // Holds a proxy-stop failure until the end of the method. For example, if
            // StopProxyService times out, the timeout is wrapped here. The listener is still
            // stopped and both threads are still aborted, and only then is the wrapped timeout
            // thrown.
            Exceptions.ConversationAdaptorException proxyStopException = null;

            try
            {
                // Stop the proxy
                conversationProxyService.StopProxyService();
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Conversation Proxy.");
                proxyStopException = new Exceptions.ConversationAdaptorException("Could Not Stop the Conversation Proxy.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the Conversation Proxy.");
                proxyStopException = new Exceptions.ConversationAdaptorException("Could Not Stop the Conversation Proxy.", e);
            }
            finally
            {
                // Releases the thread waiting in StartProxyAsync. This is in finally so the
                // release still happens when StopProxyService throws.
                proxyStartedEvent.Set();
            }
            // Listener-stop errors are thrown straight away, not held back. The finally block
            // still sets callbackStartedEvent, but the thread-abort steps and any held proxy error
            // below are then skipped.
            try
            {
                // Stop the Callback Service
                conversationCallbackService.StopCallbackService();
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Conversation Callback Listener.");
                throw new Exceptions.ConversationAdaptorException("Could Not Stop the Conversation Callback Listener.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the Conversation Callback Listener.");
                throw new Exceptions.ConversationAdaptorException("Could Not Stop the Conversation Callback Listener.", e);
            }
            finally
            {
                // Releases the thread waiting in StartCallbackAsync, whether or not the listener
                // stopped cleanly.
                callbackStartedEvent.Set();
            }

            // Aborts the thread that hosts the callback listener, if one was ever assigned. A null
            // thread is only logged as a warning, so Stop can run after a start that never got a
            // background thread. Security and thread-state errors from Abort are wrapped and
            // thrown at once, which skips the proxy-thread step and any held proxy error.
            try
            {
                // Add some error checking in case the thread is not assigned
                if (callbackThread != null)
                {
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Conversation Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new Exceptions.ConversationAdaptorException("Could not abort thread used to host Conversation Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new Exceptions.ConversationAdaptorException("Could not abort thread used to host Conversation Callback Listener.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // ConversationAdaptor closes faster than the callbackThread is started
                // we need to make sure this thread exits fully
                callbackThread.Join();
                // Clearing the field after Join means a later Stop sees null and only logs a
                // warning instead of aborting this thread again.
                callbackThread = null;
            }

            // Same abort sequence for the thread that hosts the proxy. It runs only after the
            // callback thread step has finished without throwing.
            try
            {
                // Add some error checking in case the thread is not assigned
                if (proxyThread != null)
                {
                    proxyThread.Abort();
                }
                else
                {
                    log.Warn("The Conversation Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new Exceptions.ConversationAdaptorException("Could not abort thread used to host Conversation Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new Exceptions.ConversationAdaptorException("Could not abort thread used to host Conversation Proxy.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // ConversationAdaptor closes faster than the proxyThread is started
                // we need to make sure this thread exits fully
                proxyThread.Join();
                // Cleared after Join for the same reason as callbackThread: a repeated Stop then
                // takes the null path and only logs a warning.
                proxyThread= null;
            }

            // Throws the held proxy-stop error only after everything else has been torn down. The
            // final "Stopped" log entry is written only when no step failed.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Conversation Adaptor Stopped.");
        }

        /// <summary>
        /// The adaptor counts as started only when both the callback host and the proxy are up. The
        /// non-short-circuit &amp; reads both flags every time. For example, host started and proxy
        /// not started gives true &amp; false, which is false. The combined value is stored in the
        /// inherited adaptorStarted field before the base property is returned.
        /// </summary>
        internal override bool AdaptorStarted
        {
            get
            {
                // There will be two id's, one for Callback Service and one for the Proxy.
                // The ConversationAdaptor is started if both are up and running
                this.adaptorStarted = this.conversationCallbackService.IsHostStarted & this.conversationProxyService.IsProxyStarted;
                return base.AdaptorStarted;
            }
        }
        #endregion

        #region Conversation Service Operations
        

        /// <summary>
        /// This method will initiate a subscribe call to the service so that callbacks are sent/received for the client
        /// Prior to making this call, a serviceContract nust be registered via the Adaptor Manager.
        /// This method must be called before any other service operations.
        /// </summary>
        /// <exception cref="Exceptions.ConversationAdaptorException"></exception>
        public override void Subscribe()
        {
            log.Info("Entering ConversationAdaptor.Subscribe");

            // Checked before any service call so a missing proxy is reported as a
            // ConversationAdaptorException wrapping a fresh NullReferenceException, not as an
            // unwrapped null dereference. Every operation below starts with this same check.
            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // serviceSubscribed is set to true only after subscribe returns. If the call
                // throws, the catch blocks run instead and the flag keeps its previous value.
                conversationProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                // serviceSubscribed is used to suppress events (where clients are expecting no events) during the transition state
                this.serviceSubscribed = true;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // The catch order is required. FaultException derives from CommunicationException,
                // so it has to be caught first or the compiler rejects the unreachable handler.
                // TimeoutException is not part of that hierarchy and can sit anywhere. Each
                // handler builds a message naming the operation, the exception kind and the client
                // id after it passes through PrintoutHelper.PrintSecuredClientId.
                // LogAndThrowException always throws, so the exit log line runs only on success.
                string msg = "ConversationAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.Subscribe");
        }

        /// <summary>
        /// This method will make a Unsubscribe call to the service.  Once this call is made and returns successfully, no more 
        /// callbacks will be sent until another call to subscribe occurs
        /// </summary>
        /// <exception cref="Exceptions.ConversationAdaptorException"></exception>
        public override void Unsubscribe()
        {
            log.Info("Entering ConversationAdaptor.Unsubscribe");

            // Same missing-proxy guard as Subscribe. Nothing is sent to the service and
            // serviceSubscribed is left as it is.
            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                conversationProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);
                
                // Make sure we let the LyncWrapper know that we have cleared out the capabilities. In case they are looking for a last state,
                // change to clear the out capabilities.
                log.Info("Resetting the Conversation Service Capabilities");
                // Raises a capabilities update with an empty array, so listeners can clear their
                // last known capabilities. This has to happen before serviceSubscribed is set to
                // false. RaiseOnConversationServiceCapabilitiesUpdated drops the event when the
                // flag is false, so swapping the two steps would silently lose this reset.
                RaiseOnConversationServiceCapabilitiesUpdated(new ConversationServiceCapabilitiesUpdatedEventArgs(new CallbackListeners.ConversationService.ConversationServiceCapability[0]));      

                // serviceSubscribed is used to suppress events (where clients are expecting no events) during the transition state
                this.serviceSubscribed = false;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.Unsubscribe");
        }

        /// <summary>
        /// Accepts an incoming conversation for the listed media types. The mediaTypes array is
        /// passed to the service unchanged; the text built from it is only used in log and
        /// exception messages.
        /// </summary>
        public void AcceptConversation(string conversationId, MediaType[] mediaTypes)
        {
            log.Info("Entering ConversationAdapator.AcceptConversation");

            //To be used for logging only
            StringBuilder mediaTypeList = new StringBuilder(); ;
            string mediaTypes_outputToLog = "";
            // Builds a comma-separated list for messages only. For example, two media types A and
            // B give "A,B," and then, after the last comma is removed, "A,B". A null array leaves
            // the text empty. An empty array also gives empty text, because the length check skips
            // the removal.
            if (mediaTypes != null)
            {
                foreach (MediaType t in mediaTypes)
                {
                    mediaTypeList.Append(t.ToString() + ",");
                }
                //Remove the Final Comma
                if (mediaTypeList.Length > 0)
                {
                    mediaTypeList.Remove(mediaTypeList.Length - 1, 1);
                }
                mediaTypes_outputToLog = mediaTypeList.ToString();
            }

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.AcceptConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaTypes = (" + mediaTypes_outputToLog + ")]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Sends the client id, the conversation id and the original mediaTypes array.
                // Failures are caught below in the same order as in Subscribe, and each message
                // also carries the conversation id and the media list.
                conversationProxyService.Proxy.acceptIncomingConversation(ContextManager.Instance.ClientId, conversationId, mediaTypes);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.AcceptConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaTypes = (" + mediaTypes_outputToLog + ")]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.AcceptConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaTypes = (" + mediaTypes_outputToLog + ")]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.AcceptConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaTypes = (" + mediaTypes_outputToLog + ")]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.AcceptConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaTypes = (" + mediaTypes_outputToLog + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.AcceptConversation");
        }

        /// <summary>
        /// Returns the conversation ID of the newly created conversation
        /// </summary>
        public string StartConversation(Participant[] participants, ConversationConfigType conversationConfig)
        {
            log.Info("Entering ConversationAdaptor.StartConversation");

            //To be used for logging only
            StringBuilder participantList = new StringBuilder();
            string participant_outputToLog = "";
            // Collects each participant's contactId into a comma-separated string used only in
            // messages. For contacts x and y the result is "x,y". A null participants array gives
            // an empty string, and the array itself is sent unchanged.
            if (participants != null)
            {
                foreach (Participant p in participants)
                {
                    participantList.Append(p.contactId + ",");
                }
                //Remove the Final Comma
                if (participantList.Length > 0)
                {
                    participantList.Remove(participantList.Length - 1, 1);
                }
                participant_outputToLog = participantList.ToString();
            }

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.StartConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pariticipants = ("+participant_outputToLog+")]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            // Starts as null and is set only when the call succeeds. Every catch block goes
            // through LogAndThrowException, which always throws, so this method never returns the
            // null start value after a failure.
            string conversationId = null;

            try
            {
                // The service creates the conversation and returns its id; this method returns
                // that id unchanged without checking it.
                conversationId = conversationProxyService.Proxy.startConversation(ContextManager.Instance.ClientId, participants, conversationConfig);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.StartConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pariticipants = (" + participant_outputToLog + ")]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.StartConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pariticipants = (" + participant_outputToLog + ")]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.StartConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pariticipants = (" + participant_outputToLog + ")]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.StartConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pariticipants = (" + participant_outputToLog + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.StartConversation");
            return conversationId;
        }

        /// <summary>
        /// Ends the given conversation for the current client. It follows the same pattern as the
        /// other operations: the proxy guard, then the call, then the four wrapped failure types.
        /// </summary>
        public void EndConversation(string conversationId)
        {
            log.Info("Entering ConversationAdaptor.EndConversation");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.EndConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // No return value is read. Success means only that the call came back without one
                // of the caught exceptions or any other exception.
                conversationProxyService.Proxy.endConversation(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.EndConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.EndConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.EndConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.EndConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.EndConversation");
        }

        /// <summary>
        /// Asks the service to merge two conversations, passing both ids in the order the caller
        /// gave them. Both ids appear in every failure message, so the log shows which pair failed.
        /// </summary>
        public void MergeConversation(string firstConversationId, string secondConversationId)
        {
            log.Info("Entering ConversationAdaptor.MergeConversation");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.MergeConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/FirstConversationId = " + firstConversationId + "/SecondConversationId = " + secondConversationId + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The ids are not checked locally. A null, repeated or unknown id reaches the
                // service as given, and any fault it raises comes back as a
                // ConversationAdaptorException.
                conversationProxyService.Proxy.merge(ContextManager.Instance.ClientId, firstConversationId, secondConversationId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.MergeConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/FirstConversationId = " + firstConversationId + "/SecondConversationId = " + secondConversationId + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.MergeConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/FirstConversationId = " + firstConversationId + "/SecondConversationId = " + secondConversationId + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.MergeConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/FirstConversationId = " + firstConversationId + "/SecondConversationId = " + secondConversationId + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.MergeConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/FirstConversationId = " + firstConversationId + "/SecondConversationId = " + secondConversationId + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.MergeConversation");
        }

        /// <summary>
        /// Adds one media type to an existing conversation. MediaType is passed by value, and its
        /// ToString text is written into each failure message next to the conversation id.
        /// </summary>
        public void AddMediaToConversation(string conversationId, MediaType mediaType)
        {
            log.Info("Entering ConversationAdaptor.AddMediaToConversation");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.AddMediaToConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Failures are wrapped in the same order as the other operations, so a fault from
                // the service reaches the caller as a ConversationAdaptorException with the fault
                // as its inner exception.
                conversationProxyService.Proxy.addMediaToConversation(ContextManager.Instance.ClientId, conversationId, mediaType);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.AddMediaToConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.AddMediaToConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.AddMediaToConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.AddMediaToConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.AddMediaToConversation");
        }

        /// <summary>
        /// Counterpart of AddMediaToConversation: it removes one media type from a conversation. It
        /// uses the same guard, arguments and failure wrapping.
        /// </summary>
        public void RemoveMediaFromConversation(string conversationId, MediaType mediaType)
        {
            log.Info("Entering ConversationAdaptor.RemoveMediaFromConversation");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.RemoveMediaFromConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Only this single media type is sent for removal; any other media in the
                // conversation is not touched by this call.
                conversationProxyService.Proxy.removeMediaFromConversation(ContextManager.Instance.ClientId, conversationId, mediaType);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.RemoveMediaFromConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.RemoveMediaFromConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.RemoveMediaFromConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.RemoveMediaFromConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType.ToString() + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.RemoveMediaFromConversations");
        }

        /// <summary>
        /// Mutes one media type in a conversation. Here mediaType is joined straight into the
        /// message string, which uses its ToString text just as the explicit calls in the media
        /// methods do.
        /// </summary>
        public void Mute(string conversationId, MediaType mediaType)
        {
            log.Info("Entering ConversationAdaptor.Mute");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.Mute - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // A successful return means only that the service accepted the request. Any
                // resulting state change would arrive later through the callback events raised
                // below.
                conversationProxyService.Proxy.mute(ContextManager.Instance.ClientId, conversationId, mediaType);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.Mute - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.Mute - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.Mute - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.Mute - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.Mute");
        }

        /// <summary>
        /// Mirror of Mute: it unmutes one media type in a conversation. It uses the same guard and
        /// the same four wrapped failure types.
        /// </summary>
        public void Unmute(string conversationId, MediaType mediaType)
        {
            log.Info("Entering ConversationAdaptor.Unmute");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.Unmute - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/MediaType = " + mediaType + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Sends the same three values as Mute, in the same order, to the unmute operation.
                conversationProxyService.Proxy.unmute(ContextManager.Instance.ClientId, conversationId, mediaType);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.Unmute - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.Unmute - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.Unmute - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.Unmute - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/MediaType = " + mediaType + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.Unmute");
        }

        /// <summary>
        /// Invites participants to an existing conversation with an optional message. The
        /// participants array and the invite message are sent unchanged; the contact-id list is
        /// built only for messages.
        /// </summary>
        public void AddParticipants(string conversationId, Participant[] participants, string inviteMessage)
        {
            log.Info("Entering ConversationAdaptor.AddParticipants");

            //To be used for logging only
            StringBuilder participantList = new StringBuilder();
            string participant_outputToLog = "";
            if (participants != null)
            {
                foreach (Participant p in participants)
                {
                    // Reads contactId from each element. A null element inside a non-null array
                    // would fail here, before the proxy guard and before any service call.
                    participantList.Append(p.contactId + ",");
                }
                //Remove the Final Comma
                if (participantList.Length > 0)
                {
                    participantList.Remove(participantList.Length - 1, 1);
                }
                participant_outputToLog = participantList.ToString();
            }

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.AddParticipants - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/Participants = (" + participant_outputToLog + ")/InviteMessage = " + inviteMessage + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                conversationProxyService.Proxy.addParticipants(ContextManager.Instance.ClientId, conversationId, participants, inviteMessage);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.AddParticipants - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/InviteMessage = " + inviteMessage + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.AddParticipants - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/InviteMessage = " + inviteMessage + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.AddParticipants - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/InviteMessage = " + inviteMessage + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.AddParticipants - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/InviteMessage = " + inviteMessage + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.AddParticipants");
        }

        /// <summary>
        /// Removes participants by id, with a reason. Unlike AddParticipants it takes plain id
        /// strings, so the message list joins the strings directly. For example, "p1" and "p2" give
        /// "p1,p2".
        /// </summary>
        public void RemoveParticipants(string conversationId, string[] participantIds, string reason)
        {
            log.Info("Entering ConversationAdaptor.RemoveParticipants");
           
            //To be used for logging only
            StringBuilder participantList = new StringBuilder();
            string participant_outputToLog = "";
            if (participantIds != null)
            {
                foreach (string p in participantIds)
                {
                    participantList.Append(p + ",");
                }
                //Remove the Final Comma
                if (participantList.Length > 0)
                {
                    participantList.Remove(participantList.Length - 1, 1);
                }
                participant_outputToLog = participantList.ToString();
            }

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.RemoveParticipants - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/Participants = (" + participant_outputToLog + ")/Reason = " + reason + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The ids and the reason are sent as given. A null participantIds array is allowed
                // in the message code above, which then logs an empty list, and is still passed
                // through to the service.
                conversationProxyService.Proxy.removeParticipants(ContextManager.Instance.ClientId, conversationId, participantIds, reason);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.RemoveParticipants - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/Reason = " + reason + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.RemoveParticipants - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/Reason = " + reason + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.RemoveParticipants - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/Reason = " + reason + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.RemoveParticipants - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Participants = (" + participant_outputToLog + ")/Reason = " + reason + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.RemoveParticipants");
        }

        /// <summary>
        /// Replaces or changes the configuration of an existing conversation. Only the conversation
        /// id is written to the messages; the config object itself is not logged.
        /// </summary>
        public void UpdateConversationConfig(string conversationId, ConversationConfigType conversationConfig)
        {
            log.Info("Entering ConversationAdaptor.UpdateConversationConfig");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.UpdateConversationConfig - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Failures are wrapped in the same order as every other operation. Since
                // LogAndThrowException always throws, the exit log runs only after a successful
                // call.
                conversationProxyService.Proxy.updateConversationConfig(ContextManager.Instance.ClientId, conversationId, conversationConfig);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.UpdateConversationConfig - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.UpdateConversationConfig - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.UpdateConversationConfig - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.UpdateConversationConfig - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, ode);
            }       

            log.Info("Exiting ConversationAdaptor.UpdateConversationConfig");
        }

        /// <summary>
        /// Declines an incoming conversation with a reason. The reason is sent unchanged and
        /// appears in every failure message next to the conversation id.
        /// </summary>
        public void RejectIncomingConversation(string conversationId, string reason)
        {
            log.Info("Entering ConversationAdaptor.RejectIncomingConversation");

            if (conversationProxyService.Proxy == null)
            {
                string msg = "ConversationAdaptor.RejectIncomingConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/Reason = " + reason + "]";
                log.Error(msg);
                throw new Exceptions.ConversationAdaptorException(msg, new NullReferenceException()); 
            }

            try
            {
                // Last of the service operations. All of them share the same shape: guard on a
                // null proxy, one proxy call, and four wrapped failure types.
                conversationProxyService.Proxy.rejectIncomingConversation(ContextManager.Instance.ClientId, conversationId, reason);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "ConversationAdaptor.RejectIncomingConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Reason = " + reason + "]";
                LogAndThrowException(msg, ex);
            }
            catch (TimeoutException te)
            {
                string msg = "ConversationAdaptor.RejectIncomingConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Reason = " + reason + "]";
                LogAndThrowException(msg, te);
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                string msg = "ConversationAdaptor.RejectIncomingConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Reason = " + reason + "]";
                LogAndThrowException(msg, cex);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "ConversationAdaptor.RejectIncomingConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "/Reason = " + reason + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting ConversationAdaptor.RejectIncomingConversation");
        }    
        #endregion

        #region Event Listeners
        /// <summary>
        /// Backing delegate for OnError. All of the event fields below follow the same pattern: a
        /// private delegate, a public event with synchronized add and remove, and an internal or
        /// public Raise method.
        /// </summary>
        private EventHandler<ErrorEventArgs> onError;
        public event EventHandler<ErrorEventArgs> OnError
        {
            // Synchronized on an instance accessor locks this adaptor object. Concurrent subscribe
            // and unsubscribe calls therefore cannot lose each other's changes to the delegate
            // field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onError += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onError -= value;
            }
        }
        /// <summary>
        /// Delivers an error to OnError subscribers. Handlers run on the thread that calls this
        /// method, and the debug line is written only after every handler has returned. With no
        /// handler attached, the error code goes to AdaptorManager's back bridge and to the warning
        /// log instead.
        /// </summary>
        internal void RaiseOnConversationError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnConversationError");

            if (onError != null)
            {
                onError(this, eventArgs);
                
                if (log.IsDebugEnabled)
                {
                    log.Debug("ConversationAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";

                // The back bridge receives the same text as the warning log, so an event that no
                // one handled is still reported outside this adaptor.
                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnConversationError");
        }


        /// <summary>
        /// Backing delegate for OnConversationStarted, invoked only by RaiseOnConversationStarted
        /// below.
        /// </summary>
        private EventHandler<ConversationStartedEventArgs> onConversationStarted;
        public event EventHandler<ConversationStartedEventArgs> OnConversationStarted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onConversationStarted += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onConversationStarted -= value;
            }
        }
        /// <summary>
        /// Delivers a new conversation to subscribers. When debug logging is on, it then writes the
        /// conversation id, the local participant's contactId and each remote contactId. With no
        /// handler attached, only the conversation id is sent to the back bridge and the warning
        /// log.
        /// </summary>
        internal void RaiseOnConversationStarted(ConversationStartedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnConversationStarted");

            if (onConversationStarted != null)
            {
                onConversationStarted(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnConversationStarted [");

                    sBuilder.Append("ConversationID = " + eventArgs.Conversation.conversationId);
                    sBuilder.Append(" LocalParticipant = " + eventArgs.Conversation.localParticipant.contactId);
                    sBuilder.Append(" RemoteParticipants = (");
                    // A null remoteParticipants list is written as "NULL" instead of being
                    // enumerated. A non-empty list keeps its trailing comma, for example "(a,b,)".
                    if (eventArgs.Conversation.remoteParticipants != null)
                    {
                        foreach (CallbackListeners.ConversationService.Participant p in eventArgs.Conversation.remoteParticipants)
                        {
                            sBuilder.Append(p.contactId + ",");
                        }
                    }
                    else
                    {
                        sBuilder.Append("NULL");
                    }

                    sBuilder.Append(")]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnConversationStarted, no Handler set up to receive event. [ConversationId = " + eventArgs.Conversation.conversationId + "]";
                
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnConversationStarted");
        }

        private EventHandler<ConversationEndedEventArgs> onConversationEnded;
        public event EventHandler<ConversationEndedEventArgs> OnConversationEnded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onConversationEnded += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onConversationEnded -= value;
            }
        }
        /// <summary>
        /// Delivers a conversation-ended notice carrying its id, reason and reason text.
        /// Subscribers are called first and the debug text is built afterwards. With no handler
        /// attached, only the conversation id is reported.
        /// </summary>
        internal void RaiseOnConversationEnded(ConversationEndedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnConversationEnded");

            if(onConversationEnded != null)
            {
                onConversationEnded(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnConversationEnded [");

                    sBuilder.Append("ConversationID = " + eventArgs.ConversationId + "]");

                    sBuilder.Append("Reason = " + eventArgs.Reason.ToString() + "]");
                    sBuilder.Append("ReasonText = " + eventArgs.ReasonText + "]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnConversationEnded, no Handler set up to receive event. [ConversationId = " + eventArgs.ConversationId + "]";
                
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnConversationEnded");
        }

        /// <summary>
        /// Backing delegate for OnConversationSnapshot. Unlike the other Raise methods, its Raise
        /// method is public, so code outside this assembly can also fire it.
        /// </summary>
        private EventHandler<ConversationSnapshotEventArgs> onConversationSnapshot;
        public event EventHandler<ConversationSnapshotEventArgs> OnConversationSnapshot
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onConversationSnapshot += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onConversationSnapshot -= value;
            }
        }
        /// <summary>
        /// Delivers a snapshot holding a list of conversations and a list of capabilities. The
        /// debug text lists each conversation id and each capability, writing "NULL" for a missing
        /// list. The no-handler text lists only the conversation ids.
        /// </summary>
        public void RaiseOnConversationSnapshot(ConversationSnapshotEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnConversationSnapshot");

            if (onConversationSnapshot != null)
            {
                onConversationSnapshot(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnConversationSnapshot. [Conversations = (");

                    if (eventArgs.Conversations != null)
                    {
                        foreach (CallbackListeners.ConversationService.Conversation c in eventArgs.Conversations)
                        {
                            sBuilder.Append("ConversationID = " + c.conversationId + ",");
                        }
                    }
                    else
                    {
                        sBuilder.Append("NULL");
                    }

                    sBuilder.Append(")/Capabilities = (");

                    if (eventArgs.Capabilities != null)
                    {
                        foreach (CallbackListeners.ConversationService.ConversationServiceCapability cap in eventArgs.Capabilities)
                        {
                            sBuilder.Append(cap + ",");
                        }
                    }
                    else
                    {
                        sBuilder.Append("NULL");
                    }

                    sBuilder.Append(")]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                // With no handler attached, the message is built once in a StringBuilder and the
                // same text is sent both to the back bridge and to the warning log. For example,
                // ids c1 and c2 give "[ConversationIds = c1,c2,]".
                StringBuilder sBuilder = new StringBuilder("Cannot publish event for ConversationAdaptor.OnConversationSnapshot, no Handler set up to receive event. [ConversationIds = ");

                if (eventArgs.Conversations != null)
                {
                    foreach (CallbackListeners.ConversationService.Conversation c in eventArgs.Conversations)
                    {
                        sBuilder.Append(c.conversationId + ",");
                    }
                }
                else
                {
                    sBuilder.Append("NULL");
                }

                sBuilder.Append("]");

                AdaptorManager.Instance.PushMessageToBackBridge(sBuilder.ToString());
                            
                log.Warn(sBuilder.ToString());
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnConversationSnapshot");
        }

        private EventHandler<ParticipantAddedEventArgs> onParticipantAdded;
        /// <summary>
        /// The public name says "Joined" while the backing field and the event-args type say
        /// "Added". Subscribers attach through OnParticipantJoined, and RaiseOnParticipantJoined
        /// invokes onParticipantAdded.
        /// </summary>
        public event EventHandler<ParticipantAddedEventArgs> OnParticipantJoined
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onParticipantAdded += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onParticipantAdded -= value;
            }
        }
        /// <summary>
        /// Delivers a participant-added notice. The debug line reads the participant's contactId
        /// and participantId. The no-handler path checks Participant for null first and writes
        /// "NULL" in its place.
        /// </summary>
        internal void RaiseOnParticipantJoined(ParticipantAddedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnParticipantJoined");

            if (onParticipantAdded != null)
            {
                onParticipantAdded(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnParticipantJoined. [");

                    sBuilder.Append("ConversationID = " + eventArgs.ConversationId + "/ContactID = " + eventArgs.Participant.contactId + "/ParticipantID = " + eventArgs.Participant.participantId  + "]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnParticipantJoined, no Handler set up to receive event. [ConversationId = " + eventArgs.ConversationId + "/ParticipantId = ";
                
                // Guards the message text against a missing participant, so reporting an unhandled
                // event does not itself fail on a null Participant.
                if (eventArgs.Participant != null)
                {
                    msg += eventArgs.Participant.participantId;
                }
                else
                {
                    msg += "NULL";
                }
                
                msg += "]";
                
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnParticipantJoined");
        }


        private EventHandler<ParticipantRemovedEventArgs> onParticipantRemoved;
        public event EventHandler<ParticipantRemovedEventArgs> OnParticipantRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onParticipantRemoved += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onParticipantRemoved -= value;
            }
        }
        /// <summary>
        /// Delivers a participant-removed notice, which carries only the conversation id and
        /// participant id. Both ids go into the debug line and into the no-handler message.
        /// </summary>
        internal void RaiseOnParticipantRemoved(ParticipantRemovedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnParticipantRemoved");

            if (onParticipantRemoved != null)
            {
                onParticipantRemoved(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnParticipantRemoved. [");

                    sBuilder.Append("ConversationID = " + eventArgs.ConversationId + "/ParticipantId = " + eventArgs.ParticipantId + "]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnParticipantRemoved, no Handler set up to receive event. [ConversationId = " + eventArgs.ConversationId + "/ParticipantId = " + eventArgs.ParticipantId + "]";
                
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnParticipantRemoved");
        }

        private EventHandler<ParticipantMediaDataEventArgs> onParticipantMediaDataUpdated;
        public event EventHandler<ParticipantMediaDataEventArgs> OnParticipantMediaDataUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onParticipantMediaDataUpdated += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onParticipantMediaDataUpdated -= value;
            }
        }
        /// <summary>
        /// Delivers a media update for one participant. The debug line adds the media state, type
        /// and address read from eventArgs.Media. The no-handler message carries only the
        /// conversation and participant ids.
        /// </summary>
        internal void RaiseOnParticipantMediaDataUpdated(ParticipantMediaDataEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnParticipantMediaDataUpdated");

            if (onParticipantMediaDataUpdated != null)
            {
                onParticipantMediaDataUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnParticipantMediaDataUpdated. [");

                    sBuilder.Append("ConversationID = " + eventArgs.ConversationId + "/ParticipantId = " + eventArgs.ParticipantId + "]");

                    sBuilder.Append("[MediaState = " + eventArgs.Media.state + "/MediaType = " + eventArgs.Media.type + "/Address = " + eventArgs.Media.address + "]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnParticipantMediaDataUpdated, no Handler set up to receive event. [ConversationId = " + eventArgs.ConversationId + "/ParticipantId = " + eventArgs.ParticipantId + "]";
                
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnParticipantMediaDataUpdated");
        }
        
        private EventHandler<ParticipantChangedEventArgs> onParticipantChanged;
        public event EventHandler<ParticipantChangedEventArgs> OnParticipantChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onParticipantChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onParticipantChanged -= value;
            }
        }
        /// <summary>
        /// Delivers a participant change that links an old participant id to a new Participant
        /// object. The debug line writes the Participant through its default string conversion. The
        /// no-handler message carries only the conversation id and the old id.
        /// </summary>
        internal void RaiseOnParticipantChanged(ParticipantChangedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnParticipantChanged");

            if (onParticipantChanged != null)
            {
                onParticipantChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnParticipantChanged. [");

                    sBuilder.Append("ConversationID = " + eventArgs.ConversationId + "/OldParticipantId = " + eventArgs.OldParticipantId + "/Participant = " + eventArgs.Participant + "]");

                    log.Debug(sBuilder.ToString());
                }

            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnParticipantChanged, no Handler set up to receive event. [ConversationId = " + eventArgs.ConversationId + "/OldParticipantId = " + eventArgs.OldParticipantId + "]";
                
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnParticipantChanged");
        }

        /// <summary>
        /// Backing delegate for the service-wide capabilities event, exposed publicly as
        /// OnCapabilitiesUpdated.
        /// </summary>
        private EventHandler<ConversationServiceCapabilitiesUpdatedEventArgs> onConversationServiceCapabilitiesUpdated;
        public event EventHandler<ConversationServiceCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onConversationServiceCapabilitiesUpdated += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onConversationServiceCapabilitiesUpdated -= value;
            }
        }
        /// <summary>
        /// Delivers service-wide capability changes, but only while serviceSubscribed is true.
        /// Subscribe sets that flag after a successful call and Unsubscribe clears it after sending
        /// its empty reset. While the flag is false the event is dropped with a warning and nothing
        /// goes to the back bridge, even if handlers are attached.
        /// </summary>
        internal void RaiseOnConversationServiceCapabilitiesUpdated(ConversationServiceCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnConversationServiceCapabilitiesUpdated");

            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else if (onConversationServiceCapabilitiesUpdated != null)
            {
                onConversationServiceCapabilitiesUpdated(this, eventArgs);
                
                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnConversationCapabilitiesUpdated. ");
                    sBuilder.Append("[Capabilities = (");

                    // Joins the capabilities by adding a comma before every item except the first.
                    // For example, three capabilities A, B and C give "A,B,C" with no trailing
                    // comma, unlike the foreach lists elsewhere in this class.
                    for (int i = 0; i < eventArgs.Capabilities.Length; i++)
                    {
                        if (i != 0)
                        {
                            sBuilder.Append(",");
                        }

                        sBuilder.Append(eventArgs.Capabilities[i].ToString());
                    }

                    sBuilder.Append(")]");
                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnConversationCapabilitiesUpdated, no Handler set up to receive event. ";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnConversationServiceCapabilitiesUpdated");
        }

        private EventHandler<ConversationCapabilitiesUpdatedEventArgs> onConversationCapabilitiesUpdated;
        public event EventHandler<ConversationCapabilitiesUpdatedEventArgs> OnConversationCapabilitiesUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onConversationCapabilitiesUpdated += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onConversationCapabilitiesUpdated -= value;
            }
        }
        /// <summary>
        /// Delivers capability changes for a single conversation. Unlike the service-wide event
        /// this one is not gated by serviceSubscribed, so it is delivered whenever a handler is
        /// attached.
        /// </summary>
        internal void RaiseOnConversationCapabilitiesUpdated(ConversationCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnConversationCapabilitiesUpdated");

            if (onConversationCapabilitiesUpdated != null)
            {
                onConversationCapabilitiesUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnConversationCapabilitiesUpdated. ");

                    sBuilder.Append("[ConversationId = " + eventArgs.ConversationId);

                    sBuilder.Append("/Capabilities = (");

                    for (int i = 0; i < eventArgs.Capabilities.Length; i++)
                    {
                        if (i != 0)
                        {
                            sBuilder.Append(",");
                        }

                        sBuilder.Append(eventArgs.Capabilities[i].ToString());
                    }

                    sBuilder.Append(")]");
                    log.Debug(sBuilder.ToString());
                }

            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnConversationCapabilitiesUpdated, no Handler set up to receive event. ";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnConversationCapabilitiesUpdated");
        }

        private EventHandler<ConversationRemoteMediaOfferedEventArgs> onRemoteMediaOffered;
        public event EventHandler<ConversationRemoteMediaOfferedEventArgs> OnRemoteMediaOffered
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onRemoteMediaOffered += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onRemoteMediaOffered -= value;
            }
        }
        /// <summary>
        /// Delivers a remote offer of a media type for one participant in a conversation.
        /// Conversation, participant and media type go into the debug line. The no-handler message
        /// carries no ids at all.
        /// </summary>
        internal void RaiseOnRemoteMediaOffered(ConversationRemoteMediaOfferedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnRemoteMediaOffered");

            if (onRemoteMediaOffered != null)
            {
                onRemoteMediaOffered(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationAdaptor.RaiseOnRemoteMediaOffered. ");

                    sBuilder.Append("[ConversationId = " + eventArgs.ConversationId);
                    sBuilder.Append("/ParticipantId = " + eventArgs.ParticipantId);
                    sBuilder.Append("/MediaType = " + eventArgs.MediaType.ToString() + "]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnRemoteMediaOffered, no Handler set up to receive event. ";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnRemoteMediaOffered");
        }

        private EventHandler<ConversationConfigUpdatedEventArgs> onConversationConfigUpdated;
        public event EventHandler<ConversationConfigUpdatedEventArgs> OnConversationConfigUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onConversationConfigUpdated += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onConversationConfigUpdated -= value;
            }
        }
        /// <summary>
        /// Delivers a conversation configuration change. The debug line names only the conversation
        /// id, and its prefix text names the callback service instead of this adaptor.
        /// </summary>
        internal void RaiseOnConversationConfigUpdated(ConversationConfigUpdatedEventArgs eventArgs)
        {
            log.Info("Entering ConversationAdaptor.RaiseOnConversationConfigUpdated");

            if (onConversationConfigUpdated != null)
            {
                onConversationConfigUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                    sBuilder.Append("ConversationCallbackService.onConversationConfigUpdated. ");

                    sBuilder.Append("[ConversationId = " + eventArgs.ConversationId);                    
                    sBuilder.Append("]");

                    log.Debug(sBuilder.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConversationAdaptor.OnConversationConfigUpdated, no Handler set up to receive event. ";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConversationAdaptor.RaiseOnConversationConfigUpdated");
        }
        #endregion       

        #region Local Private Helper Methods
        /// <summary>
        /// Shared end point for every caught service failure in the operations above. It always
        /// throws a ConversationAdaptorException that carries the given message and the original
        /// exception. The error is logged here only when debug logging is enabled. Callers
        /// therefore never continue past their catch block, which is what makes the exit logs and
        /// return values reached only on success.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }

            // The thrown exception keeps the caught exception as its inner exception, so the
            // original fault, timeout, communication or disposal error can still be inspected by
            // callers.
            throw new Exceptions.ConversationAdaptorException(msg, e);
        }
	    #endregion
    }
}
