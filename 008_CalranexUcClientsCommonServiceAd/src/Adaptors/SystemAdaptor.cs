/*
 * Connects one client to a remote system service. Outgoing calls go through a proxy, and incoming
 * notifications from a callback listener are handed to the client's event handlers. The single
 * SystemAdaptor instance starts the listener and the proxy on separate threads. Four auto-reset
 * events order that start-up: the listener comes up first, then the proxy, and only then can
 * RegisterClient go ahead. The client id returned by RegisterClient is passed to every later proxy
 * call, so registration must come before the other service methods. Each remote failure is logged
 * and rethrown as SystemAdaptorException through LogAndThrowException. Each Raise method forwards
 * a notification to its handlers, or pushes a warning to AdaptorManager when no handler is
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using log4net;

using Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    /// <summary>
    /// All mutable state sits on the one object handed out by Instance. The caller's thread, the
    /// callback thread and the proxy thread all read and write the same fields and events. No
    /// member of this class takes a lock.
    /// </summary>
    public class SystemAdaptor
    {
        #region Singleton, Ctor
        /// <summary>
        /// Static, so every instance shares one logger. It is named after the declaring type found
        /// by reflection, so each message carries this class's full name. The debug checks
        /// elsewhere in the class read IsDebugEnabled from this logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        Startup starting;

        /// <summary>
        /// Stays null until the first read of Instance creates the adaptor.
        /// </summary>
        private static SystemAdaptor instance = null;

        /// <summary>
        /// Taken from SystemCallbackService.Instance in the constructor, so it is that class's
        /// shared object and not one built here. StartCallbackAsync starts it and Stop stops it.
        /// </summary>
        private SystemCallbackService systemCallbackService;
        /// <summary>
        /// Created fresh by the constructor. Its Proxy property is the target of every remote call
        /// in the service methods. StartProxyAsync starts it and Stop stops it.
        /// </summary>
        private ProxyService<SystemServiceClient> systemProxyService;

        /// <summary>
        /// Set by Stop to release the callback thread, which parks on this event after the listener
        /// starts. Because the event auto-resets, a single Set releases a single waiter.
        /// </summary>
        private AutoResetEvent callbackStartedEvent;
        /// <summary>
        /// Set by Stop to release the proxy thread. StartProxyAsync waits on this event after
        /// starting the proxy, and waits on it a second time after its try block ends.
        /// </summary>
        private AutoResetEvent proxyStartedEvent;
        /// <summary>
        /// Set by the proxy thread once StartProxyService returns. RegisterClient waits on it, so
        /// registration cannot reach the proxy before the proxy is up.
        /// </summary>
        private AutoResetEvent proxyReadyEvent;
        /// <summary>
        /// Set by the callback thread once StartCallbackService returns. The proxy thread waits on
        /// it before starting the proxy, which makes the listener always start before the proxy.
        /// </summary>
        private AutoResetEvent callbackReadyEvent;

        /// <summary>
        /// Set by RegisterClient from the service's reply. It is passed to every later proxy call
        /// and cleared to null by Unregister. It is logged only through
        /// PrintoutHelper.PrintSecuredClientId.
        /// </summary>
        private String clientId;

        /// <summary>
        /// Becomes true after a successful Subscribe and false after a successful Unsubscribe.
        /// While it is false, RaiseOnCapabilitiesUpdated drops the event without calling any
        /// handler.
        /// </summary>
        private bool serviceSubscribed = false;

        /// <summary>
        /// Assigned by StartSystemCallback and StartSystemProxy. Stop aborts both threads, and logs
        /// a warning instead when one of them is still null.
        /// </summary>
        private Thread callbackThread;
        private Thread proxyThread;

        /// <summary>
        /// All four events start unsignaled, so each WaitOne in the start-up handshake blocks until
        /// its matching Set runs. The constructor is private, so Instance is the only way to create
        /// the adaptor.
        /// </summary>
        private SystemAdaptor()
        {
            callbackStartedEvent = new AutoResetEvent(false);
            proxyStartedEvent = new AutoResetEvent(false);
            proxyReadyEvent = new AutoResetEvent(false);
            callbackReadyEvent = new AutoResetEvent(false);
            systemCallbackService = SystemCallbackService.Instance;
            systemProxyService = new ProxyService<SystemServiceClient>();
            // The handler is attached once, when the single instance is built. EventQueueManager
            // is static, so the subscription lasts as long as that manager keeps its handler list.
            EventQueueManager.NotificationTimeOut += EventQueueManager_NotificationTimeOut;
            
        }

        void EventQueueManager_NotificationTimeOut(object sender, Notifications.NotificationTimeoutEventArgs e)
        {
        }

        /// <summary>
        /// Singleton instance of the System Service Adaptor
        /// </summary>
        public static SystemAdaptor Instance
        {
            get
            {
                // The instance is created lazily on the first read. Later reads return that same
                // object, so the constructor and its event subscription run once per process,
                // assuming reads do not overlap.
                if (instance == null)
                {
                    instance = new SystemAdaptor();    
                }
                return instance;
            }
        }

        #endregion Singleton and Ctor

        #region Adaptor start and stop

        /// <summary>
        /// Start the System Service Callback process (Call on service subscribe - Internal)
        /// </summary>
        internal void StartSystemCallback()
        {
            // The catch covers only creating and starting the thread. A start failure inside
            // StartCallbackAsync is logged on the new thread and never arrives here.
            try
            {
                callbackThread = new Thread(StartCallbackAsync);
                // GetType() turns into the runtime type's full name when concatenated. The thread
                // name is therefore "CallbackThread_" followed by the namespace-qualified
                // SystemAdaptor name, which identifies the thread in a debugger or thread dump.
                callbackThread.Name = "CallbackThread_" + GetType();
                callbackThread.Start();
            }
            catch (SystemAdaptorStartException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Start the System Service Proxy process (Call on service subscribe - Internal)
        /// </summary>
        internal void StartSystemProxy()
        {
            try
            {
                // StartProxyAsync runs on this new thread. A SystemAdaptorStartException it throws
                // is raised on proxyThread, not here, so this catch only sees failures in creating
                // or starting the thread itself.
                proxyThread = new Thread(StartProxyAsync);
                proxyThread.Name = "ProxyThread_" + GetType();
                proxyThread.Start();
            }
            catch (SystemAdaptorStartException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Internal method to start the System Service Callback service as an asynchronous task.
        /// </summary>
        private void StartCallbackAsync()
        {
            log.Info("Starting System Callback Listener");
            try
            {
                // If this call throws one of the four caught types, the method logs and returns
                // before callbackReadyEvent is set. The proxy thread then stays blocked at its
                // first wait, and the proxy is never started.
                systemCallbackService.StartCallbackService();
                log.Info("System Callback Listener started.");
                // Signals the proxy thread that the listener is up. This is the first link in the
                // chain that ends with RegisterClient being allowed to go ahead.
                callbackReadyEvent.Set();
                // Parks this thread until Stop sets callbackStartedEvent in the finally after
                // StopCallbackService. The method then returns and the thread ends.
                callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                log.Error("ArgumentNullException - System Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - System Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - System Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - System Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Internal method to start the System Service Proxy service as an asynchronous task.
        /// </summary>
        private void StartProxyAsync()
        {
            log.Info("Starting System Proxy");
            try
            {
                // Blocks until the callback thread reports the listener as started. So even if
                // StartSystemProxy is called before StartSystemCallback, the proxy still starts
                // second.
                callbackReadyEvent.WaitOne();
                // On success this call reaches proxyReadyEvent.Set. Any of the eight caught
                // exception types skips the Set, so a RegisterClient already waiting on
                // proxyReadyEvent stays blocked.
                systemProxyService.StartProxyService();
                // proxyReadyEvent auto-resets, so this one signal admits one RegisterClient call.
                // A second RegisterClient call waits for another Set, which happens only at the
                // end of this method after Stop releases the thread.
                proxyReadyEvent.Set();
                log.Info("System Proxy Started.");
                // Holds the thread here until Stop sets proxyStartedEvent in the finally after
                // StopProxyService.
                proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                log.Error("ArguementException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                log.Error("TargetInvocationException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            catch (MethodAccessException e)
            {
                log.Error("MethodAccessException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            catch (MemberAccessException e)
            {
                log.Error("MemberAccessException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            catch (InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            catch (COMException e)
            {
                log.Error("COMException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                log.Error("TypeLoadException - System Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new SystemAdaptorStartException("System Proxy could not be started", e);
            }
            // Runs only after Stop has released the wait in the try block. The thread signals
            // proxyReadyEvent again and then parks on proxyStartedEvent once more. Stop's later
            // Abort call on proxyThread targets this second wait.
            proxyReadyEvent.Set();
            proxyStartedEvent.WaitOne();
        }

        /// <summary>
        /// Stop the System Service Adaptor and free up resources (Call on service shutdown) - Internal
        /// </summary>
        internal void Stop()
        {
            // Teardown order is proxy, then callback listener, then both threads, then an event
            // reset. Each finally releases the matching parked thread even when the stop call
            // throws. A proxy stop failure is rethrown after the later steps run, while any other
            // throw still ends Stop before the later steps run.
            log.Info("Stopping System Adaptor");
            // Holds a proxy stop failure instead of throwing it at once. Keeping it lets the
            // callback stop, the thread aborts and the event resets still run, and the exception
            // is thrown at the very end.
            SystemAdaptorStopException proxyStopException = null;
            try
            {
                systemProxyService.StopProxyService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the System Service Proxy.");
                proxyStopException = new SystemAdaptorStopException("Could Not Stop the System Service Proxy.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the System Service Proxy.");
                proxyStopException = new SystemAdaptorStopException("Could Not Stop the System Service Proxy.", e);
            }
            finally
            {
                // Runs whether or not StopProxyService threw, so the proxy thread parked in
                // StartProxyAsync is released even when the proxy could not be stopped.
                proxyStartedEvent.Set();
            }
            try
            {
                // Unlike the proxy step, a failure here throws straight away. The thread aborts
                // and event resets below are skipped, although the finally still sets
                // callbackStartedEvent.
                systemCallbackService.StopCallbackService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the System Service Callback.");
                throw new SystemAdaptorStopException("Could Not Stop the System Service Callback.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the System Service Callback.");
                throw new SystemAdaptorStopException("Could Not Stop the System Service Callback.", e);
            }
            finally
            {
                // Releases the callback thread parked after StartCallbackService, whether or not
                // StopCallbackService threw.
                callbackStartedEvent.Set();
            }

            try
            {
                // A null thread means StartSystemCallback never assigned it. The step logs a
                // warning and goes on to the proxy thread instead of failing.
                if (callbackThread != null) 
                {
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn("The System Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new SystemAdaptorException("Could not abort thread used to host System Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new SystemAdaptorException("Could not abort thread used to host System Callback Listener.", e);
            }
            catch (ThreadAbortException)
            {
                callbackThread.Join();
                callbackThread = null;
            }

            try
            {
                if (proxyThread != null)
                {
                    proxyThread.Abort();
                }
                else
                {
                    log.Warn("The System Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new SystemAdaptorException("Could not abort thread used to host System Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new SystemAdaptorException("Could not abort thread used to host System Proxy.", e);
            }
            catch (ThreadAbortException)
            {
                proxyThread.Join();
                proxyThread = null;
            }

            log.Info("System Adaptor Stopped.");
            // Clears any signal left unconsumed, such as a Set on an event whose thread had
            // already ended. This way a later start-up handshake begins from unsignaled events,
            // just as after the constructor.
            callbackReadyEvent.Reset();
            callbackStartedEvent.Reset();
            proxyReadyEvent.Reset();
            proxyStartedEvent.Reset();
            // A proxy stop failure saved earlier surfaces here, after every other teardown step
            // has run. If no such failure happened, Stop returns normally.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }
        }

        /// <summary>
        /// Test if the adaptor has been started
        /// </summary>
        internal bool AdaptorStarted
        {
            get 
            { 
                // The single & is not short-circuit, so both IsHostStarted and IsProxyStarted are
                // always read. The result is true only when the listener and the proxy both report
                // started.
                return systemCallbackService.IsHostStarted & systemProxyService.IsProxyStarted; 
            }
        }
        #endregion Adaptor Start and Stop

        #region Service Methods

        #region On/Off Methods

        /// <summary>
        /// Subscribe the registered client to the system service.
        /// </summary>
        public void Subscribe()
        {
            log.Info("Entering SystemAdaptor.Subscribe");
            try
            {
                // Uses the clientId stored by RegisterClient. Before registration or after
                // Unregister, the service receives null here.
                systemProxyService.Proxy.subscribe(clientId);
                // Set only after the remote call returns. A failed subscribe leaves the flag
                // unchanged, so capability updates stay suppressed.
                serviceSubscribed = true;
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.Subscribe - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.Subscribe - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.Subscribe - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.Subscribe - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.Subscribe - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            // LogAndThrowException always throws, so this exit line is logged only when the remote
            // call succeeded. The same holds for the exit log and return in every service method
            // below.
            log.Info("Exiting SystemAdaptor.Subscribe");
        }

        /// <summary>
        /// Unsubscribe the registered client from the system service and reset the system capabilities.
        /// </summary>
        public void Unsubscribe()
        {
            log.Info("Entering SystemAdaptor.Unsubscribe");
            try
            {
                systemProxyService.Proxy.unsubscribe(clientId);
                log.Info("Resetting the System Service Capabilities");
                // Handlers receive an empty capability array while serviceSubscribed is still
                // true. If the flag were cleared first, RaiseOnCapabilitiesUpdated would suppress
                // this reset.
                RaiseOnCapabilitiesUpdated(new SystemCapabilitiesUpdatedEventArgs(new CallbackListeners.SystemService.SystemCapability[0]));
                // Cleared only after a successful unsubscribe and the capability reset. If the
                // remote call fails, the flag stays true and updates keep flowing.
                serviceSubscribed = false;
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.Unsubscribe - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.Unsubscribe - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.Unsubscribe - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.Unsubscribe - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.Unsubscribe - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.Unsubscribe");
        }

        /// <summary>
        /// Client registration with the core component. Waits until the proxy is ready.
        /// </summary>
        /// <param name="clientName">Product Name.</param> 
        /// <param name="securityKey">Encryption key used to encode and decode passwords.</param>
        /// <param name="profileName">Path of the profile to use.</param>
        /// <param name="callbackUrl">Callback URI for the event processing service.</param>
        /// <returns>Unique Session ID for this connection.</returns>
        public String RegisterClient(String clientName, String securityKey, String profileName, String callbackUrl)
        {
            log.Info("Entering SystemAdaptor.RegisterClient");
            try
            {
                // Assigned before the proxy wait, so PrintoutHelper.ClientName is updated even
                // when registration then fails.
                PrintoutHelper.ClientName = clientName;
                // Blocks with no timeout until the proxy thread signals proxyReadyEvent. If the
                // proxy never starts, this call does not return.
                proxyReadyEvent.WaitOne();
                // If the call throws, clientId keeps its previous value and the method ends by
                // throwing.
                clientId = systemProxyService.Proxy.registerClient(clientName, securityKey, profileName, callbackUrl);
            }
            catch (NullReferenceException e)
            {
                // The security key appears only as the literal ****. The client name, profile name
                // and callback URL are logged as given.
                String msg = "SystemAdaptor.RegisterClient - NullReferenceException [ClientName = " + clientName + "/SecurityKey = ****/ProfileName = " + profileName + "/CallbackUrl = " + callbackUrl + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.RegisterClient - FaultException [ClientName = " + clientName + "/SecurityKey = ****/ProfileName = " + profileName + "/CallbackUrl = " + callbackUrl + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.RegisterClient - TimeoutException [ClientName = " + clientName + "/SecurityKey = ****/ProfileName = " + profileName + "/CallbackUrl = " + callbackUrl + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.RegisterClient - CommunicationException [ClientName = " + clientName + "/SecurityKey = ****/ProfileName = " + profileName + "/CallbackUrl = " + callbackUrl + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.RegisterClient - ObjectDisposedException [ClientName = " + clientName + "/SecurityKey = ****/ProfileName = " + profileName + "/CallbackUrl = " + callbackUrl + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.RegisterClient. [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]");
            return clientId;
        }

        /// <summary>
        /// Unregister the client session. The client ID cannot be used after its session is no longer registered.
        /// </summary>
        public void Unregister()
        {
            log.Info("Entering SystemAdaptor.Unregister");
            try
            {
                // The client id is sent as it stands, and is cleared below only if this call
                // succeeds.
                systemProxyService.Proxy.unregisterClient(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.UnregisterClient - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.UnregisterClient - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.UnregisterClient - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.UnregisterClient - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.UnregisterClient - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            // Reached only on success. Later service methods then send a null client id until
            // RegisterClient runs again.
            clientId = null;
            log.Info("Exiting SystemAdaptor.UnregisterClient");
        }

        #endregion On/Off Methods

        #region Properties

        /// <summary>
        /// Set the client's log level to the specified value
        /// </summary>
        /// <param name="level">Log level the system service should use</param>
        public void SetLogLevel(LogLevel level)
        {
            log.Info("Entering SystemAdaptor.SetLogLevel");
            try
            {
                // The level is passed to the service as given. Error messages print it through the
                // enum's ToString.
                systemProxyService.Proxy.setLogLevel(clientId, level);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.SetLogLevel - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/Level = " + level + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.SetLogLevel - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/Level = " + level + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.SetLogLevel - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/Level = " + level + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.SetLogLevel - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/Level = " + level + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.SetLogLevel - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/Level = " + level + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.SetLogLevel");
        }

        /// <summary>
        /// Get product information of the core component
        /// </summary>
        /// <returns>Information of the core component</returns>
        public ProductInformation GetProductInformation()
        {
            log.Info("Entering SystemAdaptor.GetProductInformation");
            // Starts as null only to satisfy C# definite assignment. The compiler cannot see that
            // LogAndThrowException always throws, so the null value is never returned.
            ProductInformation information = null;
            try
            {
                information = systemProxyService.Proxy.getProductInformation(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.GetProductInformation - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.GetProductInformation - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.GetProductInformation - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.GetProductInformation - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.GetProductInformation - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);

            }

            log.Info("Exiting SystemAdaptor.GetProductInformation");
            return information;
        }

        /// <summary>
        /// Get the name of the profile the client should use
        /// </summary>
        /// <returns>Name of the profile the client should use</returns>
        public String GetProfileName()
        {
            log.Info("Entering SystemAdaptor.GetProfielName");
            String profileName = null;
            try
            {
                profileName = systemProxyService.Proxy.getProfileName(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.GetProfileName - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.GetProfileName - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.GetProfileName - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.GetProfileName - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.GetProfileName - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.GetProfileName");
            return profileName;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sends a heartbeat to the system service.
        /// </summary>
        /// <returns>The result reported by the system service</returns>
        internal bool Heartbeat()
        {
            log.Info("Entering SystemAdaptor.Heartbeat");
            bool success = false;
            try
            {
                // The service's own bool is returned as it stands. A communication failure throws
                // rather than returning false.
                success = systemProxyService.Proxy.heartbeat(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.Heartbeat - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.Heartbeat - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.Heartbeat - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.Heartbeat - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.Heartbeat - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.Heartbeat");
            return success;
        }

        /// <summary>
        /// Clear the event queue and refresh the client
        /// </summary>
        public void RefreshClient()
        {
            log.Info("Entering SystemAdaptor.RefreshClient");
            try
            {
                // The local event queue is cleared before the remote refresh. If refreshClient
                // then fails, the queued items are already gone.
                EventQueueManager.ClearItems();
                systemProxyService.Proxy.refreshClient(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.RefreshClient - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.RefreshClient - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.RefreshClient - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.RefreshClient - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.RefreshClient - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.RefreshClient");
        }

        #endregion Methods

        #region Accessors

        /// <summary>
        /// Get the log level of the service
        /// </summary>
        /// <returns>Log level of the service</returns>
        public LogLevel GetLogLevel()
        {
            log.Info("Entering SystemAdaptor.GetLogLevel");
            // LogLevel.DEFAULT only gives the local a definite value. Every failure path throws,
            // so this default is never returned.
            LogLevel level = LogLevel.DEFAULT;
            try
            {
                level = systemProxyService.Proxy.getLogLevel(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.GetLogLevel - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.GetLogLevel - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.GetLogLevel - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.GetLogLevel - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.GetLogLevel - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.GetLogLevel");
            return level;
        }

        /// <summary>
        /// Get the list of services and their credentials
        /// </summary>
        /// <returns>List of services and their credentials</returns>
        public ServiceCredentials[] GetCredentials()
        {
            log.Info("Entering SystemAdaptor.GetCredentials");
            ServiceCredentials[] credentials = null;

            try
            {
                credentials = systemProxyService.Proxy.getCredentials(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.GetCredentials - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.GetCredentials - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.GetCredentials - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.GetCredentials - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.GetCredentials - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.GetCredentials");
            return credentials;
        }

        /// <summary>
        /// Set the credentials to use for the specified serivces 
        /// </summary>
        /// <param name="credentials">List of credentials to set for service</param>
        /// <param name="rememberCredentials">True to remember credentials, False to keep credentials just for this connection</param>
        public void SetCredentials(Credentials[] credentials, bool rememberCredentials)
        {
            log.Info("Entering SystemAdaptor.SetCredentials");
            try
            {
                systemProxyService.Proxy.setCredentials(clientId, credentials, rememberCredentials);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.SetCredentials - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.SetCredentials - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.SetCredentials - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.SetCredentials - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.SetCredentials - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.SetCredentials");
        }

        /// <summary>
        /// Gets the information about the various services available on the system core component
        /// </summary>
        /// <returns>The services available on the system core component, and their status information.</returns>
        public ServiceClients.SystemService.ServiceInformation[] GetServicesInformation()
        {
            log.Info("Entering SystemAdaptor.GetServicesInformation");
            ServiceClients.SystemService.ServiceInformation[] information = null;

            try
            {
                information = systemProxyService.Proxy.getServicesInformation(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.GetServicesInformation - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.GetServicesInformation - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.GetServicesInformation - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.GetServicesInformation - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.GetServicesInformation - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.GetServicesInformation");
            return information;
        }

        /// <summary>
        /// Set the servers and their address types to use for various services
        /// </summary>
        /// <param name="serverAddressTypes">List of servers and their address types to use for various services</param>
        public void SetServerAddressTypes(ServerAddressType[] serverAddressTypes)
        {
            log.Info("Entering SystemAdaptor.SetServerAddressTypes");

            StringBuilder serverAddressTypesString = new StringBuilder();

            String serverAddressTypesListString = "";

            // The string built here is used only in the error messages. The proxy call below
            // always receives the array as passed, including null.
            if (serverAddressTypes != null)
            {
                foreach (ServerAddressType sat in serverAddressTypes)
                {
                    // Each entry becomes "serverType-address," and the final comma is removed
                    // below. For example, entries (A, x) and (B, y) give "A-x,B-y,", which becomes
                    // "A-x,B-y".
                    serverAddressTypesString.Append(sat.serverType + "-" + sat.address + ",");
                }

                // An empty array leaves the builder empty, so nothing is removed and the list
                // string is "". A null array skips this block, and the list string also stays "".
                if (serverAddressTypesString.Length > 0)
                {
                    serverAddressTypesString.Remove(serverAddressTypesString.Length - 1, 1);
                }

                serverAddressTypesListString = serverAddressTypesString.ToString();
            }

            try
            {
                systemProxyService.Proxy.setServerAddressTypes(clientId, serverAddressTypes);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.SetServerAddressTypes - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/ServerAddressTypes = (" + serverAddressTypesListString + ")]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.SetServerAddressTypes - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/ServerAddressTypes = (" + serverAddressTypesListString + ")]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.SetServerAddressTypes - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/ServerAddressTypes = (" + serverAddressTypesListString + ")]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.SetServerAddressTypes - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/ServerAddressTypes = (" + serverAddressTypesListString + ")]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.SetServerAddressTypes - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "/ServerAddressTypes = (" + serverAddressTypesListString + ")]";
                LogAndThrowException(msg, e);
            }
            
            log.Info("Exiting SystemAdaptor.SetServerAddressTypes");
        }

        /// <summary>
        /// Get the list of servers and their address types
        /// </summary>
        /// <returns>List of servers and their address types</returns>
        public ServerAddressType[] GetServerAddressTypes()
        {
            log.Info("Entering SystemAdaptor.GetServerAddressTypes");

            ServerAddressType[] serverAddressTypes = null;

            try
            {
                serverAddressTypes = systemProxyService.Proxy.getServerAddressTypes(clientId);
            }
            catch (NullReferenceException e)
            {
                String msg = "SystemAdaptor.GetServerAddressTypes - NullReferenceException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (FaultException e)
            {
                String msg = "SystemAdaptor.GetServerAddressTypes - FaultException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                String msg = "SystemAdaptor.GetServerAddressTypes - TimeoutException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                String msg = "SystemAdaptor.GetServerAddressTypes - CommunicationException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                String msg = "SystemAdaptor.GetServerAddressTypes - ObjectDisposedException [ClientId = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting SystemAdaptor.GetServerAddressTypes");
            return serverAddressTypes;
        }

        #endregion Accessors
        #endregion Service Methods

        #region Events

        #region OnError
        /// <summary>
        /// This event notifies an external handler that an error has occurred.
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// Internal method to raise the OnError event
        /// </summary>
        /// <param name="eventArgs">Error information</param>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering SystemAdaptor.RaiseOnError");

            // With a handler attached, handlers run first and the debug line is logged after them.
            // With no handler, the error code goes to AdaptorManager's back bridge and to a
            // warning log.
            if (OnError != null)
            {
                OnError(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("SystemAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                String errorMessage = "Cannot publish event for SystemAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);
                log.Warn(errorMessage);
            }
            log.Info("Exiting SystemAdaptor.RaiseOnError");
        }
        #endregion OnError

        #region OnCapabilitiesUpdated

        /// <summary>
        /// This event notifies an external handler when a System Capability is updated.
        /// </summary>
        public event EventHandler<SystemCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        /// <summary>
        /// Internal method to raise the OnCapabilitiesUpdated event
        /// </summary>
        /// <param name="eventArgs">System Capabilities</param>
        internal void RaiseOnCapabilitiesUpdated(SystemCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering SystemAdaptor.RaiseOnCapabilitiesUpdated");

            // A suppressed update is only logged as a warning. Unlike a missing handler, nothing
            // is pushed to the back bridge.
            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else
            {
                if (OnCapabilitiesUpdated != null)
                {
                    OnCapabilitiesUpdated(this, eventArgs);

                    if (log.IsDebugEnabled)
                    {
                        StringBuilder text = new StringBuilder("SystemAdaptor.RaiseOnCapabilitiesUpdated [Capabilities = ");

                        // Each capability is appended with a trailing comma. Capabilities a and b
                        // log as "[Capabilities = a,b,]", an empty array logs as "[Capabilities =
                        // ]", and null logs as "[Capabilities = NULL]".
                        if (eventArgs.Capabilities != null)
                        {
                            foreach (CallbackListeners.SystemService.SystemCapability sc in eventArgs.Capabilities)
                            {
                                text.Append(sc.ToString() + ",");
                            }
                        }
                        else
                        {
                            text.Append("NULL");
                        }

                        text.Append("]");
                        log.Debug(text.ToString());
                    }

                }
                else
                {
                    String warnMessage = "Cannot publish event for SystemAdaptor.OnCapabilitiesUpdated, no Handler set up to receive event.";
                    AdaptorManager.Instance.PushMessageToBackBridge(warnMessage);
                    log.Warn(warnMessage);
                }
            }

            log.Info("Exiting SystemAdaptor.RaiseOnCapabilitiesUpdated");
        }

        #endregion OnCapabilitiesUpdated

        #region OnCoreStarted

        /// <summary>
        /// This event notifies an external handler when the system service is started.
        /// </summary>
        public event EventHandler<SystemCoreStartedEventArgs> OnCoreStarted;

        /// <summary>
        /// Internal method to raise the OnCoreStarted event
        /// </summary>
        /// <param name="eventArgs">Core start information</param>
        internal void RaiseOnCoreStarted(SystemCoreStartedEventArgs eventArgs)
        {
            log.Info("Entering SystemAdaptor.RaiseOnCoreStarted");

            if (OnCoreStarted != null)
            {
                // The port and security key file reach ConfigurationHelper only when a handler is
                // attached, and before that handler runs. With no handler, neither value is
                // stored.
                ConfigurationHelper.Instance.CorePort = eventArgs.PortNumber;
                ConfigurationHelper.Instance.SecurityKeyFile = eventArgs.SecurityKeyFile;

                OnCoreStarted(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("SystemAdaptor.RaiseOnCoreStarted. [PortNumber = " + eventArgs.PortNumber + "/SecurityKeyFile = " + eventArgs.SecurityKeyFile + "]");
                }

            }
            else
            {
                String warnMessage = "Cannot publish event for SystemAdaptor.OnCoreStarted, no Handler set up to receive event." + "[PortNumber = " + eventArgs.PortNumber + "/SecurityKeyFile = " + eventArgs.SecurityKeyFile + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(warnMessage);
                log.Warn(warnMessage);
            }

            log.Info("Exiting SystemAdaptor.RaiseOnCoreStarted");
        }

        #endregion OnCoreStarted

        #region OnSystemSnapshot

        /// <summary>
        /// This event notifies an external handler when a snapshot of the system information is received.
        /// </summary>
        public event EventHandler<SystemSnapshotEventArgs> OnSystemSnapshot;

        /// <summary>
        /// Internal method to raise the OnSystemSnapshot event
        /// </summary>
        /// <param name="eventArgs">System Snapshot</param>
        internal void RaiseOnSystemSnapshot(SystemSnapshotEventArgs eventArgs)
        {
            log.Info("Entering SystemAdaptor.RaiseOnSystemSnapshot");

            if (OnSystemSnapshot != null)
            {
                OnSystemSnapshot(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Builds three bracketed sections: capabilities separated by commas, health
                    // entries as friendlyName-status/, and services as name-state/. Each list
                    // keeps its trailing separator, and a null list shows as NULL.
                    StringBuilder text = new StringBuilder("SystemAdaptor.RaiseOnSystemSnapshot [Capabilities = ");

                    if (eventArgs.Capabilities != null)
                    {
                        foreach (CallbackListeners.SystemService.SystemCapability sc in eventArgs.Capabilities)
                        {
                            text.Append(sc.ToString() + ",");
                        }
                    }
                    else
                    {
                        text.Append("NULL");
                    }

                    text.Append("][ServerHealthInfo = ");

                    if (eventArgs.ServerHealthInformation != null)
                    {
                        foreach (CallbackListeners.SystemService.ServerHealthInformation shi in eventArgs.ServerHealthInformation)
                        {
                            text.Append(shi.serverFriendlyName + "-" + shi.status.ToString() + "/");
                        }
                    }
                    else
                    {
                        text.Append("NULL");
                    }

                    text.Append("][ServerInformation = ");

                    if (eventArgs.ServiceInformation != null)
                    {
                        foreach (CallbackListeners.SystemService.ServiceInformation si in eventArgs.ServiceInformation)
                        {
                            text.Append(si.name + "-" + si.state.ToString() + "/");
                        }
                    }
                    else
                    {
                        text.Append("NULL");
                    }

                    text.Append("]");
                    log.Debug(text.ToString());
                }
            }
            else
            {
                String warnMessage = "Cannot publish event for SystemAdaptor.OnSystemSnapshot, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(warnMessage);
                log.Warn(warnMessage);
            }

            log.Info("Exiting SystemAdaptor.RaiseOnSystemSnapshot");
        }

        #endregion OnSystemSnapshot

        #region OnServerHealthUpdated

        /// <summary>
        /// This event notifies an external handler when the server health information is updated.
        /// </summary>
        public event EventHandler<SystemServerHealthUpdatedEventArgs> OnServerHealthUpdated;

        /// <summary>
        /// Internal method to raise the OnServerHealthUpdated event
        /// </summary>
        /// <param name="eventArgs">Server Health information</param>
        internal void RaiseOnServerHealthUpdated(SystemServerHealthUpdatedEventArgs eventArgs)
        {
            log.Info("Entering SystemAdaptor.RaiseOnServerHealthUpdated");

            if (OnServerHealthUpdated != null)
            {
                OnServerHealthUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder text = new StringBuilder("SystemAdaptor.RaiseOnServerHealthUpdated [ServerHealthInfo = ");

                    if (eventArgs.ServerHealthInformation != null)
                    {
                        foreach (CallbackListeners.SystemService.ServerHealthInformation shi in eventArgs.ServerHealthInformation)
                        {
                            text.Append(shi.serverFriendlyName + "-" + shi.status.ToString() + "/");
                        }
                    }
                    else
                    {
                        text.Append("NULL");
                    }

                    text.Append("]");
                    log.Debug(text.ToString());
                }
            }
            else
            {
                String warnMessage = "Cannot publish event for SystemAdaptor.OnServerHealthUpdated, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(warnMessage);
                log.Warn(warnMessage);
            }

            log.Info("Exiting SystemAdaptor.RaiseOnServerHealthUpdated");
        }

        #endregion OnServerHealthUpdated

        #region OnServiceInformationUpdated

        /// <summary>
        /// This event notifies an external handler when the service information is updated.
        /// </summary>
        public event EventHandler<SystemServiceInformationUpdatedEventArgs> OnServiceInformationUpdated;

        /// <summary>
        /// Internal method to raise the OnServiceInformationUpdated event
        /// </summary>
        /// <param name="eventArgs">Service Information</param>
        internal void RaiseOnServiceInformationUpdated(SystemServiceInformationUpdatedEventArgs eventArgs)
        {
            log.Info("Entering SystemAdaptor.RaiseOnServiceInformationUpdated");

            if (OnServiceInformationUpdated != null)
            {
                OnServiceInformationUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The section label reads ServerHealthInfo, but it is filled from
                    // eventArgs.ServiceInformation, one name-state/ entry per service.
                    StringBuilder text = new StringBuilder("SystemAdaptor.RaiseOnServiceInformationUpdated [ServerHealthInfo = ");

                    if (eventArgs.ServiceInformation != null)
                    {
                        foreach (CallbackListeners.SystemService.ServiceInformation si in eventArgs.ServiceInformation)
                        {
                            text.Append(si.name + "-" + si.state.ToString() + "/");
                        }
                    }
                    else
                    {
                        text.Append("NULL");
                    }

                    text.Append("]");
                    log.Debug(text.ToString());
                }
            }
            else
            {
                String warnMessage = "Cannot publish event for SystemAdaptor.OnServiceInformationUpdated, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(warnMessage);
                log.Warn(warnMessage);
                // This early return means the Exiting line is logged only when a handler was
                // invoked.
                return;
            }

            log.Info("Exiting SystemAdaptor.RaiseOnServiceInformationUpdated");
        }

        #endregion OnServiceInformationUpdated

        #endregion Events

        #region Exception Logging Helper

        /// <summary>
        /// The message is logged at Error level only while debug logging is on, but the exception
        /// is thrown every time. So callers see SystemAdaptorException, with the original as inner
        /// exception, whatever the log level.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }
            throw new SystemAdaptorException(msg, e);
        }

        #endregion Exception Logging Helper
    }
}
