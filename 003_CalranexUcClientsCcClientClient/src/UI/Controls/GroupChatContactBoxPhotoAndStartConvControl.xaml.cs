/*
 * Code-behind for a user control that adds no behaviour beyond loading its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class GroupChatContactBoxPhotoAndStartConvControl : UserControl
    {
        public GroupChatContactBoxPhotoAndStartConvControl()
        {
            this.InitializeComponent();
        }
    }
}
