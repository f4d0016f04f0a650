/*
 * Code-behind for a user control whose constructor only loads its XAML through
 * InitializeComponent, with no further logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for DeviceSelectionCheckbox.xaml
    /// </summary>
    public partial class DeviceSelectionCheckbox : UserControl
    {
        public DeviceSelectionCheckbox()
        {
            InitializeComponent();
        }
    }
}
