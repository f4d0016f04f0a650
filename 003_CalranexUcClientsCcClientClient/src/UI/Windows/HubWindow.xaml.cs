using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.CcClient.Client.Util.Native;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// This is the main window for our MELLATRA client.  This window hosts all of our container objects.  This object
    /// should be initialized first to proceed with starting our application.
    /// </summary>
    public partial class HubWindow : CustomWindow
    {
        /// <summary>
        /// Tracks whether this window has keyboard focus; kept in sync by the focus handlers
        /// registered in the constructor.
        /// </summary>
        private static readonly DependencyProperty HasKeyboardFocusProperty = DependencyProperty.Register("HasKeyboardFocus", typeof(bool), typeof(HubWindow));

        private bool isHiddenToSystray;

        private HwndSource hwndSource;

        private bool isLoginScreenDisplayed = true;

        /// <summary>
        /// Initializes a new instance of the HubWindow class.
        /// </summary>
        public HubWindow()
        {
            // Starts at the login screen size because the window always opens on the login screen.
            this.MinHeight = ServiceLocator.Instance.Localization.GetInt32("Calranex.Uc.Clients.CcClient.Config.LoginScreenMinHeight");
            this.Height = ServiceLocator.Instance.Localization.GetInt32("Calranex.Uc.Clients.CcClient.Config.LoginScreenHeight");

            // Settings are saved when the application exits; the handler unsubscribes itself so it
            // runs only once.
            ServiceLocator.Instance.SessionService.ExitApplicationStarted += new System.Action(this.ExitApplicationStarted);

            // The view model is created before InitializeComponent so the Title and CurrentScreen
            // bindings find it at load time.
            InitializeViewModel();
            InitializeComponent();

            this.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(this.HostWindowGotKeyboardFocus);
            this.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.HostWindowLostKeyboardFocus);
        }

        private void ExitApplicationStarted()
        {
            this.SaveSettings();
            ServiceLocator.Instance.SessionService.ExitApplicationStarted -= new System.Action(this.ExitApplicationStarted);
        }

        /// <summary>
        /// Create a view model for this window, intializing it with values we already have.
        /// </summary>
        public void InitializeViewModel()
        {
            // Any earlier view model is closed first so its event subscriptions do not outlive it.
            if (this.DataContext is HubWindowViewModel)
            {
                ((HubWindowViewModel)this.DataContext).CloseViewModel();
            }

            this.DataContext = new HubWindowViewModel();

            ((HubWindowViewModel)this.DataContext).Initialize();
        }

        /// <summary>
        /// Call after CurrentScreen changes. Leaving the contacts screen saves its size and
        /// position before shrinking to the login size; entering it restores the saved contacts
        /// layout.
        /// </summary>
        public void ChangeStyle()
        {
            HubWindowViewModel viewModel = this.DataContext as HubWindowViewModel;
            Assertion.Assert(viewModel != null, "This object must be of type HubModelViewModel");

            if (viewModel.CurrentScreen.GetType() == typeof(LoginScreenViewModel))
            {
                // Settings are saved only on the switch from contacts to login, so the login
                // screen's size never overwrites the stored contacts size.
                if (!isLoginScreenDisplayed)
                {
                    this.SaveSettings();
                    isLoginScreenDisplayed = true;
                }

                ResetHubWindowToDefaultSize();
            }
            else if (viewModel.CurrentScreen.GetType() == typeof(ContactsScreenViewModel))
            {
                System.Windows.Style contactWindowStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Windows.UCClient.HubWindow");
                // Only the MinHeight setter of the contacts style is applied directly; other
                // setters are ignored here.
                foreach (Setter setter in contactWindowStyle.Setters)
                {
                    if (setter.Property.Name.Equals("MinHeight"))
                    {
                        this.MinHeight = (double)setter.Value;
                    }
                }

                isLoginScreenDisplayed = false;

                //Prevent the contacts screen from being placed at location where the login screen was previously placed. That location might
                //be in the middle of the screen
                this.DefaultSetting.overridePosition = false;
                UserControlSettingsManager.Instance.ApplyControlSettings(this.DefaultSetting, this);
            }
        }

        /// <summary>
        /// Hide the window, but keep it running.  We need to do a little bit of magic here to 
        /// restore the window properly.
        /// </summary>
        public void HideToSystemTray()
        {
            // The flag lets OnWindowActivated force a repaint when the hidden window comes back.
            isHiddenToSystray = true;
            Hide();
        }

        /// <summary>
        /// Show the window and restore it from the system tray.
        /// </summary>
        public void RestoreFromSystemTray()
        {
            BringToFront();
            isHiddenToSystray = false;
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The handle is captured here because OnWindowActivated needs it to invalidate the
            // window.
            hwndSource = (HwndSource)PresentationSource.FromVisual(this);
        }

        private void OnWindowActivated(object sender, EventArgs e)
        {
            if (isHiddenToSystray)
            {
                // Doing this triggers a paint event which ends up causing
                // the window to be painted as expected. 
                NativeMethods.InvalidateRect(hwndSource.Handle, IntPtr.Zero, 0);
            }
        }

        /// <summary>
        /// This function allows us to load our previous persistent settings as we initialize our objects.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">An empty Event args.</param>
        private void OnWindowInitialised(object sender, EventArgs e)
        {
            // The settings key is this class's full type name, the same key SaveSettings writes
            // under.
            DefaultSetting = UserControlSettingsManager.GetControlSettings(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
            UserControlSettingsManager.Instance.ApplyControlSettings(DefaultSetting, this);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Runs after the settings are applied in OnWindowInitialised, so the window still
            // opens at the login size in the centre.
            this.ResetHubWindowToDefaultSize();
        }

        /// <summary>
        /// Saves the current bounds under this class's name. While the login screen is shown, the
        /// stored width and height are kept so the login size does not replace the contacts size.
        /// </summary>
        public override void SaveSettings()
        {
            string storageKey = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
            this.DefaultSetting = new ControlSetting(storageKey, this, true, true, true);

            if (isLoginScreenDisplayed)
            {
                // Reads the previously stored contacts setting to carry its width and height into
                // the new one.
                ControlSetting contactDisplaySetting = UserControlSettingsManager.GetControlSettings(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                this.DefaultSetting.ActualWidth = contactDisplaySetting.ActualWidth;
                this.DefaultSetting.ActualHeight = contactDisplaySetting.ActualHeight;
            }
            base.SaveSettings();
        }

        /// <summary>
        /// Used both at startup and when returning to the login screen.
        /// </summary>
        private void ResetHubWindowToDefaultSize()
        {
            this.MinHeight = ServiceLocator.Instance.Localization.GetInt32("Calranex.Uc.Clients.CcClient.Config.LoginScreenMinHeight");
            this.Height = ServiceLocator.Instance.Localization.GetInt32("Calranex.Uc.Clients.CcClient.Config.LoginScreenHeight");
            this.Width = ServiceLocator.Instance.Localization.GetInt32("Calranex.Uc.Clients.CcClient.Config.LoginScreenWidth");

            //Places the hub window at the center of the screen. When closing and reopening it should always go to the center of the screen.
            PresenterBase.PlaceOnScreen(this);
        }

        /// <summary>
        ///  HasKeyboardFocus dependency property
        /// </summary>
        public bool HasKeyboardFocus
        {
            get { return (bool)GetValue(HasKeyboardFocusProperty); }

            set { SetValue(HasKeyboardFocusProperty, value); }
        }

        /// <summary>
        /// Event is triggered whenever the window loses keyboard focus.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">Contains keyboard focus change event information.</param>
        private void HostWindowLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            HasKeyboardFocus = false;
        }

        /// <summary>
        /// Event is triggered whenever the window gains keyboard focus.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">Contains keyboard focus change event information.</param>
        private void HostWindowGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            HasKeyboardFocus = true;
        }
    }
}
