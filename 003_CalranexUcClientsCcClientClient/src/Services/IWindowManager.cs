using System;
using System.Windows;
using Calranex.Uc.Clients.CcClient.Client.Controller;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    /// <summary>
    /// Password prompt reasons enumeration
    /// </summary>
    public enum PasswordPromptReason
    {
        /// <summary>
        /// Checked in the order listed below; the first reason that applies is shown.
        /// </summary>
        PasswordRequired,       // Password was not supplied when one is needed
        /// <summary>
        /// The password does not meet the authentication naming rules.
        /// </summary>
        PasswordInvalid,        // Password is invalid according to authentication naming rules
        /// <summary>
        /// The password length is outside the required range.
        /// </summary>
        PasswordLengthInvalid   // Password length doesn't meet requirements
    }

    /// <summary>
    /// interface for handling login manager's request to open windows
    /// </summary>
    public interface IWindowManager
    {
        /// <summary>
        /// Brings the Main Window containing the conversation window to the front
        /// </summary>
        void ActivateConversationWindow();

        /// <summary>
        /// Listens for new conversations being added to the Conversation Manager
        /// </summary>
        void ListenForConversations();

        /// <summary>
        /// Notifies user about service client errors
        /// </summary>
        void ListenForServiceClientErrors();

        /// <summary>
        /// Listens for new meetings to be started by the AutoMeetingHostingManager
        /// </summary>
        void ListenForNewMeetingsToStart();

        /// <summary>
        /// Initializes the Hub Window
        /// </summary>
        void InitializeHubWindow();

        /// <summary>
        /// Reinitialize the HubWindow (disassociates this window with the currently instantiated object,
        /// initializes a new hubwindow object, and then associates that object with this)
        /// </summary>
        void ReinitializeHubWindow();

        /// <summary>
        /// Notifies the HubWindow to begin the login process.  It is a sort of passthrough that says
        /// (do login some how) and the HubWindow (WindowManager) knows how to do that.  It also has a 
        /// situation where if save login settings are set to 'never login automatically' then panes should 
        /// be manually disabled until the login actually occurs.
        /// </summary>
        /// <param name="shouldAutoLoginIfCredentialsAreSaved">determines whether login should be done automatically</param>
        void NotifyHubWindowToBeginLoginProcess(bool shouldAutoLoginIfCredentialsAreSaved);

        /// <summary>
        /// Initializes the system tray icon of the application. If this function has to make the
        /// Main Window disappear (hide), it'll pop up a balloon tip announcing this fact.
        /// </summary>
        void InitializeSystemTrayIcon();

        /// <summary>
        /// Disassociates the system tray icon from being able to listen for presence state changes
        /// </summary>
        void StopSystemTrayFromListeningForPresenceStateChanges();

        /// <summary>
        /// Unhooks the main window from this class, sets the mainWindow object to null
        /// </summary>
        void DisposeSystemTrayIcon();

        /// <summary>
        /// Causes the add contact window to be shown.
        /// </summary>
        void ShowAddContactWindow();

        /// <summary>
        /// Repositions the addcontactwindow based off main window's current position.
        /// </summary>
        void RepositionAddContactWindow();

        /// <summary>
        /// Positions the add contact window on the screen!
        /// </summary>
        void PlaceAddContactWindowOnScreen();

        /// <summary>
        /// Closes AddContactWindow if it is not null;
        /// </summary>
        void CloseAddContactWindow();

        /// <summary>
        /// Causes the contact card to be shown.
        /// </summary>
        /// <param name="contactCardInformation">Contact card information.</param>
        /// <param name="showFullDetails">Indicates whether to show full details or not.</param>
        /// <param name="owner">The window that should own the contact card (e.g. for parenting the lifetime of the window)</param>
        void ShowContactCardWindow(Contact contactCardInformation, bool showFullDetails, Window owner);

        /// <summary>
        /// Closes Contact Card window if it is not null;
        /// </summary>
        void CloseContactCardWindow();

        /// <summary>
        /// Causes the custom message window to be shown.
        /// </summary>
        void ShowCustomMessageWindow();

        /// <summary>
        /// Causes the out of office set window to be shown.
        /// </summary>
        void ShowOutOfOfficeSetWindow();

        /// <summary>
        /// Shows the out of office check to the user when the application exits.
        /// </summary>
        void ShowOutOfOfficeUserVerificationOnExitWindow();

        /// <summary>
        /// Closes Custom Message window if it is not null;
        /// </summary>
        void CloseCustomMessagesWindow();

        /// <summary>
        /// Causes the conversation list window to be shown
        /// </summary>
        /// <param name="contact">Contact on behalf of whom the conversation list window is being shown</param>
        void ShowConversationListWindow(Contact contact);

        /// <summary>
        /// Shows the server health window.
        /// </summary>
        /// <param name="notification">if set to <c>true</c> lauches the server health from services failed notification.</param>
        void ShowServerHealthWindow(bool notification);

        /// <summary>
        /// Causes the call statistics window to be shown
        /// </summary>
        void ShowCallStatisticsWindow();

        /// <summary>
        /// Causes the about window to be shown.
        /// </summary>
        void ShowAboutWindow();

        /// <summary>
        /// Closes the about window.
        /// </summary>
        void CloseAboutWindow();

        /// <summary>
        /// Saves the state of all open windows to a datafile
        /// </summary>
        void SaveOpenWindowSettings();

        /// <summary>
        /// Closes all windows that aren't part of a group chat or call
        /// </summary>
        void CloseAllWindowsExceptConversationWindowsAndHub();

        /// <summary>
        /// causes the dialpad window to be shown
        /// </summary>
        void ToggleDialPadWindowVisibility();

        /// <summary>
        /// causes the directory search window to be shown and initialized
        /// </summary>
        /// <param name="searchParameter">Search parameter to be used after the window opens</param>
        void ShowDirectorySearchWindow(object searchParameter);

        /// <summary>
        /// Closes Directory window if it is not null;
        /// </summary>
        void CloseDirectorySearchWindow();

        /// <summary>
        /// Hides the add participants window.
        /// </summary>
        void CloseAddParticipantsWindow();

        /// <summary>
        /// Shows the add participants window.
        /// </summary>
        /// <param name="conversation">The conversation.</param>        
        void ShowAddParticipantsWindow(Conversation conversaton);

        /// <summary>
        /// Causes the options window to be shown.
        /// </summary>
        void ShowOptionsWindow();

        /// <summary>
        /// Causes the options window to be shown with the Calls tab selected.
        /// </summary>
        void ShowOptionsWindowWithCallsTabSelected();

        /// <summary>
        /// The method that handles the logic of when to show an IM notification for an incoming chat
        /// </summary>
        /// <param name="conversation">the conversation containing the message that was sent/received</param>
        /// <param name="isFirstMessage">a flag indicating whether or not this is the first message in the conversation</param>
        void DoMessageReceivedNotification(Conversation conversation, bool isFirstMessage);

        /// <summary>
        /// Handles the notification after the user sends a message.
        /// </summary>
        void DoMessageSentNotification();

        /// <summary>
        /// Shows the rename group window.
        /// </summary>
        /// <param name="selectedGroup">The selected group.</param>
        void ShowRenameGroupWindow(ContactGroup selectedGroup);

        /// <summary>
        /// Closes the rename group window.
        /// </summary>
        void CloseRenameGroupWindow();

        /// <summary>
        /// Shows the edit contact details window.
        /// </summary>
        /// <param name="contact">The current contact.</param>
        void ShowEditContactDetailsWindow(Contact contact);

        /// <summary>
        /// Closes the edit contact details window.
        /// </summary>
        void CloseEditContactDetailsWindow();

        /// <summary>
        /// Closes the edit contact details window for a federated contact.
        /// </summary>
        void CloseEditFederatedContactDetailsWindow();    

        /// <summary>
        /// Shows the group chat configuration window.
        /// </summary>
        /// <param name="conversation">The group chat conversation.</param>
        void ShowGroupChatConfigurationWindow(Conversation conversation);

        /// <summary>
        /// Gets the main window.
        /// </summary>
        /// <returns>the main window</returns>
        Window GetMainWindow();

        /// <summary>
        /// Deletes the group confirmation.
        /// </summary>
        /// <returns>whether the group deletion was confirmed</returns>
        bool DeleteGroupConfirmation();

        /// <summary>
        /// Shows the transfer call window.
        /// </summary>
        void ShowTransferCallWindow(Conversation conversation);

        /// <summary>
        /// Closes the transfer call window.
        /// </summary>
        void CloseTransferCallWindow();

        ///<summary>
        /// closes the single participant window
        ///</summary>
        void CloseAddSingleParticipantWindow();

        /// <summary>
        /// Shows the Select Participants window with a specific mediaType.  Please take caution when using
        /// the conversation window's group chat select participants, this is only for conversations with a 
        /// mediaType of Audio or Video.
        /// </summary>
        void ShowSelectParticipantsWindow(MediaType mediaType);

        /// <summary>
        /// Shows the forward call window.
        /// </summary>
        void ShowForwardCallWindow();

        /// <summary>
        /// Closes the forward call window.
        /// </summary>
        void CloseForwardCallWindow();

        /// <summary>
        /// Shows the non-conforming room window.
        /// </summary>
        /// <param name="conversation">The non-conforming conversation.</param>
        void ShowNonConformingRoomWindow(Conversation conversation);

        /// <summary>
        /// Closes the non-conforming room window if it is open.
        /// </summary>
        void CloseNonConformingRoomWindow();

        /// <summary>
        /// Shows the delete chat room window.
        /// </summary>
        /// <param name="bookmark">bookmark to delete</param>
        void ShowDeleteChatRoomWindow(ChatRoomBookmark bookmark);

        /// <summary>
        /// Opens a dial window pre-filled with valueToEdit so the user can change it before
        /// dialling; parent is the owner window.
        /// </summary>
        void ShowDialWithEditWindow(String valueToEdit, Window parent);

        /// <summary>
        /// close the dial with edit window
        /// </summary>
        void CloseDialWithEditWindow();

        /// <summary>
        /// Show device select error window.
        /// </summary>
        /// <param name="errorEventArgs">Error event arguments.</param>
        void ShowDeviceSelectionErrorWindow(PhoneDeviceAndLineErrorEventArgs errorEventArgs);

        /// <summary>
        /// Shows the device selection window.
        /// </summary>
        /// <param name="launchedByDeviceSelectionHyperlink">Indicates whether the hyperlink was clicked or if device selection window was opened from the main window.</param>
        /// <param name="deviceErrorEventArgs">includes what type of error is being shown
        /// Device not found error in this case because service unavailable errors are triggered by sim control AND some other stuff (can't figure it all out).</param>
        void ShowDeviceSelectionWindow(bool launchedByDeviceSelectionHyperlink, PhoneDeviceAndLineErrorEventArgs deviceErrorEventArgs);

        /// <summary>
        /// Shows the create group window.
        /// </summary>
        void ShowCreateGroupWindow();

        /// <summary>
        /// Closes the create group window.
        /// </summary>
        void CloseCreateGroupWindow();

        /// <summary>
        /// Notifies the user that they have automatically been logged out
        /// </summary>
        void NotifyUserThatTheyHaveAutomaticallyBeenLoggedOut();

        /// <summary>
        /// Shows the privacy option's exception window
        /// </summary>
        void ShowPrivacyOptionsExceptionsWindow();

        /// <summary>
        /// Shows the dialpad window.
        /// </summary>
        void ShowDialPadWindow();

        /// <summary>
        /// Shows the web conference password prompt if needed.
        /// </summary>
        /// <param name="reason">Reason for bringing up password prompt</param>
        /// <param name="parent">The parent window to show the dialog as modal over</param>
        /// <param name="webConfInviteRequest">The web conference invite request.</param>
        /// <param name="errorDetails">The error details.</param>
        /// <returns>Returns true if user presses ok and false if user cancels</returns>
        bool? ShowWebConferencePasswordPromptWindow(PasswordPromptReason reason, Window parent, WebConfInviteRequest webConfInviteRequest, System.Collections.Generic.Dictionary<String, String> errorDetails);
        
        /// <summary>
        /// Shows the web conference meeting info window.
        /// </summary>
        /// <param name="meetingInfo">The meeting information.</param>
        void ShowWebConferenceMeetingInfoWindow(MeetingInfo meetingInfo);

    }
}
