/*
 * ConfigAdaptor is a lazily created singleton that connects the client to a remote configuration
 * service over two channels: an outgoing proxy for subscribe, unsubscribe, create, update and
 * delete calls, and an incoming callback listener whose messages are raised here as events.
 * StartProxyAsync and StartCallbackAsync each open their channel on a hosting thread and then
 * block on an inherited started event until Stop sets it, so the channels stay open until
 * shutdown. Each outgoing call checks the proxy service, sends the context's client id with the
 * request, and turns WCF failures into ConfigAdaptorException. The Raise methods pass each event
 * to its subscribers or, when none are attached, report it to AdaptorManager's back bridge. The
 * inherited serviceSubscribed flag ties these together: Subscribe sets it, Unsubscribe clears it,
 * and capability updates are delivered only while it is true.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using System.Text;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    /// <summary>
    /// Config Adaptor
    /// </summary>
    public class ConfigAdaptor : Adaptor
    {
        /// <summary>
        /// Holds the single adaptor. The Instance getter creates it on first access, and every
        /// later access returns that same object.
        /// </summary>
        private static ConfigAdaptor instance;
        
        /// <summary>
        /// The shared callback listener from ConfigCallbackService.Instance. StartCallbackAsync
        /// starts it, Stop stops it, and AdaptorStarted reads its IsHostStarted flag.
        /// </summary>
        private ConfigCallbackService configCallbackService;
        /// <summary>
        /// Owns the outgoing WCF client. Every public service method calls through its Proxy, and
        /// AdaptorStarted reads its IsProxyStarted flag.
        /// </summary>
        private ProxyService<ConfigServiceClient> configProxyService;

        /// <summary>
        /// The constructor is private, so the Instance getter is the only way to get an adaptor.
        /// The constructor runs once per singleton, so one proxy service is built and reused across
        /// every later Start and Stop.
        /// </summary>
        private ConfigAdaptor()
        {
            configCallbackService = ConfigCallbackService.Instance;
            configProxyService = new ProxyService<ConfigServiceClient>();
        }
       
        /// <summary>
        /// Public method that will create the singleton instance when called
        /// </summary>
        public static ConfigAdaptor Instance
        {
            // The object is built on the first read of Instance, not when the class loads, so the
            // callback listener and proxy service are created only when the adaptor is first used.
            get
            {
                if (instance == null)
                {
                    instance = new ConfigAdaptor();
                }

                return instance;
            }
        }
      
        #region Adaptor method implementation

        /// <summary>
        /// Stop shuts the adaptor down in a fixed order: proxy, then callback listener, then the
        /// callback hosting thread, then the proxy hosting thread. Any failure is wrapped in a
        /// ConfigAdaptorException. A proxy stop failure is thrown once the later steps have run;
        /// after any other failure the later steps are skipped.
        /// </summary>
        internal override void Stop()
        {
            log.Info("Stopping Config Adaptor");
            // A proxy stop failure is stored here and not thrown right away, so the listener and
            // both hosting threads still get shut down. It is thrown at the end of Stop.
            ConfigAdaptorException proxyStopException = null;
            
            try
            {
                // The finally block sets proxyStartedEvent even if StopProxyService throws a type
                // not caught here. The proxy hosting thread, which is blocked in WaitOne inside
                // StartProxyAsync, is then always released.
                try
                {
                    configProxyService.StopProxyService();
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the Config Proxy.");
                    proxyStopException = new ConfigAdaptorException("Could Not Stop the Config Proxy.", e);
                }
                catch (TimeoutException te)
                {
                    log.Error("TimeoutException - Could Not Stop the Config Proxy.");
                    proxyStopException = new ConfigAdaptorException("Could Not Stop the Config Proxy.", te);
                }
            }
            finally
            {
                // Release the thread waiting on proxyStartedEvent
                proxyStartedEvent.Set();
            }

            // A listener stop failure is thrown immediately, unlike the proxy case. The finally
            // block still sets callbackStartedEvent before the exception leaves, but the two
            // thread aborts below do not run.
            try
            {
                try
                {
                    configCallbackService.StopCallbackService();
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the Config Callback Listener.");
                    throw new ConfigAdaptorException("Could Not Stop the Config Callback Listener.", e);
                }
                catch (TimeoutException te)
                {
                    log.Error("TimeoutException - Could Not Stop the Config Callback Listener.");
                    throw new ConfigAdaptorException("Could Not Stop the Config Callback Listener.", te);
                }
            }
            finally
            {
                // Release the thread waiting on callbackStartedEvent
                callbackStartedEvent.Set();
            }

            // A null thread is only logged and is not treated as an error. Stop can therefore run
            // after a partial start, which is how Start uses it when the inherited startup fails.
            try
            {
                if (callbackThread != null)
                {
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Config Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new ConfigAdaptorException("Could not abort thread used to host Config Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new ConfigAdaptorException("Could not abort thread used to host Config Callback Listener.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Wait for the thread to finish
                callbackThread.Join();
                // The field is cleared only in this ThreadAbortException branch. After a normal
                // Abort call, callbackThread still refers to the aborted thread.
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
                    log.Warn("The Config Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException e)
            {
                throw new ConfigAdaptorException("Could not abort thread used to host Config Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new ConfigAdaptorException("Could not abort thread used to host Config Proxy.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Wait for the thread to finish
                proxyThread.Join();
                // As with the callback thread, proxyThread is cleared only in this branch. After a
                // normal abort the field keeps its old reference.
                proxyThread = null;
            }

            // Reached only when the listener stop and both aborts succeeded. The stored proxy
            // failure is thrown now, so a caller sees it only after the rest of the shutdown has
            // run.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Config Adaptor stopped.");
        }

        /// <summary>
        /// Start wraps the inherited startup and on failure tears down whatever partly came up
        /// before passing the error on.
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting Config Adaptor.");

            try
            {
                base.Start(); 
            }
            catch (AdaptorException e)
            {
                // Stop runs before the error is logged and rethrown. Threads and channels left by
                // a partial start are released first, and the events they block on are set. If
                // Stop itself throws, that exception leaves Start in place of e.
                this.Stop();
                log.Error("AdaptorException Occured when bringing up Config Service. InnerException = " + e.InnerException.GetType());
                throw e;
            }

            log.Info("Config Adaptor started.");
        }
      
        /// <summary>
        /// This runs on the callback hosting thread. Each start failure is logged with its type and
        /// message, and the thread ends.
        /// </summary>
        internal override void StartCallbackAsync(Object state)
        {
            log.Info("Starting Config Callback Listener");

            // StartCallbackService must return before WaitOne is reached. After that the thread
            // stays parked until Stop sets callbackStartedEvent, and then the method returns.
            try
            {
                configCallbackService.StartCallbackService();
                log.Info("Config Callback Listener started.");
                // This blocks the hosting thread for as long as the adaptor runs. Stop's finally
                // block is what wakes it.
                callbackStartedEvent.WaitOne(); 
            }
            catch (ArgumentNullException e)
            {
                log.Error("ArgumentNullException - Config Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - Config Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Config Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Config Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Runs on the proxy hosting thread. It opens the proxy service and then parks on
        /// proxyStartedEvent until Stop sets it.
        /// </summary>
        internal override void StartProxyAsync(Object state)
        {
            log.Info("Starting Config Proxy");
            
            try
            {
                // Each failure type caught below is logged with its type and message and rethrown
                // as ConfigAdaptorException with the original exception inside. Unlike the
                // callback thread, which swallows its failures, this thread ends with an
                // exception.
                configProxyService.StartProxyService();
                log.Info("Config Proxy Started.");
                // Reached only after StartProxyService returns. Stop sets this event in its
                // finally block, even when the proxy stop fails.
                proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                log.Error("ArguementException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                log.Error("TargetInvocationException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
            catch (System.MethodAccessException e)
            {
                log.Error("MethodAccessException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
            catch (System.MemberAccessException e)
            {
                log.Error("MemberAccessException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Error("COMException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
            catch (System.TypeLoadException e)
            {
                log.Error("TypeLoadException - Config Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new ConfigAdaptorException("Config Proxy could not be started", e);
            }
        }

        /// <summary>
        /// The started flag is recomputed on every read. For example, a started listener with a
        /// proxy that is not yet started gives false. The result is stored in the inherited
        /// adaptorStarted field before the base getter is returned.
        /// </summary>
        internal override Boolean AdaptorStarted
        {
            get
            {
                // Determine if the config callback service has been started and the initial connection to the Config Service has been established. If so, we consider the Adaptor to have been started.
                adaptorStarted = configCallbackService.IsHostStarted & configProxyService.IsProxyStarted;
                return base.AdaptorStarted;
            }
        }
       
        #endregion Adaptor method implementation
      
        #region Service registeration and events setup

        /// <summary>
        /// Subscribes to the Configuration Service.
        /// <para>An event will be published back up through the <c>OnConfigSnapShot</c> Event.</para>
        /// </summary>
        public override void Subscribe()
        {
            log.Info("Entering ConfigAdaptor.Subscribe");

            // This guard throws a ConfigAdaptorException that wraps a new NullReferenceException.
            // No proxy call is made, and serviceSubscribed is left unchanged.
            if (configProxyService == null)
            {
                string errorMsg = "ConfigAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(errorMsg);
                ConfigAdaptorException nre = new ConfigAdaptorException(errorMsg, new NullReferenceException());

                throw nre;
            }

            try
            {
                // The subscribe request carries only the context's client id. Per the summary, the
                // snapshot that follows comes back through the callback path as OnConfigSnapShot.
                configProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                // The flag is set only after the call returns without an exception. Capability
                // updates that arrive before that point are dropped by
                // RaiseOnConfigCapabilitiesUpdated.
                serviceSubscribed = true;
            }
            catch (System.ServiceModel.FaultException e)
            {
                // FaultException derives from CommunicationException, so it must be caught first.
                // If the order were reversed, the later catch could never be reached and the code
                // would not compile.
                string msg = "ConfigAdaptor.Subscribe - Fault Exception [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                // LogAndThrowException always throws, so the Exiting log line below runs only when
                // the call succeeds.
                LogAndThrowException(msg, e);
            }
            catch (System.TimeoutException e)
            {
                string msg = "ConfigAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "ConfigAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ObjectDisposedException e)
            {
                string msg = "ConfigAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting ConfigAdaptor.Subscribe");
        }

        /// <summary>
        /// Unsubscribes to the Configuration Service.
        /// </summary>
        public override void Unsubscribe()
        {
            log.Info("Entering ConfigAdaptor.Unsubscribe");

            // This uses the same guard as Subscribe. When the proxy service is null, the method
            // throws before contacting the service and the subscription flag keeps its value.
            if (configProxyService == null)
            {
                string errorMsg = "ConfigAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(errorMsg);
                ConfigAdaptorException nre = new ConfigAdaptorException(errorMsg, new NullReferenceException());

                throw nre;
            }

            try
            {
                // If this call throws, the steps after it are skipped. Capabilities are then not
                // reset and serviceSubscribed stays true.
                configProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);
                
                // Clear the current capabilities when the client unsubscribes
                log.Info("Resetting the Config Service Capabilities");
                // The empty capability set is raised while serviceSubscribed is still true.
                // RaiseOnConfigCapabilitiesUpdated drops updates once the flag is false, so
                // swapping this line with the next would drop the reset.
                RaiseOnConfigCapabilitiesUpdated(new ConfigCapabilitiesUpdatedEventArgs(new ConfigCapability[] { }));
                serviceSubscribed = false;
            }
            catch (System.ServiceModel.FaultException e)
            {
                string msg = "ConfigAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.TimeoutException e)
            {
                string msg = "ConfigAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "ConfigAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ObjectDisposedException e)
            {
                string msg = "ConfigAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting ConfigAdaptor.Unsubscribe");
        }
        
        #endregion  Service registeration and events setup
      
        #region Publicly accessible methods to invoke Config services

        /// <summary>
        /// Creates a Configuration data item within the Config Service.
        /// </summary>
        /// <param name="ctype">
        /// An Enum type for <c>ConfigDataType</c> for which we are requesting the item to be created.
        /// </param>
        /// <param name="key">
        /// data config name
        /// </param>
        /// <param name="value">
        /// data config value
        /// </param>
        public void CreateConfigData(ConfigDataType ctype, string key, string value)
        {
            log.Info("Entering ConfigAdaptor.CreateConfigData");

            // The error message includes the data type, key and value as given. The client id is
            // passed through PrintoutHelper.PrintSecuredClientId first.
            if (configProxyService == null)
            {
                string errorMsg = "ConfigAdaptor.CreateConfigData - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";

                log.Error(errorMsg);
                ConfigAdaptorException nre = new ConfigAdaptorException(errorMsg, new NullReferenceException());

                throw nre;
            }

            try
            {
                // This is a single request to the service carrying the client id, type, key and
                // value. Any result arrives separately through the OnConfigDataCreated callback
                // path, not from this method.
                configProxyService.Proxy.createConfigData(ContextManager.Instance.ClientId, ctype, key, value);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Each catch builds the same context string, changing only the exception label, so
                // the log shows which call and which key failed.
                string msg = "ConfigAdaptor.CreateConfigData - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) 
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.TimeoutException e)
            {
                string msg = "ConfigAdaptor.CreateConfigData - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "ConfigAdaptor.CreateConfigData - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ObjectDisposedException e)
            {
                string msg = "ConfigAdaptor.CreateConfigData - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) 
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting ConfigAdaptor.CreateConfigData");
        }

        /// <summary>
        /// Updates the Configuration data within the Config Service
        /// </summary>
        /// <param name="ctype">
        /// An Enum type for <c>ConfigDataType</c> for which we are requesting to updating the config data
        /// </param>
        /// <param name="key">
        /// data config name
        /// </param>
        /// <param name="value">
        /// data config value
        /// </param>
        public void UpdateConfigData(ConfigDataType ctype, string key, string value)
        {
            log.Info("Entering ConfigAdaptor.UpdateConfigData");

            // Same guard and message layout as CreateConfigData. The only difference below is that
            // the proxy's updateConfigData operation is called.
            if (configProxyService == null)
            {
                string errorMsg = "ConfigAdaptor.UpdateConfigData - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) 
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";

                log.Error(errorMsg);
                ConfigAdaptorException nre = new ConfigAdaptorException(errorMsg, new NullReferenceException());

                throw nre;
            }

            try
            {
                // This throws only the four caught exception types, each wrapped by
                // LogAndThrowException. Any other exception passes up to the caller unwrapped.
                configProxyService.Proxy.updateConfigData(ContextManager.Instance.ClientId, ctype, key, value);
            }
            catch (System.ServiceModel.FaultException e)
            {
                string msg = "ConfigAdaptor.UpdateConfigData - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.TimeoutException e)
            {
                string msg = "ConfigAdaptor.UpdateConfigData - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "ConfigAdaptor.UpdateConfigData - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ObjectDisposedException e)
            {
                string msg = "ConfigAdaptor.UpdateConfigData - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "/Value = " + value + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting ConfigAdaptor.UpdateConfigData");
        }

        /// <summary>
        /// Deletes Configuration data within the Config Service
        /// </summary>
        /// <param name="ctype">
        /// <c>ConfigDataType</c> for which we are requesting the config data to be deleted
        /// </param>
        /// <param name="key">
        /// data config name
        /// </param>
        public void DeleteConfigData(ConfigDataType ctype, string key)
        {
            log.Info("Entering ConfigAdatpro.DeleteConfigData");

            // Deletion needs no value, so the error message carries only the type and the key.
            if (configProxyService == null)
            {
                string errorMsg = "ConfigAdaptor.DeleteConfigData - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) 
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "]";

                log.Error(errorMsg);
                ConfigAdaptorException nre = new ConfigAdaptorException(errorMsg, new NullReferenceException());

                throw nre;
            }

            try
            {
                // The client id, type and key identify the item to delete. The OnConfigDataDeleted
                // path reports the removal back to this client.
                configProxyService.Proxy.deleteConfigData(ContextManager.Instance.ClientId, ctype, key);
            }
            catch (System.ServiceModel.FaultException e)
            {
                string msg = "ConfigAdaptor.DeleteConfigData - Fault Exception [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.TimeoutException e)
            {
                string msg = "ConfigAdaptor.DeleteConfigData - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                string msg = "ConfigAdaptor.DeleteConfigData - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "]";
                LogAndThrowException(msg, e);
            }
            catch (System.ObjectDisposedException e)
            {
                string msg = "ConfigAdaptor.DeleteConfigData - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)
                                    + "/ConfigDataType = " + ctype + "/Key = " + key + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting ConfigAdaptor.DeleteConfigData");
        }
        
        #endregion  Publicly accessible methods to invoke Config services

        #region Events implementation

        /// <summary>
        /// This Event will be called when the Configuration Service Created Configurations that are applicable for this Client
        /// </summary>
        public event EventHandler<ConfigDataCreatedEventArgs> OnConfigDataCreated;

        /// <summary>
        /// This Event will be called when the Configuration Service Deleted Configurations that are applicable for this Client
        /// </summary>
        public event EventHandler<ConfigDataDeletedEventArgs> OnConfigDataDeleted;

        /// <summary>
        /// This Event will be called when the Configuration Service Updated Configurations that are applicable for this Client
        /// </summary>
        public event EventHandler<ConfigDataUpdatedEventArgs> OnConfigDataUpdated;

        /// <summary>
        /// This Event will be called when Subscribe is invoked. will be contain all the Configuration Data applicable for this Client
        /// </summary>
        public event EventHandler<ConfigSnapShotEventArgs> OnConfigSnapShot;

        /// <summary>
        /// This Event will be called when an error occurs
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// This Event will be called when config capabilities are updated by the back-end
        /// </summary>
        public event EventHandler<ConfigCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        /// <summary>
        /// Raises the OnConfigDataCreated event
        /// </summary>
        /// 
        /// <param name="eventArgs">
        /// Contains the newly created config
        /// </param>
        internal void RaiseOnConfigDataCreated(ConfigDataCreatedEventArgs eventArgs)
        {
            log.Info("Entering ConfigAdaptor.RaiseOnConfigDataCreated");
                        
            // With no handler attached, the event is not queued for later. It is dropped after a
            // message goes to the back bridge and a warning is logged.
            if (OnConfigDataCreated != null)
            {
                // Handlers run on the calling thread before the debug log. An exception thrown by
                // a handler skips the debug log and the Exiting log, and passes to whoever raised
                // the event.
                OnConfigDataCreated(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("ConfigAdaptor.RaiseOnConfigDataCreated. Ctype = " + eventArgs.Ctype + " Key = " + eventArgs.Key + " Value = " + eventArgs.Value);
                }
            }
            else
            {
                string msg = "Cannot publish event for ConfigAdaptor.OnConfigDataCreated, no Handler set up to receive event. [Ctype = " + eventArgs.Ctype + "]";
                // The same missing-handler text is sent to AdaptorManager's back bridge and
                // written to the warning log.
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }

            log.Info("Exiting ConfigAdaptor.RaiseOnConfigDataCreated");
        }

        /// <summary>
        /// Raises the OnConfigDataDeleted event
        /// </summary>
        /// 
        /// <param name="eventArgs">
        /// Contains the deleted config
        /// </param>
        internal void RaiseOnConfigDataDeleted(ConfigDataDeletedEventArgs eventArgs)
        {
            log.Info("Entering ConfigAdaptor.RaiseOnConfigDataDeleted");

            // Follows the same pattern as the created event. The debug line leaves out the value,
            // because the deleted event is logged with only type and key.
            if (OnConfigDataDeleted != null)
            {
                OnConfigDataDeleted(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("ConfigAdaptor.RaiseOnConfigDataDeleted. Ctype = " + eventArgs.Ctype + " Key = " + eventArgs.Key);
                }
            }
            else
            {
                string msg = "Cannot publish event for ConfigAdaptor.OnConfigDeleted, no Handler set up to receive event. [Ctype = " + eventArgs.Ctype + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConfigAdaptor.RaiseOnConfigDataDeleted");
        }

        /// <summary>
        /// Raises the OnConfigDataUpdated event
        /// </summary>
        /// 
        /// <param name="eventArgs">
        /// Contains the updated config
        /// </param>
        internal void RaiseOnConfigDataUpdated(ConfigDataUpdatedEventArgs eventArgs)
        {
            log.Info("Entering ConfigAdaptor.RaiseOnConfigDataUpdated");
            
            // The update debug line logs only the type and the key, not the new value.
            if (OnConfigDataUpdated != null)
            {
                OnConfigDataUpdated(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("ConfigAdaptor.RaiseOnConfigDataUpdated. Ctype = " + eventArgs.Ctype + " Key = " + eventArgs.Key);
                }
            }
            else
            {
                string msg = "Cannot publish event for ConfigAdaptor.OnConfigUpdated, no Handler set up to receive event. [Ctype = " + eventArgs.Ctype + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConfigAdaptor.RaiseOnConfigDataUpdated");
        }

        /// <summary>
        /// Raises the OnConfigSnapShot event
        /// </summary>
        /// 
        /// <param name="eventArgs">
        /// Contains the Configs and Capabilities
        /// </param>
        internal void RaiseOnConfigSnapShot(ConfigSnapShotEventArgs eventArgs)
        {
            log.Info("Entering ConfigAdaptor.RaiseOnConfigSnapShot");
                        
            // The snapshot handler runs first. The debug text is built afterwards, and only when
            // debug logging is on, so the loops below cost nothing otherwise.
            if (OnConfigSnapShot != null)
            {
                OnConfigSnapShot(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    StringBuilder tempString = new StringBuilder();
                    
                    tempString.Append("ConfigAdaptor.RaiseOnConfigSnapShot. [ConfigTypes = (");
                    
                    // A comma is written before every element except the first. Config types A and
                    // B give "(A,B)", and an empty array gives "()".
                    for (int i = 0; i < eventArgs.Configs.Length; i++)
                    {
                        if (i != 0)
                        {
                            tempString.Append(",");
                        }

                        tempString.Append(eventArgs.Configs[i].configType);
                    }

                    tempString.Append(")/Capabilites = (");

                    // Capabilities are joined the same way and written through Append's object
                    // overload.
                    for (int i = 0; i < eventArgs.Capabilities.Length; i++)
                    {
                        if (i != 0)
                        {
                            tempString.Append(",");
                        }

                        tempString.Append(eventArgs.Capabilities[i]);
                    }

                    tempString.Append(")]");

                    log.Debug(tempString.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for ConfigAdaptor.OnConfigSnapShot, no Handler set up to receive event.";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);

                log.Warn(msg);
            }

            log.Info("Exiting ConfigAdaptor.RaiseOnConfigSnapShot");
        }

        /// <summary>
        /// Raises the onError event
        /// </summary>
        /// 
        /// <param name="eventArgs">
        /// The <c>ErrorEventArgs</c> Object that contains information about an <c>Error</c> that was sent back from the back-end. Contains a Message element and an Code element.
        /// </param>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            // Unlike the other Raise methods, this one writes no Entering or Exiting log lines.
            // The missing-handler path includes the error code.
            if (OnError != null)
            {
                OnError(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("ConfigAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                string msg = "Cannot publish event for ConfigAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                
                log.Warn(msg);
            }
        }

        /// <summary>
        /// Raises the OnConfigCapabilitiesUpdated event. Only 'CapabilitiesUpdated' events will be process after the service 
        /// has been subscribed(i.e not processing the 'CapabilitiesUpdated' events with the set of Config Capabilities before the 
        /// the user logged in
        /// </summary>
        /// 
        /// <param name="eventArgs">
        /// Contains the update Config capabilities from the back-end
        /// </param>
        internal void RaiseOnConfigCapabilitiesUpdated(ConfigCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering ConfigAdaptor.RaiseOnConfigCapabilitiesUpdated");

            // Updates are dropped while serviceSubscribed is false, so capability pushes that
            // arrive before Subscribe succeeds or after Unsubscribe finishes never reach handlers.
            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else
            {
                // Within the subscribed window, a missing handler is handled as in the other
                // events: a back bridge message and a warning.
                if (OnCapabilitiesUpdated != null)
                {
                    OnCapabilitiesUpdated(this, eventArgs);
                    if (log.IsDebugEnabled)
                    {
                        StringBuilder tempString = new StringBuilder();
                        tempString.Append("ConfigAdaptor.RaiseOnConfigCapabilitiesUpdated. ");
                        tempString.Append("[Capabilities = (");
                        // Each capability is joined with commas through ToString. The empty array
                        // that Unsubscribe raises logs as "(Capabilities = ())".
                        for (int i = 0; i < eventArgs.Capabilities.Length; i++)
                        {
                            if (i != 0)
                            {
                                tempString.Append(",");
                            }

                            tempString.Append(eventArgs.Capabilities[i].ToString());
                        }

                        tempString.Append(")]");

                        log.Debug(tempString.ToString());
                    }
                }
                else
                {
                    string msg = "Cannot publish event for ConfigAdaptor.OnConfigCapabilitiesUpdated, no Handler set up to receive event.";
                    AdaptorManager.Instance.PushMessageToBackBridge(msg);

                    log.Warn(msg);
                }
            }

            log.Info("Exiting ConfigAdaptor.RaiseOnConfigCapabilitiesUpdated");

        }

        #endregion Events implementation

        #region Private methodss
        
        /// <summary>
        /// Method to log an error message and initiate an exception
        /// </summary>
        /// 
        /// <param name="msg">
        /// Message to write to the log
        /// </param>
        /// 
        /// <param name="e">
        /// Exception to initiate with the generated ConfigAdaptorException
        /// </param>
        private void LogAndThrowException(string msg, Exception e)
        {
            // The error is logged only when debug logging is enabled. The throw below happens in
            // every case.
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }

            // The caught exception becomes the inner exception, and msg, including the client id
            // and arguments, becomes the message. Callers see only ConfigAdaptorException for the
            // four handled failure types.
            throw new ConfigAdaptorException(msg, e);
        }
        #endregion Private methodss
    }
}
