using System.Windows.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Shows a conference conversation (its data context) with the roster of its participants.
    /// </summary>
    public partial class ConferenceControl : UserControl
    {
        public ConferenceControl()
        {
            this.InitializeComponent();
        }
    }
}
