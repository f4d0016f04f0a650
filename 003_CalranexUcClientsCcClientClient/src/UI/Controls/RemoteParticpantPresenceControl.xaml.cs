/*
 * Code-behind for a participant presence control. Hovering an element whose Tag holds a
 * Participant opens the shared PresenterBase contact card instead of a tooltip, but only when a
 * user is logged in. Leaving the element closes that card, and resizing the parent border limits
 * the name's width.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for RemoteParticpantPresenceControl.xaml
    /// </summary>
    public partial class RemoteParticpantPresenceControl : UserControl
    {
        public RemoteParticpantPresenceControl()
        {
            this.InitializeComponent();
        }

        private void Avatar_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // Setting Handled blocks the default tooltip, even when the contact card is not shown.
            e.Handled = true;
            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                FrameworkElement participantControl = sender as FrameworkElement;
                Contact participant = ((Participant)participantControl.Tag).Contact;
                if (participant != null)
                {
                    PresenterBase.ShowContactCardPopup(participant, true, participantControl, true);
                }
            }
        }

        //// Required to close the contactPopUp when mouse exits the FrameworkElement
        private void FrameworkElementMouseLeave(object sender, MouseEventArgs e)
        {
            // Keeping the popup open while the pointer is over it lets the user move from the
            // avatar onto the card.
            if (PresenterBase.contactCardPopUp != null && PresenterBase.contactCardPopUp.IsMouseOver == false)
            {
                PresenterBase.CloseContactCardPopUp();
            }
        }

        private void BorderSizeChanged(object sender, SizeChangedEventArgs e)
        {  
            if (ParentBorder.ActualWidth != 0)
            {
                // Leaves 55 units beside the name: a 200-wide border gives a MaxWidth of 145, and
                // a border narrower than 55 gives 0 rather than a negative width.
                ParticipantName.MaxWidth = System.Math.Max(0, ParentBorder.ActualWidth - 55);
            }
        }
    }
}//// end of namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
