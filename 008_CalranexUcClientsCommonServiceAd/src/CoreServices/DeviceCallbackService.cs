using System;
using System.ServiceModel;
using System.Text;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using EventNotification = Calranex.Uc.Clients.Common.ServiceAdaptors.Events._EventTypes;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// The Name and Namespace set the service name and XML namespace the host exposes, so the
    /// telephony service's callback messages have to use these same values to reach this listener.
    /// </summary>
    [ServiceBehavior(Name = "DeviceCallbackListener", Namespace = "http://client.device.v2.soap.uc.calranex.com")]
    public class DeviceCallbackService : CallbackService, DeviceCallbackListener
    {
        /// <summary>
        /// Holds the one shared listener; every callback and the Start/Stop calls act on this
        /// single object and its host.
        /// </summary>
        private static DeviceCallbackService instance;

        /// <summary>
        /// Private constructor
        /// </summary>
        private DeviceCallbackService()
        {
        }

        /// <summary>
        /// The singleton instance of DeviceCallbackService
        /// </summary>
        public static DeviceCallbackService Instance
        {
            get
            {
                // The instance is created on the first read of Instance, and every later read
                // returns that same object.
                if (instance == null)
                {
                    instance = new DeviceCallbackService();
                }
                return instance;
            }
        }

        #region ICallbackService

        /// <summary>
        /// Starts the Callback Service
        /// </summary>
        public override void StartCallbackService()
        {
            // Make sure we stop the current service and dispose references before we start the new one.
            StopCallbackService();

            // Create and start the callback service
            try
            {
                // The host is passed by ref so the helper can assign the instance that
                // StopCallbackService later closes or aborts.
                ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(DeviceCallbackService), typeof(DeviceCallbackListener));
                // Only the first endpoint's address is logged, so this line expects the started
                // host to have at least one endpoint.
                log.Info("Device Callback Service Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);
                // The flag is set only after the start and the log line succeed. If either throws,
                // the flag stays false and a later StopCallbackService does not touch the host.
                isHostStarted = true;
            }
            catch (ArgumentNullException ex)
            {
                // Each start failure is logged with its type, message and stack trace and then
                // rethrown, so the caller still sees the failure.
                log.Error("ArgumentNullException occured opening Device Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
            catch (InvalidOperationException ex)
            {
                log.Error("InvalidOperationException occured opening Device Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
            catch (CommunicationObjectFaultedException ex)
            {
                log.Error("CommunicationObjectFaultedException occured opening Device Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
            catch (TimeoutException ex)
            {
                log.Error("TimeoutException occured opening Device Callback Service. [Message = " + ex.Message + "][StackTrace = " + ex.StackTrace + "]");
                throw ex;
            }
        }

        /// <summary>
        /// Stops the Callback Service
        /// </summary>
        public override void StopCallbackService()
        {
            // Without a started host, stopping does nothing, so calling it twice or before any
            // start is harmless.
            if (isHostStarted)
            {
                log.Info("Closing Device Service Callback Listener");
                try
                {
                    // Is used do manually close and dispose the service host properly instead of requiring a using statement.
                    // This way a client can start and stop the callback service as it needs.
                    callbackServiceHost.Close();
                    log.Info("Device Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException ex)
                {
                    string logMsg = "Device Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    // A faulted or timed-out Close leaves the host unusable, so Abort tears it
                    // down at once before the exception is rethrown.
                    callbackServiceHost.Abort();
                    log.Error(logMsg + "[StackTrace = " + ex.StackTrace + "]");
                    throw ex;
                }
                catch (TimeoutException ex)
                {
                    string logMsg = "Device Callback Service could not be stopped - TimeoutException. Aborting now.";
                    callbackServiceHost.Abort();
                    log.Error(logMsg + "[StackTrace = " + ex.StackTrace + ")");
                    throw ex;
                }
                finally
                {
                    // The flag is cleared even when Close failed and Abort ran, so the next Start
                    // does not try to close this host again.
                    isHostStarted = false;
                }
            }
        }

        /// <summary>
        /// This method is called when the client encounters a message error in handling the device manager callbacks.  
        /// All operations of the device manager can return without error, as the error information will be conveyed through the callback service.
        /// The exception to that rule is when issues such as the SOAP message structure is not intact, the application will return a message error.
        /// In this case there is basically not going to be a successful response to the client's request so the deviceService is serving that role here.
        /// The message error event will be treated in the same manner as a service not available error and report accordingly to the upper layer.
        /// </summary>
        /// <param name="request">The onError request.</param>
        public void onError(onError request)
        {
            // The caller is checked before anything else. A rejected call returns silently, with
            // nothing queued and nothing logged here.
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            // Events are queued only for the client id held in ContextManager. A call carrying any
            // other id is dropped and logged at Fatal level.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                ErrorEventArgs eventArgs = new ErrorEventArgs(request.Error);
                // The event goes in under the service's sequence number, keyed by the
                // EventNotification name as a string, so consumers have to match that same name.
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_ERROR.ToString(), eventArgs);
                // The log text is only built when debug logging is on, so the normal path does no
                // string work.
                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceCallbackService.onError: " + eventArgs.ErrorCode);
                }
            }
            else
            {
                // The expected id is masked by PrintSecuredClientId, while the received id is
                // written as it arrived.
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onError. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Call back function when the full device snapshot is ready.
        /// </summary>
        /// <param name="request">onDeviceSnapshot information.</param>
        public void onDeviceSnapshot(onDeviceSnapshot request)
        {
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // One snapshot event carries the whole device list, the phone-control and
                // softphone device names, the capabilities and the phone mode together.
                DeviceSnapshotEventArgs eventArgs = new DeviceSnapshotEventArgs(request.devices, request.phoneControlDeviceName, request.softphoneDeviceName, request.capabilities, request.phoneMode);
                // The event is queued before any debug logging, so a problem while building the
                // log text cannot stop it from being queued.
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_SNAPSHOT.ToString(), eventArgs);
                if (log.IsDebugEnabled)
                {
                    StringBuilder debugMsg = new StringBuilder();
                    debugMsg.Append("DeviceCallbackService.onDeviceSnapshot. [Devices = ");
                    // Each device name is followed by a comma, including the last, so devices "A"
                    // and "B" are logged as "A,B,".
                    foreach (Device device in eventArgs.Devices)
                    {
                        debugMsg.Append(device.deviceName + ",");
                    }
                    debugMsg.Append("][PhoneControlDeviceName = " + eventArgs.PhoneControlDeviceName);
                    debugMsg.Append("][SoftphoneDeviceName = " + eventArgs.SoftphoneDeviceName);
                    debugMsg.Append("][PhoneMode = " + eventArgs.PhoneMode);

                    // This opens with "[" right after the phone mode, so that segment reads like
                    // "[PhoneMode = X[Capabilities = c1,c2,]".
                    debugMsg.Append("[Capabilities = ");
                    foreach (DeviceCapability c in eventArgs.Capabilities)
                    {
                        debugMsg.Append(c + ",");
                    }
                    debugMsg.Append("]");
                    log.Debug(debugMsg.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onDeviceSnapshot. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Call back function invoked when a single device has been updated.
        /// </summary>
        /// <param name="request">onDeviceUpdated information.</param>
        public void onDeviceUpdated(onDeviceUpdated request)
        {
            // Each callback below follows the same order: check the caller, compare the client id,
            // queue the event, then log at debug level.
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // The device object is handed on as received, and the debug line below reads its
                // name and state directly.
                DeviceUpdatedEventArgs eventArgs = new DeviceUpdatedEventArgs(request.device);
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_UPDATED.ToString(), eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceCallbackService.onDeviceUpdated. [DeviceName = " + request.device.deviceName 
                        + "/DeviceState = " + request.device.deviceState + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onDeviceUpdated. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Call back function invoked when a device has been selected/deselected. 
        /// </summary>
        /// <param name="request">onDeviceSelected information.</param>
        public void onDeviceSelected(onDeviceSelected request)
        {
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Selection and deselection both arrive here. The event carries only the device
                // name and the phone mode, so consumers must tell the two apart from those values.
                DeviceSelectedEventArgs eventArgs = new DeviceSelectedEventArgs(request.deviceName, request.phoneMode);
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_SELECTED.ToString(), eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceCallbackService.onDeviceSelected. [DeviceName = " + eventArgs.DeviceName + "/Phonemode = " + eventArgs.PhoneMode + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onDeviceSelected. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Call back function invoked when a single device has been removed.
        /// </summary>
        /// <param name="request">onDeviceRemoved information.</param>
        public void onDeviceRemoved(onDeviceRemoved request)
        {
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // A removal is identified by device name alone. No device object comes with it.
                DeviceRemovedEventArgs eventArgs = new DeviceRemovedEventArgs(request.deviceName);
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_REMOVED.ToString(), eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceCallbackService.onDeviceRemoved. [DeviceName = " + request.deviceName + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onDeviceRemoved. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Call back function invoked when a device's capabilities have been updated.
        /// </summary>
        /// <param name="request">onCapabilitiesUpdated information.</param>
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                DeviceCapabilitiesUpdatedEventArgs eventArgs = new DeviceCapabilitiesUpdatedEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_CAPABILITIES_UPDATED.ToString(), eventArgs);
                if (log.IsDebugEnabled)
                {
                    StringBuilder debugMsg = new StringBuilder();
                    debugMsg.Append("DeviceCallbackService.onCapabilitiesUpdated. ");
                    // The client id is masked here as well, even though it has already matched the
                    // expected id.
                    debugMsg.Append("[ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));
                    debugMsg.Append("/Capabilities = (");
                    DeviceCapability[] capabilities = request.capabilities;
                    // A comma is written only before items after the first, so capabilities A and
                    // B log as "(A,B)" and an empty array logs as "()".
                    for (int i = 0; i < capabilities.Length; i++)
                    {
                        if (i != 0)
                        {
                            debugMsg.Append(",");
                        }
                        debugMsg.Append(capabilities[i].ToString());
                    }
                    debugMsg.Append(")]");
                    log.Debug(debugMsg.ToString());
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onCapabilitiesUpdated. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Call back function invoked when the device phone mode has been updated.
        /// </summary>
        /// <param name="request">onPhoneModeUpdated information.</param>
        public void onPhoneModeUpdated(onPhoneModeUpdated request)
        {
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Only the new phone mode is carried. No device name comes with this event.
                DevicePhoneModeUpdatedEventArgs eventArgs = new DevicePhoneModeUpdatedEventArgs(request.phoneMode);
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_PHONE_MODE_UPDATED.ToString(), eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceCallbackService.onPhoneModeUpdated. [PhoneMode = " + request.phoneMode + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onPhoneModeUpdated. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Call back function invoked when a single device has been added.
        /// </summary>
        /// <param name="request">onDeviceAdded information.</param>
        public void onDeviceAdded(onDeviceAdded request)
        {
            if (false == IsValidRequester(OperationContext.Current))
            {
                return;
            }

            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // An added device is passed whole, like an update, and its name is read directly
                // for the debug line.
                DeviceAddedEventArgs eventArgs = new DeviceAddedEventArgs(request.device);
                EventQueueManager.AddItem(request.sequenceNumber, EventNotification.DEVICE_ADDED.ToString(), eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("DeviceCallbackService.onDeviceAdded. [deviceName = " + request.device.deviceName + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback DeviceCallbackService.onDeviceAdded. [Expected = " + 
                    PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }
        #endregion
    }
}
