using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// The about window, shown beside the hub.
    /// </summary>
    public partial class AboutWindow : CustomWindow
    {
        public AboutWindow()
        {
            this.InitializeComponent();
        }

        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
