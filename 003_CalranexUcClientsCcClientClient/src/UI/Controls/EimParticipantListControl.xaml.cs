/*
 * Before the participant list's context menu opens, gives the shared context-menu view model this
 * list's selected items, then has it update for the History context.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {
    using Calranex.Uc.Clients.CcClient.Client.Services;

    /// <summary>
    /// Interaction logic for EimParticipantListControl.xaml
    /// </summary>
    public partial class EimParticipantListControl {

        public EimParticipantListControl() {
            this.InitializeComponent ();
        }

        private void ParticipantListBox_ContextMenuOpening ( object sender, ContextMenuEventArgs e ) {
            ServiceLocator.Instance.ContextMenuControlViewModel.SetSelectedItems ( this.SelectedItems );
            ServiceLocator.Instance.ContextMenuControlViewModel.Update ( RightClickMenuContext.History );
        }
    }

}
