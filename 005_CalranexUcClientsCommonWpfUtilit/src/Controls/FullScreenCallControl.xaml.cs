/*
 * Code-behind for the call buttons shown over a full-screen call: end, complete transfer, video
 * mute, dialpad and volume act on the bound Conversation. The video toggle's IsChecked follows
 * Conversation.Capabilities.VideoMuted through a one-way binding made in the constructor. Its
 * Checked and Unchecked handlers call MuteVideo or UnmuteVideo only when the state differs, then
 * reapply the binding. Between Loaded and Unloaded a PropertyChangeNotifier watches
 * LocalVideoActive to enable or disable the video button. The dialpad and popup handlers find the
 * open FullScreenWindow by scanning the application's windows, and the popup handlers toggle that
 * window's removeControls flag.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for FullScreenCallControl.xaml
    /// </summary>
    public partial class FullScreenCallControl : UserControl
    {
        /// <summary>
        /// One logger shared by every instance; each handler logs its entry and exit at Info level.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FullScreenCallControl));

        /// <summary>
        /// Created in Loaded and released in Unloaded, so it is null whenever the control is not
        /// loaded, which the null check in Unloaded relies on.
        /// </summary>
        private PropertyChangeNotifier LocalVideoChangedNotifier;
        /// <summary>
        /// The exact delegate attached in Loaded, kept so Unloaded can detach it before disposing
        /// the notifier.
        /// </summary>
        private DependencyPropertyChangedEventHandler localVideoChangedEventHandler;

        #region Properties


        /// <summary>
        /// Registered with a null default and no change callback; the video binding reads it
        /// through a path, and the LocalVideoActive watcher reads it once at load time.
        /// </summary>
        public static readonly DependencyProperty ConversationProperty =
                        DependencyProperty.Register("Conversation", typeof(Conversation),
                        typeof(FullScreenCallControl), new UIPropertyMetadata(null));


        public Conversation Conversation
        {
            get { return (Conversation)GetValue(ConversationProperty); }
            set
            {
                SetValue(ConversationProperty, value);
            }
        }

       

        #endregion

        #region Constructors
        public FullScreenCallControl()
        {
            log.Info("Entering CallControl Constructor");

            // InitializeComponent has to run first because setUpBindings reads VideoButton, which
            // the XAML creates.
            InitializeComponent();

            // setup bindings
            this.setUpBindings();

            log.Info("Exiting CallControl Constructor");
        }
        #endregion

        #region Event Listeners

        private void OnEndButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnEndButtonClick");

            // When this conversation is the source of an attended transfer, End cancels the
            // transfer instead of ending the conversation.
            if (Conversation.Association.Type == ConversationAssociationType.AttendedTransferFrom)
            {

                // The four conversation and transfer exceptions are logged at Debug and swallowed,
                // so a refused cancel never escapes the click handler.
                try
                {
                    this.Conversation.CancelTransfer();
                }

                catch (ConversationStateException exception)
                {
                    log.Debug("Unable to Cancel Transfer", exception);
                }
                catch (ConversationAcceptanceStateException exception)
                {
                    log.Debug("Unable to Cancel Transfer", exception);
                }
                catch (ConversationMediaTypeException exception)
                {
                    log.Debug("Unable to Cancel Transfer", exception);
                }
                catch (InvalidTransferOperationException exception)
                {
                    log.Debug("Unable to Cancel Transfer", exception);
                }


            }
            else
            {
                try
                {
                    // Just in case we do not have a Conversation object
                    if (this.Conversation != null)
                    {
                        log.Debug("Ending Conversation");
                        // A ServicesClientException from End is logged as an error and swallowed;
                        // any other exception type propagates out of the handler.
                        this.Conversation.End();

                    }
                }
                catch (Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions.ServicesClientException exception)
                {
                    log.Error("cannot end conversation",exception);
                }


            }
            log.Info("Exiting OnEndButtonClick");
        }





        /// <summary>
        /// Establishes the link between the Video Button and the Data Source 
        /// in this case, the data source is this CallControl
        /// </summary>
        private void setUpBindings()
        {
            log.Info("Entering setUpBindings");

            // A binding is added only when IsChecked has none, so the repeated calls from the
            // toggle handlers never stack or replace an existing binding.
            if (BindingOperations.GetBinding(this.VideoButton, ToggleButton.IsCheckedProperty) == null)
            {
                log.Info("A new binding is needed");
                Binding binding = new Binding();
                binding.Source = this;
                // The path is resolved from this control, so it follows whatever Conversation is
                // assigned later, and it has no source value while Conversation is null.
                binding.Path = new PropertyPath("Conversation.Capabilities.VideoMuted");
                // OneWay lets the conversation drive the button; user clicks reach the
                // conversation through the Checked and Unchecked handlers instead of writing back
                // through the binding.
                binding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.VideoButton, ToggleButton.IsCheckedProperty, binding);
            }

            log.Info("Exit setUpBindings");
        }

       protected void OnDialPadButtonClick(object sender, RoutedEventArgs eventArgs)
        {
            log.Info("Entering OnDialPadButtonClick");
            FullScreenWindow fullScreenWindow = null;
            // Because null is passed in, fullScreenWindow stays null when no FullScreenWindow is
            // open.
            fullScreenWindow = FindFullScreenWindow(fullScreenWindow);
            ConversationDialpadWindow.Instance.ToggleConversationDialpad(fullScreenWindow,Conversation);
            // Top is the window height minus 250, and Left is half the window width plus half this
            // control's width. For a 1920 by 1080 window and a 600-wide control, that gives Top
            // 830 and Left 1260, the right edge of a control centred in the window.
            ConversationDialpadWindow.Instance.Top = fullScreenWindow.ActualHeight - 250;
            ConversationDialpadWindow.Instance.Left = ((fullScreenWindow.ActualWidth / 2) + (this.ActualWidth / 2));
            // Topmost keeps the dialpad above the full-screen window.
            ConversationDialpadWindow.Instance.Topmost = true;
            log.Info("Exiting OnDialPadButtonClick");
        }

        /// <summary>
        /// Scans every open application window and returns the last FullScreenWindow in enumeration
        /// order; if none is open, it returns the argument unchanged.
        /// </summary>
        private static FullScreenWindow FindFullScreenWindow(FullScreenWindow fullScreenWindow)
        {
            FullScreenWindow fullScreen = null;
            foreach (Window window in Application.Current.Windows)
            {
                fullScreen = window as FullScreenWindow;
                if (fullScreen != null)
                    fullScreenWindow = fullScreen;
            }
            return fullScreenWindow;
        }

        private void OnVolumeButtonClick(object sender, RoutedEventArgs e)
        {
             log.Info("Entering OnMergeItemMouseDown");
            VolumeSliderPopup.IsOpen = true;
            log.Info("Exiting OnMergeItemMouseDown");
        }

        private void OnCompleteTransferButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnCompleteTransferButtonClick");

            try
            {
                // Handled like the cancel path in OnEndButtonClick: the four conversation and
                // transfer exceptions are logged at Debug with their message and swallowed.
                this.Conversation.CompleteTransfer();
            }
            catch (InvalidTransferOperationException exception)
            {
                log.Debug(exception.Message, exception);
            }
            catch (ConversationStateException exception)
            {
                log.Debug(exception.Message, exception);
            }
            catch (ConversationAcceptanceStateException exception)
            {
                log.Debug(exception.Message, exception);
            }
            catch (ConversationMediaTypeException exception)
            {
                log.Debug(exception.Message, exception);
            }

            log.Info("Exiting OnCompleteTransferButtonClick");
        }

        private void VideoButton_Checked(object sender, RoutedEventArgs e)
        {

            log.Info("Entering VideoButton_Checked");
            if (this.Conversation != null)
            {
                // Mutes only when the conversation is not already muted, so a Checked raised
                // because the binding pushed VideoMuted to true does not call MuteVideo again.
                if (!this.Conversation.Capabilities.VideoMuted)
                {
                    log.Info("Calling MuteVideo from VideoButton_Checked");
                    this.Conversation.MuteVideo();
                    // Reapplies the IsChecked binding if the button has none, so it goes back to
                    // following VideoMuted.
                    this.setUpBindings();
                }
            }
            log.Info("Exiting VideoButton_Checked");
        }

        private void VideoButton_Unchecked(object sender, RoutedEventArgs e)
        {
            log.Info("Entering VideoButton_Unchecked");
            if (this.Conversation != null)
            {
                // Mirror of the Checked case: unmutes only while VideoMuted is still true.
                if (this.Conversation.Capabilities.VideoMuted)
                {
                    log.Info("Calling UnMuteVideo from VideoButton_UnChecked");
                    this.Conversation.UnmuteVideo();
                    this.setUpBindings();
                }
            }

            log.Info("Exiting VideoButton_Unchecked");
        }

        private void OnLocalVideoActiveChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        	if (log.IsInfoEnabled)
        	    log.Info("Entering OnLocalVideoActiveChanged");
        	if (this.Conversation != null)
        	{
        	    // The video button is enabled exactly while local video is active; with no
        	    // Conversation, the button keeps its current state.
        	    VideoButton.IsEnabled = this.Conversation.LocalVideoActive;
        	}
        	if (log.IsInfoEnabled)
        	    log.Info("Exiting OnLocalVideoActiveChanged");
        }

        private void callControl_Loaded(object sender, RoutedEventArgs e)
        {
            log.Info("Entering callControl_Loaded");
            // Watches LocalVideoActive on the Conversation held at load time. A Conversation
            // assigned afterwards is observed only after the control is loaded again.
            LocalVideoChangedNotifier = new PropertyChangeNotifier(this.Conversation, Conversation.LocalVideoActiveProperty);
            localVideoChangedEventHandler = new DependencyPropertyChangedEventHandler(OnLocalVideoActiveChanged);
            LocalVideoChangedNotifier.DependencyPropertyChanged += localVideoChangedEventHandler;
            log.Info("Exiting callControl_Loaded");
        }

        private void callControl_UnLoaded(object sender, RoutedEventArgs e)
        {
            log.Info("Entering callControl_UnLoaded");

            // Detaches the handler, disposes the notifier and clears the field, so the next Loaded
            // starts fresh and a second Unloaded does nothing.
            if (LocalVideoChangedNotifier != null)
            {
                LocalVideoChangedNotifier.DependencyPropertyChanged -= localVideoChangedEventHandler;
                LocalVideoChangedNotifier.Dispose();
                LocalVideoChangedNotifier = null;
            }
            log.Info("Exiting callControl_UnLoaded");
        }

        private void VolumeSliderPopup_Opened(object sender, EventArgs e)
        {
            FullScreenWindow fullScreenWindow = null;
            fullScreenWindow = FindFullScreenWindow(fullScreenWindow);
            // removeControls is false while the volume popup is open; VolumeSliderPopup_Closed
            // sets it back to true.
            fullScreenWindow.removeControls = false;

        }

        private void VolumeSliderPopup_Closed(object sender, EventArgs e)
        {
            FullScreenWindow fullScreenWindow = null;
            fullScreenWindow = FindFullScreenWindow(fullScreenWindow);
            fullScreenWindow.removeControls = true;
        }

        #endregion

    }
}
