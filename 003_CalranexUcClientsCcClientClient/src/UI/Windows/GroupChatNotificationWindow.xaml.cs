/*
 * Shows a group chat invitation for one conversation. Its view model gets the window's Close
 * method so that it can dismiss the window. Closing through the window's close command first tells
 * the view model to ignore the notification, then runs the base close.
 */
using System.Windows;
using System.Windows.Input;

using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    public partial class GroupChatNotificationWindow : CustomWindow
    {
        public GroupChatNotificationWindow(Conversation conversation)
        {
            DataContext = new GroupChatInviteControlViewModel(this.Close, conversation);
            InitializeComponent();
        }

        protected override void OnExecutedCloseWindow(object sender, ExecutedRoutedEventArgs args)
        {
            GroupChatInviteControlViewModel viewModel = DataContext as GroupChatInviteControlViewModel;
            Assertion.Assert(viewModel != null, "Expected a GroupChatInviteControlViewModel");
            viewModel.IgnoreNotification();

            base.OnExecutedCloseWindow(sender, args);
        }
    }
}
