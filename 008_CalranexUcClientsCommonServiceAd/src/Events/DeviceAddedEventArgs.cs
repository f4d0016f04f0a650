/*
 * Carries one device object to handlers of a device-added notification; the value is set once in
 * the constructor and only read afterwards, since the property has no setter.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends notification for device added event.
    /// </summary>
    public class DeviceAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored without a null check, so handlers may receive null.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.Device device;

        public DeviceAddedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.Device device)
        {
            this.device = device;
        }

        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.Device Device
        {
            get
            {
                return device;
            }
        }
    }
}
