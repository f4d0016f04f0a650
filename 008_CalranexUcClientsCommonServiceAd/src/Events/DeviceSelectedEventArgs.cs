/*
 * Tells handlers which device was selected, together with its phone mode, both fixed at
 * construction and readable only through getters.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class DeviceSelectedEventArgs : EventArgs
    {
        private string deviceName;
        private PhoneMode phoneMode; 
			

		public string DeviceName

        {

            get { return deviceName; }

        }

		

		public PhoneMode PhoneMode

        {

            get { return phoneMode; }

        }

		

        /// <summary>
        /// Arguments are stored as given; a null device name is not rejected.
        /// </summary>
        public DeviceSelectedEventArgs(string deviceName, PhoneMode phoneMode)

        {

			this.deviceName = deviceName;

			this.phoneMode = phoneMode;

        }
    }
}
