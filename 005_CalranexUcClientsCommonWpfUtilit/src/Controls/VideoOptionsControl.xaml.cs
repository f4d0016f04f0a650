/*
 * Presents video options whose checkbox changes are deferred: each click only sets a flag, and
 * Save later writes the current checkbox values to VideoConfigHelper and ConversationManager. The
 * bandwidth slider works differently and writes ConversationManager.LowBitRateLevel as soon as a
 * drag ends or an arrow key is released. Cancel restores the level captured on Loaded, and
 * SaveSlider makes the current level the new baseline. Loaded subscribes to config changes and
 * attaches the slider's mouse handlers, and Unloaded detaches both. The selected camera is stored
 * in config by its OS device string and handed to ConversationManager as a device object.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for VideoOptionsControl.xaml
    /// </summary>
    public partial class VideoOptionsControl
    {
        /// <summary>
        /// Dependency property which determines if the "video muted" option should be shown
        /// The default is true.
        /// </summary>
        public static readonly DependencyProperty ShowVideoMutedOptionProperty = DependencyProperty.Register(
            "ShowVideoMutedOption", 
            typeof (bool), 
            typeof (VideoOptionsControl), 
            new UIPropertyMetadata(true));

        /// <summary>
        /// Dependency property which determines if the "video devices" option should be shown
        /// The default is true.
        /// </summary>
        public static readonly DependencyProperty ShowVideoDevicesOptionProperty = DependencyProperty.Register(
            "ShowVideoDevicesOption",
            typeof(bool),
            typeof(VideoOptionsControl),
            new UIPropertyMetadata(true));

        /// <summary>
        /// One logger shared by all instances, named after the declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Dirty flags set by the matching checkbox clicks and read by Save; nothing here clears
        /// them, so once set, every later Save writes that checkbox's value again.
        /// </summary>
        private bool sendAndReceiveVideoValueChanged;
        private bool startingCallsMutedChanged;
        private bool enableStaticThrottlingValueChanged;
        /// <summary>
        /// Stays false until a Save runs with sendAndReceiveVideoValueChanged set, then mirrors the
        /// checkbox at that moment.
        /// </summary>
        private bool enableVideo;
        /// <summary>
        /// Baseline bandwidth level read on Loaded; Cancel restores it and SaveSlider replaces it.
        /// </summary>
        LowBitRateLevel originalLowbandwidthLevel;
        /// <summary>
        /// The lock object is static and so shared by every instance, while handlersAreAdded is per
        /// instance; together they keep one control from attaching or detaching the slider handlers
        /// twice.
        /// </summary>
        private static readonly object handlerAddedLock = new object();
        private bool handlersAreAdded;

        /// <summary>
        /// Drag origin in this control's coordinates and the slider value at the press; both are
        /// reset to zero on release.
        /// </summary>
        private Point initialDragMousePoint;
        private double initialDragSliderValue;

        /// <summary>
        /// True if video is enabled
        /// </summary>
        public bool EnableVideo
        {
            // Reflects only the last Save, not the live checkbox state.
            get { return enableVideo; }
        }

        public bool ShowVideoMutedOption
        {
            get { return (bool)GetValue(ShowVideoMutedOptionProperty); }
            set { SetValue(ShowVideoMutedOptionProperty, value); }
        }

        public bool ShowVideoDevicesOption
        {
            get { return (bool)GetValue(ShowVideoDevicesOptionProperty); }
            set { SetValue(ShowVideoDevicesOptionProperty, value); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public VideoOptionsControl()
        {
            InitializeComponent();
        }

        private void VideoOptionsControlLoaded(object sender, RoutedEventArgs e)
        {
            // First update the UI with current value of Video Config.
            UpdateEnableVideoWithCallCheckBox();

            // Subscribed on every Loaded, including when the handler guard below returns early;
            // Unloaded removes it.
            ServicesClient.Instance.Config.CollectionChanged += ConfigCollectionChanged;

            this.originalLowbandwidthLevel = ServicesClient.Instance.ConversationManager.LowBitRateLevel;
            log.Debug("Initial LowBandwidth level is [" + this.originalLowbandwidthLevel.ToString() + "].");
            // The enum's numeric value is the slider position; the reverse mapping uses
            // Enum.ToObject on the truncated slider value.
            VideoBandwidthSlider.Value = (int)this.originalLowbandwidthLevel;

            lock (handlerAddedLock)
            {
                if (handlersAreAdded)
                {
                    return;
                }

                handlersAreAdded = true;
            }

            // The final true (handledEventsToo) makes these handlers run even when the Slider has
            // already marked the mouse event handled.
            VideoBandwidthSlider.AddHandler(
                PreviewMouseLeftButtonDownEvent,
                new MouseButtonEventHandler(VideoBandwidthSliderPreviewMouseLeftButtonDown),
                true);
            VideoBandwidthSlider.AddHandler(
                PreviewMouseLeftButtonUpEvent,
                new MouseButtonEventHandler(VideoBandwidthSliderPreviewMouseLeftButtonUp),
                true);            
        }

        private void VideoOptionsControlUnloaded(object sender, RoutedEventArgs e)
        {
            ServicesClient.Instance.Config.CollectionChanged -= ConfigCollectionChanged;

            lock (handlerAddedLock)
            {
                if (!handlersAreAdded)
                {
                    return;
                }

                handlersAreAdded = false;
            }

            // A fresh delegate removes the earlier one because delegates with the same target and
            // method compare equal.
            VideoBandwidthSlider.RemoveHandler(
                PreviewMouseLeftButtonDownEvent,
                new MouseButtonEventHandler(VideoBandwidthSliderPreviewMouseLeftButtonDown));
            VideoBandwidthSlider.RemoveHandler(
                PreviewMouseLeftButtonUpEvent,
                new MouseButtonEventHandler(VideoBandwidthSliderPreviewMouseLeftButtonUp));
        }

        private void SendAndReceiveVideoWithCallCheckBoxClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering SendAndReceiveVideoWithCallCheckBoxClick");
            sendAndReceiveVideoValueChanged = true;
            log.Info("Exiting SendAndReceiveVideoWithCallCheckBoxClick");
        }

        private void StartingCallsMutedCheckBoxClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering StartingCallsMutedCheckBoxClick");
            startingCallsMutedChanged = true;
            log.Info("Exiting StartingCallsMutedCheckBoxClick");
        }

        private void EnableStaticThrottlingCheckBoxClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering EnableStaticThrottlingCheckBoxClick");
            enableStaticThrottlingValueChanged = true;
            log.Info("Exiting EnableStaticThrottlingCheckBoxClick");
        }

        /// <summary>
        /// Starts a custom drag: remembers where the mouse was and the slider value, then follows
        /// moves until the button is released.
        /// </summary>
        private void VideoBandwidthSliderPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.initialDragMousePoint = PointFromScreen(MouseUtils.GetPosition());
            this.initialDragSliderValue = VideoBandwidthSlider.Value;

            VideoBandwidthSlider.MouseMove += OnVideoBandwidthSliderMouseMove;
            // Capturing keeps MouseMove events arriving while the pointer leaves the slider.
            VideoBandwidthSlider.CaptureMouse();
        }

        private void OnVideoBandwidthSliderMouseMove(object sender, MouseEventArgs e)
        {
            Point currentMousePoint = PointFromScreen(MouseUtils.GetPosition());

            // Pixel offset is scaled by Maximum / ActualWidth. Example: Maximum 4, width 200,
            // start value 1, moved 75 px right gives 1 + 75 * 4 / 200 = 2.5.
            double newValue = this.initialDragSliderValue
                              + ((currentMousePoint.X - this.initialDragMousePoint.X) * VideoBandwidthSlider.Maximum / VideoBandwidthSlider.ActualWidth);

            // Values beyond either end are clamped instead of rounded.
            if (newValue >= VideoBandwidthSlider.Maximum)
            {
                VideoBandwidthSlider.Value = VideoBandwidthSlider.Maximum;
            }
            else if (newValue < VideoBandwidthSlider.Minimum)
            {
                VideoBandwidthSlider.Value = VideoBandwidthSlider.Minimum;
            }
            else
            {
                // The cast truncates, then a fractional part of 0.5 or more rounds up, so 2.5
                // becomes 3 and 2.49 becomes 2.
                int roundedValue = (int)newValue;
                VideoBandwidthSlider.Value = (newValue - roundedValue) < 0.5
                    ? roundedValue
                    : roundedValue + 1;
            }
        }

        private void VideoBandwidthSliderPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The level reaches ConversationManager at the end of each drag, before any Save;
            // Cancel is the only path that reverts it.
            ServicesClient.Instance.ConversationManager.LowBitRateLevel = (LowBitRateLevel) System.Enum.ToObject(typeof (LowBitRateLevel), (int) VideoBandwidthSlider.Value);

            // The MouseMove handler is detached here so moves after the release no longer change
            // the value.
            VideoBandwidthSlider.MouseMove -= OnVideoBandwidthSliderMouseMove;
            this.initialDragMousePoint = new Point(0, 0);
            this.initialDragSliderValue = 0;

            VideoBandwidthSlider.ReleaseMouseCapture();
        }

        /// <summary>
        /// Arrow keys move the slider natively, so the new level is committed when the key is
        /// released.
        /// </summary>
        private void VideoBandwidthSliderPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                ServicesClient.Instance.ConversationManager.LowBitRateLevel = (LowBitRateLevel)System.Enum.ToObject(typeof(LowBitRateLevel), (int)VideoBandwidthSlider.Value);
            }
        }

        private void VideoBandwidthSliderPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Every other key except Tab is swallowed, so only arrows change the value and Tab
            // still moves focus.
            if (e.Key != Key.Left && e.Key != Key.Right && e.Key != Key.Tab)
            {
                e.Handled = true;
            }
        }

        private void OnCameraSettingsButtonClick(object sender, RoutedEventArgs e)
        {
            // Without a selected device the button does nothing.
            if (VideoDeviceComboBox.SelectedIndex != -1)
            {
                // The chosen device is stored before the settings dialog opens.
                SaveSelectedVideoDevice();

                var window = Window.GetWindow(this);
                // Stays 0 when the window has no presentation source yet.
                int windowHandle = 0;

                if (window != null && PresentationSource.FromVisual(window) != null)
                {
                    windowHandle = (PresentationSource.FromVisual(window) as HwndSource).Handle.ToInt32();
                }

                var rootRect = GraphicsHelper.GetScreenFromWindow(window);
                // The dialog is placed 100 units right of and below the Left/Top of the rectangle
                // GraphicsHelper returns for this window.
                var launchPosition_X = (int)rootRect.Left + 100;
                var topPosition_Y = (int)rootRect.Top + 100;

                ServicesClient.Instance.ConversationManager.ShowVideoSettingsDialog(null, windowHandle, launchPosition_X, topPosition_Y);
            }
        }

        /// <summary>
        /// This function is used to save the configuration parameters used by Video Config Helper
        /// </summary>
        public void Save()
        {
            // The device selection is saved on every Save, unlike the flag-gated options below.
            SaveSelectedVideoDevice();

            // Boolean variable going to control whether we should save the value or not.
            if (sendAndReceiveVideoValueChanged)
            {
                // Check for the checkbox
                bool? sendAndReceiveCheckBoxValue = EnablingVideoCheckBox.IsChecked;
                // If checkbox is not checked, we should set EnableVideo to false

                if ((sendAndReceiveCheckBoxValue != null) && (sendAndReceiveCheckBoxValue.GetValueOrDefault() == true))
                {
                    // Attempt video with hands and soft phone
                    VideoConfigHelper.Instance.AttemptVideoWithHandsetAndSoftPhone = true;
                    enableVideo = true;
                }
                else
                {
                    VideoConfigHelper.Instance.AttemptVideoWithHandsetAndSoftPhone = false;
                    enableVideo = false;
                }
            }

            // Boolean variable going to control whether we should save the value or not.
            if (startingCallsMutedChanged)
            {
                // Check for the checkbox
                bool? startingCallsMutedValue = StartingCallsMutedCheckBox.IsChecked;

                // Only an explicit true enables muting; false and null both write false.
                if ((startingCallsMutedValue != null) && (startingCallsMutedValue.GetValueOrDefault() == true))
                {
                    ServicesClient.Instance.ConversationManager.MuteVideoOnAllNewCalls = true;
                }
                else
                {
                    ServicesClient.Instance.ConversationManager.MuteVideoOnAllNewCalls = false;
                }
            }

            // Same flag-gated pattern, applied to static throttling.
            if (enableStaticThrottlingValueChanged)
            {
                bool? enableStaticThrottlingChecked = EnableStaticThrottlingCheckBox.IsChecked;

                if ((enableStaticThrottlingChecked != null) && (enableStaticThrottlingChecked.GetValueOrDefault() == true))
                {
                    ServicesClient.Instance.ConversationManager.StaticThrottlingEnabled = true;
                }
                else
                {
                    ServicesClient.Instance.ConversationManager.StaticThrottlingEnabled = false;
                }
            }
        }

        /// <summary>
        /// Commits the slider value and makes it the new baseline, so a later Cancel no longer
        /// reverts it.
        /// </summary>
        public void SaveSlider()
        {
            ServicesClient.Instance.ConversationManager.LowBitRateLevel = (LowBitRateLevel)System.Enum.ToObject(typeof(LowBitRateLevel), (int)VideoBandwidthSlider.Value);
            this.originalLowbandwidthLevel = ServicesClient.Instance.ConversationManager.LowBitRateLevel;
        }

        /// <summary>
        /// Reverts only the bandwidth level; checkbox options need no undo because they are written
        /// only by Save.
        /// </summary>
        public void Cancel()
        {
            // Writing only on a difference avoids setting the manager's level when nothing
            // changed.
            if (ServicesClient.Instance.ConversationManager.LowBitRateLevel != this.originalLowbandwidthLevel)
            {
                ServicesClient.Instance.ConversationManager.LowBitRateLevel = this.originalLowbandwidthLevel;
            }
        }

        /// <summary>
        /// Rebuilds the checkbox from config, overwriting any unsaved click; the send/receive flag
        /// is not reset by this.
        /// </summary>
        private void UpdateEnableVideoWithCallCheckBox()
        {
            // Default value is false, but we want to read the config first.  Set it to the correct default based on 
            // the default values.
            if (ConfigHelper.Instance.ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
            {
                log.Debug("Setting the Initiate call with video checkbox to checked");
                EnablingVideoCheckBox.IsChecked = true;
            }
            else
            {
                log.Debug("Setting the Initiate call with video checkbox to unchecked");
                EnablingVideoCheckBox.IsChecked = false;
            }
        }

        /// <summary>
        /// Refreshes the checkbox when an added config entry has the initiate-with-video key; other
        /// keys are ignored.
        /// </summary>
        private void ConfigCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.SyncRoot != null)
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    // Entries are read from SyncRoot as an object array of KeyValuePair<string,
                    // string>, indexed like NewItems.
                    if (((KeyValuePair<string, string>)((object[])e.NewItems.SyncRoot)[i]).Key.Equals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO"))
                    {
                        UpdateEnableVideoWithCallCheckBox();
                        // One refresh is enough, so the scan stops at the first match.
                        break;
                    }
                }
        }

        /// <summary>
        /// Save Selected Video Device
        /// </summary>
        private void SaveSelectedVideoDevice()
        {
            // When the devices option is hidden, nothing is saved even if the combo box has a
            // selection.
            if ((true == ShowVideoDevicesOption) && (VideoDeviceComboBox.SelectedIndex != -1))
            {
                // The combo box index is used as the position in VideoDevices, so both must list
                // devices in the same order.
                var selectedVideoDeviceOSDeviceString = ServicesClient.Instance.ConversationManager.VideoDevices.ElementAt(VideoDeviceComboBox.SelectedIndex).OSDeviceString;

                // The config stores the OS device string, while ConversationManager receives the
                // device object itself.
                ConfigHelper.Instance.SetValue("SelectedVideoDevice", selectedVideoDeviceOSDeviceString);
                ServicesClient.Instance.ConversationManager.SelectedVideoDevice = ServicesClient.Instance.ConversationManager.VideoDevices.ElementAt(VideoDeviceComboBox.SelectedIndex);
                log.Debug ("Setting SelectedVideoDevice to : " + ServicesClient.Instance.ConversationManager.SelectedVideoDevice.Name + "(" + ServicesClient.Instance.ConversationManager.SelectedVideoDevice.OSDeviceString + ")");
            }
        }
    }
}
