namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.ComponentModel;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;

    using log4net;

    /// <summary>
    /// This is the CallControl UserControl. 
    /// It has bindings setup to set itself up with the properties
    /// of a passed in Conversation
    /// </summary>
    public partial class CallControl
    {
        // The logger variable
        private static readonly ILog log = LogManager.GetLogger(typeof (CallControl));

        /// <summary>
        /// conversation dependency property
        /// </summary>
        public static readonly DependencyProperty ConversationProperty =
            DependencyProperty.Register(
            "Conversation",
            typeof(WpfServicesClient.Data.Conversation),
            typeof(CallControl),
            new UIPropertyMetadata(null));

        /// <summary>
        /// FAC required dependency property descriptor.
        /// </summary>
        private DependencyPropertyDescriptor FACRequiredPropertyDescriptor;

        /// <summary>
        /// Voice call state dependency property descriptor
        /// </summary>
        private DependencyPropertyDescriptor VoiceCallStatePropertyDescriptor;

        /// <summary>
        /// Auto close dial pad.
        /// </summary>
        private bool autoCloseDialpad = false;

        //Notifier to get the notification on any change on remote video actibity
        private PropertyChangeNotifier RemoteVideoChangedNotifier;

        //Notifier to get the notification on any change on local video actibity       
        private PropertyChangeNotifier LocalVideoChangedNotifier;

        //Event to remove the handler of during unloaded call
        private DependencyPropertyChangedEventHandler localVideoChangedEventHandler;
        private DependencyPropertyChangedEventHandler remoteVideoChangedEventHandler;


        /// <summary>
        /// Gets or sets the current associated conversation.
        /// </summary>
        public WpfServicesClient.Data.Conversation Conversation
        {
            get { return (WpfServicesClient.Data.Conversation)GetValue(ConversationProperty); }
            set { SetValue(ConversationProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the CallControl class.
        /// </summary>
        public CallControl()
        {
            log.Info("Entering CallControl Constructor");

            InitializeComponent();
            // Runs after InitializeComponent because it needs VideoButton to exist.
            this.setUpBindings();

            log.Info("Exiting CallControl Constructor");            
        }

        /// <summary>
        /// This method handles the document Loaded event.
        /// </summary>
        /// <param name="sender">
        /// sender of the event
        /// </param>
        /// <param name="e">
        /// Information about the routed event
        /// </param>
        private void callControl_Loaded(object sender, RoutedEventArgs e)
        {
            log.Info("Entering callControl_Loaded");

            // The notifiers are created before the null check on Conversation, so they are built
            // even when no conversation is set.
            LocalVideoChangedNotifier = new PropertyChangeNotifier(Conversation, WpfServicesClient.Data.Conversation.LocalVideoActiveProperty);
            this.localVideoChangedEventHandler = new DependencyPropertyChangedEventHandler(this.OnLocalVideoActiveChanged);
            LocalVideoChangedNotifier.DependencyPropertyChanged += this.localVideoChangedEventHandler;
            RemoteVideoChangedNotifier = new PropertyChangeNotifier(Conversation, WpfServicesClient.Data.Conversation.RemoteVideoActiveProperty);
             // A remote video change closes the volume popup if it is open. It does nothing else.
             this.remoteVideoChangedEventHandler = new DependencyPropertyChangedEventHandler((s, ev) =>
            {
                if (this.VolumeSliderPopup.IsOpen)
                {
                    this.VolumeSliderPopup.IsOpen = false;
                }
            });

            RemoteVideoChangedNotifier.DependencyPropertyChanged += this.remoteVideoChangedEventHandler;

            // With no conversation at load, neither descriptor is registered. The FAC and
            // call-state handlers then never run for this instance.
            if (null != Conversation)
            {
                // Register for the VoiceCallState property changes.
                this.VoiceCallStatePropertyDescriptor =
                    DependencyPropertyDescriptor.FromProperty(
                                                     WpfServicesClient.Data.Conversation.VoiceCallStateProperty,
                                                     typeof(WpfServicesClient.Data.Conversation));
                // Registered before the FAC check, so a dial pad opened just below can still be
                // closed when VoiceCallState leaves Created.
                this.VoiceCallStatePropertyDescriptor.AddValueChanged(this.Conversation, this.OnVoiceCallStatePropertyChanged);

                // Check if FAC is required.
                if (Conversation.IsFACRequired == true)
                {
                    // Open up the dial pad and close when FAC resolution is succeeded.
                    if (false == ConversationDialpadWindow.Instance.IsVisible)
                    {
                        // Set only when this control opens the pad.
                        // OnVoiceCallStatePropertyChanged reads it to decide whether to close the
                        // pad again.
                        this.autoCloseDialpad = true;
                        ConversationDialpadWindow.Instance.ToggleConversationDialpad(this, Conversation);
                    }
                }
                else
                {
                    // Register for the FAC required property changes.
                    this.FACRequiredPropertyDescriptor =
                        DependencyPropertyDescriptor.FromProperty(
                                                         WpfServicesClient.Data.Conversation.IsFACRequiredProperty,
                                                         typeof(WpfServicesClient.Data.Conversation));
                    this.FACRequiredPropertyDescriptor.AddValueChanged(this.Conversation, this.OnFACRequiredPropertyChanged);
                }
            }

            log.Info("Exiting callControl_Loaded");
        }

        /// <summary>
        /// This method handles the document UnLoaded event.
        /// </summary>
        /// <param name="sender">
        /// sender of the event
        /// </param>
        /// <param name="e">
        /// Information about the routed event
        /// </param>
        private void callControl_UnLoaded(object sender, RoutedEventArgs e)
        {
            log.Info("Entering callControl_UnLoaded");

            // Each handler is unhooked before its notifier is disposed, then the field is nulled.
            // A repeated Unloaded skips this block.
            if (null != this.LocalVideoChangedNotifier)
            {
                this.LocalVideoChangedNotifier.DependencyPropertyChanged -= this.localVideoChangedEventHandler;
                this.LocalVideoChangedNotifier.Dispose();
                this.LocalVideoChangedNotifier = null;
            }

            if (null != this.RemoteVideoChangedNotifier)
            {
                this.RemoteVideoChangedNotifier.DependencyPropertyChanged -= this.remoteVideoChangedEventHandler;
                this.RemoteVideoChangedNotifier.Dispose();
                this.RemoteVideoChangedNotifier = null;
            }

            // Discard the FAC required property changed handler.
            if (null != this.FACRequiredPropertyDescriptor)
            {
                // Removal uses the current Conversation. It matches the registration only if
                // Conversation has not been replaced since Loaded.
                this.FACRequiredPropertyDescriptor.RemoveValueChanged(this.Conversation, this.OnFACRequiredPropertyChanged);
            }

            // Discard the VoiceCallState property changed handler.
            if (null != this.VoiceCallStatePropertyDescriptor)
            {
                this.VoiceCallStatePropertyDescriptor.RemoveValueChanged(this.Conversation, this.OnVoiceCallStatePropertyChanged);
            }

            log.Info("Exiting callControl_UnLoaded");
        }

        /// <summary>
        /// Called when the user clicks the End button
        /// </summary>
        /// <param name="sender">The button object</param>
        /// <param name="e">Standard event args</param>
        private void OnEndButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnEndButtonClick");
            bool endConversation = true;

            // For the consult leg of an attended transfer, End first tries to cancel the transfer
            // and leaves the call up. If the cancel throws one of the listed exceptions, the flow
            // falls through and ends the conversation.
            if (this.Conversation != null && this.Conversation.Association.Type == WpfServicesClient.Data.ConversationAssociationType.AttendedTransferFrom)
            {
                try
                {
                    this.Conversation.CancelTransfer();
                    // Reached only when CancelTransfer returns without throwing. In that case End
                    // is skipped.
                    endConversation = false;
                }
                catch (ConversationStateException conv)             
                {
                    log.Debug("Unable to Cancel Transfer", conv);
                }
                catch (ConversationAcceptanceStateException convAccept)
                {
                    log.Debug("Unable to Cancel Transfer", convAccept);
                }
                catch (ConversationMediaTypeException convMedia)
                {
                    log.Debug("Unable to Cancel Transfer", convMedia);
                }
                catch (InvalidTransferOperationException invalidTransfer)
                {
                    log.Debug("Unable to Cancel Transfer", invalidTransfer);
                }
            }

            if (endConversation == true)
            {
                try
                {
                    // With no conversation set, End does nothing.
                    if (this.Conversation != null)
                    {
                        log.Debug("Ending Conversation");
                        this.Conversation.End();
                    }
                }
                catch (ServicesClientException servicesClientException)
                {
                    log.Error("cannot end conversation", servicesClientException);
                }
            }

            log.Info("Exiting OnEndButtonClick");
        }

        /// <summary>
        /// Bind the visual properties of the CallControl to the Conversation
        /// </summary>
        private void setUpBindings()
        {
            log.Debug("Entering setUpBindings");

            // A binding is added only when none exists. This covers the first call from the
            // constructor and re-adds the binding after a user click on the toggle has replaced it
            // with a local value.
            if (null == BindingOperations.GetBinding(this.VideoButton, ToggleButton.IsCheckedProperty))
            {
                log.Debug("A new binding is needed");

                Binding binding = new Binding();

                binding.Source = this;
                // One-way from Capabilities.VideoMuted, so the button shows the conversation's
                // mute state. Clicks reach the conversation through the Checked and Unchecked
                // handlers, not through the binding.
                binding.Path = new PropertyPath("Conversation.Capabilities.VideoMuted");
                binding.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(this.VideoButton, ToggleButton.IsCheckedProperty, binding);
            }

            log.Debug("Exit setUpBindings");
        }

        /// <summary>
        /// Called when the VoiceCallState property changes. This is used when 
        /// auto close dial pad is enabled.
        /// </summary>
        /// <param name="sender">The object that is sending the event.</param>
        /// <param name="args">EventArgs for this event.</param>
        private void OnVoiceCallStatePropertyChanged(object sender, EventArgs args)
        {
            log.Debug("Entering OnVoiceCallStatePropertyChanged");
            
            // Auto-close applies only to a dial pad this control opened itself for the
            // authorization code. The flag is set only where the code opens the pad. If the user
            // opened the pad manually, it stays open when the call state resolves.
            if ((true == this.autoCloseDialpad) && 
                (WpfServicesClient.Data.VoiceCallState.Created != this.Conversation.VoiceCallState) &&
                (true == ConversationDialpadWindow.Instance.IsVisible))
            {
                // Close the conversation dialpad.
                this.VoiceCallStatePropertyDescriptor.RemoveValueChanged(this.Conversation, this.OnVoiceCallStatePropertyChanged);
                // Visibility is tested again just before toggling because
                // ToggleConversationDialpad flips the shared window. Calling it while the pad is
                // hidden would open the pad instead of closing it.
                if (true == ConversationDialpadWindow.Instance.IsVisible)
                {
                    // The flag is cleared before the toggle and the handler has already been
                    // removed, so this close happens at most once per load.
                    this.autoCloseDialpad = false;
                    ConversationDialpadWindow.Instance.ToggleConversationDialpad(this, Conversation);
                }
            }

            log.Debug("Exiting OnVoiceCallStatePropertyChanged");
        }

        /// <summary>
        /// Called when the FAC required property changes. This is used to automatically
        /// launch the conversation dialpad.
        /// </summary>
        /// <param name="sender">The object that is sending the event.</param>
        /// <param name="args">EventArgs for this event.</param>
        private void OnFACRequiredPropertyChanged(object sender, EventArgs args)
        {
            log.Debug("Entering OnFACRequiredPropertyChanged");

            if (this.Conversation.IsFACRequired == true)
            {
                // Open up the Dial Pad.
                this.FACRequiredPropertyDescriptor.RemoveValueChanged(this.Conversation, this.OnFACRequiredPropertyChanged);

                // If the pad is already visible, the flag stays false. In that case the pad is not
                // closed automatically once the code is resolved.
                if (false == ConversationDialpadWindow.Instance.IsVisible)
                {
                    this.autoCloseDialpad = true;
                    ConversationDialpadWindow.Instance.ToggleConversationDialpad(this, Conversation);
                }
            }

            log.Debug("Exiting OnFACRequiredPropertyChanged");
        }

        /// <summary>
        /// Called when the dial pad button is clicked. This will open/close the dial pad.
        /// </summary>
        /// <param name="sender">The object that is sending the event.</param>
        /// <param name="eventArgs">EventArgs for this event.</param>
        protected void OnDialPadButtonClick(object sender, RoutedEventArgs eventArgs)
        {
            log.Info("Entering OnDialPadButtonClick");

            // Open/close the conversation dialpad.
            ConversationDialpadWindow.Instance.ToggleConversationDialpad(this, Conversation);
            log.Info("Exiting OnDialPadButtonClick");
        }

        /// <summary>
        /// This method handles the volume button click and opens the Volume popup.
        /// </summary>
        /// <param name="sender">
        /// sender of the event
        /// </param>
        /// <param name="e">
        /// Information about the routed event
        /// </param>
        private void OnVolumeButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnMergeItemMouseDown");
            // Opens the popup only. StaysOpen is False in the markup, so a click elsewhere closes
            // it.
            this.VolumeSliderPopup.IsOpen = true;
            log.Info("Exiting OnMergeItemMouseDown");
        }

        /// <summary>
        /// This method handles the OnCompleteTransferButtonClick event.
        /// </summary>
        /// <param name="sender">
        /// sender of the event
        /// </param>
        /// <param name="e">
        /// Information about the routed event
        /// </param>
        private void OnCompleteTransferButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnCompleteTransferButtonClick");

            try
            {
                // Only the listed transfer and state exceptions are caught and logged at Debug.
                // Any other exception propagates out of the click handler.
                this.Conversation.CompleteTransfer();
            }
            catch (InvalidTransferOperationException invalidTransfer)
            {
                log.Debug(invalidTransfer.Message, invalidTransfer);
            }
            catch (ConversationStateException cse)
            {
                log.Debug(cse.Message, cse);
            }
            catch (ConversationAcceptanceStateException cae)
            {
                log.Debug(cae.Message, cae);
            }
            catch (ConversationMediaTypeException cme)
            {
                log.Debug(cme.Message, cme);
            }

            log.Info("Exiting OnCompleteTransferButtonClick");
        }

        /// <summary>
        /// Interaction logic for VideoButton_Checked
        /// </summary>
        /// <param name="sender">
        /// Object on which action is performed
        /// </param>
        /// <param name="e">
        /// Routed event argument
        /// </param>
        private void VideoButton_Checked(object sender, RoutedEventArgs e)
        {
            log.Info("Entering VideoButton_Checked");
            // The VideoMuted guard keeps a binding-driven check from calling MuteVideo again when
            // video is already muted.
            if (null != this.Conversation && 
                false == this.Conversation.Capabilities.VideoMuted)
            {
                log.Info("Calling MuteVideo from VideoButton_Checked");
                this.Conversation.MuteVideo();
                // Setup binding to turn off Video Button automatically by Conversation.VideoMuted 
                // property or Local Video Window's close button event
                // When converstion.video is not active anymore.
                this.setUpBindings();
            }

            log.Info("Exiting VideoButton_Checked");
        }

        /// <summary>
        /// Interaction logic for VideoButton_Unchecked
        /// </summary>
        /// <param name="sender">
        /// Object on which action is performed
        /// </param>
        /// <param name="e">
        /// Routed event argument
        /// </param>
        private void VideoButton_Unchecked(object sender, RoutedEventArgs e)
        {
            log.Info("Entering VideoButton_Unchecked");
            // Mirrors the Checked handler. Unmute is called only while VideoMuted is true.
            if (null != this.Conversation && 
                true == this.Conversation.Capabilities.VideoMuted)
            {
                log.Info("Calling UnMuteVideo from VideoButton_UnChecked");
                this.Conversation.UnmuteVideo();
                this.setUpBindings();
            }

            log.Info("Exiting VideoButton_Unchecked");
        }

        /// <summary>
        /// The notification is coming to handle thi event.       
        /// </summary>
        /// <param name="sender">
        /// Object on which action is performed
        /// </param>
        /// <param name="e">
        /// Dependenct property argument
        /// </param>
        private void OnLocalVideoActiveChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering OnLocalVideoActiveChanged");
            }

            if (this.Conversation != null)
            {                
                // The video button is enabled only while local video is active.
                this.VideoButton.IsEnabled = this.Conversation.LocalVideoActive;
            }

            if (log.IsInfoEnabled)
            {
                log.Info("Exiting OnLocalVideoActiveChanged");
            }
        } 

        /// <summary>
        /// Sets the default output volume when the volume slider value changes.
        /// </summary>
        /// <param name="sender">
        /// Object on which action is performed
        /// </param>
        /// <param name="e">
        /// Slider value change argument
        /// </param>
        private void OnVolumeSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The volume change is dropped when no ConversationManager exists.
            if (null != WpfServicesClient.ServicesClient.Instance.ConversationManager)
            {
                log.Info("Setting the output volume based on the call control slider change to: " + e.NewValue);
                // The cast truncates toward zero: a slider value of 42.9 sets volume 42.
                WpfServicesClient.ServicesClient.Instance.ConversationManager.DefaultOutputVolume = (int)e.NewValue;
            }
        } 
    }
}
