/*
 * Wraps a remote audio service, reached through a System.ServiceModel client, in one shared
 * adaptor object. Bring-up goes through the base class and two thread bodies: one starts the
 * callback listener, the other the proxy, and each then blocks on an inherited wait event until
 * Stop sets it, stops both and aborts their threads. Each public command checks the proxy service,
 * sends the request with ContextManager's client id, and turns expected communication failures
 * into AudioAdaptorException through one helper. Incoming notifications are republished as .NET
 * events; capability updates pass only while Subscribe has set, and Unsubscribe not yet cleared,
 * serviceSubscribed.
 */
using System;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using AudioDevice = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    /// <summary>
    /// The log, the two start-wait events, the two hosting thread references and the adaptorStarted
    /// and serviceSubscribed flags used below are not declared in this class and so come from
    /// Adaptor. Their initial values, and the code that creates the threads and runs the two thread
    /// bodies, live in the base class, so a change to how startup is scheduled has to be made there
    /// rather than here.
    /// </summary>
    public class AudioAdaptor : Adaptor
    {
        /// <summary>
        /// Filled on the first read of Instance and never cleared or replaced in this class. Stop
        /// leaves it in place, so reading Instance after a Stop returns the same, now stopped,
        /// adaptor rather than a fresh one.
        /// </summary>
        private static AudioAdaptor instance;

        /// <summary>
        /// Taken from the shared AudioCallbackService.Instance rather than created here, so any
        /// other holder of that object sees the StartCallbackService and StopCallbackService calls
        /// made by this adaptor. Its IsHostStarted value is one half of AdaptorStarted.
        /// </summary>
        private AudioCallbackService audioCallbackService;
        /// <summary>
        /// Owned by this adaptor and created once in the constructor; no code in this class
        /// reassigns it. Every public service call reaches the remote side through its Proxy
        /// property, and its IsProxyStarted value is the other half of AdaptorStarted.
        /// </summary>
        private ProxyService<AudioServiceClient> audioProxyService;

        /// <summary>
        /// Private so that Instance is the only way to obtain an adaptor. Nothing is started here:
        /// the listener only comes up in StartCallbackAsync and the proxy in StartProxyAsync, and
        /// until then every service call goes to a proxy that has not been started.
        /// </summary>
        private AudioAdaptor() : base()
        {
            audioCallbackService = AudioCallbackService.Instance;
            audioProxyService = new ProxyService<AudioServiceClient>();
        }

        /// <summary>
        /// Creates the adaptor on the first read and returns the stored one afterwards. The null
        /// test and the assignment are not inside a lock, so the one-instance rule holds only if
        /// the first read completes before other threads read this property at the same time.
        /// </summary>
        public static AudioAdaptor Instance
        {
            get
            {
                if (AudioAdaptor.instance == null)
                {
                    AudioAdaptor.instance = new AudioAdaptor();
                }

                return instance;
            }
        }

        /// <summary>
        /// Hands the real bring-up to base.Start. Only an AdaptorException is caught: Stop runs
        /// first so whatever part did come up is torn down and both wait events are released, then
        /// the failure is logged and rethrown. Any other exception type from base.Start leaves this
        /// method without Stop being called.
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting Audio Adaptor.");

            try
            {
                base.Start();
            }
            catch (AdaptorException e)
            {
                // If Stop itself throws, its AudioAdaptorException leaves Start in place of the
                // AdaptorException caught here, and the error log line below is not written.
                Stop();
                // Reads e.InnerException, so the caught AdaptorException is expected to carry an
                // inner exception. Only the inner exception's type name reaches the log; its
                // message and stack are not recorded here.
                log.Error("AdaptorException Occured when bringing up Audio Service. InnerException = " + e.InnerException.GetType());
                throw e;
            }
            // Reached only when base.Start returned normally, so this line marks a successful
            // start.
            log.Info("Audio Adaptor started.");
        }

        /// <summary>
        /// Tears down in a fixed order: proxy, then callback listener, then the listener thread,
        /// then the proxy thread. A failure at any later step throws AudioAdaptorException and skips
        /// the steps after it; a proxy stop failure is thrown once the other steps have run.
        /// </summary>
        internal override void Stop()
        {
            log.Info("Stopping Audio Adaptor");
            // Holds a proxy stop failure until the very end so that the listener and both threads
            // are still handled first. If a later step throws its own exception, that one leaves
            // Stop and this stored failure is lost.
            AudioAdaptorException proxyStopException = null;

            try
            {
                // Only CommunicationObjectFaultedException and TimeoutException are caught around
                // this call; any other exception type leaves Stop at once, after the finally below
                // has set the proxy event.
                audioProxyService.StopProxyService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Audio Proxy.");
                // The failure is wrapped but not thrown yet, so teardown carries on; with a throw
                // here a faulted proxy would leave the listener running and both threads parked.
                proxyStopException = new AudioAdaptorException("Could Not Stop the Audio Proxy.", e);
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException - Could Not Stop the Audio Proxy.");
                proxyStopException = new AudioAdaptorException("Could Not Stop the Audio Proxy.", te);
            }
            finally
            {
                // Releases the proxy thread that StartProxyAsync parked on proxyStartedEvent. It
                // sits in a finally so the wait ends even when the proxy failed to stop; that
                // thread body then returns on its own, before or regardless of the abort further
                // down.
                proxyStartedEvent.Set();
            }

            try
            {
                // Unlike the proxy step, a failure here is thrown at once, so both thread steps
                // below and the stored proxyStopException are skipped; the finally still sets the
                // callback event first.
                audioCallbackService.StopCallbackService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Audio Callback Listener.");
                throw new AudioAdaptorException("Could Not Stop the Audio Callback Listener.", e);
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException - Could Not Stop the Audio Callback Listener.");
                throw new AudioAdaptorException("Could Not Stop the Audio Callback Listener.", te);
            }
            finally
            {
                // Releases StartCallbackAsync from its WaitOne whatever the outcome of the stop
                // call. Because it is in a finally, it runs before an exception from either catch
                // above leaves Stop.
                callbackStartedEvent.Set();
            }

            //Shutdown thread hosting event handler logic
            try
            {
                // The reference comes from the base class and is null if Stop runs before the
                // thread was assigned, for example when Start fails early and calls Stop. In that
                // case only a warning is logged and the step counts as done.
                if (callbackThread != null)
                {
                    // Aborting another thread does not wait for it to end, so the listener thread
                    // may still be finishing when Stop moves on to the proxy thread; outside the
                    // catch below the field keeps its reference.
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Audio Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                // Raised when the caller lacks permission to abort the thread. Both this and the
                // ThreadStateException case below are wrapped so callers of Stop deal with one
                // exception type, and the proxy thread step is skipped.
                throw new AudioAdaptorException("Could not abort thread used to host Audio Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                // Raised when the thread is in a state that cannot be aborted, such as suspended.
                // The original exception is kept as the inner exception of the wrapper.
                throw new AudioAdaptorException("Could not abort thread used to host Audio Callback Listener.", e);
            }
            catch (ThreadAbortException)
            {
                // This branch is the only place the listener thread field is cleared; after a
                // normal Abort of another thread the field still points at the old thread object.
                callbackThread.Join();
                callbackThread = null;
            }

            try
            {
                // Same pattern as the listener thread, run only if the listener thread step did
                // not throw.
                if (proxyThread != null)
                {
                    // As with the listener thread, Abort returns without waiting, and the proxy
                    // thread may already have returned from StartProxyAsync because
                    // proxyStartedEvent was set earlier in Stop.
                    proxyThread.Abort();
                }
                else
                {
                    log.Warn("The Audio Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                // Wrapped like the listener case; a failure here still leaves a stored proxy stop
                // failure unthrown, since this throw comes first.
                throw new AudioAdaptorException("Could not abort thread used to host Audio Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new AudioAdaptorException("Could not abort thread used to host Audio Proxy.", e);
            }
            catch (ThreadAbortException)
            {
                // The only place the proxy thread field is cleared.
                proxyThread.Join();
                proxyThread = null;
            }

            // The deferred proxy failure surfaces only after every other step succeeded, so a
            // caller that catches it knows the listener and both threads were already handled. The
            // stopped message below is then not logged.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Audio Adaptor stopped.");
        }

        /// <summary>
        /// Thread body that starts the callback listener and then blocks on callbackStartedEvent
        /// until Stop sets it. The state argument is not read. Each listed start failure is
        /// logged and ends the thread.
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            log.Info("Starting Audio Callback Listener");

            try
            {
                // The listener host is started before the wait; if this throws, WaitOne is never
                // reached and the thread ends through one of the catch blocks below.
                audioCallbackService.StartCallbackService();
                log.Info("Audio Callback Listener started.");
                // Parks this thread until Stop sets callbackStartedEvent. When the wait ends the
                // method returns and the thread finishes, so the thread lives exactly as long as
                // the listener is meant to be up.
                callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                // Failures here are only logged and the method returns; nothing records them
                // beyond the log. Callers learn of a failed listener only through AdaptorStarted,
                // which reads the listener's own IsHostStarted.
                log.Error("ArgumentNullException - Audio Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                // Same handling as the case above: logged with the exception message and the
                // thread ends without rethrowing.
                log.Error("InvalidOperationException - Audio Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Audio Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException - Audio Service Callback could not be started. [Message = " + te.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Thread body for the proxy, shaped like StartCallbackAsync: start, log, then block on
        /// proxyStartedEvent until Stop sets it; the state argument is not read. Unlike the
        /// listener body, each listed failure is logged and rethrown wrapped in
        /// AudioAdaptorException, so it leaves this method instead of ending the thread quietly.
        /// </summary>
        internal override void StartProxyAsync(object state)
        {
            log.Info("Starting Audio Proxy");

            try
            {
                audioProxyService.StartProxyService();
                log.Info("Audio Proxy Started.");
                // Keeps the proxy thread alive while the proxy is up; Stop sets proxyStartedEvent
                // in a finally, so this wait ends on every Stop path that reaches that point.
                proxyStartedEvent.WaitOne();
            }
            catch (System.ArgumentException e)
            {
                // The catch clauses are matched in order. ArgumentException also takes its
                // subclasses such as ArgumentNullException. Each derived type must sit before its
                // base, which is why MethodAccessException, a MemberAccessException, comes first;
                // the compiler rejects the reverse order.
                log.Error("ArguementException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                // The same message text is used for every start failure; only the inner exception
                // and the log line tell them apart.
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
            catch (System.NotSupportedException e)
            {
                log.Error("NotSupportedException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                log.Error("TargetInvocationException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
            catch (System.MethodAccessException e)
            {
                log.Error("MethodAccessException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
            catch (System.MemberAccessException e)
            {
                log.Error("MemberAccessException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Error("COMException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
            catch (System.TypeLoadException e)
            {
                log.Error("TypeLoadException - Audio Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new AudioAdaptorException("Audio Proxy could not be started", e);
            }
        }

        internal override bool AdaptorStarted
        {
            get
            {
                // The non-short-circuit & reads both states on every call, even when the first is
                // false. The result, for example true & false = false when only the listener is
                // up, is written to the inherited adaptorStarted field before the base getter
                // runs, so each read refreshes the stored value.
                adaptorStarted = audioCallbackService.IsHostStarted & audioProxyService.IsProxyStarted;
                return base.AdaptorStarted;
            }
        }

        /// <summary>
        /// Registers this client with the remote service, passing the raw ClientId from
        /// ContextManager. Only after the call returns without an exception is serviceSubscribed
        /// set, which lets OnCapabilitiesUpdated reach handlers; on any caught failure the flag
        /// keeps its old value.
        /// </summary>
        public override void Subscribe()
        {
            log.Info("Entering AudioAdaptor.Subscribe");

            // Guard repeated at the start of every service call. It tests only the ProxyService
            // object; a null Proxy inside it is not checked here and would surface from the call
            // below as an uncaught NullReferenceException.
            if (audioProxyService == null)
            {
                // Every ClientId written into a log or exception message in this class goes
                // through PrintSecuredClientId, while the service itself is always sent the
                // unaltered ClientId.
                String error = "AudioAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                // A new NullReferenceException is created only to serve as the inner exception, so
                // callers catching AudioAdaptorException can inspect one uniform shape for all
                // failures.
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                // Set after the remote call, not before, so a failed subscribe never opens the
                // gate for capability events.
                serviceSubscribed = true;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // FaultException derives from CommunicationException and must be caught before it;
                // TimeoutException is not a CommunicationException and needs its own clause. The
                // Subscribe and Unsubscribe messages carry no exception type name; the wrapped
                // inner exception tells the cases apart.
                string msg = "AudioAdaptor.Subscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                // LogAndThrowException always throws, so control never falls out of a catch block
                // into the exit log; that log line therefore marks a successful call.
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.Subscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.Subscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.Subscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                // ObjectDisposedException covers a proxy that has already been closed or disposed,
                // for example after Stop; it is wrapped the same way as the communication
                // failures.
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.Subscribe");
        }

        /// <summary>
        /// Withdraws this client's registration and then tells listeners the adaptor has no
        /// capabilities. Because the remote call comes first, a failed unsubscribe raises no event
        /// and leaves serviceSubscribed true.
        /// </summary>
        public override void Unsubscribe()
        {
            log.Info("Entering AudioAdaptor.Unsubscribe");

            if (audioProxyService == null)
            {
                String error = "AudioAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);
                // reset the capabilities the Service has for Unconnected State
                log.Info("Resetting the Audio Service Capabilities");
                // Raised while serviceSubscribed is still true: RaiseOnAudioCapabilitiesUpdated
                // drops the event when the flag is false, so clearing the flag first would hide
                // the reset from handlers. An empty array, not null, is passed, which the debug
                // loop in the raise method can iterate safely.
                RaiseOnAudioCapabilitiesUpdated(new AudioCapabilitiesUpdatedEventArgs(new AudioCapability[0]));

                // Cleared last, so if the unsubscribe call or a capability handler throws, the
                // adaptor still counts as subscribed. A handler exception of one of the four
                // caught types is wrapped exactly like a service failure.
                serviceSubscribed = false;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // The Unsubscribe message has the same form as Subscribe's apart from the method
                // name.
                string msg = "AudioAdaptor.Unsubscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.Unsubscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.Unsubscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.Unsubscribe - [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.Unsubscribe");
        }

        /// <summary>
        /// Sends the mute request and returns nothing. The adaptor keeps no mute state of its own
        /// and raises no event here, so callers that need the resulting state depend on
        /// OnMuteStateChanged being raised elsewhere.
        /// </summary>
        public void Mute()
        {
            log.Info("Entering AudioAdaptor.Mute");

            if (audioProxyService == null)
            {
                String error = "AudioAdaptor.Mute - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                // The request carries only the client id; there is no per-call or per-device
                // target.
                audioProxyService.Proxy.mute(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // From here on, messages name the exception type in the text, for example
                // "AudioAdaptor.Mute - TimeoutException [ClientID = ...]" with the masked id, and
                // keep the original as the inner exception.
                string msg = "AudioAdaptor.Mute - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.Mute - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.Mute - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.Mute - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.Mute");
        }

        /// <summary>
        /// Counterpart of Mute with the same guard and failure handling. Calling it when not muted
        /// is forwarded unchanged; what the service does with it is decided remotely.
        /// </summary>
        public void Unmute()
        {
            log.Info("Entering AudioAdaptor.Unmute");

            if (audioProxyService == null)
            {
                String error = "AudioAdaptor.Unmute - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }

            try
            {
                // Like Mute, only the client id is sent and nothing is returned or cached.
                audioProxyService.Proxy.unmute(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.Unmute - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.Unmute - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.Unmute - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.Unmute - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.Unmute");
        }

        /// <summary>
        /// Fetches statistics for one conversation by passing ClientId and conversationId unchanged
        /// to the proxy. It returns whatever object the service sends back, which may be null; a
        /// failure never produces the null initial value because every catch in this method throws.
        /// </summary>
        public AudioStatistics GetAudioStatisticsForConversation(string conversationId)
        {
            log.Info("Entering AudioAdaptor.GetAudioStatisticsForConversation");

            if (audioProxyService == null)
            {
                // Unlike the client id, conversationId is written into messages as is. A null id
                // becomes an empty string through string concatenation, giving "/ConversationId =
                // ]" at the end of the text.
                string error = "AudioAdaptor.GetAudioStatisticsForConversation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            AudioStatistics statistics = null;
            try
            {
                // The conversationId is not checked for null or empty before the call; the service
                // decides how to answer an unknown id.
                statistics = audioProxyService.Proxy.getAudioStatisticsForConversation(ContextManager.Instance.ClientId, conversationId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetAudioStatisticsForConversation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetAudioStatisticsForConversation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetAudioStatisticsForConversation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetAudioStatisticsForConversation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationID = " + conversationId + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudaioAdaptor.GetAudioStatisticsForConversation");

            return statistics;
        }

        /// <summary>
        /// Passes the path string to the service without checking here that it is absolute or that
        /// the file exists; any such checking happens on the service side. The full path is written
        /// unmasked into failure messages.
        /// </summary>
        public void PlayAudioFile(string absolutePathToAudioFile)
        {
            log.Info("Entering AudioAdaptor.PlayAudioFile");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.PlayAudioFile - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/AbsolutePathToAudioFile = " + absolutePathToAudioFile + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                // Returns as soon as the service call returns; this method does not wait for
                // playback or report its end.
                audioProxyService.Proxy.playAudioFile(ContextManager.Instance.ClientId, absolutePathToAudioFile);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.PlayAudioFile - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/AbsolutePathToAudioFile = " + absolutePathToAudioFile + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.PlayAudioFile - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/AbsolutePathToAudioFile = " + absolutePathToAudioFile + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.PlayAudioFile - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/AbsolutePathToAudioFile = " + absolutePathToAudioFile + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.PlayAudioFile - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/AbsolutePathToAudioFile = " + absolutePathToAudioFile + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.PlayAudioFile");
        }

        /// <summary>
        /// Returns the single input device the service reports for this client. AudioDevice here is
        /// the service client's type, selected by the using alias at the top of the file, not any
        /// other AudioDevice in the referenced namespaces.
        /// </summary>
        public AudioDevice GetAudioInputDevice()
        {
            log.Info("Entering AudaioAdaptor.GetAudioInputDevice");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetAudioInputDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            // Initial null is returned only if the service itself answers null, since every catch
            // in this method throws.
            AudioDevice device = null;
            try
            {
                device = audioProxyService.Proxy.getAudioInputDevice(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetAudioInputDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetAudioInputDevice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetAudioInputDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetAudioInputDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetAudioInputDevice");
            return device;
        }

        /// <summary>
        /// Returns the service's array as received; an empty or null array is passed through
        /// unchanged, with no copying, sorting or filtering here.
        /// </summary>
        public AudioDevice[] GetAudioInputDevices()
        {
            log.Info("Entering AudioAdaptor.GetAudioInputDevices");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetAudioInputDevices - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            AudioDevice[] devices = null;
            try
            {
                devices = audioProxyService.Proxy.getAudioInputDevices(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetAudioInputDevices - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetAudioInputDevices - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetAudioInputDevices - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetAudioInputDevices - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudiaoAdaptor.GetAudioInputDevices");
            return devices;
        }

        /// <summary>
        /// Output counterpart of GetAudioInputDevice; the returned object comes straight from the
        /// service call.
        /// </summary>
        public AudioDevice GetAudioOutputDevice()
        {
            log.Info("Entering AudioAdaptor.GetAudioOutputDevice");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetAudioOutputDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            AudioDevice device = null;
            try
            {
                device = audioProxyService.Proxy.getAudioOutputDevice(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetAudioOutputDevice");
            return device;
        }

        /// <summary>
        /// Output counterpart of GetAudioInputDevices. The array is handed to the caller as
        /// received, so changes the caller makes to it are not seen by the service.
        /// </summary>
        public AudioDevice[] GetAudioOutputDevices()
        {
            log.Info("Entering AudioAdaptor.Enter");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetAudioOutputDevices - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            AudioDevice[] devices = null;
            try
            {
                devices = audioProxyService.Proxy.getAudioOutputDevices(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevices - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevices - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevices - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetAudioOutputDevices - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }
            log.Info("Exiting AudioAdaptor.GetAudioOutputDevices");
            return devices;
        }

        /// <summary>
        /// volume starts at 0, but because every catch in this method throws, 0 is returned only
        /// when the service itself reports 0.
        /// </summary>
        public int GetCurrentInputVolume()
        {
            log.Info("Entering AudioAdaptor.GetCurrentInputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetCurrentInputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            int volume = 0;
            try
            {
                // No scaling or clamping is applied; the integer is returned exactly as the
                // service sent it.
                volume = audioProxyService.Proxy.getCurrentInputVolume(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetCurrentInputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetCurrentInputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetCurrentInputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetCurrentInputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetCurrentInputvolume");
            return volume;
        }

        /// <summary>
        /// Same shape as GetCurrentInputVolume for the output side; the integer is passed through
        /// without conversion.
        /// </summary>
        public int GetCurrentOutputVolume()
        {
            log.Info("Entering GetCurrentOutputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetCurrentOutputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            int volume = 0;
            try
            {
                volume = audioProxyService.Proxy.getCurrentOutputVolume(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetCurrentOutputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetCurrentOutputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetCurrentOutputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetCurrentOutputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetCurrentOutputVolume");
            return volume;
        }

        /// <summary>
        /// Asks for the default input level, separate from the current one; both are separate
        /// service calls, and this adaptor caches neither.
        /// </summary>
        public int GetDefaultInputVolume()
        {
            log.Info("Entering AudioAdaptor.GetDefaultInputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetDefaultInputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            int volume = 0;
            try
            {
                volume = audioProxyService.Proxy.getDefaultInputVolume(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetDefaultInputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetDefaultInputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetDefaultInputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetDefaultInputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetDefaultInputVolume");
            return volume;
        }

        /// <summary>
        /// Default output level, fetched fresh from the service on every call.
        /// </summary>
        public int GetDefaultOutputVolume()
        {
            log.Info("Entering AudioAdaptor.GetDefaultOutputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetDefaultOutputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            int volume = 0;
            try
            {
                volume = audioProxyService.Proxy.getDefaultOutputVolume(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetDefaultOutputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetDefaultOutputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetDefaultOutputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetDefaultOutputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudaioAdaptor.GetDefaultOutputVolume");
            return volume;
        }

        /// <summary>
        /// Ringer device is queried separately from the input and output devices, through its own
        /// service call.
        /// </summary>
        public AudioDevice GetRingerDevice()
        {
            log.Info("Entering AudaioAdaptor.GetRingerDevice");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetRingerDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            AudioDevice device = null;
            try
            {
                device = audioProxyService.Proxy.getRingerDevice(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetRingerDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetRingerDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetRingerDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetRingerDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exting AudioAdaptor.GetRingerDevice");
            return device;
        }

        /// <summary>
        /// Ringer volume is a separate value from the current and default output volumes; it is
        /// read from the service each time.
        /// </summary>
        public int GetRingerVolume()
        {
            log.Info("Entering AudioAdaptor.GetRingerVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetRingerVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            int volume = 0;
            try
            {
                volume = audioProxyService.Proxy.getRingerVolume(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetRingerVolume - Fault Exception [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetRingerVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetRingerVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetRingerVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetRingerVolume");
            return volume;
        }

        /// <summary>
        /// Selects the input device by name. The name is forwarded as given, so the service decides
        /// what happens on an unknown, empty or null name; the name is also added to every catch
        /// message here.
        /// </summary>
        public void SetAudioInputDevice(String deviceName)
        {
            log.Info("Entering AudioAdaptor.SetAudioInputDevice");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetAudioInputDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                // Returns nothing; whether the change took effect is not reported by this call.
                audioProxyService.Proxy.setAudioInputDevice(ContextManager.Instance.ClientId, deviceName);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetAudioInputDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetAudioInputDevice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetAudioInputDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetAudioInputDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetAuioInputDevice");
        }

        /// <summary>
        /// Output counterpart of SetAudioInputDevice; here the device name is also included in the
        /// null-guard message.
        /// </summary>
        public void SetAudioOutputDevice(String deviceName)
        {
            log.Info("Entering AudioAdaptor.SetAudioOutputDevice");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetAudioOutputDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                // The adaptor does not update any local device record after this call;
                // GetAudioOutputDevice asks the service again.
                audioProxyService.Proxy.setAudioOutputDevice(ContextManager.Instance.ClientId, deviceName);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetAudioOutputDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetAudioOutputDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetAudioOutputDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetAudioOutputDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetAudioOutputDevice");
        }

        /// <summary>
        /// No range check is made here: SetCurrentInputVolume(150) or SetCurrentInputVolume(-5) is
        /// forwarded as 150 or -5, and any limit is left to the service. volumeLevel is added to
        /// every message for this call.
        /// </summary>
        public void SetCurrentInputVolume(int volumeLevel)
        {
            log.Info("Entering AudaioAdaptor.SetCurrentInputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetCurrentInputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setCurrentInputVolume(ContextManager.Instance.ClientId, volumeLevel);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetCurrentInputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetCurrentInputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetCurrentInputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetCurrentInputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetCurrentInputVolume");
        }

        /// <summary>
        /// Output counterpart of SetCurrentInputVolume with the same unchecked forwarding of
        /// volumeLevel.
        /// </summary>
        public void SetCurrentOutputVolume(int volumeLevel)
        {
            log.Info("Entering AudioAdaptor.SetCurrentOutputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetCurrentOutputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setCurrentOutputVolume(ContextManager.Instance.ClientId, volumeLevel);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetCurrentOutputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetCurrentOutputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetCurrentOutputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetCurrentOutputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetCurrentOutputVolume");
        }

        /// <summary>
        /// Sets the default input level, kept apart from the current level on the service side;
        /// this adaptor stores neither value.
        /// </summary>
        public void SetDefaultInputVolume(int volumeLevel)
        {
            log.Info("Entering AudioAdaptor.SetDefaultInputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetDefaultInputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setDefaultInputVolume(ContextManager.Instance.ClientId, volumeLevel);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetDefaultInputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetDefaultInputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetDefaultInputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetDefaultInputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetDefaultInputVolume");
        }

        /// <summary>
        /// Default output counterpart; volumeLevel is passed through as given and written into
        /// every message for the call.
        /// </summary>
        public void SetDefaultOutputVolume(int volumeLevel)
        {
            log.Info("Entering AduioAdaptor.SetDefaultOutputVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetDefaultOutputVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setDefaultOutputVolume(ContextManager.Instance.ClientId, volumeLevel);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetDefaultOutputVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetDefaultOutputVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetDefaultOutputVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetDefaultOutputVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetDefaultOutputVolume");
        }

        /// <summary>
        /// Chooses the ringer device by name, forwarded as given like the input and output device
        /// setters.
        /// </summary>
        public void SetRingerDevice(String deviceName)
        {
            log.Info("Entering AudioAdaptor.SetRingerDevice");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetRingerDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setRingerDevice(ContextManager.Instance.ClientId, deviceName);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetRingerDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetRingerDevice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetRingerDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetRingerDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetRingerDevice");
        }

        /// <summary>
        /// Ringer volume is forwarded unchecked, so range rules live in the service.
        /// </summary>
        public void SetRingerVolume(int volumeLevel)
        {
            log.Info("Entering AudioAdaptor.SetRingerVolume");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetRingerVolume - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setRingerVolume(ContextManager.Instance.ClientId, volumeLevel);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetRingerVolume - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetRingerVolume - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetRingerVolume - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetRingerVolume - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VolumeLevel = " + volumeLevel + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetRingerVolume");
        }

        /// <summary>
        /// Forwards all four echo cancellation settings in a single call. Messages record only the
        /// client id and enable, so the ecMode, aesMode and aesAttentuation values are not visible
        /// in logs when the call fails.
        /// </summary>
        public void SetEchoCancellationParameters(bool enable, EchoCancellationECModes ecMode, EchoCancellationAESModes aesMode, int aesAttentuation)
        {
            log.Info("Entering AudioAdaptor.SetEchoCancellationParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetEchoCancellationParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                // The settings are sent together rather than one by one, so the service sees them
                // as one change.
                audioProxyService.Proxy.setEchoCancellationParameters(ContextManager.Instance.ClientId, enable, ecMode, aesMode, aesAttentuation);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetEchoCancellationParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetEchoCancellationParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetEchoCancellationParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetEchoCancellationParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetEchoCancellationParameters");
        }

        /// <summary>
        /// Reads the echo cancellation settings back as one container object from the service; the
        /// container is returned as received and may be null if the service sends null.
        /// </summary>
        public EchoCancellationParmContainer GetEchoCancellationParameters()
        {
            log.Info("Entering AudioAdaptor.GetEchoCancellationParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetEchoCancellationParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            EchoCancellationParmContainer container = null;
            try
            {
                container = audioProxyService.Proxy.getEchoCancellationParameters(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetEchoCancellationParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetEchoCancellationParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetEchoCancellationParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetEchoCancellationParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetEchoCancellationParameters");
            return container;
        }

        /// <summary>
        /// Sends the gain control switch and mode together; only enable appears in failure
        /// messages.
        /// </summary>
        public void SetAutomaticGainControlParameters(bool enable, AutomaticGainControlModes mode)
        {
            log.Info("Entering AudioAdaptor.SetAutomaticGainControlParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetAutomaticGainControlParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setAutomaticGainControlParameters(ContextManager.Instance.ClientId, enable, mode);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetAutomaticGainControlParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetAutomaticGainControlParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetAutomaticGainControlParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetAutomaticGainControlParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetAutomaticGainControlParameters");
        }

        /// <summary>
        /// Gain control settings read back as one container, returned unchanged.
        /// </summary>
        public AutomaticGainControlParmContainer GetAutomaticGainControlParameters()
        {
            log.Info("Entering AudioAdaptor.GetAutomaticGainControlParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetAutomaticGainControlParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            AutomaticGainControlParmContainer container = null;
            try
            {
                container = audioProxyService.Proxy.getAutomaticGainControlParameters(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetAutomaticGainControlParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetAutomaticGainControlParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetAutomaticGainControlParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetAutomaticGainControlParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetAutomaticGainControlParameters");
            return container;
        }

        /// <summary>
        /// Noise suppression switch and mode are sent in one call; the mode is not logged.
        /// </summary>
        public void SetNoiseSuppressionParameters(bool enable, NoiseSuppressionModes mode)
        {
            log.Info("Entering AudioAdaptor.SetNoiseSuppressionParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetNoiseSuppressionParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setNoiseSuppressionParameters(ContextManager.Instance.ClientId, enable, mode);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetNoiseSuppressionParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetNoiseSuppressionParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetNoiseSuppressionParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetNoiseSuppressionParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetNoiseSuppressionParameters");
        }

        /// <summary>
        /// Reads noise suppression settings back; as with the other getters, every catch here
        /// throws, so the null initial value is not returned on failure.
        /// </summary>
        public NoiseSuppressionParmContainer GetNoiseSuppressionParameters()
        {
            log.Info("Entering AudioAdaptor.GetNoiseSuppressionParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetNoiseSuppressionParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            NoiseSuppressionParmContainer container = null;
            try
            {
                container = audioProxyService.Proxy.getNoiseSuppressionParameters(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetNoiseSuppressionParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetNoiseSuppressionParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetNoiseSuppressionParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetNoiseSuppressionParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetNoiseSuppressionParameters");
            return container;
        }

        /// <summary>
        /// Voice activity detection switch and mode sent together; failure messages carry enable
        /// but not the mode.
        /// </summary>
        public void SetVoiceActivityDetectionParameters(bool enable, VoiceActivityDetectionModes mode)
        {
            log.Info("Entering AudioAdaptor.SetVoiceActivityDetectionParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetVoiceActivityDetectionParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setVoiceActivityDetectionParameters(ContextManager.Instance.ClientId, enable, mode);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetVoiceActivityDetectionParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetVoiceActivityDetectionParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetVoiceActivityDetectionParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetVoiceActivityDetectionParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetVoiceActivityDetectionParameters");
        }

        /// <summary>
        /// Voice activity detection settings read back from the service as one container.
        /// </summary>
        public VoiceActivityDetectionParmContainer GetVoiceActivityDetectionParameters()
        {
            log.Info("Entering AudioAdaptor.GetVoiceActivityDetectionParameters");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.GetVoiceActivityDetectionParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            VoiceActivityDetectionParmContainer container = null;
            try
            {
                container = audioProxyService.Proxy.getVoiceActivityDetectionParameters(ContextManager.Instance.ClientId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.GetVoiceActivityDetectionParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.GetVoiceActivityDetectionParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.GetVoiceActivityDetectionParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.GetVoiceActivityDetectionParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.GetVoiceActivityDetectionParameters");
            return container;
        }

        /// <summary>
        /// Sends the input roll-off value unchecked; rollOff is written into every message for this
        /// call.
        /// </summary>
        public void SetInputLowFreqRolloff(int rollOff)
        {
            log.Info("Entering AudioAdaptor.SetInputLowFreqRolloff");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetInputLowFreqRolloff - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setInputLowFreqRolloff(ContextManager.Instance.ClientId, rollOff);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetInputLowFreqRolloff - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetInputLowFreqRolloff - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetInputLowFreqRolloff - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetInputLowFreqRolloff - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetInputLowFreqRolloff");
        }

        /// <summary>
        /// Output counterpart of SetInputLowFreqRolloff with the same unchecked forwarding.
        /// </summary>
        public void SetOutputLowFreqRolloff(int rollOff)
        {
            log.Info("Entering AudioAdaptor.SetOutputLowFreqRolloff");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetOutputLowFreqRolloff - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setOutputLowFreqRolloff(ContextManager.Instance.ClientId, rollOff);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetOutputLowFreqRolloff - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetOutputLowFreqRolloff - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetOutputLowFreqRolloff - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetOutputLowFreqRolloff - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RollOff = " + rollOff + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetOutputLowFreqRolloff");
        }

        /// <summary>
        /// Turns the low bandwidth mode on or off for this client; the flag is forwarded and also
        /// logged on failure.
        /// </summary>
        public void SetLowBandwidthMode(bool enable)
        {
            log.Info("Entering AudioAdaptor.SetLowBandwidthMode");

            if (audioProxyService == null)
            {
                string error = "AudioAdaptor.SetLowBandwidthMode - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                log.Error(error);
                throw new AudioAdaptorException(error, new System.NullReferenceException());
            }
            try
            {
                audioProxyService.Proxy.setLowBandwidthMode(ContextManager.Instance.ClientId, enable);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                string msg = "AudioAdaptor.SetLowBandwidthMode - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ex);
            }
            catch (System.TimeoutException TEx)
            {
                string msg = "AudioAdaptor.SetLowBandwidthMode - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, TEx);
            }
            catch (System.ServiceModel.CommunicationException CEx)
            {
                string msg = "AudioAdaptor.SetLowBandwidthMode - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, CEx);
            }
            catch (System.ObjectDisposedException ODEx)
            {
                string msg = "AudioAdaptor.SetLowBandwidthMode - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enable = " + enable + "]";
                LogAndThrowException(msg, ODEx);
            }

            log.Info("Exiting AudioAdaptor.SetLowBandwidthMode");
        }

        // OnError
        public event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// Invokes OnError synchronously on the calling thread, so every handler finishes before
        /// the debug line is written. With no handler, the message goes to AdaptorManager's back
        /// bridge and is also logged as a warning.
        /// </summary>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnError");
            // A null event field means no subscriber. A handler exception propagates out of this
            // method to whoever raised the event and skips the exit log.
            if (OnError != null)
            {
                OnError(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnError");
        }

        // OnAudioSnapshot
        public event EventHandler<AudioSnapshotEventArgs> OnAudioSnapshot;

        /// <summary>
        /// Publishes a full audio snapshot; the long debug text is built only when debug logging is
        /// on, so its cost is paid only then.
        /// </summary>
        internal void RaiseOnAudioSnapshot(AudioSnapshotEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnAudioSnapshot");

            if (OnAudioSnapshot != null)
            {
                OnAudioSnapshot(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    StringBuilder buff = new StringBuilder();
                    // Builds one line, for example capabilities [A, B] with null input devices and
                    // one output device X give "...Capabilities = (A,B)/InputDevices =
                    // (NULL)/OutputDevices = (X)]".
                    buff.Append("AudioAdaptor.RaiseOnAudioSnapshot. [Setting = (InputVolume="
                    + eventArgs.Settings.currentInputVolume + ",OutputVolume="
                    + eventArgs.Settings.currentOutputVolume + ")/Capabilities = (");
                    // Capabilities is iterated without a null check, unlike the device lists
                    // below, so it must be non-null when debug logging is on. Each element is
                    // appended through its text form.
                    AudioCapability[] caps = eventArgs.Capabilities;
                    for (int i = 0; i < caps.Length; i++)
                    {
                        if (i != 0)
                        {
                            buff.Append(",");
                        }
                        buff.Append(caps[i]);
                    }
                    buff.Append(")/InputDevices = (");
                    // A null device list prints NULL instead of failing; each listed device must
                    // still be non-null, since its name is read directly.
                    if (eventArgs.InputDevices != null)
                    {
                        for (int i = 0; i < eventArgs.InputDevices.Length; i++)
                        {
                            if (i != 0)
                            {
                                buff.Append(",");
                            }
                            buff.Append(eventArgs.InputDevices[i].name);
                        }
                    }
                    else
                    {
                        buff.Append("NULL");
                    }
                    buff.Append(")/OutputDevices = (");
                    if (eventArgs.OutputDevices != null)
                    {
                        for (int i = 0; i < eventArgs.OutputDevices.Length; i++)
                        {
                            if (i != 0)
                            {
                                buff.Append(",");
                            }
                            buff.Append(eventArgs.OutputDevices[i].name);
                        }
                    }
                    else
                    {
                        buff.Append("NULL");
                    }
                    buff.Append(")]");
                    log.Debug(buff.ToString());
                }
            }
            else
            {
                // Settings is read in this branch too, so a snapshot must carry non-null Settings
                // whether or not anyone subscribes.
                String msg = "Cannot publish event for AudioAdaptor.OnAudioSnapshot, no Handler set up to receive event. [InputVolume = " + eventArgs.Settings.currentInputVolume + "/OutputVolume = " + eventArgs.Settings.currentOutputVolume + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnAudioSnapshot");
        }

        // OnMuteStateChanged
        public event EventHandler<MuteStateChangedEventArgs> OnMuteStateChanged;

        /// <summary>
        /// Publishes a mute state change. This is one of the raise methods that, with no handler,
        /// both push to the back bridge and log a warning.
        /// </summary>
        internal void RaiseOnMuteStateChanged(MuteStateChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnMuteStateChanged");
            if (OnMuteStateChanged != null)
            {
                OnMuteStateChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnMuteStateChanged. [Muted = " + eventArgs.IsMuted + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnMuteStateChanged, no Handler set up to receive event. [Muted = " + eventArgs.IsMuted + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnMuteStateChanged");
        }

        // OnCurrentInputVolumeChanged
        public event EventHandler<AudioCurrentInputVolumeChangedEventArgs> OnCurrentInputVolumeChanged;

        /// <summary>
        /// Same pattern as the mute event; with no handler the volume level goes to the back bridge
        /// and to the warning log.
        /// </summary>
        internal void RaiseOnCurrentInputVolumeChanged(AudioCurrentInputVolumeChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnCurrentInputVolumeChanged");
            if (OnCurrentInputVolumeChanged != null)
            {
                OnCurrentInputVolumeChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnCurrentInputVolumeChanged. [Volume = " + eventArgs.VolumeLevel + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnCurrentInputVolumeChanged, no Handler set up to receive event. [Volume = " + eventArgs.VolumeLevel + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnCurrentInputVolumeChanged");
        }

        // OnDefaultInputVolumeChanged
        public event EventHandler<AudioDefaultInputVolumeChangedEventArgs> OnDefaultInputVolumeChanged;

        /// <summary>
        /// With no handler only the back bridge receives the message; unlike the raise methods
        /// above, nothing is written to the warning log here.
        /// </summary>
        internal void RaiseOnDefaultInputVolumeChanged(AudioDefaultInputVolumeChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnDefaultInputVolumeChanged");
            if (OnDefaultInputVolumeChanged != null)
            {
                OnDefaultInputVolumeChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnDefaultInputVolumeChanged. [Volume = " + eventArgs.VolumeLevel + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnDefaultInputVolumeChanged, no Handler set up to receive event. [Volume = " + eventArgs.VolumeLevel + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnDefaultInputVolumeChanged");
        }

        // OnCurrentOutputVolumeChanged
        public event EventHandler<AudioCurrentOutputVolumeChangedEventArgs> OnCurrentOutputVolumeChanged;

        /// <summary>
        /// Current output volume change; a missing handler is reported only to the back bridge.
        /// </summary>
        internal void RaiseOnCurrentOutputVolumeChanged(AudioCurrentOutputVolumeChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnCurrentOutputVolumeChanged");
            if (OnCurrentOutputVolumeChanged != null)
            {
                OnCurrentOutputVolumeChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnCurrentOutputVolumeChanged. [Volume = " + eventArgs.VolumeLevel + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnCurrentOutputVolumeChanged, no Handler set up to receive event. [Volume = " + eventArgs.VolumeLevel + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AuioAdaptor.RaiseOnCurrentOutputVolumeChanged");
        }

        // OnDefaultOutputVolumeChanged
        public event EventHandler<AudioDefaultOutputVolumeChangedEventArgs> OnDefaultOutputVolumeChanged;

        /// <summary>
        /// Default output volume change, handled like the default input event.
        /// </summary>
        internal void RaiseOnDefaultOutputVolumeChanged(AudioDefaultOutputVolumeChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnDefaultOutputVolumeChanged");
            if (OnDefaultOutputVolumeChanged != null)
            {
                OnDefaultOutputVolumeChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnDefaultOutputVolumeChanged. [Volume = " + eventArgs.VolumeLevel + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnDefaultOutputVolumeChanged, no Handler set up to receive event. [Volume = " + eventArgs.VolumeLevel + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnDefaultOutputVolumeChanged");
        }

        // OnRingerVolumeChanged
        public event EventHandler<AudioRingerVolumeChangedEventArgs> OnRingerVolumeChanged;

        /// <summary>
        /// Ringer volume change; the level is included in both the debug and the back bridge text.
        /// </summary>
        internal void RaiseOnRingerVolumeChanged(AudioRingerVolumeChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnRingerVolumeChanged");
            if (OnRingerVolumeChanged != null)
            {
                OnRingerVolumeChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnRingerVolumeChanged. [Volume = " + eventArgs.VolumeLevel + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnRingerVolumeChanged, no Handler set up to receive event. [Volume = " + eventArgs.VolumeLevel + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnRingerVolumeChanged");
        }

        // OnInputDeviceChanged
        public event EventHandler<AudioInputDeviceChangedEventArgs> OnInputDeviceChanged;

        /// <summary>
        /// eventArgs.Device.name is read in both branches, so the event arguments must carry a
        /// non-null Device whether or not anyone subscribes.
        /// </summary>
        internal void RaiseOnInputDeviceChanged(AudioInputDeviceChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnInputDeviceChanged");
            if (OnInputDeviceChanged != null)
            {
                OnInputDeviceChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnInputDeviceChanged. [Device = " + eventArgs.Device.name + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnInputDeviceChanged, no Handler set up to receive event. [Device = " + eventArgs.Device.name + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnInputDeviceChanged");
        }

        // OnOutputDeviceChanged
        public event EventHandler<AudioOutputDeviceChangedEventArgs> OnOutputDeviceChanged;

        /// <summary>
        /// Output device change; Device must be non-null for the same reason as the input event.
        /// </summary>
        internal void RaiseOnOutputDeviceChanged(AudioOutputDeviceChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnOutputDeviceChanged");
            if (OnOutputDeviceChanged != null)
            {
                OnOutputDeviceChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnOutputDeviceChanged. [Device = " + eventArgs.Device.name + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnOutputDeviceChanged, no Handler set up to receive event. [Device = " + eventArgs.Device.name + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnOutputDeviceChanged");
        }

        // OnRingerDeviceChanged
        public event EventHandler<AudioRingerDeviceChangedEventArgs> OnRingerDeviceChanged;

        /// <summary>
        /// Ringer device change, following the same non-null Device rule.
        /// </summary>
        internal void RaiseOnRingerDeviceChanged(AudioRingerDeviceChangedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnRingerDeviceChanged");
            if (OnRingerDeviceChanged != null)
            {
                OnRingerDeviceChanged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnRingerDeviceChanged. [Device = " + eventArgs.Device.name + "]");
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnRingerDeviceChanged, no Handler set up to receive event. [Device = " + eventArgs.Device.name + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnRingerDeviceChanged");
        }

        // OnAudioCapabilitiesUpdated
        public event EventHandler<AudioCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        /// <summary>
        /// Publishes the current capability list, but only while subscribed. For example, after
        /// Subscribe sets the flag an update reaches handlers; after Unsubscribe clears it the
        /// update is dropped with a warning and not even the back bridge hears of it.
        /// </summary>
        internal void RaiseOnAudioCapabilitiesUpdated(AudioCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnAudioCapabilitiesUpdated");
            // This gate is checked before the handler test, so with no subscription neither the
            // handler nor the back bridge is reached.
            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else if (OnCapabilitiesUpdated != null)
            {
                OnCapabilitiesUpdated(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    StringBuilder buff = new StringBuilder();
                    buff.Append("AudioAdaptor.RaiseOnAudioCapabilitiesUpdated. ");
                    buff.Append("[Capabilities = (");
                    AudioCapability[] caps = eventArgs.Capabilities;
                    // Capabilities must be non-null here; the empty array sent by Unsubscribe
                    // produces "[Capabilities = ()]".
                    for (int i = 0; i < caps.Length; i++)
                    {
                        if (i != 0)
                        {
                            buff.Append(",");
                        }
                        buff.Append(caps[i].ToString());
                    }
                    buff.Append(")]");
                    log.Debug(buff.ToString());
                }
            }
            else
            {
                // The message names only the event, not the capabilities, so the back bridge
                // cannot tell which update was lost.
                String msg = "Cannot publish event for AudioAdaptor.OnAudioCapabilitiesUpdated, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnAudioCapabilitiesUpdated");
        }

        // OnDevicePluggedIn
        public event EventHandler<AudioDevicePluggedInEventArgs> OnDevicePluggedIn;

        /// <summary>
        /// Device is appended through its text form; a null Device gives empty text through string
        /// concatenation rather than an exception.
        /// </summary>
        internal void RaiseOnDevicePluggedIn(AudioDevicePluggedInEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnDevicePluggedIn");
            if (OnDevicePluggedIn != null)
            {
                OnDevicePluggedIn(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnDevicePluggedIn. [Device = " + eventArgs.Device);
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnDevicePluggedIn, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnDevicePluggedIn");
        }

        // OnDeviceUnplugged
        public event EventHandler<AudioDeviceUnpluggedEventArgs> OnDeviceUnplugged;

        /// <summary>
        /// Unplug counterpart of the plugged-in event, with the same handler and back bridge
        /// handling.
        /// </summary>
        internal void RaiseOnDeviceUnplugged(AudioDeviceUnpluggedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnDeviceUnplugged");
            if (OnDeviceUnplugged != null)
            {
                OnDeviceUnplugged(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnDeviceUnplugged. [Device = " + eventArgs.Device);
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnDeviceUnplugged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnDeviceUnplugged");
        }

        // OnInputDeviceRemoved
        public event EventHandler<AudioInputDeviceRemovedEventArgs> OnInputDeviceRemoved;

        /// <summary>
        /// Publishes removal of an input device; a missing handler is reported only to the back
        /// bridge.
        /// </summary>
        internal void RaiseOnInputDeviceRemoved(AudioInputDeviceRemovedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnInputDeviceRemoved");
            if (OnInputDeviceRemoved != null)
            {
                OnInputDeviceRemoved(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnInputDeviceRemoved. [Device = " + eventArgs.Device);
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnInputDeviceRemoved, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnInputDeviceRemoved");
        }

        // OnOutputDeviceRemoved
        public event EventHandler<AudioOutputDeviceRemovedEventArgs> OnOutputDeviceRemoved;

        /// <summary>
        /// Output device removal, handled like input device removal.
        /// </summary>
        internal void RaiseOnOutputDeviceRemoved(AudioOutputDeviceRemovedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnOutputDeviceRemoved");
            if (OnOutputDeviceRemoved != null)
            {
                OnOutputDeviceRemoved(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnOutputDeviceRemoved. [Device = " + eventArgs.Device);
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnOutputDeviceRemoved, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnOutputDeviceRemoved");
        }

        // OnDeadConnectionStateUpdate
        public event EventHandler<AudioDeadConnectionStateUpdatedEventArgs> OnDeadConnectionStateUpdated;

        /// <summary>
        /// Carries a CallId rather than a device; it is written into the debug line only, not into
        /// the back bridge text.
        /// </summary>
        internal void RaiseOnDeadConnectionStateUpdated(AudioDeadConnectionStateUpdatedEventArgs eventArgs)
        {
            log.Info("Entering AudioAdaptor.RaiseOnDeadConnectionStateUpdated");
            if (OnDeadConnectionStateUpdated != null)
            {
                OnDeadConnectionStateUpdated(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("AudioAdaptor.RaiseOnDeadConnectionStateUpdated. [CallId = " + eventArgs.CallId);
                }
            }
            else
            {
                String msg = "Cannot publish event for AudioAdaptor.OnDeadConnectionStateUpdated, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
            }
            log.Info("Exiting AudioAdaptor.RaiseOnDeadConnectionStateUpdated");
        }

        /// <summary>
        /// Shared tail of every catch in the service calls. The error and its stack are logged only
        /// when debug logging is enabled, so at higher levels the failure reaches the log only if a
        /// caller logs it. The thrown AudioAdaptorException carries msg as its message and the
        /// original as InnerException; although declared void, the method never returns normally.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }
            throw new AudioAdaptorException(msg, e);
        }
    }
}
