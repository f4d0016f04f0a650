/*
 * Carries a snapshot of configuration entries and their capabilities to event handlers, holding
 * both arrays exactly as they were passed to the constructor.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class ConfigSnapShotEventArgs : EventArgs
    {
        private Config[] configs;
        private ConfigCapability[] capabilities;

        /// <summary>
        /// Neither array is checked or copied here, so a null array reaches handlers unchanged.
        /// </summary>
        public ConfigSnapShotEventArgs(Config[] configs, ConfigCapability[] capabilities)
        {
            this.configs = configs;
            this.capabilities = capabilities;
        }
		
		public Config[] Configs
        {
            get { return configs; }
        }
		
		public ConfigCapability[] Capabilities
        {
            get { return capabilities; }
        }
    }
}
