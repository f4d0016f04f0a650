/*
 * Shows server health and notifications on two tabs of a single shared window, reached through
 * Instance. On load, keyboard focus is deferred until the dispatcher reaches ContextIdle, and
 * isError then picks the tab: 1 for notifications, 0 for server health. Once the notifications tab
 * has had focus, closing marks every ServicesClient error as read. Closing also clears the shared
 * instance, so the next Instance access builds a new window.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for ServerStatusWindow.xaml
    /// </summary>
    public partial class ServerStatusWindow : CustomWindow
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // Singleton instance
        private static ServerStatusWindow instance = null;
        /// <summary>
        /// Read only when a tab is chosen, so changing IsError after load has no effect until
        /// SetNotificationTabItemIntoFocus runs.
        /// </summary>
        private bool isError = false;
        /// <summary>
        /// Becomes true the first time the notifications tab gets focus and is never reset, since
        /// each window instance is used only until it closes.
        /// </summary>
        private bool isRead = false;

        public ServerStatusWindow()
            : this(false)
        {
        }

        public ServerStatusWindow(bool isError)
        {
            InitializeComponent();
            this.isError = isError;
        }

        public Boolean IsError
        {
            get
            {
                return isError;
            }
            set
            {
                this.isError = value;
            }
        }

        // Singleton instance accessor
        public static ServerStatusWindow Instance
        {
            get
            {
                // Creation happens under a lock on the type, so concurrent first accesses share
                // one window. The closed handler takes the same lock when it clears the field.
                lock(typeof(ServerStatusWindow))
                {
                   if (instance == null)
                   {
                       instance = new ServerStatusWindow();
                   }
                }
               
               return instance;
            }
        }

        private void OnCommunicationStatusWindowLoaded(object sender, RoutedEventArgs e)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Loading Communication Status Window");
            }

            // Need to set these properties for setting the focus on the TabItems.
            Topmost = false;
            Activate();

            // Need to dispatch focusing because the parent/child windows weren't quite ready for focus 
            // when OnWindowLoaded is called.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new DispatcherOperationCallback(delegate
            {
                Focus();
                Keyboard.Focus(this);

                //Focus on appropriate tab.
                SetFocusOnTab(isError);

                return null;
            }), null);

            if (log.IsInfoEnabled)
            {
                log.Info("Loaded Communication Status Window");
            }
        }

        private void SetFocusOnTab(Boolean notification)
        {
            if (notification)
            {
                // Index 1 is the notifications tab and index 0 the server health tab. Focusing
                // NotificationTabItem also sets isRead through its GotFocus handler.
                ServerStatusTabControl.SelectedIndex = 1;
                NotificationTabItem.Focus();
                System.Windows.Input.Keyboard.Focus(NotificationTabItem);
            }
            else
            {
                ServerStatusTabControl.SelectedIndex = 0;
                ServerHealthTabItem.Focus();
                System.Windows.Input.Keyboard.Focus(ServerHealthTabItem);
            } 
        }

        private void OnCommunicationStatusWindowClosed(object sender, EventArgs e)
        {
            // Errors count as read only if the user reached the notifications tab while this
            // window was open.
            if (isRead)
            {
                foreach (Error error in ServicesClient.Instance.Errors)
                {
                    error.Read = true;
                }
            }

            lock (typeof(ServerStatusWindow))
            {
                instance = null;
            }
            
        }

        private void OnNotificationTabItemGotFocus(object sender, RoutedEventArgs e)
        {
            isRead = true;
        }

        private void CloseButton_Click(Object sender, RoutedEventArgs e)
        {
            CommunicationStatusWindow.Close();
        }

        public void SetNotificationTabItemIntoFocus(Boolean notification)
        {
            SetFocusOnTab(notification);
        }
        
    }
}
