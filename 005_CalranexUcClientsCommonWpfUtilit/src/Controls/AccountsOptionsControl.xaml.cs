using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for AccountsOptionsControl.xaml: the user name and password of the
    /// voicemail, directory (LDAP) and meeting services.
    /// </summary>
    public partial class AccountsOptionsControl : UserControl
    {
        /// <summary>
        /// Server error code of the voicemail servers, read by the background converter.
        /// </summary>
        public static readonly DependencyProperty VoicemailErrorCodeProperty = DependencyProperty.Register(
            "VoicemailErrorCode", typeof(int), typeof(AccountsOptionsControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Server error code of the LDAP servers, read by the background converter.
        /// </summary>
        public static readonly DependencyProperty LdapErrorCodeProperty = DependencyProperty.Register(
            "LdapErrorCode", typeof(int), typeof(AccountsOptionsControl), new UIPropertyMetadata(0));

        /// <summary>
        /// Server error code of the meeting servers, read by the background converter.
        /// </summary>
        public static readonly DependencyProperty MeetingPlaceErrorCodeProperty = DependencyProperty.Register(
            "MeetingPlaceErrorCode", typeof(int), typeof(AccountsOptionsControl), new UIPropertyMetadata(0));

        private static readonly ILog log = LogManager.GetLogger(typeof(AccountsOptionsControl));

        /// <summary>
        /// The user names shown when the page was loaded, so Save sends only what the user changed.
        /// </summary>
        private readonly Dictionary<AuthenticatingService, string> loadedUserNames = new Dictionary<AuthenticatingService, string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountsOptionsControl()
        {
            InitializeComponent();
        }

        public int VoicemailErrorCode
        {
            get { return (int)GetValue(VoicemailErrorCodeProperty); }
            set { SetValue(VoicemailErrorCodeProperty, value); }
        }

        public int LdapErrorCode
        {
            get { return (int)GetValue(LdapErrorCodeProperty); }
            set { SetValue(LdapErrorCodeProperty, value); }
        }

        public int MeetingPlaceErrorCode
        {
            get { return (int)GetValue(MeetingPlaceErrorCodeProperty); }
            set { SetValue(MeetingPlaceErrorCodeProperty, value); }
        }

        /// <summary>
        /// True when none of the services on this page lets its credentials be edited. The
        /// credentials can be neither read nor set before the services client has started.
        /// </summary>
        public bool NoCredentailEditble()
        {
            if (ServicesClient.Instance.State != ServicesClientState.Started)
            {
                return true;
            }

            return !ServicesClient.Instance.AreCredentialsEditable(AuthenticatingService.Voicemail)
                && !ServicesClient.Instance.AreCredentialsEditable(AuthenticatingService.Ldap)
                && !ServicesClient.Instance.AreCredentialsEditable(AuthenticatingService.MeetingPlace);
        }

        /// <summary>
        /// Hands the changed credentials of the editable services on to the services client.
        /// </summary>
        public void Save()
        {
            List<Credentials> credentials = new List<Credentials>();
            AddChangedCredentials(credentials, AuthenticatingService.Voicemail, VoicemailUserNameTextBox, VoicemailPasswordBox);
            AddChangedCredentials(credentials, AuthenticatingService.Ldap, LdapUserNameTextBox, LdapPasswordBox);
            AddChangedCredentials(credentials, AuthenticatingService.MeetingPlace, MeetingPlaceUserNameTextBox, MeetingPlacePasswordBox);

            if (credentials.Count == 0)
            {
                return;
            }

            try
            {
                ServicesClient.Instance.SetCredentials(credentials.ToArray(), true);
            }
            catch (ServicesClientException e)
            {
                log.Error("Failed to save the account credentials", e);
            }
        }

        private void AccountsOptionsControlLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A service that uses the credentials of another shows that user name, read-only.
                foreach (CredentialDisplayProperties properties in ServicesClient.Instance.getCredentialDisplayProperties())
                {
                    TextBox userNameTextBox = GetUserNameTextBox(properties.AuthenticatingService);
                    if (userNameTextBox != null)
                    {
                        userNameTextBox.Text = properties.DisplayUserName;
                        userNameTextBox.IsEnabled = properties.IsEditable;
                        loadedUserNames[properties.AuthenticatingService] = userNameTextBox.Text;
                    }
                }
            }
            catch (ServicesClientException ex)
            {
                log.Error("Failed to read the account credentials", ex);
            }

            VoicemailErrorCode = GetServerErrorCode(ServerType.Vvm_MailStore, ServerType.Vvm_System);
            LdapErrorCode = GetServerErrorCode(ServerType.Ldap);
            MeetingPlaceErrorCode = GetServerErrorCode(ServerType.MeetingPlace);
        }

        private static int GetServerErrorCode(params ServerType[] serverTypes)
        {
            return AccountsOptionsControlBackgroundConverter.GetOverallServerStatus(
                ServicesClient.Instance.ServerHealth, new Collection<ServerType>(serverTypes), 0);
        }

        private TextBox GetUserNameTextBox(AuthenticatingService service)
        {
            switch (service)
            {
                case AuthenticatingService.Voicemail:
                    return VoicemailUserNameTextBox;
                case AuthenticatingService.Ldap:
                    return LdapUserNameTextBox;
                case AuthenticatingService.MeetingPlace:
                    return MeetingPlaceUserNameTextBox;
                default:
                    return null;
            }
        }

        private void AddChangedCredentials(List<Credentials> credentials, AuthenticatingService service, TextBox userNameTextBox, PasswordBox passwordBox)
        {
            string loadedUserName;
            loadedUserNames.TryGetValue(service, out loadedUserName);

            // A read-only service, or one left as loaded, is not sent, so saving the other pages
            // does not overwrite a stored password.
            if (userNameTextBox.IsEnabled && (userNameTextBox.Text != (loadedUserName ?? string.Empty) || passwordBox.Password.Length > 0))
            {
                credentials.Add(new Credentials(userNameTextBox.Text, passwordBox.Password, service));
            }
        }
    }
}
