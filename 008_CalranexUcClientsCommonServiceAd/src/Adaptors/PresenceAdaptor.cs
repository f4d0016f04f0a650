/*
 * Connects the client to a WCF presence service through one shared adaptor. Outgoing requests go
 * through the ProxyService's Proxy, and the internal RaiseOn* methods fire the matching public
 * events, or report to AdaptorManager when nobody listens. Every request method follows the same
 * pattern: refuse with a PresenceAdaptorException when the proxy service is null, build a request
 * object carrying ContextManager's client id and the arguments, call the proxy, and turn the four
 * caught WCF failure types into PresenceAdaptorException through LogAndThrowException. Start and
 * Stop drive the proxy and the shared callback listener, whose start methods block on wait handles
 * that Stop sets before aborting their hosting threads. Subscribe and Unsubscribe set
 * serviceSubscribed, which gates capability-update events.
 */
using System;
using System.ServiceModel;
using System.Text;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    public class PresenceAdaptor : Adaptor
    {
        /// <summary>
        /// Holds the single adaptor created by the Instance getter; it stays null until Instance is
        /// first read.
        /// </summary>
        private static PresenceAdaptor instance = null;

        /// <summary>
        /// Taken from PresenceCallbackService.Instance, so this is a shared listener.
        /// StartCallbackAsync starts it, Stop stops it, and its IsHostStarted flag feeds
        /// AdaptorStarted.
        /// </summary>
        private PresenceCallbackService presenceCallbackService;
        /// <summary>
        /// Created once in the constructor and owned by this adaptor. Every request method reaches
        /// the service through its Proxy property, and each method still guards against this field
        /// being null before using it.
        /// </summary>
        private ProxyService<PresenceServiceClient> presenceProxyService;

        #region Presence Events

        /// <summary>
        /// Each event below is fired only by its matching RaiseOn* method in this class. Each of
        /// those methods checks for a null delegate first, so an event with no subscribers produces
        /// a back-bridge message and a warning instead of an exception.
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;
        public event EventHandler<PresenceCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;
        public event EventHandler<PresenceSnapshotEventArgs> OnPresenceSnapshot;
        public event EventHandler<CustomPresenceStatesUpdatedEventArgs> OnCustomPresenceStateUpdated;
        public event EventHandler<DerivedPresenceUpdatedEventArgs> OnDerivedPresenceUpdated;
        public event EventHandler<PresencePrivacyListUpdatedEventArgs> OnPresencePrivacyListUpdated;
        public event EventHandler<PresenceSubscriptionRequestEventArgs> OnSubscriptionRequest;
        public event EventHandler<CalendarIntegrationUpdatedEventArgs> OnCalendarIntegrationUpdatedRequest;
        public event EventHandler<PhonePresenceOptionUpdatedEventArgs> OnPhonePresenceOptionUpdatedRequest;
        public event EventHandler<PresenceOnOutOfOfficeUpdatedEventArgs> OnOutOfOfficeUpdatedRequest;
        public event EventHandler<PresenceOnOtherClientLoginDetectedEventArgs> OnOtherClientLoginDetectedRequest;

        #endregion

        #region Core Constructor 

        /// <summary>
        /// The constructor is private, so the Instance property is the only way to obtain an
        /// adaptor. It binds the shared callback listener and creates a fresh proxy wrapper.
        /// </summary>
        private PresenceAdaptor()
        {
            this.presenceCallbackService = PresenceCallbackService.Instance;
            this.presenceProxyService = new ProxyService<PresenceServiceClient>();
        }

        public static PresenceAdaptor Instance
        {
            // The first read creates the adaptor, and every later read returns that same object,
            // so events subscribed on it persist for the process.
            get
            {
                if (instance == null)
                {
                    instance = new PresenceAdaptor();
                }
                return instance;
            }
        }

        #endregion

        #region Methods required by Adaptor base class and functionality to start / stop adaptors

        /// <summary>
        /// Shutdown order is proxy, then callback listener, then the listener's host thread, then
        /// the proxy's host thread. Each service is stopped and its wait handle set before its host
        /// thread is aborted. A proxy stop failure is thrown once the later steps have run; if any
        /// other stop step throws a PresenceAdaptorException, every later step is skipped.
        /// </summary>
        internal override void Stop()
        {
            log.Info("Stopping Presence Adaptor");
            // Holds a proxy stop failure instead of throwing it at once, so the callback listener
            // and both threads are still torn down before the error reaches the caller.
            PresenceAdaptorException proxyStopException = null;

            // Stop Presence Proxy
            try
            {
                // Faulted and timeout errors are recorded for later. Any other exception type from
                // StopProxyService propagates immediately, after the finally block below runs.
                this.presenceProxyService.StopProxyService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Presence Proxy.");
                proxyStopException = new PresenceAdaptorException("Could Not Stop the Presence Proxy.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the Presence Proxy.");
                proxyStopException = new PresenceAdaptorException("Could Not Stop the Presence Proxy.", e);
            }
            finally
            {
                // Setting proxyStartedEvent releases StartProxyAsync from its WaitOne even when
                // stopping failed, so the proxy host thread can finish before it is aborted below.
                proxyStartedEvent.Set();
            }

            // Stop  Presence Callback Listener
            try
            {
                // Unlike the proxy step, a failure here throws immediately, so both thread-abort
                // steps and the deferred proxy exception are skipped.
                this.presenceCallbackService.StopCallbackService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Presence Callback Listener.");
                throw new PresenceAdaptorException("Could Not Stop the Presence Callback Listener.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the Presence Callback Listener.");
                throw new PresenceAdaptorException("Could Not Stop the Presence Callback Listener.", e);
            }
            finally
            {
                // Releases StartCallbackAsync from its WaitOne, whether or not the listener
                // stopped cleanly.
                callbackStartedEvent.Set();
            }
            
            //Stop  thread for presence service Callback Listener host
            try
            {
                // The thread reference can be null when it was never created, so that case only
                // logs a warning and shutdown continues to the proxy thread.
                if (null != this.callbackThread)
                {
                    this.callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Presence Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new PresenceAdaptorException("Could not abort thread used to host Presence Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new PresenceAdaptorException("Could not abort thread used to host Presence Callback Listener.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                this.callbackThread.Join();
                this.callbackThread = null;
            }

            //Stop  thread for presence proxy service host
            try
            {
                // Same guard as for the callback thread: a null proxy thread only logs a warning.
                if (null != this.proxyThread)
                {
                    this.proxyThread.Abort();
                }
                else
                {
                    log.Warn("The Presence Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new PresenceAdaptorException("Could not abort thread used to host Presence Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new PresenceAdaptorException("Could not abort thread used to host Presence Proxy.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                this.proxyThread.Join();
                this.proxyThread = null;
            }

            // The deferred proxy stop failure is thrown only here, after every other step has run.
            // In that case the "stopped" info line is not logged.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Presence Adaptor stopped.");
        }

        /// <summary>
        /// Starts the adaptor through the base class. If startup fails, whatever was partly brought
        /// up is torn down before the failure is reported.
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting Presence Adaptor.");
            try
            {
                base.Start();
            }
            catch (AdaptorException e)
            {
                // Stop runs before the error is logged and rethrown. If Stop itself throws, that
                // exception replaces the original one, and the log line below is skipped.
                this.Stop();
                log.Error("AdaptorException Occured when bringing up Presence Service. InnerException = " + e.InnerException.GetType());
                throw e;
            }
            log.Info("Presence Adaptor started.");
        }

        /// <summary>
        /// Thread Method to start the Callback Service
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            log.Info("Starting Presence Callback Listener");
            try
            {
                // Listener start failures of the four caught types are logged and end this method
                // quietly without rethrowing. The only later sign of the failure is IsHostStarted,
                // read by AdaptorStarted.
                this.presenceCallbackService.StartCallbackService();
                log.Info("Presence Callback Listener started.");
                // Blocks this thread after a successful start until Stop sets
                // callbackStartedEvent, so the listener's hosting thread stays alive while the
                // service runs.
                this.callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                log.Error("ArgumentNullException - Presence Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - Presence Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Presence Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Presence Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Thread Method to start the Presence Proxy
        /// </summary>
        internal override void StartProxyAsync(object state)
        {
            log.Info("Starting Presence Proxy");
            try
            {
                // Unlike the callback start, every failure type caught below is wrapped in a
                // PresenceAdaptorException and rethrown from this thread method.
                this.presenceProxyService.StartProxyService();
                log.Info("Presence Proxy Started.");
                // Blocks after a successful proxy start until Stop sets proxyStartedEvent during
                // shutdown.
                this.proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                log.Error("ArguementException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                log.Error("TargetInvocationException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
            catch (System.MethodAccessException e)
            {
                log.Error("MethodAccessException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
            catch (System.MemberAccessException e)
            {
                log.Error("MemberAccessException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Error("COMException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                log.Error("TypeLoadException - Presence Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new PresenceAdaptorException("Presence Proxy could not be started", e);
            }
        }

        internal override bool AdaptorStarted
        {
            get
            {
                // Refreshes the stored flag from both services before deferring to the base
                // getter. The non-short-circuit & reads both properties every time. Example: a
                // started host with an unstarted proxy gives true & false = false.
                this.adaptorStarted = this.presenceCallbackService.IsHostStarted & this.presenceProxyService.IsProxyStarted;
                return base.AdaptorStarted;
            }
        }

        #endregion 

        #region public Methods

        /// <summary>
        /// Proxy subscribe, CUP client will call subscribe API to inform CUP service that it is online and would like all presence events to be pushed down
        /// to the client. The only exception that might be thrown by the call is if the AuthProxy or Presence Callback Listener
        /// are unavailable. These 2 services must be available otherwise no presence updates can be received.
        /// </summary>
        /// <exception cref="PresenceAdaptorException">A PresenceAdaptorException if any exceptions occur.</exception>
        public override void Subscribe()
        {
            log.Info("Entering PresenceAdaptor.Subscribe");
            // This guard appears in every request method. The caller gets a
            // PresenceAdaptorException wrapping a new NullReferenceException instead of a raw null
            // dereference.
            if (this.presenceProxyService == null)
            {
                // The client id goes through PrintoutHelper.PrintSecuredClientId before it is
                // logged, while the request itself below uses the raw
                // ContextManager.Instance.ClientId.
                String msg = "PresenceAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new PresenceAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Unlike the request methods further down, subscribe takes the bare client id
                // instead of a request object.
                this.presenceProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                // Set only after the service call returns. On any caught failure,
                // serviceSubscribed keeps its previous value, and capability events stay
                // suppressed if it was false.
                serviceSubscribed = true;
            }
            catch (FaultException fe)
            {
                String msg = "PresenceAdaptor.Subscribe - Fault Exception [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                // LogAndThrowException always throws, so after a failure control never reaches the
                // exit log below.
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                String msg = "PresenceAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                String msg = "PresenceAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                String msg = "PresenceAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ode);
            }
        
            log.Info("Exiting PresenceAdaptor.Subscribe");
        }

        /// <summary>
        /// Proxy Unsubscribe, CUP client will call unsubscribe API to inform CUP service that it go offline and no more presence/contact events need to
        /// be pushed down to the client.
        /// The only exception that might be thrown by the call is if the AuthProxy or Presence Callback Listener
        /// are unavailable.
        /// </summary>
        /// <exception cref="PresenceAdaptorException">A PresenceAdaptorException if any exceptions occur.</exception>
        public override void Unsubscribe()
        {
            log.Info("Entering PresenceAdaptor.Unsubscribe");
            if (this.presenceProxyService == null)
            {
                String msg = "PresenceAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new PresenceAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The service call comes first: if it fails, neither the capability reset nor the
                // flag change happens.
                this.presenceProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);

                // When we unsubscribe reset the Capabilities
                log.Info("Resetting the Presence Service Capabilities");

                // Raised while serviceSubscribed is still true, so the empty capability list
                // passes the subscription gate in RaiseOnPresenceCapabilitiesUpdated. Clearing the
                // flag first would silently suppress this reset.
                this.RaiseOnPresenceCapabilitiesUpdated(new PresenceCapabilitiesUpdatedEventArgs(new CallbackListeners.PresenceService.PresenceCapability[0]));
                // From now on, capability updates are dropped until Subscribe succeeds again.
                serviceSubscribed = false;
            }
            catch (FaultException fe)
            {
                String msg = "PresenceAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                String msg = "PresenceAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                String msg = "PresenceAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                String msg = "PresenceAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.Unsubscribe");
        }

		/// <summary>
		/// Connects to the Presence Service and retrieves a Snapshot of the Presence State 
		/// </summary>
		public initializeResponse Initialize()
        {
            log.Info("Entering PresenceAdaptor.Initialize");
			if (this.presenceProxyService == null)
			{
				string msg = "PresenceAdaptor.Initialize - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}
			// Starts as null, but a caught failure always throws, so the method returns null only
			// if the proxy itself returns null.
			initializeResponse response = null;
            try
            {
                // Fully qualified, because the generated request and response types live in the
                // ServiceClients.PresenceService namespace imported above.
                ServiceClients.PresenceService.initialize parameters = new ServiceClients.PresenceService.initialize();
                parameters.clientId = ContextManager.Instance.ClientId;
                response = this.presenceProxyService.Proxy.initialize(parameters);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.Initialize - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.Initialize");

			// The response object comes back unchanged; this method does not raise
			// OnPresenceSnapshot or any other event from it.
			return response;
        }

        /// <summary>
        /// Create Custom Presence State.
        /// </summary>
        public createCustomPresenceStateResponse CreateCustomPresenceState(ServiceClients.PresenceService.PresenceState state, string message)
        {
            log.Info("Entering PresenceAdaptor.CreateCustomPresenceState");

			if (this.presenceProxyService == null)
			{
				// State and message are concatenated into the log text as given. A null message
				// appears as an empty string, and the enum state shows by its name.
				string msg = "PresenceAdaptor.CreateCustomPresenceState - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

			createCustomPresenceStateResponse response = null;
            try
            {
				// Every create request carries the current client id alongside the chosen state
				// and its text.
				ServiceClients.PresenceService.createCustomPresenceState parameters = new ServiceClients.PresenceService.createCustomPresenceState();
                parameters.clientId = ContextManager.Instance.ClientId;
				parameters.state = state;
                parameters.message = message;
                // The service response is handed back to the caller without inspection.
                response = this.presenceProxyService.Proxy.createCustomPresenceState(parameters);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.CreateCustomPresenceState - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.CreateCustomPresenceState - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.CreateCustomPresenceState - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.CreateCustomPresenceState - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.CreateCustomPresenceState");

			return response;
        }

        /// <summary>
        /// Remove Custom Presence State.
        /// </summary>
        public removeCustomPresenceStateResponse RemoveCustomPresenceState(ServiceClients.PresenceService.PresenceState state, string message)
        {
            log.Info("Entering PresenceAdaptor.RemoveCustomPresenceState");

			if (this.presenceProxyService == null)
			{
				string msg = "PresenceAdaptor.RemoveCustomPresenceState - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

			removeCustomPresenceStateResponse response = null;
            try
            {
				// Built the same way as in CreateCustomPresenceState, using the remove request
				// type and operation instead.
				ServiceClients.PresenceService.removeCustomPresenceState parameters = new ServiceClients.PresenceService.removeCustomPresenceState();
                parameters.clientId = ContextManager.Instance.ClientId;
				parameters.state = state;
                parameters.message = message;
                response = this.presenceProxyService.Proxy.removeCustomPresenceState(parameters);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.RemoveCustomPresenceState - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.RemoveCustomPresenceState - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.RemoveCustomPresenceState - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.RemoveCustomPresenceState - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.RemoveCustomPresenceState");

			return response;
        }

        /// <summary>
        /// Clear Presence State.
        /// </summary>
        public clearToDerivedPresenceResponse ClearToDerivedPresence()
        {
            log.Info("Entering PresenceAdaptor.ClearToDerivedPresence");
			if (this.presenceProxyService == null)
			{
				string msg = "PresenceAdaptor.ClearToDerivedPresence - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

			clearToDerivedPresenceResponse response = null;
            try
            {
				// The request carries only the client id; there is no state or message to send.
				ServiceClients.PresenceService.clearToDerivedPresence parameters = new ServiceClients.PresenceService.clearToDerivedPresence();
                parameters.clientId = ContextManager.Instance.ClientId;
                response = this.presenceProxyService.Proxy.clearToDerivedPresence(parameters);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.ClearToDerivedPresence - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.ClearToDerivedPresence - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.ClearToDerivedPresence - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.ClearToDerivedPresence - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.ClearToDerivedPresence");

			return response;
        }

        /// <summary>
        /// Set Presence.
        /// </summary>
        public setPresenceResponse SetPresence(ServiceClients.PresenceService.PresenceState state, string message, bool persistent)
        {
            log.Info("Entering PresenceAdaptor.SetPresence");

			if (this.presenceProxyService == null)
			{
                String msg = "PresenceAdaptor.SetPresence - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "/Persistent = " + persistent + "]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

			setPresenceResponse response = null;
            try
            {
				// Persistent is sent exactly as passed in; this code attaches no meaning to true
				// or false and hands the flag straight to the service.
				ServiceClients.PresenceService.setPresence parameters = new ServiceClients.PresenceService.setPresence();
                parameters.clientId = ContextManager.Instance.ClientId;
				parameters.state = state;
                parameters.message = message;
                parameters.persistent = persistent;
                response = this.presenceProxyService.Proxy.setPresence(parameters);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.SetPresence - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "/Persistent = " + persistent + "]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.SetPresence - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "/Persistent = " + persistent + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.SetPresence - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "/Persistent = " + persistent + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.SetPresence - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/State = " + state + "/Message = " + message + "/Persistent = " + persistent + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.SetPresence");

			return response;
        }

        /// <summary>
        /// Respond To Subscription Request.
        /// </summary>
        public respondToSubscriptionRequestResponse RespondToSubscriptionRequest(string contactId, ServiceClients.PresenceService.SubscriptionResponse response)
        {
            log.Info("Entering PresenceAdaptor.RespondToSubscriptionRequest");
			if (this.presenceProxyService == null)
			{
				string msg = "PresenceAdaptor.RespondToSubscriptionRequest - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/Response = " + response + "]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

			// Named responseData because the parameter called response holds the caller's answer
			// to the subscription request.
			respondToSubscriptionRequestResponse responseData = null;
            try
            {
				ServiceClients.PresenceService.respondToSubscriptionRequest requestData = new ServiceClients.PresenceService.respondToSubscriptionRequest();
                requestData.clientId = ContextManager.Instance.ClientId;
				requestData.contactId = contactId;
				// The caller's SubscriptionResponse is forwarded unchanged together with the
				// contact id it answers.
				requestData.response = response;
                responseData = this.presenceProxyService.Proxy.respondToSubscriptionRequest(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.RespondToSubscriptionRequest - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/Response = " + response + "]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.RespondToSubscriptionRequest - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/Response = " + response + "]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.RespondToSubscriptionRequest - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/Response = " + response + "]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.RespondToSubscriptionRequest - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/Response = " + response + "]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.RespondToSubscriptionRequest");

			return responseData;
        }

        /// <summary>
        /// Set Presence PrivacyList.
        /// </summary>
        public void SetPrivacyList(bool companyAllowed, bool allOthersAllowed, ServiceClients.PresenceService.PrivacyEntry[] privacyList)
        {
            log.Info("Entering PresenceAdaptor.SetPrivacyList");

            // The summary string is built before the null-proxy guard so that every error message,
            // including the guard's, can include it.
            StringBuilder privacyListData = new StringBuilder();
			// A null privacyList gives an empty summary string, and the null list is still sent to
			// the service below.
			if (privacyList != null)
            {
				foreach (ServiceClients.PresenceService.PrivacyEntry privacyEntry in privacyList)
                {
                    // Each entry is written as value-type-allowed followed by a comma, so the
                    // string ends with a trailing comma. Example: two entries give
                    // "a-T-True,b-T-False,".
                    privacyListData.Append(privacyEntry.value + "-" + privacyEntry.privacyEntryType + "-" + privacyEntry.allowed + ",");
                }
            }
            string privacyListString = privacyListData.ToString();

			if (this.presenceProxyService == null)
			{
                String msg = "PresenceAdaptor.SetPrivacyList - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/CompanyAllowed = " + companyAllowed + "/AllOthersAllowed = " + allOthersAllowed + "/PrivacyList = (" + privacyListString + ")]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

            try
            {
				ServiceClients.PresenceService.setPrivacyList requestData = new ServiceClients.PresenceService.setPrivacyList();
                requestData.clientId = ContextManager.Instance.ClientId;
				requestData.companyAllowed = companyAllowed;
				requestData.allOthersAllowed = allOthersAllowed;
				// The caller's array is sent as the request's privacy list without checking or
				// filtering it.
				requestData.privacyList = privacyList;
                this.presenceProxyService.Proxy.setPrivacyList(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.SetPrivacyList - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/CompanyAllowed = " + companyAllowed + "/AllOthersAllowed = " + allOthersAllowed + "/PrivacyList = (" + privacyListString + ")]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.SetPrivacyList - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/CompanyAllowed = " + companyAllowed + "/AllOthersAllowed = " + allOthersAllowed + "/PrivacyList = (" + privacyListString + ")]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.SetPrivacyList - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/CompanyAllowed = " + companyAllowed + "/AllOthersAllowed = " + allOthersAllowed + "/PrivacyList = (" + privacyListString + ")]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.SetPrivacyList - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/CompanyAllowed = " + companyAllowed + "/AllOthersAllowed = " + allOthersAllowed + "/PrivacyList = (" + privacyListString + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.SetPrivacyList");
        }

        /// <summary>
        /// Set CalendarIntegration.
        /// </summary>
        public void SetCalendarIntegration(bool enabled)
        {
            log.Info("Entering PresenceAdaptor.SetCalendarIntegration");

			if (this.presenceProxyService == null)
			{
                string msg = "PresenceAdaptor.SetCalendarIntegration - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

            try
            {
				ServiceClients.PresenceService.setCalendarIntegration requestData = new ServiceClients.PresenceService.setCalendarIntegration();
                requestData.clientId = ContextManager.Instance.ClientId;
				// The method's enabled argument goes into the request's enable field.
				requestData.enable = enabled;
                this.presenceProxyService.Proxy.setCalendarIntegration(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.SetCalendarIntegration - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.SetCalendarIntegration - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.SetCalendarIntegration - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.SetCalendarIntegration - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.SetCalendarIntegration");
        }

        /// <summary>
        /// Set Phone Presence Option.
        /// </summary>
        public void SetPhonePresenceOption(ServiceClients.PresenceService.PhonePresenceOptionType enabled)
        {
            log.Info("Entering PresenceAdaptor.SetPhonePresenceOption");
			if (this.presenceProxyService == null)
			{
                string msg = "PresenceAdaptor.SetPhonePresenceOption - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

            try
            {
				ServiceClients.PresenceService.setPhonePresenceOption requestData = new ServiceClients.PresenceService.setPhonePresenceOption();
                requestData.clientId = ContextManager.Instance.ClientId;
				// Despite its name, enabled holds a PhonePresenceOptionType, and it is forwarded
				// as phonePresenceIntegrationType.
				requestData.phonePresenceIntegrationType = enabled;
                this.presenceProxyService.Proxy.setPhonePresenceOption(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.SetPhonePresenceOption - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.SetPhonePresenceOption - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.SetPhonePresenceOption - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.SetPhonePresenceOption - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enabled + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.SetPhonePresenceOption");
        }

        /// <summary>
        /// Set StartWatching.
        /// </summary>
        public void StartWatching(string[] contactIds)
        {
            log.Info("Entering PresenceAdaptor.StartWatching");

			if (this.presenceProxyService == null)
			{
                // FormateArray reads contactIds.Length, so building this message expects a
                // non-null array.
                string msg = "PresenceAdaptor.StartWatching - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

            try
            {
				ServiceClients.PresenceService.startWatching requestData = new ServiceClients.PresenceService.startWatching();
                requestData.clientId = ContextManager.Instance.ClientId;
				// The contact id array is sent as given; this method neither de-duplicates it nor
				// checks it for empty.
				requestData.contactIds = contactIds;
                this.presenceProxyService.Proxy.startWatching(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.StartWatching - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.StartWatching - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.StartWatching - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.StartWatching - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.StartWatching");
        }

        /// <summary>
        /// Set StopWatching.
        /// </summary>
        public void StopWatching(string[] contactIds)
        {
            log.Info("Entering PresenceAdaptor.StopWatching");

			if (this.presenceProxyService == null)
			{
                string msg = "PresenceAdaptor.StopWatching - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

            try
            {
				ServiceClients.PresenceService.stopWatching requestData = new ServiceClients.PresenceService.stopWatching();
                requestData.clientId = ContextManager.Instance.ClientId;
				// Built the same way as StartWatching, using the stopWatching request type.
				requestData.contactIds = contactIds;
                this.presenceProxyService.Proxy.stopWatching(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.StopWatching - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.StopWatching - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.StopWatching - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.StopWatching - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactIds = " + this.FormateArray(contactIds) + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.StopWatching");
        }

        /// <summary>
        /// Set SetIdle.
        /// </summary>
        public void SetIdle(bool idle)
        {
            log.Info("Entering PresenceAdaptor.SetIdle");

			if (this.presenceProxyService == null)
			{
                string msg = "PresenceAdaptor.SetIdle - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Idle = " + idle + ")]";
				log.Error(msg);
				throw new PresenceAdaptorException(msg, new NullReferenceException());
			}

            try
            {
				ServiceClients.PresenceService.setIdle requestData = new ServiceClients.PresenceService.setIdle();
                requestData.clientId = ContextManager.Instance.ClientId;
				// Sends only the client id and the idle flag; the adaptor keeps no local idle
				// state.
				requestData.idle = idle;
                this.presenceProxyService.Proxy.setIdle(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.SetIdle - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Idle = " + idle  + ")]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.SetIdle - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Idle = " + idle  + ")]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.SetIdle - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Idle = " + idle  + ")]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.SetIdle - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Idle = " + idle  + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting PresenceAdaptor.SetIdle");
        }

        /// <summary>
        /// Set EnableOutOfOffice.
        /// </summary>
        public void EnableOutOfOffice(String status)
        {
            log.Info("Entering EnableOutOfOffice");

            if (this.presenceProxyService == null)
            {
                string msg = "PresenceAdaptor.EnableOutOfOffice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Status = " + status + ")]";
                log.Error(msg);
                throw new PresenceAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                ServiceClients.PresenceService.enableOutOfOffice requestData = new ServiceClients.PresenceService.enableOutOfOffice();
                requestData.clientId = ContextManager.Instance.ClientId;
                // The status string is passed through unchanged and is also written raw into any
                // error message.
                requestData.status = status;
                this.presenceProxyService.Proxy.enableOutOfOffice(requestData);
            }
            catch (FaultException fe)
            {
                string msg = "PresenceAdaptor.EnableOutOfOffice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Status = " + status + ")]";
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "PresenceAdaptor.EnableOutOfOffice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Status = " + status + ")]";
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "PresenceAdaptor.EnableOutOfOffice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Status = " + status + ")]";
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "PresenceAdaptor.EnableOutOfOffice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Status = " + status + ")]";
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting EnableOutOfOffice");
        }

        /// <summary>
        /// Set DisableOutOfOffice.
        /// </summary>
        public void DisableOutOfOffice()
        {
            log.Info("Entering PresenceAdaptor.DisableOutOfOffice");

            if (this.presenceProxyService == null)
            {
                String msg = "PresenceAdaptor.DisableOutOfOffice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId);
                log.Error(msg);
                throw new PresenceAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The request carries only the client id.
                ServiceClients.PresenceService.disableOutOfOffice requestData = new ServiceClients.PresenceService.disableOutOfOffice();
                requestData.clientId = ContextManager.Instance.ClientId;
                this.presenceProxyService.Proxy.disableOutOfOffice(requestData);
            }
            catch (FaultException fe)
            {
                String msg = "PresenceAdaptor.DisableOutOfOffice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId);
                LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                String msg = "PresenceAdaptor.DisableOutOfOffice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId);
                LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                String msg = "PresenceAdaptor.DisableOutOfOffice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId);
                LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                String msg = "PresenceAdaptor.DisableOutOfOffice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId);
                LogAndThrowException(msg, ode);
            }

            log.Info("Exiting EnableOutOfOffice");
        }
        #endregion

        #region Callback methods

        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            // Handlers run first and the debug line is written afterwards, so a handler that
            // throws skips the debug log and propagates the exception to the caller.
            if (this.OnError != null)
            {
                this.OnError(this, eventArgs);
			if (log.IsDebugEnabled)
			{
				log.Debug("PresenceAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
			}
            }
            else
            {
                // With no subscriber, the error code is reported to AdaptorManager's back bridge
                // and logged as a warning, instead of being dropped silently.
                string msg = "Cannot publish event for PresenceAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
				AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
        }

        internal void RaiseOnPresenceCapabilitiesUpdated(PresenceCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnPresenceCapabilitiesUpdated");
            // While unsubscribed, the event is dropped with only a warning; no back-bridge message
            // is pushed in that case.
            if (serviceSubscribed == false) 
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else if (this.OnCapabilitiesUpdated != null)
            {
                this.OnCapabilitiesUpdated(this, eventArgs);
			if (log.IsDebugEnabled)
			{
				StringBuilder msg = new StringBuilder();
                msg.Append("PresenceAdaptor.RaiseOnPresenceCapabilitiesUpdated. ");
                msg.Append("[Capabilities = (");
				CallbackListeners.PresenceService.PresenceCapability[] capabilities = eventArgs.Capabilities;
				// Joins the capabilities with commas and no trailing separator. Example:
				// capabilities A and B give "[Capabilities = (A,B)]".
				for (int i = 0; i < capabilities.Length; i++)
				{
					if (i != 0)
					{
						msg.Append(",");
					}
                    msg.Append(capabilities[i].ToString());
				}
                msg.Append(")]");
				log.Debug(msg.ToString());
			}
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.OnCapabilitiesUpdated, no Handler set up to receive event.";
				AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnPresenceCapabilitiesUpdated");
        }

        internal void RaiseOnPresenceSnapshot(PresenceSnapshotEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnPresenceSnapshot");
            if (this.OnPresenceSnapshot != null)
            {
                // The debug block below walks Capabilities, CustomPresenceStates and PrivacyList
                // and reads their Length without a null check, so it expects all three arrays to
                // be present.
                this.OnPresenceSnapshot(this, eventArgs);
			if (log.IsDebugEnabled)
			{
				StringBuilder msg = new StringBuilder();
                msg.Append("PresenceAdaptor.RaiseOnPresenceSnapshot. ");
                msg.Append("[Capabilities = (");
				CallbackListeners.PresenceService.PresenceCapability[] capabilities = eventArgs.Capabilities;
				for (int i = 0; i < capabilities.Length; i++)
				{
					if (i != 0)
					{
						msg.Append(",");
					}
                    msg.Append(capabilities[i].ToString());
				}
				msg.Append(")]");
                msg.Append("[CustomPresenceStates = (");
				CallbackListeners.PresenceService.CustomPresenceState[] customPresenceStates = eventArgs.CustomPresenceStates;
				for (int i = 0; i < customPresenceStates.Length; i++)
				{
					if (i != 0)
					{
						msg.Append(",");
					}
					// Each custom state is written as "State: x Message: y" and joined by commas.
					msg.Append("State: " + customPresenceStates[i].state + " Message: " + customPresenceStates[i].message);
				}
				msg.Append(")]");
                // The privacy entries are appended right after the custom states, with no opening
                // label of their own.
                CallbackListeners.PresenceService.PrivacyEntry[] privacyList = eventArgs.PrivacyList;
				for (int i = 0; i < privacyList.Length; i++)
				{
					if (i != 0)
					{
						msg.Append(",");
					}
					msg.Append("PrivacyEntryType: " + privacyList[i].privacyEntryType + "Allowed: " + privacyList[i].allowed + "Value: " + privacyList[i].value);
				}
				msg.Append(")]");
				// Adds the snapshot's scalar settings after the three lists, so one debug line
				// records the whole snapshot.
				msg.Append(" /AllOthersAllowed: " + eventArgs.AllOthersAllowed + " /CompanyAllowed: " + eventArgs.CompanyAllowed + " /CalendarIntegration: " + eventArgs.CalendarIntegration+ " /PhonePresenceOption: " + eventArgs.PhonePresenceOption);
				log.Debug(msg.ToString());
			}
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.OnPresenceSnapshot, no Handler set up to receive event.";
				AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnPresenceSnapshot");
        }

        internal void RaiseOnCustomPresenceStateUpdated(CustomPresenceStatesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnCustomPresenceStateUpdated");
            if (this.OnCustomPresenceStateUpdated != null)
            {
                this.OnCustomPresenceStateUpdated(this, eventArgs);
			if (log.IsDebugEnabled)
			{
				StringBuilder msg = new StringBuilder();
                msg.Append("PresenceAdaptor.RaiseOnCustomPresenceStateUpdated. ");
                msg.Append("[customPresenceStates = (");
                CallbackListeners.PresenceService.CustomPresenceState[] customPresenceStates = eventArgs.CustomPresenceStates;
				for (int i = 0; i < customPresenceStates.Length; i++)
				{
					if (i != 0)
					{
						msg.Append(",");
					}
                    // Entries are written message first, then state, unlike the snapshot log,
                    // which puts the state first.
                    msg.Append(customPresenceStates[i].message + "-" + customPresenceStates[i].state);
                }
				msg.Append(")]");
				log.Debug(msg.ToString());
			}
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.OnCustomPresenceStateUpdated, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnCustomPresenceStateUpdated");
        }

        internal void RaiseOnDerivedPresenceUpdated(DerivedPresenceUpdatedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnDerivedPresenceUpdated");
            if (this.OnDerivedPresenceUpdated != null)
            {
                this.OnDerivedPresenceUpdated(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    // PresenceDetails may be null here, so the debug branch checks it before
                    // reading any of its fields.
                    if (eventArgs.PresenceDetails == null)
                    {
                        log.Debug("PresenceAdaptor.RaiseOnDerivedPresenceUpdated. PresenceDetails null");
                    }
                    else
                    {
                        log.Debug("PresenceAdaptor.RaiseOnDerivedPresenceUpdated. [InMeeting = " + eventArgs.PresenceDetails.inMeeting + "/Message = " + eventArgs.PresenceDetails.message + "/OnThePhone = " + eventArgs.PresenceDetails.onThePhone + "/PresenceState = " + eventArgs.PresenceDetails.presenceState + "]");
                    }
                }
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.OnDerivedPresenceUpdated, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnDerivedPresenceUpdated");
        }

        internal void RaiseOnPresencePrivacyListUpdated(PresencePrivacyListUpdatedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnPresencePrivacyListUpdated");
            if (this.OnPresencePrivacyListUpdated != null)
            {
                this.OnPresencePrivacyListUpdated(this, eventArgs);

                // This summary is built whenever a handler exists, even when debug logging is off,
                // and it is used only by the debug line below.
                StringBuilder privacyListData = new StringBuilder();
                if (eventArgs.PrivacyList != null)
                {
                    // Entries are comma-joined with no trailing separator. Example: two entries
                    // give "a-T-True,b-T-False", unlike the trailing-comma form built in
                    // SetPrivacyList.
                    for (int i = 0; i < eventArgs.PrivacyList.Length; i++)
                    {
                        if (i != 0)
                        {
                            privacyListData.Append(",");
                        }
                        privacyListData.Append(eventArgs.PrivacyList[i].value + "-" + eventArgs.PrivacyList[i].privacyEntryType + "-" + eventArgs.PrivacyList[i].allowed);
                    }
                }
                if (log.IsDebugEnabled)
                {
                    // The IsAllow label in this log line carries the CompanyAllowed value.
                    log.Debug("PresenceAdaptor.RaiseOnPresencePrivacyListUpdated. [PrivacyList = (" + privacyListData.ToString() + ")/IsAllow = " + eventArgs.CompanyAllowed + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.OnPresencePrivacyListUpdated, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnPresencePrivacyListUpdated");
        }

        internal void RaiseOnSubscriptionRequest(PresenceSubscriptionRequestEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnSubscriptionRequest");
            if (this.OnSubscriptionRequest != null)
            {
                // Handlers receive the event arguments exactly as passed in, and any reply is
                // expected to come back through RespondToSubscriptionRequest.
                this.OnSubscriptionRequest(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceAdaptor.RaiseOnSubscriptionRequest. [ContactId = " + eventArgs.ContactId + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.OnSubscriptionRequest, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnSubscriptionRequest");
        }
        
        internal void RaiseOnCalendarIntegrationUpdatedRequest(CalendarIntegrationUpdatedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnCalendarIntegrationUpdatedRequest");
            if (this.OnCalendarIntegrationUpdatedRequest != null)
            {
                // Debug logging runs only after every handler has returned.
                this.OnCalendarIntegrationUpdatedRequest(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceAdaptor.RaiseOnCalendarIntegrationUpdatedRequest. [CalendarIntegration = " + eventArgs.CalendarIntegration + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.RaiseOnCalendarIntegrationUpdatedRequest, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnCalendarIntegrationUpdatedRequest");
        }

        internal void RaiseOnPhonePresenceOptionUpdatedRequest(PhonePresenceOptionUpdatedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnPhonePresenceOptionUpdatedRequest");
            if (this.OnPhonePresenceOptionUpdatedRequest != null)
            {
                // Same raise-then-log order as the other event methods; with no subscriber, the
                // back bridge gets a message instead.
                this.OnPhonePresenceOptionUpdatedRequest(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceAdaptor.RaiseOnPhonePresenceOptionUpdatedRequest. [PhonePresenceOption = " + eventArgs.PhonePresenceOption + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.RaiseOnPhonePresenceOptionUpdatedRequest, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnPhonePresenceOptionUpdatedRequest");
        }

        internal void RaiseOnOutOfOfficeUpdatedRequest(PresenceOnOutOfOfficeUpdatedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnOutOfOfficeUpdatedRequest");
            if (this.OnOutOfOfficeUpdatedRequest != null)
            {
                // The out-of-office status is logged only at debug level, after the handlers have
                // run.
                this.OnOutOfOfficeUpdatedRequest(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceAdaptor.RaiseOnOutOfOfficeUpdatedRequest. [Status = " + eventArgs.Status + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.RaiseOnOutOfOfficeUpdatedRequest, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnOutOfOfficeUpdatedRequest");
        }

        internal void RaiseOnOtherClientLoginDetectedRequest(PresenceOnOtherClientLoginDetectedEventArgs eventArgs)
        {
            log.Info("Entering PresenceAdaptor.RaiseOnOtherClientLoginDetectedRequest");
            if (this.OnOtherClientLoginDetectedRequest != null)
            {
                // The debug line records the other client's ClientId from the event arguments.
                this.OnOtherClientLoginDetectedRequest(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceAdaptor.RaiseOnOtherClientLoginDetectedRequest. [Status = " + eventArgs.ClientId + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for PresenceAdaptor.RaiseOnOtherClientLoginDetectedRequest, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting PresenceAdaptor.RaiseOnOtherClientLoginDetectedRequest");
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Every request method's catch block ends here. The error is logged only when debug
        /// logging is enabled, but the wrapping PresenceAdaptorException is thrown every time, with
        /// the original exception as its inner exception.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }

            throw new PresenceAdaptorException(msg, e);
        }

		/// <summary>
		/// Joins the elements with ", " for log messages. Example: {"a","b"} gives "a, b", and an
		/// empty array gives "". The array itself must not be null.
		/// </summary>
		private string FormateArray(string[] elements)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < elements.Length; i++)
			{
				// The separator is written before every element except the first, so the result
				// has no leading or trailing comma.
				if (i != 0)
				{
					sb.Append(", ");
				}
				sb.Append(elements[i]);
			}

			return sb.ToString();
		}
        #endregion
    }
}
