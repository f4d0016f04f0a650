#region header

// Unified CM Phone UI DLL
// MenuCommands.cs
// Contains the MenuCommands class, which provides all of the application's Command objects for menu items and buttons.

#endregion

#region using directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

#endregion

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// Contains all of the MenuCommands used within the application.
    /// </summary>
    public class MenuCommands
    {
        /// <summary>
        /// Current menu selection, which must not be null
        /// </summary>
        private MenuItems menuSelection;

        /// <summary>
        /// Costructor that acceps the current menu selection
        /// </summary>
        /// <param name="menuSelection">menu selection</param>
        public MenuCommands(IMenuSelection menuSelection)
        {
            // The assert precedes wrapping, because every command's selection checks go through
            // the wrapped MenuItems.
            Assertion.Assert(menuSelection != null, "menuSelection should not be null");

            // The selection source is wrapped once. All later queries read its live selection when
            // the command is checked or executed.
            this.menuSelection = new MenuItems(menuSelection);
        }

        /// <summary>
        /// Returned a List of all of the selected contacts for subsequent processing. See MenuItems.GetAllSelectedAsContacts() for more details.
        /// </summary>
        internal List<Contact> GetSelectedContacts()
        {
            return this.menuSelection.GetAllSelectedAsContacts();
        }

        /// <summary>
        /// Determine if only a single group is selected. False is returned if no groups are selected or if multiple groups are selected.
        /// </summary>
        /// <returns>True if a single group is selected, false otherwise.</returns>
        internal bool IsSingleGroupSelected()
        {
            return this.menuSelection.IsOneGroupSelected();
        }

        #region Start Chat Command

        /// <summary>
        /// Store the private start Chat ICommand
        /// </summary>
        private DelegateCommand startChatCommand;

        /// <summary>
        /// Gets the Start Chat Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected.</remarks>
        public ICommand StartChatCommand
        {
            get
            {
                // Each command is created lazily on first access and then cached for the life of
                // this object, so the description and gesture are set once.
                if (this.startChatCommand == null)
                {
                    this.startChatCommand = new DelegateCommand(this.OnExecuteStartChat, this.OnCanExecuteStartChat);
                    if (this.startChatCommand != null)
                    {
                        this.startChatCommand.Description = "Start IM Chat";
                        // Use Ctrl+1
                        this.startChatCommand.GestureKey = System.Windows.Input.Key.D1;
                        this.startChatCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        this.startChatCommand.KeyGestureText = "Ctrl+1";
                    }
                }
                return this.startChatCommand;
            }
        }

        /// <summary>
        /// Check if the Start Chat Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and a group chat or a point-to-point chat is possible, false otherwise.</returns>
        private bool OnCanExecuteStartChat()
        {
            // Chat is enabled for any selection when point-to-point IM is available. Otherwise it
            // needs more than one selected contact plus ad hoc group chat support.
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn() &&  (CanDoGroupChat() || ServicesClient.Instance.ConversationManager.Capabilities.P2PInstantMessaging);     
        }

        /// <summary>
        /// Determine if a group chat is possible.
        /// </summary>
        /// <returns>True if more than one contact is selected and ad hoc group chat is supported.</returns>
        private bool CanDoGroupChat()
        {
            // The threshold is strictly more than one. For example, 2 selected contacts qualify
            // and 1 does not.
            return this.menuSelection.GetAllSelectedAsContacts().Count > 1 && ServicesClient.Instance.ConversationManager.Capabilities.AdHocGroupChat;
        }

        /// <summary>
        /// Execute the Start Chat Command
        /// </summary>
        public void OnExecuteStartChat()
        {
            // The enable check runs again at execution, because a gesture or a stale button can
            // invoke the command after the state has changed. In that case only a warning is
            // logged.
            if (this.OnCanExecuteStartChat())
            {
                // The array has one element left at the enum's default value, so the media type
                // for a chat is whatever MediaType's zero value is.
                this.StartConversationWithSelectedContacts(new MediaType[1]);
            }
            else
            {
                log.Warn("Start Chat Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Start Audio Conversation Command

        /// <summary>
        /// Store the private start Audio Conversation ICommand
        /// </summary>
        private DelegateCommand placeVoiceCallCommand;

        /// <summary>
        /// Gets the Start Audio Conversation Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected.</remarks>
        public ICommand PlaceVoiceCallCommand
        {
            get
            {
                if (this.placeVoiceCallCommand == null)
                {
                    this.placeVoiceCallCommand = new DelegateCommand(this.OnExecutePlaceVoiceCall, this.OnCanExecutePlaceVoiceCall);
                    if (this.placeVoiceCallCommand != null)
                    {
                        this.placeVoiceCallCommand.Description = "Place a voice call";
                        // Use Ctrl+2
                        this.placeVoiceCallCommand.GestureKey = System.Windows.Input.Key.D2;
                        this.placeVoiceCallCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        this.placeVoiceCallCommand.KeyGestureText = "Ctrl+2";
                    }
                }
                return this.placeVoiceCallCommand;
            }
        }

        /// <summary>
        /// Check if the Start Audio Conversation Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, audio is supported and a selected contact has a phone number, false otherwise.</returns>
        private bool OnCanExecutePlaceVoiceCall()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                if (ServicesClient.Instance.ConversationManager.Capabilities.StartAudioConversation)
                {
                    // This looks only at contacts selected in search results or the contact list.
                    // The execute path then calls with every selected contact via
                    // GetAllSelectedAsContacts, which may be a wider set.
                    if (CheckHasAtLeastOneContactGotPhoneDetails(this.menuSelection.GetSelectedContactsInSearchResultsAndContactListAsContacts()))
                    {
                        returnValue = true;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true as soon as one contact has a non-empty PhoneNumbers list. A null or empty
        /// input list, or contacts whose lists are all null or empty, gives false. Null contact
        /// entries are not skipped.
        /// </summary>
        private static bool CheckHasAtLeastOneContactGotPhoneDetails(List<Contact> selectedContacts)
        {
            var returnValue = false;
            if (selectedContacts != null && selectedContacts.Count > 0)
            {
                foreach (var contact in selectedContacts)
                {
                    if (contact.PhoneNumbers != null && contact.PhoneNumbers.Count > 0)
                    {
                        returnValue = true;
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Execute the Start Audio Conversation Command
        /// </summary>
        public void OnExecutePlaceVoiceCall()
        {
            if (this.OnCanExecutePlaceVoiceCall())
            {
                this.StartConversationWithSelectedContacts(new MediaType[1] { MediaType.Voice });
            }
            else
            {
                log.Warn("Start Audio Conversation Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Start Video Conversation Command

        /// <summary>
        /// Store the private Start Video Conversation ICommand
        /// </summary>
        private DelegateCommand placeVideoCallCommand;

        /// <summary>
        /// Gets the Start Video Conversation Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected.</remarks>
        public ICommand PlaceVideoCallCommand
        {
            get
            {
                if (this.placeVideoCallCommand == null)
                {
                    this.placeVideoCallCommand = new DelegateCommand(this.OnExecutePlaceVideoCall, this.OnCanExecutePlaceVideoCall);
                    if (this.placeVideoCallCommand != null)
                    {
                        this.placeVideoCallCommand.Description = "Place a video call";
                        // Use Ctrl+3
                        this.placeVideoCallCommand.GestureKey = System.Windows.Input.Key.D3;
                        this.placeVideoCallCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        this.placeVideoCallCommand.KeyGestureText = "Ctrl+3";
                    }
                }
                return this.placeVideoCallCommand;
            }
        }

        /// <summary>
        /// Check if the Start Video Conversation Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, video is supported and a selected contact has a phone number, false otherwise.</returns>
        private bool OnCanExecutePlaceVideoCall()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                if (ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation)
                {
                    if (CheckHasAtLeastOneContactGotPhoneDetails(this.menuSelection.GetSelectedContactsInSearchResultsAndContactListAsContacts()))
	                {
                        returnValue = true;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Start Video Conversation Command
        /// </summary>
        public void OnExecutePlaceVideoCall()
        {
            if (this.OnCanExecutePlaceVideoCall())
            {
                // Video calls are started with both Voice and Video, in that order.
                this.StartConversationWithSelectedContacts(new MediaType[2] { MediaType.Voice, MediaType.Video });
            }
            else
            {
                log.Warn("Start Video Conversation Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Start Meeting Command

        /// <summary>
        /// Store the private Start Meeting ICommand
        /// </summary>
        private DelegateCommand startMeetingCommand;

        /// <summary>
        /// Gets the Start Meeting Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected.</remarks>
        public ICommand StartMeetingCommand
        {
            get
            {
                if (this.startMeetingCommand == null)
                {
                    this.startMeetingCommand = new DelegateCommand(this.OnExecuteStartMeeting, this.OnCanExecuteStartMeeting);
                    if (this.startMeetingCommand != null)
                    {
                        this.startMeetingCommand.Description = "Start a meeting";
                        // Use Ctrl+4
                        this.startMeetingCommand.GestureKey = System.Windows.Input.Key.D4;
                        this.startMeetingCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        this.startMeetingCommand.KeyGestureText = "Ctrl+4";
                    }
                }
                return this.startMeetingCommand;
            }
        }

        /// <summary>
        /// Check if the Start Meeting Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and web conferences are supported, false otherwise.</returns>
        private bool OnCanExecuteStartMeeting()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                if (ServicesClient.Instance.ConversationManager.Capabilities.CreateWebConference)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Start Meeting Command
        /// </summary>
        public void OnExecuteStartMeeting()
        {
            if (this.OnCanExecuteStartMeeting())
            {
                this.StartConversationWithSelectedContacts(new MediaType[1] { MediaType.Web });
            }
            else
            {
                log.Warn("Start Meeting Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Create New Chat Room Command

        /// <summary>
        /// This defaults to false, so the new chat room starts empty until
        /// SetIncludeSelectedContactsInChatRoom(true) is called before the command runs.
        /// </summary>
        bool includeSelectedContactsInChatRoom;

        public void SetIncludeSelectedContactsInChatRoom(bool newValue)
        {
            includeSelectedContactsInChatRoom = newValue;
        }

        /// <summary>
        /// Store the private Create New Chat Room ICommand
        /// </summary>
        private DelegateCommand createNewChatRoomCommand;

        /// <summary>
        /// Gets the Create New Chat Room Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected or the new chat room capability does not exist.</remarks>
        public ICommand CreateNewChatRoomCommand
        {
            get
            {
                if (this.createNewChatRoomCommand == null)
                {
                    this.createNewChatRoomCommand = new DelegateCommand(this.OnExecuteCreateNewChatRoom, this.OnCanExecuteCreateNewChatRoom);
                    if (this.createNewChatRoomCommand != null)
                    {
                        this.createNewChatRoomCommand.Description = "Create a New Chat Room";
                    }
                }
                return this.createNewChatRoomCommand;
            }
        }

        /// <summary>
        /// Check if the Create New Chat Room Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and persistent group chat is supported, false otherwise.</returns>
        private bool OnCanExecuteCreateNewChatRoom()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                if (ServicesClient.Instance.ConversationManager.Capabilities.PersistentGroupChat)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Create New Chat Room Command
        /// </summary>
        public void OnExecuteCreateNewChatRoom()
        {
            if (this.OnCanExecuteCreateNewChatRoom())
            {
                // When the include flag is off, the shared static empty list is passed instead of
                // null. Callers must not add to it, because every instance shares it.
                List<Contact> selectedContacts = (this.includeSelectedContactsInChatRoom ? this.menuSelection.GetAllSelectedAsContacts() : EMPTY_CONTACTS);

                if (selectedContacts != null)
                {
                    ConversationHelper.StartNewChatRoom(selectedContacts);
                }
            }
            else
            {
                log.Warn("Start Video Conversation Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Options View Command

        /// <summary>
        /// Store the private Show Options ICommand
        /// </summary>
        private static DelegateCommand showOptionsCommand;

        /// <summary>
        /// Gets the Show Options Command.
        /// </summary>
        public static ICommand ShowOptionsCommand
        {
            get
            {
                if (MenuCommands.showOptionsCommand == null)
                {
                    // The command is static, so one instance and one gesture are shared by every
                    // MenuCommands object. It is enabled once service startup completes, not on
                    // sign-in.
                    MenuCommands.showOptionsCommand = new DelegateCommand(OnExecuteShowOptions, OnCanExecuteShowOptions);
                    if (MenuCommands.showOptionsCommand != null)
                    {
                        MenuCommands.showOptionsCommand.Description = "Open Options Window";
                        // Use Ctrl+Shift+P
                        MenuCommands.showOptionsCommand.GestureKey = System.Windows.Input.Key.P;
                        MenuCommands.showOptionsCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control | System.Windows.Input.ModifierKeys.Shift;
                        MenuCommands.showOptionsCommand.KeyGestureText = "Ctrl+Shift+P";
                    }
                }
                return MenuCommands.showOptionsCommand;
            }
        }

        /// <summary>
        /// Check if the Show Options Command can be executed.
        /// </summary>
        /// <returns>True If the current Service Startup is completed</returns>
        private static bool OnCanExecuteShowOptions()
        {
            // This checks startup completion instead of login, so options stay available while
            // signed out.
            return ServiceLocator.Instance.SessionService.IsServiceStartupComplete();
        }

        /// <summary>
        /// Execute the Show Options Command.
        /// </summary>
        public static void OnExecuteShowOptions()
        {
            if (MenuCommands.OnCanExecuteShowOptions())
            {
                ServiceLocator.Instance.WindowManager.ShowOptionsWindow();
            }
            else
            {
                log.Warn("Show Options Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Sign Out Command

        /// <summary>
        /// Store the private Sign Out ICommand
        /// </summary>
        private DelegateCommand signOutCommand;

        /// <summary>
        /// Gets the Sign Out Command.
        /// </summary>
        public ICommand SignOutCommand
        {
            get
            {
                if (this.signOutCommand == null)
                {
                    this.signOutCommand = new DelegateCommand(this.OnExecuteSignOut, this.OnCanExecuteSignOut);
                    if (this.signOutCommand != null)
                    {
                        this.signOutCommand.Description = "Sign Out";
                    }
                }
                return this.signOutCommand;
            }
        }

        /// <summary>
        /// Check if the Sign Out Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, false otherwise.</returns>
        private bool OnCanExecuteSignOut()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Sign Out Command.
        /// </summary>
        public void OnExecuteSignOut()
        {
            if (this.OnCanExecuteSignOut())
            {
                ServiceLocator.Instance.SessionService.Logout();
            }
            else
            {
                log.Warn("Sign Out Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Exit Application Command

        /// <summary>
        /// Store the private Exit Application ICommand
        /// </summary>
        private static DelegateCommand exitApplicationCommand;

        /// <summary>
        /// Gets the Exit Application Command.
        /// </summary>
        public static ICommand ExitApplicationCommand
        {
            get
            {
                if (MenuCommands.exitApplicationCommand == null)
                {
                    // There is no can-execute delegate, so exit is always available. The execute
                    // method performs no check.
                    MenuCommands.exitApplicationCommand = new DelegateCommand(OnExecuteExitApplication);
                    if (MenuCommands.exitApplicationCommand != null)
                    {
                        MenuCommands.exitApplicationCommand.Description = "Exit Application";
                    }
                }
                return MenuCommands.exitApplicationCommand;
            }
        }

        /// <summary>
        /// Execute the Exit Application Command
        /// </summary>
        public static void OnExecuteExitApplication()
        {
            ServiceLocator.Instance.SessionService.ExitApplication();
        }

        #endregion

        #region Show Conversation History Command

        /// <summary>
        /// Store the private Show History ICommand
        /// </summary>
        private static DelegateCommand<Contact> showConvHistoryCommand;

        /// <summary>
        /// Gets the View History Command.
        /// </summary>
        /// <remarks>The command will be disabled according to the current state.</remarks>
        public static ICommand ShowConvHistoryCommand
        {
            get
            {
                if (MenuCommands.showConvHistoryCommand == null)
                {
                    // This static command takes the contact as its parameter. The enable check
                    // ignores the contact and depends only on login.
                    MenuCommands.showConvHistoryCommand = new DelegateCommand<Contact>(MenuCommands.OnExecuteShowConvHistory, MenuCommands.OnCanExecuteShowConvHistory);
                    if (MenuCommands.showConvHistoryCommand != null)
                    {
                        MenuCommands.showConvHistoryCommand.Description = "Open Conversation History Window";
                        // Use Ctrl+Shift+H
                        MenuCommands.showConvHistoryCommand.GestureKey = System.Windows.Input.Key.H;
                        MenuCommands.showConvHistoryCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control | System.Windows.Input.ModifierKeys.Shift;
                        MenuCommands.showConvHistoryCommand.KeyGestureText = "Ctrl+Shift+H";
                    }
                }
                return MenuCommands.showConvHistoryCommand;
            }
        }

        /// <summary>
        /// Check if the Show Conversation Command can be executed.
        /// </summary>
        private static bool OnCanExecuteShowConvHistory(Contact contact)
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Show Conversation History Command.
        /// </summary>
        public static void OnExecuteShowConvHistory(Contact contact)
        {
            if (MenuCommands.OnCanExecuteShowConvHistory(contact))
            {
                ServiceLocator.Instance.WindowManager.ShowConversationListWindow(contact);
            }
            else
            {
                log.Warn("Show Conversation List Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Toggle Dial Pad Visibility Command

        /// <summary>
        /// Store the private Toggle Dial Pad Visibility ICommand
        /// </summary>
        private DelegateCommand toggleDialPadVisibilityCommand;

        /// <summary>
        /// Gets the Toggle Dial Pad Visibility Command.
        /// </summary>
        /// <remarks>The command will be disabled according to the current state.</remarks>
        public ICommand ToggleDialPadVisibilityCommand
        {
            get
            {
                if (this.toggleDialPadVisibilityCommand == null)
                {
                    this.toggleDialPadVisibilityCommand = new DelegateCommand(this.OnExecuteToggleDialPadVisibility, this.OnCanExecuteToggleDialPadVisibility);
                    if (this.toggleDialPadVisibilityCommand != null)
                    {
                        this.toggleDialPadVisibilityCommand.Description = "Open Phone Dialer";
                        // Use Ctrl+K
                        this.toggleDialPadVisibilityCommand.GestureKey = System.Windows.Input.Key.K;
                        this.toggleDialPadVisibilityCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        this.toggleDialPadVisibilityCommand.KeyGestureText = "Ctrl+K";
                    }
                }
                return this.toggleDialPadVisibilityCommand;
            }
        }

        /// <summary>
        /// Check if the Toggle Dial Pad Visibility Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and audio conversations are supported, false otherwise.</returns>
        private bool OnCanExecuteToggleDialPadVisibility()
        {
            bool toggleDialPadVisibilityReturnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ConversationManager.Capabilities.StartAudioConversation)
            {
                toggleDialPadVisibilityReturnValue = true;
            }

            return toggleDialPadVisibilityReturnValue;
        }

        /// <summary>
        /// Execute the Toggle Dial Pad Visibility Command
        /// </summary>
        public void OnExecuteToggleDialPadVisibility()
        {
            if (this.OnCanExecuteToggleDialPadVisibility())
            {
                ServiceLocator.Instance.WindowManager.ToggleDialPadWindowVisibility();
            }
            else
            {
                log.Warn("Show Dialpad Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Switch Phone Mode Command

        /// <summary>
        /// Store the private Switch Phone Mode ICommand
        /// </summary>
        private DelegateCommand switchPhoneModeCommand;

        /// <summary>
        /// Gets the Switch Phone Mode Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected.</remarks>
        public ICommand SwitchPhoneModeCommand
        {
            get
            {
                if (this.switchPhoneModeCommand == null)
                {
                    this.switchPhoneModeCommand = new DelegateCommand(this.OnExecuteSwitchPhoneMode, this.OnCanExecuteSwitchPhoneMode);
                    if (this.switchPhoneModeCommand != null)
                    {
                        this.switchPhoneModeCommand.Description = "Toggle Phone Mode";
                    }
                }
                return this.switchPhoneModeCommand;
            }
        }

        /// <summary>
        /// Check if the Switch Phone Mode Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and the phone mode can be set, false otherwise.</returns>
        private bool OnCanExecuteSwitchPhoneMode()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
            {
                if (ServicesClient.Instance.ConversationManager.Capabilities.SetPhoneMode)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Switch Phone Mode Command
        /// </summary>
        public void OnExecuteSwitchPhoneMode()
        {
            if (this.OnCanExecuteSwitchPhoneMode())
            {
                ServicesClient.Instance.ConversationManager.SwitchPhoneMode();
            }
            else
            {
                log.Warn("Switch Phone Mode Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Select Phone Device Window Command

        /// <summary>
        /// Store the private Show Select Phone Device Window ICommand
        /// </summary>
        private DelegateCommand showSelectPhoneDeviceWindowCommand;

        /// <summary>
        /// Gets the Show Select Phone Device Window Command.
        /// </summary>
        public ICommand ShowSelectPhoneDeviceWindowCommand
        {
            get
            {
                if (this.showSelectPhoneDeviceWindowCommand == null)
                {
                    this.showSelectPhoneDeviceWindowCommand = new DelegateCommand(this.OnExecuteShowSelectPhoneDeviceWindow, this.OnCanExecuteShowSelectPhoneDeviceWindow);
                    if (this.showSelectPhoneDeviceWindowCommand != null)
                    {
                        this.showSelectPhoneDeviceWindowCommand.Description = "Open Phone Device Selection Window";
                    }
                }
                return this.showSelectPhoneDeviceWindowCommand;
            }
        }

        /// <summary>
        /// Check if the Show Select Phone Device Window Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in</returns>
        private bool OnCanExecuteShowSelectPhoneDeviceWindow()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Show Select Phone Device Window Command.
        /// </summary>
        public void OnExecuteShowSelectPhoneDeviceWindow()
        {
            if (this.OnCanExecuteShowSelectPhoneDeviceWindow())
            {
                ServiceLocator.Instance.WindowManager.ShowDeviceSelectionWindow(false, null);
            }
            else
            {
                log.Warn("Show Select Phone Device Window Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Custom Message Window Command

        /// <summary>
        /// Store the private Show Custom Message Window ICommand
        /// </summary>
        private DelegateCommand showCustomMessageWindowCommand;

        /// <summary>
        /// Gets the Show Custom Message Window Command.
        /// </summary>
        public ICommand ShowCustomMessageWindowCommand
        {
            get
            {
                if (this.showCustomMessageWindowCommand == null)
                {
                    this.showCustomMessageWindowCommand = new DelegateCommand(this.OnExecuteShowCustomMessageWindow, this.OnCanExecuteShowCustomMessageWindow);
                    if (this.showCustomMessageWindowCommand != null)
                    {
                        this.showCustomMessageWindowCommand.Description = "Open Custom Status Message Window";
                    }
                }
                return this.showCustomMessageWindowCommand;
            }
        }

        /// <summary>
        /// Check if the Show Custom Message Window Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in</returns>
        private bool OnCanExecuteShowCustomMessageWindow()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Show Custom Message Window Command.
        /// </summary>
        public void OnExecuteShowCustomMessageWindow()
        {
            if (this.OnCanExecuteShowCustomMessageWindow())
            {
                ServiceLocator.Instance.WindowManager.ShowCustomMessageWindow();
            }
            else
            {
                log.Warn("Show Custom Message Window Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Out of Office Set Window Command

        /// <summary>
        /// Store the private Show Out of Office Set Window ICommand
        /// </summary>
        private DelegateCommand showOutOfOfficeSetWindowCommand;

        /// <summary>
        /// Gets the Show Out of Office Set Window Command.
        /// </summary>
        public ICommand ShowOutOfOfficeSetWindowCommand
        {
            get
            {
                if (this.showOutOfOfficeSetWindowCommand == null)
                {
                    this.showOutOfOfficeSetWindowCommand = new DelegateCommand(this.OnExecuteShowOutOfOfficeSetWindow, this.OnCanExecuteShowOutOfOfficeSetWindow);
                    if (this.showOutOfOfficeSetWindowCommand != null)
                    {
                        this.showOutOfOfficeSetWindowCommand.Description = "Open Out of Office Window";
                    }
                }
                return this.showOutOfOfficeSetWindowCommand;
            }
        }

        /// <summary>
        /// Check if the Show Out of Office Set Window Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in</returns>
        private bool OnCanExecuteShowOutOfOfficeSetWindow()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Show Out of Office Set Window Command.
        /// </summary>
        public void OnExecuteShowOutOfOfficeSetWindow()
        {
            if (this.OnCanExecuteShowOutOfOfficeSetWindow())
            {
                ServiceLocator.Instance.WindowManager.ShowOutOfOfficeSetWindow();
            }
            else
            {
                log.Warn("Show Out of Office Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region View Video Preview Command

        /// <summary>
        /// Store the private View Video Preview ICommand
        /// </summary>
        private DelegateCommand viewVideoPreviewCommand;

        /// <summary>
        /// Gets the View Video Preview Command.
        /// </summary>
        public ICommand ViewVideoPreviewCommand
        {
            get
            {
                if (this.viewVideoPreviewCommand == null)
                {
                    this.viewVideoPreviewCommand = new DelegateCommand(this.OnExecuteViewVideoPreview, this.OnCanExecuteViewVideoPreview);
                    if (this.viewVideoPreviewCommand != null)
                    {
                        this.viewVideoPreviewCommand.Description = "Open Video Preview Window";
                    }
                }
                return this.viewVideoPreviewCommand;
            }
        }

        /// <summary>
        /// Check if the View Video Preview Command can be executed.
        /// </summary>
        private bool OnCanExecuteViewVideoPreview()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the View Video Preview Command.
        /// </summary>
        public void OnExecuteViewVideoPreview()
        {
            if (this.OnCanExecuteViewVideoPreview())
            {
            }
            else
            {
                log.Warn("View Video Preview Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Set Calls to Always On Top Command

        /// <summary>
        /// Store the private Set Calls to Always On Top Command
        /// </summary>
        private DelegateCommand setCallsAlwaysOnTopCommand;

        /// <summary>
        /// Gets the Set Calls to Always On Top Command.
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand SetCallsAlwaysOnTopCommand
        {
            get
            {
                if (this.setCallsAlwaysOnTopCommand == null)
                {
                    this.setCallsAlwaysOnTopCommand = new DelegateCommand(this.OnExecuteSetCallsAlwaysOnTop, this.OnCanExecuteSetCallsAlwaysOnTop);
                    if (this.setCallsAlwaysOnTopCommand != null)
                    {
                        this.setCallsAlwaysOnTopCommand.Description = "Toggle Calls Always On Top Option";
                    }
                }
                return this.setCallsAlwaysOnTopCommand;
            }
        }

        /// <summary>
        /// Check if the Set calls to Always On Top Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in</returns>
        private bool OnCanExecuteSetCallsAlwaysOnTop()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Set Calls Always On Top Command.
        /// </summary>
        public void OnExecuteSetCallsAlwaysOnTop()
        {
            if (this.OnCanExecuteSetCallsAlwaysOnTop())
            {
            }
            else
            {
                log.Warn("SetCallsAlwaysOnTop Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Set Chats to Always On Top Command

        /// <summary>
        /// Store the private Set Chats to Always On Top Command
        /// </summary>
        private DelegateCommand setChatsAlwaysOnTopCommand;

        /// <summary>
        /// Gets the Set Chats to Always On Top Command.
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand SetChatsAlwaysOnTopCommand
        {
            get
            {
                if (this.setChatsAlwaysOnTopCommand == null)
                {
                    this.setChatsAlwaysOnTopCommand = new DelegateCommand(this.OnExecuteSetChatsAlwaysOnTop, this.OnCanExecuteSetChatsAlwaysOnTop);
                    if (this.setChatsAlwaysOnTopCommand != null)
                    {
                        this.setChatsAlwaysOnTopCommand.Description = "Toggle Chats Always On Top Option";
                    }
                }
                return this.setChatsAlwaysOnTopCommand;
            }
        }

        /// <summary>
        /// Check if the Set Chats to Always On Top Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in</returns>
        private bool OnCanExecuteSetChatsAlwaysOnTop()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Set Chats Always On Top Command.
        /// </summary>
        public void OnExecuteSetChatsAlwaysOnTop()
        {
            if (this.OnCanExecuteSetChatsAlwaysOnTop())
            {
            }
            else
            {
                log.Warn("SetChatsAlwaysOnTop Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Set Contact List to Always On Top Command

        /// <summary>
        /// Store the private Set Contact List to Always On Top Command
        /// </summary>
        private DelegateCommand setContactListAlwaysOnTopCommand;

        /// <summary>
        /// Gets the Set Contact List to Always On Top Command.
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand SetContactListAlwaysOnTopCommand
        {
            get
            {
                if (this.setContactListAlwaysOnTopCommand == null)
                {
                    this.setContactListAlwaysOnTopCommand = new DelegateCommand(this.OnExecuteSetContactListAlwaysOnTop, this.OnCanExecuteSetContactListAlwaysOnTop);
                    if (this.setContactListAlwaysOnTopCommand != null)
                    {
                        this.setContactListAlwaysOnTopCommand.Description = "Toggle Contact List Always On Top Option";
                    }
                }
                return this.setContactListAlwaysOnTopCommand;
            }
        }

        /// <summary>
        /// Check if the Set Contact List to Always On Top Command can be executed.
        /// </summary>
        private bool OnCanExecuteSetContactListAlwaysOnTop()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Set Contact List to Always On Top Command.
        /// </summary>
        public void OnExecuteSetContactListAlwaysOnTop()
        {
            if (this.OnCanExecuteSetContactListAlwaysOnTop())
            {
            }
            else
            {
                log.Warn("SetContactListAlwaysOnTop Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Name Command

        /// <summary>
        /// Store the private Sort Contacts by Name ICommand
        /// </summary>
        private DelegateCommand sortContactsByNameCommand;

        /// <summary>
        /// Gets the Sort Contacts by Name Command.
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand SortContactsByNameCommand
        {
            get
            {
                if (this.sortContactsByNameCommand == null)
                {
                    this.sortContactsByNameCommand = new DelegateCommand(this.OnExecuteSortContactsByName, this.OnCanExecuteSortContactsByName);
                    if (this.sortContactsByNameCommand != null)
                    {
                        this.sortContactsByNameCommand.Description = "Sort Contacts By Name";
                    }
                }
                return this.sortContactsByNameCommand;
            }
        }

        /// <summary>
        /// Check if the Sort Contacts by Name Command can be executed.
        /// </summary>
        private bool OnCanExecuteSortContactsByName()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Sort Contacts by Name Command.
        /// </summary>
        public void OnExecuteSortContactsByName()
        {
            if (this.OnCanExecuteSortContactsByName())
            {
                ServiceLocator.Instance.SettingsService.SaveContactListOrder(ContactListOrder.OrderByName);
            }
            else
            {
                log.Warn("Sort Contacts By Name Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Presence Status Command

        /// <summary>
        /// Store the private Sort Contacts by Status ICommand
        /// </summary>
        private DelegateCommand sortContactsByStatusCommand;

        /// <summary>
        /// Gets the Sort Contacts by Status Command.
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand SortContactsByStatusCommand
        {
            get
            {
                if (this.sortContactsByStatusCommand == null)
                {
                    this.sortContactsByStatusCommand = new DelegateCommand(this.OnExecuteSortContactsByStatus, this.OnCanExecuteSortContactsByStatus);
                    if (this.sortContactsByStatusCommand != null)
                    {
                        this.sortContactsByStatusCommand.Description = "Sort Contacts By Presence Status";
                    }
                }
                return this.sortContactsByStatusCommand;
            }
        }

        /// <summary>
        /// Check if the Sort Contacts by Status Command can be executed.
        /// </summary>
        private bool OnCanExecuteSortContactsByStatus()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Sort Contacts by Status Command.
        /// </summary>
        public void OnExecuteSortContactsByStatus()
        {
            if (this.OnCanExecuteSortContactsByStatus())
            {
                ServiceLocator.Instance.SettingsService.SaveContactListOrder(ContactListOrder.OrderByPresence);
            }
            else
            {
                log.Warn("Sort Contacts By Status Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Contact Pictures Command

        /// <summary>
        /// Store the private Toggle Show Contact Pictures ICommand
        /// </summary>
        private DelegateCommand showContactPicturesCommand;

        /// <summary>
        /// Gets the Toggle Show Contact Pictures Command.
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand ShowContactPicturesCommand
        {
            get
            {
                if (this.showContactPicturesCommand == null)
                {
                    this.showContactPicturesCommand = new DelegateCommand(this.OnExecuteShowContactPictures, this.OnCanExecuteShowContactPictures);
                    if (this.showContactPicturesCommand != null)
                    {
                        this.showContactPicturesCommand.Description = "Toggle Show Contact Picture Option";
                    }
                }
                return this.showContactPicturesCommand;
            }
        }

        /// <summary>
        /// Check if the Toggle Show Contact Pictures Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in</returns>
        private bool OnCanExecuteShowContactPictures()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Toggle Show Contact Pictures Command.
        /// </summary>
        public void OnExecuteShowContactPictures()
        {
            if (this.OnCanExecuteShowContactPictures())
            {
                // Each run flips the stored photo setting between true and false.
                if (!ConfigHelper.Instance.IsShowContactPhotos)
                {
                    ConfigHelper.Instance.IsShowContactPhotos = true;
                }
                else
                {
                    ConfigHelper.Instance.IsShowContactPhotos = false;
                }
            }
            else
            {
                log.Warn("Sort Contacts By Status Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Offline Contacts Command

        /// <summary>
        /// Store the private Toggle Show Offline Contacts ICommand
        /// </summary>
        private DelegateCommand showOfflineContactsCommand;

        /// <summary>
        /// Gets the Toggle Show Offline Contacts Command
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand ShowOfflineContactsCommand
        {
            get
            {
                if (this.showOfflineContactsCommand == null)
                {
                    this.showOfflineContactsCommand = new DelegateCommand(this.OnExecuteShowOfflineContacts, this.OnCanExecuteShowOfflineContacts);
                    if (this.showOfflineContactsCommand != null)
                    {
                        this.showOfflineContactsCommand.Description = "Toggle Show Offline Contact Option";
                    }
                }
                return this.showOfflineContactsCommand;
            }
        }

        /// <summary>
        /// Check if the Toggle Show Offline Contacts Command can be executed.
        /// </summary>
        private bool OnCanExecuteShowOfflineContacts()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Toggle Show Offline Contacts Command
        /// </summary>
        public void OnExecuteShowOfflineContacts()
        {
            if (this.OnCanExecuteShowOfflineContacts())
            {
            }
            else
            {
                log.Warn("Show Offline Contacts Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Select Active Chat Command

        /// <summary>
        /// Store the private Select Active Chat ICommand
        /// </summary>
        private DelegateCommand<Conversation> selectActiveChatCommand;

        /// <summary>
        /// Gets the Select Active Chat Command.
        /// </summary>
        public ICommand SelectActiveChatCommand
        {
            get
            {
                if (this.selectActiveChatCommand == null)
                {
                    this.selectActiveChatCommand = new DelegateCommand<Conversation>(this.OnExecuteSelectActiveChat, this.OnCanExecuteSelectActiveChat);
                }
                return this.selectActiveChatCommand;
            }
        }

        /// <summary>
        /// Check if the Select Active Chat Command can be executed.
        /// </summary>
        private bool OnCanExecuteSelectActiveChat(Conversation selectedChat)
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Select Active Chat Command.
        /// </summary>
        public void OnExecuteSelectActiveChat(Conversation selectedChat)
        {
        }

        #endregion

        #region Select Active Call Command

        /// <summary>
        /// Store the private Select Active Call ICommand
        /// </summary>
        private DelegateCommand<Conversation> selectActiveCallCommand;

        /// <summary>
        /// Gets the Select Active Call Command.
        /// </summary>
        public ICommand SelectActiveCallCommand
        {
            get
            {
                if (this.selectActiveCallCommand == null)
                {
                    this.selectActiveCallCommand = new DelegateCommand<Conversation>(this.OnExecuteSelectActiveCall, this.OnCanExecuteSelectActiveCall);
                }
                return this.selectActiveCallCommand;
            }
        }

        /// <summary>
        /// Check if the Select Active Call Command can be executed.
        /// </summary>
        private bool OnCanExecuteSelectActiveCall(Conversation selectedChat)
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Select Active Call Command.
        /// </summary>
        public void OnExecuteSelectActiveCall(Conversation selectedChat)
        {
        }

        #endregion

        #region Show Add Contact Window Command

        /// <summary>
        /// Store the private Show Add Contact ICommand
        /// </summary>
        private DelegateCommand showAddContactCommand;

        /// <summary>
        /// Gets the Show Add Contact Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected or the Contact Management capability does not exist.</remarks>
        public ICommand ShowAddContactCommand
        {
            get
            {
                if (this.showAddContactCommand == null)
                {
                    this.showAddContactCommand = new DelegateCommand(this.OnExecuteShowAddContact, this.OnCanExecuteShowAddContact);
                    if (this.showAddContactCommand != null)
                    {
                        this.showAddContactCommand.Description = "Open Add New Contact Window";

                        // Use Ctrl+N
                        this.showAddContactCommand.GestureKey = System.Windows.Input.Key.N;
                        this.showAddContactCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        this.showAddContactCommand.KeyGestureText = "Ctrl+N";
                    }
                }
                return this.showAddContactCommand;
            }
        }

        /// <summary>
        /// Check if the Show Add Contact Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and contact management is supported, false otherwise.</returns>
        private bool OnCanExecuteShowAddContact()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Show Add Contact Command.
        /// </summary>
        public void OnExecuteShowAddContact()
        {
            if (this.OnCanExecuteShowAddContact())
            {
                ServiceLocator.Instance.WindowManager.ShowAddContactWindow();
            }
            else
            {
                log.Warn("Show Add Contact Window Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Edit Contact Details Command

        /// <summary>
        /// Store the private Edit Contact Details ICommand
        /// </summary>
        private DelegateCommand showEditContactDetailsCommand;

        /// <summary>
        /// Gets the Edit Contact Details Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected, the Contact Management capability does not exist, or no contact is selected.</remarks>
        public ICommand ShowEditContactDetailsCommand
        {
            get
            {
                if (this.showEditContactDetailsCommand == null)
                {
                    this.showEditContactDetailsCommand = new DelegateCommand(this.OnExecuteShowEditContactDetails, this.OnCanExecuteShowEditContactDetails);
                    if (this.showEditContactDetailsCommand != null)
                    {
                        this.showEditContactDetailsCommand.Description = "Open Edit Contact Details Window";
                    }
                }
                return this.showEditContactDetailsCommand;
            }
        }

        /// <summary>
        /// Check if the Edit Contact Details Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, contact management is supported and a contact is selected, false otherwise.</returns>
        private bool OnCanExecuteShowEditContactDetails()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement && this.menuSelection.AreAnyContactsInContactListOrSearchResultsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Edit Contact Details Command.
        /// </summary>
        public void OnExecuteShowEditContactDetails()
        {
            if (this.OnCanExecuteShowEditContactDetails())
            {
                Contact firstSelectedContact = this.menuSelection.GetFirstSelectedContactInContactListOrSearchResult();
                if (firstSelectedContact != null)
                {
                    ServiceLocator.Instance.WindowManager.ShowEditContactDetailsWindow(firstSelectedContact);
                }
            }
            else
            {
                log.Warn("Edit Contact Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Contact Card Command

        /// <summary>
        /// Store the private Show Contact Card ICommand
        /// </summary>
        private DelegateCommand<ContextMenu> showContactCardCommand;

        /// <summary>
        /// Gets the Show Contact Card Command
        /// </summary>
        /// <remarks>The command will be disabled according to the client state.</remarks>
        public ICommand ShowContactCardCommand
        {
            get
            {
                if (this.showContactCardCommand == null)
                {
                    this.showContactCardCommand = new DelegateCommand<ContextMenu>(OnExecuteShowContactCard, OnCanExecuteShowContactCard);
                    if (this.showContactCardCommand != null)
                    {
                        this.showContactCardCommand.Description = "Open Contact Card";
                        // Use Ctrl+I
                        this.showContactCardCommand.GestureKey = System.Windows.Input.Key.I;
                        this.showContactCardCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        this.showContactCardCommand.KeyGestureText = "Ctrl+I";
                    }
                }
                return this.showContactCardCommand;
            }
        }

        /// <summary>
        /// Check if the Show Contact Card Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and any contact is selected.</returns>
        private bool OnCanExecuteShowContactCard(ContextMenu contextMenu)
        {
            bool returnValue = false;

            // The enable check uses any selected contact or search result. It is broader than the
            // contact-list-only check used by edit, block and unblock.
            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && this.menuSelection.AreAnyContactsOrSearchResultsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Show Contact Card Command.
        /// </summary>
        public void OnExecuteShowContactCard(ContextMenu contextMenu)
        {
            if (this.OnCanExecuteShowContactCard(contextMenu))
            {
                // Only the first selected contact's card opens, even when several are selected.
                Contact firstSelectedContact = this.menuSelection.GetFirstSelectedContactOrSearchResult();
                if (firstSelectedContact != null)
                {
                    // The owning window is found from the context menu when one is passed as the
                    // command parameter. A keyboard gesture passes no menu, so the owner is null.
                    Window sender = (contextMenu != null) ? Window.GetWindow(contextMenu) : null;
                    ServiceLocator.Instance.WindowManager.ShowContactCardWindow(firstSelectedContact, true, sender);
                }
            }
            else
            {
                log.Warn("View Profile Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Directory Search View Command

        /// <summary>
        /// Store the private Show Directory Search View ICommand
        /// </summary>
        private DelegateCommand showDirectorySearchCommand;

        /// <summary>
        /// Gets the Show Directory Search View Command.
        /// </summary>
        /// <remarks>The command will be disabled if the user is not logged in.</remarks>
        public ICommand ShowDirectorySearchCommand
        {
            get
            {
                if (this.showDirectorySearchCommand == null)
                {
                    this.showDirectorySearchCommand = new DelegateCommand(this.OnExecuteShowDirectorySearch, this.OnCanExecuteShowDirectorySearch);
                    if (this.showDirectorySearchCommand != null)
                    {
                        this.showDirectorySearchCommand.Description = "Open Search Directory Window";
                        // Use Ctrl+Shift+D
                        this.showDirectorySearchCommand.GestureKey = System.Windows.Input.Key.D;
                        this.showDirectorySearchCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control | System.Windows.Input.ModifierKeys.Shift;
                        this.showDirectorySearchCommand.KeyGestureText = "Ctrl+Shift+D";
                    }
                }
                return this.showDirectorySearchCommand;
            }
        }

        /// <summary>
        /// Check if the Show Directory Search View Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in</returns>
        private bool OnCanExecuteShowDirectorySearch()
        {
            return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
        }

        /// <summary>
        /// Execute the Show Search Directory View Command.
        /// </summary>
        public void OnExecuteShowDirectorySearch()
        {
            if (this.OnCanExecuteShowDirectorySearch())
            {
                ServiceLocator.Instance.WindowManager.ShowDirectorySearchWindow(null);
            }
            else
            {
                log.Warn("Search Directory Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Block Contact Command

        /// <summary>
        /// Store the private Block Contact ICommand
        /// </summary>
        private DelegateCommand blockContactCommand;

        /// <summary>
        /// Gets the Block Contact Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected, or the Contact Management config value is false.</remarks>
        public ICommand BlockContactCommand
        {
            get
            {
                if (this.blockContactCommand == null)
                {
                    this.blockContactCommand = new DelegateCommand(this.OnExecuteBlockContact, this.OnCanExecuteBlockContact);
                    if (this.blockContactCommand != null)
                    {
                        this.blockContactCommand.Description = "Block Contact";
                    }
                }
                return this.blockContactCommand;
            }
        }

        /// <summary>
        /// Check if the Block Contact Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, contact management is supported and a contact is selected, false otherwise.</returns>
        private bool OnCanExecuteBlockContact()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement && this.menuSelection.AreAnyContactsInContactListOrSearchResultsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Block Contact Command.
        /// </summary>
        public void OnExecuteBlockContact()
        {
            if (this.OnCanExecuteBlockContact())
            {
                // Block and unblock act on the first selected contact only. The rest of a
                // multi-selection is left unchanged.
                Contact firstSelectedContact = this.menuSelection.GetFirstSelectedContactInContactListOrSearchResult();
                if (firstSelectedContact != null)
                {
                    firstSelectedContact.Blocked = true;
                }
            }
            else
            {
                log.Warn("Block Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Unblock Contact Command

        /// <summary>
        /// Store the private Unblock Contact ICommand
        /// </summary>
        private DelegateCommand unblockContactCommand;

        /// <summary>
        /// Gets the Unblock Contact Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected, the Contact Management capability does not exist, or no contact is selected.</remarks>
        public ICommand UnblockContactCommand
        {
            get
            {
                if (this.unblockContactCommand == null)
                {
                    this.unblockContactCommand = new DelegateCommand(this.OnExecuteUnblockContact, this.OnCanExecuteUnblockContact);
                    if (this.unblockContactCommand != null)
                    {
                        this.unblockContactCommand.Description = "Unblock Contact";
                    }
                }
                return this.unblockContactCommand;
            }
        }

        /// <summary>
        /// Check if the Unblock Contact Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, contact management is supported and a contact is selected, false otherwise.</returns>
        private bool OnCanExecuteUnblockContact()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement && this.menuSelection.AreAnyContactsInContactListOrSearchResultsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Unblock Contact Command.
        /// </summary>
        public void OnExecuteUnblockContact()
        {
            if (this.OnCanExecuteUnblockContact())
            {
                Contact firstSelectedContact = this.menuSelection.GetFirstSelectedContactInContactListOrSearchResult();
                if (firstSelectedContact != null)
                {
                    firstSelectedContact.Blocked = false;
                }
            }
            else
            {
                log.Warn("Unblock Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Move Contacts Into Group Command

        /// <summary>
        /// Store the private Move Item Into Group ICommand
        /// </summary>
        private DelegateCommand<ContactGroup> moveItemsIntoGroupCommand;

        /// <summary>
        /// Gets the Move Item Into Group Command.
        /// </summary>
        /// <remarks>The command will be disabled according to the current client state and the Contact Manager capabilities.</remarks>
        public ICommand MoveItemsIntoGroupCommand
        {
            get
            {
                if (this.moveItemsIntoGroupCommand == null)
                {
                    this.moveItemsIntoGroupCommand = new DelegateCommand<ContactGroup>(this.OnExecuteMoveItemsIntoGroup, this.OnCanExecuteMoveItemsIntoGroup);
                    if (this.moveItemsIntoGroupCommand != null)
                    {
                        this.moveItemsIntoGroupCommand.Description = "Move Items From One Group To Another Group";
                    }
                }
                return this.moveItemsIntoGroupCommand;
            }
        }

        /// <summary>
        /// Check if the Move Item Into Group Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, contact management is supported and only contact list items are selected, false otherwise.</returns>
        private bool OnCanExecuteMoveItemsIntoGroup(ContactGroup destGroup)
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement && this.menuSelection.AreOnlyContactListItemsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Move Contacts Into Group Command.
        /// </summary>
        public void OnExecuteMoveItemsIntoGroup(ContactGroup destinationGroup)
        {
            if (this.OnCanExecuteMoveItemsIntoGroup(destinationGroup))
            {
                // Each selected list item carries its own source group, so items from different
                // groups move from their respective groups.
                List<ContactListItem> selectedContactListItems = this.menuSelection.GetSelectedContactListItems();

                if (selectedContactListItems != null && selectedContactListItems.Count > 0)
                {
                    foreach (ContactListItem cli in selectedContactListItems)
                    {
                        // Items whose contact is already in the destination group are skipped. The
                        // check compares contact ids, not list-item references, so a contact
                        // selected from two source groups moves only once if the first move lands
                        // it there.
                        if (cli != null && !ItemIsAlreadyInDestinationGroup(cli, destinationGroup))
                        {
                            MenuCommands.MoveContactFromGroupToGroup(cli.Contact, cli.Group, destinationGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true of the item is already in the desitnation group.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="destinationGroup"></param>
        public static bool ItemIsAlreadyInDestinationGroup(object item, ContactGroup destinationGroup)
        {
            // The casts are tried in the order list item, contact, group. A ContactListItem is
            // tested by its contained Contact, not by the group it sits in.
            ContactListItem contactListItem = item as ContactListItem;

            if (contactListItem != null)
            {
                // Item is a contact list item
                return MenuCommands.ContactIsAlreadyInGroup(contactListItem.Contact, destinationGroup);
            }
            else
            {
                Contact contact = item as Contact;
                if (contact != null)
                {
                    // Item is a contact
                    return MenuCommands.ContactIsAlreadyInGroup(contact, destinationGroup);
                }
                else
                {
                    // Item is a group
                    ContactGroup group = item as ContactGroup;
                    // When the item is a group, it counts as "already in" the destination only
                    // when the ids match. Any other object type returns false. destinationGroup
                    // must not be null, or this dereference throws.
                    return (group != null && group.ContactGroupId == destinationGroup.ContactGroupId);
                }
            }
        }

        /// <summary>
        /// Determines if the given contact is already part of the destination group.
        /// </summary>
        /// <param name="contact">Contact to test</param>
        /// <param name="group">Group to test</param>
        /// <returns>True if the contact is already in the group, false otherwise.</returns>
        private static bool ContactIsAlreadyInGroup(Contact contact, ContactGroup group)
        {
            // This is a linear scan of the group's contacts that compares ContactId with Equals.
            // An empty group always yields false. Neither argument may be null.
            foreach (Contact groupContact in group.Contacts)
            {
                if (groupContact.ContactId.Equals(contact.ContactId))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Copy Contacts Into Group Command

        /// <summary>
        /// Store the private Copy Item Into Group ICommand
        /// </summary>
        private DelegateCommand<ContactGroup> copyItemsIntoGroupCommand;

        /// <summary>
        /// Gets the Copy Item Into Group Command.
        /// </summary>
        /// <remarks>The command will be disabled according to the current client state and the Contact Manager capabilities.</remarks>
        public ICommand CopyItemsIntoGroupCommand
        {
            get
            {
                if (this.copyItemsIntoGroupCommand == null)
                {
                    this.copyItemsIntoGroupCommand = new DelegateCommand<ContactGroup>(this.OnExecuteCopyItemsIntoGroup, this.OnCanExecuteCopyItemsIntoGroup);
                    if (this.copyItemsIntoGroupCommand != null)
                    {
                        this.copyItemsIntoGroupCommand.Description = "Copy Items From One Group To Another Group";
                    }
                }
                return this.copyItemsIntoGroupCommand;
            }
        }

        /// <summary>
        /// Check if the Copy Item Into Group Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, contact management is supported and only contact list items are selected, false otherwise.</returns>
        private bool OnCanExecuteCopyItemsIntoGroup(ContactGroup destGroup)
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement && this.menuSelection.AreOnlyContactListItemsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Copy Contact Into Group Command.
        /// </summary>
        public void OnExecuteCopyItemsIntoGroup(ContactGroup destinationGroup)
        {
            if (this.OnCanExecuteCopyItemsIntoGroup(destinationGroup))
            {
                List<ContactListItem> selectedContactListItems = this.menuSelection.GetSelectedContactListItems();

                if (selectedContactListItems != null && selectedContactListItems.Count > 0)
                {
                    foreach (ContactListItem cli in selectedContactListItems)
                    {
                        if (cli != null && !ItemIsAlreadyInDestinationGroup(cli, destinationGroup))
                        {
                            MenuCommands.CopyContactFromGroupToGroup(cli.Contact, cli.Group, destinationGroup);
                        }
                    }
                }
            }
        }

        #endregion

        #region Show Create Group Window Command

        /// <summary>
        /// Store the private Show Create Group Window ICommand
        /// </summary>
        private DelegateCommand showCreateGroupWindowCommand;

        /// <summary>
        /// Gets the Show Create Group Window Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected or the Contact Management capability does not exist.</remarks>
        public ICommand ShowCreateGroupWindowCommand
        {
            get
            {
                if (this.showCreateGroupWindowCommand == null)
                {
                    this.showCreateGroupWindowCommand = new DelegateCommand(this.OnExecuteShowCreateGroupWindow, this.OnCanExecuteShowCreateGroupWindow);
                    if (this.showCreateGroupWindowCommand != null)
                    {
                        this.showCreateGroupWindowCommand.Description = "Open Create Group Window";
                    }
                }
                return this.showCreateGroupWindowCommand;
            }
        }

        /// <summary>
        /// Check if the Show Create Group Window Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and contact management is supported, false otherwise.</returns>
        private bool OnCanExecuteShowCreateGroupWindow()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Show Create Group Window Command.
        /// </summary>
        public void OnExecuteShowCreateGroupWindow()
        {
            if (this.OnCanExecuteShowCreateGroupWindow())
            {
                ServiceLocator.Instance.WindowManager.ShowCreateGroupWindow();
            }
            else
            {
                log.Warn("Create New Group Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Rename Group Window Command

        /// <summary>
        /// Store the private Show Rename Group Window ICommand
        /// </summary>
        private DelegateCommand showRenameGroupWindowCommand;

        /// <summary>
        /// Gets the Show Rename Group Window Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected, the Contact Management capability does not exist, or the user has not selected any groups.</remarks>
        public ICommand ShowRenameGroupWindowCommand
        {
            get
            {
                if (this.showRenameGroupWindowCommand == null)
                {
                    this.showRenameGroupWindowCommand = new DelegateCommand(this.OnExecuteShowRenameGroupWindow, this.OnCanExecuteShowRenameGroupWindow);
                    if (this.showRenameGroupWindowCommand != null)
                    {
                        this.showRenameGroupWindowCommand.Description = "Open Rename Group Window";
                    }
                }
                return this.showRenameGroupWindowCommand;
            }
        }

        /// <summary>
        /// Check if the Show Rename Group Window Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, contact management is supported, and the user has selected any groups, false otherwise.</returns>
        private bool OnCanExecuteShowRenameGroupWindow()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement && this.menuSelection.AreAnyGroupsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Show Rename Group Window Command.
        /// </summary>
        public void OnExecuteShowRenameGroupWindow()
        {
            if (this.OnCanExecuteShowRenameGroupWindow())
            {
                ContactGroup firstSelectedGroup = this.menuSelection.GetFirstSelectedGroup();
                if (firstSelectedGroup != null)
                {
                    ServiceLocator.Instance.WindowManager.ShowRenameGroupWindow(firstSelectedGroup);
                }
            }
            else
            {
                log.Warn("Rename Group Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Delete Contact List Items Command (Group or Contact)

        /// <summary>
        /// Store the private Delete Contact List Items ICommand
        /// </summary>
        private DelegateCommand deleteContactListItemsCommand;

        /// <summary>
        /// Gets the Delete Contact List Items Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected, the Contact Management capability does not exist, or the user has not selected only contact list items.</remarks>
        public ICommand DeleteContactListItemsCommand
        {
            get
            {
                if (this.deleteContactListItemsCommand == null)
                {
                    this.deleteContactListItemsCommand = new DelegateCommand(this.OnExecuteDeleteContactListItems, this.OnCanExecuteDeleteContactListItems);
                    if (this.deleteContactListItemsCommand != null)
                    {
                        this.deleteContactListItemsCommand.Description = "Delete Contacts And/Or Groups";

                        // Use Delete Key
                        this.deleteContactListItemsCommand.GestureKey = System.Windows.Input.Key.Delete;
                        // The Delete gesture has no modifier, so it fires on a bare Delete key
                        // press wherever this command's gesture is bound.
                        this.deleteContactListItemsCommand.GestureModifier = System.Windows.Input.ModifierKeys.None;
                        this.deleteContactListItemsCommand.KeyGestureText = "Del";
                    }
                }
                return this.deleteContactListItemsCommand;
            }
        }

        /// <summary>
        /// Check if the Delete Contact List Items Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in, contact management is supported, and the user has selected only contact list items, false otherwise.</returns>
        private bool OnCanExecuteDeleteContactListItems()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement && this.menuSelection.AreOnlyContactListItemsSelected())
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Delete Contact List Items Command.
        /// </summary>
        public void OnExecuteDeleteContactListItems()
        {
            if (this.OnCanExecuteDeleteContactListItems())
            {                
                List<ContactGroup> selectedGroups = this.menuSelection.GetSelectedGroups();

                // Groups are removed only when at least one is selected and the user confirms. The
                // contact removal below runs either way, so declining the prompt still deletes the
                // selected contacts.
                if (selectedGroups != null && selectedGroups.Count > 0 && ServiceLocator.Instance.WindowManager.DeleteGroupConfirmation())
                {                   
                    foreach (ContactGroup group in selectedGroups)
                    {
                        group.Remove();
                    }
                }

                // The selection is read again after the groups are removed, so it reflects
                // whatever the selection holds at that point.
                List<ContactListItem> selectedContactListItems = this.menuSelection.GetSelectedContactListItems();

                if (selectedContactListItems != null && selectedContactListItems.Count > 0)
                {
                    ServicesClient.Instance.ContactManager.RemoveContactsFromGroups(selectedContactListItems);
                }
            }
            else
            {
                log.Warn("Delete Selected Contacts Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Help Topics Command

        /// <summary>
        /// Store the private Show Help Topics ICommand
        /// </summary>
        private DelegateCommand showHelpTopicsCommand;

        /// <summary>
        /// Gets the Show Help Topics Command.
        /// </summary>
        public ICommand ShowHelpTopicsCommand
        {
            get
            {
                if (this.showHelpTopicsCommand == null)
                {
                    // There is no can-execute delegate, so help is available even when signed out.
                    this.showHelpTopicsCommand = new DelegateCommand(this.OnExecuteShowHelpTopics);
                    if (this.showHelpTopicsCommand != null)
                    {
                        this.showHelpTopicsCommand.Description = "Open Help Topics";
                        // Use "F1"
                        this.showHelpTopicsCommand.GestureKey = System.Windows.Input.Key.F1;
                        this.showHelpTopicsCommand.GestureModifier = System.Windows.Input.ModifierKeys.None;
                        this.showHelpTopicsCommand.KeyGestureText = "F1";
                    }
                }
                return this.showHelpTopicsCommand;
            }
        }

        /// <summary>
        /// Execute the Show Help Topics Command.
        /// </summary>
        public void OnExecuteShowHelpTopics()
        {
            // Launch the user help web page or file
            BrowserAndEmailLauncher.LaunchBrowserOrEmail(HelpFileLocalizationHelper.UserHelpIndex);
        }

        #endregion

        #region Enable Detailed Logging Command

        /// <summary>
        /// Store the private Enable Detailed Logging ICommand
        /// </summary>
        private DelegateCommand enableDetailLoggingCommand;

        /// <summary>
        /// Gets the Enable Detailed Logging Command.
        /// </summary>
        /// <remarks>The command is always enabled.</remarks>
        public ICommand EnableDetailLoggingCommand
        {
            get
            {
                if (this.enableDetailLoggingCommand == null)
                {
                    this.enableDetailLoggingCommand = new DelegateCommand(this.OnExecuteEnableDetailLogging);
                    if (this.enableDetailLoggingCommand != null)
                    {
                        this.enableDetailLoggingCommand.Description = "Toggle Enable Detailed Logging Option";
                    }
                }
                return this.enableDetailLoggingCommand;
            }
        }

        /// <summary>
        /// Execute the Enable Detailed Logging Command.
        /// </summary>
        public void OnExecuteEnableDetailLogging()
        {
            // This reads the current setting and saves its inverse, so each run toggles detailed
            // logging.
            ServiceLocator.Instance.SettingsService.SaveEnableDetailLogging(!ServiceLocator.Instance.SettingsService.IsEnableDetailLogging);
        }

        #endregion

        #region Create Problem Report Command

        /// <summary>
        /// Store the private Create Problem Report ICommand
        /// </summary>
        private DelegateCommand createProblemReportCommand;

        /// <summary>
        /// Gets the Create Problem Report Command.
        /// </summary>
        /// <remarks>The command will always return true.</remarks>
        public ICommand CreateProblemReportCommand
        {
            get
            {
                if (this.createProblemReportCommand == null)
                {
                    this.createProblemReportCommand = new DelegateCommand(this.OnExecuteCreateProblemReport);
                    if (this.createProblemReportCommand != null)
                    {
                        this.createProblemReportCommand.Description = "Open Create Problem Reporting Tool";
                    }
                }
                return this.createProblemReportCommand;
            }
        }

        /// <summary>
        /// Execute the Create Problem Report Command.
        /// </summary>
        public void OnExecuteCreateProblemReport()
        {
            ProblemReportingWrapper prw = new ProblemReportingWrapper();
            prw.GenerateReport();
        }

        #endregion

        #region Show Call Stats Window Command

        /// <summary>
        /// Store the private Show Call Stats Window ICommand
        /// </summary>
        private DelegateCommand showCallStatsCommand;

        /// <summary>
        /// Gets the Show Call Stats Window Command.
        /// </summary>
        public ICommand ShowCallStatsCommand
        {
            get
            {
                if (this.showCallStatsCommand == null)
                {
                    this.showCallStatsCommand = new DelegateCommand(this.OnExecuteShowCallStats, this.OnCanExecuteShowCallStats);
                    if (this.showCallStatsCommand != null)
                    {
                        this.showCallStatsCommand.Description = "Open Call Statistics Window";
                    }
                }
                return this.showCallStatsCommand;
            }
        }

        /// <summary>
        /// Check if the Show Call Stats Window Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and audio conversations are supported.</returns>
        private bool OnCanExecuteShowCallStats()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ConversationManager.Capabilities.StartAudioConversation)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Show Call Stats Window Command.
        /// </summary>
        public void OnExecuteShowCallStats()
        {
            if (this.OnCanExecuteShowCallStats())
            {
                ServiceLocator.Instance.WindowManager.ShowCallStatisticsWindow();
            }
            else
            {
                log.Warn("Show Call Stats Window Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Show Server Health Command

        /// <summary>
        /// Store the private Show Server Health ICommand
        /// </summary>
        private DelegateCommand showServerHealthCommand;

        /// <summary>
        /// Gets the Show Server Health Command.
        /// </summary>
        /// <remarks>The command will always return true.</remarks>
        public ICommand ShowServerHealthCommand
        {
            get
            {
                if (this.showServerHealthCommand == null)
                {
                    this.showServerHealthCommand = new DelegateCommand(this.OnExecuteShowServerHealth);
                    if (this.showServerHealthCommand != null)
                    {
                        this.showServerHealthCommand.Description = "Open Server Health Window";
                    }
                }
                return this.showServerHealthCommand;
            }
        }

        /// <summary>
        /// Execute the Show Server Health Command.
        /// </summary>
        public void OnExecuteShowServerHealth()
        {
            ServiceLocator.Instance.WindowManager.ShowServerHealthWindow(false);
        }

        #endregion

        #region Show About Box Command

        /// <summary>
        /// Store the private Show About Box ICommand
        /// </summary>
        private DelegateCommand showAboutBoxCommand;

        /// <summary>
        /// Gets the Show About Box Command.
        /// </summary>
        /// <remarks>The command will always return true.</remarks>
        public ICommand ShowAboutBoxCommand
        {
            get
            {
                if (this.showAboutBoxCommand == null)
                {
                    this.showAboutBoxCommand = new DelegateCommand(this.OnExecuteShowAboutBox);
                    if (this.showAboutBoxCommand != null)
                    {
                        this.showAboutBoxCommand.Description = "Open About Box";
                    }
                }
                return this.showAboutBoxCommand;
            }
        }

        /// <summary>
        /// Execute the Show About Box Command.
        /// </summary>
        public void OnExecuteShowAboutBox()
        {
            ServiceLocator.Instance.WindowManager.ShowAboutWindow();
        }

        #endregion

        #region Add Contact Command

        /// <summary>
        /// Store the private Add Contact ICommand
        /// </summary>
        private DelegateCommand addContactCommand;

        /// <summary>
        /// Gets the Add Contact Command.
        /// </summary>
        /// <remarks>The command will be disabled if we are not connected or the Contact Management capability does not exist.</remarks>
        public ICommand AddContactCommand
        {
            get
            {
                if (this.addContactCommand == null)
                {
                    this.addContactCommand = new DelegateCommand(this.OnExecuteAddContact, this.OnCanExecuteAddContact);
                    if (this.addContactCommand != null)
                    {
                        this.addContactCommand.Description = "Add contact";

                        // Use Ctrl+N
                        this.addContactCommand.GestureKey = System.Windows.Input.Key.N;
                        this.addContactCommand.GestureModifier = System.Windows.Input.ModifierKeys.Control;
                        // This uses the same Ctrl+N gesture as ShowAddContactCommand. Which
                        // command receives the gesture depends on where each is bound.
                        this.addContactCommand.KeyGestureText = "Ctrl+N";
                    }
                }
                return this.addContactCommand;
            }
        }

        /// <summary>
        /// Check if the Add Contact Command can be executed.
        /// </summary>
        /// <returns>True if the user is logged in and contact management is supported, false otherwise.</returns>
        private bool OnCanExecuteAddContact()
        {
            bool returnValue = false;

            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() && ServicesClient.Instance.ContactManager.Capabilities.ContactManagement)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Execute the Add Contact Command.
        /// </summary>
        public void OnExecuteAddContact()
        {
            if (this.OnCanExecuteAddContact())
            {
                // The contact is added to the group from GetInitialContactGroup. If either the
                // contact or the group is null, a warning is logged and nothing is added.
                Contact selectedContact = this.menuSelection.GetFirstSelectedContactOrSearchResult();

                ContactGroup initialGroup = ContactUtils.GetInitialContactGroup();

                if (initialGroup != null && selectedContact != null)
                {
                    ContactUtils.AddToContactList(initialGroup, selectedContact);
                }
                else
                {
                    log.Warn("Add Contact Command Executed When contact or group null");
                }
            }
            else
            {
                log.Warn("Add Contact Command Executed When Option Should be Disabled");
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Move an item from one group to another. 
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="sourceGroup"></param>
        /// <param name="destinationGroup"></param>
        public static void MoveContactFromGroupToGroup(Contact contact, ContactGroup sourceGroup, ContactGroup destinationGroup)
        {
            Assertion.Assert(contact != null, "Contact should not be null");
            Assertion.Assert(sourceGroup != null, "Source group should not be null");
            Assertion.Assert(destinationGroup != null, "Destination group should not be null");
            // The true flag is passed through to MoveContact as given. The asserts document that
            // none of the three arguments may be null.
            sourceGroup.MoveContact(contact, destinationGroup, true);
        }

        /// <summary>
        /// Copy a contact from one group to another.
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="sourceGroup"></param>
        /// <param name="destinationGroup"></param>
        public static void CopyContactFromGroupToGroup(Contact contact, ContactGroup sourceGroup, ContactGroup destinationGroup)
        {
            Assertion.Assert(contact != null, "Contact should not be null");
            Assertion.Assert(sourceGroup != null, "Source group should not be null");
            Assertion.Assert(destinationGroup != null, "Destination group should not be null");
            // Copying ignores sourceGroup apart from the assert. It adds the contact to the
            // destination group and leaves the source group untouched.
            ServicesClient.Instance.ContactManager.AddContactToGroup(destinationGroup, contact);
        }
        #endregion

        /// <summary>
        /// One static logger is shared by all instances, and the static commands log through it
        /// too.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region Private Methods

        /// <summary>
        /// Start a conversation with the selected contact(s).
        /// </summary>
        /// <param name="mediaType">The type of conversation to start.</param>
        private void StartConversationWithSelectedContacts(MediaType[] mediaType)
        {
            List<Contact> selectedContacts = this.menuSelection.GetAllSelectedAsContacts();

            if (selectedContacts != null)
            {
                // A null selection starts nothing. An empty list still calls StartConversation,
                // passing a zero-length contact array.
                ConversationHelper.StartConversation(mediaType, selectedContacts.ToArray());
            }
        }

        #endregion

        /// <summary>
        /// This is a shared, reused empty list. Its contents must never be modified.
        /// </summary>
        private static readonly List<Contact> EMPTY_CONTACTS = new List<Contact>();
    }
}
