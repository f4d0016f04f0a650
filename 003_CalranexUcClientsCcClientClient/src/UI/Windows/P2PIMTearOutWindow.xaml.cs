/*
 * Shows a torn-out one-to-one chat, setting DataContext before InitializeComponent so XAML
 * bindings find the conversation view model at load.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;

    public partial class P2PIMTearOutWindow : Window
    {
        public P2PIMTearOutWindow(ConversationControlViewModel conversationControlViewModel)
        {
            DataContext = conversationControlViewModel;
            InitializeComponent();
        }
    }
}
