using System.Windows.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Participant header of the call statistics window.
    /// </summary>
    public partial class CallStatisticsParticipantControl : UserControl
    {
        public CallStatisticsParticipantControl()
        {
            this.InitializeComponent();
        }
    }
}
