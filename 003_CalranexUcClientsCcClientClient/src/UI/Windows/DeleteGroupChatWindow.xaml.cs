namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Class to handle modals that are displayed when a group chat room is deleted
    /// </summary>
    public partial class DeleteGroupChatWindow : CustomWindow
    {
        /// <summary>
        /// Default contructor
        /// Initializes the components
        /// </summary>
        public DeleteGroupChatWindow()
        {
            // The DataContext is not set here; the code that opens this window must supply a
            // DeleteGroupChatViewModel.
            this.InitializeComponent();
        }
    }
}
