using System;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Interaction logic for DeviceSelectionWindow.xaml
    /// </summary>
    public partial class DeviceSelectionWindow : CustomWindow
    {
        #region Private Fields

        /// <summary>
        /// Flag to store if the window is launched from device selection hyperlink
        /// </summary>
        private bool WindowLaunchedByDeviceSelectionHyperlink = false;

        /// <summary>
        /// Stores the device selection argument in case of device errors
        /// </summary>
        private PhoneDeviceAndLineErrorEventArgs deviceErrorEventArgs = null;
        
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="launchedByDeviceSelectionHyperlink">Is window launched by device selection hyperlink.</param>
        /// <param name="deviceErrorEventArgs">The device error event arguments.</param>
        public DeviceSelectionWindow(bool launchedByDeviceSelectionHyperlink, PhoneDeviceAndLineErrorEventArgs deviceErrorEventArgs)
        {
            WindowLaunchedByDeviceSelectionHyperlink = launchedByDeviceSelectionHyperlink;
            this.deviceErrorEventArgs = deviceErrorEventArgs;
            this.InitializeComponent();
        }

        #endregion Private Fields

        #region Public Operations

        /// <summary>
        /// Wiper method which is called when the window is closed. The function does cleanup.
        /// Bound to Closing Event of the window. 
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnWindowClosing(object sender, EventArgs e)
        {
            // Is the user clicked on 'Cancel', proceed and just close the window
            if (DeviceSelectionListView.IsCancelPressed && WindowLaunchedByDeviceSelectionHyperlink)
            {
                return;
            }

            // Selected Device went out of service, 2. SelectDeviceAndLine
            if (DeviceSelectionListView.IsCancelPressed && null != this.deviceErrorEventArgs)
            {                
                // Device counts are read live here, unlike in the error dialog, which uses counts
                // cached once.
                if (this.deviceErrorEventArgs.NewPhoneMode == PhoneMode.Unknown)
                {
                    // switch to softphone if we have any soft phone available
                    if (ServicesClient.Instance.ConversationManager.SoftphoneDeviceCount > 0)
                    {
                        ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.SoftPhone;
                    }
                    else if (ServicesClient.Instance.ConversationManager.DeskphoneDeviceCount > 0)
                    {
                        ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.PhoneControl;
                    }
                }

                // These checks are independent ifs, but NewPhoneMode has one value, so at most one
                // branch sets the mode. Each one flips to the opposite mode without checking
                // whether any device of that kind exists.
                if (this.deviceErrorEventArgs.NewPhoneMode == PhoneMode.PhoneControl)
                {
                    ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.SoftPhone;
                }

                if (this.deviceErrorEventArgs.NewPhoneMode == PhoneMode.SoftPhone)
                {
                    ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.PhoneControl;
                }
            }
        }

        /// <summary>
        /// Save User selection Settings.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSaveDeviceDetails(object sender, RoutedEventArgs e)
        {
            ListView listViewAvailablePhonesName = this.DeviceSelectionListView.FindName("ListViewAvailablePhones") as ListView;

            // The message appears whenever the inner list exists, and the window then closes
            // either way, so this button never saves anything.
            if (listViewAvailablePhonesName != null)
            {
                PresenterBase.ShowDefaultMessageWindow("Invalid", "Cannot save using this button", "", "", true);
            }

            this.Close();
        }

        /// <summary>
        /// Gives the raw device selected in DeviceSeleciton control
        /// </summary>
        /// <returns>the device selected</returns>
        public Device GetSelectedDevice()
        {
            Device requiredDevice = null;
            ListView listViewAvailablePhonesName = this.DeviceSelectionListView.FindName("ListViewAvailablePhones") as ListView;
            if (listViewAvailablePhonesName != null)
            {
                // The result is null when nothing is selected or the selected item is not a
                // Device.
                requiredDevice = listViewAvailablePhonesName.SelectedItem as Device;
            }

            return requiredDevice;
        }
 
        #endregion Public Operations
    }
}
