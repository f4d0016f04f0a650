/*
 * Names the device that was removed, for handlers of the removal event; the name is stored
 * unchanged, null included.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class DeviceRemovedEventArgs : EventArgs
    {
        string deviceName;

        public string DeviceName
        {
            get { return deviceName; }
        }

        public DeviceRemovedEventArgs(string deviceName)
        {
            this.deviceName = deviceName;
        }
    }
}
