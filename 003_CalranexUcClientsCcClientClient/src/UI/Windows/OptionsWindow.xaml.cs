using System.Collections.Specialized;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using EventArgs = System.EventArgs;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Visibility = System.Windows.Visibility;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    public partial class OptionsWindow
    {
        //
        //  Static fields
        //

        /// <summary>
        /// instance
        /// </summary>
        private static OptionsWindow instance;

        //
        //  Properties
        //

        /// <summary>
        /// Instance. Use this to get an instance of this window.
        /// </summary>
        public static OptionsWindow Instance
        {
            // The lock on the type object serialises creation and the clearing done in
            // OnWindowClosed, so two threads cannot each build a window or hand out one that is
            // being torn down.
            get
            {
                lock (typeof(OptionsWindow))
                {
                    if (instance == null)
                    {
                        // Create the instance as a hidden window. If we don't do this, it seems to get created when
                        // the user has dragged the hidden parent window somewhere and then this window gets created
                        // in that location and becomes visible.
                        instance = new OptionsWindow();
                    }
                }
                // The reference is read outside the lock, so a caller can receive a window whose
                // Closed handler runs straight afterwards; after that, the next call builds a new
                // instance.
                return instance;
            }
        }

        /// <summary>
        /// Is the window currently shown?
        /// </summary>
        public static bool IsShown
        {
            get
            {
                // The window counts as shown only while it is loaded. A created but never shown
                // instance reports false, as does one after OnWindowClosed has cleared the field.
                return instance != null && instance.IsLoaded;
            }
        }

        //
        //  Constructors
        //

        /// <summary>
        /// Default constructor
        /// </summary>
        public OptionsWindow()
        {
            // The view model is set before InitializeComponent so that bindings in the XAML
            // resolve against it when the controls are built.
            DataContext = new OptionsWindowViewModel();           
            InitializeComponent();
        }



        #region Public functions

        /// <summary>
        /// AcceptConflict
        /// Accept any towards-voicemail number that has already been set as an FAC number
        /// </summary>
        /// <param name>None</param>
        public void AcceptConflict()
        {
            // Clearing the pending change drops the conflicting request before the forward
            // controls are redrawn from the setter's current state.
            CallForwardSetter.Instance.PendingChange = null;
            Refresh();
        }

        
        
        /// <summary>
        /// RefreshCallForwardOptions
        /// </summary>
        /// <param name>None</param>
        public void Refresh()
        {
            CallsOptionsControl.ForwardOptionsControl.ShowCallForward();
        }

        #endregion Public functions

        #region Event handlers

        /// <summary>
        /// OnWindowClosed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Teardown order: the search window and view model are closed first, then every
            // handler added in OnWindowLoaded is removed. The setter and ConversationManager are
            // long-lived singletons, so any handler left attached would keep this closed window
            // alive and keep redrawing it.
            CallForwardSetter.CloseContactSearchWindow();
            GetViewModel().CloseViewModel();
       
            lock (typeof(OptionsWindow))
            {
                CallsOptionsControl.ForwardOptionsControl.ContactSearchButtonClick -=
                    OnCallsOptionsControlContactSearchButtonClick;
                CallForwardSetter.Instance.ErrorEvent -= CallForwardSetterErrorEventHandler;
                CallForwardSetter.Instance.CheckConflictEvent -= CallForwardSetterCheckConflictEventHandler;
                CallForwardSetter.Instance.SearchContactOrNumberEvent -= CallForwardSetterSearchContactOrNumberEventHandler;
                CallForwardSetter.Instance.CallForwardStateChangeEvent -= CallForwardStateChangeEventHandler;
                ServicesClient.Instance.ConversationManager.CallForwardStateChangeEvent -= CallForwardStateChangeEventHandler;

                // Clearing the field lets Instance build a fresh window next time, because a
                // closed WPF window cannot be shown again.
                instance = null;
            }
        }

  

        private  void OnOkButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Save runs before Close, so OK stores exactly what Apply would and then ends the
            // window through OnWindowClosed.
            Save();
            Close();
        }

        private void OnCancelButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Cancel drops any pending call-forward change and reverts the video control. The
            // other controls are left unsaved because Save is never called.
            CallForwardSetter.Instance.PendingChange = null;
            VideoOptionsControl.Cancel();
            Close();
        }

        private void OnApplyButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
         
            Save();
        }

         private void Save()
         {
             // get the values
             CallsOptionsControl.Save();
             // Each control writes its own values first. The view model's SaveSettings runs last,
             // so it persists after every control has stored its changes.
             AudioOptionsControl.Save();
             AccountsOptionsControl.Save();
             VideoOptionsControl.Save();
             // The bandwidth level applied here becomes the one a later Cancel goes back to.
             VideoOptionsControl.SaveSlider();

             // Store setting in click2call option
             ClickToCallManager.Instance.SetCallWithVideoOption(VideoOptionsControl.EnableVideo);

             // DataContext could be replaced by something that is not an OptionsWindowViewModel,
             // in which case the cast gives null and the settings are not persisted.
             if (GetViewModel() != null)
             {
                 GetViewModel().SaveSettings();
             }
         }

        private OptionsWindowViewModel GetViewModel()
        {
            return DataContext as OptionsWindowViewModel;
        }


        /// <summary>
        /// OnWindowLoaded
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The template part may be absent from a restyled template, so focusability is changed
            // only if the part is found.
            var frame = (Control) Template.FindName("PART_CustomFrame", this);
            if (frame != null)
            {
                frame.Focusable = false;
            }

            // Handlers are attached on Loaded rather than in the constructor, so they pair with
            // the removal in OnWindowClosed for each window instance.
            CallsOptionsControl.ForwardOptionsControl.ContactSearchButtonClick +=
                OnCallsOptionsControlContactSearchButtonClick;
            CallForwardSetter.Instance.ErrorEvent += CallForwardSetterErrorEventHandler;
            CallForwardSetter.Instance.CheckConflictEvent += CallForwardSetterCheckConflictEventHandler;
            CallForwardSetter.Instance.SearchContactOrNumberEvent += CallForwardSetterSearchContactOrNumberEventHandler;
            CallForwardSetter.Instance.CallForwardStateChangeEvent += CallForwardStateChangeEventHandler;
            ServicesClient.Instance.ConversationManager.CallForwardStateChangeEvent += CallForwardStateChangeEventHandler;

            // The Accounts category is hidden when credentials are not editable. The panel's
            // visibility still follows IsSelected on this item.
            AccountsListBoxItem.Visibility = AccountsOptionsControl.NoCredentailEditble() ? Visibility.Collapsed : Visibility.Visible;

             // Topmost is cleared before activation. OnWindowActivated sets it again only while
             // this window has focus.
             Topmost = false;
             Activate();
             Focus();
        }
        //
        // Event handlers
        //

        #region Event handlers

        /// <summary>
        /// OnCallsOptionsControlContactSearchButtonClick
        /// When the user clicks Contact Search button in the calls options.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void OnCallsOptionsControlContactSearchButtonClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// CallForwardSetterErrorEventHandler
        /// When the call forward setter informs us of an error event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void CallForwardSetterErrorEventHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This goes through the static Instance rather than this, so a fresh window would be
            // created if the field had already been cleared.
            if (Instance != null)
            {
                Instance.Refresh();
            }
        }

        /// <summary>
        /// CallForwardSetterCheckConflictEventHandler
        /// When the call forward setter informs us of a check conflict event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void CallForwardSetterCheckConflictEventHandler(object sender, EventArgs e)
        {
            // A conflict is accepted automatically only while the window is loaded. Otherwise the
            // pending change is left as it is.
            if (IsShown)
            {
                Instance.AcceptConflict();
            }
        }
        
        /// <summary>
        /// CallForwardSetterSearchContactOrNumberEventHandler
        /// When the call forward setter informs us of a search contact or number event.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void CallForwardSetterSearchContactOrNumberEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// CallForwardStateChangeEventHandler Handle call forward state change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CallForwardStateChangeEventHandler(object sender, System.EventArgs e)
        {
            // This handler is attached to both the setter and ConversationManager, so a single
            // state change can redraw the forward options twice.
            CallsOptionsControl.ForwardOptionsControl.ShowCallForward(true);
        }
        #endregion Event handlers
        #endregion Event handlers

        void OnWindowActivated(object sender, EventArgs e)
        {
            Topmost = true;
        }

        void OnWindowDeactivated(object sender, EventArgs e)
        {
            Topmost = false;
        }
        /// <summary>
        /// OptionWindowListBox_SelectionChanged - this is to prevent deselection when listbox item is already selected.
        /// This is because if item is deselected due to any reason i.e. mouse click, user will be left without any option
        /// selected. Also setting focus again will show the focus border that is undesired.
        /// </summary>
        private void OptionWindowListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection left empty with a removed item is restored to that item, so a category
            // panel is always visible.
            if (OptionWindowListBox.SelectedItem == null && e != null && e.RemovedItems != null && e.RemovedItems.Count > 0 && e.RemovedItems[0] != null)
            {
                OptionWindowListBox.SelectedItem = e.RemovedItems[0];
            }
        }
    }
}
