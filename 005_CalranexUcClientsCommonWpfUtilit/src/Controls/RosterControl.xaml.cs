using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// The expandable list of the remote participants of a conversation (its data context).
    /// </summary>
    public partial class RosterControl : UserControl
    {
        public RosterControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the participant selected in the roster, or null.
        /// </summary>
        public Participant CurrentSelectedParticipant
        {
            get { return this.RosterListBox.SelectedItem as Participant; }
        }

        /// <summary>
        /// Opens the roster when closed and closes it when open.
        /// </summary>
        public void ToggleRosterExpander()
        {
            this.RosterExpander.IsExpanded = !this.RosterExpander.IsExpanded;
        }
    }
}
