/*
 * Tab header for a conversation, built on TabHeaderBase; its only code is the constructor, which
 * loads the XAML-defined content.
 */
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for ConversationTabHeader.xaml
    /// </summary>
    public partial class ConversationTabHeader : TabHeaderBase
    {
        #region constructors

        public ConversationTabHeader()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
