using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using System.Management;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for DialpadWindow.xaml
    /// </summary>
    public partial class DialpadWindow : CustomWindow
    {
        #region Data members

        /// <summary>
        /// Stores the one and only instance of the window.
        /// </summary>
        private static DialpadWindow instance = null;

        /// <summary>
        /// Register a dependency property with the specified property name, property type, owner type, and property metadata.
        /// </summary>
        public static readonly DependencyProperty IsThisWindowOpenProperty = DependencyProperty.Register(
            "IsThisWindowOpen",
            typeof(Boolean),
            typeof(DialpadWindow),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Gets the singleton instance of the DialpadWindow.
        /// </summary>
        public static DialpadWindow Instance
        {
            // A new window is created when the old one is unloaded, so a closed window, or one
            // built but never shown, is replaced on the next access.
            get
            {
                lock (typeof(DialpadWindow))
                {
                    if (null == instance || false == instance.IsLoaded)
                    {
                        instance = new DialpadWindow();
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
        public DialpadWindow()
        {
            IsThisWindowOpen = false;

            InitializeComponent();
        }

        #endregion 

        /// <summary>
        /// Method to also close the dialpad window.
        /// </summary>
        public static void CloseWindow()
        {
            // Close is skipped when the flag is false, so a window created but not yet loaded is
            // left alone.
            if (null != instance)
            {
                if (instance.IsThisWindowOpen)
                {
                    instance.Close();
                }
            }
        }

        #region Event handlers for specific controls on xaml

        /// <summary>
        /// Callback function to close the window if the user pressed the call button of the dialpad.
        /// </summary>
        /// <param name="sender">Sender that is responsible for the event</param>
        /// <param name="eventArgs">Data Associated with the RoutedEvent</param>
        protected void ButtonClick(object sender, RoutedEventArgs eventArgs)
        {
            DialerButton button = eventArgs.OriginalSource as DialerButton;
            // Only the Call button closes the pad; digit buttons bubble here too and are ignored.
            if (button != null && button.ButtonNumber.Equals("Call"))
            {
                Close();
            }
        }

        /// <summary>
        /// Override callback function for when key is pressed.
        /// </summary>
        /// <param name="sender">Sender of event that was triggered by user pressing a key</param>
        /// <param name="e">KeyEventArgs</param>
        private void DialpadControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)   //if ESCAPE Key is Pressed, close dial pad
            {
                Close();
                return;
            }

            // The second condition is contained in the first, so any Return closes the pad whether
            // or not a number was dialed.
            if ((e.Key == Key.Return) ||  //if ENTER/RETURN Key will close the dial pad 
                (e.Key == Key.Return && !string.IsNullOrEmpty(DialpadControl.DialedNumber)))//and  make a call
            {
                Close();//close the dial pad and make a call
            }
        }

        /// <summary>
        /// Event handler for the Dialpad window loaded.
        /// </summary>
        /// <param name="sender">Identifies the sender of the event</param>
        /// <param name="e">Routed Event Args</param>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Activate the dialpad when it opens up
            Activate();

            // Dialpad should never be alwasy on top, but maybe we should give the user a prefence for this...
            Topmost = false;
            e.Handled = false;
            // The flag is set only once loaded; OnWindowClosed uses it to decide whether to clear
            // the singleton.
            IsThisWindowOpen = true;
        }

        /// <summary>
        /// Event handler when the window close.
        /// </summary>
        /// <param name="sender">Identifies the sender of the event</param>
        /// <param name="e">Routed Event Args</param>
        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Clearing the singleton only when the flag is set means a window closed before
            // loading leaves the field set, but the getter's IsLoaded check replaces it anyway.
            if (this.IsThisWindowOpen)
            {
                lock (typeof(DialpadWindow))
                {
                    this.IsThisWindowOpen = false;
                    instance = null;
                }
            }
        }

        #endregion
    }
}
