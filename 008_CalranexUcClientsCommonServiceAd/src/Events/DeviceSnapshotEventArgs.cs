/*
 * Delivers a full device snapshot to event handlers: the device list, the names of the
 * phone-control and softphone devices, the device capabilities and the phone mode. All values are
 * fixed in the constructor, and only the device list is normalized.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class DeviceSnapshotEventArgs : EventArgs
    {		
        private string phoneControlDeviceName;
        private string softphoneDeviceName;
        private Device[] devices;
        private DeviceCapability[] capabilities;
        private PhoneMode phoneMode;

        public DeviceSnapshotEventArgs(Device[] devices, string phoneControlDeviceName, string softphoneDeviceName, DeviceCapability[] capabilities, PhoneMode phoneMode)
        {
            this.phoneControlDeviceName = phoneControlDeviceName;
            this.softphoneDeviceName = softphoneDeviceName;
            this.devices = devices;
            this.capabilities = capabilities;
            this.phoneMode = phoneMode;
            // A null device list becomes a zero-length array, so Devices can be iterated without a
            // null check; for example, passing null gives Devices.Length of 0, while a null
            // capabilities array stays null.
            if (this.devices == null)
            {
                this.devices = new Device[0];
            }
        }
		

        public Device[] Devices
        {
            get { return devices; }
        }

        public string PhoneControlDeviceName
        {
            get { return phoneControlDeviceName; }
        }
		
		public string SoftphoneDeviceName
        {
            get { return softphoneDeviceName; }
        }
		
		public DeviceCapability[] Capabilities
        {
            get { return capabilities; }
        }
		
		public PhoneMode PhoneMode
        {
            get { return phoneMode; }
        }
    }

}
