namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService
{
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    public class DeviceCallbackListenerClient : ClientBase<DeviceCallbackListener>, DeviceCallbackListener
    {

        public DeviceCallbackListenerClient()
        {
        }

        public DeviceCallbackListenerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public DeviceCallbackListenerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceCallbackListenerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceCallbackListenerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onError(onError request)
        {
            Channel.onError(request);
        }

        public void onError(int sequenceNumber, string clientId, Error Error)
        {
            var inValue = new onError();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.Error = Error;
            ((DeviceCallbackListener)(this)).onError(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onDeviceSnapshot(onDeviceSnapshot request)
        {
            Channel.onDeviceSnapshot(request);
        }

        public void onDeviceSnapshot(int sequenceNumber, string clientId, Device[] devices, DeviceCapability[] capabilities, PhoneMode phoneMode, string phoneControlDeviceName, string softphoneDeviceName)
        {
            var inValue = new onDeviceSnapshot();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.devices = devices;
            inValue.capabilities = capabilities;
            inValue.phoneMode = phoneMode;
            inValue.phoneControlDeviceName = phoneControlDeviceName;
            inValue.softphoneDeviceName = softphoneDeviceName;
            ((DeviceCallbackListener)(this)).onDeviceSnapshot(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onDeviceUpdated(onDeviceUpdated request)
        {
            Channel.onDeviceUpdated(request);
        }

        public void onDeviceUpdated(int sequenceNumber, string clientId, Device device)
        {
            var inValue = new onDeviceUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.device = device;
            ((DeviceCallbackListener)(this)).onDeviceUpdated(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onDeviceSelected(onDeviceSelected request)
        {
            Channel.onDeviceSelected(request);
        }

        public void onDeviceSelected(int sequenceNumber, string clientId, PhoneMode phoneMode, string deviceName)
        {
            var inValue = new onDeviceSelected();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.phoneMode = phoneMode;
            inValue.deviceName = deviceName;
            ((DeviceCallbackListener)(this)).onDeviceSelected(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onDeviceRemoved(onDeviceRemoved request)
        {
            Channel.onDeviceRemoved(request);
        }

        public void onDeviceRemoved(int sequenceNumber, string clientId, string deviceName)
        {
            var inValue = new onDeviceRemoved();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.deviceName = deviceName;
            ((DeviceCallbackListener)(this)).onDeviceRemoved(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            Channel.onCapabilitiesUpdated(request);
        }

        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, DeviceCapability[] capabilities)
        {
            var inValue = new onCapabilitiesUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.capabilities = capabilities;
            ((DeviceCallbackListener)(this)).onCapabilitiesUpdated(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onPhoneModeUpdated(onPhoneModeUpdated request)
        {
            Channel.onPhoneModeUpdated(request);
        }

        public void onPhoneModeUpdated(int sequenceNumber, string clientId, PhoneMode phoneMode)
        {
            var inValue = new onPhoneModeUpdated();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.phoneMode = phoneMode;
            ((DeviceCallbackListener)(this)).onPhoneModeUpdated(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DeviceCallbackListener.onDeviceAdded(onDeviceAdded request)
        {
            Channel.onDeviceAdded(request);
        }

        public void onDeviceAdded(int sequenceNumber, string clientId, Device device)
        {
            var inValue = new onDeviceAdded();
            inValue.sequenceNumber = sequenceNumber;
            inValue.clientId = clientId;
            inValue.device = device;
            ((DeviceCallbackListener)(this)).onDeviceAdded(inValue);
        }
    }
}
