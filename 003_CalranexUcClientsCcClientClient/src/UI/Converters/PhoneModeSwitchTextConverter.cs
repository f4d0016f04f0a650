/*
 * Chooses the content for the phone mode switch from seven bound values: phone mode, device list,
 * selected device, a selected deskphone name, selected line, last seen deskphone name and a
 * deskphone flag. Convert starts from a styled text block that says to use the deskphone for
 * audio. It returns an empty string when there is nothing to switch between, and otherwise routes
 * to one of two helpers. The softphone helper looks up the last seen deskphone by name and names
 * it in the sentence. The deskphone helper either keeps the plain sentence or swaps in a clickable
 * device hyperlink naming the phone and line.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

    /// <summary>
    /// Converter used to translate the data a suitable phone mode switch text.
    /// </summary>
    public class PhoneModeSwitchTextConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A new text block is made on each call, so the helpers may change it freely. Its
            // initial text is also the answer for any mode other than softphone or phone control.
            TextBlock returnText = new TextBlock();
            returnText.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.TextBlocks.KubrickDefaultTextBlockStyle");
            returnText.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.UseDeskphoneForAudio");

            var phoneModeValue = PhoneMode.Unknown;
            ReadOnlyObservableCollection<Device> devices = null;
            Device theSelectedDevice = null;
            bool hasAnyDeskphoneDevice = false;
            Line theSelectedLine = null;
            var selectedDeskphoneName = string.Empty;
            var lastSeenDeskphoneDeviceName = string.Empty;

            // values must hold at least seven entries in this order. A null or unset entry leaves
            // the default set above, such as Unknown mode or no selected device.
            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                phoneModeValue = (PhoneMode)values[0];
            }

            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                devices = (ReadOnlyObservableCollection<Device>)values[1];
            }

            if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
            {
                theSelectedDevice = (Device)values[2];
            }

            if (values[3] != null && values[3] != DependencyProperty.UnsetValue)
            {
                selectedDeskphoneName = (string)values[3];
            }

            if (values[4] != null && values[4] != DependencyProperty.UnsetValue)
            {
                theSelectedLine = (Line)values[4];
            }

            if (values[5] != null && values[5] != DependencyProperty.UnsetValue)
            {
                lastSeenDeskphoneDeviceName = (string)values[5];
            }

            if (values[6] != null && values[6] != DependencyProperty.UnsetValue)
            {
                hasAnyDeskphoneDevice = (bool)values[6];
            }

            // An empty device list gives an empty string, not a text block, because the
            // assignment's value is what is returned. A null list skips this check, and the later
            // name lookup then finds nothing.
            if (devices != null && devices.Count == 0)
            {
                return returnText.Text = string.Empty;
            }

            // In softphone mode a single device leaves nothing else to offer, so the text is
            // cleared the same way. With two devices the text is built below.
            if (phoneModeValue == PhoneMode.SoftPhone && devices != null && devices.Count == 1)
            {
                return returnText.Text = string.Empty;
            }

            if (phoneModeValue == PhoneMode.SoftPhone)
            {
                returnText = GenerateSoftphoneModeControlText(devices, lastSeenDeskphoneDeviceName, returnText);
            }
            else if (phoneModeValue == PhoneMode.PhoneControl)
            {
                // In phone control mode the selected device decides: a softphone device or no
                // selection falls back to the softphone wording, and only a selected deskphone
                // gets its own details.
                if (theSelectedDevice != null)
                {
                    if (theSelectedDevice.IsSoftphoneDevice)
                    {
                        returnText = GenerateSoftphoneModeControlText(devices, lastSeenDeskphoneDeviceName, returnText);
                    }
                    else
                    {
                        returnText = GenerateDeskphoneModeControlText(theSelectedDevice, theSelectedLine, returnText);
                    }
                }
                else
                {
                    returnText = GenerateSoftphoneModeControlText(devices, lastSeenDeskphoneDeviceName, returnText);
                }
            }
            else
            {
                // Unknown or any other mode shows the plain deskphone sentence, the same as the
                // default set above.
                returnText.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.UseDeskphoneForAudio");
            }

            return returnText;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetTypes">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// Never returns: method throws an <see cref="System.NotSupportedException" /> exception instead!
        /// </returns>
        /// <exception cref="System.NotSupportedException">A hard-coded exception to indicate this method shouldn't be called.</exception>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the last known deskphone device name.
        /// </summary>
        /// <param name="devices">The list of devices.</param>
        /// <param name="lastSeenDeskphoneDeviceName">The last seen deskphone device name.</param>
        /// <returns>The Last known deskphone device name</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False(negetive) alarm")]
        private static string GetLastKnownDeskphoneDeviceFriendlyName(ReadOnlyObservableCollection<Device> devices, string lastSeenDeskphoneDeviceName)
        {
            string returnPhoneName = string.Empty;

            // Each device's Name is compared with string.Equals, which is ordinal and
            // case-sensitive, and the scan stops at the first match. No devices, an empty name or
            // no match leave the result empty.
            if (devices != null && !string.IsNullOrEmpty(lastSeenDeskphoneDeviceName))
            {
                foreach (Device tele in devices)
                {
                    if (tele != null)
                    {
                        if (lastSeenDeskphoneDeviceName.Equals(tele.Name))
                        {
                            // Because the matched Name is not empty, ConstructFriendlyName falls
                            // back at worst to that name, so a match always yields a non-empty
                            // label. An alias or a type, when set, wins over the name.
                            returnPhoneName = DeviceToFriendlyNameConverter.ConstructFriendlyName(tele);
                            break;
                        }
                    }
                }
            }

            return returnPhoneName;
        }

        /// <summary>
        /// Generates the softphone mode control text.
        /// </summary>
        /// <param name="devices">The list of devices.</param>
        /// <param name="lastSeenDeskphoneDeviceName">The last seen deskphone device name.</param>
        /// <param name="returnText">The return text.</param>
        /// <returns>A textblock including a session or a deskphone </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "False(negetive) alarm")]
        private static TextBlock GenerateSoftphoneModeControlText(ReadOnlyObservableCollection<Device> devices, string lastSeenDeskphoneDeviceName, TextBlock returnText)
        {
            string lastKnownDeskphonePhoneName = GetLastKnownDeskphoneDeviceFriendlyName(devices, lastSeenDeskphoneDeviceName);

            if (!string.IsNullOrEmpty(lastKnownDeskphonePhoneName))
            {
                returnText.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.UseMyPhoneForAudio");
                // Here the phone label is plain text, unlike the clickable button the hyperlink
                // control puts in the same placeholder. For example, a matching device with alias
                // Office makes the placeholder read Office.
                returnText.Text = returnText.Text.Replace("@PHONELABEL@", lastKnownDeskphonePhoneName);
            }
            else
            {
                returnText.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.UseDeskphoneForAudio");
            }

            return returnText;
        }

        /// <summary>
        /// Generates the deskphone mode control text.
        /// </summary>
        /// <param name="theSelectedDevice">The selected device.</param>
        /// <param name="theSelectedLine">The selected line.</param>
        /// <param name="returnText">The return text.</param>
        /// <returns>The text block to display for deskphone  mode</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False(negetive) alarm")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "False(negetive) alarm")]
        private static TextBlock GenerateDeskphoneModeControlText(Device theSelectedDevice, Line theSelectedLine, TextBlock returnText)
        {
            // This plain sentence is the answer whenever the device details below are not shown.
            returnText.Text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.UseDeskphoneForAudio");

            string deskphoneDeviceFriendlyName = string.Empty;
            string telecasterDeviceFriendlyName = string.Empty;
            string deskphoneNumber = string.Empty;
            // Deskphone devices are counted from the shared conversation manager, not from the
            // bound list, as all devices minus softphone devices. For example, 3 devices with 1
            // softphone gives 2.
            int telecasterDevicesCount = ServicesClient.Instance.ConversationManager.Devices.Count - ServicesClient.Instance.ConversationManager.SoftphoneDeviceCount;
            // Details are hidden only when there is at most one deskphone device and the selected
            // device has at most one line. With 2 devices, 1 of them a softphone, and a one-line
            // selected device, the count is 1 and the plain sentence is returned. A second line or
            // a second deskphone brings the hyperlink.
            bool limitToOneLine = telecasterDevicesCount <= 1 && theSelectedDevice.LineDescriptions.Count <= 1;
            if (!limitToOneLine)
            {
                if (theSelectedDevice != null)
                {
                    deskphoneDeviceFriendlyName = DeviceToFriendlyNameConverter.ConstructFriendlyName(theSelectedDevice);
                    // The directory number is added only for a device with several lines and a
                    // selected line, so a one-line device is named without its number.
                    if (theSelectedDevice.LineDescriptions.Count > 1)
                    {
                        if (theSelectedLine != null)
                        {
                            deskphoneNumber = theSelectedLine.DirectoryNumber;
                        }
                    }
                }

                string phoneDetailsString = string.Empty;
                if (!string.IsNullOrEmpty(deskphoneDeviceFriendlyName) && !string.IsNullOrEmpty(deskphoneNumber))
                {
                    phoneDetailsString = ServiceLocator.Instance.Localization.GetStringWithReplace(
                        "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.PhoneWithLine",
                        new string[] { "@PHONETYPE@", "@SELECTEDLINE@" },
                        new string[] { deskphoneDeviceFriendlyName, deskphoneNumber });
                }
                else if (!string.IsNullOrEmpty(deskphoneDeviceFriendlyName) && string.IsNullOrEmpty(deskphoneNumber))
                {
                    phoneDetailsString = deskphoneDeviceFriendlyName;
                }
                else if (string.IsNullOrEmpty(deskphoneDeviceFriendlyName) && !string.IsNullOrEmpty(deskphoneNumber))
                {
                    phoneDetailsString = deskphoneNumber;
                }
                else
                {
                    phoneDetailsString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.Deskphone");
                }

                // The given text block is dropped here. The hyperlink control sets its own style
                // and sentence, with phoneDetailsString as the clickable button label.
                returnText = new DeviceSelectionHyperlink(phoneDetailsString);
            }

            return returnText;
        }
    }
}
