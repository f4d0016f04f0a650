/*
 * An options panel with three radio buttons for how a call's media starts: send and receive video,
 * receive video only, or audio only. On Loaded it reads MEDIA_START_OPTION from the config helper
 * and checks the matching button. Save, called from outside, maps the checked button back to one
 * of the same three strings. It passes that string to a native virtual channel function and then
 * stores it in the config helper.
 */
using log4net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using NativeUtils = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for VirtualVideoOptionsControl.xaml
    /// </summary>
    public partial class VirtualVideoOptionsControl : UserControl
    {
        /// <summary>
        /// Holds the option last chosen by Save. It starts as audio only and is set just before
        /// being written to configuration.
        /// </summary>
        private string currentMediaStartOption = "AUDIOONLY";
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);        

        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualVideoOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Send configuration data to virtual channel client
        /// </summary>
        /// <param name="data">The configuration data</param>
        private void SendDataToVirtualChannel(string data)
        {
            // Null or empty data sends nothing to the native side.
            if (!string.IsNullOrEmpty(data))
            {
                try
                {
                    // A DllNotFoundException from either native call is logged and swallowed, so
                    // Save still goes on to store the option. Any other exception from these calls
                    // propagates out of Save before the config write.
                    var handle = NativeUtils.NativeMethods.GetVXCCHandle();
                    NativeUtils.NativeMethods.onMediaStartOptionPropertyChanged(handle, data);
                }
                catch (System.DllNotFoundException e)
                {
                    log.Error("Calranex.Uc.Clients.VXCCIntegration.dll not found: " + e.ToString());
                }
            }
        }

        /// <summary>
        /// Handles the loaded event for VirtualVideoOptionsControl
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void VirtualVideoOptionsControlLoaded(object sender, RoutedEventArgs e)
        {
            // Without a config helper the panel falls back to the audio-only state through
            // UpdateUI(null).
            if (ConfigHelper.Instance != null)
            {
                string data = ConfigHelper.Instance.GetValue("MEDIA_START_OPTION");
                UpdateUI(data);
            }
            else
            {
                UpdateUI(null);
            }
        }

        /// <summary>
        /// Update the UI according to data value
        /// </summary>
        /// <param name="data">the configuration</param>
        private void UpdateUI(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                // Comparisons are exact and case-sensitive. "SENDRECEIVEVIDEO" and
                // "RECEIVEVIDEOONLY" check their own buttons, and any other text, such as
                // "sendreceivevideo", checks audio only.
                if (data.Equals("SENDRECEIVEVIDEO"))
                {
                    SendReceiveVideoRadioButton.IsChecked = true;
                    ReceiveVideoOnlyRadioButton.IsChecked = false;
                    AudioOnlyRadioButton.IsChecked = false;
                }
                else if (data.Equals("RECEIVEVIDEOONLY"))
                {
                    SendReceiveVideoRadioButton.IsChecked = false;
                    ReceiveVideoOnlyRadioButton.IsChecked = true;
                    AudioOnlyRadioButton.IsChecked = false;
                }
                else
                {
                    SendReceiveVideoRadioButton.IsChecked = false;
                    ReceiveVideoOnlyRadioButton.IsChecked = false;
                    AudioOnlyRadioButton.IsChecked = true;
                }
            }
            else
            {
                // A null or empty value also checks audio only, which matches the field's starting
                // value.
                SendReceiveVideoRadioButton.IsChecked = false;
                ReceiveVideoOnlyRadioButton.IsChecked = false;
                AudioOnlyRadioButton.IsChecked = true;
            }
        }

        /// <summary>
        /// Save button event
        /// </summary>
        public void Save()
        {
            // Buttons are tested in order. When neither video button is checked the option saved
            // is audio only, even if the audio button is not checked either.
            if (SendReceiveVideoRadioButton.IsChecked.Value)
            {
                SendDataToVirtualChannel("SENDRECEIVEVIDEO");
                currentMediaStartOption = "SENDRECEIVEVIDEO";
            }
            else if (ReceiveVideoOnlyRadioButton.IsChecked.Value)
            {
                SendDataToVirtualChannel("RECEIVEVIDEOONLY");
                currentMediaStartOption = "RECEIVEVIDEOONLY";
            }
            else
            {
                SendDataToVirtualChannel("AUDIOONLY");
                currentMediaStartOption = "AUDIOONLY";
            }

            // The native call comes before this write, and the write is skipped when there is no
            // config helper. In that case the native side receives a value that is not stored in
            // configuration.
            if (ConfigHelper.Instance != null)
            {
                ConfigHelper.Instance.SetValue("MEDIA_START_OPTION", currentMediaStartOption);
            }
        }
    }
}
