/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class LoginSwirlControl : UserControl
    {
        public LoginSwirlControl()
        {
            this.InitializeComponent();
        }
    }
}
