namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using log4net;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Interaction logic for DialpadWindow.xaml
    /// </summary>
    public partial class ConversationDialpadWindow : System.Windows.Window
    {
        #region Data members

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stores the one and only instance of the DialpadWindow.
        /// </summary>
        private static ConversationDialpadWindow instance = null;

        /// <summary>
        /// Used to store the key pressed that is used to form the singleton instance 
        /// </summary>
        private static Key keyPressed = Key.NoName;

        /// <summary>
        /// Descriptor for the conversation state object
        /// </summary>
        private DependencyPropertyDescriptor conversationState = 
            DependencyPropertyDescriptor.FromProperty(
            Conversation.StateProperty,
            typeof(Conversation));

        /// <summary>
        /// Descriptor for the conversation hold object
        /// </summary>
        private static DependencyPropertyDescriptor conversationHeld = 
            DependencyPropertyDescriptor.FromProperty(
            Conversation.OnHoldProperty,
            typeof(Conversation));

        /// <summary>
        /// Register a dependency property with the specified property name, property type, owner type, and property metadata.
        /// </summary>
        public static readonly DependencyProperty IsThisWindowOpenProperty = DependencyProperty.Register(
            "IsThisWindowOpen",
            typeof(Boolean),
            typeof(ConversationDialpadWindow),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Conversation object that is tracked by the dialpad window
        /// </summary>
        private Conversation lastConversation = null;

        /// <summary>
        /// Gets the singleton instance of the conversationDialPadWindow.
        /// </summary>
        public static ConversationDialpadWindow Instance
        {
            // Unlike DialpadWindow, this getter does not check IsLoaded; OnWindowClosed must clear
            // the field, or a closed window would be returned.
            get
            {
                lock (typeof(ConversationDialpadWindow))
                {
                    if (null == instance)
                    {
                        instance = new ConversationDialpadWindow();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets or sets whether or not a dialpad window has been created and is visable
        /// The Xaml binds to this value directly for performance reasons since thats what
        /// is used 90% of time in scenario. (from linux implementation)
        /// </summary>
        public bool IsThisWindowOpen
        {
            get { return (bool)GetValue(IsThisWindowOpenProperty); }
            set { SetValue(IsThisWindowOpenProperty, value); }
        }

        #endregion

        #region CTOR

        /// <summary>
        /// Construction 
        /// </summary>
        public ConversationDialpadWindow()
        {
            IsThisWindowOpen = false;

            // With advanced graphics the window starts fully transparent, and OnLoaded fades it to
            // 1; without it there is no fade in either direction.
            if (GraphicsHelper.Instance.EnableAdvancedGraphics)
            {
                //Set opacity to zero for fadein animation
                this.Opacity = 0;
            }

            InitializeComponent();
        }

        #endregion

        #region Event handlers for specific controls on xaml

        /// <summary>
        /// Event handler for the close(x) button.
        /// </summary>
        /// <param name="sender">Identifies the sender that sends the event when button is clicked</param>
        /// <param name="e">Routed Event Args</param>
        void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            if (this.IsThisWindowOpen)
            {
                this.HideConversationDialpad();
            }
        }

        /// <summary>
        /// Event handler for window closing.
        /// </summary>
        /// <param name="sender">Identifies the sender that sends the event when window is closed</param>
        /// <param name="e">Routed Event Args</param>
        void OnWindowClosed(object sender, EventArgs e)
        {
            IsThisWindowOpen = false;

            // Clearing the field lets the next Instance access build a new window, since a closed
            // WPF window cannot be shown again.
            instance = null;
        }

        /// <summary>
        /// Event handler for the Closing of the Dialpad
        /// Add animation when the window is about to close
        /// </summary>
        /// <param name="sender">Identifies the sender that sends the event when window is closed</param>
        /// <param name="e">Routed Event Args</param>
        void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // The first close is cancelled while the window is visible, then the fade-out runs and
            // OnFadeOutCompleted only hides the window, so with advanced graphics Close keeps the
            // window alive and hidden instead of closing it.
            if (GraphicsHelper.Instance.EnableAdvancedGraphics)
            {
                if (this.Opacity != 0)
                {
                    e.Cancel = true; //if fadeout animation has not yet been played
                }

                //Create and run the Fadeout animation on the conversation dial pad window
                DoubleAnimation fadeOutAnimation = new DoubleAnimation(
                    0,
                    new Duration(TimeSpan.FromSeconds(0.5)));

                AnimationClock fadeOutClock = fadeOutAnimation.CreateClock();
                // The clock holds Opacity at 0 after it completes, so OnFadeOutCompleted sees 0;
                // it releases the hold once the window is hidden.
                this.ApplyAnimationClock(UIElement.OpacityProperty, fadeOutClock);

                fadeOutClock.Completed += OnFadeOutCompleted;
            }
        }

        /// <summary>
        /// Event handler for the ending of fade out animation . Method basically closes the Dialpad.
        /// </summary>
        /// <param name="sender">Sender that sends the event after the animation is completed</param>
        /// <param name="e">EventArgs</param>
        void OnFadeOutCompleted(object sender, EventArgs e)
        {
            // Hides only when the fade actually reached 0; a call to Hide on a window that is
            // already closing throws InvalidOperationException, which is logged to the debugger
            // output.
            if (0 == this.Opacity)
            {
                try
                {
                    Hide();
                    // Loaded does not fire again when the window is shown again, so the fade-out
                    // hold is released and the window made opaque while it is hidden.
                    this.ApplyAnimationClock(UIElement.OpacityProperty, null);
                    this.Opacity = 1;
                    ConversationDialpadControl.ClearText();
                    IsThisWindowOpen = false;
                }
                catch (System.InvalidOperationException e1)
                {
                    System.Diagnostics.Debug.WriteLine(e1.ToString());
                }
            }
        }

        /// <summary>
        /// Override callback function for when key is pressed.
        /// </summary>
        /// <param name="sender">Sender of event that was triggered by user pressing a key</param>
        /// <param name="e">KeyEventArgs</param>
        void DialpadControlKeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the window without unsubscribing from the last conversation, unlike
            // HideConversationDialpad.
            if (e.Key == Key.Escape)
            {
                Hide();
                ConversationDialpadControl.ClearText();
                IsThisWindowOpen = false;
            }
            else if ((e.Key == Key.Return) ||
               ((e.Key == Key.Return) &&
                (!string.IsNullOrEmpty(ConversationDialpadControl.DialedNumber))))
            {
                // Return is marked handled here, so it does not bubble beyond this window whatever
                // was dialed.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler for when the Dialpad window loaded.
        /// </summary>
        /// <param name="sender">Identifies the sender of the event</param>
        /// <param name="e">Routed Event Args</param>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (GraphicsHelper.Instance.EnableAdvancedGraphics)
            {
                // Create and run the Fadein animation on the dialpad window
                DoubleAnimation fadeInAnimation = new DoubleAnimation(
                        1,
                        new Duration(TimeSpan.FromSeconds(0.5)));

                AnimationClock fadeInClock = fadeInAnimation.CreateClock();
                this.ApplyAnimationClock(UIElement.OpacityProperty, fadeInClock);
            }

            // When the window is first shown, the text box control is lost
            ConversationDialpadControl.TextBoxDialedNumber.Style = 
                (System.Windows.Style)this.FindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.TextBoxes.UCClient.ConversationDialPadWindow.DialpadControl.TextBoxDialledNumber");

            // When the window is first shown, the background is not connected properly...
            // the background image for the control was not being properly set
            ConversationDialpadControl.DialerControlBorder.Style =
                (System.Windows.Style)this.FindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Borders.DialpadControl.DTMFBorder");

            // Check if this window is showed by user pressing the numeric key. Add accordingly the value of the key pressed
            if (Key.NoName != keyPressed)
            {
                try
                {
                    ConversationDialpadControl.TextBoxDialedNumber.Text += ConvertKeyToString(keyPressed);
                }
                catch (ArgumentException exception)
                {
                    log.Debug("Not a Numeric key [" + keyPressed + "]", exception);
                }
            }

            // Dialpad should never be alwasy on top, but maybe we should give the user a prefence for this...
            Topmost = false;
            // Marks the window open only after the styles and any initial digit have been applied.
            IsThisWindowOpen = true;
        }

        /// <summary>
        /// Convert a key to its corresponding string value.
        /// </summary>
        /// <param name="keyToConvert">Key value to convert</param>
        /// <returns>String value of the key</returns>
        private static string ConvertKeyToString(Key keyToConvert)
        {
            // Top-row and numeric-keypad digits map to the same character; Oem7 is used for "#" as
            // the code reads, and it depends on the keyboard layout.
            switch (keyToConvert)
            {
                case Key.NumPad0:
                case Key.D0:
                    return "0";
                case Key.NumPad1:
                case Key.D1:
                    return "1";
                case Key.NumPad2:
                case Key.D2:
                    return "2";
                case Key.NumPad3:
                case Key.D3:
                    return "3";
                case Key.NumPad4:
                case Key.D4:
                    return "4";
                case Key.NumPad5:
                case Key.D5:
                    return "5";
                case Key.NumPad6:
                case Key.D6:
                    return "6";
                case Key.NumPad7:
                case Key.D7:
                    return "7";
                case Key.NumPad8:
                case Key.D8:
                    return "8";
                case Key.NumPad9:
                case Key.D9:
                    return "9";
                case Key.Multiply:
                    return "*";
                case Key.Oem7:
                    return "#";
                default:
                    // Callers rely on this exception for any other key, which OnLoaded catches and
                    // logs.
                    throw new ArgumentException("Invalid Character");
            }
        }
        #endregion

        /// <summary>
        /// Event that will toggle the visibility state of the dialpad
        /// </summary>
        /// <param name="fwkElement">Element that is responsible for popup</param>
        /// <param name="conversation">Conversation object associated with the dialpad</param>
        public virtual void ShowConversationDialpad(FrameworkElement fwkElement,
                                                    Conversation conversation)
        {
            this.DisplayConversationDialpad(fwkElement, conversation);
        }

        /// <summary>
        /// Event that will toggle the visibility state of the dialpad
        /// </summary>
        /// <param name="fwkElement">Element that is responsible for popup</param>
        /// <param name="conversation">Conversation object associated with the dialpad</param>
        public virtual void ToggleConversationDialpad(FrameworkElement fwkElement, 
                                                      Conversation conversation)
        {
            // Toggling relies on IsThisWindowOpen being kept in step with visibility by every hide
            // and show path.
            if (this.IsThisWindowOpen)
            {
                this.HideConversationDialpad();
            }
            else
            {
                this.DisplayConversationDialpad(fwkElement, conversation);
            }
        }

        /// <summary>
        /// Hide the window
        /// </summary>
        public void HideConversationDialpad()    
        {
            try
            {
                // Both descriptors must be detached from the same conversation they were attached
                // to, or its change events keep calling this window.
                if (null != lastConversation)
                {
                    this.conversationState.RemoveValueChanged(this.lastConversation,
                                                              this.OnConversationChanged);
                    conversationHeld.RemoveValueChanged(this.lastConversation,
                                                        this.OnConversationChanged);
                    this.lastConversation = null;
                }

                // Text is cleared before Hide, so a reopened pad starts empty even if Hide throws.
                ConversationDialpadControl.ClearText();
                Hide();

                ConversationDialpadControl.Conversation = null;
                IsThisWindowOpen = false;
            }
            catch (System.InvalidOperationException)
            {
                // Hide on a closed window throws; the exception is swallowed, so callers can call
                // this at any time.
                log.Debug("The window has been closed.");
            }
            catch (System.NullReferenceException)
            {
                log.Debug("The instance value is null.");
            }
        }

        /// <summary>
        /// Display the window
        /// </summary>
        /// <param name="fwkElement">element that acts as the target to display dialpadControl</param>
        /// <param name="conversation">Conversation object associated with this window</param>
        public void DisplayConversationDialpad(FrameworkElement fwkElement, Conversation conversation)
        {
            // Hiding first detaches the old conversation, so lastConversation is null here and the
            // check below always subscribes for any non-null conversation.
            HideConversationDialpad();

            if (null != conversation && 
                this.lastConversation != conversation)
            {
                lastConversation = conversation;
                this.conversationState.AddValueChanged(conversation, 
                                                       this.OnConversationChanged);
                conversationHeld.AddValueChanged(conversation, this.OnConversationChanged);
            }

            // Positioning happens before Width is set, so PlaceBeside uses the button size it is
            // given rather than the window's current width.
            UpdateWindowLocation(fwkElement);

            try
            {
                Window target = Window.GetWindow(fwkElement);

                // Width of the dialpad window should match the button width
                Width = fwkElement.ActualWidth;

                ConversationDialpadControl.Conversation = conversation;
                // Caps the dialed-number box at 130 device-independent pixels, so it does not grow
                // wider than the window matched to the button width.
                ConversationDialpadControl.TextBoxDialedNumber.MaxWidth = 130;
                ConversationDialpadControl.SetConversationText();
                // Topmost is set on, then off after Show, so the window comes up above its owner
                // once without staying above other windows.
                Topmost = true;

                if (null != target)
                {
                    // Instance is used rather than this, which assumes this window is the
                    // singleton; the owner must be set before Show.
                    Instance.Owner = target;
                }

                Show();
                Topmost = false;
                IsThisWindowOpen = true;    

            }
            catch (System.InvalidOperationException)
            {
                // Show fails with InvalidOperationException on a closed window; the flag is reset
                // so a later toggle tries to display again.
                IsThisWindowOpen = false;
            }
        }

        /// <summary>
        /// Event that will update dialpad window position when the element used as event source is repositioned.
        /// This is done to ensure that the window is near the element
        /// </summary>
        /// <param name="fwkElement">Element that is responsible for popup</param>
        internal static void UpdateWindowLocation(FrameworkElement fwkElement)
        {
            if (null != fwkElement)
            {
                // Translating the origin to the element itself gives (0,0), so screen is simply
                // the element's top-left corner in screen coordinates.
                Point sourceOffset = fwkElement.TranslatePoint(new Point(0, 0), fwkElement);
                Point screen = fwkElement.PointToScreen(sourceOffset);

                // Place this window beside the element it is associated with.
                // The width is set in the display method
                PresenterBase.PlaceBeside(Instance, screen.Y, screen.X, fwkElement.ActualWidth, fwkElement.ActualHeight);
            }
        }

        /// <summary>
        /// Event handler that shows up when conversation state changes.
        /// This is used to modify dialpad visiblity state when a call is put on hold
        /// </summary>
        /// <param name="sender">Conversation object that has just changed</param>
        /// <param name="eventArgs">EventArgs</param>
        private void OnConversationChanged(object sender, EventArgs eventArgs)
        {
            Conversation conversation = sender as Conversation;
            if (null != conversation)
            {
                // A conversation that becomes connected or goes on hold closes the pad; both
                // descriptors share this handler, so either property can trigger it.
                if ((conversation.State == ConversationState.Started) ||
                    (conversation.OnHold))
                {
                    if (this.IsThisWindowOpen)
                    {
                        this.HideConversationDialpad();
                    }
                }
            }
        }
    }
}
