/*
 * Presence picker and own-avatar area whose DataContext is a ContactsScreenViewModel. Combo box
 * entries that are action items open the custom-message or out-of-office windows through the view
 * model's commands, and the selection then returns to the current presence. Hovering the avatar
 * replaces its tooltip with the contact card popup, subject to window focus, login state and a
 * config switch. Leaving the avatar closes that popup unless the pointer is over it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for PresenceOptionControl.xaml
    /// </summary>
    public partial class PresenceOptionControl : UserControl
    {
        public ContactsScreenViewModel ContactsScreenViewModel
        {
            get { return (ContactsScreenViewModel)DataContext; }
        }

        public PresenceOptionControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Changes combobox selection back to CurrentPresence
        /// </summary>
        private void presenceComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting SelectedItem raises SelectionChanged again, but the new item is the current
            // presence option rather than a ComboBoxItem, so the handler stops there.
            if (presenceComboBox.SelectedItem is ComboBoxItem)
            {
                presenceComboBox.SelectedItem = ServicesClient.Instance.ContactManager.CurrentPresenceOption;
            }
        }

        private void CreateCustom_Selected(object sender, RoutedEventArgs e)
        {
            ContactsScreenViewModel.ShowCustomMessageWindowCommand.Execute(null);
        }

        private void OutOfOffice_Selected(object sender, RoutedEventArgs e)
        {
            ContactsScreenViewModel.ShowOutOfOfficeSetWindowCommand.Execute(null);
        }

        private void AvatarToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // The plain tooltip is always suppressed, even when no contact card is shown in its
            // place.
            e.Handled = true;
            if (Application.Current.MainWindow.IsActive
                && ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                FrameworkElement avatar = sender as FrameworkElement;
                // The avatar's Tag must hold the client's Contact; a null Tag shows no popup.
                Contact clientContact = (Contact)avatar.Tag;
                if (clientContact != null && ShowOwnContactCardPopUp())
                {
                    PresenterBase.ShowContactCardPopup(clientContact, true, avatar, true);
                }
            }
        }

        private void FrameworkElementMouseLeave(object sender, MouseEventArgs e)
        {
            // The popup stays open when the pointer moves from the avatar onto the popup itself.
            if (PresenterBase.contactCardPopUp != null && !((UIElement)PresenterBase.contactCardPopUp).IsMouseOver)
            {
                PresenterBase.CloseContactCardPopUp();
            }
        }

        private static bool ShowOwnContactCardPopUp()
        {
            // A missing key means true. bool.Parse accepts "true" or "false" in any letter case
            // and throws FormatException for any other text.
            string parsedBool = ConfigHelper.Instance.GetValue("SHOW_OWN_CONTACT_POPUP");
            bool showOwnContactCardPopup = true;

            // set default in not found
            if (parsedBool == null)
            {
                return true;
            }

            // try and parse
            showOwnContactCardPopup = bool.Parse(parsedBool);

            return showOwnContactCardPopup;
        }
    }
}
