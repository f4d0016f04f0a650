namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
    using log4net;
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;
    using PhoneMode = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.DeviceService.PhoneMode;

    /// <summary>
    /// Device Adaptor manages communications with all services exposed
    /// under the Device component. DeviceCallbackService and DeviceProxyService 
    /// are hosted from within this class
    /// </summary>
    public class DeviceAdaptor : Adaptor
    {
        private static DeviceAdaptor instance;

        /// <summary>
        /// Consumed Service Hosting for all services published within the device
        /// DeviceCallbackService corresponds to the DeviceCallback
        /// </summary>
        private DeviceCallbackService deviceCallbackService;

        /// <summary>
        /// Consumed Service Proxying for all services published within the device
        /// DeviceProxyService corresponds to the client-side of the DeviceGateway service
        /// </summary>
        private ProxyService<DeviceServiceClient> deviceProxyService;

        /// <summary>
        /// Private constructor; the only way to get an adaptor is through Instance.
        /// </summary>
        private DeviceAdaptor()
            : base()
        {
            // The callback service is the shared DeviceCallbackService.Instance, whereas the proxy
            // service is created fresh for this adaptor.
            this.deviceCallbackService = DeviceCallbackService.Instance;
            this.deviceProxyService = new ProxyService<DeviceServiceClient>();
        }//  end DeviceAdaptor()

        /// <summary>
        /// Property that returns a DeviceAdaptor instance
        /// </summary>
        public static DeviceAdaptor Instance
        {
            get
            {
                // The adaptor is created lazily on first access and the same instance is returned
                // afterwards.
                if (instance == null)
                {
                    instance = new DeviceAdaptor();
                }

                return instance;
            }//  end get
        }//  end property Instance

        /// <summary>
        /// Brings up the Service Proxy for DeviceAdaptor. This Service Proxy
        /// allows corresponding Services to send messages to this adaptor
        /// and determines the endpoint to direct service subscription
        /// </summary>
        /// <exception cref="AdaptorException">
        /// AdaptorException thrown if the adaptor could not be started
        /// </exception>  
        internal override void Start()
        {
            // Start logs, defers to the base start, and on AdaptorException stops everything
            // before rethrowing.
            log.Info("Starting Device Adaptor.");

            try
            {
                base.Start();
            }
            catch (AdaptorException e)
            {
                // Stop runs on a failed start to release whatever had already come up and to set
                // both wait events. If Stop itself throws, its DeviceAdaptorException propagates
                // in place of the original exception.
                this.Stop();

                log.Error("AdaptorException Occured when bringing up Device Service. InnerException = " + e.InnerException.GetType());

                throw e;
            }

            log.Info("Device Adaptor started.");
        }// end Start()

        /// <summary>
        /// Brings down the Service Proxy for Device Adaptor.
        /// Allows the all communications with device services to stop.
        /// </summary>
        /// <exception cref="DeviceAdaptorException">DeviceAdaptorException thrown if the service proxy could not be closed or aborted</exception>
        internal override void Stop()
        {
            log.Info("Stopping Device Adaptor");
            DeviceAdaptorException proxyStopException = null;

            try
            {
                try
                {
                    // The proxy is stopped before the callback listener, and each stop's wait
                    // event is set before the next step. If the proxy stop throws, the method
                    // exits without stopping the callback listener or aborting either thread,
                    // although both wait events are still set by the finally blocks.
                    this.deviceProxyService.StopProxyService();
                }
                catch (CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the Device Proxy.");

                    proxyStopException = new DeviceAdaptorException("Could Not Stop the Device Proxy.", e);
                }
                catch (TimeoutException e)
                {
                    log.Error("TimeoutException - Could Not Stop the Device Proxy.");

                    proxyStopException = new DeviceAdaptorException("Could Not Stop the Device Proxy.", e);
                }
            }
            finally
            {
                // Setting the event in finally releases the thread blocked in StartProxyAsync even
                // when stopping the proxy throws. Without it, that hosting thread would keep
                // waiting.
                this.proxyStartedEvent.Set();
            }

            try
            {
                try
                {
                    this.deviceCallbackService.StopCallbackService();
                }
                catch (CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the Device Callback Listener.");

                    throw new DeviceAdaptorException("Could Not Stop the Device Callback Listener.", e);
                }
                catch (TimeoutException e)
                {
                    log.Error("TimeoutException - Could Not Stop the Device Callback Listener.");

                    throw new DeviceAdaptorException("Could Not Stop the Device Callback Listener.", e);
                }
            }
            finally
            {
                // Same as for the proxy: this releases the thread waiting in StartCallbackAsync
                // whether or not the callback listener stopped cleanly.
                this.callbackStartedEvent.Set();
            }

            try
            {
                // The thread field can be null when the base start never got a background thread.
                // That case is logged and skipped rather than treated as an error.
                if (this.callbackThread != null)
                {
                    this.callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Device Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (SecurityException e)
            {
                throw new DeviceAdaptorException("Could not abort thread used to host Device Callback Listener.", e);
            }
            catch (ThreadStateException e)
            {
                throw new DeviceAdaptorException("Could not abort thread used to host Device Callback Listener.", e);
            }
            catch (ThreadAbortException)
            {
                // The thread field is cleared only in this branch. After a normal Abort the field
                // keeps its reference.
                this.callbackThread.Join();

                this.callbackThread = null;
            }

            // The proxy thread is aborted after the callback thread. A SecurityException or
            // ThreadStateException on the callback thread leaves this step undone.
            try
            {
                if (this.proxyThread != null)
                {
                    this.proxyThread.Abort();
                }
                else
                {
                    log.Warn("The Device Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (SecurityException e)
            {
                throw new DeviceAdaptorException("Could not abort thread used to host Device Proxy.", e);
            }
            catch (ThreadStateException e)
            {
                throw new DeviceAdaptorException("Could not abort thread used to host Device Proxy.", e);
            }
            catch (ThreadAbortException)
            {
                this.proxyThread.Join();

                this.proxyThread = null;
            }

            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Device Adaptor stopped.");
        }// end stop()

        /// <summary>
        /// Starts the Callback service
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            // Runs on the callback hosting thread and does not return until Stop signals
            // callbackStartedEvent or the start fails.
            log.Info("Starting Device Callback Listener");

            try
            {   // Start Async DeviceCallback 
                this.deviceCallbackService.StartCallbackService();

                log.Info("Device Callback Listener started.");

                // Blocks the callback hosting thread after the listener starts until Stop sets
                // callbackStartedEvent, keeping the listener's thread alive.
                this.callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                log.Error("ArgumentNullException - Device Service Callback could not be started. [Message = " + e.Message + "]");

                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - Device Service Callback could not be started. [Message = " + e.Message + "]");

                return;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Device Service Callback could not be started. [Message = " + e.Message + "]");

                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Device Service Callback could not be started. [Message = " + e.Message + "]");

                return;
            }
        }// end StartCallbackAsync()

        /// <summary>
        /// Starts the Proxy Service
        /// </summary>
        /// <exception cref="DeviceAdaptorException">DeviceAdaptorException thrown if [Proxy service could not be started]</exception>
        internal override void StartProxyAsync(object state)
        {
            // Runs on the proxy hosting thread. Every listed start failure is wrapped in a
            // DeviceAdaptorException with the same message.
            log.Info("Starting Device Proxy");

            try
            {// Start Async DeviceProxy
                this.deviceProxyService.StartProxyService();
                log.Info("Device Proxy Started.");

                // Blocks the proxy hosting thread after a successful start until Stop sets
                // proxyStartedEvent. The thread stays alive for as long as the proxy is in use.
                this.proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                log.Error("ArguementException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }
            catch (TargetInvocationException e)
            {
                log.Error("TargetInvocationException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }
            catch (MethodAccessException e)
            {
                log.Error("MethodAccessException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }
            catch (MemberAccessException e)
            {
                log.Error("MemberAccessException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }
            catch (InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }
            catch (COMException e)
            {
                log.Error("COMException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                log.Error("TypeLoadException - Device Service Proxy could not be started. [Message = " + e.Message + "]");

                throw new DeviceAdaptorException("Device Proxy could not be started", e);
            }// end try-catch
        }// end StartProxyAsync()

        /// <summary>
        /// Property that denotes whether the DeviceAdaptor successfully started up
        /// </summary>
        internal override bool AdaptorStarted
        {
            get
            {
                // Update to account for Device Adaptor specific services
                this.adaptorStarted = (this.deviceCallbackService.IsHostStarted & this.deviceProxyService.IsProxyStarted);

                return base.AdaptorStarted;
            }//  end get
        }//  end property AdaptorStarted

        /// <summary>
        /// Subscribes the <code>DeviceAdaptor</code> to the Device Service
        /// </summary>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing
        /// Device service Subscribe() operation
        /// </exception>
        public override void Subscribe()
        {
            log.Info("Entering DeviceAdaptor.Subscribe");

            // deviceProxyService is assigned only in the constructor. This guard turns a missing
            // proxy into a DeviceAdaptorException wrapping a NullReferenceException, so callers
            // only ever see DeviceAdaptorException.
            if (this.deviceProxyService == null)
            {
                // The client id goes through PrintSecuredClientId in every log and exception
                // message instead of being written raw.
                string str = "DeviceAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            // Each WCF failure type (fault, timeout, communication, disposed channel) is wrapped
            // in a DeviceAdaptorException carrying the client id. FaultException is caught before
            // CommunicationException because it derives from it.
            try
            {
                // Issue call to Device Service to subscribe
                this.deviceProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                // The flag is set only when subscribe returns without throwing. It gates
                // OnCapabilitiesUpdated, so a failed subscribe leaves those events suppressed.
                this.serviceSubscribed = true;
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DeviceAdaptor.Subscribe");
        }//  end Subscribe()

        /// <summary>
        /// Unsubscribes the <code>DeviceAdaptor</code> from the Device Service
        /// </summary>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing
        /// Device service Unsubscribe() operation
        /// </exception>
        public override void Unsubscribe()
        {
            log.Info("Entering DeviceAdaptor.Unsubscribe");

            // Same guard as Subscribe: a missing proxy surfaces as a DeviceAdaptorException, not a
            // raw NullReferenceException.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            // The catch order matches Subscribe, with FaultException ahead of its base
            // CommunicationException.
            try
            {
                // Issue call to Device Service to unsubscribe
                this.deviceProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);

                // After unsubscribing, the capability needs to be reset
                // but this will not generate a callback
                log.Info("Resetting the Device Service Capabilities");
                // This runs before serviceSubscribed is cleared, so the gate in
                // RaiseOnDeviceCapabilitiesUpdated lets this event through. An empty array tells
                // handlers that no capabilities remain.
                this.RaiseOnDeviceCapabilitiesUpdated(new Events.DeviceCapabilitiesUpdatedEventArgs(new DeviceCapability[0]));

                // Clearing the flag only after a successful unsubscribe means any later
                // CapabilitiesUpdated callbacks are suppressed. If unsubscribe throws, the flag
                // stays true and capability events keep flowing.
                serviceSubscribed = false;
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DeviceAdaptor.Unsubscribe");
        }//  end Unsubscribe()

        /// <summary>
        /// Selects a specific device to be placed in the actively selected mode
        /// If subscribed, callback will be raised indicating the device was 
        /// placed in selected mode
        /// </summary>
        /// <param name="deviceName">The name of the device to be selected</param>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing
        /// Device service selectDevice() operation
        /// </exception>
        public void SelectDevice(string deviceName)
        {
            log.Info("Entering DeviceAdaptor.SelectDevice");

            // The device name is written to the log unmasked, unlike the client id.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.SelectDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            // Per the summary, selection is confirmed through a callback only when subscribed;
            // this call itself returns nothing.
            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.selectDevice(ContextManager.Instance.ClientId, deviceName);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.SelectDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.SelectDevice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.SelectDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.SelectDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DeviceAdaptor.SelectDevice");
        }//  end SelectDevice()

        /// <summary>
        /// Sets an alias for a device with the given deviceName
        /// </summary>
        /// <param name="deviceName">The device to set the alias on</param>
        /// <param name="deviceAlias">The alias to use for the device</param>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing
        /// Device service SetDeviceAlias() operation
        /// </exception>
        public void SetDeviceAlias(string deviceName, string deviceAlias)
        {
            log.Info("Entering DeviceAdaptor.SetDeviceAlias");

            // Both the device name and the alias appear in the error text as given.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.SetDeviceAlias - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/DeviceAlias = " + deviceAlias + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.setDeviceAlias(ContextManager.Instance.ClientId, deviceName, deviceAlias);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.SetDeviceAlias - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/DeviceAlias = " + deviceAlias + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.SetDeviceAlias - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/DeviceAlias = " + deviceAlias + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.SetDeviceAlias - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/DeviceAlias = " + deviceAlias + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.SetDeviceAlias - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/DeviceAlias = " + deviceAlias + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DeviceAdaptor.SetDeviceAlias");
        }//  end SetDeviceAlias()

        /// <summary>
        /// Sets the phone mode on the device
        /// </summary>
        /// <param name="phoneMode">The phone mode to be set</param>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing
        /// Device service SetPhoneMode() operation
        /// </exception>
        public void SetPhoneMode(PhoneMode phoneMode)
        {
            log.Info("Entering DeviceAdaptor.SetPhoneMode");

            if (this.deviceProxyService == null)
            {
                // The phone mode is written into the message through its ToString form.
                string str = "DeviceAdaptor.SetPhoneMode - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneMode = " + phoneMode + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.setPhoneMode(ContextManager.Instance.ClientId, phoneMode);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.SetPhoneMode - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneMode = " + phoneMode + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.SetPhoneMode - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneMode = " + phoneMode + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.SetPhoneMode - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneMode = " + phoneMode + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.SetPhoneMode - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneMode = " + phoneMode + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DevceAdaptor.SetPhoneMode");
        }//  end SetPhoneMode()

        /// <summary>
        /// Call to initialize the backing system with the handshake parameters
        /// The device service will use these to determine if the client is 
        /// compatible with the served based on schema version number, deployment type
        /// and media capabilities.  Internally, the method first negotiates any 
        /// Service Publications that have not yet been requested at this point, then
        /// it will validate if the supplied parameters match what is supported by the
        /// backing system like phone control protocol version, ucm version, 
        /// and schema version.  Out of those values, the phone control protocol version
        /// and schema version will determine compatibility.  Advanced clients are allowed
        /// to use a higher version of phone control protocol than the backing server, as
        /// long as they keep within the same schema version. Once compatibility has been
        /// established, any other services that clients need will be negotiated.
        /// </summary>
        /// <returns>Response indicating services that will be available to be consumed</returns>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing
        /// Device service Initialize() operation
        /// </exception>
        public initializeResponse Initialize()
        {
            log.Info("Entering DeviceAdaptor.Initialize");

            // Initialize fails fast with a DeviceAdaptorException when the proxy is missing,
            // before any request object is built.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.Initialize - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            // Every catch below ends in LogAndThrowException, which always throws. The method
            // therefore returns null only if the service call itself returns null.
            initializeResponse response = null;

            // The request carries only the client id from ContextManager; no other fields of the
            // request are set here.
            initialize initializeRequest = new initialize();
            initializeRequest.clientId = ContextManager.Instance.ClientId;

            try
            {
                // Issue call to Device Service
                response = this.deviceProxyService.Proxy.initialize(initializeRequest);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.Initialize - Fault Exception [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DeviceAdaptor.Initialize");

            return response;
        }//  end Initialize()

        /// <summary>
        /// Call to enable the OnDeviceSelected callbacks introduced in schema v3.0.
        /// Clients to opt-in to the new callbacks need to call this method.
        /// </summary>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing Device service
        /// EnableDeviceSelectionEvents() operation
        /// </exception>
        public void EnableDeviceSelectionEvents()
        {
            log.Info("Entering DeviceAdaptor.EnableDeviceSelectionEvents");

            // Enabling the newer selection callbacks is opt-in; this guard mirrors the other
            // operations.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.EnableDeviceSelectionEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.enableDeviceSelectionEvents(ContextManager.Instance.ClientId);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.EnableDeviceSelectionEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.EnableDeviceSelectionEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.EnableDeviceSelectionEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.EnableDeviceSelectionEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DevceAdaptor.EnableDeviceSelectionEvents");
        }//  end EnableDeviceSelectionEvents()

        /// <summary>
        /// Call to disable the OnDeviceSelected callbacks introduced in schema v3.0.
        /// Clients to default back to existing OnDeviceSelected callbacks need to 
        /// call this method.
        /// </summary>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing Device service
        /// DisableDeviceSelectionEvents() operation
        /// </exception>
        public void DisableDeviceSelectionEvents()
        {
            log.Info("Entering DeviceAdaptor.DisableDeviceSelectionEvents");

            // Disabling returns the client to the earlier OnDeviceSelected callbacks.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.DisableDeviceSelectionEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.disableDeviceSelectionEvents(ContextManager.Instance.ClientId);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.DisableDeviceSelectionEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.DisableDeviceSelectionEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.DisableDeviceSelectionEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.DisableDeviceSelectionEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DevceAdaptor.DisableDeviceSelectionEvents");
        }//  end DisableDeviceSelectionEvents()

        /// <summary>
        /// Selects a specific device and line to be placed in the actively selected mode
        /// If subscribed, callback will be raised indicating the device was 
        /// placed in selected mode
        /// </summary>
        /// <param name="deviceName">The name of the device to be selected</param>
        /// <param name="lineId">The id of the line to select</param>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing Device service
        /// SelectDeviceAndLine() operation
        /// </exception>
        public void SelectDeviceAndLine(string deviceName, string lineId)
        {
            log.Info("Entering DeviceAdaptor.SelectDeviceAndLine");

            // Device name and line id are both echoed into the message to identify the failed
            // selection.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.SelectDeviceAndLine - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.selectDeviceAndLine(ContextManager.Instance.ClientId, deviceName, lineId);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.SelectDeviceAndLine - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.SelectDeviceAndLine - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.SelectDeviceAndLine - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.SelectDeviceAndLine - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DevceAdaptor.SelectDeviceAndLine");
        }//  end SelectDeviceAndLine()

        /// <summary>
        /// Call to indicate a new default line for a given device.
        /// </summary>
        /// <param name="deviceName">The device name</param>
        /// <param name="lineId">The line Id.</param>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing Device service
        /// SetDefaultLine() operation
        /// </exception>
        public void SetDefaultLine(string deviceName, string lineId)
        {
            log.Info("Entering DeviceAdaptor.SetDefaultLine");

            // The default line is set per device, so both identifiers are logged on failure.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.SetDefaultLine - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.setDefaultLine(ContextManager.Instance.ClientId, deviceName, lineId);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.SetDefaultLine - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.SetDefaultLine - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.SetDefaultLine - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.SetDefaultLine - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DevceAdaptor.SetDefaultLine");
        }//  end SetDefaultLine()

        /// <summary>
        /// Sets an alias for a device's line with the given deviceName and lineId
        /// </summary>
        /// <param name="deviceName">The device to set the alias on</param>
        /// <param name="lineId">The line to set the alias on</param>
        /// <param name="lineAlias">The alias to use for the device</param>
        /// <exception cref="DeviceAdaptorException">
        /// Thrown if there was a failure in invoking the backing Device service
        /// SetLineAlias() operation
        /// </exception>
        public void SetLineAlias(string deviceName, string lineId, string lineAlias)
        {
            log.Info("Entering DeviceAdaptor.SetLineAlias");

            // The line alias is logged unmasked along with the device name and line id.
            if (this.deviceProxyService == null)
            {
                string str = "DeviceAdaptor.SetLineAlias - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "/Alias = " + lineAlias + "]";

                log.Error(str);

                DeviceAdaptorException ex = new DeviceAdaptorException(str, new NullReferenceException());

                throw ex;
            }

            try
            {
                // Issue call to Device Service
                this.deviceProxyService.Proxy.setLineAlias(ContextManager.Instance.ClientId, deviceName, lineId, lineAlias);
            }
            catch (FaultException fe)
            {
                string msg = "DeviceAdaptor.SetLineAlias - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "/Alias = " + lineAlias + "]";

                this.LogAndThrowException(msg, fe);
            }
            catch (TimeoutException te)
            {
                string msg = "DeviceAdaptor.SetLineAlias - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "/Alias = " + lineAlias + "]";

                this.LogAndThrowException(msg, te);
            }
            catch (CommunicationException ce)
            {
                string msg = "DeviceAdaptor.SetLineAlias - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "/Alias = " + lineAlias + "]";

                this.LogAndThrowException(msg, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string msg = "DeviceAdaptor.SetLineAlias - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceName = " + deviceName + "/LineId = " + lineId + "/Alias = " + lineAlias + "]";

                this.LogAndThrowException(msg, ode);
            }

            log.Info("Exiting DevceAdaptor.SetLineAlias");
        }//  end SetLineAlias()

        #region Frontbridge Event Handling

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an error from the
        /// Device Service
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// Raises the OnError Event when the DeviceAdaptor receives OnError from the 
        /// backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated with this Event</param>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnError");

            // A handler exception propagates to the callback caller and skips the debug line
            // below. When no handler is attached, the event is not dropped silently: a message is
            // pushed to the back bridge and a warning is logged.
            if (this.OnError != null)
            {
                this.OnError(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                String temp = "Cannot publish event for DeviceAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnError");
        }//  end RaiseOnError()

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an updated device
        /// from the Device Service
        /// </summary>
        public event EventHandler<DeviceUpdatedEventArgs> OnDeviceUpdated;

        /// <summary>
        /// Raises the OnDeviceUpdated Event when the DeviceAdaptor receives OnDeviceUpdated from the
        /// backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated with this Event</param>
        internal void RaiseOnDeviceUpdated(DeviceUpdatedEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnDeviceUpdated");

            // eventArgs.Device must be non-null on both branches, because both the debug and the
            // warning messages read deviceName and deviceState from it.
            if (this.OnDeviceUpdated != null)
            {
                this.OnDeviceUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceAdaptor.RaiseOnDeviceUpdated. [DeviceName = " + eventArgs.Device.deviceName + "/DeviceState = " + eventArgs.Device.deviceState + "]");
                }
            }
            else
            {
                String temp = "Cannot publish event for DeviceAdaptor.OnDeviceUpdated, no Handler set up to receive event. [DeviceName = " + eventArgs.Device.deviceName + "/DeviceState = " + eventArgs.Device.deviceState + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnDeviceUpdated");
        }//  end RaiseOnDeviceUpdated()

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an snapshot of device states from the
        /// Device Service
        /// </summary>
        public event EventHandler<DeviceSnapshotEventArgs> OnDeviceSnapshot;

        /// <summary>
        /// Raises the OnDeviceSnapshot Event when the DeviceAdaptor receives OnDeviceSnapshot from the
        /// backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated with this Event</param>
        internal void RaiseOnDeviceSnapshot(DeviceSnapshotEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnDeviceSnapshot");

            // Both device names and the phone mode from the snapshot are included in either
            // message.
            if (this.OnDeviceSnapshot != null)
            {
                this.OnDeviceSnapshot(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceAdaptor.RaiseOnDeviceSnapshot. [PhoneControlDeviceName = " + eventArgs.PhoneControlDeviceName + "/SoftphoneDeviceName = " + eventArgs.SoftphoneDeviceName + "/PhoneMode = " + eventArgs.PhoneMode + "]");
                }
            }
            else
            {
                String temp = "Cannot publish event for DeviceAdaptor.OnDeviceSnapshot, no Handler set up to receive event. [PhoneControlDeviceName = " + eventArgs.PhoneControlDeviceName + "/SoftphoneDeviceName = " + eventArgs.SoftphoneDeviceName + "/PhoneMode = " + eventArgs.PhoneMode + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnDeviceSnapshot");
        }//  end RaiseOnDeviceSnapshot()

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an removed device message
        /// from the Device Service
        /// </summary>
        public event EventHandler<DeviceRemovedEventArgs> OnDeviceRemoved;

        /// <summary>
        /// Raises the OnDeviceRemoved Event when the DeviceAdaptor receives OnDeviceRemoved from the
        /// backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated with this Event</param>
        internal void RaiseOnDeviceRemoved(DeviceRemovedEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnDeviceRemoved");

            // Only the device name is available for a removed device, so that is all that is
            // logged.
            if (this.OnDeviceRemoved != null)
            {
                this.OnDeviceRemoved(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceAdaptor.RaiseOnDeviceRemoved. [DeviceName = " + eventArgs.DeviceName + "]");
                }
            }
            else
            {
                String temp = "Cannot publish event for DeviceAdaptor.OnDeviceRemoved, no Handler set up to receive event. [DeviceName = " + eventArgs.DeviceName + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnDeviceRemoved");
        }//  end RaiseOnDeviceRemoved()

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an selected device
        ///  callback from the Device Service
        /// </summary>
        public event EventHandler<DeviceSelectedEventArgs> OnDeviceSelected;

        /// <summary>
        /// Raises the OnDeviceSelected Event when the DeviceAdaptor receives
        /// OnDeviceSelected callback from the backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated with this Event</param>
        internal void RaiseOnDeviceSelected(DeviceSelectedEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnDeviceSelected");

            // With no handler attached, the selection is reported through the back bridge and the
            // warning log instead.
            if (this.OnDeviceSelected != null)
            {
                this.OnDeviceSelected(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceAdaptor.RaiseOnDeviceSelected. [DeviceName = " + eventArgs.DeviceName + "/Phonemode = " + eventArgs.PhoneMode + "]");
                }
            }
            else
            {
                String temp = "Cannot publish event for DeviceAdaptor.OnDeviceSelected, no Handler set up to receive event. [DeviceName = " + eventArgs.DeviceName + "/Phonemode = " + eventArgs.PhoneMode + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnDeviceSelected");
        }//  end RaiseOnDeviceSelected()

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an updated state of capabilities
        /// from the Device Service
        /// </summary>
        public event EventHandler<DeviceCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        /// <summary>
        /// Raises the OnCapabilitiesUpdated Event when the DeviceAdaptor receives OnCapabilitiesUpdated from the
        /// backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated with this Event</param>
        internal void RaiseOnDeviceCapabilitiesUpdated(DeviceCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnDeviceCapabilitiesUpdated");

            // The reset raised by Unsubscribe depends on this check. Unsubscribe raises the
            // empty-capabilities event while serviceSubscribed is still true, and clears the flag
            // only afterwards. If those two steps were swapped, the reset would be suppressed
            // here.
            if (!this.serviceSubscribed)
            {   // JTAPI will raise callback events like CapabilitiesUpdated after the CTI Manager
                // has terminated the connection. An application cannot recover from the termination
                // and may be requested to reset the service - this not desirable. The callback
                // events need to be suppressed once we received the terminate callback and have 
                // unsubscribed.
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else if (this.OnCapabilitiesUpdated != null)
            {
                // Handlers run before the debug listing is built, so a handler exception skips the
                // logging.
                this.OnCapabilitiesUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder temp = new StringBuilder();
                    temp.Append("DeviceAdaptor.RaiseOnDeviceCapabilitiesUpdated. ");
                    temp.Append("[Capabilities = (");

                    // Capabilities must be non-null when debug logging is enabled. An empty array
                    // produces "[Capabilities = ()]"; three entries produce "(a,b,c)", with commas
                    // only between items.
                    var size = eventArgs.Capabilities.Length;
                    for (int i = 0; i < size; i++)
                    {
                        if (i != 0)
                        {
                            temp.Append(",");
                        }
                        temp.Append(eventArgs.Capabilities[i].ToString());
                    }
                    temp.Append(")]");

                    log.Debug(temp.ToString());
                }
            }
            else
            {
                // Unlike the other events, this message carries no event details.
                String temp = "Cannot publish event for DeviceAdaptor.OnDeviceCapabilitiesUpdated, no Handler set up to receive event. ";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnDeviceCapabilitiesUpdated");
        }//  end RaiseOnDeviceCapabilitiesUpdated()

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an update state of a phone mode
        /// from the Device Service
        /// </summary>
        public event EventHandler<DevicePhoneModeUpdatedEventArgs> OnPhoneModeUpdated;

        /// <summary>
        /// Raises the OnPhoneModeUpdated Event when the DeviceAdaptor receives OnPhoneModeUpdated from the
        /// backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated with this Event</param>
        internal void RaiseOnPhoneModeUpdated(DevicePhoneModeUpdatedEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnPhoneModeUpdated");

            // Same pattern as the other events: handler first, then a debug line, or a back-bridge
            // message plus a warning when nobody listens.
            if (this.OnPhoneModeUpdated != null)
            {
                this.OnPhoneModeUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceAdaptor.RaiseOnPhoneModeUpdated. [PhoneMode = " + eventArgs.PhoneMode + "]");
                }
            }
            else
            {
                String temp = "Cannot publish event for DeviceAdaptor.OnPhoneModeUpdated, no Handler set up to receive event. [PhoneMode = " + eventArgs.PhoneMode + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnPhoneModeUpdated");
        }//  end RaiseOnPhoneModeUpdated()

        /// <summary>
        /// Adaptor Event that denotes that the Device Adaptor received an added device
        /// callback from the Device Service
        /// </summary>
        public event EventHandler<DeviceAddedEventArgs> OnDeviceAdded;

        /// <summary>
        /// Raises the DeviceAdded Event when the DeviceAdaptor receives OnDeviceAdded event from backing Device Service
        /// </summary>
        /// <param name="eventArgs">Event parameters associated this Event</param>
        internal void RaiseOnDeviceAdded(DeviceAddedEventArgs eventArgs)
        {
            log.Info("Entering DeviceAdaptor.RaiseOnDeviceAdded");

            // eventArgs.Device must be non-null, because both branches read deviceName from it.
            if (this.OnDeviceAdded != null)
            {
                this.OnDeviceAdded(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceAdaptor.RaiseOnDeviceAdded. [deviceName = " + eventArgs.Device.deviceName + "]");
                }
            }
            else
            {
                String temp = "Cannot publish event for DeviceAdaptor.OnDeviceAdded, no Handler set up to receive event. [deviceName = " + eventArgs.Device.deviceName + "]";

                AdaptorManager.Instance.PushMessageToBackBridge(temp);

                log.Warn(temp);
            }

            log.Info("Exiting DeviceAdaptor.RaiseOnDeviceAdded");
        }//  end RaiseOnDeviceAdded()

        #endregion Frontbridge Event Handling

        /// <summary>
        /// Utility method used to log an exception with message and then
        /// throw DeviceAdaptorException
        /// </summary>
        /// <param name="msg">String message to be logged and used for the DeviceAdaptorException</param>
        /// <param name="e">Exception to be logged and associated with the DeviceAdaptorException</param>
        /// <exception cref="DeviceAdaptorException">Always throws this exception with all the data provided</exception>
        private void LogAndThrowException(String msg, Exception e)
        {
            // The underlying exception is written to the log only when debug logging is enabled.
            // The DeviceAdaptorException is thrown either way, so this method never returns
            // normally.
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }

            DeviceAdaptorException ex = new DeviceAdaptorException(msg, e);

            throw ex;
        }//  end LogAndThrowException()
    }//  end class DeviceAdaptor
}
