using System.Windows;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// The sign-in screen displayed within the main window. Its DataContext is a LoginScreenViewModel.
    /// </summary>
    public partial class LoginScreen
    {
        public LoginScreen()
        {
            InitializeComponent();
        }

        private void LoginScreenLoaded(object sender, RoutedEventArgs e)
        {
            // Back from the contacts screen the hub window shrinks to the login size.
            HubWindow hubWindow = Window.GetWindow(this) as HubWindow;
            if (null != hubWindow)
            {
                hubWindow.ChangeStyle();
            }
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // A PasswordBox does not bind its password, so it is copied to the view model here.
            LoginScreenViewModel viewModel = DataContext as LoginScreenViewModel;
            if (viewModel != null)
            {
                viewModel.Password = PasswordField.Password;
            }
        }
    }
}
