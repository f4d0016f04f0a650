/*
 * Reports a new phone mode to event handlers; the mode is set once in the constructor and exposed
 * read-only through the PhoneMode property.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class DevicePhoneModeUpdatedEventArgs : EventArgs
    {
        private PhoneMode phoneMode;

        public DevicePhoneModeUpdatedEventArgs(PhoneMode phoneMode)
        {
            this.phoneMode = phoneMode;
        }
		
		public PhoneMode PhoneMode
        {
            get { return phoneMode; }
        }
    }
}
