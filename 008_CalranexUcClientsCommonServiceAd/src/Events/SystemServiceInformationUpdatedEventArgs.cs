/*
 * Delivers an array of service information entries to handlers of an update; the array is set in
 * the constructor and read only through the getter.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class SystemServiceInformationUpdatedEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceInformation[] serviceInformation;

        public SystemServiceInformationUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceInformation[] serviceInformation)
        {
            // The reference is kept, not copied, and may be null.
            this.serviceInformation = serviceInformation;
        }

        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceInformation[] ServiceInformation
        {
            get
            {
                return serviceInformation;
            }
        }
    }
}
