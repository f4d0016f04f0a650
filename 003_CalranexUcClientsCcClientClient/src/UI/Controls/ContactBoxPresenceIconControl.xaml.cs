/*
 * Code-behind for a control derived from Image whose constructor only loads its XAML markup
 * through InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for ContactBoxPresenceIconControl.xaml
    /// </summary>
    public partial class ContactBoxPresenceIconControl : Image
    {
        public ContactBoxPresenceIconControl()
        {
            this.InitializeComponent();
        }
    }
}
