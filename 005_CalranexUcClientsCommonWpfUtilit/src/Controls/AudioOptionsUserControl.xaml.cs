/*
 * Holds the audio settings panel: it reads and writes devices and volumes on the shared
 * ServicesClient conversation manager and keeps device names in ConfigHelper. The constructor
 * fills in any unset default output or ringer volume before the markup is built. Save then handles
 * the input, output and ringtone selections in turn, each on its own. For each box with a
 * selection, it stores a name without any USB port prefix or suffix in config and gives the
 * manager the chosen AudioDevice object. A box with no selection is logged and skipped, so its
 * earlier settings stay as they were.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.Linq;
    using System.Reflection;
    using System.Windows.Controls;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using log4net;

    /// <summary>
    /// Interaction logic for AudioOptionsControl.xaml
    /// </summary>
    public partial class AudioOptionsControl : UserControl
    {
        /// <summary>
        /// The log object to log traces
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Initializes a new instance of the AudioOptionsControl class.
        /// </summary>
        public AudioOptionsControl()
        {
            // An unset volume takes the current output volume, so the sliders show the live level
            // instead of an empty value.
            if (!ServicesClient.Instance.ConversationManager.DefaultOutputVolumeSet)
            {
                ServicesClient.Instance.ConversationManager.DefaultOutputVolume = ServicesClient.Instance.ConversationManager.CurrentOutputVolume;
            }

            if (!ServicesClient.Instance.ConversationManager.RingerVolumeSet)
            {
                ServicesClient.Instance.ConversationManager.RingerVolume = ServicesClient.Instance.ConversationManager.CurrentOutputVolume;
            }

            // InitializeComponent runs only after the volume defaults are filled in, so the
            // controls it creates find them already set.
            this.InitializeComponent();
        }

        /// <summary>
        /// Save the options.
        /// </summary>
        public void Save()
        {
            // SelectedIndex is -1 when nothing is chosen, for example when no devices were listed.
            if (this.AudioInputDeviceComboBox.SelectedIndex != -1)
            {
                // The name comes from the manager's device list at the box's index, so the box
                // must list AudioInputDevices in the same order.
                string selectedAudioInputDeviceName = ServicesClient.Instance.ConversationManager.AudioInputDevices.ElementAt(this.AudioInputDeviceComboBox.SelectedIndex).Name;
                selectedAudioInputDeviceName = ServicesClient.Instance.ConversationManager.GetDeviceNameWithoutUSBPortPrefixOrSuffix(selectedAudioInputDeviceName);
                log.Debug("SelectedAudioInputDevice name to save : [" + selectedAudioInputDeviceName + "]");
                // Config keeps the shortened name, while the line after it hands the manager the
                // full selected device object.
                ConfigHelper.Instance.SetValue("SelectedAudioInputDevice", selectedAudioInputDeviceName);
                ServicesClient.Instance.ConversationManager.SelectedAudioInputDevice = (AudioDevice)this.AudioInputDeviceComboBox.SelectedItem;
                log.Debug("Setting SelectedAudioInputDevice to : " + ServicesClient.Instance.ConversationManager.SelectedAudioInputDevice.Name);
            }
            else
            {
                log.Error("AudioInputDeviceComboBox is empty");
            }

            if (this.AudioOutputDeviceComboBox.SelectedIndex != -1)
            {
                string selectedAudioOutputDeviceName = ServicesClient.Instance.ConversationManager.AudioOutputDevices.ElementAt(this.AudioOutputDeviceComboBox.SelectedIndex).Name;
                selectedAudioOutputDeviceName = ServicesClient.Instance.ConversationManager.GetDeviceNameWithoutUSBPortPrefixOrSuffix(selectedAudioOutputDeviceName);
                log.Debug("selectedAudioOutputDeviceName name to save : [" + selectedAudioOutputDeviceName + "]");

                ConfigHelper.Instance.SetValue("SelectedAudioOutputDevice", selectedAudioOutputDeviceName);
                ServicesClient.Instance.ConversationManager.SelectedAudioOutputDevice = (AudioDevice)this.AudioOutputDeviceComboBox.SelectedItem;
                log.Debug("Setting SelectedAudioOutputDevice to : " + ServicesClient.Instance.ConversationManager.SelectedAudioOutputDevice.Name);
                // The cast drops the fraction of the slider value, so 57.8 saves as 57. The volume
                // is saved only when an output device is selected.
                ServicesClient.Instance.ConversationManager.DefaultOutputVolume = (int)(this.AudioOutputVolumeSlider.Value);
            }
            else
            {
                log.Error("AudioOutputDeviceComboBox is empty");
            }

            if (this.AudioRingtoneDeviceComboBox.SelectedIndex != -1)
            {
                // The ringtone box is indexed into AudioOutputDevices, so it must list the output
                // devices in that same order.
                string selectedAudioRingeDeviceName = ServicesClient.Instance.ConversationManager.AudioOutputDevices.ElementAt(this.AudioRingtoneDeviceComboBox.SelectedIndex).Name;
                selectedAudioRingeDeviceName = ServicesClient.Instance.ConversationManager.GetDeviceNameWithoutUSBPortPrefixOrSuffix(selectedAudioRingeDeviceName);
                log.Debug("selectedAudioRingeDeviceName name to save : [" + selectedAudioRingeDeviceName + "]");

                ConfigHelper.Instance.SetValue("SelectedAudioRingerDevice", selectedAudioRingeDeviceName);
                ServicesClient.Instance.ConversationManager.SelectedAudioRingerDevice = (AudioDevice)this.AudioRingtoneDeviceComboBox.SelectedItem;
                log.Debug("Setting SelectedAudioRingerDevice to : " + ServicesClient.Instance.ConversationManager.SelectedAudioRingerDevice.Name);
                // Ringer volume is truncated the same way and is saved only when a ringtone device
                // is selected.
                ServicesClient.Instance.ConversationManager.RingerVolume = (int)(this.AudioRingtoneVolumeSlider.Value);
            }
            else
            {
                log.Error("AudioRingtoneDeviceComboBox is empty");
            }
        }
    }
}
