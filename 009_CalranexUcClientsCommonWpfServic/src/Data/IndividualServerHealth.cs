/*
 * Holds one process-wide record of health information for the LDAP, voicemail mail store and web
 * conference servers, exposed as read-only WPF dependency properties so the UI can bind to them.
 * InitServerHeath sends each incoming ServerHealthInformation to the matching slot by its server
 * type, and Reset empties all three slots. Because the class derives from DependencyObject, its
 * property setters are tied to the thread that first created the instance through Instance.
 */
using System;
using System.Windows;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents the server health information of the indidividual servers
    /// </summary>
    public class IndividualServerHealth : DependencyObject
    {
        #region Singleton pattern
        /// <summary>
        /// Created lazily by Instance and never replaced afterwards; Reset clears its values but
        /// keeps the object.
        /// </summary>
        private static IndividualServerHealth instance;
        private static readonly object singletonLock = new object();

        /// <summary>
        /// Private so that Instance is the only way to obtain an object.
        /// </summary>
        private IndividualServerHealth()
        {
        }
        #endregion

        #region Public fields

        public ServerHealthInformation VoicemailMailStore
        {
            get { return (ServerHealthInformation)GetValue(VoicemailProperty); }
            private set { SetValue(VoicemailPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey VoicemailPropertyKey =
                    DependencyProperty.RegisterReadOnly("VoicemailMailStore", typeof(ServerHealthInformation), typeof(IndividualServerHealth),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty VoicemailProperty = VoicemailPropertyKey.DependencyProperty;


        /// <summary>
        /// Gets the information of the ldap server
        /// </summary>
        public ServerHealthInformation LDAP
        {
            get { return (ServerHealthInformation)GetValue(LDAPProperty); }
            private set { SetValue(LDAPPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey LDAPPropertyKey =
                    DependencyProperty.RegisterReadOnly("LDAP", typeof(ServerHealthInformation), typeof(IndividualServerHealth),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty LDAPProperty = LDAPPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the information of the WebConference server
        /// </summary>
        public ServerHealthInformation WebConf
        {
            get { return (ServerHealthInformation)GetValue(WebConfProperty); }
            private set { SetValue(WebConfPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey WebConfPropertyKey =
                    DependencyProperty.RegisterReadOnly("WebConf", typeof(ServerHealthInformation), typeof(IndividualServerHealth),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty WebConfProperty = WebConfPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets an instance of client
        /// </summary>
        public static IndividualServerHealth Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so two threads calling
                // at once still get the same object.
                lock (singletonLock)
                {
                    if (instance == null)
                        instance = new IndividualServerHealth();

                    return instance;
                }
            }
        }

        /// <summary>
        /// Fills the slot for the server type in info.Type, replacing any earlier value. A null
        /// info is ignored, and a type other than Ldap, Vvm_MailStore or MeetingPlace changes
        /// nothing.
        /// </summary>
        internal void InitServerHeath(ServerHealthInformation info)
        {
            if (info == null)
                return;
            switch (info.Type)
            {
                case ServerType.Ldap:
                    LDAP = info;
                    break;
                case ServerType.Vvm_MailStore:
                    VoicemailMailStore = info;
                    break;
                // MeetingPlace entries are exposed under WebConf.
                case ServerType.MeetingPlace:
                    WebConf = info;
                    break;
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Sets all three properties back to their null default, so bindings show no health data
        /// until InitServerHeath is called again.
        /// </summary>
        public void Reset()
        {
            VoicemailMailStore = null;
            WebConf = null;
            LDAP = null;
        }
        #endregion
    }
}
