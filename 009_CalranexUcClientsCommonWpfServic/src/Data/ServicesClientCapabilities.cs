namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows;

    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

    using log4net;

    /// <summary>
    /// A class describing the capabilities of the client.
    /// </summary>
    public class ServicesClientCapabilities : DependencyObject
    {
        /// <summary>
        /// The log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The config local store.
        /// </summary>
        private static readonly DependencyPropertyKey ConfigLocalStorePropertyKey = DependencyProperty.RegisterReadOnly("ConfigLocalStore", typeof(bool), typeof(ServicesClientCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// The config local store.
        /// </summary>
        public static readonly DependencyProperty ConfigLocalStoreProperty = ConfigLocalStorePropertyKey.DependencyProperty;

        /// <summary>
        /// The CUCM SSO Enabled.
        /// </summary>
        private static readonly DependencyPropertyKey CucmSSOEnabledPropertyKey = DependencyProperty.RegisterReadOnly("CucmSSOEnabled", typeof(bool), typeof(ServicesClientCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// The config CUCM SSO Enabled.
        /// </summary>
        public static readonly DependencyProperty CucmSSOEnabledProperty = CucmSSOEnabledPropertyKey.DependencyProperty;

        /// <summary>
        /// The LDAP SSO Enabled.
        /// </summary>
        private static readonly DependencyPropertyKey LdapSSOEnabledPropertyKey = DependencyProperty.RegisterReadOnly("LdapSSOEnabled", typeof(bool), typeof(ServicesClientCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// The config LDAP SSO Enabled.
        /// </summary>
        public static readonly DependencyProperty LdapSSOEnabledProperty = LdapSSOEnabledPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether config local store can be used.
        /// </summary>
        public bool ConfigLocalStore
        {
            get
            {
                return (bool)this.GetValue(ConfigLocalStoreProperty);
            }

            private set
            {
                this.SetValue(ConfigLocalStorePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether CUCM authentication using SSO can be used.
        /// </summary>
        public bool CucmSSOEnabled
        {
            get
            {
                return (bool)this.GetValue(CucmSSOEnabledProperty);
            }

            private set
            {
                this.SetValue(CucmSSOEnabledPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether ldap authentication using SSO can be used.
        /// </summary>
        public bool LdapSSOEnabled
        {
            get
            {
                return (bool)this.GetValue(LdapSSOEnabledProperty);
            }

            private set
            {
                this.SetValue(LdapSSOEnabledPropertyKey, value);
            }
        }

        /// <summary>
        /// Update the state of this object from the specified configuration capabilities.
        /// </summary>
        /// <param name="adaptorCapabilities">
        /// Adaptor configuration capabilities
        /// </param>
        internal void Update(ConfigCapability[] adaptorCapabilities)
        {
            // A null capability list is treated as empty, so ConfigLocalStore becomes false rather
            // than throwing.
            if (adaptorCapabilities == null)
            {
                adaptorCapabilities = new ConfigCapability[0];
            }

            // Only the presence of LocalStore matters. Duplicates or other entries in the array
            // have no effect.
            this.ConfigLocalStore = adaptorCapabilities.Contains(ConfigCapability.LocalStore);

            // The format call defers ToString until debug logging is enabled, and it logs the full
            // state after each update.
            log.DebugFormat("{0}", this);
        }

    /// <summary>
    /// Update the state of this object from the specified system capabilities.
    /// </summary>
    /// <param name="adaptorCapabilities">
    /// Adaptor system capabilities
    /// </param>
    internal void Update(SystemCapability[] adaptorCapabilities)
        {
            // A null list is treated as empty, which turns both single sign-on flags off.
            if (adaptorCapabilities == null)
            {
                adaptorCapabilities = new SystemCapability[0];
            }

            // This overload sets only the single sign-on flags and the other sets only
            // ConfigLocalStore. Config and system updates therefore never reset each other's
            // flags.
            this.CucmSSOEnabled = adaptorCapabilities.Contains(SystemCapability.CUCM_SINGLE_SIGN_ON);
            this.LdapSSOEnabled = adaptorCapabilities.Contains(SystemCapability.LDAP_SINGLE_SIGN_ON);

            log.DebugFormat("{0}", this);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The text covers all three flags whichever Update overload ran last, so log entries
            // show the combined state.
            var strBld = new System.Text.StringBuilder();
            strBld.AppendLine("-- Services Client Capabilities --");
            strBld.AppendLine("ConfigLocalStore         : " + this.ConfigLocalStore);
            strBld.AppendLine("CucmSSOEnabled         : " + this.CucmSSOEnabled);
            strBld.AppendLine("LdapSSOEnabled         : " + this.LdapSSOEnabled);
            return strBld.ToString();
        }
    }
}
