using System;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Size = System.Windows.Size;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for CallStatisticsWindow.xaml
    /// </summary>
    public partial class CallStatisticsWindow : CustomWindow
    {
        private static CallStatisticsWindow instance = null;
        
        /// <summary>
        /// Seconds between statistics captures, applied in OnWindowLoaded.
        /// </summary>
        private static int CAPTURE_INTERVAL = 1; //Call Statistics to be calculated every second for both audio & video

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>Instance of a call statistics window.</value>
        public static CallStatisticsWindow Instance
        {
            get
            {
                lock (typeof(CallStatisticsWindow))
                {
                    if (instance == null)
                    {
                        instance = new CallStatisticsWindow();
                    }
                }
                return instance;
            }
        }

        public CallStatisticsWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the Closed event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Capture is stopped and the singleton cleared on close, so the next Instance call
            // builds a fresh window that turns capture back on.
            ServicesClient.Instance.ConversationManager.CaptureCurrentVoiceConversationStatistics = false;
            lock (typeof(CallStatisticsWindow))
            {
                instance = null;
            }
        }

        /// <summary>
        /// Handles the Loaded event of the CallStatisticsWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Opens on the video tab during a video call; audio is the default.
            if (ServicesClient.Instance.ConversationManager.PhoneMode == PhoneMode.Video)
            {
                VideoTab.IsSelected = true;
            }

            ServicesClient.Instance.ConversationManager.StatisticsCaptureInterval = CAPTURE_INTERVAL;
            ServicesClient.Instance.ConversationManager.CaptureCurrentVoiceConversationStatistics = true;

            e.Handled = false;
        }

        /// <summary>
        /// Handles the Activated event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnWindowActivated(object sender, EventArgs e)
        {
            // Topmost only while active, so the window stays above the call view but does not
            // cover other applications.
            this.Topmost = true;
        }

        /// <summary>
        /// Handles the Deactivated event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnWindowDeactivated(object sender, EventArgs e)
        {
            this.Topmost = false;
        }

        /// <summary>
        /// Handles the Click event of the CloseButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.CommunicationStatisticWindow.Close();
        }

        private double lastManualVideoHeight = 0;
        private bool initialized = false;
        /// <summary>
        /// Handles the SelectionChanged event of the TabControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignore the first event raised when the window is loaded & SelectedIndex = 0
            if (!this.initialized)
            {
                this.initialized = true;
                return;
            }

            var tabControl = sender as TabControl;

            if (tabControl.SelectedIndex == 0) // Selected Tab = Audio
            {
                // Saves the height the user had on the video tab so returning to it restores that
                // height.
                this.lastManualVideoHeight = this.Height;
                this.Height = this.MinHeight;
            }
            else // Selected Tab = Video
            {
                if (this.lastManualVideoHeight == 0)
                {
                    // Resize to 2/3 the size of the screen
                    var initialHeight = Math.Min(this.MaxHeight,
                        (GraphicsHelper.GetScreenSize().Height*0.66));
                    this.Height = initialHeight;
                }
                else
                {
                    this.Height = this.lastManualVideoHeight;
                }
            }
        }
    }
}
