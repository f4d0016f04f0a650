using System.Windows;
using System.Windows.Input;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;

using log4net;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// The view model of the sign-in screen shown in the hub window. It hands the credentials to the
    /// session service and tells the hub when the sign-in has succeeded.
    /// </summary>
    public class LoginScreenViewModel : ViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LoginScreenViewModel));

        #region Dependency properties

        public static readonly DependencyProperty UsernameProperty =
            DependencyProperty.Register("Username", typeof(string), typeof(LoginScreenViewModel), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register("Password", typeof(string), typeof(LoginScreenViewModel), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ServerAddressProperty =
            DependencyProperty.Register("ServerAddress", typeof(string), typeof(LoginScreenViewModel), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty RememberMeProperty =
            DependencyProperty.Register("RememberMe", typeof(bool), typeof(LoginScreenViewModel), new PropertyMetadata(false));

        public static readonly DependencyProperty IsLoggingOnProperty =
            DependencyProperty.Register("IsLoggingOn", typeof(bool), typeof(LoginScreenViewModel), new PropertyMetadata(false));

        /// <summary>
        /// True until the hub is told to begin the login process, that is while the services client
        /// is still registering; the Log On button stays disabled meanwhile.
        /// </summary>
        public static readonly DependencyProperty IsServerManagerBusyProperty =
            DependencyProperty.Register("IsServerManagerBusy", typeof(bool), typeof(LoginScreenViewModel), new PropertyMetadata(true));

        public static readonly DependencyProperty LoginFailureMessageProperty =
            DependencyProperty.Register("LoginFailureMessage", typeof(string), typeof(LoginScreenViewModel), new PropertyMetadata(string.Empty));

        #endregion

        private HubWindowViewModel hubWindowViewModel;

        // Set by CloseViewModel; a login response that arrives afterwards is not passed to the hub.
        private bool isClosed;

        /// <summary>
        /// Initializes a new instance of the LoginScreenViewModel class.
        /// </summary>
        /// <param name="hubWindowViewModel">the hub that hosts this screen</param>
        public LoginScreenViewModel(HubWindowViewModel hubWindowViewModel)
        {
            this.hubWindowViewModel = hubWindowViewModel;
        }

        #region Properties

        public string Username
        {
            get { return (string)GetValue(UsernameProperty); }
            set { SetValue(UsernameProperty, value); }
        }

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        public string ServerAddress
        {
            get { return (string)GetValue(ServerAddressProperty); }
            set { SetValue(ServerAddressProperty, value); }
        }

        public bool RememberMe
        {
            get { return (bool)GetValue(RememberMeProperty); }
            set { SetValue(RememberMeProperty, value); }
        }

        public bool IsLoggingOn
        {
            get { return (bool)GetValue(IsLoggingOnProperty); }
            private set { SetValue(IsLoggingOnProperty, value); }
        }

        public bool IsServerManagerBusy
        {
            get { return (bool)GetValue(IsServerManagerBusyProperty); }
            private set { SetValue(IsServerManagerBusyProperty, value); }
        }

        public string LoginFailureMessage
        {
            get { return (string)GetValue(LoginFailureMessageProperty); }
            private set { SetValue(LoginFailureMessageProperty, value); }
        }

        /// <summary>
        /// Command of the Log On button.
        /// </summary>
        public ICommand LoginCommand
        {
            get { return this.CreateCommand(this.Login); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Called once the services client is ready for a login. Fills in the saved user name and
        /// server, and logs straight in when the credentials are saved and auto-login is allowed.
        /// </summary>
        /// <param name="shouldAutoLoginIfCredentialsAreSaved">whether saved credentials may be used at once</param>
        public void Initialize(bool shouldAutoLoginIfCredentialsAreSaved)
        {
            ISessionService sessionService = ServiceLocator.Instance.SessionService;

            this.IsServerManagerBusy = false;
            this.ServerAddress = sessionService.GetAddressOfCUPServer();

            string savedAutoLoginName = sessionService.GetSavedAutoLoginName();
            if (savedAutoLoginName != null)
            {
                this.Username = savedAutoLoginName;
                this.RememberMe = true;
            }
            else if (ServiceLocator.Instance.SettingsService.LastLoginUsername != null)
            {
                this.Username = ServiceLocator.Instance.SettingsService.LastLoginUsername;
            }

            // The saved credentials are held by the services framework, so they are not set again.
            if (shouldAutoLoginIfCredentialsAreSaved && savedAutoLoginName != null)
            {
                this.StartLogin();
            }
        }

        /// <summary>
        /// Call this when the screen is replaced so that a late login response is not acted upon.
        /// </summary>
        public void CloseViewModel()
        {
            this.isClosed = true;
        }

        #endregion

        #region Private methods

        private void Login(object parameter)
        {
            ISessionService sessionService = ServiceLocator.Instance.SessionService;

            if (!string.IsNullOrEmpty(this.ServerAddress) && !this.ServerAddress.Equals(sessionService.GetAddressOfCUPServer()))
            {
                sessionService.SetAddressOfCUPServer(this.ServerAddress);
            }

            sessionService.SetCredentials(this.Username, this.Password, this.RememberMe);
            this.StartLogin();
        }

        private void StartLogin()
        {
            log.Info("Signing in as " + this.Username);
            this.LoginFailureMessage = string.Empty;
            this.IsLoggingOn = true;
            ServiceLocator.Instance.SessionService.Login(this.LoginComplete);
        }

        private void LoginComplete(LoginResponse response)
        {
            this.IsLoggingOn = false;

            if (this.isClosed)
            {
                return;
            }

            if (response.LoginSuceeded())
            {
                this.hubWindowViewModel.LoginSucceeded();
            }
            else
            {
                this.LoginFailureMessage = response.GetLocalizedLoginFailureReason();
            }
        }

        #endregion
    }
}
