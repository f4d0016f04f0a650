using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Calranex.Uc.Clients.CcClient.Client.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Notifications;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using log4net;
using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
	/// <summary>
	/// The WindowManager is responsible for displaying windows and changing the 
	/// current window in the application. 
	/// 
	/// The WindowManager currently contains references to all the windows in the 
	/// application as member variables.
	/// </summary>
	public class WindowManager : IWindowManager
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static List<ErrorCode> errorCodesToShowAsPopup = new List<ErrorCode> 
														{
															ErrorCode.MsgSentToBlockedContact,
																			
															ErrorCode.MediaCTSNotFound,
															ErrorCode.MediaCTSConnectionTerminated,
	                                 						ErrorCode.MediaCTSDisconnectionError,
	                                 						ErrorCode.MediaCTSConnectionRejected,
	                                 						ErrorCode.MediaCTSInvalidSession,
                                              				ErrorCode.MediaCTSConversationTerminated,
                                              				ErrorCode.MediaCTSParticipantJoinFailed,
                                              				ErrorCode.MediaCTSParticipantLeaveFailed,
                                              				ErrorCode.MediaCTSEscalateToMeetingFailed,
                                              				ErrorCode.MediaCTSDemoteToConversationFailed,
                                              				ErrorCode.MediaCTSParticipantMuteFailed,
                                              				ErrorCode.MediaCTSParticipantUnMuteFailed,

															ErrorCode.NotNegatedChatRoomName,
                                                            ErrorCode.MediaCTSARException,
                                                        };

        private struct StringGroupChatConfigurationWindowPair
        {
            public string conversationID;
            public GroupChatConfigurationWindow window;
        }
		
        #region Member Variables

        private const string URI_KEY = "Uri";
        private const string ROOMNAME_KEY = "RoomName";
        private const string ROOM_IDENTIFIER_NUMBER_KEY = "RoomIdentifierNumber";

        private Application wpfApplication;        // WPF application object
        private SystemTrayIcon systemTrayIcon;     // System tray icon object

		/// <summary>
		/// The password window map is static, so it is shared by every WindowManager instance.
		/// Entries are removed only when a window closes.
		/// </summary>
		private static Dictionary<string, ChatRoomPasswordWindow> passwordWindows = new Dictionary<string, ChatRoomPasswordWindow>();
        // Track Telephony Session Windows
        private bool telephonySessionWindowActive; // A flag that indicates whether the Telephony Session Window (MultipleConversationWindow) is active. The flag is only set to false when the window closes.
        private MultipleConversationWindow telephonySessionWindow; // Telephony Session Window refactored into MultipleConversationWindow

        #region Windows

		// Working windows
        private AddContactWindow addContactWindow;
        private ContactCardWindow contactCardWindow;
        private RenameGroupWindow renameGroupWindow;
		private CreateGroupWindow createGroupWindow;

        // Modal windows
        private CustomMessagesWindow customMessagesWindow;

        private DirectorySearchWindow directorySearchWindow;
        private DeviceSelectionWindow deviceSelectionWindow;
        private SelectParticipantsWindow addParticipantsWindow;
		private SelectContactWindow addSingleParticipantWindow;
		private ConversationListWindow conversationListWindow;
        private ServerStatusWindow serverStatusWindow;
        private CallStatisticsWindow callStatisticsWindow;
        private EditContactDetailsWindow editContactDetailsWindow;
        private AddContactWindow editFederatedContactDetailsWindow;
		private SelectContactWindow transferCallWindow;
		private SelectContactWindow forwardCallWindow;
        private NonConformingInformationWindow nonConformingInformationWindow;
        private DialWithEditWindow dialWithEditWindow;
        private AboutWindow aboutWindow;
        private OptionsWindow optionsWindow;
        private PrivacyOptionsExceptionsWindow privacyOptionsExceptionWindow;
        private List<StringGroupChatConfigurationWindowPair> groupChatConfigurationWindows = new List<StringGroupChatConfigurationWindowPair>();

        #endregion

        // create a list of errortypes to pop-up dialogs for in the mainwindow
        private List<ErrorType> errorTypesToShowAsPopup = new List<ErrorType>() 
													{
														ErrorType.UnexpectedException,
														ErrorType.UserDefined,
														ErrorType.VoiceMessagingConnectFailed,
														ErrorType.VoiceMessagingOperationFailed,
														ErrorType.VoiceMessagingMailboxFull,
														ErrorType.MessageSendFailRemoteUserNotAvailable,
														ErrorType.ServerCommandError,
														ErrorType.ServerContactsModified,
												        ErrorType.ServerChatSessionNotFound,
												        ErrorType.ServerInvalidSession,
												        ErrorType.ServerInvalidWindow,
												        ErrorType.ServerChatNotSupported,
												        ErrorType.ServerContactListNotFound,
												        ErrorType.ServerDuplicateUser,
												        ErrorType.ServerLastNameMissing,
												        ErrorType.ServerOperationFailed,
												        ErrorType.ServerDuplicateList,
												        ErrorType.ServerFirstNameMissing,
                                                        ErrorType.ServerInvalidSearch,
														ErrorType.EditContactFailed,
                                                        ErrorType.UnhandledSipFailure,
                                                        ErrorType.DuplicateSubscription,
                                                        ErrorType.ChatRoomClientSpecifiedPassword,
                                                        ErrorType.gcSendMessageFailureRoomNameChanged,
                                                        ErrorType.TransferNotPossible,
                                                        ErrorType.MoveContactFailed
													};

        private static List<ErrorType> errorTypesToMarkAsRead = new List<ErrorType>()
                                                             {
                                                                ErrorType.ServerNonExistentContacts,
                                                                ErrorType.LocalChatSessionNonFatalError,
                                                                ErrorType.NoResultsFromServer,
                                                                ErrorType.NoDeleteSelf,
                                                                ErrorType.StoreChatLogFailure,
                                                                ErrorType.CTIFailure
                                                             };
        private static List<ErrorCode> errorCodesToMarkAsRead = new List<ErrorCode>()
                                                             {
                                                                ErrorCode.ConferenceFailed,
                                                                ErrorCode.HoldBusy,
                                                                ErrorCode.ResumeBusy,
                                                                ErrorCode.ChatRoomNameOverridden
                                                             };

		private System.ComponentModel.DependencyPropertyDescriptor voiceCallStatePropertyDescriptor;
        private System.ComponentModel.DependencyPropertyDescriptor conversationStateProperty =  System.ComponentModel.DependencyPropertyDescriptor.FromProperty(Conversation.StateProperty, typeof(Conversation));
        private List<PropertyChangeNotifier> pendingConversationNotifiers = new List<PropertyChangeNotifier>();

		private Conversation dvoTargetNumberConversation = null;

        // Manages shifting of parent - child window positions to display stacked appropriately
        private Client.Util.WindowCascadePositionHelper stackedWindowPositionHelper;

        #endregion

        #region Initialization and Main Window

        /// <summary>
        /// Creates a new instance of the window manager.
        /// </summary>
        /// <param name="wpfApplication"></param>
        public WindowManager(Application wpfApplication)
        {
            this.wpfApplication = wpfApplication;
            PresenterBase.ContactCardHelper = ContactCardHelper.Instance;

            // The cascade helper is shared with PresenterBase, so default message windows and
            // pop-ups shown here draw from the same stack of positions.
            stackedWindowPositionHelper = new Util.WindowCascadePositionHelper(450, 300);
            PresenterBase.DefaultMessageWindowPositionHelper = stackedWindowPositionHelper;
        }

        /// <summary>
        /// Tells the window manager to listen to ConversationManager regarding conversations that are
        /// coming in.
        /// </summary>
        public void ListenForConversations()
        {
            ServicesClient.Instance.ConversationManager
                .ObserveLocalConversations(ConversationCollectionChanged, true);

            //contact delegates
            ServicesClient.Instance.ContactManager.OnSubscriptionRequested =
                new ContactManager.SubscriptionRequestedDelegate(this.OnPresenceSubscriptionRequested);
        }

        /// <summary>
        /// Tells the window manager to listen for errors from the client services.
        /// </summary>
        public void ListenForServiceClientErrors()
        {
            ((INotifyCollectionChanged)ServicesClient.Instance.Errors).CollectionChanged += OnErrorsChanged;
        }

        /// <summary>
        /// Tells the window manager to listen for new meetings that are created.
        /// </summary>
        public void ListenForNewMeetingsToStart()
        {
            ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.UrlsToStartOrJoinMeetings).CollectionChanged +=
                new NotifyCollectionChangedEventHandler(OnMeetingsChanged);
        }

        /// <summary>
        /// Starts up and initializes the hub window for the first time.
        /// </summary>
        public void InitializeHubWindow()
        {
            Assertion.Assert(wpfApplication != null, "WPF application object must be initialized");
            // MainWindow is set by the HubWindow setter, so a second call would replace the hub.
            Assertion.Assert(wpfApplication.MainWindow == null, "Hub window cannot be initialized twice");

            // create and JIT the hub window on the main thread
            HubWindow = new HubWindow();
            HubWindow.Closing += HubWindowClosing;
            HubWindow.Show();
        }

        public void ReinitializeHubWindow()
        {
            // This assumes MainWindow is a HubWindow from InitializeHubWindow; the cast throws
            // otherwise.
            HubWindow hubWindow = (HubWindow)wpfApplication.MainWindow;
            hubWindow.InitializeViewModel();
        }

        /// <summary>
        /// Triggers the creation and initialization of the login process inside the HubWindow
        /// </summary>
        /// <param name="shouldAutoLoginIfCredentialsAreSaved">If the user's credentials are saved in the cached settings,
        /// we can sign in using those credentials if this parameter is true</param>
        public void NotifyHubWindowToBeginLoginProcess(bool shouldAutoLoginIfCredentialsAreSaved)
        {
            HubWindow.BringToFront();
            ((HubWindowViewModel)wpfApplication.MainWindow.DataContext).BeginLoginProcess(shouldAutoLoginIfCredentialsAreSaved);
        }

        /// <summary>
        /// Saves any open windows' settings to the settings file
        /// </summary>
        public void SaveOpenWindowSettings()
        {
            foreach (CustomWindow win in wpfApplication.Windows)
            {
                win.SetWindowSettingsAndSave();
            }
        }

        /// <summary>
        /// Closes all currently open windows except the main window (HubWindow) and the Conversation window (MultipleConversationWindow)
        /// </summary>
        public void CloseAllWindowsExceptConversationWindowsAndHub()
        {
            foreach (Window win in this.wpfApplication.Windows)
            {
                // Telephony and IM conversation windows survive; every other window, including
                // modal ones, is closed.
                if (!(win is HubWindow) && !(win is MultipleConversationWindow) && !(win is ConversationWindow))
                {
                    win.Close();
                }
            }
        }

        #endregion

        #region Main Window

        /// <summary>
        /// Cancels the window close event from the HubWindow and will minimize the window to the
        /// system tray if we are logged in. Otherwise shuts down the application by triggering
        /// the session service's ExitApplication() method.
        /// </summary>
        private void HubWindowClosing(object sender, CancelEventArgs e)
        {
            // Closing the hub is always cancelled. While a user is signed in or signing in, the
            // hub hides to the tray instead of closing. Otherwise the app exits through the
            // session service, unless it is already exiting or Windows is shutting down, so
            // ExitApplication is never re-entered from its own shutdown.
            e.Cancel = true;
            if (ServiceLocator.Instance.SessionService.IsUserLoggedInOrLoginInProgress())
            {
                HubWindow.HideToSystemTray();
            }
            else if (!ServiceLocator.Instance.SessionService.IsExiting() &&
                !ServiceLocator.Instance.SessionService.IsWindowsShuttingDown())
            {
                ServiceLocator.Instance.SessionService.ExitApplication();
            }
        }

        /// <summary>
        /// Sets or gets the hub window (the window that is wpfApplication.MainWindow)
        /// </summary>
        private HubWindow HubWindow
        {
            get
            {
                return (HubWindow)wpfApplication.MainWindow;
            }
            set
            {
                wpfApplication.MainWindow = value;
            }
        }

        public Window GetMainWindow()
        {
            return wpfApplication.MainWindow;
        }

        #endregion

        #region System Tray Icon

        public void InitializeSystemTrayIcon()
        {
            Assertion.Assert(wpfApplication != null, "WPF application object must be initialized");
            Assertion.Assert(systemTrayIcon == null, "System tray cannot be initialized twice");

            systemTrayIcon = new SystemTrayIcon(HubWindow);
            systemTrayIcon.Initialize();

            wpfApplication.Properties["SystemTray"] = systemTrayIcon;
        }

        public void StopSystemTrayFromListeningForPresenceStateChanges()
        {
            Assertion.Assert(systemTrayIcon != null, "StopSystemTrayFromListeningForPresenceStateChanges was called " +
                "when the system tray was not initialized");

            systemTrayIcon.StopListeningForPresenceStateChanges();
        }

        public void DisposeSystemTrayIcon()
        {
            if (systemTrayIcon != null)
            {
                systemTrayIcon.Unload();
                systemTrayIcon = null;
            }
        }

        #endregion

        #region Working Windows

        #region Rename Group Window

        /// <summary>
        /// Shows the RenameGroup modal window
        /// </summary>
        public void ShowRenameGroupWindow(ContactGroup selectedGroup)
        {
            if (renameGroupWindow == null)
            {
                renameGroupWindow = new RenameGroupWindow(selectedGroup);
                this.renameGroupWindow.Closed += RenameGroupWindowClosed;
            }
            ShowModalWindowCentredOnHub(renameGroupWindow);
        }
        private void RenameGroupWindowClosed(object sender, EventArgs e)
        {
            renameGroupWindow.Closed -= RenameGroupWindowClosed;
            renameGroupWindow = null;
        }


        /// <summary>
        /// Closes the Rename Group window
        /// </summary>
        public void CloseRenameGroupWindow()
        {
            this.renameGroupWindow.Close();
        }
        #endregion

        #region Create Group Window

        /// <summary>
        /// Shows the Create Group modal window and populates any information necessary.
        /// </summary>
        public void ShowCreateGroupWindow()
        {
            if (createGroupWindow == null)
            {
                createGroupWindow = new CreateGroupWindow();
                this.createGroupWindow.Closed += ShowCreateGroupWindowClosed;
            }
            ShowModalWindowCentredOnHub(createGroupWindow);           
        }
        private void ShowCreateGroupWindowClosed(object sender, EventArgs e)
        {
            createGroupWindow.Closed -= ShowCreateGroupWindowClosed;
            createGroupWindow = null;
        }

        /// <summary>
        /// Closes the Create Group window.
        /// </summary>
        public void CloseCreateGroupWindow()
        {
            this.createGroupWindow.Close();
        }

        #endregion 

        #region Contact Card Window

        /// <summary>
        /// Shows the Contact Card modeless window and populates it with contact information.
        /// </summary>
        public void ShowContactCardWindow(Contact contactCardInformation, bool showFullDetails, Window owner)
        {
            if (contactCardWindow == null)
            {
                contactCardWindow = ContactCardWindow.Instance;
                contactCardWindow.Closed += ContactCardWindowClosed;
                // These handlers are added once when the window is obtained and removed on close.
                contactCardWindow.ConversationRequested +=ContactCardHelper.Instance.ConversationRequested;
                contactCardWindow.EditContactRequested += ContactCardHelper.Instance.EditContactRequested;
            }
			contactCardWindow.SetContactInformation(contactCardInformation, showFullDetails, owner, true);

            // Tag carries the owner to the SourceInitialized handler. A null owner places the card
            // beside the hub instead.
            contactCardWindow.Tag = owner;
            contactCardWindow.SourceInitialized += ContactCardWindowSourceInitialized;
            contactCardWindow.Show();
            contactCardWindow.Activate();
        }

        private void ContactCardWindowSourceInitialized(object sender, EventArgs e)
        {
            var contactCard = sender as ContactCardWindow;
            var parent = contactCard.Tag as Window;

            if (parent == null)
            {
                PresenterBase.PlaceBesideWithCentre45PercentDown(contactCard, HubWindow);
            }
            else
            {
                PresenterBase.PlaceBesideWithCentre45PercentDown(contactCard, parent);
            }

            contactCard.Tag = null;
            contactCard.SourceInitialized -= ContactCardWindowSourceInitialized;
        }

        /// <summary>
        /// Event for the closing of the ContactCard Window, it remove the event before destroying it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContactCardWindowClosed(object sender, EventArgs e)
        {
            contactCardWindow.ConversationRequested -= ContactCardHelper.Instance.ConversationRequested;
            contactCardWindow.EditContactRequested -= ContactCardHelper.Instance.EditContactRequested;
            contactCardWindow.Closed -= ContactCardWindowClosed;
            contactCardWindow = null;
        }


        /// <summary>
        /// Closes the Contact Card window if it is open.
        /// </summary>
        public void CloseContactCardWindow()
        {
            if (contactCardWindow != null)
            {
                this.contactCardWindow.Close();
            }
        }
        #endregion

        #region AboutWindow

        /// <summary>
        /// Displays the about window adjacent to the Hub
        /// </summary>
        public void ShowAboutWindow()
        {

            if (aboutWindow == null)
            {
                aboutWindow = new AboutWindow();
                this.aboutWindow.Closed += AboutWindowClosed;
            }

            ShowWindowAdjacentToHub(aboutWindow);
        }

		/// <summary>
		/// Called when the about window is closing, the event is removed and the cached window is deleted.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AboutWindowClosed(object sender, EventArgs e)
		{
            aboutWindow.Closed -= AboutWindowClosed;
			aboutWindow = null;
		}

        /// <summary>
        /// Closes the About window if it is open.
        /// </summary>
        public void CloseAboutWindow()
        {
            if (aboutWindow != null)
            {
                this.aboutWindow.Close();
            }
        }

        #endregion

        /// <summary>
        /// Shows the default browser
        /// </summary>
        private static void ShowBrowserWindow(string url)
        {
            BrowserAndEmailLauncher.LaunchBrowserOrEmail(url);
        }

        #region Add Contact Window

        /// <summary>
        /// Shows the Add Contact window.
        /// </summary>
        public void ShowAddContactWindow()
        {
            if (addContactWindow == null)
            {
                addContactWindow = new AddContactWindow();
                this.addContactWindow.Closed += AddContactWindowClosed;
            }

            ShowWindowAdjacentToHub(addContactWindow);
        }

        /// <summary>
        /// Repositions the Add Contact window.
        /// </summary>
        public void RepositionAddContactWindow()
        {
            Assertion.Assert(addContactWindow != null, "Reposition should not be called when add contact window is not initialized");
            PresenterBase.PlaceBesideWithCentre45PercentDown(addContactWindow, HubWindow);
        }

        /// <summary>
        /// Places the Add Contact window on screen.
        /// </summary>
        public void PlaceAddContactWindowOnScreen()
        {
            Assertion.Assert(addContactWindow != null, "Reposition should not be called when add contact window is not initialized");
            PresenterBase.PlaceOnScreen(addContactWindow);
        }

        /// <summary>
        /// Called when the add contact window is closing.
        /// </summary>
        private void AddContactWindowClosed(object sender, EventArgs e)
        {
            this.addContactWindow.Closed -= AddContactWindowClosed;
            this.addContactWindow = null;
        }

        /// <summary>
        /// Closes the Add Contact window.
        /// </summary>
        public void CloseAddContactWindow()
        {
            Assertion.Assert(addContactWindow != null, "Close should not be called when add contact window is not initialized");
            addContactWindow.Close();
        }
        #endregion

        #region Edit Contact Components Window

        /// <summary>
        /// Shows the Edit Contact Details window
        /// </summary>
        /// <param name="contact"></param>
        public void ShowEditContactDetailsWindow(Contact contact)
        {
            if (contact.Type == ContactType.Directory || contact.Type == ContactType.Personal)
            {
                if (editContactDetailsWindow == null)
                {
                    editContactDetailsWindow = new EditContactDetailsWindow(contact);
                    editContactDetailsWindow.Closed += EditContactDetailsWindowClosed;
                }

                ShowModalWindowAdjacentToHub(editContactDetailsWindow);
            }
            else if (contact.Type == ContactType.Federated)
            {
                if (editFederatedContactDetailsWindow == null)
                {
                    editFederatedContactDetailsWindow = new AddContactWindow(contact);
                    editFederatedContactDetailsWindow.Closed += EditFederatedContactDetailsWindowClosed;
                }

                ShowModalWindowAdjacentToHub(editFederatedContactDetailsWindow);
            }

        }

        /// <summary>
        /// event handler called when edit contact details is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditContactDetailsWindowClosed(object sender, EventArgs e)
        {
            this.editContactDetailsWindow.Closed -= EditContactDetailsWindowClosed;
            this.editContactDetailsWindow = null;
        }

        /// <summary>
        /// Closes the Edit Contact Details window.
        /// </summary>
        public void CloseEditContactDetailsWindow()
        {
            Assertion.Assert(editContactDetailsWindow != null,"Close should not be called when edit contact details window is not initialized");
            editContactDetailsWindow.Close();
        }

        /// <summary>
        /// event handler called when edit contact details is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditFederatedContactDetailsWindowClosed(object sender, EventArgs e)
        {
            this.editFederatedContactDetailsWindow.Closed -= EditFederatedContactDetailsWindowClosed;
            this.editFederatedContactDetailsWindow = null;
        }

        /// <summary>
        /// Closes the Edit Federsted Contact Details window.
        /// </summary>
        public void CloseEditFederatedContactDetailsWindow()
        {
            Assertion.Assert(editFederatedContactDetailsWindow != null,
                         "Close should not be called when edit federated contact window is not initialized");

            editFederatedContactDetailsWindow.Close();

        }

        #endregion

        #region Out of Office


        /// <summary>
        /// Shows the Out of office window.
        /// </summary>
        public void ShowOutOfOfficeSetWindow()
        {
            var window = new InputTextWindow(
                                     ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.OutOfOffice.Title"), // title                                     
                                     null, //promptTitle 
                                            ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.OutOfOffice.DefaultText"), //out of office textbox
                                            ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.OutOfOffice.Warning"));
            ShowModalWindowCentredOnHub(window);

            // DialogResult is null when the dialog closes without a choice. Only an explicit true
            // sets the message and logs out. The ignore flag stops the exit check from prompting
            // again during this logout.
            if (window.DialogResult != null && window.DialogResult.Value)
            {
                ServiceLocator.Instance.SettingsService.IsIgnoreUserCheckForOutOfOfficeOnLogOut = true;
                ServicesClient.Instance.ContactManager.OutOfOffice = window.InputText.Text;
                ServiceLocator.Instance.SessionService.Logout();                
            }
        }

        /// <summary>
        /// Shows the out of office user verification on exit window.
        /// </summary>
        public void ShowOutOfOfficeUserVerificationOnExitWindow()
        {
            // The user is prompted only when an out-of-office message is set and this logout was
            // not started from the set-message dialog. The ignore flag is then always reset for
            // the next logout.
            if (!String.IsNullOrEmpty(ServicesClient.Instance.ContactManager.OutOfOffice) && !ServiceLocator.Instance.SettingsService.IsIgnoreUserCheckForOutOfOfficeOnLogOut)
            {
                var window = new InputTextWindow(
                                         ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.OutOfOffice.Title"), // title                                     
                                         ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.OutOfOffice.SetStatusBack"), //promptTitle 
                                         ServicesClient.Instance.ContactManager.OutOfOffice, //out of office textbox
                                         null  //this time, we don't show the warning message - only for first time - user may choose to select exit anyway, and got no chance to see this warning message.
                    );
                ShowModalWindowCentredOnHub(window);
                if (window.DialogResult != null && window.DialogResult.Value)
                {
                    ServicesClient.Instance.ContactManager.OutOfOffice = window.InputText.Text;
                }
                else
                {
                    // Declining the prompt clears the out-of-office message.
                    ServicesClient.Instance.ContactManager.OutOfOffice = null;
                }
            }
            ServiceLocator.Instance.SettingsService.IsIgnoreUserCheckForOutOfOfficeOnLogOut = false;
        }
        #endregion

        #region Continuous Windows DialPad Window

        /// <summary>
        /// Toggles the visibility of the dial pad window.
        /// </summary>
        public void ToggleDialPadWindowVisibility()
        {
            Assertion.Assert(wpfApplication != null, "WPF application object must be initialized");
            Assertion.Assert(wpfApplication.MainWindow != null, "Hub window must be available");

            DialpadWindow dialpadWindow = DialpadWindow.Instance;

            if (dialpadWindow.IsVisible)
            {
                dialpadWindow.Close();
            }
            else
            {
                ShowDialPadWindow(dialpadWindow);
            }
        }

        /// <summary>
        /// Shows the DialPad window
        /// </summary>
        public void ShowDialPadWindow()
        {
            ShowDialPadWindow(DialpadWindow.Instance);
        }

        private void ShowDialPadWindow(DialpadWindow dialpadWindow)
        {
            ShowWindowAdjacentToHub(dialpadWindow);
        }

        #endregion

        #region Custom Message Window

        /// <summary>
        /// Shows the CustomMessages modal window
        /// </summary>
        public void ShowCustomMessageWindow()
        {
            if (customMessagesWindow == null)
            {
                customMessagesWindow = new CustomMessagesWindow();
                this.customMessagesWindow.Closed += CustomMessagesWindowClosed;
            }

            ShowWindowAdjacentToHub(customMessagesWindow);
        }

        private void CustomMessagesWindowClosed(object sender, EventArgs e)
        {
            this.customMessagesWindow.Closed -= CustomMessagesWindowClosed;
            this.customMessagesWindow = null;
        }

        /// <summary>
        /// Closes the CustomMessage window
        /// </summary>
        public void CloseCustomMessagesWindow()
        {
            Assertion.Assert(customMessagesWindow != null, "Close should not be called when add custom messages window is not initialized");
            customMessagesWindow.Close();
        }

        #endregion

        #region Conversation List Window
        /// <summary>
        /// Shows the contact's conversation list
        /// </summary>
        public void ShowConversationListWindow(Contact contact)
        {

            if (conversationListWindow == null)
            {
                conversationListWindow = new ConversationListWindow(contact);
                this.conversationListWindow.Closed += ConversationListWindowClosed;
            }
            else
            {
                // Setting the property to null first ensures a change notification fires even when
                // the same contact is passed again.
                this.conversationListWindow.OriginalContact = null;
                this.conversationListWindow.OriginalContact = contact;

            }

            Assertion.Assert(conversationListWindow != null, "Error on showing window");
            ShowWindowAdjacentToHub(this.conversationListWindow);
        }
        private void ConversationListWindowClosed(object sender, EventArgs e)
        {
            this.conversationListWindow.Closed -= ConversationListWindowClosed;
            this.conversationListWindow = null;
        }

        #endregion

        #region Server Health Dialog

        /// <summary>
        /// Allows the entry into the server Health window in the notification tab mode or
        /// the server health tab mode.
        /// </summary>
        /// <param name="notification"> true for the notification tab mode
        ///			    or false for the server health tab mode.</param>
        public void ShowServerHealthWindow(bool notification)
        {
            if (serverStatusWindow == null)
            {
                serverStatusWindow = new ServerStatusWindow(notification);
                this.serverStatusWindow.Closed += ServerStatusWindowClosed;
            }
            else
            {
                serverStatusWindow.SetNotificationTabItemIntoFocus(notification);
            }


            ShowWindowAdjacentToHub(serverStatusWindow);
        }

		private void ServerStatusWindowClosed(object sender, EventArgs e)
		{
            this.serverStatusWindow.Closed -= ServerStatusWindowClosed;
            this.serverStatusWindow = null;
		}

        #endregion

        #region Call Statistics Window

        /// <summary>
        /// Shows the CallStatistics window adjacent to another window.
        /// </summary>
        /// <param name="adjacentToWindow"></param>
        private void ShowCallStatisticsWindow(CustomWindow adjacentToWindow)
        {
            if (callStatisticsWindow == null)
            {
                callStatisticsWindow = new CallStatisticsWindow();
                this.callStatisticsWindow.Closed += CallStatisticsWindowClosed;
            }

            ShowWindowAdjacent(callStatisticsWindow, adjacentToWindow);
        }

        /// <summary>
        /// Shows the CallStatistics window adjacent to the hub window.
        /// </summary>
        public void ShowCallStatisticsWindow()
        {
            ShowCallStatisticsWindow(HubWindow);
        }

        private void CallStatisticsWindowClosed(object sender, EventArgs e)
        {
            this.callStatisticsWindow.Closed -= CallStatisticsWindowClosed;
            this.callStatisticsWindow = null;
        }
        #endregion CallStatisticsWindow

        #region DirectorySearch Window

        /// <summary>
        /// Creates the directory search window
        /// </summary>
        /// <param name="searchParameter">search string</param>
        public void ShowDirectorySearchWindow(object searchParameter)
        {

            if (directorySearchWindow == null)
            {
                directorySearchWindow = new DirectorySearchWindow(searchParameter);
                this.directorySearchWindow.Closed += DirectorySearchWindowClosed;
            }

            ShowWindowAdjacentToHub(directorySearchWindow);

            if (searchParameter != null)
            {
                ((DirectorySearchWindowViewModel)directorySearchWindow.DataContext).SearchDirectoryCommand.Execute(searchParameter);
            }
        }

        private void DirectorySearchWindowClosed(object sender, EventArgs e)
        {
            this.directorySearchWindow.Closed -= DirectorySearchWindowClosed;
            directorySearchWindow = null;
        }

        /// <summary>
        /// Closes the DirectorySearch window
        /// </summary>
        public void CloseDirectorySearchWindow()
        {
            Assertion.Assert(directorySearchWindow != null, "Close should not be called when directory search window is not initialized");
            this.directorySearchWindow.Close();
        }
        #endregion

        #region Options Window

        /// <summary>
        /// Shows the Option dialog
        /// </summary>
        public void ShowOptionsWindow()
        {
            Assertion.Assert(wpfApplication.MainWindow != null, "Hub window must be available");

            if (optionsWindow == null)
            {
                optionsWindow = OptionsWindow.Instance;
                this.optionsWindow.Closed += OptionsWindowClosed;
            }

            ShowWindowAdjacentToHub(optionsWindow);
        }

        /// <summary>
        /// Shows the OptionsWindow with the Calls Tab selected and visible
        /// </summary>
        public void ShowOptionsWindowWithCallsTabSelected()
        {
            ShowOptionsWindow();
            optionsWindow.OptionWindowListBox.SelectedItem = optionsWindow.CallsListBoxItem;
        }

        private void OptionsWindowClosed(object sender, EventArgs e)
        {
            this.optionsWindow.Closed -= OptionsWindowClosed;
            this.optionsWindow = null;
        }

        /// <summary>
        /// Closes the options window.
        /// </summary>
        public void CloseOptionsWindow()
        {
            if (optionsWindow != null)
            {
                this.optionsWindow.Close();
            }
        }

        /// <summary>
        /// Shows the Privacy Options Exceptions window
        /// </summary>
        public void ShowPrivacyOptionsExceptionsWindow()
        {
            if (privacyOptionsExceptionWindow == null)
            {
                privacyOptionsExceptionWindow = new PrivacyOptionsExceptionsWindow();
                privacyOptionsExceptionWindow.Closed += PrivacyOptionsExceptionsWindowClosed;
            }
            // Centring uses optionsWindow, which is null unless the options window is open.
            ShowModalWindowCentred(privacyOptionsExceptionWindow, optionsWindow);
        }

        private void PrivacyOptionsExceptionsWindowClosed(object sender, EventArgs e)
        {
            privacyOptionsExceptionWindow.Closed -= PrivacyOptionsExceptionsWindowClosed;
            privacyOptionsExceptionWindow = null;
        }
        #endregion

        #region ChatRoom Password Window

        /// <summary>
        /// This method is to open the ChatRoom Password Window
        /// </summary>
        /// <param name="errorDetails"></param>
        private void ShowChatRoomPasswordWindow(Dictionary<string, string> errorDetails)
        {
            ChatRoomPasswordWindow passwordWindow;
            // At most one password window exists per room Uri. A repeated password error for the
            // same room brings the existing window forward instead of opening a second one. The
            // details must contain the "Uri" key, or the indexer throws.
            if (passwordWindows.ContainsKey(errorDetails[URI_KEY]))
            {
                passwordWindow = passwordWindows[errorDetails[URI_KEY]];
            }
            else
            {
                passwordWindow = new ChatRoomPasswordWindow(errorDetails);
                passwordWindows.Add(errorDetails[URI_KEY], passwordWindow);
                passwordWindow.Closed += ShowChatRoomPasswordWindowClosed;
            }
            ShowWindowAdjacentToHub(passwordWindow);
        }

        private void ShowChatRoomPasswordWindowClosed(object sender, EventArgs e)
        {
            ChatRoomPasswordWindow passwordWindow = sender as ChatRoomPasswordWindow;
            // The key is read back from the view model's Uri rather than from the error details
            // used at creation. Removal therefore only succeeds if the view model keeps the same
            // Uri that was used as the dictionary key.
            string uri = ((ChatRoomPasswordWindowViewModel)passwordWindow.DataContext).Uri;
            if (passwordWindows.ContainsKey(uri))
            {
                passwordWindows.Remove(uri);
            }
            passwordWindow.Closed -= ShowChatRoomPasswordWindowClosed;
        }

        #endregion Password Window

        #endregion

        #region Notifications

        /// <summary>
        /// A notification method that will play a sound and flash the giving conversation's window if needed, base on the
        /// message type
        /// </summary>
        public void DoMessageReceivedNotification(Conversation conversation, bool isFirstMessage)
        {
            ConversationWindow conWin = ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(conversation);
            NotificationSettings ns = ServiceLocator.Instance.SettingsService.NotificationSettings;

            if (isFirstMessage)
            {
                DoMessageReceivedNotificationForFirstMessage(conWin, ns);
            }
            else
            {
                DoMessageReceivedNotificationForSubsequentMessage(conWin, ns);
            }
        }

        /// <summary>
        /// A notification method that will play a sound depending on the message type
        /// </summary>
        public void DoMessageSentNotification()
        {
            bool playSound = ShouldPlaySoundOnSendingMessage(ServiceLocator.Instance.SettingsService.NotificationSettings);
            DoNotification(playSound, false, null);
        }

        #region Message Notification Details

        private void DoMessageReceivedNotificationForFirstMessage(ConversationWindow conWin, NotificationSettings ns)
        {
            bool playSound = ShouldPlaySoundOnReceivingFirstMessage(ns);
            bool flashWindow = ShouldFlashOnReceivingFirstMessage(ns);
            DoNotification(playSound, flashWindow, conWin);
        }

        private void DoMessageReceivedNotificationForSubsequentMessage(ConversationWindow conWin, NotificationSettings ns)
        {
            bool playSound = ShouldPlaySoundOnReceivingSubsequentMessage(ns);
            bool flashWindow = ShouldFlashOnReceivingSubsequentMessage(conWin, ns);
            DoNotification(playSound, flashWindow, conWin);
        }

        private bool ShouldPlaySoundOnSendingMessage(NotificationSettings ns)
        {
            return ns.PlaySoundsForAllChatAlerts && NotificationSettings.HasPlaySound(ns.SendChat);
        }

        /// <summary>
        /// Focus wins over settings: a subsequent message never flashes an active window.
        /// </summary>
        private static bool ShouldFlashOnReceivingSubsequentMessage(ConversationWindow conWin, NotificationSettings ns)
        {
            //don't flash if window already has focus.
            if (conWin != null && conWin.IsActive)
            {
                return false;
            }
            return NotificationSettings.HasFlashTaskBar(ns.ReceiveAnyChat);
        }

        private bool ShouldPlaySoundOnReceivingSubsequentMessage(NotificationSettings ns)
        {
            return ns.PlaySoundsForAllChatAlerts && NotificationSettings.HasPlaySound(ns.ReceiveAnyChat);
        }

        private bool ShouldPlaySoundOnReceivingFirstMessage(NotificationSettings ns)
        {
            // A first message plays a sound if either the any-chat or the first-chat setting asks
            // for it, but only while sounds for all chat alerts are on.
            return ns.PlaySoundsForAllChatAlerts && (NotificationSettings.HasPlaySound(ns.ReceiveAnyChat) || NotificationSettings.HasPlaySound(ns.ReceiveFirstChat));
        }

        private bool ShouldFlashOnReceivingFirstMessage(NotificationSettings ns)
        {
            return NotificationSettings.HasFlashTaskBar(ns.ReceiveAnyChat) || NotificationSettings.HasFlashTaskBar(ns.ReceiveFirstChat);
        }

        #endregion

        private static void PlayMessageAlertSound()
        {
            string assemblyFileName = null;
            try
            {
                // TryFindResource returns null when the key is absent, so ToString would throw a
                // NullReferenceException there rather than the exception caught below.
                assemblyFileName = Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Sounds.Wavs.Im").ToString();
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
                if (log.IsWarnEnabled)
                {
                    log.Warn("Can't find notification sound in the assembly.");
                }
            }
            if (assemblyFileName != null)
            {
                // The resource value is treated as a path relative to the executing assembly's
                // folder.
                string currentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.ToString());
                string absoluteFileName = Path.Combine(currentDirectory, assemblyFileName);
                ServicesClient.Instance.ConversationManager.PlayAudioFile(absoluteFileName);
            }
        }

        private void DoNotification(bool playSound, bool flashWindow, ConversationWindow conWin)
        {
            // Sounds and flashing are suppressed only when IM do-not-disturb is enabled and the
            // user's presence is DND. Either condition alone still notifies.
            if (!ServicesClient.Instance.ConversationManager.InstantMessageDndEnabled || (!ServicesClient.Instance.ClientUser.Presence.State.Equals(PresenceState.DoNotDisturb)))
            {
                if (playSound)
                {
                    PlayMessageAlertSound();
                }

                if (flashWindow && conWin != null)
                {
                    conWin.StartFlashWindow();
                }
            }
        }
        #endregion

        #region Conversation Related
		
		#region Add single participant
		private void ShowAddSingleParticipantWindow(Conversation conversation)
		{
			// IM-only conversations are placed beside their own conversation window. All others
			// are placed beside the shared telephony session window. If that window is null,
			// nothing is shown.
			CustomWindow adjacentToWindow = !ConversationHelper.IsImExclusiveConversation(conversation)
			                                	? (CustomWindow) telephonySessionWindow
			                                	: (CustomWindow)
			                                	  ServiceLocator.Instance.ConversationWindowManager.
			                                   	GetWindowFromConversation(conversation);

			if (adjacentToWindow != null)
			{
				if (addSingleParticipantWindow == null)
				{
					// create the window that appears when you drop the contact into a conversation
					addSingleParticipantWindow = new SelectContactWindow(conversation,
					                                                     SelectContactWindowType.
					                                                     	SingleParticipant);
					addSingleParticipantWindow.Closed += AddSingleParticipantWindowClosed;
				}

				ShowModalWindowAdjacent(addSingleParticipantWindow, adjacentToWindow);
			}
		}

		/// <summary>
		/// Closes the Add Single Participant window.
		/// </summary>
		public void CloseAddSingleParticipantWindow()
		{
			addSingleParticipantWindow.Close();
		}

		/// <summary>
		/// Add Additional Participant Window Closed handler.
		/// </summary>
		/// <param name="sender">source of the event.</param>
		/// <param name="e">contains arguments for the event.</param>
		private void AddSingleParticipantWindowClosed(object sender, EventArgs e)
		{
			addSingleParticipantWindow.Closed -= AddSingleParticipantWindowClosed;
			addSingleParticipantWindow = null;
		}

		#endregion

		#region Add participants

		public void ShowAddParticipantsWindow(Conversation conversation)
        {
			// Same placement rule as for the single-participant window. An existing window is
			// re-targeted to the new conversation rather than recreated.
			CustomWindow adjacentToWindow = !ConversationHelper.IsImExclusiveConversation(conversation)
												? (CustomWindow)telephonySessionWindow
												: (CustomWindow)ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(conversation);
            if (adjacentToWindow != null)
            {
				if (addParticipantsWindow == null)
				{
					addParticipantsWindow = new SelectParticipantsWindow(conversation);
					addParticipantsWindow.Closed += AddParticipantsWindowClosed;
				}
				else
				{
					// Resets the ViewModel for the SelectParticipantsWindow
					// if we've already created it once before
					addParticipantsWindow.SetConversation(conversation);
				}

            	ShowWindowAdjacent(addParticipantsWindow, adjacentToWindow, true);
            }
        }

		/// <summary>
		/// Add Participants Window Closed handler.
		/// </summary>
		/// <param name="sender">source of the event.</param>
		/// <param name="e">contains arguments for the event.</param>
		private void AddParticipantsWindowClosed(object sender, EventArgs e)
		{
			addParticipantsWindow.Closed -= AddParticipantsWindowClosed;
			addParticipantsWindow = null;
		}

		/// <summary>
		/// Closes the Add Participants window if it is open.
		/// </summary>
		public void CloseAddParticipantsWindow()
		{
			Assertion.Assert(addParticipantsWindow != null, "Close should not be called when add toGroupwindow is not initialized");
			this.addParticipantsWindow.Close();
		}

		#endregion

        #region Non Conforming Room

        public void ShowNonConformingRoomWindow(Conversation conversation)
        {
			ConversationWindow adjacentToWindow = ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(conversation);
            if (adjacentToWindow != null)
            {
                if (nonConformingInformationWindow == null)
                {
                    nonConformingInformationWindow = new NonConformingInformationWindow(conversation);
                    nonConformingInformationWindow.Closed += NonConformingRoomWindowClosed;
                }
                ShowWindowAdjacent(nonConformingInformationWindow, adjacentToWindow, true);
            }
        }

        public void CloseNonConformingRoomWindow()
        {
            nonConformingInformationWindow.Close();
        }

        public void NonConformingRoomWindowClosed(object sender, EventArgs e)
        {
            nonConformingInformationWindow.Closed -= NonConformingRoomWindowClosed;
            nonConformingInformationWindow = null;
        }

        #endregion

        #region Conversation Configuration

        /// <summary>
        /// Adds a window to the dictionary 
        /// if conversationID does not exist already.
        /// Then creates a new GroupChatConfigurationWindow
        /// and displays the window wrt Conversation window
        /// </summary>
        /// <param name="conversation"></param>
        public void ShowGroupChatConfigurationWindow(Conversation conversation)
        {
            ConversationWindow adjacentToWindow = ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(conversation);
            if (adjacentToWindow != null)
            {
                //Find if the conv exists
                StringGroupChatConfigurationWindowPair pair = groupChatConfigurationWindows.Find(delegate(StringGroupChatConfigurationWindowPair p) {
                            // Equals is called on each stored conversationID. Every stored pair
                            // must have a non-null ID, which holds because IDs are only added from
                            // conversation.ConversationId.
                            return p.conversationID.Equals(conversation.ConversationId);
                        });

                // Find returns a default struct when no pair matches, and its conversationID is
                // null. A null conversationID therefore means "not found", which is why a real
                // entry must never hold a null ID.
                if (pair.conversationID == null)
                {
                    GroupChatConfigurationWindow currWindow = new GroupChatConfigurationWindow(conversation);
                    currWindow.Closed += GroupChatConfigurationWindowClosed;
                    pair.conversationID = conversation.ConversationId;
                    pair.window = currWindow;
                    groupChatConfigurationWindows.Add(pair);

                }
                ShowWindowAdjacent(pair.window, adjacentToWindow);
            }
        }

        /// <summary>
        /// This function delegates should be run when a GroupChatWindow  
        /// has to remove itself from the list of GroupChatConfigurationWindow
        /// and unsubscribe its Closed event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupChatConfigurationWindowClosed(object sender, EventArgs e)
        {
            GroupChatConfigurationWindow window = sender as GroupChatConfigurationWindow;
            Assertion.Assert(window != null, "This window should have type GroupChatConfigurationWindow");
            // Entries are matched by window reference rather than conversation ID, so the closing
            // window's own entry is removed even if the conversation's ID has since changed.
            groupChatConfigurationWindows.RemoveAll(delegate(StringGroupChatConfigurationWindowPair pair) {
                return pair.window == window;
            });

            window.Closed -= GroupChatConfigurationWindowClosed;
        }
        #endregion

        #region Generic Modal Window

        /// <summary>
        /// Asks the user to confirm the deletion of a group.
        /// </summary>
        /// <returns>the user's answer</returns>
        public bool DeleteGroupConfirmation()
        {
            return PresenterBase.ShowDefaultMessageWindow(ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.DeleteGroupWarning.Title"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.DeleteGroupWarning.WarningMessage"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.DeleteGroupWarning.Info"),
                null,
                true);

        }

        /// <summary>
        /// Tells the user that they have been signed out automatically.
        /// </summary>
        public void NotifyUserThatTheyHaveAutomaticallyBeenLoggedOut()
        {
            string title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AutoLogoutNotice.Title");
            string info = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AutoLogoutNotice.Info");
            PresenterBase.ShowDefaultMessageWindow(title, info, null, null, false);
        }
        #endregion

        #region GPGX_EXE

        #region Forwarding Call
        /// <summary>
        /// Shows the TransferCallWindow window.
        /// </summary>
        public void ShowTransferCallWindow(Conversation conversation)
        {
            if (transferCallWindow == null)
            {
                transferCallWindow = new SelectContactWindow(conversation, SelectContactWindowType.Transfer);
                this.transferCallWindow.Closed += TransferCallWindowClosed;
            }

            ShowModalWindowAdjacent(transferCallWindow, telephonySessionWindow);
        }

        /// <summary>
        /// Transfer Call Window Closed handler.
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">contains arguments for the event.</param>
        private void TransferCallWindowClosed(object sender, EventArgs e)
        {
            transferCallWindow.Closed -= TransferCallWindowClosed;
            transferCallWindow = null;
        }

        /// <summary>
        /// Closes the Transfer Call window.
        /// </summary>
        public void CloseTransferCallWindow()
        {
            Assertion.Assert(transferCallWindow != null, "Close should not be called when Transfer Call Window is not initialized");
            transferCallWindow.Close();
        }
        #endregion


        /// <summary>
        /// Shows the Select Contact Window from GPGX_EXE
        /// </summary>
        public void ShowSelectParticipantsWindow(MediaType mediaType)
        {
            SelectParticipantsWindow window = new SelectParticipantsWindow(mediaType);
            ShowWindowAdjacentToHub(window);
        }
        #endregion


        #region Client_CCX extensions

        /// <summary>
        /// Shows the Select Contact Window from Client_CCX
        /// </summary>
        public void ShowForwardCallWindow()
        {
            if (forwardCallWindow == null)
            {
                forwardCallWindow = new SelectContactWindow();
                this.forwardCallWindow.Closed += ForwardCallWindowClosed;
            }

            ShowModalWindowCentred(forwardCallWindow, OptionsWindow.Instance);
        }

        /// <summary>
        /// Forward Call Window Closed handler.
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">contains arguments for the event.</param>
        private void ForwardCallWindowClosed(object sender, EventArgs e)
        {
            forwardCallWindow.Closed -= ForwardCallWindowClosed;
            forwardCallWindow = null;
        }

        /// <summary>
        /// Closes the Forward Call window.
        /// </summary>
        public void CloseForwardCallWindow()
        {
            Assertion.Assert(forwardCallWindow != null, "Close should not be called when Forward Call Window is not initialized");
            forwardCallWindow.Close();
        }

        /// <summary>
        /// Shows the device selection error window
        /// </summary>
        /// <param name="errorEventArgs"></param>
        public void ShowDeviceSelectionErrorWindow(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            Window deviceSelectionErrorDialog = new DeviceSelectionErrorDialog(errorEventArgs);
            ShowStackedCenteredOnScreenWithHubWindow(deviceSelectionErrorDialog);
        }

        /// <summary>
        /// Shows the device selection window
        /// </summary>
        /// <param name="launchedByDeviceSelectionHyperlink"></param>
        /// <param name="deviceErrorEventArgs"></param>
        public void ShowDeviceSelectionWindow(bool launchedByDeviceSelectionHyperlink, PhoneDeviceAndLineErrorEventArgs deviceErrorEventArgs)
        {
            if (deviceSelectionWindow == null)
            {
                deviceSelectionWindow = new DeviceSelectionWindow(launchedByDeviceSelectionHyperlink, deviceErrorEventArgs);
                this.deviceSelectionWindow.Closed += deviceSelectionWindowClosed;
            }

            ShowWindowAdjacentToHub(deviceSelectionWindow);
        }

        /// <summary>
        /// Device Selection Window Closed handler.
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">contains arguments for the event.</param>
        private void deviceSelectionWindowClosed(object sender, EventArgs e)
        {
            deviceSelectionWindow.Closed -= deviceSelectionWindowClosed;
            deviceSelectionWindow = null;
        }

        /// <summary>
        /// Called to delete a persistent chat room.  Uses the DeleteGroupChatWindow to ask the
        /// user for confirmation of the delete operation.
        /// </summary>
        public void ShowDeleteChatRoomWindow(ChatRoomBookmark bookmark)
        {
            DeleteGroupChatWindow deleteWindow = new DeleteGroupChatWindow();
            // The view model gets the window's Close method so it can dismiss the dialog itself.
            deleteWindow.DataContext = new DeleteGroupChatViewModel(bookmark, deleteWindow.Close);
            ShowWindowAdjacentToHub(deleteWindow);
        }

        /// <summary>
        /// Called to retrieve authorization code to put in certificate enrollment request for CAPF.
        /// </summary>
        private void ShowCapfInputWindow()
        {
            var window = new InputTextWindow(
                                     ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AlertBox.Title"), // title
                                     ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Capf.AuthorizationPrompt"), //promptTitle
                                     "",
                                     "");
            ShowModalWindowCentredOnHub(window);

            if (window.DialogResult != null && window.DialogResult.Value)
            {
                // The entered authorization code is used for enrollment only after an explicit OK.
                ServicesClient.Instance.Functions.EnrollCertificate(window.InputText.Text, true);
            }
        }
        #endregion
        #region Conversation Startup/Shutdown

        #region Event Handlers

        /// <summary>
        /// Event handler for listening changes of the remote conversations collection in our client.
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">contains arguments for the event.</param>
        private void ConversationCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Collection changes are expected one item at a time. Reset and Replace actions
                // are ignored.
                Assertion.Assert(e.NewItems.Count == 1, "Conversation collection must contain exactly one item");
                Conversation conversation = (Conversation)e.NewItems[0];

                HandleConversationStarted(conversation);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                Assertion.Assert(e.OldItems.Count == 1, "Conversation collection must contain exactly one item");
                Conversation conversation = (Conversation)e.OldItems[0];

                HandleConversationEnded(conversation);
            }
        }

        private void HandleConversationStarted(Conversation conversation)
        {
            // Pending conversations only get a notification here. A notifier waits for the
            // acceptance change, and ConversationStarted runs later from
            // OnConversationAcceptedStateChanged. Already-accepted conversations start
            // immediately.
            if (conversation.AcceptanceState == ConversationAcceptanceState.Pending)
            {
                var notifier = new PropertyChangeNotifier(conversation, Conversation.AcceptanceStateProperty);
                notifier.ValueChanged += OnConversationAcceptedStateChanged;
                // The notifier is kept in a list so it stays referenced until the acceptance state
                // leaves Pending, at which point it is removed and disposed.
                pendingConversationNotifiers.Add(notifier);

                if (conversation.IsIMConversation())
                {
                    Window groupChatNotificationWindow = new GroupChatNotificationWindow(conversation);
                    ShowStackedCenteredOnScreenWithHubWindow(groupChatNotificationWindow);
                    ((CustomWindow)groupChatNotificationWindow).StartFlashWindow();
                }
                else
                {
                    IncomingCallWindow incomingCallWindow = new IncomingCallWindow(conversation);
                    NotificationManager.Instance.AddNotification(incomingCallWindow);
                }
            }
            else
            {
                ConversationStarted(conversation);
            }
        }

        private void HandleConversationEnded(Conversation conversation)
        {
            // This detaches the park handler attached in ConversationStarted. If the handler was
            // never attached (non-telephony conversations), the call is harmless.
            conversationStateProperty.RemoveValueChanged(conversation, HandleParkCall);

            StringGroupChatConfigurationWindowPair pair = groupChatConfigurationWindows.Find(delegate(StringGroupChatConfigurationWindowPair p)
            {
                return p.conversationID.Equals(conversation.ConversationId);
            });

            // Same default-struct test as above: a null conversationID means no configuration
            // window is open for this conversation.
            if (pair.conversationID != null)
            {
                pair.window.Close();
            }

            ConversationWindow conversationWindow = ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(conversation);
            if (conversationWindow != null)
            {
                if (conversation.IsGroupChat())
                {
                    // Ended reasons not listed in the switch leave the details empty. The pop-up
                    // still shows, with the title and room name.
                    string notificationDetails = String.Empty;
                    switch (conversation.EndedReason)
                    {
                        case ConversationEndedReason.GroupChatDestroyed:
                            notificationDetails = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.CloseGroupChatWarning.NotificationDeleted");
                            break;
                        case ConversationEndedReason.GroupChatKicked:
                        case ConversationEndedReason.GroupChatBanned:
                        case ConversationEndedReason.GroupChatAffiliationChanged:
                            notificationDetails = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.CloseGroupChatWarning.NotificationRemoved");
                            break;
                    }

                    // A call-ended group chat is removed silently, without the notification
                    // pop-up. The notificationDetails computed above go unused in this case.
                    if (conversation.EndedReason == ConversationEndedReason.Normal)
                    {
                        conversationWindow.RemoveConversation(conversation);
                        return;
                    }

                    ShowDefaultWindowAndRemoveConversation(conversationWindow, conversation, notificationDetails);
                }
                else
                {
                    conversationWindow.RemoveConversation(conversation);
                }
            }
        }

        private void ShowDefaultWindowAndRemoveConversation(
            ConversationWindow conversationWindow,
            Conversation conversation,
            string notificationDetails)
        {
            // Room data is captured before RemoveConversation so the deferred pop-up does not
            // depend on the conversation's state after removal.
            string roomName = conversation.Config.IMConfig.RoomName;
            string roomURI = conversation.Config.IMConfig.RoomUri;
            bool persistentRoom = conversation.Config.IMConfig.PersistRoom;
			bool externalRoom = conversation.Config.PrivacyConfig.ExternalDomain;
            int roomIdentifierNumber = conversation.Config.IMConfig.RoomIdentifierNumber;
            string reasonText = conversation.EndedReasonText;

            string windowTitle = persistentRoom
                                     ? ServiceLocator.Instance.Localization.
                                           GetString(
                                               "Calranex.Uc.Clients.CcClient.Client.UI.Windows.CloseGroupChatWarning.Title")
                                     : ServiceLocator.Instance.Localization.
                                           GetString(
                                               "Calranex.Uc.Clients.CcClient.Client.UI.Windows.CloseGroupChatWarning.GroupChatTitle");

            conversationWindow.RemoveConversation(conversation);

            // Use dispatcher to fix the issue that notification windows don't show up on the screen on Windows 7
            // Anyway, this will bring up the window once the message window is closed
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart) delegate
                                                                                                  {
                                                                                                      // show the notification of deletion after the conversation window closes
                                                                                                      PresenterBase.
                                                                                                          ShowDefaultMessageWindow
                                                                                                          (windowTitle,
                                                                                                           notificationDetails,
                                                                                                           GroupChatRoomNameHelper
                                                                                                               .
                                                                                                               GetRoomDisplayNameFromRoomName
                                                                                                               (persistentRoom,
                                                                                                                roomName,
                                                                                                                roomURI,
																												externalRoom,
                                                                                                                roomIdentifierNumber),
                                                                                                           reasonText,
                                                                                                           false);
                                                                                                  });
        }

        /// <summary>
        /// OnConversationAcceptedStateChanged gets called in two scenarios:
        /// 1. at some time later for a conversation that has been owned by Cache Manager.
        /// 2. when a conversation transitions accepted states after initially passing through
        ///    ConversationStarted to due to allow ambiguous ownership determination and cache manager unknown-ownership marking.
        /// The conversation started method will typically mark a conv as cachemanager owned before this method is called,
        /// but we still need to cover case (2) for non-deterministic orderings.
        ///
        /// notes:
        /// conversation accepted transitions unaccepted -> accepted
        /// conversation accepted transitions unaccepted -> ended
        /// conversation accepted transitions unaccepted -> ownedByCacheManager -> accepted
        /// conversaton accepted transitions unaccepted -> ownedByClient -> ended
        /// </summary>
        private void OnConversationAcceptedStateChanged(object sender, EventArgs eventArgs)
        {
            PropertyChangeNotifier notifier = sender as PropertyChangeNotifier;
            Assertion.Assert(notifier != null, "Expected a PropertyChangeNotifier");

            Conversation conv = notifier.PropertySource as Conversation;
            Assertion.Assert(conv != null, "Expected a Conversation");

            // The conversation is started only when it is accepted while still running. Any other
            // transition out of Pending just drops the notifier.
            if ((conv.AcceptanceState == ConversationAcceptanceState.Accepted) && (conv.State == ConversationState.Started))
            {

                // Voice conversations must also still be present in LocalConversations; non-voice
                // conversations start regardless.
                if (ServicesClient.Instance.ConversationManager.LocalConversations.Contains(conv) || !conv.IsVoiceConversation())
                {
                    ConversationStarted(conv);
                }
            }

            // Once the state is no longer Pending, no further transitions are of interest. The
            // handler is detached and the notifier disposed so it does not keep the conversation
            // alive.
            if (conv.AcceptanceState != ConversationAcceptanceState.Pending)
            {
                notifier.ValueChanged -= OnConversationAcceptedStateChanged;
                pendingConversationNotifiers.Remove(notifier);
                notifier.Dispose();
            }
        }

        /// <summary>
        /// Invoked on DVO call and transfer state changes, starts the transfer when the transferring call is ringing.
        /// </summary>
        /// <param name="sender">The notifier</param>
        /// <param name="eventArgs">ignored</param>
        private void OnVoiceCallStateChanged(object sender, EventArgs eventArgs)
        {
            PropertyChangeNotifier notifier = sender as PropertyChangeNotifier;
            Assertion.Assert(notifier != null, "Expected a PropertyChangeNotifier");

            Conversation conv = notifier.PropertySource as Conversation;
            Assertion.Assert(conv != null, "Expected a Conversation");

            if ((conv.AcceptanceState == ConversationAcceptanceState.Accepted) &&
                (conv.State == ConversationState.Started) &&
                (conv.VoiceCallState == VoiceCallState.Alerting))
            {
				// The attended transfer is started only once. After it begins,
				// dvoTargetNumberConversation is set when the destination call appears, and later
				// ringing events are ignored.
				if (dvoTargetNumberConversation == null)
				{
					conv.AttendedTransfer(ServicesClient.Instance.DVOTargetNumber);

					// start watching for a new conversation - this is the destination of the attended transfer
					((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.
					                           	LocalVoiceConversations).CollectionChanged +=
						OnConversationsCollectionChanged;

					// The source notifier is released only when the transfer is started. It is
					// also released on a remote normal disconnect below.
					RemoveOnVoiceCallStateChangedNotifier(notifier);
				}
			}

            // A remote normal disconnect tears down all transfer tracking: the notifier, the
            // target-state handler, and the collection listener. This reset lets the next DVO call
            // start a fresh transfer.
            if (conv.VoiceCallState == VoiceCallState.Disconnected)
            {
                RemoveOnVoiceCallStateChangedNotifier(notifier);

                if (voiceCallStatePropertyDescriptor != null && dvoTargetNumberConversation != null)
                {
                    voiceCallStatePropertyDescriptor.RemoveValueChanged(dvoTargetNumberConversation,
                                                                        OnTargetVoiceCallStateChanged);
                }

                ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.
                                        LocalVoiceConversations).CollectionChanged -= OnConversationsCollectionChanged;
                dvoTargetNumberConversation = null;
            }
        }

        private void RemoveOnVoiceCallStateChangedNotifier(PropertyChangeNotifier notifier)
        {
            //property change notifier which listens for VoiceCallStateProperty has been processed, stop listening for it.
            notifier.ValueChanged -= OnVoiceCallStateChanged;
            pendingConversationNotifiers.Remove(notifier);
            notifier.Dispose();
        }

        /// <summary>
        /// Handle new destination conversation for attended transfer in progress.  If the new
        /// conversation is to the originally selected target number, watch it's voice call state
        /// property to determine when to complete the transfer
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">ignored</param>
        private void OnConversationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
			// Only a single added conversation is treated as a candidate destination. Batched adds
			// are ignored.
			if ((e.Action == NotifyCollectionChangedAction.Add) && (e.NewItems.Count == 1))
			{
				dvoTargetNumberConversation = e.NewItems[0] as Conversation;

				if (dvoTargetNumberConversation != null)
				{
					if (dvoTargetNumberConversation.RemoteParticipants.Count == 1)
					{
						string address = dvoTargetNumberConversation.RemoteParticipants[0].VoiceMedia.
						                 	Address;

						// The conversation counts as the transfer destination only if its one
						// remote participant's voice address matches the DVO target number.
						// Otherwise it is left alone, though dvoTargetNumberConversation still
						// holds it.
						if (address.Equals(ServicesClient.Instance.DVOTargetNumber))
						{
							voiceCallStatePropertyDescriptor = System.ComponentModel.DependencyPropertyDescriptor.
							                                   	FromProperty(Conversation.VoiceCallStateProperty,
							                                   	             typeof (
							                                   	             	Conversation));
							voiceCallStatePropertyDescriptor.AddValueChanged(
								dvoTargetNumberConversation, OnTargetVoiceCallStateChanged);
						}
					}
				}
			}
        }

        /// <summary>
        /// Handler for target VoiceCallState of conversation change events.  Once ringing the conversation
        /// is complete, call the core to complete the attended transfer
        /// </summary>
        /// <param name="sender">The source of the event.  Expected to be of type Conversation</param>
        /// <param name="args">ignored</param>
        private void OnTargetVoiceCallStateChanged(object sender, EventArgs args)
        {
            Conversation conversation = sender as Conversation;

            if (conversation != null &&
                conversation.VoiceCallState == VoiceCallState.Alerting &&
                dvoTargetNumberConversation != null)
            {
                // The transfer is completed once the destination conversation rings.
                dvoTargetNumberConversation.CompleteTransfer();
            }
        }

        /// <summary>
        /// Triggered by WPF whenever the telephony session window is attempting to be closed.
        /// The event is cancellable, depending upon what action the user takes
        /// e.g. "are you sure you'd like to end all calls?"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TelephonySessionWindowClosing(object sender, CancelEventArgs e)
        {
            // Another Closing handler, such as an "end all calls?" prompt, may have cancelled the
            // close. Cleanup runs only when the close will actually proceed.
            if (!e.Cancel)
            {
                // Resetting the flag makes the next telephony conversation create a new
                // MultipleConversationWindow and re-subscribe the command events below.
                telephonySessionWindowActive = false;
                this.telephonySessionWindow.Closing -= TelephonySessionWindowClosing;

                BindingOperations.ClearAllBindings(telephonySessionWindow);
                this.telephonySessionWindow.ConversationWindowWpfDropped -= OnParticipantAddedToVoiceConversation;
                
                // These static command events were subscribed when the window was created. They
                // must be removed here, or the next window's subscription would add a second
                // handler and double every request.
                ParticipantCommands.StartInstantMessageEvent -= HandleStartInstantMessageRequestEvent;
                ParticipantCommands.ViewContactCardEvent -= HandleViewContactCardEvent;

                ConversationCommands.StartInstantMessageEvent -= HandleStartInstantMessageRequestEvent;
                ConversationCommands.TransferToContactRequestedEvent -= HandleTransferToContactRequestEvent;
                ConversationCommands.ConfWithContactRequestedEvent -= HandleAddAdditionalContactToAudioCallRequestEvent;
                ConversationCommands.ConnectionStatisticsRequestedEvent -= HandleConnectionStatisticsRequestedEvent;
                GlobalAppCommands.OpenHelpEvent -= HandleOpenHelpEvent;

            }
        }

        #endregion

        private void ConversationStarted(Conversation conversation)
        {
            if (conversation.IsTelephonyExclusiveConversation())
            {
                conversationStateProperty.AddValueChanged(conversation, HandleParkCall);
                // A DVO-mode alerting call that cannot be accepted locally, with exactly one
                // remote party, is the source leg of an attended transfer. Its voice call state is
                // watched so the transfer starts when it rings.
                if (ServicesClient.Instance.DVOMode
                    && !conversation.Capabilities.Accept
                    && conversation.RemoteParticipants != null
                    && conversation.RemoteParticipants.Count == 1
                    )
                {
                    // To complete an attended transfer, watch the voice call state of the
                    // alerting conversation and start the transfer from the state change handler.
                    var notifier = new PropertyChangeNotifier(conversation, Conversation.VoiceCallStateProperty);
                    notifier.ValueChanged += OnVoiceCallStateChanged;
                    pendingConversationNotifiers.Add(notifier);
                }

                // Only one telephony session window exists at a time. Later telephony
                // conversations reuse it and just bring it forward.
                if (!telephonySessionWindowActive)
                {
                    telephonySessionWindow = new MultipleConversationWindow(false);
                    this.telephonySessionWindow.Closing += TelephonySessionWindowClosing;
                    ParticipantCommands.StartInstantMessageEvent += HandleStartInstantMessageRequestEvent;
                    ParticipantCommands.ViewContactCardEvent += HandleViewContactCardEvent;

                    ConversationCommands.StartInstantMessageEvent += HandleStartInstantMessageRequestEvent;
                    ConversationCommands.TransferToContactRequestedEvent += HandleTransferToContactRequestEvent;
                    ConversationCommands.ConfWithContactRequestedEvent += HandleAddAdditionalContactToAudioCallRequestEvent;
                    ConversationCommands.ConnectionStatisticsRequestedEvent += HandleConnectionStatisticsRequestedEvent;
                    GlobalAppCommands.OpenHelpEvent += HandleOpenHelpEvent;

                    SetTopMostStateOfTelephonySessionWindow();

                    telephonySessionWindow.RegisterForWpfDragAndDrops();
                    telephonySessionWindow.ConversationWindowWpfDropped += OnParticipantAddedToVoiceConversation;
                    ShowWindowAdjacentToHub(telephonySessionWindow);
                    // The flag must be set before ActivateConversationWindow, which does nothing
                    // while it is false.
                    telephonySessionWindowActive = true;
                    ActivateConversationWindow();
                }
                else
                {
                    ShowWindowAdjacentToHub(telephonySessionWindow);
                }
            }
            else if (conversation.IsImExclusiveConversation())
            {
                ServiceLocator.Instance.ConversationWindowManager.BeginConversation(conversation);
            }
        }

        private void OnParticipantAddedToVoiceConversation(object sender, ConversationWindowWpfDropEventArgs e)
		{
			Conversation conversation = e.Conversation;
			List<Contact> droppedContacts = e.Contacts;

			Participant[] uniqueParticipants = ConversationHelper.GetUniqueParticipants(droppedContacts, conversation).ToArray();
			ConversationHelper.StartOrAddContactsToVoiceConversation(uniqueParticipants, conversation);
		}

        public void ActivateConversationWindow()
        {
            if ((telephonySessionWindow != null) && telephonySessionWindowActive)
            {
                this.telephonySessionWindow.ShowActivated = true;
                this.telephonySessionWindow.Show();
                this.telephonySessionWindow.Activate();
            }
        }

        /// <summary>
        /// Applies the TopMost binding for the telephony session window
        /// </summary>
        private void SetTopMostStateOfTelephonySessionWindow()
        {
            var setting = new Binding();
            setting.Mode = BindingMode.OneWay;
            setting.Source = ServiceLocator.Instance.SettingsService;
            setting.Path = new PropertyPath("CallWindowsOnTop");

            Assertion.Assert(telephonySessionWindow != null, "The conversation window object must not be null.");
            BindingOperations.SetBinding(telephonySessionWindow, MultipleConversationWindow.IsTopMostWindowProperty,
                setting);
        }
        #endregion

        #region DialWithEditWindow

        /// <summary>
        /// Shows  or puts focus on the already visible dialWithEdit window
        /// </summary>
        /// <param name="valueToEdit">The value that is put into the edit box</param>
        /// <param name="parent">allows a 'parent' window to be specified for placement adjacent logic,
        /// if this is null, the hub window is used as the parent</param>
        public void ShowDialWithEditWindow(string valueToEdit, Window parent)
        {
            if (dialWithEditWindow == null)
            {
                dialWithEditWindow = new DialWithEditWindow(valueToEdit);
                this.dialWithEditWindow.Closed += DialWithEditWindowClosed;

            }
            else
            {
                dialWithEditWindow.DataContext = new DialWithEditViewModel(valueToEdit);
            }

            if (parent != null)
            {
                ShowWindowAdjacent(dialWithEditWindow, parent);
            }
            else
            {
                ShowWindowAdjacentToHub(dialWithEditWindow);
            }
        }

        private void DialWithEditWindowClosed(object sender, EventArgs e)
        {
            dialWithEditWindow.Closed -= DialWithEditWindowClosed;
            dialWithEditWindow = null;
        }

        /// <summary>
        /// Closes the DialWithEdit window if it is open.
        /// </summary>
        public void CloseDialWithEditWindow()
        {
            dialWithEditWindow.Close();
        }

        #endregion

        #region Web Conferencing

        /// <summary>
        /// Shows the Web Conference Password Window
        /// </summary>
        /// <param name="parent">the window which will be considered the parent for
        /// the purposes of placement</param>
        /// <param name="reason">0 - requesting the password, 1 - password did not meet requirments
        /// 2 - password incorrect</param>
        /// <param name="webConfInviteRequest"></param>
        /// <param name="errorDetails">is a container for the password descriptors such as
        /// length requirements etc</param>
        /// <returns>the modal result of the window ShowModalWindowCentred</returns>
        public bool? ShowWebConferencePasswordPromptWindow(PasswordPromptReason reason,
                                                           Window parent,
                                                           WebConfInviteRequest webConfInviteRequest,
                                                           Dictionary<string, string> errorDetails)
        {
	        string title;
            string prompt;
            string instructionMessage;

            // The server's criteria are used only when the details mark the password as strict. A
            // missing key counts as "false". Every non-required reason then shares the
            // invalid-password wording.
            if (errorDetails!=null && Convert.ToBoolean(GetErrorDetail(errorDetails, "WebConfPasswordStrict", "false"),
                CultureInfo.InvariantCulture))
            {
                switch (reason)
                {
                    case PasswordPromptReason.PasswordRequired:
                        title = GetWebConfMtgPassRequiredPromptTitle();
                        prompt = GetPassRequiredPromptInfoMsg();
                        break;         
                    case PasswordPromptReason.PasswordInvalid:
                        title = GetWebConfMtgPassInvalidPromptTitle();
                        prompt = GetInvalidPasswordInfoMsg();
                        break;
                    default: // Invalid length; invalid structure; prompt is "invalid password"
                        title = GetWebConfMtgPassInvalidPromptTitle();
                        prompt = GetInvalidPasswordInfoMsg();
                        break;
                }
                instructionMessage = GetPasswordCriteriaString(errorDetails); // should never be empty if the server behaved correctly
            }
            else
            {
                switch (reason)
                {
                    case PasswordPromptReason.PasswordRequired:
                        title = GetWebConfMtgPassRequiredPromptTitle();
                        prompt = GetPassRequiredPromptInfoMsg();
                        instructionMessage = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.InstructionMsg");
                        break;
                    case PasswordPromptReason.PasswordInvalid:
                        title = GetWebConfMtgPassInvalidPromptTitle();
                        prompt = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassInvalidPrompt.InfoMsg");
                        instructionMessage = GetInstructionMsg();
                        break;
                    default: // Invalid length
                        title = GetWebConfMtgPassInvalidPromptTitle();
                        prompt = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassLengthInvalidPrompt.InfoMsg");
                        instructionMessage = GetInstructionMsg();
                        break;
                }
            }

            WebConfPasswordPromptWindow window = new WebConfPasswordPromptWindow(title,
                                                                                 prompt,
                                                                                 instructionMessage,
                                                                                 webConfInviteRequest);
            // A null parent falls back to the hub, so the prompt is always centred on some window.
            if (parent == null)
            {
                parent = HubWindow;
            }
            return ShowModalWindowCentred(window, parent);
        }

        private static string GetInstructionMsg()
        {
            return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassInvalidPrompt.InstructionMsg");
        }

        private static string GetPassRequiredPromptInfoMsg()
        {
            return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.InfoMsg");
        }

        private static string GetInvalidPasswordInfoMsg()
        {
            return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.InvalidPasswordInfoMsg");
        }

        private static string GetWebConfMtgPassInvalidPromptTitle()
        {
            return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassInvalidPrompt.Title");
        }

        private static string GetWebConfMtgPassRequiredPromptTitle()
        {
            return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.Title");
        }

        private static string GetErrorDetail(Dictionary<string, string> errorDetails, string key, string defaultValue)
        {
            if (!errorDetails.ContainsKey(key))
            {
                return defaultValue;
            }
            return errorDetails[key];
        }

        private static string GetPasswordCriteriaString(Dictionary<string,string> errorDetails)
        {
            StringBuilder sbPasswordCriteria = new StringBuilder();
            int minLength = Convert.ToInt32(GetErrorDetail(errorDetails, "WebConfPasswordMinLength", "0"));
            int minNumeric = Convert.ToInt32(GetErrorDetail(errorDetails, "WebConfPasswordMinNumeric", "0"));
            int minAlpha = Convert.ToInt32(GetErrorDetail(errorDetails, "WebConfPasswordMinAlpha", "0"));
            bool mixedCase = Convert.ToBoolean(GetErrorDetail(errorDetails, "WebConfPasswordMixedCase", "false"));
            int minSpecial = Convert.ToInt32(GetErrorDetail(errorDetails, "WebConfPasswordMinSpecial", "0"));
            log.Debug("GetPasswordCriteriaString: WebConfPasswordMinLength=" + minLength + " WebConfPasswordMinNumeric=" + minNumeric + " WebConfPasswordMinAlpha=" + minAlpha
                + "WebConfPasswordMixedCase=" + mixedCase + " WebConfPasswordMinSpecial=" + minSpecial);

            // Mixed case needs at least two letters. When the server asks for mixed case with
            // fewer, the minimum letters is raised to 2 and the minimum length by 2. For example,
            // length 6 with 0 letters becomes length 8 with 2 letters. The errorDetails entries
            // are overwritten too, because the text below reads from the dictionary rather than
            // the locals.
            if (minAlpha < 2)
            {
                // mixed case needs at least two alphabetic characters
                if (mixedCase)
                {
                    log.Error("GetPasswordCriteriaString: Password criteria from server is invalid. Cannot have WebConfPasswordMinAlpha=" + minAlpha + " and WebConfPasswordMixedCase=" + mixedCase);
                    minAlpha = 2;
                    minLength = minLength + 2;
                    errorDetails["WebConfPasswordMinAlpha"] = Convert.ToString(minAlpha);
                    errorDetails["WebConfPasswordMinLength"] = Convert.ToString(minLength);
                }
            }
            // Each criterion appears only when its minimum is positive. Later items are prefixed
            // with ", ", so when minLength is 0 the first shown item starts with a separator.
            if (minLength > 0)
            {
	            sbPasswordCriteria.Append(ServiceLocator.Instance.Localization
	                                      	.GetStringWithReplace(
	                                      	"Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.PasswordPromptCriteria.Arg[1]",
	                                      	new[] {"@PASSWORD_LENGTH@"},
	                                      	new[] {errorDetails["WebConfPasswordMinLength"]}));
            }
            if (minNumeric > 0)
            {
                sbPasswordCriteria.Append(", ");
	            sbPasswordCriteria.Append(ServiceLocator.Instance.Localization
	                                      	.GetStringWithReplace(
	                                      	"Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.PasswordPromptCriteria.Arg[2]",
	                                      	new[] {"@NUMERIC_LENGTH@"},
	                                      	new[] {errorDetails["WebConfPasswordMinNumeric"]}));
            }
            if (minAlpha > 0)
            {
                // The mixed-case wording is used only when at least two letters are required and
                // mixed case is on, which the adjustment above guarantees whenever mixed case is
                // set.
                if ((minAlpha > 1) && mixedCase != false)
                {
                    sbPasswordCriteria.Append(", ");
	                sbPasswordCriteria.Append(
	                    ServiceLocator.Instance.Localization
	                    	.GetStringWithReplace(
	                    	"Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.PasswordPromptCriteria.Arg[3]MixCase",
	                    	new[] {"@ALPHANUMERIC_LENGTH@"},
	                    	new[] {errorDetails["WebConfPasswordMinAlpha"]}));
                }
                else
                {
                    sbPasswordCriteria.Append(", ");
	                sbPasswordCriteria.Append(
	                    ServiceLocator.Instance.Localization
	                    	.GetStringWithReplace(
	                    	"Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.PasswordPromptCriteria.Arg[3]",
	                    	new[] {"@ALPHANUMERIC_LENGTH@"},
	                    	new[] {errorDetails["WebConfPasswordMinAlpha"]}));
                }
            }
            if (minSpecial > 0)
            {
                sbPasswordCriteria.Append(", ");
	            sbPasswordCriteria.Append(ServiceLocator.Instance.Localization.GetStringWithReplace(
	                "Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.PasswordPromptCriteria.Arg[4]",
	                new[] {"@SPECIAL_LENGTH@"},
	                new[] {errorDetails["WebConfPasswordMinSpecial"]}));
            }
            if (!String.IsNullOrEmpty(GetErrorDetail(errorDetails, "WebConfPasswordDisallowValues", string.Empty)))
            {
                sbPasswordCriteria.Append(", ");
	            sbPasswordCriteria.Append(ServiceLocator.Instance.Localization
	                                      	.GetStringWithReplace(
	                                      	"Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.PasswordPromptCriteria.Arg[5]",
	                                      	new[] {"@DISALLOWED_PASSWORDS@"},
	                                      	new[] {errorDetails["WebConfPasswordDisallowValues"]}));
            }
            return GetStringWithGivenStringBuffer(sbPasswordCriteria);
        }

        private static string GetStringWithGivenStringBuffer(StringBuilder sb)
        {
            // An empty builder yields an empty string instead of wrapping nothing in the criteria
            // sentence.
            if (sb.Length <= 0)
            {
                return String.Empty;
            }
            return ServiceLocator.Instance.Localization.GetStringWithReplace(
                "Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgPassRequiredPrompt.PasswordPromptCriteria",
                new[] {"@ARGS@"},
                new[] {sb.ToString()});
        }

        /// <summary>
        /// Displays the the meeting information with some buttons  
        /// </summary>
        /// <param name="meetingInfo"></param>
        public void ShowWebConferenceMeetingInfoWindow(MeetingInfo meetingInfo)
        {
            if (meetingInfo != null)
            {
                // New delegate to show the web conference meeting info        
                WebConfMeetingInfoWindow mtgInfoWindow = new WebConfMeetingInfoWindow(meetingInfo);
                if (mtgInfoWindow != null)
                {
                    ShowStackedCenteredOnScreenWithHubWindow(mtgInfoWindow);
                }
            }
        }

        #endregion

        #region Call Commands

        /// <summary>
        /// Removes the parked call window based on
        /// the park directory number of the conversation.
        /// </summary>
        /// <param name="sender"> Conversation</param>
        /// <param name="e"></param>
        private void HandleParkCall(object sender, EventArgs e)
        {
            Conversation conversation = sender as Conversation;
            Assertion.Assert(conversation != null, "Sender should be a conversation object.");

			// Only conversations with a park directory number are removed from the session window.
			// Other state changes are ignored. The telephony session window must exist at this
			// point.
			if (!String.IsNullOrEmpty(conversation.ParkedDirectoryNumber))
			{
				// call window is removed from the manager when its ends
				// and is not restored in the list for parked calls
				this.telephonySessionWindow.removeParkedConversation(conversation.ConversationId);
			}
        }

		/// <summary>
		/// Called to start an IM conversation when requested from another part of the
		/// applications.
		/// The contacts collection for the conversation is set based on the contacts in the command
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">event arguments</param>
		private void HandleStartInstantMessageRequestEvent(object sender, Common.WpfUtilities.Events.StartInstantMessageEventArgs e)
		{
			// With more than one contact, a group conversation is started; with exactly one, a
			// peer-to-peer IM is started. An empty array starts nothing.
			if (e.RequestedRemoteContacts.Length > 1)
			{
				ConversationHelper.StartGroupConversation(ServicesClient.Instance.ConversationManager.ContactArrayToParticipantArray(e.RequestedRemoteContacts, MediaType.IM));
			}
			else if (e.RequestedRemoteContacts.Length == 1)
			{
				ConversationHelper.StartP2PIMConversation(e.RequestedRemoteContacts[0]);
			}
		}

		/// <summary>
		/// Called to open a contact card for the requested contact.
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">event arguments</param>
		private void HandleViewContactCardEvent(object sender, Common.WpfUtilities.Events.ViewContactCardEventArgs e)
		{
            Window parentWindow = e.ParentWindow;
            ShowContactCardWindow(e.RequestedContact, true, parentWindow);
		}

		private void HandleTransferToContactRequestEvent(object sender, Common.WpfUtilities.Events.TransferToContactRequestedEventArgs e)
		{
			ShowTransferCallWindow(e.TargetConversation);
		}

		private void HandleAddAdditionalContactToAudioCallRequestEvent(object sender, Common.WpfUtilities.Events.ConfWithContactRequestedEventArgs e)
		{
			ShowAddSingleParticipantWindow(e.TargetConversation);
		}

        /// <summary>
        /// Show Call statistics
        /// </summary>
        /// <param name="sender">source of the event.</param>
        /// <param name="e">contains arguments for the event.</param>
        private void HandleConnectionStatisticsRequestedEvent(object sender, EventArgs e)
        {
            ShowCallStatisticsWindow(telephonySessionWindow);
        }

        private void HandleOpenHelpEvent(object sender, OpenHelpEventArgs e)
        {
            // the call window's Help menu and F1 open the same help index as the hub's Help topics
            BrowserAndEmailLauncher.LaunchBrowserOrEmail(HelpFileLocalizationHelper.UserHelpIndex);
        }

		#endregion

        #region Event Listener Handlers

        #region Meeting Url Handlers

        private void OnMeetingsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action.Equals(NotifyCollectionChangedAction.Add))
            {
                // Each meeting URL is opened in the browser once, then removed from the collection
                // so it is not opened again.
                foreach (string url in e.NewItems)
                {
                    ShowBrowserWindow(url);
                    ServicesClient.Instance.ConversationManager.RemoveMeetingUrl(url);
                }
            }
        }

        #endregion

        #region OnErrorsChanged

        /// <summary>
        /// Opens a message box for any error that occurred
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnErrorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action.Equals(NotifyCollectionChangedAction.Add))
            {
                foreach (Error error in e.NewItems)
                {
                    string title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.ErrorPopup.WindowTitle");
                    string description = null;
                    string details = null;
                    // Each branch marks its error Read once handled. Errors matching no branch
                    // stay unread.
                    if (error.Code == ErrorCode.AuthenticationRequired ||
                        error.Code == ErrorCode.CertificateEnrollmentFailed)
                    {
                        ShowCapfInputWindow();
                        error.Read = true;
                    }

                    else if (error.Type == ErrorType.ChatRoomClientSpecifiedPassword
                            && error.Code == ErrorCode.ChatRoomAuthenticationRequired)
                    {
                        //Show the password prompting window
                        ShowChatRoomPasswordWindow(error.Details);
                        error.Read = true;
                    }

                    else if (error.Type == ErrorType.gcSendMessageFailureRoomNameChanged
                        && error.Code == ErrorCode.NotNegatedChatRoomName)
                    {
						// The room name and identifier number come from the error details. The
						// number is parsed with the current culture and throws if missing or not
						// numeric.
						string roomName = GroupChatRoomNameHelper.GetRoomName(error.Details[ROOMNAME_KEY],
                                    Int32.Parse(error.Details[ROOM_IDENTIFIER_NUMBER_KEY],
                                                CultureInfo.CurrentCulture));
                        string replacedNewRoomNameDetails = ServiceLocator.Instance.Localization.GetStringWithReplace(
                            "Calranex.Uc.Clients.CcClient.Client.Strings.GC.Message.RoomName",
                            new[] {"@NEW_ROOM_NAME@"},
                            new[] {
                                      roomName
                                  });

                        PresenterBase.ShowDefaultMessageWindow(title,
                                                        ServiceLocator.Instance.Localization.GetString(
                                                            "Calranex.Uc.Clients.CcClient.Client.Strings.GC.Invite.ConversationHasEnded"),
                                                        replacedNewRoomNameDetails,
                                                        null,
                                                        false);
                        error.Read = true;
                    }

                    else if (error.Type == ErrorType.InternalProtocolError && error.Code == ErrorCode.ParamReadOnly)
                    {
                        // Param is Read Only means the PresenceState Option is not allowed to toggle
                        // for the Federated users, so this is not a real error
                        error.Read = true;
                    }

                    else if (errorTypesToShowAsPopup.Contains(error.Type) ||
                        errorCodesToShowAsPopup.Contains(error.Code))
                    {
                        description = Common.WpfUtilities.Converters.NotificationErrorDescriptionTextConverter.GetErrorTypeString(error.Type);
                        
                        // Unknown gets no details line; only the type description is shown.
                        if (error.Code != ErrorCode.Unknown)
                        {
                            details = Common.WpfUtilities.Converters.NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, true);
                        }
						
						error.Read = true;
                        PresenterBase.ShowDefaultMessageWindow(title, description, details, null, false);
                    }

                    else if (errorTypesToMarkAsRead.Contains(error.Type) ||
                        errorCodesToMarkAsRead.Contains(error.Code))
                    {
                        // no alert needed for these errors, mark them as Read
                        error.Read = true;
                    }
                }
            }
        }

        #endregion

        private bool OnPresenceSubscriptionRequested(Contact contact)
        {
            Window capturedSubscriptionRequest = new PresenceSubscriptionWindow(contact);
            ShowStackedCenteredOnScreenWithHubWindow(capturedSubscriptionRequest);
            ((CustomWindow)capturedSubscriptionRequest).StartFlashWindow();
            // Returning true reports the request as handled; the user answers it in the window.
            return true;
        }

        #endregion

        #region General Window Display Functions

        /// <summary>
        /// Shows the window immediately adjacent to the HubWindow
        /// </summary>
        /// <param name="window"></param>
        private void ShowWindowAdjacentToHub(CustomWindow window)
        {
            ShowWindowAdjacent(window, HubWindow);
        }

        /// <summary>
        /// Shows the given window adjacent to the given window.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="adjacentToWindow"></param>
        private static void ShowWindowAdjacent(CustomWindow window, Window adjacentToWindow)
        {
            ShowWindowAdjacent(window, adjacentToWindow, false);
        }

        /// <summary>
        /// Shows the given window adjacent to the given window.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="adjacentToWindow"></param>
        /// <param name="placeIfVisible">Whether the method should place the window beside <code>adjacentToWindow</code> regardless
        /// of the visibility of window.</param>
        private static void ShowWindowAdjacent(CustomWindow window, Window adjacentToWindow, bool placeIfVisible)
        {
            // A window whose default settings override the position is shown where it is, skipping
            // all placement.
            if(window.DefaultSetting != null && window.DefaultSetting.overridePosition)
            { 
                // just show the window
                window.Show();
                return;
            }

            if (!window.IsVisible)
            {
                // Windows sized to content have no final size until their source is initialized.
                // Their placement is deferred to SourceInitialized, and the target window is
                // carried in Tag.
                if (window.SizeToContent != SizeToContent.Manual)
                {
                    // if window uses SizeToContent, must wait until after the window source is initialized to show it adjacent
                    window.Tag = adjacentToWindow;
                    window.SourceInitialized += OnAdjacentWindowSourceInitialized;

                    window.Show();
                }
                else
                {
                    PresenterBase.PlaceBesideWithCentre45PercentDown(window, adjacentToWindow);
                    window.Show();
                }
            }
            else
            {
                // An already visible window keeps its position unless the caller asks for
                // re-placement. In either case it is brought to front.
                if (placeIfVisible)
                {
                    PresenterBase.PlaceBesideWithCentre45PercentDown(window, adjacentToWindow);
                }

                window.BringToFront();
            }
        }

        private static void OnAdjacentWindowSourceInitialized(object sender, EventArgs e)
        {
            CustomWindow win = sender as CustomWindow;
            Window adjacentTo = win.Tag as Window;

            PresenterBase.PlaceBesideWithCentre45PercentDown(win, adjacentTo);

            // Tag is cleared and the handler detached so a later Show does not re-place the window
            // against a stale target.
            win.Tag = null;
            win.SourceInitialized -= OnAdjacentWindowSourceInitialized;
        }

        /// <summary>
        /// Shows the window in a modal way, that is the hub window will not be usable until
        /// window is closed. The window is also moved adjacent to the hub window
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        private bool? ShowModalWindowAdjacentToHub(CustomWindow window)
        {
            return ShowModalWindowAdjacent(window, HubWindow);
        }

        /// <summary>
        /// Shows the window modally, placed adjacent to the given window.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="adjacentToWindow"></param>
        /// <returns></returns>
        private static bool? ShowModalWindowAdjacent(CustomWindow window, Window adjacentToWindow)
        {
            // Manually sized windows can be placed before the dialog opens. Others are placed from
            // SourceInitialized, as in ShowWindowAdjacent.
            if (window.SizeToContent == SizeToContent.Manual)
            {
                return ((CustomWindow)PresenterBase.PlaceBesideWithCentre45PercentDown(window, adjacentToWindow)).ShowDialogTopmost();
            }
            else
            {
                // if window uses SizeToContent, must wait until after the window source is initialized to show it adjacent
                window.Tag = adjacentToWindow;
                window.SourceInitialized += OnAdjacentWindowSourceInitialized;

                return window.ShowDialogTopmost();
            }
        }

        /// <summary>
        /// Shows the window in a modal way, that is the hub window will not be usable until
        /// window is closed. The window is placed in the middule of the hub window.
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        private bool? ShowModalWindowCentredOnHub(CustomWindow window)
        {
            return ShowModalWindowCentred(window, HubWindow);
        }

        private static bool? ShowModalWindowCentred(CustomWindow window, Window centredOnWindow)
        {
            if (window.SizeToContent == SizeToContent.Manual)
            {
                PresenterBase.PlaceCentered(window, centredOnWindow);

                return window.ShowDialogTopmost();
            }
            else
            {
                // if window uses SizeToContent, must wait until after the window source is initialized to show it adjacent
                window.Tag = centredOnWindow;
                window.SourceInitialized += OnCentredWindowSourceInitialized;

                return window.ShowDialogTopmost();
            }
        }

        private static void OnCentredWindowSourceInitialized(object sender, EventArgs e)
        {
            CustomWindow win = sender as CustomWindow;
            Window centredOnWindow = win.Tag as Window;

            PresenterBase.PlaceCentered(win, centredOnWindow);

            win.Tag = null;
            win.SourceInitialized -= OnCentredWindowSourceInitialized;
        }

        private void ShowStackedCenteredOnScreenWithHubWindow(Window newWin)
        {
            Assertion.Assert(GetMainWindow() != null, "Hub window cannot be null");

            // Each call takes the helper's next cascade position, so successive pop-ups stack
            // instead of covering each other.
            Point actualDisplayableScreenXy = stackedWindowPositionHelper.GetPosition();

            newWin.Left = actualDisplayableScreenXy.X;
            newWin.Top = actualDisplayableScreenXy.Y;
            newWin.Show();
        }

        #endregion 
		#endregion
    }


}
