/*
 * Code-behind for a user control whose only logic is loading its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for AboutSwirlControl.xaml
    /// </summary>
    public partial class AboutSwirlControl : UserControl
    {

        public AboutSwirlControl()
        {
            // Builds the visual content declared in the control's XAML.
            this.InitializeComponent();
        }
    }
}
