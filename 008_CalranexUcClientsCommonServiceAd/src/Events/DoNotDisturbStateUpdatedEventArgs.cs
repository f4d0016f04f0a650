/*
 * Passes the current do-not-disturb feature information to handlers of a state update, exposed
 * under the name DndFeatureInformation.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class DoNotDisturbStateUpdatedEventArgs : EventArgs
    {
        private DoNotDisturbFeatureInformation dndInfo;

        public DoNotDisturbFeatureInformation DndFeatureInformation
        {
            get { return dndInfo; }
        }

        /// <summary>
        /// The info object is stored by reference with no null check, so handlers may receive null.
        /// </summary>
        public DoNotDisturbStateUpdatedEventArgs(DoNotDisturbFeatureInformation info)
        {
            dndInfo = info;
        }
    }
}
