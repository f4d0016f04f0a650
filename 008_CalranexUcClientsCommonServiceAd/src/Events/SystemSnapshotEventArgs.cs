/*
 * Packages a full system snapshot for handlers: system capabilities, server health entries and
 * service information, each as an array. Unlike the device snapshot, none of these arrays is
 * replaced when null, so handlers must check each one.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class SystemSnapshotEventArgs : EventArgs
    {
        private SystemCapability[] capabilities;
        private ServerHealthInformation[] serverHealthInformation;
		private ServiceInformation[] serviceInformation;
        
		/// <summary>
		/// Arrays are stored as references, so later changes the caller makes to their elements
		/// remain visible here.
		/// </summary>
		public SystemSnapshotEventArgs(SystemCapability[] capabilities, ServerHealthInformation[] serverHealthInformation, ServiceInformation[] serviceInformation)
        {
			this.capabilities = capabilities;
            this.serverHealthInformation = serverHealthInformation;
			this.serviceInformation = serviceInformation;
        }
	
		public SystemCapability[] Capabilities
        {
            get { return capabilities; }
        }

		public ServerHealthInformation[] ServerHealthInformation
        {
            get { return serverHealthInformation; }
        }
		
		public ServiceInformation[] ServiceInformation
        {
            get { return serviceInformation; }
        }
    }
}
