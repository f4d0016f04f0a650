namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient;

    /// <summary>
    /// Interaction logic for NonConformingInformationWindow.xaml
    /// </summary>
    public partial class NonConformingInformationWindow : CustomWindow
    {
        /// <summary>
        /// Constructor to create the NonConformingInformationWindow from xaml
        /// </summary>
        /// <param name="conversation">conversation</param>
        public NonConformingInformationWindow(Conversation conversation)
        {
            this.InitializeComponent();

            // The conversation itself is the DataContext, so the window's bindings read its
            // properties directly.
            this.DataContext = conversation;
        }

        /// <summary>
        /// Close button has been pressed
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing goes through the window manager instead of Close on this window, so the
            // manager handles the teardown.
            ServiceLocator.Instance.WindowManager.CloseNonConformingRoomWindow();
        }
    }
}
