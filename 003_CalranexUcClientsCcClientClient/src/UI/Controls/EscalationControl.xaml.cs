namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using log4net;

    /// <summary>
    /// A user control for displaying and editing the participants list of a conversation
    /// </summary>
    public partial class EscalationControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the EscalationControl class
        /// </summary>
        public EscalationControl()
        {
            // The buttons are declared in markup only; this class adds no behaviour of its own.
            InitializeComponent();
        }
    }
}
