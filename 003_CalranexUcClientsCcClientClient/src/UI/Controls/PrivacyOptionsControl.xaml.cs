/*
 * Code-behind for a user control that adds no logic of its own: the constructor only loads the
 * control's content through InitializeComponent, so its layout and behaviour come from the XAML.
 */
using System.Windows;
using System.Windows.Controls;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class PrivacyOptionsControl : UserControl
    {
        public PrivacyOptionsControl()
        {
            this.InitializeComponent();
        }
    }
}
