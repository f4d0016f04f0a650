/*
 * Sets up the chat options control so that its outgoing and incoming font popups both use one
 * custom placement callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for ChatsOptionsControl.xaml
    /// </summary>
    public partial class ChatsOptionsControl : UserControl
    {
        public ChatsOptionsControl()
        {
            this.InitializeComponent();
            this.OutgoingFontPopup.CustomPopupPlacementCallback += this.PlacePopup;
            this.IncomingFontPopup.CustomPopupPlacementCallback += this.PlacePopup;
        }

        /// <summary>
        /// Places the popup to the right of its target, with its bottom at the target's vertical
        /// middle. Example: a 100×40 target and a 60-high popup give the offset (100, −40).
        /// </summary>
        private CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset)
        {
            CustomPopupPlacement placement1 = new CustomPopupPlacement(new Point(targetSize.Width,
                targetSize.Height / 2 - popupSize.Height), PopupPrimaryAxis.None);

            return new CustomPopupPlacement[] { placement1 };
        }
    }
}
