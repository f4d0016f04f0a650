/*
 * Code-behind for the contact form: the XAML supplies its view model as DataContext, the Loaded
 * handler asks that view model to reposition the add window, and a size handler keeps two error
 * banners sized to the panel.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfResourceUtilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Microsoft.Win32;

    /// <summary>
    /// Interaction logic for NewContactControl.xaml
    /// </summary>
    public partial class NewContactControl : UserControl
    {
        public NewContactControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Casting DataContext throws if the control's DataContext is set to any other type.
        /// </summary>
        private NewContactControlViewModel NewContactControlViewModel
        {
            get
            {
                return (NewContactControlViewModel)this.DataContext;
            }
        }

        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The net offset is +269, so a panel 700 wide gives banners 969 wide; both lines must
            // change together.
            NameAbsentError.Width = e.NewSize.Width - 690 + 959;
            FieldIncorrectError.Width = e.NewSize.Width - 690 + 959;
        }

        private void ClientNewContactControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on each Loaded event; the view model does nothing when editing.
            this.NewContactControlViewModel.RepositionWindowIfAdd();
        }
    }
}
