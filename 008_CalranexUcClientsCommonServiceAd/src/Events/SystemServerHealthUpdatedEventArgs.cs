/*
 * Delivers an updated array of server health entries to handlers. The array is stored by reference
 * without a null check, so an empty or null array reaches handlers as given.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class SystemServerHealthUpdatedEventArgs : EventArgs
    {
		private ServerHealthInformation[] serverHealthInformation;

        public SystemServerHealthUpdatedEventArgs(ServerHealthInformation[] serverHealthInformation)
        {
			this.serverHealthInformation = serverHealthInformation;
        }
	    
		public ServerHealthInformation[] ServerHealthInformation
        {
            get { return serverHealthInformation; }
        }
    }
}
