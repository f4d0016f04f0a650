/*
 * Options panel for phone calls that hosts a ForwardOptionsControl and a preferred-phone combo
 * box. The constructor routes the forward control's contact-search and device-selection requests
 * to windows opened through the window manager. It also builds a filtered view of the client
 * user's phone numbers, sorted by number text. Save stores the forwarding options first and then
 * may mark the combo box selection as the preferred number.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{

    /// <summary>
    /// Interaction logic for PhoneCallsOptionsControl.xaml
    /// </summary>
    public partial class PhoneCallsOptionsControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the value is null until the constructor assigns the
        /// view.
        /// </summary>
        public static readonly DependencyProperty ClientUserPhoneNumbersProperty = DependencyProperty.Register("ClientUserPhoneNumbers", typeof(CustomListCollectionView<PhoneNumber>), typeof(PhoneCallsOptionsControl));

        #region public properties

        public CustomListCollectionView<PhoneNumber> ClientUserPhoneNumbers
        {
            get { return (CustomListCollectionView<PhoneNumber>)GetValue(ClientUserPhoneNumbersProperty); }
            set { SetValue(ClientUserPhoneNumbersProperty, value); }
        }
        #endregion

        public PhoneCallsOptionsControl()
        {
            this.InitializeComponent();
            this.ForwardOptionsControl.ContactSearchButtonClick += this.ForwardOptionsControl_ContactSearchButtonClick;
            this.ForwardOptionsControl.OnDeviceSelectionRequested += this.ForwardOptionsControl_OnDeviceSelectionRequested;
            // The view wraps ClientUser.PhoneNumbers, applies FilterPhoneTypeOther, sorts
            // ascending with PhoneNumberComparer and gets an empty string array as its last
            // argument.
            this.ClientUserPhoneNumbers = new CustomListCollectionView<PhoneNumber>(ServicesClient.Instance.ClientUser.PhoneNumbers,
                new MappedCustomListCollectionView<PhoneNumber, PhoneNumber>.ClientFilteringLogicCallback(FilterPhoneTypeOther),
                new PhoneNumberComparer(),
                ListSortDirection.Ascending,
                new string[0]);
        }

        /// <summary>
        /// Returns true only for PhoneType.OTHER; whether that keeps or drops a number is decided
        /// by CustomListCollectionView.
        /// </summary>
        private static bool FilterPhoneTypeOther(PhoneNumber number)
        {
            return number.Type == PhoneType.OTHER;
        }

        private void ForwardOptionsControl_ContactSearchButtonClick(object sender, RoutedEventArgs e)
        {
            ServiceLocator.Instance.WindowManager.ShowForwardCallWindow();
        }

        private void ForwardOptionsControl_OnDeviceSelectionRequested(object sender, RoutedEventArgs e)
        {
            ServiceLocator.Instance.WindowManager.ShowDeviceSelectionWindow(false, null);
        }

        /// <summary>
        /// Save Phone Call Options.
        /// Also set the preferred property of Phone Call Options phone number.
        /// </summary>
        public void Save()
        {
            // Forwarding options are saved before the preferred flag, and both steps run on every
            // Save.
            this.ForwardOptionsControl.Save();
            this.SavePreferred();
        }

        #region Private Methods

        /// <summary>
        /// Save Preferred Phone Number.
        /// Set selected phone number in combobox as Preferred phone.
        /// For phone of type Device, do not set preferred property since the preferred choice is based on
        /// device not on this phone number.
        /// </summary>
        private void SavePreferred()
        {
            // Without the AdvancedPresence capability, Save stores only the forwarding options.
            if (ServicesClient.Instance.ContactManager.Capabilities.AdvancedPresence)
            {
                PhoneNumber phoneNumber = (PhoneNumber)this.PreferredPhoneComboBox.SelectedItem;
                // SelectedItem is null when nothing is chosen; Device numbers are skipped because
                // their preference follows the device.
                if (phoneNumber != null && phoneNumber.Type != PhoneType.Device)
                {
                    // Only sets the flag to true; no other number's Preferred value is changed
                    // here.
                    phoneNumber.Preferred = true;
                }
            }
        }
        #endregion
    }

    class PhoneNumberComparer : System.Collections.Generic.IComparer<PhoneNumber>
    {
        public int Compare(PhoneNumber x, PhoneNumber y)
        {
            // Uses string.CompareTo, which is culture-sensitive, so "100" sorts before "20".
            return x.Number.CompareTo(y.Number);
        }
    }
}
