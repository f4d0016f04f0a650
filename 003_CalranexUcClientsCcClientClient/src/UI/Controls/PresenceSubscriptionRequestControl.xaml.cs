/*
 * Code-behind for the presence subscription request control; its only code is the constructor,
 * which loads the XAML-defined content.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows.Controls;
    using Primitives = System.Windows.Controls.Primitives;

    /// <summary>
    /// Interaction logic for PresenceSubscriptionRequestControl.xaml
    /// </summary>
    public partial class PresenceSubscriptionRequestControl : UserControl
    {
        #region constructors
        public PresenceSubscriptionRequestControl()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
