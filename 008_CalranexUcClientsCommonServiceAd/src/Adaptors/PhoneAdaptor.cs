/*
 * Exposes a remote phone service to the client through one lazily created adaptor that drives two
 * parts: a ProxyService<PhoneServiceClient> for outgoing requests and a PhoneCallbackService
 * listener for incoming notifications. StartCallbackAsync and StartProxyAsync each start one part
 * and then block on an inherited wait handle until Stop sets it, so they have to run on threads
 * other than the one that later calls Stop. Every public operation has the same shape: reject a
 * null Proxy, call it with ContextManager.Instance.ClientId, and turn the four expected WCF
 * failure types into a PhoneAdaptorException through LogAndThrowException. Incoming notifications
 * enter through the internal Raise methods, which invoke the public events or, with no handler
 * attached, report to AdaptorManager and log a warning. Subscribe and Unsubscribe set and clear
 * the inherited serviceSubscribed flag, which gates the capability and authorization-code events.
 */
#region Using Directives
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using log4net;

using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
#endregion

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    public class PhoneAdaptor : Adaptor
    {
        #region Members
        /// <summary>
        /// Holds the one adaptor that the Instance getter hands out. It stays null until the first
        /// read of Instance and nothing in this class sets it back to null, so the same object,
        /// with its proxy wrapper and event handlers, lives for the rest of the process.
        /// </summary>
        private static PhoneAdaptor instance;
        /// <summary>
        /// Wrapper around the outgoing client. Its Proxy property is read at the start of every
        /// public operation, and a null value there is treated as "cannot call". StartProxyAsync
        /// starts it, Stop stops it, and AdaptorStarted reads its IsProxyStarted flag.
        /// </summary>
        private ProxyService<PhoneServiceClient> phoneProxyService;
        /// <summary>
        /// Listener for notifications coming back from the phone service, taken from
        /// PhoneCallbackService.Instance when the adaptor is built. StartCallbackAsync starts it,
        /// Stop stops it, and AdaptorStarted reads its IsHostStarted flag.
        /// </summary>
        private PhoneCallbackService phoneCallbackService;
        #endregion

        #region Constructors
        /// <summary>
        /// Private, so the only way to get an adaptor is the Instance getter. The constructor only
        /// looks up the callback service and creates the proxy wrapper; neither is started here,
        /// which happens later through StartCallbackAsync and StartProxyAsync.
        /// </summary>
        private PhoneAdaptor()
        {
            phoneCallbackService = PhoneCallbackService.Instance;
            phoneProxyService = new ProxyService<PhoneServiceClient>();
        }
        #endregion

        #region Properties

        public static PhoneAdaptor Instance
        {
            get
            {
                // First read creates the adaptor; every later read returns that same object. The
                // check and the assignment are two separate steps with no lock around them.
                if (instance == null)
                {
                    instance = new PhoneAdaptor();
                }

                return instance;
            }
        }

        #endregion Properties

        #region Internal Functions

            /// <summary>
            /// Called by the SubscriberServiceAdaptor to start the Phone Service Callback and Proxy Services.  
            /// That is, start the End Point and invoke the subscribe method.
            /// </summary>
        internal override void Start()
        {
            // Wraps the inherited start routine with error handling. When that routine throws an
            // AdaptorException, Stop runs first to bring down whatever part of the proxy or
            // listener had come up, then the error is logged with the type of its inner exception
            // and the same exception object is thrown on to the caller. Exceptions of any other
            // type are not caught here and pass straight through.
            log.Info("Starting Phone Adpator");

            try
            {
                // Start the Phone Service Callback and Proxy asynchronously.
                base.Start();
            }
            catch (AdaptorException e)
            {
                // Teardown runs before the error is reported. If Stop itself throws a
                // PhoneAdaptorException, that exception leaves Start in place of the original one,
                // and the log line and rethrow below are skipped.
                Stop();

                // The message reads e.InnerException.GetType(), so it expects the caught
                // AdaptorException to carry an inner exception.
                log.Error("AdaptorException Occured when bringing up Phone Service. InnerException = "
                                 + e.InnerException.GetType());

                // Rethrows the caught object itself rather than wrapping it, so the caller still
                // receives an AdaptorException with its original inner exception.
                throw e;
            }   

            // Reached only when the inherited start routine returned without throwing an
            // AdaptorException.
            log.Info("Phone Adaptor Started.");
        }

        internal override void StartCallbackAsync(object state)
        {
            // Starts the callback listener and then parks the calling thread on
            // callbackStartedEvent; the method returns only after Stop sets that event or after
            // one of the handled failures. The state argument is never read, which lets the method
            // fit a thread-start or thread-pool callback signature that passes one object.
            log.Info("Starting Phone Callback Listener");

            try
            {
                // Each failure type below gets the same handling: a log entry naming the exception
                // type, then the thread ends.
                phoneCallbackService.StartCallbackService();

                // Logged once StartCallbackService has returned without throwing, just before the
                // thread begins waiting.
                log.Info("Phone Callback Listener started.");

                // Wait here until the callback service is stopped.
                callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                // Only these four exception types are handled here. Any other exception, from
                // StartCallbackService or from the wait, leaves the method unhandled on whatever
                // thread is running it.
                log.Error("ArgumentNullException - " + "Phone Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - " + "Phone Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - " + "Phone Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - " + "Phone Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            
        }

        internal override void StartProxyAsync(object state)
        {
            // Same structure as StartCallbackAsync, but with a different failure policy: every
            // handled exception is logged and then rethrown wrapped in a PhoneAdaptorException
            // that keeps the original as its inner exception, so a failed proxy start leaves this
            // method as an exception instead of a quiet return. After a successful start the
            // thread waits on proxyStartedEvent until Stop sets it. The state argument is not
            // read.
            log.Info("Starting Phone Proxy");

            try
            {
                // Everything that can fail in this method happens inside this call; the log line
                // and the wait below run only after it returns normally.
                phoneProxyService.StartProxyService();

                log.Info("Phone Proxy Started.");

                // Wait here until the proxy service is stopped.
                proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                // ArgumentException also catches its subclasses, such as ArgumentNullException and
                // ArgumentOutOfRangeException, so all of them end up in this one clause and this
                // one message.
                log.Error("ArguementException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");
                // NotSupportedException includes PlatformNotSupportedException, which derives from
                // it, so that type is caught here as well.
                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // TargetInvocationException wraps an exception thrown inside a method invoked
                // through reflection; the real cause is its own InnerException, which is two
                // levels down in the PhoneAdaptorException thrown here.
                log.Error("TargetInvocationException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
            catch (System.MethodAccessException e)
            {
                // MethodAccessException derives from MemberAccessException, so this clause has to
                // stay above the MemberAccessException one; in the reverse order the compiler
                // rejects this clause as unreachable.
                log.Error("MethodAccessException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
            catch (System.MemberAccessException e)
            {
                // Catches the remaining MemberAccessException subclasses, such as
                // FieldAccessException and MissingMemberException, plus MemberAccessException
                // itself.
                log.Error("MemberAccessException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
            catch (InvalidComObjectException e)
            {
                // InvalidComObjectException is not a COMException subclass, so the two COM clauses
                // catch disjoint sets and their relative order does not matter.
                log.Error("InvalidComObjectException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
            catch (COMException e)
            {
                // COMException carries an HRESULT in its ErrorCode property; only Message is
                // written to the log here, while the full exception stays available as the inner
                // exception.
                log.Error("COMException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                // TypeLoadException is raised when a type cannot be loaded at run time; like the
                // other clauses, the original goes along as the inner exception.
                log.Error("TypeLoadException - " + "Phone Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PhoneAdaptorException("Phone Proxy could not be started", e);
            }
        }

        /// <summary>
        /// Called by the Subscriber Service Adaptor when the Subscriber Service Adaptor is being shutdown.
        /// </summary>
        internal override void Stop()
        {
            // Shuts the adaptor down in a fixed order: stop the proxy, set proxyStartedEvent, stop
            // the callback listener, set callbackStartedEvent, abort the callback thread, abort
            // the proxy thread, and finally rethrow any failure that was recorded while stopping
            // the proxy. Each try/finally guarantees its wait handle is set even when stopping the
            // matching service throws, so a thread waiting in StartProxyAsync or
            // StartCallbackAsync is released whichever way that goes.
            log.Info("Stopping Phone Adaptor");
            // Keeps a failure from stopping the proxy so the rest of the shutdown still runs; it
            // is thrown only at the end, after both threads have been dealt with.
            PhoneAdaptorException proxyStopException = null;

            // Stop the Phone Proxy Service
            try
            {
                // The inner try turns the two expected failures into a recorded exception; the
                // outer try exists only so the finally that sets proxyStartedEvent runs whatever
                // happens, including an exception type not caught here.
                try
                {
                    phoneProxyService.StopProxyService();
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - " + "Could Not Stop the Phone Proxy.");
                    // Stored rather than thrown, so the listener shutdown and thread aborts below
                    // are not skipped.
                    proxyStopException = new PhoneAdaptorException("Could Not Stop the Phone Proxy.", e);
                }
                catch (TimeoutException e)
                {
                    log.Error("TimeoutException - " + "Could Not Stop the Phone Proxy.");
                    // Same handling as the faulted case: log, record, keep going.
                    proxyStopException = new PhoneAdaptorException("Could Not Stop the Phone Proxy.", e);
                }
            }
            finally
            {
                // Release all threads that might be waiting on the wait method.
                proxyStartedEvent.Set();
            }

            // Stop the Phone Callback Service
            try
            {
                try
                {
                    // A failure here is thrown at once, after the finally below sets
                    // callbackStartedEvent. In that case the two thread aborts and the deferred
                    // proxy exception are both skipped, and the caller sees only this listener
                    // error.
                    phoneCallbackService.StopCallbackService();
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - " + "Could Not Stop the Phone Callback Listener.");
                    // The thrown exception carries the WCF error as its inner exception.
                    throw new PhoneAdaptorException("Could Not Stop the Phone Callback Listener.", e);
                }
                catch (TimeoutException e)
                {
                    log.Error("TimeoutException - " + "Could Not Stop the Phone Callback Listener.");
                    throw new PhoneAdaptorException("Could Not Stop the Phone Callback Listener.", e);
                }
            }
            finally
            {
                // Release all threads that might be waiting on the wait method.
                callbackStartedEvent.Set();
            }

            // Abort the Callback Thread
            try
            {
                // A null thread reference is tolerated and only logged; the warning text gives the
                // case where it can occur.
                if (callbackThread != null)
                {
                    // Thread.Abort on a different thread asks the runtime to raise
                    // ThreadAbortException inside that thread and returns here; a
                    // ThreadAbortException is raised in this method only when the thread being
                    // aborted is the one running Stop.
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Phone Callback Listener thread is null - this can occur" +
                                             " when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                // SecurityException means the caller lacks permission to abort the thread; it is
                // wrapped so callers of Stop deal with one exception type.
                throw new PhoneAdaptorException("Could not abort thread used to host Phone Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                // ThreadStateException is what Abort raises when the target thread is suspended.
                throw new PhoneAdaptorException("Could not abort thread used to host Phone Callback Listener.", e);
            }
            catch (ThreadAbortException)
            {
                // Join blocks until the callback thread has fully ended. The field is cleared only
                // on this path; after an ordinary Abort call above, callbackThread still refers to
                // the aborted thread.
                callbackThread.Join();

                callbackThread = null;
            }

            // Abort the Proxy Thread
            try
            {
                // Same sequence as for the callback thread. Because a failure aborting the
                // callback thread throws first, this block runs only when that earlier abort step
                // did not throw.
                if (proxyThread != null)
                {
                    proxyThread.Abort();
                }
                else
                {
                    log.Warn("The Phone Proxy thread is null - this can occur" +
                                             " when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                // Wrapped the same way as the callback-thread case, with a message naming the
                // proxy thread.
                throw new PhoneAdaptorException("Could not abort thread used to host Phone Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new PhoneAdaptorException("Could not abort thread used to host Phone Proxy.", e);
            }
            catch (ThreadAbortException)
            {
                // As above, the proxy thread reference is cleared only after a
                // ThreadAbortException in this method and a completed Join.
                proxyThread.Join();

                proxyThread = null;
            }

            // The deferred proxy failure comes out last, once the listener and both threads have
            // been handled. When it is thrown, the final "Stopped" log line is not written.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Phone Adaptor Stopped.");
        }

        internal override bool AdaptorStarted
        {
            get
            {
                // Recomputed on every read from the two live flags and stored in the inherited
                // adaptorStarted field. The single & evaluates both sides every time; the stored
                // result is true only when both are true, so a started listener with a proxy not
                // yet started gives false, as does the reverse.
                adaptorStarted = phoneCallbackService.IsHostStarted & phoneProxyService.IsProxyStarted;

                // The base getter supplies the value returned, after the field has been refreshed
                // above.
                return base.AdaptorStarted;
            }
        }

        #endregion Internal Functions

        #region Public Functions
        /// <summary>
        /// This sets the subscription for phone end point information for sip user agent.
        /// </summary>
        public override void Subscribe()
        {
            // Registers this client with the phone service under the raw client id. The subscribed
            // flag is set only after the remote call returns, and it opens the gate in
            // RaiseOnPhoneCapabilitiesUpdated and RaiseOnPhoneCallAuthorizationCodeExpected.
            log.Info("Entering PhoneAdaptor.Subscribe");

            // A null Proxy is rejected before any remote call. The caller gets a
            // PhoneAdaptorException whose inner exception is a new NullReferenceException, the
            // same outer type the remote-failure paths throw, so one catch covers both.
            if (phoneProxyService.Proxy == null)
            {
                // The client id is passed through PrintoutHelper.PrintSecuredClientId for every
                // log message in this class, while the raw ContextManager.Instance.ClientId is
                // what goes to the service.
                string errorMessage = "PhoneAdaptor.Subscribe - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }
            try
            {
                // The subscribe call is synchronous; the thread waits here until the service
                // answers or one of the caught exceptions is raised.
                phoneProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                // Not reached if subscribe throws, so a failed call leaves the flag at whatever it
                // was before.
                serviceSubscribed = true;
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Clause order matters: FaultException derives from CommunicationException, so it
                // must be caught first to get its own message, and the compiler would reject it if
                // it came after. TimeoutException is not a CommunicationException and is handled
                // on its own.
                string msg = "PhoneAdaptor.Subscribe - FaultException [ClientID = "
                             +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                // LogAndThrowException never returns normally, so control never falls out of a
                // catch block to the exit log line below; that line runs only on success.
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.Subscribe - TimeoutException [ClientID = "
                             +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // Catches any CommunicationException not already handled as a FaultException, for
                // example a broken or faulted channel.
                string msg = "PhoneAdaptor.Subscribe - CommunicationException [ClientID = "
                             +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                // Raised when the client proxy object has already been disposed or closed before
                // this call.
                string msg = "PhoneAdaptor.Subscribe - ObjectDisposedException [ClientID = "
                             + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.Subscribe");
        }

        /// <summary>
        /// This resets the subscription for phone end point information for sip user agent.
        /// </summary>
        public override void Unsubscribe()
        {
            // Reverses Subscribe, and in addition tells listeners that the phone service now has
            // no capabilities, by raising the capabilities event with an empty array before the
            // subscribed flag is cleared.
            log.Info("Entering PhoneAdaptor.Unsubscribe");

            // Same null-proxy guard as in Subscribe: nothing is sent and the subscribed flag is
            // left unchanged.
            if (phoneProxyService.Proxy == null)
            {
                string errorMessage = "PhoneAdaptor.Unsubscribe - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }
            try
            {
                // If this remote call throws, the capabilities event is not raised and
                // serviceSubscribed stays true.
                phoneProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);

                // Need to fire the Capabilities Updated event for the new phone capabilities now.                
                log.Info("Resetting the Phone Service Capabilities");

                // Order matters: RaiseOnPhoneCapabilitiesUpdated drops the event while
                // serviceSubscribed is false, so the empty capability list must go out before the
                // flag is cleared below. An exception thrown by one of the event handlers is not
                // among the caught types; it propagates and the flag stays true.
                RaiseOnPhoneCapabilitiesUpdated(new PhoneCapabilitiesUpdatedEventArgs(new PhoneCapability[0]));

                // Cleared last, once the unsubscribe call and the empty-capability event have both
                // gone through.
                serviceSubscribed = false;
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as Subscribe, with the method name in each message.
                string msg = "PhoneAdaptor.Unsubscribe - FaultException [ClientID = "
                             +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.Unsubscribe - TimeoutException [ClientID = "
                             +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.Unsubscribe - CommunicationException [ClientID = "
                             +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.Unsubscribe - ObjectDisposedException [ClientID = "
                             + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.Unsubscribe");
        }

        /// <summary>
        /// This method is used to place a call on hold.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation in which the local user has a local participant in the call.
        /// </param>
        public void Hold(string conversationId)
        {
            // Sends the hold request for one conversation. The conversation id is not checked
            // locally, so a null or empty id goes to the service as given and any rejection is
            // left to the service.
            log.Info("Entering PhoneAdaptor.Hold");

            if (phoneProxyService.Proxy == null)
            {
                // The conversation id is written into the log text as given; only the client id
                // goes through PrintSecuredClientId.
                string errorMessage = "PhoneAdaptor.Hold - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationId = " + conversationId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Client id first, conversation id second; both are strings, so swapping them
                // would still compile.
                phoneProxyService.Proxy.hold(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Each catch builds its message from the method name, the exception kind and the
                // same bracketed ids, so log lines for one call differ only in the exception kind.
                string msg = "PhoneAdaptor.Hold - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.Hold - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.Hold - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.Hold - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }

            // Written only after hold returned normally.
            log.Info("Exiting PhoneAdaptor.Hold");
        }

        /// <summary>
        /// This method is used to go off-hold a call that was already placed on-hold.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation in which the local user has a Held local participant in the call.
        /// </param>
        public void Resume(string conversationId)
        {
            // Counterpart to Hold, sent for a conversation id. The call is forwarded without
            // checking locally whether the conversation is actually held; that decision is left to
            // the service.
            log.Info("Entering PhoneAdaptor.Resume");

            if (phoneProxyService.Proxy == null)
            {
                // The log label here is spelled ConversationID, while Hold uses ConversationId;
                // searches over the logs need to allow for both spellings.
                string errorMessage = "PhoneAdaptor.Resume - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationID = " + conversationId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Same argument order as hold: client id, then conversation id.
                phoneProxyService.Proxy.resume(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // A FaultException here carries the service's own reported error; it is kept as
                // the inner exception of the PhoneAdaptorException.
                string msg = "PhoneAdaptor.Resume - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.Resume - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " +
                             conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.Resume - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.Resume - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.Resume");
        }

        /// <summary>
        /// This method is used to set the do not disturb status.
        /// </summary>
        /// <param name="doNotDisturb">
        /// This value represents the one bit setting of the do not disturb status.
        /// </param>
        public void SetDoNotDisturb(bool doNotDisturb)
        {
            // Forwards the do-not-disturb flag to the service. The value is not compared with any
            // local state, so setting the same value twice sends two requests.
            log.Info("Entering PhoneAdaptor.SetDoNotDisturb");

            if (phoneProxyService.Proxy == null)
            {
                // Concatenating the bool writes it as True or False, for example "/DoNotDisturb =
                // True]".
                string errorMessage = "PhoneAdaptor.SetDoNotDisturb - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/DoNotDisturb = " + doNotDisturb + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Returns nothing; this method does not report a resulting do-not-disturb state to
                // its caller.
                phoneProxyService.Proxy.setDoNotDisturb(ContextManager.Instance.ClientId, doNotDisturb);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // The requested flag is repeated in every failure message, so the log shows which
                // direction of the change failed.
                string msg = "PhoneAdaptor.SetDoNotDisturb - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/DoNotDisturb = " + doNotDisturb + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.SetDoNotDisturb - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/DoNotDisturb = " + doNotDisturb + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.SetDoNotDisturb - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/DoNotDisturb = " + doNotDisturb + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.SetDoNotDisturb - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/DoNotDisturb = " + doNotDisturb + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.SetDoNotDisturb");
        }

        /// <summary>
        /// This method is used to set or unset forwarding all calls to the voicemail system and has an option to
        /// forward the calls from the device to some number.
        /// </summary>
        /// <param name="contactId">This parameter refers to one of the contact Ids on loaded on desktop client.</param>
        /// <param name="lineId">This parameter refers to the unique identifier of a line provisioned for a device.</param>
        public void CallForwardToContact(string contactId, string lineId)
        {
            // Asks the service to forward calls on one line to a contact. Contact id and line id
            // are passed after the client id in that order; both are strings, so an accidental
            // swap compiles and is left to the service to reject.
            log.Info("Entering PhoneAdaptor.CallForwardToContact");

            if (phoneProxyService.Proxy == null)
            {
                // All three ids appear in the message; contactId and lineId are written as given.
                string errorMessage = "PhoneAdaptor.CallForwardToContact - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ContactId = " + contactId + "/LineId = " + lineId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // The call is synchronous and returns nothing.
                phoneProxyService.Proxy.callForwardToContact(ContextManager.Instance.ClientId, contactId, lineId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as every public operation, with both ids in each
                // message.
                string msg = "PhoneAdaptor.CallForwardToContact - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ContactId = " + contactId + "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.CallForwardToContact - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ContactId = " + contactId + "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.CallForwardToContact - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ContactId = " + contactId + "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.CallForwardToContact - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ContactId = " + contactId + "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.CallForwardToContact");
        }

        /// <summary>
        /// This method sets or unsets forwarding all calls to the voicemail systems and has an option to forward
        /// the calls to an arbitrary number.
        /// </summary>
        /// <param name="forwardingPhoneNumber">This parameter is a phone number.</param>
        /// <param name="lineId">This parameter refers to the unique identifier of a line provisioned for a device.</param>
        public void CallForwardToNumber(string forwardingPhoneNumber, string lineId)
        {
            // Same as CallForwardToContact, except that the target is a phone number string sent
            // without any formatting or validation here.
            log.Info("Entering PhoneAdaptor.CallForwardToNumber");

            if (phoneProxyService.Proxy == null)
            {
                // The forwarding number is written to the log as given.
                string errorMessage = "PhoneAdaptor.CallForwardToNumber - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ForwardingPhoneNumber = " + forwardingPhoneNumber + "/LineId = " +
                                      lineId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, forwarding number, line id.
                phoneProxyService.Proxy.callForwardToNumber(ContextManager.Instance.ClientId, forwardingPhoneNumber, lineId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // The forwarding number is repeated in each failure message, so a bad number can
                // be read back from the log.
                string msg = "PhoneAdaptor.CallForwardToNumber - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ForwardingPhoneNumber = " + forwardingPhoneNumber + 
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.CallForwardToNumber - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ForwardingPhoneNumber = " + forwardingPhoneNumber + 
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.CallForwardToNumber - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ForwardingPhoneNumber = " + forwardingPhoneNumber + 
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.CallForwardToNumber - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ForwardingPhoneNumber = " + forwardingPhoneNumber +
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.CallForwardToNumber");
        }

        /// <summary>
        /// This method is used to forward all calls to the voicemail system.
        /// </summary>
        /// <param name="lineId">This parameter refers to the unique identifier of a line provisioned for a device.</param>
        public void CallForwardToVoiceMail(string lineId)
        {
            // Forwarding target is chosen by the service: only the client id and the line id are
            // sent, no destination.
            log.Info("Entering PhoneAdaptor.CallForwardToVoiceMail");

            if (phoneProxyService.Proxy == null)
            {
                // Only the line id is added to the message, as it is the one argument besides the
                // client id.
                string errorMessage = "PhoneAdaptor.CallForwardToVoiceMail - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LineId = " +
                                      lineId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // A null lineId is passed through unchanged.
                phoneProxyService.Proxy.callForwardToVoiceMail(ContextManager.Instance.ClientId, lineId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other call-forward methods.
                string msg = "PhoneAdaptor.CallForwardToVoiceMail - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LineId = " +
                             lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.CallForwardToVoiceMail - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LineId = " +
                             lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.CallForwardToVoiceMail - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LineId = " +
                             lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.CallForwardToVoiceMail - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LineId = " +
                             lineId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.CallForwardToVoiceMail");
        }

        /// <summary>
        /// This method is used to call park a device. A call is parked at first available number in the user's call 
        /// park reversion number list.
        /// </summary>
        /// <param name="conversationId">
        /// This parameter is the identifier of a phone call.
        /// </param>
        public void CallPark(string conversationId)
        {
            // Sends the park request for one conversation and returns nothing. Within this class
            // the parked-at number is surfaced only through RaiseOnCallParked, whose event
            // arguments carry ConversationId and ParkedToNumber.
            log.Info("Entering PhoneAdaptor.CallPark");

            if (phoneProxyService.Proxy == null)
            {
                // Same guard as the other conversation-scoped operations, with the conversation id
                // in the message.
                string errorMessage = "PhoneAdaptor.CallPark - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationId = " + conversationId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, then conversation id.
                phoneProxyService.Proxy.callPark(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // The caller gets a PhoneAdaptorException wrapping the fault; no retry is made.
                string msg = "PhoneAdaptor.CallPark - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.CallPark - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.CallPark - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.CallPark - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.CallPark");
        }

        /// <summary>
        /// This method is used to disable any currently enabled call forwarding service on the device.
        /// </summary>
        /// <param name="lineId">This parameter refers to the unique identifier of a line provisioned for a device.</param>
        public void DisableCallForward(string lineId)
        {
            // Sends the disable-forwarding request for one line. It is sent whether or not
            // forwarding was set through this adaptor, since no local forwarding state is kept.
            log.Info("Entering PhoneAdaptor.DisableCallForward");

            if (phoneProxyService.Proxy == null)
            {
                // Line id is written as given.
                string errorMessage = "PhoneAdaptor.DisableCallForward - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/LineId = " + lineId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, then line id.
                phoneProxyService.Proxy.disableCallForward(ContextManager.Instance.ClientId, lineId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // This message writes "Fault Exception" with a space, while the other methods
                // write "FaultException"; log searches by that text need both forms.
                string msg = "PhoneAdaptor.DisableCallForward - Fault Exception [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.DisableCallForward - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.DisableCallForward - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.DisableCallForward - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/LineId = " + lineId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.DisableCallForward");
        }

        /// <summary>
        /// This method allows a user to redirect a call in the ringing JTAPI state to the defined voicemail pilot number.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation in which the local user has a local participant in the call.
        /// </param>
        public void iDivert(string conversationId)
        {
            // Sends the iDivert request for one conversation; the method name is kept as iDivert
            // and the call maps one to one onto the proxy's iDivert.
            log.Info("Entering PhoneAdaptor.iDivert");

            if (phoneProxyService.Proxy == null)
            {
                // Same guard as Hold, with the conversation id in the message.
                string errorMessage = "PhoneAdaptor.iDivert - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationId = " + conversationId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }
            try
            {
                // Argument order: client id, then conversation id.
                phoneProxyService.Proxy.iDivert(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Failures are reported with the method name iDivert in the message.
                string msg = "PhoneAdaptor.iDivert - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.iDivert - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.iDivert - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.iDivert - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.iDivert");
        }

        /// <summary>
        /// This method allows you to transfer an active connected, held, or Call Waiting call directly to a number without any consultation.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation in which the local user has an active connected, held, or Call Waiting local participant in the call.
        /// </param>
        /// <param name="directoryNumber">
        /// This parameter represents phone number to which the current call will be transferred.
        /// </param>
        public void UnattendedTransferToNumber(string conversationId, string directoryNumber)
        {
            // Transfers a conversation to a number in one step and returns nothing; no new
            // conversation id comes back, unlike AttendedTransferToNumber.
            log.Info("Entering PhoneAdaptor.UnattendedTransferToNumber");

            if (phoneProxyService.Proxy == null)
            {
                // The directoryNumber argument is labelled DeviceNumber in the log text.
                string errorMessage = "PhoneAdaptor.UnattendedTransferToNumber - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationId = " + conversationId + "/DeviceNumber = " 
                                      + directoryNumber + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, conversation id, number.
                phoneProxyService.Proxy.unattendedTransferToNumber(ContextManager.Instance.ClientId, conversationId, 
                                                                   directoryNumber);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Both ids go into every failure message, labelled as in the guard above.
                string msg = "PhoneAdaptor.UnattendedTransferToNumber - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/DeviceNumber = " 
                                      + directoryNumber + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.UnattendedTransferToNumber - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/DeviceNumber = "
                                      + directoryNumber + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.UnattendedTransferToNumber - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/DeviceNumber = "
                                      + directoryNumber + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.UnattendedTransferToNumber - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/DeviceNumber = "
                                      + directoryNumber + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.UnattendedTransferToNumber");
        }

        /// <summary>
        /// This method allows you to transfer an active connected, held, or Call Waiting call directly to a contact without any consultation.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation in which the local user has an active connected, held, or Call Waiting local participant in the call.
        /// </param>
        /// <param name="contact">
        /// This parameter represents contact id of a Calranex Unified Personal Address Book contact or a Domain Address Book contact.
        ///  The transfer also depends on which Address Book is synced with the embedded client.
        /// </param>
        public void UnattendedTransferToContact(string conversationId, string contact)
        {
            // Same as UnattendedTransferToNumber, with a contact id in place of a number. Which
            // address book the id must come from is not checked here.
            log.Info("Entering PhoneAdaptor.UnattendedTransferToContact");

            if (phoneProxyService.Proxy == null)
            {
                // The contact argument is written to the log as given.
                string errorMessage = "PhoneAdaptor.UnattendedTransferToContact - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationId = " + conversationId + "/Contact = "
                                      + contact + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, conversation id, contact.
                phoneProxyService.Proxy.unattendedTransferToContact(ContextManager.Instance.ClientId, conversationId,
                                                                   contact);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as UnattendedTransferToNumber.
                string msg = "PhoneAdaptor.UnattendedTransferToContact - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/Contact = "
                             + contact + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.UnattendedTransferToContact - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/Contact = "
                             + contact + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.UnattendedTransferToContact - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/Contact = "
                             + contact + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.UnattendedTransferToContact - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "/Contact = "
                             + contact + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.UnattendedTransferToContact");
        }

        /// <summary>
        /// This method allows you to transfer an active connected, held, or Call Waiting call to a number with consultation.        
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation in which the local user has an active connected, held, or Call Waiting local participant in the call.
        /// </param>
        /// <param name="directoryNumber">
        /// This parameter represents phone number to which the current call will be transferred.
        /// </param>
        /// <returns> 
        /// This method returns new conversation Id for attended transfer to a number.
        /// </returns>
        public string AttendedTransferToNumber(string conversationId, string directoryNumber)
        {
            // Starts a consultation transfer and hands the caller the conversation id the service
            // returns for it.
            log.Info("Entering PhoneAdaptor.AttendedTransferToNumber");

            if (phoneProxyService.Proxy == null)
            {
                // The guard throws before the result variable below is declared, so no null result
                // is ever returned on this path.
                string errorMessage = "PhoneAdaptor.AttendedTransferToNumber - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationID = " + conversationId + "/DirectoryNumber = " + 
                                      directoryNumber+ "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }
            
            // Must be assigned before the try because the compiler treats the end of each catch
            // block as reachable, not knowing LogAndThrowException always throws. As every failure
            // path throws, a null result reaching the caller can only come from the service itself
            // returning null.
            string newConversationId = null;
            try
            {
                // Argument order: client id, conversation id, number.
                newConversationId = phoneProxyService.Proxy.attendedTransferToNumber(ContextManager.Instance.ClientId, conversationId,
                                                                   directoryNumber);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other transfer methods, with both ids in the
                // message.
                string msg = "PhoneAdaptor.AttendedTransferToNumber - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DirectoryNumber = " +
                             directoryNumber + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.AttendedTransferToNumber - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DirectoryNumber = " +
                             directoryNumber + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.AttendedTransferToNumber - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DirectoryNumber = " +
                             directoryNumber + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.AttendedTransferToNumber - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DirectoryNumber = " +
                             directoryNumber + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.AttendedTransferToNumber");
            // The returned value is passed back exactly as the proxy gave it, with no checks.
            return newConversationId;
        }

        /// <summary>
        /// This method allows you to transfer an active connected, held, or Call Waiting call to a contact with consultation.        
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation in which the local user has an active connected, held, or Call Waiting local participant in the call.
        /// </param>
        /// <param name="contactId">
        /// This parameter refers to a contact id from a user's buddy list.
        /// </param>
        /// <returns>This method returns new conversation Id for attended transfer to a contact.</returns>
        public string AttendedTransferToContact(string conversationId, string contactId)
        {
            // Same as AttendedTransferToNumber, with a contact id in place of a number; the new
            // conversation id comes back the same way.
            log.Info("Entering PhoneAdaptor.AttendedTransferToContact");

            if (phoneProxyService.Proxy == null)
            {
                // The contactId argument is written to the log as given.
                string errorMessage = "PhoneAdaptor.AttendedTransferToContact - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationID = " + conversationId + "/ContactID = " +
                                      contactId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            // Initialised for the same definite-assignment reason as in AttendedTransferToNumber.
            string newConversationId = null;
            try
            {
                // Argument order: client id, conversation id, contact id.
                newConversationId = phoneProxyService.Proxy.attendedTransferToContact(ContextManager.Instance.ClientId,
                                                                                      conversationId, contactId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as AttendedTransferToNumber.
                string msg = "PhoneAdaptor.AttendedTransferToContact - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/ContactID = " +
                             contactId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.AttendedTransferToContact - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/ContactID = " +
                             contactId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.AttendedTransferToContact - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/ContactID = " +
                             contactId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.AttendedTransferToContact - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/ContactID = " +
                             contactId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.AttendedTransferToContact");
            // Null only if the service itself returned null, since failures throw.
            return newConversationId;
        }


        /// <summary>
        /// This method is used to cancel current attended transfer.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation identifier.
        /// </param>
        public void CancelAttendedTransfer(string conversationId)
        {
            // Sends the cancel request for a consultation transfer; no local record of pending
            // transfers is kept, so any conversation id is forwarded.
            log.Info("Entering PhoneAdaptor.CancelAttendedTransfer");

            if (phoneProxyService.Proxy == null)
            {
                // Conversation id written as given.
                string errorMessage = "PhoneAdaptor.CancelAttendedTransfer - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationID = "+ conversationId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, then conversation id.
                phoneProxyService.Proxy.cancelAttendedTransfer(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other conversation-scoped operations.
                string msg = "PhoneAdaptor.CancelAttendedTransfer - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.CancelAttendedTransfer - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.CancelAttendedTransfer - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.CancelAttendedTransfer - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.CancelAttendedTransfer");
        }

        /// <summary>
        /// This method is used to complete an attended transfer.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation identifier.
        /// </param>
        public void CompleteAttendedTransfer(string conversationId)
        {
            // Completes a consultation transfer for a conversation id and returns nothing; like
            // cancel, it keeps no local transfer state.
            log.Info("Entering PhoneAdaptor.CompleteAttendedTransfer");

            if (phoneProxyService.Proxy == null)
            {
                // Conversation id written as given.
                string errorMessage = "PhoneAdaptor.CompleteAttendedTransfer - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationID = " + conversationId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, then conversation id.
                phoneProxyService.Proxy.completeAttendedTransfer(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as CancelAttendedTransfer.
                string msg = "PhoneAdaptor.CompleteAttendedTransfer - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.CompleteAttendedTransfer - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.CompleteAttendedTransfer - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.CompleteAttendedTransfer - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.CompleteAttendedTransfer");
        }

        /// <summary>
        /// This method is used to send DTMF tones to an active call.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation identifier.
        /// </param>
        /// <param name="dtmfCharacter">
        /// This parameter refers to any number from 0 to 9 in addition to the pound key and star key.
        /// <see cref="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService.DtmfCharacter"/>
        /// </param>
        public void SendDtmfTone(string conversationId, DtmfCharacter dtmfCharacter)
        {
            // Sends one DTMF tone into a conversation; a sequence of digits needs one call per
            // character, each a separate synchronous request.
            log.Info("Entering PhoneAdaptor.SendDtmfTone");

            if (phoneProxyService.Proxy == null)
            {
                // Concatenating dtmfCharacter into the string calls its ToString, so the log shows
                // its name rather than a number when it is an enum.
                string errorMessage = "PhoneAdaptor.SendDtmfTone - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationID = " + conversationId + "/DtmfCharacter = " + dtmfCharacter +
                                      "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, conversation id, tone.
                phoneProxyService.Proxy.sendDtmfTone(ContextManager.Instance.ClientId, conversationId, dtmfCharacter);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // The tone is repeated in every failure message so a failed digit can be
                // identified from the log.
                string msg = "PhoneAdaptor.SendDtmfTone - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DtmfCharacter = " + dtmfCharacter +
                             "]";
                
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.SendDtmfTone - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DtmfCharacter = "+ dtmfCharacter +
                             "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.SendDtmfTone - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DtmfCharacter = " + dtmfCharacter +
                             "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.SendDtmfTone - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationID = " + conversationId + "/DtmfCharacter = " + dtmfCharacter +
                             "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.SendDtmfTone");
        }

            /// <summary>
            /// This method is used to enroll a certificate..
            /// </summary>
            /// <param name="authString">
            /// The authorized string.
            /// </param>
            /// <returns>Responding stub for enrollCertificate.</returns>
        public enrollCertificateResponse EnrollCertificate(string authString)
        {
            // Unlike the call-style operations, this one builds a request object holding the
            // client id and the auth string and returns the service's response object as is. The
            // auth string never appears in the log: every message writes **** in its place.
            log.Info("Entering PhoneAdaptor.EnrollCertificate");

            if (phoneProxyService.Proxy == null)
            {
                // The auth string is not concatenated into any message here; keep it that way when
                // adding new log lines.
                string errorMessage = "PhoneAdaptor.EnrollCertificate - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/authString = ****]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            // Request object filled with the raw client id and the auth string exactly as passed
            // in, with no trimming or null check.
            enrollCertificate enroll = new enrollCertificate();
            enroll.clientId = ContextManager.Instance.ClientId;
            enroll.authString = authString;

            // Starts as null so it is definitely assigned; because every failure throws, a null
            // returned to the caller came from the service.
            enrollCertificateResponse response = null;
            try
            {
                // One request object in, one response object out, rather than separate arguments.
                response = phoneProxyService.Proxy.enrollCertificate(enroll);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling, with the auth string masked in each message.
                string msg = "PhoneAdaptor.EnrollCertificate - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/authString = ****]";
                
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.EnrollCertificate - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/authString = ****]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.EnrollCertificate - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/authString = ****]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.EnrollCertificate - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/authString = ****]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.EnrollCertificate");
            return response;
        }

        /// <summary>
        /// This method is used to get the configured voicemail pilot number.
        /// </summary>
        /// <returns>
        /// The configured voicemail pilot number if found; otherwise null.
        /// </returns>
        public string GetVoicemailPilotNumber()
        {
            // Returns the pilot number as given by the service, which may be null when none is
            // configured.
            log.Info("Entering PhoneAdaptor.GetVoicemailPilotNumber");

            if (phoneProxyService.Proxy == null)
            {
                // Only the client id is available to log here, as the method takes no arguments.
                string errorMessage = "PhoneAdaptor.GetVoicemailPilotNumber - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            // Starts as null; reaches the caller as null only if the service returned null.
            string pilotNumber = null;
            try
            {
                // The raw client id is the only argument.
                pilotNumber = phoneProxyService.Proxy.getVoicemailPilotNumber(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other operations.
                string msg = "PhoneAdaptor.GetVoicemailPilotNumber - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.GetVoicemailPilotNumber - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.GetVoicemailPilotNumber - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.GetVoicemailPilotNumber - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.GetVoicemailPilotNumber");
            return pilotNumber;
        }

        /// <summary>
        /// This method enables mobility.
        /// </summary>        
        public void EnableMobility()
        {
            // Sends the enable-mobility request for this client; it carries no argument besides
            // the client id and returns nothing.
            log.Info("Entering PhoneAdaptor.EnableMobility");

            if (phoneProxyService.Proxy == null)
            {
                // Only the client id goes into the message.
                string errorMessage = "PhoneAdaptor.EnableMobility - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // No local mobility state is recorded, so repeated calls each go to the service.
                phoneProxyService.Proxy.enableMobility(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other operations.
                string msg = "PhoneAdaptor.EnableMobility - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.EnableMobility - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.EnableMobility - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.EnableMobility - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.EnableMobility");           
        }

        /// <summary>
        /// This method disables mobility.
        /// </summary>        
        public void DisableMobility()
        {
            // Counterpart of EnableMobility, with the same single argument and no return value.
            log.Info("Entering PhoneAdaptor.DisableMobility");

            if (phoneProxyService.Proxy == null)
            {
                // Only the client id goes into the message.
                string errorMessage = "PhoneAdaptor.DisableMobility - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // As with EnableMobility, nothing is cached locally after the call.
                phoneProxyService.Proxy.disableMobility(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as EnableMobility.
                string msg = "PhoneAdaptor.DisableMobility - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.DisableMobility - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.DisableMobility - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.DisableMobility - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.DisableMobility");           
        }

        /// <summary>
        /// This method sends an active call from an available CTI controlled desk phone to the mobile device.
        /// </summary>
        /// <param name="conversationId">
        /// This value represents an active conversation identifier.
        /// </param>
        public void SendToMobile(string conversationId)
        {
            // Sends the move-to-mobile request for one conversation and returns nothing.
            log.Info("Entering PhoneAdaptor.SendToMobile");

            if (phoneProxyService.Proxy == null)
            {
                // Same guard as Hold, with the conversation id in the message.
                string errorMessage = "PhoneAdaptor.SendToMobile - NullReferenceException [ClientID = " +
                                      PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                                      "/ConversationId = " + conversationId + "]";
                log.Error(errorMessage);
                throw new PhoneAdaptorException(errorMessage, new NullReferenceException());
            }

            try
            {
                // Argument order: client id, then conversation id.
                phoneProxyService.Proxy.sendToMobile(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other conversation-scoped operations.
                string msg = "PhoneAdaptor.SendToMobile - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + 
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }   
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.SendToMobile - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.SendToMobile - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.SendToMobile - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) +
                             "/ConversationId = " + conversationId + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.SendToMobile");
        }

            /// <summary>
            /// This method is used to inquire to see if there is already a phone service instance.
            /// </summary>
            /// <returns>
            /// Responding stub for intialize phone service.
            /// </returns>
        public initializeResponse Initialize()
        {
            // Builds an initialize request that carries only the client id and returns the
            // service's initializeResponse unchanged.
            log.Info("Entering PhoneAdaptor.Initialize");

            if (phoneProxyService.Proxy == null)
            {
                string errorMessage =
                    "PhoneAdaptor.Initialize - NullReferenceException [ClientID = " +
                    PrintoutHelper.PrintSecuredClientId(
                        ContextManager.Instance.ClientId) + "]";
                log.Error(errorMessage);
                // Same PhoneAdaptorException with an inner NullReferenceException as the other
                // guards, only built into a local before it is thrown.
                PhoneAdaptorException exception = new PhoneAdaptorException(errorMessage,
                                                                            new NullReferenceException());
                throw exception;
            }

            // Starts as null for definite assignment; failures throw, so a null reaching the
            // caller came from the service.
            initializeResponse response = null;
            initialize init = new initialize();
            // The request holds nothing but the raw client id.
            init.clientId = ContextManager.Instance.ClientId;
            try
            {
                response = phoneProxyService.Proxy.initialize(init);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other operations.
                string msg = "PhoneAdaptor.Initialize - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.Initialize - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.Initialize - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.Initialize - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.Initialize");
            return response;
        }

            /// <summary>
            /// This method is used to get the phone call statistics.
            /// </summary>
            /// <param name="conversationId">
            /// This parameter refers to the conversation id.
            /// </param>
            /// <returns>
            /// Responding stub for get phone call statistics.
            /// </returns>
        public getCallStatisticsResponse GetCallStatistics(string conversationId)
        {
            // Builds a statistics request from the client id and one conversation id and returns
            // the service's response object as is.
            log.Info("Entering PhoneAdaptor.GetCallStatistics");

            if (phoneProxyService.Proxy == null)
            {
                // Unlike the other conversation-scoped methods, none of this method's messages
                // include the conversation id, only the client id.
                string errorMessage = "PhoneAdaptor.GetCallStatistics - NullReferenceException [ClientID = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(errorMessage);
                PhoneAdaptorException exception = new PhoneAdaptorException(errorMessage,
                                                                            new NullReferenceException());
                throw exception;
            }

            // The conversation id goes into the request unchecked; null or empty ids reach the
            // service.
            getCallStatistics cs = new getCallStatistics();
            cs.clientId = ContextManager.Instance.ClientId;
            cs.conversationId = conversationId;
            // Starts as null for definite assignment, as in Initialize.
            getCallStatisticsResponse response = null;
            try
            {
                // Request object in, response object out.
                response = phoneProxyService.Proxy.getCallStatistics(cs);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling; the messages name only the client id.
                string msg = "PhoneAdaptor.GetCallStatistics - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.GetCallStatistics - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.GetCallStatistics - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.GetCallStatistics - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.GetCallStatistics");
            return response;
        }


            /// <summary>
            /// This method is used to delete ctl file.
            /// </summary>
            /// <returns>Standard response container indicating success of the operation.</returns>
        public deleteCtlFileResponse DeleteCtlFile()
        {
            // Builds a delete request holding only the client id and returns the service's
            // response object as is.
            log.Info("Entering PHoneAdaptor.DeleteCtlFile");

            if (phoneProxyService.Proxy == null)
            {
                // Only the client id goes into the message.
                string errorMessage = "PhoneAdaptor.DeleteCtlFile - NullReferenceException [ClientID = " +
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(errorMessage);
                PhoneAdaptorException exception = new PhoneAdaptorException(errorMessage,
                                                                            new NullReferenceException());
                throw exception;
            }

            // The request carries nothing but the raw client id.
            deleteCtlFile ctlFile = new deleteCtlFile();
            ctlFile.clientId = ContextManager.Instance.ClientId;

            // Starts as null for definite assignment.
            deleteCtlFileResponse response = null;
            try
            {
                // Request object in, response object out.
                response = phoneProxyService.Proxy.deleteCtlFile(ctlFile);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Same four-clause handling as the other operations.
                string msg = "PhoneAdaptor.DeleteCtlFile - FaultException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "PhoneAdaptor.DeleteCtlFile - TimeoutException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "PhoneAdaptor.DeleteCtlFile - CommunicationException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "PhoneAdaptor.DeleteCtlFile - ObjectDisposedException [ClientID = " +
                             PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                LogAndThrowException(msg, e);
            }

            log.Info("Exiting PhoneAdaptor.DeleteCtlFile");
            return response;
        }

        #endregion Public Functions

        #region Events for Callbacks
        /// <summary>
        /// Backing delegate for OnError. Each event below follows the same scheme: a private
        /// delegate field, custom add and remove accessors, and an internal Raise method that calls
        /// it.
        /// </summary>
        private EventHandler<ErrorEventArgs> onError;

        /// <summary>
        /// This event is fired when the Phone Service reports an error.
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError
        {
            // MethodImplOptions.Synchronized on an instance accessor locks on this adaptor object
            // while it runs, so two threads adding or removing handlers at once cannot lose each
            // other's change to the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onError += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onError -= value; }
        }

        /// <summary>
        /// This function fires the OnError event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            // Calls every OnError handler synchronously on the caller's thread; an exception from
            // a handler stops the remaining handlers and propagates to whoever called
            // RaiseOnError. With no handler attached, the error is not dropped silently: a message
            // with the error code goes to AdaptorManager.Instance.PushMessageToBackBridge and to
            // the warning log.
            log.Info("Entering PhoneAdaptor.RaiseOnError");

            if (onError != null)
            {
                onError(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Written after all handlers have returned, so it marks completed dispatch
                    // rather than arrival.
                    log.Debug("PhoneAdaptor.RaiseOnError. Code = " +
                        eventArgs.ErrorCode);
                }
            }
            else
            {
                // Only the error code is included, not the rest of the event arguments.
                string msg = "Cannot publish event for PhoneAdaptor.OnError, no Handler set up to receive event. " +
                    "[ErrorCode = " + eventArgs.ErrorCode + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnError");
        }

        /// <summary>
        /// Backing delegate for OnLineStateUpdated, guarded by the same synchronized accessors as
        /// the other events.
        /// </summary>
        private EventHandler<PhoneLineStateUpdatedEventArgs> onLineStateUpdated;

        /// <summary>
        /// This event is fired once the Phone line states is updated.
        /// </summary>
        public event EventHandler<PhoneLineStateUpdatedEventArgs> OnLineStateUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onLineStateUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onLineStateUpdated -= value; }
        }

        /// <summary>
        /// This function fires the OnLineStateUpdated event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnLineStateUpdated(PhoneLineStateUpdatedEventArgs eventArgs)
        {
            // Dispatches a line state change to every handler synchronously. With no handler, the
            // directory number of the line is reported to AdaptorManager and logged as a warning.
            log.Info("Entering PhoneAdaptor.RaiseOnLineStateUpdated");

            if (onLineStateUpdated != null)
            {
                onLineStateUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The debug text is assembled only when debug logging is on, after the
                    // handlers have returned.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("PhoneAdaptor.RaiseOnPhoneLineStateUpdated. [");
                    // Nothing separates the directory number from the next segment; for number
                    // 100, display name Front and capabilities X and Y the line reads
                    // "[DirectoryNumber = 100Capabilities = (Front/X,Y,)]".
                    sb.Append("DirectoryNumber = " +
                              eventArgs.LineState.directoryNumber);
                    sb.Append("Capabilities = (" +
                              eventArgs.LineState.displayName + "/");
                    // A null capability list is written as NULL instead of being looped over;
                    // every capability, including the last, is followed by a comma.
                    if (null != eventArgs.LineState.capabilities)
                    {
                        foreach (LineCapability lineCap in eventArgs.LineState.capabilities)
                        {
                            sb.Append(lineCap + ",");
                        }
                    }
                    else
                    {
                        sb.Append("NULL");
                    }
                    sb.Append(")]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                // Only the directory number is reported when no handler is attached.
                string msg = "Cannot publish event for PhoneAdaptor.OnLineStateUpdated, no Handler set up to receive event. " +
                    "[DirectoryNumber = " +
                    eventArgs.LineState.directoryNumber + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnLineStateUpdated");
        }

        /// <summary>
        /// Backing delegate for OnPhoneParticipantUpdated.
        /// </summary>
        private EventHandler<PhoneParticipantUpdatedEventArgs> onPhoneParticipantUpdated;

        /// <summary>
        /// This event is fired once the Phone participant information is updated.
        /// </summary>
        public event EventHandler<PhoneParticipantUpdatedEventArgs> OnPhoneParticipantUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onPhoneParticipantUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onPhoneParticipantUpdated -= value; }
        }

        /// <summary>
        /// This function fires the OnPhoneParticipantUpdated event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnPhoneParticipantUpdated(PhoneParticipantUpdatedEventArgs eventArgs)
        {
            // Dispatches a participant change to every handler synchronously; with none attached,
            // the participant's contact id is pushed to AdaptorManager and logged as a warning.
            log.Info("Entering PhoneAdaptor.RaiseOnPhoneParticipantUpdated");

            if (onPhoneParticipantUpdated != null)
            {
                onPhoneParticipantUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("PhoneAdaptor.RaiseOnPhoneParticipantUpdated. [");
                    // Only the participant's contact id is logged, labelled ParticipantID.
                    sb.Append("ParticipantID = " + eventArgs.PhoneParticipant.contactId);
                    sb.Append("]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                // Same fallback as the other Raise methods, keyed by contact id.
                string msg = 
                    "Cannot publish event for PhoneAdaptor.OnPhoneParticipantUpdated, no Handler set up to receive event. " +
                    "[ParticipantId = " + eventArgs.PhoneParticipant.contactId + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnPhoneParticipantUpdated");
        }

        /// <summary>
        /// Backing delegate for OnPhoneSnapshot.
        /// </summary>
        private EventHandler<PhoneSnapshotEventArgs> onPhoneSnapshot;

        /// <summary>
        /// This event is fired once the Phone state information is updated.
        /// </summary>
        public event EventHandler<PhoneSnapshotEventArgs> OnPhoneSnapshot
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onPhoneSnapshot += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onPhoneSnapshot -= value; }
        }

        /// <summary>
        /// This function fires the OnPhoneSnapshot event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnPhoneSnapshot(PhoneSnapshotEventArgs eventArgs)
        {
            // Dispatches a full phone snapshot to every handler synchronously; only its default
            // line id is logged, whether or not a handler exists.
            log.Info("Entering PhoneAdaptor.RaiseOnPhoneSnapshot");

            if (onPhoneSnapshot != null)
            {
                onPhoneSnapshot(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The rest of PhoneData is not written to the log, however large the snapshot.
                    log.Debug("PhoneAdaptor.RaiseOnPhoneSnapshot. DefaultLineId = " + eventArgs.PhoneData.defaultLineId);
                }
            }
            else
            {
                // The unhandled-case message carries only the default line id.
                string msg = "Cannot publish event for PhoneAdaptor.OnPhoneSnapshot, no Handler set up to receive event. " +
                    "[DefaultLineId = " + eventArgs.PhoneData.defaultLineId + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnPhoneSnapshot");
        }

        /// <summary>
        /// Backing delegate for OnLineStateRemoved.
        /// </summary>
        private EventHandler<LineStateRemovedEventArgs> onLineStateRemoved;

        /// <summary>
        /// This event is fired once the Phone line is removed.
        /// </summary>
        public event EventHandler<LineStateRemovedEventArgs> OnLineStateRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onLineStateRemoved += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onLineStateRemoved -= value; }
        }

        /// <summary>
        /// This function fires the OnLineStateRemoved event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnLineStateRemoved(LineStateRemovedEventArgs eventArgs)
        {
            // Dispatches the removal of one line to every handler synchronously; the arguments
            // carry only LineId.
            log.Info("Entering PhoneAdaptor.RaiseOnLineStateRemoved");

            if (onLineStateRemoved != null)
            {
                onLineStateRemoved(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The debug line labels the value LineId.
                    log.Debug("PhoneAdaptor.RaiseOnLineStateRemoved. [LineId = " + eventArgs.LineId + "]");
                }
            }
            else
            {
                // This message labels the same LineId value as DirectoryNumber, so the two logs
                // name one value differently.
                string msg =
                    "Cannot publish event for PhoneAdaptor.OnLineStateRemoved, no Handler set up to receive event. " +
                    "[DirectoryNumber = " + eventArgs.LineId + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnLineStateRemoved");
        }

        /// <summary>
        /// Backing delegate for OnDoNotDisturbFeatureStateUpdated; its short name does not match
        /// the public event name.
        /// </summary>
        private EventHandler<DoNotDisturbStateUpdatedEventArgs> onDnd;

        /// <summary>
        /// This event is fired once the DO NOT DISTURB is updated feature state.
        /// </summary>
        public event EventHandler<DoNotDisturbStateUpdatedEventArgs> OnDoNotDisturbFeatureStateUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onDnd += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onDnd -= value; }
        }

        /// <summary>
        /// This function fires the OnDoNotDisturbFeatureStateUpdated event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnDoNotDisturbFeatureStateUpdated(DoNotDisturbStateUpdatedEventArgs eventArgs)
        {
            // Dispatches do-not-disturb changes to every handler synchronously; both the debug and
            // warning texts show who initiated the change and the resulting state.
            log.Info("Entering PhoneAdaptor.RaiseOnDoNotDisturbFeatureStateUpdated");

            if (onDnd != null)
            {
                onDnd(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Initiator and state are concatenated, so their ToString forms appear, for
                    // example "[Initiator = X/State = Y]".
                    log.Debug("PhoneAdaptor.RaiseOnDoNotDisturbFeatureStateUpdated. [Initiator = " +
                        eventArgs.DndFeatureInformation.initiator + "/State = " +
                        eventArgs.DndFeatureInformation.state + "]");
                }
            }
            else
            {
                // Same initiator and state as the debug line, with no handler attached.
                string msg = 
                    "Cannot publish event for PhoneAdaptor.OnDoNotDisturbFeatureStateUpdated, " +
                    "no Handler set up to receive event. " +
                    "[Initiator = " + eventArgs.DndFeatureInformation.initiator + "/State = " +
                    eventArgs.DndFeatureInformation.state + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnDoNotDisturbFeatureStateUpdated");
        }

        /// <summary>
        /// Backing delegate for OnDefaultLineUpdated.
        /// </summary>
        private EventHandler<PhoneDefaultLineUpdatedEventArgs> onDefaultLineUpdated;

        /// <summary>
        /// This event is fired once the Phone default line is updated.
        /// </summary>
        public event EventHandler<PhoneDefaultLineUpdatedEventArgs> OnDefaultLineUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onDefaultLineUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onDefaultLineUpdated -= value; }
        }

        /// <summary>
        /// This function fires the OnPhoneDefaultLineUpdated event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnDefaultLineUpdated(PhoneDefaultLineUpdatedEventArgs eventArgs)
        {
            // Dispatches a change of default line to every handler synchronously.
            log.Info("Entering PhoneAdaptor.RaiseOnDefaultLineUpdated");

            if (onDefaultLineUpdated != null)
            {
                onDefaultLineUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The debug line labels the value LineId.
                    log.Debug("PhoneAdaptor.RaiseOnDefaultLineUpdated. [LineId = " + eventArgs.LineId + "]");
                }
            }
            else
            {
                // As in RaiseOnLineStateRemoved, the line id is labelled DirectoryNumber here.
                string msg =
                    "Cannot publish event for PhoneAdaptor.OnDefaultLineUpdated, no Handler set up to receive event. " +
                    "[DirectoryNumber = " + eventArgs.LineId + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnDefaultLineUpdated");
        }

        /// <summary>
        /// Backing delegate for OnPhoneReset.
        /// </summary>
        private EventHandler<PhoneResetEventArgs> onPhoneReset;

        /// <summary>
        /// This event is fired once the Phone is reset.
        /// </summary>
        public event EventHandler<PhoneResetEventArgs> OnPhoneReset
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onPhoneReset += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onPhoneReset -= value; }
        }

        /// <summary>
        /// This function fires the OnPhoneReset event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnPhoneReset(PhoneResetEventArgs eventArgs)
        {
            // Dispatches a phone reset to every handler synchronously, logging the device name
            // from PhoneData together with the reset reason.
            log.Info("Entering PhoneAdaptor.RaiseOnPhoneReset");

            if (onPhoneReset != null)
            {
                onPhoneReset(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Both PhoneData.deviceName and Reason are read here, so both have to be
                    // present in the event arguments.
                    log.Debug("PhoneAdaptor.RaiseOnPhoneReset. [DeviceName = " + eventArgs.PhoneData.deviceName + "/Reason = " + eventArgs.Reason + "]");
                }
            }
            else
            {
                // The reason is labelled ResetReason here and Reason in the debug line.
                string msg =
                    "Cannot publish event for PhoneAdaptor.OnPhoneReset, no Handler set up to receive event. " +
                    "[DeviceName = " + eventArgs.PhoneData.deviceName + "/ResetReason = " + eventArgs.Reason + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnPhoneReset");
        }

        /// <summary>
        /// Backing delegate for OnCallParked.
        /// </summary>
        private EventHandler<CallParkedEventArgs> onCallParked;

        /// <summary>
        /// This event is fired once a call is parked.
        /// </summary>
        public event EventHandler<CallParkedEventArgs> OnCallParked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onCallParked += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onCallParked -= value; }
        }

        /// <summary>
        /// This function fires the OnCallParked event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnCallParked(CallParkedEventArgs eventArgs)
        {
            // Dispatches a parked call to every handler synchronously; the debug and warning texts
            // show the conversation id and the ParkedToNumber value under the label
            // ParkedAtNumber.
            log.Info("Entering PhoneAdaptor.RaiseOnCallParked");

            if (onCallParked != null)
            {
                onCallParked(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Written after the handlers return.
                    log.Debug("PhoneAdaptor.RaiseOnCallParked. [ConversationId = " + eventArgs.ConversationId + "/ParkedAtNumber = " + eventArgs.ParkedToNumber + "]");
                }
            }
            else
            {
                // The message names RaiseOnCallParked rather than the public event OnCallParked.
                string msg = 
                    "Cannot publish event for PhoneAdaptor.RaiseOnCallParked, no Handler set up to receive event. " +
                    "[ConversationId = " + eventArgs.ConversationId + "/ParkedAtNumber = " +
                    eventArgs.ParkedToNumber + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);                
                log.Warn(msg);
            }

            log.Info("Exiting PhoneAdaptor.RaiseOnCallParked");
        }
        #endregion

        #region Events for Listeners
        /// <summary>
        /// Backing delegate for OnCapabilitiesUpdated; the Raise method for it is also called from
        /// Unsubscribe.
        /// </summary>
        private EventHandler<PhoneCapabilitiesUpdatedEventArgs> onCapabilitiesUpdated;

        /// <summary>
        /// Fired when the capabilities of the phone service have changed.
        /// </summary>
        public event EventHandler<PhoneCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onCapabilitiesUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onCapabilitiesUpdated -= value; }
        }

        /// <summary>
        /// Fires the Phone service OnCapabilitiesUpdated event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnPhoneCapabilitiesUpdated(PhoneCapabilitiesUpdatedEventArgs eventArgs)
        {
            // Adds a subscription gate in front of the usual dispatch: while serviceSubscribed is
            // false the event is dropped with only a warning, and nothing is pushed to
            // AdaptorManager. Once subscribed, it behaves like the other Raise methods.
            log.Info("Entering PhoneAdaptor.RaiseOnPhoneCapabilitiesUpdated");

            // Read without a lock; the flag is set by Subscribe and cleared by Unsubscribe.
            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else
            {
                if (onCapabilitiesUpdated != null)
                {
                    onCapabilitiesUpdated(this, eventArgs);

                    if (log.IsDebugEnabled)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("DeviceAdaptor.RaiseOnPhoneCapabilitiesUpdated. ");
                        sb.Append("[Capabilities = (");
                        // Reads the array once; a null Capabilities here would throw from the
                        // Length check, and only when debug logging is on.
                        PhoneCapability[] capabilities = eventArgs.Capabilities;

                        // A comma goes only between items: capabilities A, B, C render as
                        // "(A,B,C)", and the empty array raised by Unsubscribe renders as "()".
                        for (int i = 0; i < capabilities.Length; i++)
                        {
                            if (i != 0)
                                sb.Append(",");
                            sb.Append(capabilities[i].ToString());
                        }
                        sb.Append(")]");
                        log.Debug(sb.ToString());
                    }
                }
                else
                {
                    // No capability data is included in this message.
                    string msg =
                        "Cannot publish event for PhoneAdaptor.OnPhoneCapabilitiesUpdated, no Handler set up to receive event. ";
                    AdaptorManager.Instance.PushMessageToBackBridge(msg);                    
                    log.Warn(msg);
                }
            }
            log.Info("Exiting PhoneAdaptor.RaiseOnPhoneCapabilitiesUpdated");
        }

        /// <summary>
        /// Backing delegate for OnPhoneCallAuthorizationCodeExpected.
        /// </summary>
        private EventHandler<PhoneCallAuthorizationCodeExpectedEventArgs> onPhoneCallAuthorizationCodeExpected;

        /// <summary>
        /// This event fires when a phone call expects an authorization code.
        /// </summary>
        public event EventHandler<PhoneCallAuthorizationCodeExpectedEventArgs> OnPhoneCallAuthorizationCodeExpected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onPhoneCallAuthorizationCodeExpected += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onPhoneCallAuthorizationCodeExpected -= value; }
        }

        /// <summary>
        /// This function fires the onPhoneCallAuthorizationCodeExpected event.
        /// </summary>
        /// <param name="eventArgs">
        /// Contains event parameter data.
        /// </param>
        internal void RaiseOnPhoneCallAuthorizationCodeExpected(PhoneCallAuthorizationCodeExpectedEventArgs eventArgs)
        {
            // Same subscription gate as RaiseOnPhoneCapabilitiesUpdated: before Subscribe succeeds
            // or after Unsubscribe, the event is dropped with a warning and no handler runs.
            log.Info("Entering PhoneAdaptor.RaiseOnPhoneCallAuthorizationCodeExpected");

            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onPhoneCallAuthorizationCodeExpected event.");
            }
            else
            {
                if (onPhoneCallAuthorizationCodeExpected != null)
                {
                    onPhoneCallAuthorizationCodeExpected(this, eventArgs);

                    if (log.IsDebugEnabled)
                    {
                        // Only the conversation id is logged.
                        log.Debug("PhoneAdaptor.RaiseOnPhoneCallAuthorizationCodeExpected. [ConversationId = " + eventArgs.ConversationId + "]");
                    }
                }
                else
                {
                    // The unhandled-case message carries no conversation id.
                    string msg =
                        "Cannot publish event for PhoneAdaptor.OnPhoneCallAuthorizationCodeExpected, no Handler set up to receive event. ";
                    AdaptorManager.Instance.PushMessageToBackBridge(msg);                    
                    log.Warn(msg);
                }
            }
            log.Info("Exiting PhoneAdaptor.RaiseOnPhoneCallAuthorizationCodeExpected");
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Shared tail of every catch block in the public operations. It writes msg and the
        /// exception at error level only when debug logging is enabled, then always throws a
        /// PhoneAdaptorException that keeps the original as inner exception. As it never returns
        /// normally, code after a caller's catch blocks runs only when the remote call succeeded.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            // With debug logging off, nothing is logged here and the failure is reported only
            // through the thrown exception.
            if (log.IsDebugEnabled)
                log.Error(msg, e);

            // The message passed in becomes the exception message, so callers see the same text
            // that would have been logged.
            throw new PhoneAdaptorException(msg, e);
        }
        #endregion
    }
}
