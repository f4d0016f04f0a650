/*
 * Keeps a pair of Audio and Video toggle buttons and the bindable UseVideo property in step, so a
 * caller can read whether a call should start with video. The starting choice comes from the
 * OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO config value. That value is read in the constructor and
 * again when the key appears among items added to the shared ServicesClient config collection,
 * which the control watches between Loaded and Unloaded. Button clicks and the public MediaType
 * overload override the choice. The config path and the Video media type pick video only when the
 * conversation manager reports video capability, while a click on the Video button does not check
 * it.
 */
using log4net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using System.Collections.Specialized;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for AudioVideoToggleControl.xaml
    /// </summary>
    public partial class AudioVideoToggleControl : UserControl
    {
        /// <summary>
        /// The metadata default is false; the constructor sets UseVideo explicitly.
        /// </summary>
        public static readonly DependencyProperty ShowDarkImageProperty = DependencyProperty.Register("ShowDarkImage", typeof(bool), typeof(AudioVideoToggleControl), new UIPropertyMetadata(false));
        /// <summary>
        /// Holds the control's result: true when Video is the chosen button, false when Audio is.
        /// </summary>
        public static readonly DependencyProperty UseVideoProperty = DependencyProperty.Register("UseVideo", typeof(bool), typeof(AudioVideoToggleControl), new UIPropertyMetadata(false));

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public bool ShowDarkImage
        {
            get { return (bool)GetValue(ShowDarkImageProperty); }
            set { SetValue(ShowDarkImageProperty, value); }
        }

        public bool UseVideo
        {
            get { return (bool)GetValue(UseVideoProperty); }
            set { SetValue(UseVideoProperty, value); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AudioVideoToggleControl()
        {
            // Starts as audio. It stays false when the config value is missing or empty, because
            // the update call below then changes nothing.
            UseVideo = false;
            InitializeComponent();
            // Must run after InitializeComponent because the toggle buttons are null until the
            // markup is loaded, and the update method does nothing while either is null.
            UpdateEnableVideoWithCallCheckBox();
        }

        /// <summary>
        /// Handles the loaded event for this user control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            // Subscribing on Loaded and unsubscribing on Unloaded means a control taken out of the
            // visual tree stops reacting to config changes.
            ServicesClient.Instance.Config.CollectionChanged += new NotifyCollectionChangedEventHandler(this.ConfigCollectionChanged);
        }

        /// <summary>
        /// Handles the unloaded event for this user control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnControlUnloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate still removes the handler, because delegates for the same method and
            // target compare equal.
            ServicesClient.Instance.Config.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.ConfigCollectionChanged);
        }

        private void OnAudioToggleButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnAudioToggleButtonClick");
            // A click on an already checked toggle button unchecks it, so this reverses that and
            // keeps the clicked button checked.
            if (!AudioToggleButton.IsChecked.Value)
            {                
                AudioToggleButton.IsChecked = true;
            }
            // Clearing the other button makes the pair behave like radio buttons, with UseVideo
            // following the checked one.
            VideoToggleButton.IsChecked = false;
            UseVideo = false;
            log.Info("Exiting OnAudioToggleButtonClick");
        }

        private void OnVideoToggleButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnAudioToggleButtonClick");
            if (!VideoToggleButton.IsChecked.Value)
            {                
                VideoToggleButton.IsChecked = true;
            }
            AudioToggleButton.IsChecked = false;
            UseVideo = true;
            log.Info("Exiting OnAudioToggleButtonClick");
        }

        private void ConfigCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added items are examined, so removing or resetting the key does not refresh the
            // buttons.
            if (e.NewItems != null && e.NewItems.SyncRoot != null)
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {                    
                    // Requires the added items to be string key/value pairs held in an object
                    // array behind SyncRoot. On the first matching key the buttons are refreshed
                    // once and the loop stops.
                    if(((System.Collections.Generic.KeyValuePair<string, string>)((object[])e.NewItems.SyncRoot)[i]).Key.Equals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO")) { 
                        UpdateEnableVideoWithCallCheckBox();                        
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Update the toggle button
        /// </summary>
        private void UpdateEnableVideoWithCallCheckBox()
        {
            if (AudioToggleButton != null && VideoToggleButton != null)
            {
                // Example: "True" with video capability selects video. "False", "true" or any
                // other text selects audio, because the comparison is case-sensitive. A null or
                // empty value leaves the buttons and UseVideo unchanged.
                string enableVideoWithCallValue = ConfigHelper.Instance.GetValue("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO");
                if (!string.IsNullOrEmpty(enableVideoWithCallValue))
                {

                    if (enableVideoWithCallValue.Equals("True") && ServicesClient.Instance.ConversationManager.Capabilities.VideoEnabled)
                    {
                        VideoToggleButton.IsChecked = true;
                        AudioToggleButton.IsChecked = false;
                        UseVideo = true;
                    }
                    else
                    {
                        AudioToggleButton.IsChecked = true;
                        VideoToggleButton.IsChecked = false;
                        UseVideo = false;
                    }
                }
            }
        }

        /// <summary>
        /// Video selects video only when capability is reported, and Voice selects audio. Any other
        /// media type, or Video without capability, leaves the current state as it is.
        /// </summary>
        public void UpdateEnableVideoWithCallCheckBox(MediaType mediaType)
        {
            if (AudioToggleButton != null && VideoToggleButton != null)
            {
                if (mediaType == MediaType.Video && ServicesClient.Instance.ConversationManager.Capabilities.VideoEnabled)
                {
                    VideoToggleButton.IsChecked = true;
                    AudioToggleButton.IsChecked = false;
                    UseVideo = true;
                }
                else if(mediaType == MediaType.Voice)
                {
                    AudioToggleButton.IsChecked = true;
                    VideoToggleButton.IsChecked = false;
                    UseVideo = false;
                }
            }
        }
    }
}
