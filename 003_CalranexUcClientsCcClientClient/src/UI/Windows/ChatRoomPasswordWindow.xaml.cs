using System.Collections.Generic;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Asks for the password of a password-protected chat room; errorDetails holds the room's
    /// "Uri" and "RoomName".
    /// </summary>
    public partial class ChatRoomPasswordWindow : CustomWindow
    {
        public ChatRoomPasswordWindow(Dictionary<string, string> errorDetails)
        {
            this.DataContext = new ChatRoomPasswordWindowViewModel(this.Close, errorDetails);
            this.InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // A PasswordBox does not bind its password, so it is copied to the view model here.
            ((ChatRoomPasswordWindowViewModel)this.DataContext).Password = this.PasswordField.Password;
        }
    }
}
