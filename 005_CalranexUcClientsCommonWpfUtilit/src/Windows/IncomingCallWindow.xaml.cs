namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using System;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Notifications;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;
    using log4net;

    /// <summary>
    /// A popup window used to present incoming call toast notifications.
    /// </summary>
    public partial class IncomingCallWindow : CustomWindow
    {
        /// <summary>
        /// logger variable is used to log information and errors/exceptions in the application log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(IncomingCallWindow));
        /// <summary>
        /// Each toast owns its own keyboard listener, which is unsubscribed and disposed when the
        /// toast closes.
        /// </summary>
        private KeyboardListener klistener = new KeyboardListener();

        /// <summary>
        /// Conversation Accepted Event
        /// </summary>
        public static readonly RoutedEvent ConversationAcceptedEvent =
           EventManager.RegisterRoutedEvent("ConversationAccepted", RoutingStrategy.Bubble, typeof(EventHandler<ConversationAcceptedEventArgs>), typeof(IncomingCallWindow));

        /// <summary>
        /// Holds the property notifier for the Conversation Parent.
        /// </summary>
        private PropertyChangeNotifier stateNotifier;

        /// <summary>
        /// Holds the property notifier for the Call Acceptance Capability.
        /// </summary>
        private PropertyChangeNotifier acceptanceStateNotifier;

        /// <summary>
        /// Conversation Accepted Event Handler
        /// </summary>
        private EventHandler conversationAcceptedHandler;

        /// <summary>
        /// Event fired when the Converstion has been accepted.
        /// </summary>
        public event EventHandler<ConversationAcceptedEventArgs> ConversationAccepted
        {
            add { this.AddHandler(ConversationAcceptedEvent, value); }
            remove { this.RemoveHandler(ConversationAcceptedEvent, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IncomingCallWindow"/> class.
        /// </summary>
        /// <param name="conversation">The conversation that triggered this toast.</param>
        public IncomingCallWindow(Conversation conversation)
        {
            this.InitializeComponent();
            // The handler is kept in a field so the same delegate instance can be removed later,
            // in whichever path finishes first.
            this.conversationAcceptedHandler = new EventHandler(this.OnIncomingCallControlConversationAccepted);

            this.IncomingCallControl.ConversationAccepted += this.conversationAcceptedHandler;
            log.Debug("ConversationAccepted Event Handler Registered");

            this.IncomingCallControl.Conversation = conversation;
            // Marks this window as a toast for the CustomWindow base.
            this.isToast = true;
        }

        /// <summary>
        /// Conversation Accepted Event Handler
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void OnIncomingCallControlConversationAccepted(object sender, EventArgs e)
        {
            log.Debug("Toast Accepted - Raising ConversationAccepted Event");
            // Unsubscribing before raising the event ensures ConversationAccepted is raised at
            // most once per toast.
            this.IncomingCallControl.ConversationAccepted -= this.conversationAcceptedHandler;
            this.RaiseEvent(new ConversationAcceptedEventArgs(ConversationAcceptedEvent, this.IncomingCallControl.Conversation));
        }

        /// <summary>
        /// On State Property Change
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void OnStateNotifierValueChanged(object sender, EventArgs e)
        {
            log.Debug("OnStateNotifierValueChanged Entered");
            // A terminated conversation, for example when the caller hangs up, removes the toast
            // and stops listening for acceptance.
            if (this.IncomingCallControl.Conversation.State == ConversationState.Ended)
            {
                log.Debug("Conversation Ended - Removing Toast");
                this.IncomingCallControl.ConversationAccepted -= this.conversationAcceptedHandler;
                NotificationManager.Instance.ExpireNotification(this, false);
            }

            log.Debug("OnStateNotifierValueChanged Exited");
        }

        /// <summary>
        /// On Acceptance Capability Property Change
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void OnAcceptanceCapabilityNotifierValueChanged(object sender, EventArgs e)
        {
            log.Debug("OnAcceptanceCapabilityNotifierValueChanged Entered");

            // If the Conversation has been accepted on another device or window we need
            // to clear the toast
            if (!this.IncomingCallControl.Conversation.Capabilities.Accept)
            {
                log.Debug("Conversation Accepted - Removing Toast");
                NotificationManager.Instance.ExpireNotification(this, false);
            }

            log.Debug("OnAcceptanceCapabilityNotifierValueChanged Exited");
        }

        /// <summary>
        /// On Click, grab the Routed Event so we know which button has been clicked.
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="eventArgs">Button Args</param>
        private void OnIncomingCallControlClick(
            object sender,
            RoutedEventArgs eventArgs)
        {
            log.Debug("OnIncomingCallControlClick Entered");
            // Clicks from every button in the control bubble up to this handler. Only the three
            // answer and voicemail buttons expire the toast. Any other click is ignored.
            if (eventArgs.OriginalSource == this.IncomingCallControl.VoiceAnswerButton)
            {
                log.Debug("Incoming Call Answered with Voice");
                NotificationManager.Instance.ExpireNotification(this, false);
            }
            else if (eventArgs.OriginalSource == this.IncomingCallControl.VideoAnswerButton)
            {
                log.Debug("Incoming Call Answered with Video");
                NotificationManager.Instance.ExpireNotification(this, false);
            }
            else if (eventArgs.OriginalSource == this.IncomingCallControl.VoiceMailButton)
            {
                log.Debug("Incoming Call Sent to Voicemail");
                NotificationManager.Instance.ExpireNotification(this, false);
            }

            log.Debug("OnIncomingCallControlClick Exited");
        }

        /// <summary>
        /// Handle the Loaded event.
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void IncomingCallLoaded(object sender, RoutedEventArgs e)
        {
            log.Debug("Toast Window has been loaded.");
            // The listener and the notifiers are attached on load, which relies on the
            // Conversation having been set in the constructor.
            this.klistener.KeyDown += new RawKeyEventHandler(this.klistener_KeyDown);

            this.stateNotifier = new PropertyChangeNotifier(
                                this.IncomingCallControl.Conversation,
                                Conversation.StateProperty);
            this.stateNotifier.ValueChanged += new EventHandler(this.OnStateNotifierValueChanged);

            // The notifier watches the Capabilities object rather than the Conversation, because
            // Accept lives there.
            this.acceptanceStateNotifier = new PropertyChangeNotifier(
                                    this.IncomingCallControl.Conversation.Capabilities,
                                    ConversationCapabilities.AcceptProperty);
            this.acceptanceStateNotifier.ValueChanged += new EventHandler(this.OnAcceptanceCapabilityNotifierValueChanged);

            // Leaves the Loaded event unhandled so other listeners still receive it.
            e.Handled = false;
        }

        /// <summary>
        /// Handle keyboard events for device ready accelerator.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils.RawKeyEventArgs"/>
        /// instance containing the event data.</param>
        private void klistener_KeyDown(object sender, RawKeyEventArgs args)
        {
            // Only Ctrl+Shift combinations are acted on. A = answer with audio, V = answer with
            // video, M = voicemail, G = focus the toast.
            if (args.IsCtrlPressed && args.IsShiftPressed)
            {
                // Key events come from the keyboard listener rather than WPF input, so the work is
                // handed to this window's Dispatcher before the control is touched.
                this.Dispatcher.RunWithAccess(
                    new ThreadStart(
                        delegate
                            {
                                if (args.Key == Key.A)
                                {
                                    this.IncomingCallControl.AnswerWithAudio();
                                }
                                else if (args.Key == Key.V)
                                {
                                    this.IncomingCallControl.AnswerWithVideo();
                                }
                                else if (args.Key == Key.M)
                                {
                                    this.IncomingCallControl.SendToVoicemail();
                                }
                                else if (args.Key == Key.G)
                                {
                                    // Activating the window comes first, because keyboard focus
                                    // can only move into the active window.
                                    this.Activate();
                                    FocusManager.SetFocusedElement(this, this.IncomingCallControl);
                                    Keyboard.Focus(this.IncomingCallControl);
                                }
                            }));
            }
        }

        /// <summary>
        /// Handle the Unloaded event.
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Event Arguments</param>
        private void OnIncomingCallClosed(object sender, EventArgs e)
        {
            log.Debug("Toast Window has closed.");

            // A new delegate with the same target and method is equal to the one that was added,
            // so this removes the original subscription.
            this.klistener.KeyDown -= new RawKeyEventHandler(this.klistener_KeyDown);
            this.klistener.Dispose();

            this.Dispose();
        }

        #region Event Handling

        /// <summary>
        /// On MouseLeftButtonDown, check to see if we can drag the toast window.
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Mouse Button Event Args</param>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is pressed, so it is not called
            // otherwise.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Dispose of all the resources held by this user control
        /// </summary>
        private void Dispose()
        {
            if (this.stateNotifier != null)
            {
                // Each notifier is unsubscribed before it is disposed and then set to null, so
                // calling Dispose a second time does nothing to it.
                this.stateNotifier.ValueChanged -= new EventHandler(this.OnStateNotifierValueChanged);
                this.stateNotifier.Dispose();
                this.stateNotifier = null;
            }

            if (this.acceptanceStateNotifier != null)
            {
                this.acceptanceStateNotifier.ValueChanged -= new EventHandler(this.OnAcceptanceCapabilityNotifierValueChanged);
                this.acceptanceStateNotifier.Dispose();
                this.acceptanceStateNotifier = null;
            }

            // The control is disposed last, after the notifiers that watch its conversation have
            // been released.
            this.IncomingCallControl.Dispose();
        }

        #endregion
    }
}
