/*
 * Carries a single updated device object to event handlers; the reference is kept as passed and
 * exposed through the read-only Device property.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{

    public class DeviceUpdatedEventArgs : EventArgs

    {

        private Device device;



        public Device Device

        {

            get { return device; }

        }



        public DeviceUpdatedEventArgs(Device device)

        {

            this.device = device;

        }

    }
}
