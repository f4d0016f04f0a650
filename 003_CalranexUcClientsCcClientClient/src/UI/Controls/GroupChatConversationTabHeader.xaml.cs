namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A tab header for group chat conversations.
    /// </summary>
    public partial class GroupChatConversationTabHeader : TabHeaderBase
    {
        /// <summary>
        /// Initializes a new instance of the GroupChatConversationTabHeader class.
        /// </summary>
        public GroupChatConversationTabHeader()
        {
            // Tab dragging and closing come from the base class; the markup wires its handlers.
            this.InitializeComponent();
        }
    }
}
