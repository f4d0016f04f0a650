/*
 * Code-behind for the alerts options user control: its constructor only loads the XAML-defined
 * content through InitializeComponent and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for AlertsOptionsControl.xaml
    /// </summary>
    public partial class AlertsOptionsControl : UserControl
    {
        public AlertsOptionsControl()
        {
            InitializeComponent();
        }
    }
}
