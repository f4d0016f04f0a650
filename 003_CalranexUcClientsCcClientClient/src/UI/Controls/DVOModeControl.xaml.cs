/*
 * Code-behind for a user control whose only logic loads its XAML content.
 */
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class DVOModeControl : UserControl
    {
        public DVOModeControl()
        {
            this.InitializeComponent();
        }
    }
}
