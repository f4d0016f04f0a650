/*
 * Dialog built from phone device error arguments, with its view model assigned as DataContext
 * before the XAML loads.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// Interaction logic for DeviceSelectionErrorDialog.xaml
    /// </summary>
    public partial class DeviceSelectionErrorDialog 
    {
        public DeviceSelectionErrorDialog(PhoneDeviceAndLineErrorEventArgs eventArgs)
        {
            // Set first, so bindings find it during InitializeComponent.
            this.DataContext = new DeviceSelectionErrorDialogViewModel(this, eventArgs);
            this.InitializeComponent();
        }
    }
}
