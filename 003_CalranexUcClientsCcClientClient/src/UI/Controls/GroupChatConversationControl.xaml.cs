using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// The content of a group chat tab: room subject, messages and participant list. Its DataContext
    /// is a GroupChatControlViewModel.
    /// </summary>
    public partial class GroupChatConversationControl : BaseConversationControl, IChatConversationControl
    {
        public GroupChatConversationControl()
        {
            this.InitializeComponent();
        }

        public void ProcessConversationSelected()
        {
            // As in ConversationControl, the latest message is scrolled into view.
            ConversationListBox conversationListBox = VisualTreeNavigator.FindVisualTreeDecendentOfType(typeof(ConversationListBox), this.InstantMessageControl) as ConversationListBox;
            if (conversationListBox != null)
            {
                conversationListBox.ScrollToBottom();
            }
        }
    }
}
