/*
 * Holds the capability flags that a contact service and a presence service report, as read-only
 * WPF dependency properties that bindings can follow. Each Update overload takes one service's
 * array of capability values. It sets every flag that overload owns to whether its value appears
 * in the array. The two overloads write separate sets of properties, so they can run in either
 * order. Clear sets the LDAP and presence flags back to false, and every Update or Clear logs the
 * ToString text at debug level.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using BELVIFENAdaptor = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;
    using CPSAdaptor = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService;

    /// <summary>
    /// Because this is a DependencyObject, its properties can only be set on the thread that
    /// created the instance, so Update and Clear must be called from that thread.
    /// </summary>
    public class ContactManagerCapabilities : DependencyObject
    {
        /// <summary>
        /// The logger is named after the declaring type, found by reflection when the static field
        /// is initialised.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public bool LdapAvailable
        {
            get { return (bool)GetValue(LdapAvailableProperty); }
            // The private setter writes through the registration key, so code outside this class
            // can read and bind to the flag but cannot change it.
            private set { SetValue(LdapAvailablePropertyKey, value); }
        }
        /// <summary>
        /// Each flag is registered read-only with a default of false, so it reads false until an
        /// Update sets it.
        /// </summary>
        private static readonly DependencyPropertyKey LdapAvailablePropertyKey =
            DependencyProperty.RegisterReadOnly("LdapAvailable", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        /// <summary>
        /// Bindings and GetValue use this public identifier, which cannot be used to write the
        /// value.
        /// </summary>
        public static readonly DependencyProperty LdapAvailableProperty = LdapAvailablePropertyKey.DependencyProperty;

        public bool UserAuthenticatedWithLdap
        {
            get { return (bool)GetValue(UserAuthenticatedWithLdapProperty); }
            private set { SetValue(UserAuthenticatedWithLdapPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey UserAuthenticatedWithLdapPropertyKey =
            DependencyProperty.RegisterReadOnly("UserAuthenticatedWithLdap", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty UserAuthenticatedWithLdapProperty = UserAuthenticatedWithLdapPropertyKey.DependencyProperty;

        public bool ContactManagement
        {
            get { return (bool)GetValue(ContactManagementProperty); }
            private set { SetValue(ContactManagementPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey ContactManagementPropertyKey =
            DependencyProperty.RegisterReadOnly("ContactManagement", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty ContactManagementProperty = ContactManagementPropertyKey.DependencyProperty;

        public bool EditAllContactFields
        {
            get { return (bool)GetValue(EditAllContactFieldsProperty); }
            private set { SetValue(EditAllContactFieldsPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey EditAllContactFieldsPropertyKey =
            DependencyProperty.RegisterReadOnly("EditAllContactFields", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty EditAllContactFieldsProperty = EditAllContactFieldsPropertyKey.DependencyProperty;

        public bool EditContactAlias
        {
            get { return (bool)GetValue(EditContactAliasProperty); }
            private set { SetValue(EditContactAliasPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey EditContactAliasPropertyKey =
            DependencyProperty.RegisterReadOnly("EditContactAlias", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty EditContactAliasProperty = EditContactAliasPropertyKey.DependencyProperty;

        public bool BasicPresence
        {
            get { return (bool)GetValue(BasicPresenceProperty); }
            private set { SetValue(BasicPresencePropertyKey, value); }
        }
        private static readonly DependencyPropertyKey BasicPresencePropertyKey =
            DependencyProperty.RegisterReadOnly("BasicPresence", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty BasicPresenceProperty = BasicPresencePropertyKey.DependencyProperty;

        public bool AdvancedPresence
        {
            get { return (bool)GetValue(AdvancedPresenceProperty); }
            private set { SetValue(AdvancedPresencePropertyKey, value); }
        }
        private static readonly DependencyPropertyKey AdvancedPresencePropertyKey =
            DependencyProperty.RegisterReadOnly("AdvancedPresence", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty AdvancedPresenceProperty = AdvancedPresencePropertyKey.DependencyProperty;

        public bool PresenceOptionsConfig
        {
            get { return (bool)GetValue(PresenceOptionsConfigProperty); }
            private set { SetValue(PresenceOptionsConfigPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey PresenceOptionsConfigPropertyKey =
            DependencyProperty.RegisterReadOnly("PresenceOptionsConfig", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty PresenceOptionsConfigProperty = PresenceOptionsConfigPropertyKey.DependencyProperty;

        public bool SetCalendarIntegration
        {
            get { return (bool)GetValue(SetCalendarIntegrationProperty); }
            private set { SetValue(SetCalendarIntegrationPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey SetCalendarIntegrationPropertyKey =
            DependencyProperty.RegisterReadOnly("SetCalendarIntegration", typeof(bool), typeof(ContactManagerCapabilities), new UIPropertyMetadata(false /*default value*/));
        public static readonly DependencyProperty SetCalendarIntegrationProperty = SetCalendarIntegrationPropertyKey.DependencyProperty;

        internal void Update(BELVIFENAdaptor.ContactServiceCapability[] adaptorCapabilities)
        {
            // A null array is treated as no capabilities, so every flag this overload owns becomes
            // false instead of Contains throwing.
            if (null == adaptorCapabilities)
            {
                adaptorCapabilities = new BELVIFENAdaptor.ContactServiceCapability[0];
            }

            // Each flag is a separate linear Contains over the array, so the order of entries and
            // any duplicates make no difference, and values not checked here are ignored.
            LdapAvailable = adaptorCapabilities.Contains(BELVIFENAdaptor.ContactServiceCapability.LDAP_AVAILABLE_FOR_SEARCHING);
            UserAuthenticatedWithLdap = adaptorCapabilities.Contains(BELVIFENAdaptor.ContactServiceCapability.USER_AUTHENTICATED_WITH_LDAP);
            ContactManagement = adaptorCapabilities.Contains(BELVIFENAdaptor.ContactServiceCapability.CONTACT_MANAGEMENT);
            EditAllContactFields = adaptorCapabilities.Contains(BELVIFENAdaptor.ContactServiceCapability.CONTACT_EDIT_ALL_FIELDS);
            // Full edit rights imply alias editing: an array holding only CONTACT_EDIT_ALL_FIELDS
            // gives EditAllContactFields true and therefore EditContactAlias true. This line has
            // to follow the EditAllContactFields assignment because it reads the value just set.
            EditContactAlias = adaptorCapabilities.Contains(BELVIFENAdaptor.ContactServiceCapability.CONTACT_EDIT_NICKNAME) || EditAllContactFields;

            // The "{0}" format renders this object through ToString, so the log shows the flag
            // block after the update.
            log.DebugFormat("{0}", this);
        }

        internal void Update(CPSAdaptor.PresenceCapability[] adaptorCapabilities)
        {
            // As in the contact overload, a null array means no presence capabilities and turns
            // all four presence flags false.
            if (null == adaptorCapabilities)
            {
                adaptorCapabilities = new CPSAdaptor.PresenceCapability[0];
            }

            // The four presence flags are set independently. An array with ADVANCED_PRESENCE but
            // not BASIC_PRESENCE leaves BasicPresence false.
            BasicPresence = adaptorCapabilities.Contains(CPSAdaptor.PresenceCapability.BASIC_PRESENCE);
            AdvancedPresence = adaptorCapabilities.Contains(CPSAdaptor.PresenceCapability.ADVANCED_PRESENCE);
            PresenceOptionsConfig = adaptorCapabilities.Contains(CPSAdaptor.PresenceCapability.PRESENCE_OPTIONS_CONFIG);
            SetCalendarIntegration = adaptorCapabilities.Contains(CPSAdaptor.PresenceCapability.SET_CALENDAR_INTEGRATION);

            log.DebugFormat("{0}", this);
        }

        /// <summary>
        /// Resets the LDAP and presence flags to false. ContactManagement, EditAllContactFields and
        /// EditContactAlias are not assigned here, so they keep the values from the last contact
        /// Update.
        /// </summary>
        internal void Clear()
        {
            LdapAvailable = false;
            UserAuthenticatedWithLdap = false;
            BasicPresence = false;
            AdvancedPresence = false;
            PresenceOptionsConfig = false;
            SetCalendarIntegration = false;

            log.DebugFormat("{0}", this);
        }

        /// <summary>
        /// Builds a multi-line block for logging: a header line, then one padded "name : value"
        /// line for each LDAP and presence flag, with values printed as True or False. The
        /// contact-management and edit flags are not included in this text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("-- Contact Manager Capabilities --");
            sb.AppendLine("LdapAvailable                : " + this.LdapAvailable);
            sb.AppendLine("UserAuthenticatedWithLdap    : " + this.UserAuthenticatedWithLdap);
            sb.AppendLine("BasicPresence                : " + this.BasicPresence);
            sb.AppendLine("AdvancedPresence             : " + this.AdvancedPresence);
            sb.AppendLine("PresenceOptionsConfig        : " + this.PresenceOptionsConfig);
            sb.AppendLine("SetCalendarIntegration       : " + this.SetCalendarIntegration);

            return sb.ToString();
        }
    }
}
