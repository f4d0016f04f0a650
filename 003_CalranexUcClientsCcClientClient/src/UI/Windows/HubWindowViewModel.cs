using System.Windows;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// This class encapsulates our main H/ML window.
    /// </summary>
    public class HubWindowViewModel : ViewModel
    {
        #region Dependency properties

        /// <summary>
        /// Registered as a dependency property so the bound window title updates when screens
        /// change it.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(
                "Title",
                typeof(string),
                typeof(HubWindowViewModel));

        /// <summary>
        /// The window's ContentControl shows whichever screen view model is stored here.
        /// </summary>
        public static readonly DependencyProperty CurrentScreenProperty =
            DependencyProperty.Register(
                "CurrentScreen",
                typeof(ViewModel),
                typeof(HubWindowViewModel));

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the window Title
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Gets and sets the current viewmodel for the login window.
        /// </summary>
        public ViewModel CurrentScreen
        {
            get { return (ViewModel)GetValue(CurrentScreenProperty); }
            set { SetValue(CurrentScreenProperty, value); }
        }

        #endregion

        /// <summary>
        /// This method handles the signed out event.  It informs the user that they have automatically been logged out
        ///  due to the length of time they have been signed out.
        /// </summary>
        /// <param name="logoutWasAutomatic">Tells whether logout was automatic or by user.</param>
        private void SignedOut(bool logoutWasAutomatic)
        {
            if (logoutWasAutomatic == true)
            {
                ServiceLocator.Instance.WindowManager.NotifyUserThatTheyHaveAutomaticallyBeenLoggedOut();
            }
        }

        /// <summary>
        /// Set the default window title.  Some screens that are hosted in the container may overwrite this value.
        /// </summary>
        private void SetDefaultWindowTitle()
        {
            this.Title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.InitialHubWindowTitle");
        }

        #region Public methods

        /// <summary>
        /// This method initialises the The CUC Client Hub window.
        /// </summary>
        public void Initialize()
        {
            // The title is set before the login screen is created, so that screen can overwrite
            // it.
            this.SetDefaultWindowTitle();

            // Removed again in CloseViewModel; without that the service would keep this view model
            // alive.
            ServiceLocator.Instance.SessionService.LoggedOut += new System.Action<bool>(this.SignedOut);

            CurrentScreen = new LoginScreenViewModel(this);
        }

        /// <summary>
        /// Call this when the window is closing so that we can unsubscribe from events
        /// </summary>
        public void CloseViewModel()
        {
            // Only contacts and login screens are closed here; any other screen type is left as
            // is.
            ServiceLocator.Instance.SessionService.LoggedOut -= new System.Action<bool>(this.SignedOut);

            if (this.CurrentScreen is ContactsScreenViewModel)
            {
                ((ContactsScreenViewModel)this.CurrentScreen).CloseViewModel();
            }
            else if (this.CurrentScreen is LoginScreenViewModel)
            {
                ((LoginScreenViewModel)this.CurrentScreen).CloseViewModel();
            }
        }
        #endregion

        public void BeginLoginProcess(bool shouldAutoLoginIfCredentialsAreSaved)
        {
            // Login may only start while the login screen is current.
            Assertion.Assert(this.CurrentScreen is LoginScreenViewModel, "Current screen is not set to login screen");
            ((LoginScreenViewModel)this.CurrentScreen).Initialize(shouldAutoLoginIfCredentialsAreSaved);
        }

        public virtual void LoginSucceeded()
        {
            // The contacts screen and its chat room bookmarks are prepared before the login screen
            // is closed and replaced, so CurrentScreen is never left empty.
            var contactsVM = new ContactsScreenViewModel();
            contactsVM.InitChatRoomBookmarks();

            LoginScreenViewModel loginVM = this.CurrentScreen as LoginScreenViewModel;
            if (loginVM != null)
            {
                loginVM.CloseViewModel();
            }

            CurrentScreen = contactsVM;
        }
    }
}
