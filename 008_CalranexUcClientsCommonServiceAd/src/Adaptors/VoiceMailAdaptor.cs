/*
 * Wraps a voicemail service behind one process-wide adaptor. Outgoing calls, such as subscribe,
 * initialize, message-player control and volume get/set, go through a WCF client proxy, and
 * incoming notifications arrive through a callback listener and are passed on as .NET events.
 * Start and Stop manage two worker entry points, StartProxyAsync and StartCallbackAsync; each
 * starts its channel and then blocks on an inherited wait handle until Stop sets it, after which
 * Stop aborts the inherited callbackThread and proxyThread. Every outgoing call checks the proxy
 * holder, sends the client id from ContextManager, and turns WCF fault, timeout, communication and
 * disposal errors into VoiceMailAdaptorException through LogAndThrowException. The
 * serviceSubscribed flag ties Subscribe and Unsubscribe to the capability event, which is dropped
 * while the flag is false.
 */
using System;
using System.Text;
using System.Threading;
using System.ServiceModel;
using log4net;

using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{

    /// <summary>
    /// VoiceMail Adaptor.
    /// </summary>
    public class VoiceMailAdaptor : Adaptor
    {
        /// <summary>
        /// Filled by the Instance getter on its first read and kept afterwards. The constructor is
        /// private, so the getter is the only way code outside the class obtains an adaptor.
        /// </summary>
        private static VoiceMailAdaptor instance = null;

        /// <summary>
        /// Listener for incoming voicemail notifications, taken from
        /// VoiceMailCallbackService.Instance rather than created here. Stop calls
        /// StopCallbackService on it, StartCallbackAsync calls StartCallbackService, and
        /// AdaptorStarted reads its IsHostStarted flag.
        /// </summary>
        VoiceMailCallbackService voiceMailCallbackService;
        /// <summary>
        /// Holder of the outgoing client channel. Its Proxy member receives every outgoing service
        /// call in this class, StartProxyAsync and Stop start and stop it, and AdaptorStarted reads
        /// its IsProxyStarted flag.
        /// </summary>
        ProxyService<VoiceMailServiceClient> voiceMailProxyService;


        /// <summary>
        /// Only wires up the two helpers. Nothing is opened or started here; that happens later
        /// through the Start sequence and the two async entry points.
        /// </summary>
        private VoiceMailAdaptor()
        {
            this.voiceMailCallbackService = VoiceMailCallbackService.Instance;
            this.voiceMailProxyService = new ProxyService<VoiceMailServiceClient>();
        }

        /// <summary>
        /// Gets the singleton instance of the VoiceMail adaptor.
        /// </summary>
        public static VoiceMailAdaptor Instance
        {
            get
            {
                // The first read creates the adaptor and later reads return that same object, so
                // every caller shares one proxy holder, one callback reference and one set of
                // event subscribers.
                if (instance == null)
                {
                    instance = new VoiceMailAdaptor();
                }

                return instance;
            }
        }

        /// <summary>
        /// See base class. Used by Common Service Adaptor to start adaptor.
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting VoiceMail Adaptor.");

            // Only an AdaptorException from base.Start is handled here. Any other exception type
            // propagates to the caller directly, without the Stop cleanup below.
            try
            {
                base.Start();
            }
            catch (AdaptorException e)
            {
                // Stop runs before the rethrow so that a half-started proxy or listener is torn
                // down and any worker parked on a start event is released. If Stop itself throws,
                // its exception leaves this catch block in place of the original one.
                Stop();
                log.Error("AdaptorException Occured when bringing up VoiceMail Service. InnerException = " + e.InnerException.GetType());
                throw e;
            }

            log.Info("VoiceMail Adaptor started.");
        }

        /// <summary>
        /// Stops this Adaptor.
        /// </summary>
        internal override void Stop()
        {
            log.Info("Stopping VoiceMail Adaptor");
            // Keeps a proxy-stop failure until the end of the method so that the callback listener
            // and both threads are still shut down. It is thrown only after both thread-abort
            // steps have completed without throwing.
            VoiceMailAdaptorException proxyStopException = null;

            try
            {
                /* Stop the Proxy*/
                try
                {
                    // The proxy is stopped first. Faulted-channel and timeout failures are
                    // recorded rather than thrown so the remaining shutdown steps still run; any
                    // other exception type leaves Stop at once, after the finally below has set
                    // the event.
                    this.voiceMailProxyService.StopProxyService();
                }
                catch (CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the VoiceMail Proxy.");
                    proxyStopException = new VoiceMailAdaptorException("Could Not Stop the VoiceMail Proxy.", e);
                }
                catch (TimeoutException e)
                {
                    log.Error("TimeoutException - Could Not Stop the VoiceMail Proxy.");
                    proxyStopException = new VoiceMailAdaptorException("Could Not Stop the VoiceMail Proxy.", e);
                }
            }
            finally
            {
                // StartProxyAsync waits on proxyStartedEvent after starting the proxy. Setting it
                // in a finally block releases that waiting thread even when stopping the proxy
                // failed; without this step the worker would stay blocked.
                this.proxyStartedEvent.Set();
            }

            try
            {
                /* Stop the Callback. */
                try
                {
                    // Stopped after the proxy. Unlike the proxy case, a failure here is wrapped
                    // and thrown at once, so the thread aborts below are skipped and any proxy
                    // failure stored above is not the exception the caller sees.
                    voiceMailCallbackService.StopCallbackService();
                }
                catch (CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the VoiceMail Callback Listener.");
                    throw new VoiceMailAdaptorException("Could Not Stop the VoiceMail Callback Listener.", e);
                }
                catch (TimeoutException e)
                {
                    log.Error("TimeoutException - Could Not Stop the VoiceMail Callback Listener.");
                    throw new VoiceMailAdaptorException("Could Not Stop the VoiceMail Callback Listener.", e);
                }
            }
            finally
            {
                // Releases StartCallbackAsync from its WaitOne on callbackStartedEvent, both after
                // a clean stop and while one of the catch blocks above is throwing.
                this.callbackStartedEvent.Set();
            }

            /* we need to abort the thread used to host the callback */
            try
            {
                // A null thread is only logged as a warning, and Stop continues to the proxy
                // thread.
                if (this.callbackThread != null)
                {
                    // Abort raises a ThreadAbortException on the target thread, not on the thread
                    // running Stop. A SecurityException or ThreadStateException from the call is
                    // wrapped and thrown, which skips the proxy-thread step and the stored proxy
                    // failure.
                    this.callbackThread.Abort();
                }
                else
                {
                    log.Warn("The VoiceMail Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new VoiceMailAdaptorException("Could not abort thread used to host VoiceMail Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new VoiceMailAdaptorException("Could not abort thread used to host VoiceMail Callback Listener.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Reached only if a ThreadAbortException is raised on the thread that is running
                // Stop. It waits for the callback thread to end and clears the field; since
                // Thread.ResetAbort is not called, the runtime raises the abort again when this
                // block ends.
                this.callbackThread.Join();
                this.callbackThread = null;
            }

            /* we need to abort the thread used to host the proxy */
            try
            {
                // Handled like the callback thread: a null thread is only logged, and a failure to
                // abort is wrapped and thrown, which also means the stored proxy-stop exception is
                // not reported.
                if (this.proxyThread != null)
                {
                    this.proxyThread.Abort();
                }
                else
                {
                    log.Warn("The VoiceMail Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new VoiceMailAdaptorException("Could not abort thread used to host VoiceMail Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new VoiceMailAdaptorException("Could not abort thread used to host VoiceMail Proxy.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // The same join-and-clear step as for the callback thread, here waiting for
                // proxyThread and then setting the field to null.
                this.proxyThread.Join();
                this.proxyThread = null;
            }

            // Reported last, once both threads have been dealt with. When it is thrown, the
            // closing info log is not written, so that log line marks a shutdown with no failure
            // in any step.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("VoiceMail Adaptor stopped.");
        }

        /// <summary>
        /// Starts the callback used to wire VoiceMail events to the adaptor.
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            // The state argument is never read; the object parameter matches the shape used by
            // thread-pool and parameterized thread-start callbacks.
            log.Info("Starting VoiceMail Callback Listener");

            try
            {
                // Starts the listener on whichever thread calls this method.
                this.voiceMailCallbackService.StartCallbackService();

                log.Info("VoiceMail Callback Listener started.");

                // Blocks this thread until Stop sets callbackStartedEvent, so the method returns
                // only during shutdown. The info log above therefore comes before the wait, not at
                // the end of the method.
                this.callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                // Each listed start failure is logged with its message and swallowed: the method
                // returns normally and nothing propagates to whatever invoked this entry point.
                // Exception types not listed here still propagate.
                log.Error("ArgumentNullException - VoiceMail Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - VoiceMail Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - VoiceMail Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - VoiceMail Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Starts the proxy used to call APIs on VoiceMail.
        /// </summary>
        internal override void StartProxyAsync(object state)
        {
            // Counterpart of StartCallbackAsync for the outgoing channel. It uses the same unread
            // state argument and the same wait-until-Stop pattern, but start failures are rethrown
            // rather than swallowed.
            log.Info("Starting VoiceMail Proxy");

            try
            {
                this.voiceMailProxyService.StartProxyService();

                log.Info("VoiceMail Proxy Started.");

                // Parks the calling thread until Stop sets proxyStartedEvent; the info log above
                // is written before the wait.
                this.proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                log.Error("ArguementException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                // Each listed type is logged with its message and rethrown as
                // VoiceMailAdaptorException with the original as the inner exception. Types not
                // listed, for example TimeoutException or CommunicationObjectFaultedException,
                // propagate unwrapped.
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                log.Error("TargetInvocationException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
            catch (System.MethodAccessException e)
            {
                // MethodAccessException derives from MemberAccessException, so this clause has to
                // come before the next one; in the reverse order the compiler rejects the later
                // clause as unreachable.
                log.Error("MethodAccessException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
            catch (System.MemberAccessException e)
            {
                log.Error("MemberAccessException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Error("COMException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                log.Error("TypeLoadException - VoiceMail Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VoiceMailAdaptorException("VoiceMail Proxy could not be started", e);
            }
        }

        internal override bool AdaptorStarted
        {
            get
            {
                // Recomputed on every read from the live state of both helpers and stored in the
                // inherited adaptorStarted field before the base getter runs. The single &
                // evaluates both properties even when the first is false. Example: listener host
                // started true and proxy started false gives false.
                adaptorStarted = this.voiceMailCallbackService.IsHostStarted & this.voiceMailProxyService.IsProxyStarted;
                return base.AdaptorStarted;
            }
        }

        /// <summary>
        /// Subscibe to the VoiceMail Service for VoiceMail event updates.
        /// </summary>
        public override void Subscribe()
        {
            log.Info("Entering VoiceMailAdaptor.Subscribe");

            // The holder is assigned in the constructor. This check turns a null holder into a
            // VoiceMailAdaptorException with a NullReferenceException as the inner exception
            // instead of a raw dereference. Only the holder is tested, not its Proxy member; every
            // outgoing call below repeats the same check.
            if (null == voiceMailProxyService)
            {
                string msg = "VoiceMailAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The client id from ContextManager is the only argument sent. It is read again in
                // each catch block, through PrintoutHelper.PrintSecuredClientId, to build the
                // error message.
                this.voiceMailProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                // Set only after subscribe has returned. Every caught failure goes through
                // LogAndThrowException, which throws before this line is reached, so the flag
                // keeps its previous value. RaiseOnVoiceMailCapabilitiesUpdated reads this flag.
                serviceSubscribed = true;
            }
            catch (FaultException e)
            {
                // FaultException derives from CommunicationException, so it has to be caught
                // first; swapping the two clauses would not compile. TimeoutException is not a
                // CommunicationException and needs its own clause.
                string s = "VoiceMailAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                // LogAndThrowException always throws, so control never comes back here. The exit
                // log at the end of the method is written only after a successful call.
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                string s = "VoiceMailAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                string s = "VoiceMailAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                // Covers a call made on a client channel that has already been closed or disposed.
                string s = "VoiceMailAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.Subscribe");
        }

        /// <summary>
        /// Unsubscribe from VoiceMail Service event updates.
        /// </summary>
        public override void Unsubscribe()
        {
            log.Info("Entering VoiceMailAdaptor.Unsubscribe");

            if (voiceMailProxyService == null)
            {
                string msg = "VoiceMailAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                this.voiceMailProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);
                log.Info("Resetting the Voicemail Service Capabilities");
                // The empty capability array is raised while serviceSubscribed is still true.
                // RaiseOnVoiceMailCapabilitiesUpdated drops events once the flag is false, so
                // swapping this line with the next would mean listeners never see the reset to no
                // capabilities.
                RaiseOnVoiceMailCapabilitiesUpdated(new VoiceMailCapabilitiesUpdatedEventArgs(new VoiceMailCapability[0]));
                // Cleared only after unsubscribe has returned and the reset event has been raised.
                // An exception at either of those steps leaves the flag true.
                serviceSubscribed = false;
            }
            catch (FaultException e)
            {
                string s = "VoiceMailAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                string s = "VoiceMailAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                string s = "VoiceMailAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                string s = "VoiceMailAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.Unsubscribe");
        }

        /// <summary>
        /// Initialize the VoiceMail Service to start sending callback notifications for VoiceMail events.
        /// </summary>
        public void Initialize()
        {
            log.Info("Entering VoiceMailAdaptor.Initialize");

            if (voiceMailProxyService == null)
            {
                string msg = "VoiceMailAdaptor.Initialize - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Only the client id is sent and nothing is returned. Unlike Subscribe, this call
                // does not change serviceSubscribed, so it has no effect on which capability
                // events are passed on.
                this.voiceMailProxyService.Proxy.initialize(ContextManager.Instance.ClientId);
            }
            catch (FaultException e)
            {
                string s = "VoiceMailAdaptor.Initialize - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                string s = "VoiceMailAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                string s = "VoiceMailAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                string s = "VoiceMailAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.Initialize");
        }

        /// <summary>
        /// Plays the message in the Message Player in specific time index.
        /// </summary>
        /// <param name="sessionId">The id that is associated with an launched MessagePlayer.</param>
        /// <param name="timeIndex">time index in seconds</param>
        public void PlayMessagePlayer(string sessionId, long timeIndex)
        {
            log.Info("Entering VoiceMailAdaptor.PlayMessagePlayer");

            if (voiceMailProxyService == null)
            {
                // Both the time index and the session id are added to this message and to every
                // catch-block message, so a failed call can be matched to its player session in
                // the log.
                String msg = "VoiceMailAdaptor.PlayMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) 
                             + "/TimeIndex = " + timeIndex + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The arguments are passed through unchanged. timeIndex is not range-checked in
                // the adaptor, so a negative or oversized value reaches the service as it is.
                this.voiceMailProxyService.Proxy.playMessagePlayer(ContextManager.Instance.ClientId, sessionId, timeIndex);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.PlayMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                           + "/TimeIndex = " + timeIndex + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.PlayMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                           + "/TimeIndex = " + timeIndex + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.PlayMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                           + "/TimeIndex = " + timeIndex + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.PlayMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                         + "/TimeIndex = " + timeIndex + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.PlayMessagePlayer");
        }

        /// <summary>
        /// Pauses the playing message in the supplied the Message Player.
        /// </summary>
        /// <param name="sessionId">The id that is associated with an launched MessagePlayer.</param>
        public void PauseMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.PauseMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.PauseMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Forwards only the client id and session id. The adaptor keeps no player state of
                // its own, so whether the session exists or is playing is decided by the service.
                this.voiceMailProxyService.Proxy.pauseMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.PauseMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.PauseMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.PauseMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.PauseMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.PauseMessagePlayer");
        }

        /// <summary>
        /// Stops the playing message in the supplied the Message Player.
        /// </summary>
        /// <param name="sessionId">The id that is associated with an launched MessagePlayer.</param>
        public void StopMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.StopMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.StopMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Same pattern as pause: the call is forwarded with the client id and session id,
                // and no local state is updated before or after it.
                this.voiceMailProxyService.Proxy.stopMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.StopMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.StopMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.StopMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.StopMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.StopMessagePlayer");
        }

        /// <summary>
        /// Closes the supplied the Message Player.
        /// </summary>
        /// <param name="sessionId">The id that is associated with an launched MessagePlayer.</param>
        public void CloseMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.CloseMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.CloseMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Forwarded like the other player calls. The adaptor does not forget or invalidate
                // the session id afterwards, so later calls with this id are still sent to the
                // service.
                this.voiceMailProxyService.Proxy.closeMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.CloseMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.CloseMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.CloseMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.CloseMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.CloseMessagePlayer");
        }

        /// <summary>
        /// Open message player for voicemail message review.
        /// </summary>
        /// <param name="messageId">The message ID of the mesage</param>
        /// <returns>The session Id of message player</returns>
        public string OpenMessagePlayerForReview(string messageId)
        {
            log.Info("Entering VoiceMailAdaptor.OpenMessagePlayerForReview");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.OpenMessagePlayerForReview - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MessageId = " + messageId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            // Starts as null only to satisfy definite assignment. Every catch block ends in
            // LogAndThrowException, which always throws, so a failed call never returns this null;
            // the value returned is exactly what the service sent back.
            String sessionId = null;
            try
            {
                // The result is the same kind of id that the other player methods take as their
                // sessionId argument.
                sessionId = this.voiceMailProxyService.Proxy.openMessagePlayerForReview(ContextManager.Instance.ClientId, messageId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.OpenMessagePlayerForReview - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MessageId = " + messageId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.OpenMessagePlayerForReview - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MessageId = " + messageId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.OpenMessagePlayerForReview - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MessageId = " + messageId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.OpenMessagePlayerForReview - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MessageId = " + messageId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.OpenMessagePlayerForReview");

            return sessionId;
        }

        /// <summary>
        /// Skip backward certain time interval for playing a voicemail message.
        /// </summary>
        /// <param name="sessionId">Message player session id</param>
        public void SkipBackwardPartMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.SkipBackwardPartMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.SkipBackwardPartMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The adaptor forwards only the session id. How far the skip goes is decided on
                // the service side; no amount is passed from here.
                this.voiceMailProxyService.Proxy.skipBackwardPartMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardPartMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardPartMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardPartMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardPartMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.SkipBackwardPartMessagePlayer");
        }

        /// <summary>
        /// Skip backward certain time interval for playing a voicemail message.
        /// </summary>
        /// <param name="sessionId">Message player session id</param>
        public void SkipBackwardTimeMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.SkipBackwardTimeMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.SkipBackwardTimeMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Sends the same two arguments as the part-based skip, differing only in the proxy
                // operation called.
                this.voiceMailProxyService.Proxy.skipBackwardTimeMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardTimeMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardTimeMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardTimeMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.SkipBackwardTimeMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.SkipBackwardTimeMessagePlayer");
        }

        /// <summary>
        /// Skip forward certain time interval for playing a voicemail message.
        /// </summary>
        /// <param name="sessionId">Message player session id</param>
        public void SkipForwardPartMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.SkipForwardPartMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.SkipForwardPartMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Forward counterpart of the backward part skip, with the same arguments and the
                // same error handling.
                this.voiceMailProxyService.Proxy.skipForwardPartMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardPartMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardPartMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardPartMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardPartMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.SkipForwardPartMessagePlayer");
        }

        /// <summary>
        /// Skip forward certain time interval for playing a voicemail message.
        /// </summary>
        /// <param name="sessionId">Message player session id</param>
        public void SkipForwardTimeMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.SkipForwardTimeMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.SkipForwardTimeMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Forward counterpart of the backward time skip, with the same arguments and the
                // same error handling.
                this.voiceMailProxyService.Proxy.skipForwardTimeMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardTimeMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardTimeMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardTimeMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.SkipForwardTimeMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.SkipForwardTimeMessagePlayer");
        }

        /// <summary>
        /// Gets message player overall volume.
        /// </summary>
        /// <returns>Overall volume</returns>
        public int GetVolumeMessagePlayer()
        {
            log.Info("Entering VoiceMailAdaptor.GetVolumeMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.GetVolumeMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            // Starts as 0 for definite assignment only. A failed call always throws through
            // LogAndThrowException, so this 0 is never returned in place of a real reading.
            int volume = 0;
            try
            {
                // Takes no session id: it reads one overall value for this client, whereas
                // GetSessionVolumeMessagePlayer reads the value for a single session.
                volume = this.voiceMailProxyService.Proxy.getVolumeMessagePlayer(ContextManager.Instance.ClientId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.GetVolumeMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.GetVolumeMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.GetVolumeMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.GetVolumeMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.GetVolumeMessagePlayer");

            return volume;
        }

        /// <summary>
        /// Sets message player overall volume.
        /// </summary>
        /// <param name="volume">overall volume</param>
        public void SetVolumeMessagePlayer(int volume)
        {
            log.Info("Entering VoiceMailAdaptor.SetVolumeMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.SetVolumeMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Volume = " + volume + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // No range check happens in the adaptor; the integer is sent to the service as
                // given, together with the client id.
                this.voiceMailProxyService.Proxy.setVolumeMessagePlayer(ContextManager.Instance.ClientId, volume);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.SetVolumeMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.SetVolumeMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.SetVolumeMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.SetVolumeMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.SetVolumeMessagePlayer");
        }

        /// <summary>
        /// Gets message player session volume.
        /// </summary>
        /// <param name="sessionId">Message player session id</param>
        /// <returns>session volume</returns>
        public int GetSessionVolumeMessagePlayer(string sessionId)
        {
            log.Info("Entering VoiceMailAdaptor.GetSessionVolumeMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.GetSessionVolumeMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            // Again 0 only for definite assignment; any caught failure throws before the return
            // below.
            int volume = 0;
            try
            {
                // Reads the volume for the given session; the result is returned unchanged.
                volume = this.voiceMailProxyService.Proxy.getSessionVolumeMessagePlayer(ContextManager.Instance.ClientId, sessionId);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.GetSessionVolumeMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.GetSessionVolumeMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.GetSessionVolumeMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.GetSessionVolumeMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.GetSessionVolumeMessagePlayer");


            return volume;
        }

        /// <summary>
        /// Sets message player session volume.
        /// </summary>
        /// <param name="sessionId">Message player session id</param>
        /// <param name="volume">volume to be set</param>
        public void SetSessionVolumeMessagePlayer(string sessionId, int volume)
        {
            log.Info("Entering VoiceMailAdaptor.SetSessionVolumeMessagePlayer");

            if (voiceMailProxyService == null)
            {
                String msg = "VoiceMailAdaptor.SetSessionVolumeMessagePlayer - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "/Volume = " + volume + "]";
                log.Error(msg);
                throw new VoiceMailAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Sets the volume for one session; the overall volume set through
                // SetVolumeMessagePlayer is a separate value.
                this.voiceMailProxyService.Proxy.setSessionVolumeMessagePlayer(ContextManager.Instance.ClientId, sessionId, volume);
            }
            catch (FaultException e)
            {
                String s = "VoiceMailAdaptor.SetSessionVolumeMessagePlayer - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }
            catch (TimeoutException e)
            {
                String s = "VoiceMailAdaptor.SetSessionVolumeMessagePlayer - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }
            catch (CommunicationException e)
            {
                String s = "VoiceMailAdaptor.SetSessionVolumeMessagePlayer - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }
            catch (ObjectDisposedException e)
            {
                String s = "VoiceMailAdaptor.SetSessionVolumeMessagePlayer - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SessionId = " + sessionId + "/Volume = " + volume + "]";
                LogAndThrowException(s, e);
            }

            log.Info("Exiting VoiceMailAdaptor.SetSessionVolumeMessagePlayer");
        }

        #region VoiceMailAdaptorEvents

        /// <summary>
        /// Delegate for the OnError event.
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// Raises the OnError event, updates listeners that an error has occured.
        /// </summary>
        /// <param name="eventArgs">Arguments for the event.</param>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering VoiceMailAdaptor.RaiseOnError");

            // Handlers run synchronously on the thread that called this method. An exception from
            // a handler propagates to that caller and skips the debug and exit logs.
            if (OnError != null)
            {
                OnError(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VoiceMailAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                // With no subscriber the error is not dropped silently: its code is put into a
                // message that is pushed to AdaptorManager's back bridge and also logged as a
                // warning.
                string msg = "Cannot publish event for VoiceMailAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VoiceMailAdaptor.RaiseOnError");
        }

        /// <summary>
        /// Delegate for the OnCapabilitiesUpdated event.
        /// </summary>
        public event EventHandler<VoiceMailCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        /// <summary>
        /// Raises the OnCapabilitiesUpdated event.  Updates listeners that the capabilities of the VoiceMail
        /// component have changed.
        /// </summary>
        /// <param name="eventArgs">Arguments for the event.</param>
        internal void RaiseOnVoiceMailCapabilitiesUpdated(VoiceMailCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering VoiceMailAdaptor.RaiseOnVoiceMailCapabilitiesUpdated");

            // Capability updates are dropped while serviceSubscribed is false. Unlike the
            // no-handler case below, a dropped update is only logged and is not pushed to the back
            // bridge.
            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else if (OnCapabilitiesUpdated != null)
            {
                // Subscribers are called before the debug text is built, so the cost of building
                // the text is paid only after delivery and only when debug logging is enabled.
                OnCapabilitiesUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder capStr = new StringBuilder();
                    // Builds a comma-joined list for the debug line. For two capabilities A and B,
                    // the builder holds "A,B," and the trailing comma is then removed to leave
                    // "A,B".
                    foreach (VoiceMailCapability cap in eventArgs.Capabilities)
                    {
                        capStr.Append(cap.ToString() + ",");
                    }
                    // An empty capability array, like the one Unsubscribe raises, leaves the
                    // builder empty. The removal is skipped because Remove with a start index of
                    // minus one would throw, and the log shows "()".
                    if (capStr.Length > 0)
                    {
                        capStr.Remove(capStr.Length - 1, 1);
                    }
                    log.Debug("VoiceMailAdaptor.RaiseOnVoiceMailCapabilitiesUpdated. [Capabilities = (" + capStr.ToString() + ")]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VoiceMailAdaptor.OnCapabilitiesUpdated, no Handler set up to receive event.";

                // Pushed to the back bridge only when the adaptor is subscribed but has no handler
                // attached.
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VoiceMailAdaptor.RaiseOnVoiceMailCapabilitiesUpdated");
        }

        /// <summary>
        /// Delegate for the OnMessagePlayerEvent event.
        /// </summary>
        public event EventHandler<VoiceMailMessagePlayerEventArgs> OnMessagePlayerEvent;

        /// <summary>
        /// Raises the OnMessagePlayerEvent event, updates listeners that message player event happended.
        /// </summary>
        /// <param name="eventArgs">Arguments for the event.</param>
        internal void RaiseOnMessagePlayerEvent(VoiceMailMessagePlayerEventArgs eventArgs)
        {
            log.Info("Entering VoiceMailAdaptor.RaiseOnMessagePlayerEvent");

            // There is no subscription check here: player events are passed on whether or not
            // serviceSubscribed is set, unlike capability updates.
            if (OnMessagePlayerEvent != null)
            {
                OnMessagePlayerEvent(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder capStr = new StringBuilder();
                    foreach (MessagePlayerCapability cap in eventArgs.Capabilities)
                    {
                        // The event carries MessagePlayerCapability values. Each one is cast to
                        // VoiceMailCapability before its text is added to the debug line.
                        VoiceMailCapability voiceMailCapability = (VoiceMailCapability)cap;
                        capStr.Append(voiceMailCapability.ToString() + ",");
                    }
                    if (capStr.Length > 0)
                    {
                        capStr.Remove(capStr.Length - 1, 1);
                    }
                    // eventArgs.Session is read only inside this debug branch, to add the session
                    // id next to the capability list.
                    log.Debug("VoiceMailAdaptor.RaiseOnMessagePlayerEvent. [SessionId = " + eventArgs.Session.sessionId + "/Capabilities = (" + capStr.ToString() + ")]");
                }
            }
            else
            {
                var msg = "Cannot publish event for VoiceMailAdaptor.OnMessagePlayerEvent, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VoiceMailAdaptor.RaiseOnMessagePlayerEvent");
        }

        /// <summary>
        /// Delegate for the OnVoiceMailSnapshot event.
        /// </summary>
        public event EventHandler<VoiceMailSnapshotEventArgs> OnVoiceMailSnapshot;

        /// <summary>
        /// Raises the OnVoiceMailSnapshot event, updates listeners that voicemail snapshot has changed.
        /// </summary>
        /// <param name="eventArgs">Arguments for the event.</param>
        internal void RaiseOnVoiceMailSnapshot(VoiceMailSnapshotEventArgs eventArgs)
        {
            log.Info("Entering VoiceMailAdaptor.RaiseOnVoiceMailSnapshot");

            // Snapshots are passed on without a subscription check, in the same way as player
            // events.
            if (OnVoiceMailSnapshot != null)
            {
                OnVoiceMailSnapshot(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Each count is written as name-dash-value, with semicolons between the counts
                    // and none after the last. The text is built directly in that form, so no
                    // trimming step is needed.
                    StringBuilder msgCountStr = new StringBuilder();
                    msgCountStr.Append("voiceMailTotal-" + eventArgs.MessageCounts.voiceMailTotal + ";");
                    msgCountStr.Append("unreadVoiceMailCount-" + eventArgs.MessageCounts.unreadVoiceMailCount + ";");
                    msgCountStr.Append("deletedUnreadVoiceMailCount-" + eventArgs.MessageCounts.deletedUnreadVoiceMailCount + ";");
                    msgCountStr.Append("deletedVoiceMailCount-" + eventArgs.MessageCounts.deletedVoiceMailCount);

                    StringBuilder capStr = new StringBuilder();
                    // Joined and trimmed in the same way as in the capability-update event; an
                    // empty list logs as "()".
                    foreach (VoiceMailCapability cap in eventArgs.Capabilities)
                    {
                        capStr.Append(cap.ToString() + ",");
                    }
                    if (capStr.Length > 0)
                    {
                        capStr.Remove(capStr.Length - 1, 1);
                    }
                    log.Debug("VoiceMailAdaptor.RaiseOnVoiceMailSnapshot. [MessageCounts = (" + msgCountStr.ToString() + ")/Capabilities = (" + capStr.ToString() + ")]");
                }
            }
            else
            {
                var msg = "Cannot publish event for VoiceMailAdaptor.OnVoiceMailSnapshot, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VoiceMailAdaptor.RaiseOnVoiceMailSnapshot");
        }

        /// <summary>
        /// Delegate for the OnMessagePlayerVolumeUpdated event.
        /// </summary>
        public event EventHandler<VoiceMailMessagePlayerVolumeUpdatedEventArgs> OnMessagePlayerVolumeUpdated;

        /// <summary>
        /// Raises the OnMessagePlayerVolumeUpdated event, updates listeners that message player volume has changed.
        /// </summary>
        /// <param name="eventArgs">Arguments for the event.</param>
        internal void RaiseOnMessagePlayerVolumeUpdated(VoiceMailMessagePlayerVolumeUpdatedEventArgs eventArgs)
        {
            log.Info("Entering VoiceMailAdaptor.RaiseOnMessagePlayerVolumeUpdated");

            // Volume updates are passed on without a subscription check, and handlers run
            // synchronously on the calling thread.
            if (OnMessagePlayerVolumeUpdated != null)
            {
                OnMessagePlayerVolumeUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The session id and the new volume are logged only after every handler has
                    // returned.
                    log.Debug("VoiceMailAdaptor.RaiseOnMessagePlayerVolumeUpdated. [SessionId = " + eventArgs.SessionId + "/Volume = " + eventArgs.Volume + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VoiceMailAdaptor.OnMessagePlayerVolumeUpdated, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VoiceMailAdaptor.RaiseOnMessagePlayerVolumeUpdated");
        }
        #endregion VoiceMailAdaptorEvents


        /// <summary>
        /// Utility method to log an exception before throwing.
        /// </summary>
        /// <param name="msg">Message to log.</param>
        /// <param name="e">Exception to throw.</param>
        private void LogAndThrowException(string msg, Exception e)
        {
            // The message and the exception are logged only when debug logging is enabled, and
            // they are then logged at error level. At other levels nothing is logged here, but the
            // exception is thrown in every case.
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }

            // The original exception is kept as the inner exception. Because the return type is
            // void, the compiler cannot tell that this method never returns, which is why the
            // value-returning callers above start their result variables with a placeholder.
            throw new VoiceMailAdaptorException(msg, e);
        }
    }
}
