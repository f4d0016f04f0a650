/*
 * Connects the shared web conference invite manager to the desktop UI. The constructor of a single
 * lazily created instance subscribes to five manager events, and Dispose removes those same
 * subscriptions. When a request starts, contacts are sorted by whether their Uri has text, and the
 * user is asked whether to go on if some or all of them cannot be invited. Password problems open
 * a prompt that either resubmits or cancels the request. When a meeting is created, a copy of its
 * info is stored and invites are sent, then the browser or the meeting info window opens,
 * depending on two registry flags that Start reads. Other errors open alert windows built from
 * localized strings.
 */
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.Controller;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using Calranex.Uc.Clients.CcClient.Client.Services;
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using System.Collections.ObjectModel;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;

namespace Calranex.Uc.Clients.CcClient.Client.Controller
{
    /// <summary>
    /// This class is part of a set that encapsulates most of the complexity
    /// involved in launching a web conference.  Start by looking at:
    /// 
    /// Calranex.Uc.Clients.Common.WpfUtilities.Utilities.WebConfInviteManager.cs
    /// 
    /// and its associated classes in that namespace for a broader view of
    /// what is the Web conference launch/invite process.  This class
    /// through events listens to the progress of a web conference invite
    /// and interacts with the user interface at appropriate moments.
    /// </summary>
    public sealed class WebConfInviteController : DependencyObject, IDisposable
    {
        /// <summary>
        /// Limit on how many names the not-inviteable alert lists. For example, with 13
        /// not-inviteable contacts, 10 names are listed and the long-list format string receives 3
        /// as the count of names left out.
        /// </summary>
        private const int cMaxNumberOfNamesToList = 10;
        /// <summary>
        /// Indent text that CreateWebConfInviteMessageText adds before the meeting ID and at the
        /// end of each line that comes before the password and URL sections.
        /// </summary>
        public const string TWO_SPACES = "  ";

        /// <summary>
        /// Registry key under HKEY_CURRENT_USER that holds both web conference flags read by
        /// GetWebConfSettingsFromRegistry.
        /// </summary>
        private const string REG_PATH_FOR_USER = @"SOFTWARE\Calranex Systems, Inc.\Unified Communications\TALRERIO";
        /// <summary>
        /// Value name of the auto-launch flag. If the value cannot be read,
        /// ReadAutoBrowserLaunchValue keeps its default of true.
        /// </summary>
        private const string REG_PATH_FOR_ADMINDATA_WEBCONF_AUTO_BROWSER_LAUNCH = "WebConfAutoBrowserLaunch";
        /// <summary>
        /// Value name of the meeting-info flag. If the value cannot be read,
        /// ReadDisplayMeetingInfoValue keeps its default of false.
        /// </summary>
        private const string REG_PATH_FOR_ADMINDATA_WEBCONF_DISPLAY_MEETINGINFO = "WebConfDisplayMeetingInfo";

        /// <summary>
        /// Used internally to support the 'Rejoin Meeting' action
        /// </summary>
        MeetingInfo currentMeetingInfo;

        /// <summary>
        /// Exposes the shared meeting info. Assigning it changes what the invite text builder and
        /// LaunchInitiatorIntoMeeting use from then on.
        /// </summary>
        public MeetingInfo CurrentMeetingInfo
        {
            get { return currentMeetingInfo; }
            set { currentMeetingInfo = value; }
        }

        /// <summary>
        /// Logger that all methods share, including the static helpers.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set on the first read of Instance and kept for the life of the process.
        /// </summary>
        private static WebConfInviteController instance;

        /// <summary>
        /// Keeps its default of true until Start loads the registry value, so events handled before
        /// Start behave as if auto launch were on.
        /// </summary>
        private bool bAutoBrowserLaunch = true;
        /// <summary>
        /// Keeps its default of false until Start runs. When it is true, the meeting info window
        /// opens even after invites were sent.
        /// </summary>
        private bool bDisplayMeetingInfo;

        /// <summary>
        /// This class implements a singleton pattern.
        /// </summary>
        public static WebConfInviteController Instance
        {
            get
            {
                // The lock makes sure that concurrent first reads create only one controller. This
                // matters because each controller subscribes to the manager's events, and a second
                // one would handle every event twice.
                lock (typeof(WebConfInviteController))
                {
                    if (instance == null)
                    {
                        instance = new WebConfInviteController();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        private WebConfInviteController()
        {
            // Subscribing in the constructor means the handlers are live from the first read of
            // Instance, whether or not Start has been called.
            WebConfInviteManager.Instance.WebConfRequestInitiatedEvent += OnWebConfRequestInitiatedEvent;
            WebConfInviteManager.Instance.WebConfInputRequestedEvent += OnWebConfInputRequestedEvent;
            WebConfInviteManager.Instance.WebConfMeetingCreatedEvent += OnWebConfCreatedEvent;
            WebConfInviteManager.Instance.WebConfErrorEvent += OnWebConfErrorEvent;
            WebConfInviteManager.Instance.WebConfAbortedEvent += OnWebConfAbortedEvent;
        }

        /// <summary>
        /// Start the Controller
        /// </summary>
        public void Start()
        {
            log.Info("WebConfInvite Controller Starting Up...");
            // Loads the two flags that OnWebConfCreatedEvent uses to choose between launching the
            // browser and showing the meeting info window.
            GetWebConfSettingsFromRegistry();
        }

        /// <summary>
        /// Create a web conference (public static interface). Mostly a wrapper for the WebConfInviteManager's CreateWebConference function.
        /// </summary>
        /// <param name="participants">List of participants</param>
        /// <param name="userData">UserData for the web conference</param>
        /// <returns>True if web conference creation is successfully kicked off, false otherwise</returns>
        public static bool CreateWebConference(Participant[] participants, Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data.WebConfInviteUserData userData)
        {
            // Convert from participants to contacts
            Collection<Contact> contacts = new Collection<Contact>();
            // When participants is null, the empty collection is passed on, which amounts to a
            // conference with no remote contacts.
            if (participants != null && contacts != null)
            {
                foreach (Participant p in participants)
                {
                    // A null participant or a participant without a contact is skipped with a
                    // warning, so the other invitees still go through.
                    if (p != null && p.Contact != null)
                    {
                        contacts.Add(p.Contact);
                    }
                    else
                    {
                        log.Warn("A null participant or contact was included in the list of invitees. Participant will be ignored...");
                    }
                }
            }
            // Returns the manager's result unchanged. This controller learns how the request goes
            // only through the subscribed events.
            return WebConfInviteManager.Instance.CreateWebConference(contacts, userData);
        }

        /// <summary>
        /// Unlike the Participant overload, this one passes the list through as given, without
        /// filtering out null entries.
        /// </summary>
        public static bool CreateWebConference(IList<Contact> contacts, WebConfInviteUserData userData)
        {
            return WebConfInviteManager.Instance.CreateWebConference(contacts, userData);
        }

        public static bool CreateWebConferenceWithNoRemoteParticipants(WebConfInviteUserData userData)
        {
            // The cast to Contact[] picks the manager overload that takes an array. Null stands
            // for no remote invitees.
            return WebConfInviteManager.Instance.CreateWebConference((Contact[])null, userData);
        }

        /// <summary>
        /// Convert a list of contacts to a string .. but only display maxToList if list is too long
        /// </summary>
        /// <param name="notInviteableList"></param>
        /// <param name="nMaxToList"></param>
        /// <returns></returns>
        private static string GetListOfUninviteableContacts(IList<Contact> notInviteableList, int nMaxToList)
        {
            // An empty string is returned when the list is null or when it holds no non-null
            // contacts.
            string returnVal = string.Empty;

            if (notInviteableList != null)
            {
                int nConverted = 0;
                foreach (Contact contact in notInviteableList)
                {
                    // Check to see that we have not yet reached maxToList
                    if (nConverted >= nMaxToList)
                    {
                        break;
                    }

                    if (contact != null)
                    {
                        returnVal += contact.GetContactFriendlyName();
                        // The position is checked against the full list count, not against the
                        // cap. So "A, B, C" has no comma after C, but in a 12-entry list the tenth
                        // listed name is still followed by ", " because 9 < 11.
                        if (nConverted < notInviteableList.Count - 1) // No Comma if at end of List
                        {
                            returnVal += ", ";
                        }
                        nConverted++;
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// If some contacts can be invited to a meeting and some can't -- display list of people that can't be invited and optionally proceed with rest
        /// </summary>
        /// <param name="inviteRequest"></param>
        /// <returns></returns>
        private static bool DisplaySomeContactsNotInviteableMessage(WebConfInviteRequest inviteRequest)
        {
            // A null request gives false, which OnWebConfRequestInitiatedEvent treats as the user
            // declining and so cancels.
            bool proceed = false;
            if (inviteRequest != null)
            {
                // Passing false selects the plain Proceed button label, the one meant for a
                // conference being created, not for an invite to the current meeting.
                proceed = DisplaySomeContactsNotInviteableMessage(inviteRequest.InviteableContacts, inviteRequest.NotInviteableContacts, false);
            }
            return proceed;
        }

        /// <summary>
        /// Display some contacts not inviteable message
        /// </summary>
        /// <param name="inviteableContacts"></param>
        /// <param name="notInviteableContacts"></param>
        /// <returns></returns>
        private static bool DisplaySomeContactsNotInviteableMessage(IList<Contact> inviteableContacts, IList<Contact> notInviteableContacts, bool isCurrentMeetingInvite)
        {
            bool proceed = false;

            // Null lists count as zero, so the branches below can compare plain counts.
            int notInviteableCount = notInviteableContacts == null ? 0 : notInviteableContacts.Count;
            int inviteableCount = inviteableContacts == null ? 0 : inviteableContacts.Count;
            int totalInvitees = notInviteableCount + inviteableCount;

            // This branch runs when some contacts can be invited and some cannot. For example, 2
            // inviteable and 3 not gives 3 > 0 and 3 < 5.
            if (notInviteableCount > 0 && notInviteableCount < totalInvitees) // Some Not Inviteable Case
            {
                // This starting value is replaced in both branches below, and a trailing newline
                // is added after either branch.
                string notInviteableString = Environment.NewLine;
                string notInviteableList = GetListOfUninviteableContacts(notInviteableContacts, cMaxNumberOfNamesToList);

                // With 10 or fewer names, the joined list is shown as it is, with no count of
                // names left out.
                if (notInviteableCount <= cMaxNumberOfNamesToList)
                {
                    notInviteableString = notInviteableList;
                }
                else
                {
                    // The long-list template takes the first 10 names as {0} and the number left
                    // out as {1}. For example, 14 not-inviteable contacts gives a remainder of 4.
                    string formatString = Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString(
                        @"Calranex.Uc.Clients.CcClient.Client.UI.WebShare.CannotInviteParticipantLongList");

                    notInviteableString = string.Format(CultureInfo.InvariantCulture, formatString, notInviteableList, notInviteableCount - cMaxNumberOfNamesToList);
                }

                notInviteableString += Environment.NewLine;

                // display message to Alert Window
                string proceedStr = isCurrentMeetingInvite ? Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.WebShare.ProceedWithInvite") : Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.WebShare.Proceed");
                // The boolean that the message window returns becomes proceed. The list appears
                // both inside the formatted message and as a separate argument, and the button
                // label depends on isCurrentMeetingInvite.
                proceed = PresenterBase.ShowDefaultMessageWindow(Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.WebShare.Title.CannotInviteParticipant"),
                                                                    string.Format(CultureInfo.InvariantCulture, Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.WebShare.CannotInviteParticipant"), notInviteableString), 
                                                                    notInviteableString,
                                                                    proceedStr,
                                                                    true);
            }
            else if (notInviteableCount == totalInvitees) // All are NonInviteable so fail and cancel invite process
            {
                // This branch also runs when both counts are zero, because 0 == 0, so an empty
                // invitee list gets the "cannot invite any participants" message too.
                proceed = PresenterBase.ShowDefaultMessageWindow(Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.WebShare.Title.CannotInviteParticipants"),
                                                                    Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.WebShare.CannotInviteAnyParticipants"),
                                                                    Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.WebShare.Proceed"),
                                                                    null,
                                                                    true);
            }

            // If no contact is uninviteable and at least one is inviteable, neither branch runs
            // and proceed stays false. Both callers avoid that case by calling only when some
            // contact cannot be invited or none can.
            return proceed;
        }

        /// <summary>
        /// Check if Contact can be invited .. offers extensibility for future
        /// </summary>
        /// <param name="contact"></param>
        /// <returns>Contact Inviteable</returns>
        private bool OnCheckContactInviteability(Contact contact)
        {
            // Passed as the predicate to CollateContactsByInviteability. A contact counts as
            // inviteable only when it is non-null and its Uri has non-whitespace text.
            bool returnVal = false;

            if (contact != null && !String.IsNullOrEmpty(contact.Uri.Trim()))
            {
                returnVal = true;
            }

            return returnVal;
        }

        /// <summary>
        /// Runs when a request starts. It sorts the request's contacts and, if needed, asks the
        /// user whether to continue, before the manager goes ahead with the launch.
        /// </summary>
        private void OnWebConfRequestInitiatedEvent(object sender, WebConfRequestInitiatedEventArgs e)
        {
            if (e != null)
            {
                WebConfInviteRequest request = e.OriginalWebShareInviteRequest;
                if (request != null)
                {
                    // Fills InviteableContacts and NotInviteableContacts on the request, using
                    // OnCheckContactInviteability to decide each contact.
                    request.CollateContactsByInviteability(OnCheckContactInviteability);
                    if (request.NotInviteableContacts != null && request.InviteableContacts != null)
                    {
                        // Prompts when any contact is uninviteable or when nobody is inviteable. A
                        // request made entirely of inviteable contacts goes on with no dialog.
                        if (request.NotInviteableContacts.Count > 0 || request.InviteableContacts.Count == 0)
                        {
                            // If the user chooses to proceed, the request state is left as it is
                            // and only the inviteable contacts go on.
                            bool resubmit = DisplaySomeContactsNotInviteableMessage(request);

                            if (!resubmit)
                            {
                                // Stop the launch process because the user did not choose to proceed
                                request.CurrentRequestState = WebConfRequestState.eWebConfRequestCanceled;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the manager needs user input to continue. The error code decides whether the
        /// user is prompted for a password again or only shown an error.
        /// </summary>
        private void OnWebConfInputRequestedEvent(object sender, WebConfInputRequestedEventArgs e)
        {
            if (e != null)
            {
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error errorInfo = e.WebConfError;
                WebConfInviteRequest failedWebConfRequest = e.OriginalWebShareInviteRequest;
                // Password-related details from the error are passed on to the password prompt
                // window.
                Dictionary<string, string> errorDetails = errorInfo.Details;

                // Error is sent when a password is required
                switch (errorInfo.Code)
                {
                    // Each of the three password cases opens the same prompt with a different
                    // PasswordPromptReason, so the window can explain why it is being shown.
                    case ErrorCode.WebConferenceMtgPasswordRequired:
                        // Re-prompt - Meeting Password is required
                        {
                            string passwordRequiredMsg = "WebConf Request Aborted:  Meeting Password is Required...";
                            log.Error(passwordRequiredMsg);
                            // ShowWebConfPasswordWindow either resubmits the request with the new
                            // password or cancels it, depending on the user's answer.
                            ShowWebConfPasswordWindow(failedWebConfRequest, Calranex.Uc.Clients.CcClient.Client.Services.PasswordPromptReason.PasswordRequired, errorDetails);
                        }
                        break;
                    case ErrorCode.WebConferenceInvalidMtgPassword:
                        // Re-prompt - Password entered by User was invalid
                        {
                            string passwordRequiredMsg = "WebConf Request Aborted:  Meeting Password was invalid...";
                            log.Error(passwordRequiredMsg);
                            ShowWebConfPasswordWindow(failedWebConfRequest, Calranex.Uc.Clients.CcClient.Client.Services.PasswordPromptReason.PasswordInvalid, errorDetails);
                        }
                        break;
                    case ErrorCode.WebConferenceInvalidMtgPwLength:
                        {
                            string passwordLengthRequiredMsg = "WebConf Request Aborted:  Meeting Password Length was invalid...";
                            log.Error(passwordLengthRequiredMsg);
                            ShowWebConfPasswordWindow(failedWebConfRequest, Calranex.Uc.Clients.CcClient.Client.Services.PasswordPromptReason.PasswordLengthInvalid, errorDetails);
                        }
                        break;

                    // The following are just Error messages that can not be helped by the user. Meeting ID was already used or Meeting ID length was invalid
                    case ErrorCode.WebConferenceMtgIdAlreadyExists:
                        // Error - The MeetingID that the user used was already fully utilized.
                        {
                            // Meeting ID problems cannot be fixed through a prompt, so they are
                            // logged at Info level and the general error window is shown.
                            string usedMeetingIDMsg = "WebConf Request Aborted:  Meeting ID Already In Use...";
                            log.Info(usedMeetingIDMsg);
                            ShowGeneralErrorMessageWindow(errorInfo, failedWebConfRequest);
                        }
                        break;
                    case ErrorCode.WebConferenceInvalidMtgIdLength:
                        // Error - Meeting ID Length entered by user was invalid
                        {
                            string badIDMsg = "WebConf Request Aborted:  Meeting ID has an Invalid Length...";
                            log.Info(badIDMsg);
                            ShowGeneralErrorMessageWindow(errorInfo, failedWebConfRequest);
                        }
                        break;
                    // Any other code opens the general error window with the error's type and code
                    // strings.
                    default:
                        ShowGeneralErrorMessageWindow(errorInfo, failedWebConfRequest);
                        break;
                }
                // Marks the error as read after handling. The error windows set Read themselves as
                // well, so this step covers the paths where they return early.
                errorInfo.Read = true;
            }
        }

        /// <summary>
        /// Runs when the server has created the meeting. It stores the meeting info, sends invites,
        /// then opens the browser or the meeting info window.
        /// </summary>
        private void OnWebConfCreatedEvent(object sender, WebConfCreatedEventArgs e)
        {
            if (e != null)
            {
                if (e.WebConfMeetingInfo != null && e.OriginalWebShareInviteRequest != null)
                {
                    currentMeetingInfo = null;
                    // The clone returned by Clone is stored before invites are sent, because
                    // SendWebConfInviteToRemoteParticipants and CreateWebConfInviteMessageText
                    // both read currentMeetingInfo.
                    currentMeetingInfo = e.WebConfMeetingInfo.Clone();

                    // The result decides whether the meeting info window appears. When no invite
                    // went out, the window is shown so the initiator still has the details to
                    // share.
                    bool bOtherParticipantsInvited = SendWebConfInviteToRemoteParticipants(e.OriginalWebShareInviteRequest);
                    // The four outcomes are: auto launch on with display on gives window and
                    // browser; auto launch on with display off and invites sent gives browser
                    // only; auto launch on with no invites gives window and browser; auto launch
                    // off gives the window only.
                    if (bAutoBrowserLaunch)
                    {
                        // Always Show the MeetingInfo Window if that reg value is set or, if other participants were not invited
                        if (bDisplayMeetingInfo || !bOtherParticipantsInvited)
                        {
                            // The window receives the event's MeetingInfo object, not the clone
                            // stored in currentMeetingInfo.
                            ServiceLocator.Instance.WindowManager.ShowWebConferenceMeetingInfoWindow(e.WebConfMeetingInfo);
                        }

                        // Opens the initiator's attend URL from the stored clone. Nothing opens if
                        // currentMeetingInfo is null.
                        LaunchInitiatorIntoMeeting();
                    }
                    else // Auto Browser Launch is not set
                    {
                        // Always show MeetingInfo Dialog, since bAutoBrowserLaunch == false
                        ServiceLocator.Instance.WindowManager.ShowWebConferenceMeetingInfoWindow(e.WebConfMeetingInfo);
                    }

                }
                else
                {
                    // Log error
                    log.Error("WebConf Event passed null MeetingInfo and/or Original WebInviteRequest Data");
                }
            }
            else
            {
                // Log Error
                log.Error("WebConf Event passed null EventArgs");
            }
        }
        
        /// <summary>
        /// Runs for failures that end the request. Codes not listed in the switch open no window
        /// but are still marked read.
        /// </summary>
        private void OnWebConfErrorEvent(object sender, WebConfErrorEventArgs e)
        {
            if (e != null)
            {
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error errorInfo = e.WebConfError;
                WebConfInviteRequest currentWebConfRequest = e.OriginalWebShareInviteRequest;

                switch (errorInfo.Code)
                {

                    // The server has reached its limit on conferences or ports. The dedicated
                    // window names the single invitee or gives the invitee count, and adds the
                    // ports-available detail.
                    case ErrorCode.WebConferenceNoResources:
                        // This error is produced when the web conference server is unable to start a new web confernce because
                        // the number of web conferences (or port availability) have been exceeded.
                        // Produce a message to inform the user that the web confernce server has reached its limits
                        {
                            string noResourcesMsg = "WebConf Request Aborted:  Meeting exceeded available resources...";
                            log.Debug(noResourcesMsg);
                            ShowWebConfNoResourcesErrorMessageWindow(errorInfo, currentWebConfRequest);
                        }

                        break;
                    // Required custom templates are missing on the server. The window adds a
                    // localized "contact admin" line as its detail text.
                    case ErrorCode.WebConferenceMissingTemplates:
                        // This error is produced when the custom web templates are required on the web conferencing server and they are missing
                        {
                            string missingTemplatesMsg = "WebConf Request Aborted:  The custom BELVIFEN templates appear to be missing from the web conferencing server...";
                            log.Debug(missingTemplatesMsg);
                            ShowWebConferenceMissingTemplatesWindow(errorInfo, currentWebConfRequest);
                        }

                        break;
                    // These seven codes share the general error window, which shows only the error
                    // type and code strings.
                    case ErrorCode.WebConferenceUserNotActive:
                    case ErrorCode.WebConferencePasswordExpired:
                    case ErrorCode.WebConferenceNoPermission:
                    case ErrorCode.WebConferenceServerNotConnected:
                    case ErrorCode.WebConferenceMeetingInProgress:
                    case ErrorCode.WebConferenceCertValidationError:
                    case ErrorCode.WebConferenceResourceRequestTooLarge:
                        {
                            ShowGeneralErrorMessageWindow(errorInfo, currentWebConfRequest);
                        }
                        break;
                    // Unknown (no error) needs no dialog.
                    case ErrorCode.Unknown:
                        // Unknown means there is no real error, so no window opens.
                        break;
                }
                // The error is marked read whichever case ran, including codes that no case
                // matches.
                errorInfo.Read = true;
            }
        }

        /// <summary>
        /// Cancellation is only logged. The shared meeting info and the dialogs are left as they
        /// are.
        /// </summary>
        private void OnWebConfAbortedEvent(object sender, WebConfAbortedEventArgs e)
        {
            if (e != null)
            {
                log.Info("The web conference has been canceled");
            }
        }

        /// <summary>
        /// Sends the meeting invite through the conversation that the request came from. Returns
        /// false when that conversation is null.
        /// </summary>
        private bool SendInviteToExistingConversation(Conversation existingConversation, WebConfInviteRequest origWebConfInviteRequest) 
        {
            bool bInvited = false;

            if (existingConversation != null)
            {
                // An IM conversation, or one that already carries IM, receives one chat message.
                // Other conversations fall back to sending an invite to each inviteable contact.
                if (existingConversation.IsIMConversation() || existingConversation.CurrentMediaTypes.Contains(MediaType.IM))
                {
                    // Posts a single message into the open chat instead of sending separate
                    // invites to each contact.
                    bInvited = SendInviteToExistingChatWindow(existingConversation);
                }
                else
                {
                    bInvited = SendInviteToEachInvitee(origWebConfInviteRequest);
                }
            }

            return bInvited;
        }

        private bool SendInviteToExistingChatWindow(Conversation existingChatConversation)
        {
            bool bInvited = false;

            if (existingChatConversation != null)
            {
                // Logs "Unknown" for the meeting ID when no meeting info has been stored.
                log.InfoFormat("Sending WebConfInvite message for meeting [{0}] to an existing chat conversation [{1}]", currentMeetingInfo != null ? currentMeetingInfo.MeetingId : "Unknown", existingChatConversation.ConversationId);

                // Both forms are built from currentMeetingInfo. The rich form wraps the URL in
                // CDATA, and the plain form keeps it as text.
                string richInviteText = CreateWebConfInviteMessageText(true);
                string inviteText = CreateWebConfInviteMessageText(false);

                // Sends the rich and plain invite texts together at high priority, then reports
                // success without checking a result.
                existingChatConversation.SendInstantMessage(richInviteText, inviteText, InstantMessagePriority.High);
                
                bInvited = true;
            }

            return bInvited;
        }

        /// <summary>
        /// Sends separate invites to every contact that the request's collation marked inviteable.
        /// </summary>
        private bool SendInviteToEachInvitee(WebConfInviteRequest origWebConfInviteRequest)
        {
            bool bInvited = false;

            // An empty or missing inviteable list returns false. OnWebConfCreatedEvent then shows
            // the meeting info window so the initiator can share the details.
            if (origWebConfInviteRequest != null && origWebConfInviteRequest.InviteableContacts != null && origWebConfInviteRequest.InviteableContacts.Count > 0)
            {
                string richInviteText = CreateWebConfInviteMessageText(true);
                string inviteText = CreateWebConfInviteMessageText(false);

                // The list is copied into an array of its exact size because
                // SendWebConferenceInvites takes an array.
                Contact[] inviteableContactsArray = new Contact[origWebConfInviteRequest.InviteableContacts.Count];

                if (inviteableContactsArray != null)
                {
                    origWebConfInviteRequest.InviteableContacts.CopyTo(inviteableContactsArray, 0);
                    // The same rich and plain texts go to every contact at high priority.
                    ServicesClient.Instance.ConversationManager.SendWebConferenceInvites(inviteableContactsArray, richInviteText, inviteText, InstantMessagePriority.High);
                    bInvited = true;
                }
            }

            return bInvited;
        }

        /// <summary>
        /// Sends an 'i m' invite for the currently hosted meeting. Includes the information needed to launch the webconference.
        /// </summary>
        /// <param name="inviteableList">Invitee's who can be invited</param>
        /// <param name="notInviteableList">Invitee's who can not be invited</param>
        /// <param name="currentHostedMeeting">The meeting being rejoined</param>
        public void SendIMInviteForCurrentlyHostedMeeting(List<Contact> inviteableList, List<Contact> notInviteableList, MeetingInfo currentHostedMeeting, bool isCurrentMeetingInvite)
        {
            // Replaces the shared meeting info with the caller's object as it is, with no clone.
            // CreateWebConfInviteMessageText below reads it, and so does any later
            // LaunchInitiatorIntoMeeting.
            currentMeetingInfo = currentHostedMeeting;

            // The texts are built before any prompt, so they reflect the meeting info that was
            // just assigned.
            string richInviteText = CreateWebConfInviteMessageText(true);
            string inviteText = CreateWebConfInviteMessageText(false);

            // Starts as true, so when every contact is inviteable the invites go out without a
            // dialog. Both lists are dereferenced directly and must not be null.
            bool proceed = true;

            // Some participants can be invited and some cannot be invited
            if (notInviteableList.Count > 0 || inviteableList.Count == 0)
            {
                // isCurrentMeetingInvite picks the "proceed with invite" button label instead of
                // the plain Proceed label.
                proceed = DisplaySomeContactsNotInviteableMessage(inviteableList, notInviteableList, isCurrentMeetingInvite);
            }

            // If the user proceeds when no contact is inviteable, SendWebConferenceInvites
            // receives an empty array.
            if (proceed)
            {
                // invite only the inviteable, the rest do not have a corresponding conversation
                ServicesClient.Instance.ConversationManager.SendWebConferenceInvites(inviteableList.ToArray(), richInviteText, inviteText, InstantMessagePriority.High);
            }
        }

        /// <summary>
        /// Invites are sent only when meeting info is stored and the request's user data is
        /// ConversationWebConfInviteUserData. Any other user data type sends nothing and returns
        /// false.
        /// </summary>
        private bool SendWebConfInviteToRemoteParticipants(WebConfInviteRequest origWebConfInviteRequest)
        {
            bool bInvited = false;

            if (currentMeetingInfo != null && origWebConfInviteRequest != null && origWebConfInviteRequest.RequestUserData != null)
            {
                ConversationWebConfInviteUserData convAssocUserData = origWebConfInviteRequest.RequestUserData as ConversationWebConfInviteUserData;
                if (convAssocUserData != null)
                {
                    // A conversation attached to the user data means the conference was started
                    // from that conversation, so the invite follows it.
                    Conversation existingConversation = convAssocUserData.ConvAssociatedWithWebConfInvite as Conversation;
                    if (existingConversation != null)
                    {
                        bInvited = SendInviteToExistingConversation(existingConversation, origWebConfInviteRequest);
                    }
                    else // Send Invite to all invitees
                    {
                        // With no linked conversation, each inviteable contact receives its own
                        // invite.
                        bInvited = SendInviteToEachInvitee(origWebConfInviteRequest);
                    }
                }
            }

            return bInvited;
        }

        /// <summary>
        /// Opens the initiator's own attend URL, which is separate from the AttendURL put into the
        /// invite texts. Does nothing when no meeting info is stored.
        /// </summary>
        private void LaunchInitiatorIntoMeeting()
        {
            if (currentMeetingInfo != null)
            {
                log.Info("Launching Initiator into Web Conference");
                // Hands the URL to the helper that opens a browser or mail client.
                BrowserAndEmailLauncher.LaunchBrowserOrEmail(currentMeetingInfo.InitiatorAttendURL);
            }
        }

        /// <summary>
        /// Wraps a value for the rich text template. For example, "x" becomes
        /// "&lt;![CDATA[x]]&gt;", and null or empty input gives "".
        /// </summary>
        private static string wrapWithCDATA(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return string.Format(CultureInfo.InvariantCulture, "<![CDATA[{0}]]>", value);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// It is possible that some WebEx meeting info was received and is non-null.
        /// If this is the case then read the meeting Id, meeting password, meeting url and meeting type
        /// from the WebEx meeting info object and construct an failover text string and rich text string
        /// that is used later for building the meeting info window.
        /// </summary>
        /// <param name="isRichText">True if the meeting info is to be inserted as CDATA entries in the rich text template otherwise false.</param>
        /// <returns>Rich text or plain text version of the WebEx meeting URL info or empty string.</returns>
        private string CreateWebConfInviteMessageText(bool isRichText)
        {
            // Returns an empty string when no meeting info is stored. Otherwise the text starts
            // with the localized opening statement.
            StringBuilder webConfInviteMsgTextBuilder = new StringBuilder();
            if (currentMeetingInfo != null)
            {
                // Extract out the variable information we're looking for.
                string meetingId = string.IsNullOrEmpty(currentMeetingInfo.MeetingId) ? string.Empty : currentMeetingInfo.MeetingId.Trim();
                // Every field is trimmed. Null or empty fields become empty strings, so the checks
                // below only need IsNullOrEmpty.
                string requestedMeetingPasswd = string.IsNullOrEmpty(currentMeetingInfo.RequestedMeetingPassword) ? string.Empty : currentMeetingInfo.RequestedMeetingPassword.Trim();
                string generatedMeetingPasswd = string.IsNullOrEmpty(currentMeetingInfo.NumericMeetingPassword) ? string.Empty : currentMeetingInfo.NumericMeetingPassword.Trim();
                string meetingURL = string.IsNullOrEmpty(currentMeetingInfo.AttendURL) ? string.Empty : currentMeetingInfo.AttendURL.Trim();

                // Only the URL is wrapped in CDATA. The ID and password are inserted into the rich
                // text as they are.
                if (isRichText)
                {
                    meetingURL = wrapWithCDATA(meetingURL);
                }

                // Now construct the plain/rich text versions.
                string inviteticketTemplateProlog = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.InviteToWebShare.InviteMessageTemplate.OpeningStatement");

                // The opening statement is added even when every detail is empty, so the message
                // is never blank while meeting info exists.
                webConfInviteMsgTextBuilder.Append(inviteticketTemplateProlog);
                // This guard checks the requested password but not the generated one. With only a
                // generated password and no ID or URL, the detail block is skipped and a warning
                // is logged.
                if (!string.IsNullOrEmpty(meetingId) || !string.IsNullOrEmpty(requestedMeetingPasswd) || !string.IsNullOrEmpty(meetingURL))
                {
                    // Two line breaks separate the opening statement from the detail lines.
                    webConfInviteMsgTextBuilder.AppendLine();
                    webConfInviteMsgTextBuilder.AppendLine();
                    if (!string.IsNullOrEmpty(meetingId))
                    {
                        string inviteticketTemplateMeetingID = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.InviteToWebShare.InviteMessageTemplate.MeetingID");

                        // A blank localized template turns off the ID line without an error.
                        if (!string.IsNullOrEmpty(inviteticketTemplateMeetingID.Trim()))
                        {
                            // The template's {0} placeholder receives the trimmed meeting ID.
                            webConfInviteMsgTextBuilder.Append(TWO_SPACES).AppendFormat(inviteticketTemplateMeetingID, meetingId);
                        }
                    }

                    // A password line is added when either password exists.
                    if (!string.IsNullOrEmpty(requestedMeetingPasswd) || !string.IsNullOrEmpty(generatedMeetingPasswd))
                    {
                        string inviteticketTemplateMeetingPassword = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.InviteToWebShare.InviteMessageTemplate.MeetingPassword");
                        if (!string.IsNullOrEmpty(inviteticketTemplateMeetingPassword.Trim()))
                        {
                            // The two spaces end the previous line before the newline, so each
                            // detail after the ID starts on a new line.
                            webConfInviteMsgTextBuilder.Append(TWO_SPACES).AppendLine();
                            // The password the user asked for wins. The generated numeric password
                            // is used only when no password was requested.
                            if (!string.IsNullOrEmpty(requestedMeetingPasswd))
                            {
                                webConfInviteMsgTextBuilder.AppendFormat(inviteticketTemplateMeetingPassword, requestedMeetingPasswd);
                            }
                            else if (!string.IsNullOrEmpty(generatedMeetingPasswd))
                            {
                                webConfInviteMsgTextBuilder.AppendFormat(inviteticketTemplateMeetingPassword, generatedMeetingPasswd);
                            }
                        }
                    }
                    // In rich mode the URL checked here is already wrapped in CDATA.
                    if (!string.IsNullOrEmpty(meetingURL))
                    {
                        string inviteticketTemplateMeetingURL = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.InviteToWebShare.InviteMessageTemplate.MeetingURL");
                        if (!string.IsNullOrEmpty(inviteticketTemplateMeetingURL.Trim()))
                        {
                            // Same line layout as for the password: two spaces, then a newline,
                            // then the formatted URL.
                            webConfInviteMsgTextBuilder.Append(TWO_SPACES).AppendLine();
                            webConfInviteMsgTextBuilder.AppendFormat(inviteticketTemplateMeetingURL, meetingURL);
                        }
                    }
                }
                else
                {
                    // Only the opening statement is returned in this case.
                    log.Warn("Create WebConf Invite Message Text Failed: One or more required fields empty");
                }
            }
            else
            {
                // The builder is still empty here, so callers receive an empty string.
                log.Error("Create WebConf Invite Message Text Failed: No MeetingInfo data found");
            }

            // Callers build this text twice, once with CDATA for rich text and once as plain text.
            return webConfInviteMsgTextBuilder.ToString();
        }

        /// <summary>
        /// Alert windows can be placed over the conversation window that started the request. This
        /// returns null for other user data types or a null request.
        /// </summary>
        private static Window GetParentWindowFromUserData(WebConfInviteRequest webConfInviteRequest)
        {
            Window parentWindow = null;

            if (webConfInviteRequest != null)
            {
                ConversationWebConfInviteUserData userdata = webConfInviteRequest.RequestUserData as ConversationWebConfInviteUserData;

                if (userdata != null)
                {
                    parentWindow = userdata.ParentWindow;
                }
            }

            return parentWindow;
        }

        /// <summary>
        /// Shows the error type and, for known codes, the code string. The window appears only when
        /// a request is available.
        /// </summary>
        private static void ShowGeneralErrorMessageWindow(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error error, WebConfInviteRequest webConfInviteRequest)
        {
            log.Error("ShowGeneralErrorMessageWindow has been called with error code: " + error.Code.ToString());

            string windowTitle = Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.ErrorPopup.WindowTitle").ToString();
            string errorType = null;
            string errorCode = null;
            errorType = NotificationErrorDescriptionTextConverter.GetErrorTypeString(error.Type);
            // Unknown has no code text of its own, so errorCode stays null in that case.
            if (error.Code != ErrorCode.Unknown)
            {
                errorCode = NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, true);
            }
            // The error is marked read before the request check, so it ends up read even when no
            // window opens.
            error.Read = true;

            // Without a request there is nowhere to place the window, so the error is only logged.
            if (webConfInviteRequest != null)
            {
                PresenterBase.ShowDefaultMessageWindow(AlertLevel.Critical, windowTitle, errorType, errorCode, null, false, GetParentWindowFromUserData(webConfInviteRequest));
            }
            else
            {
                log.Warn("ShowGeneralErrorMessageWindow Error of type " + error.Type + " with code " + error.Code + " detected when a web conference invite request was not present");
            }
        }
        /// <summary>
        /// Same as the general window, but it adds one detail line for each entry in the error's
        /// details dictionary.
        /// </summary>
        private static void ShowGeneralErrorMessageWithDetailsWindow(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error error, WebConfInviteRequest webConfInviteRequest)
        {
            log.Error("ShowGeneralErrorMessageWithDetailsWindow has been called with error code: " + error.Code.ToString());

            string windowTitle = Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.ErrorPopup.WindowTitle").ToString();
            string errorType = null;
            string errorCode = null;
            string errorDetails = null;
            errorType = NotificationErrorDescriptionTextConverter.GetErrorTypeString(error.Type);
            if (error.Code != ErrorCode.Unknown)
            {
                errorCode = NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, true);
                // firstTime makes sure newlines go only between lines. For example, two keys give
                // "line1" + newline + "line2".
                bool firstTime = true;
                log.Info("Retrieving the key for " + error.Code + " which is not unknown. The size of the keys is " + error.details.Keys.Count);

                foreach (string key in error.details.Keys)
                {
                    if (!firstTime)
                    {
                        errorDetails += Environment.NewLine;
                    }
                    else
                    {
                        firstTime = false;
                    }
                    log.Info("Retrieving the key for " + error.Code + " and key " + key + "|");
                    // Each key's detail template is looked up through an ErrorDetail built from
                    // the error code and key, then filled with that key's value.
                    errorDetails += string.Format(CultureInfo.CurrentCulture, NotificationErrorDescriptionTextConverter.GetErrorDetailString(new Calranex.Uc.Clients.Common.WpfServicesClient.Data.ErrorDetail(error.Code, key), true), error.details[key]);
                    log.Info("The error details are now " + errorDetails);
                }
            }
            error.Read = true;
            if (webConfInviteRequest != null)
            {
                PresenterBase.ShowDefaultMessageWindow(AlertLevel.Critical, windowTitle, errorType, errorCode, errorDetails, false, GetParentWindowFromUserData(webConfInviteRequest));
            }
            else
            {
                log.Warn("ShowGeneralErrorMessageWithDetailsWindow Error of type " + error.Type + " with code " + error.Code + " detected when a web conference invite request was not present");
            }
        }


        /// <summary>
        /// Builds the no-resources alert. The wording depends on how many contacts can be invited.
        /// </summary>
        private static void ShowWebConfNoResourcesErrorMessageWindow(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error error, WebConfInviteRequest webConfInviteRequest)
        {
            log.Error("ShowWebConfNoResourcesErrorMessageWindow has been called with error code: " + error.Code.ToString());

            string windowTitle = Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.ErrorPopup.WindowTitle").ToString();
            string errorType = null;
            string errorCode = null;
            string errorDetails = null;
            errorType = NotificationErrorDescriptionTextConverter.GetErrorTypeString(error.Type);

            // A code other than WebConferenceNoResources returns early, without opening a window
            // or marking the error read.
            if (error.Code != ErrorCode.WebConferenceNoResources)
            {
                log.Error("The ShowWebConfNoResourcesErrorMessageWindow was called when an error other than a WebConfNoResources was produced. This should never happend. Ignoring and returning.");
                return;
            }

            // No request, or no inviteable contacts, gives the generic code text.
            if (webConfInviteRequest == null || webConfInviteRequest.InviteableContacts == null || webConfInviteRequest.InviteableContacts.Count == 0)
            {
                errorCode = NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, true);
            }
            else if (webConfInviteRequest.InviteableContacts.Count == 1)
            {
                // There is only one participant, so format with the name 
                if (webConfInviteRequest.InviteableContacts[0] != null && !string.IsNullOrEmpty(webConfInviteRequest.InviteableContacts[0].GetContactFriendlyName()))
                {
                    // With exactly one inviteable contact, the "Participant" variant of the code
                    // text is filled with that contact's friendly name. With two or more, the
                    // "Participants" variant gets the count.
                    errorCode = string.Format(CultureInfo.CurrentCulture, NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, "Participant", true), webConfInviteRequest.InviteableContacts[0].GetContactFriendlyName());
                }
                else
                {
                    // If the single contact is null or has no friendly name, the generic code text
                    // is used instead.
                    errorCode = NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, true);
                }
            }
            else
            {
                // There is more than one participant, so format with the number of participants
                errorCode = string.Format(CultureInfo.CurrentCulture, NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, "Participants", true), webConfInviteRequest.InviteableContacts.Count);
            }

            // The detail line is filled from the ports-available entry in the error's details,
            // which is read directly by key.
            errorDetails = string.Format(CultureInfo.CurrentCulture, NotificationErrorDescriptionTextConverter.GetErrorDetailString(ErrorDetail.WebConferenceNoResources.WebConfPortsAvail, true), error.details[ErrorDetail.WebConferenceNoResources.WebConfPortsAvail.Key]);

            error.Read = true;
            if (webConfInviteRequest != null)
            {
                PresenterBase.ShowDefaultMessageWindow(AlertLevel.Critical, windowTitle, errorType, errorCode, errorDetails, false, GetParentWindowFromUserData(webConfInviteRequest));
            }
            else
            {
                log.Warn("ShowWebConfNoResourcesErrorMessageWindow Error of type " + error.Type + " with code " + error.Code + " detected when a web conference invite request was not present");
            }
        }

        /// <summary>
        /// Builds the missing-templates alert. Its detail text is a fixed localized line telling
        /// the user to contact an administrator.
        /// </summary>
        private static void ShowWebConferenceMissingTemplatesWindow(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error error, WebConfInviteRequest webConfInviteRequest)
        {
            log.Error("ShowWebConferenceMissingTemplatesWindow has been called with error code: " + error.Code.ToString());

            string windowTitle = Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.ErrorPopup.WindowTitle").ToString();
            string errorType = null;
            string errorCode = null;
            string errorDetails = Calranex.Uc.Clients.CcClient.Client.Services.ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.Generic.ContactAdmin").ToString();

            errorType = NotificationErrorDescriptionTextConverter.GetErrorTypeString(error.Type);

            // A code other than WebConferenceMissingTemplates returns early, before the error is
            // marked read.
            if (error.Code != ErrorCode.WebConferenceMissingTemplates)
            {
                log.Error("The ShowWebConferenceMissingTemplatesWindow was called when an error other than a WebConferenceMissingTemplates was produced. This should never happend. Ignoring and returning.");
                return;
            }

            // The code text is always the generic one here. The number of invitees does not change
            // it.
            errorCode = NotificationErrorDescriptionTextConverter.GetErrorCodeString(error.Code, true);

            error.Read = true;
            if (webConfInviteRequest != null)
            {
                PresenterBase.ShowDefaultMessageWindow(AlertLevel.Critical, windowTitle, errorType, errorCode, errorDetails, false, GetParentWindowFromUserData(webConfInviteRequest));
            }
            else
            {
                log.Warn("ShowWebConferenceMissingTemplatesWindow Error of type " + error.Type + " with code " + error.Code + " detected when a web conference invite request was not present");
            }
        }

        /// <summary>
        /// Prompts for the meeting password over the request's parent window. Returns the result of
        /// the resubmission, or false when the user declines or no request is given.
        /// </summary>
        private static bool ShowWebConfPasswordWindow(WebConfInviteRequest webConfInviteRequest, Calranex.Uc.Clients.CcClient.Client.Services.PasswordPromptReason reason, Dictionary<string, string> errorDetails)
        {
            bool confirmedByUser = false;
            if (webConfInviteRequest != null)
            {
                log.Info("About to Show WebConf Password Required Window");
                bool? dialogResult = ServiceLocator.Instance.WindowManager.ShowWebConferencePasswordPromptWindow(reason, GetParentWindowFromUserData(webConfInviteRequest), webConfInviteRequest, errorDetails);
                // The dialog result is a nullable bool, so false and null both count as declining.
                if (dialogResult == true)
                {
                    // Genere a Retry, because user entered the password again
                    confirmedByUser = WebConfInviteManager.Instance.ResubmitWebConfRequest(webConfInviteRequest);
                }
                else
                {
                    // Declining cancels the manager's current request, so the launch goes no
                    // further.
                    WebConfInviteManager.Instance.CancelRequest();
                    webConfInviteRequest = null;
                }
            }
            else
            {
                log.Error("Show WebConf Password Required Window Failed:  No WebConfInviteRequest was specified");
            }

            return confirmedByUser;
        }

        /// <summary>
        /// Public helper that shows the "request aborted" window. A null request gives a null
        /// parent window.
        /// </summary>
        public static void ShowWebConfRequestCanceledWindow(WebConfInviteRequest webConfInviteRequest)
        {
            string canceledString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfRequestAborted.Title");
            string messageString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.Common.WpfUtilities.WebConfRequestAborted.Msg");

            PresenterBase.ShowDefaultMessageWindow(canceledString, messageString, null, null, false, GetParentWindowFromUserData(webConfInviteRequest));
        }

        // Getting settings from registry

        private void GetWebConfSettingsFromRegistry()
        {
            // Both flags are read each time Start runs, so calling Start again picks up registry
            // changes.
            bAutoBrowserLaunch = ReadAutoBrowserLaunchValue();
            bDisplayMeetingInfo = ReadDisplayMeetingInfoValue();
        }

        /// <summary>
        /// Returns true when the helper gives no value, so auto launch is on unless the registry
        /// turns it off.
        /// </summary>
        private static bool ReadAutoBrowserLaunchValue()
        {
            bool returnVal = true;

            bool? autoBrowserLaunchVal = RegistryHelper.GetBooleanValue(RegistryBaseKey.HKEY_CURRENT_USER, REG_PATH_FOR_USER, REG_PATH_FOR_ADMINDATA_WEBCONF_AUTO_BROWSER_LAUNCH, true);

            if (autoBrowserLaunchVal != null)
            {
                returnVal = (bool) autoBrowserLaunchVal;
            }

            return returnVal;
        }

        /// <summary>
        /// Returns false when the helper gives no value, so the meeting info window stays optional
        /// unless the registry turns it on.
        /// </summary>
        private static bool ReadDisplayMeetingInfoValue()
        {
            bool returnVal = false;

            bool? displayMeetingInfo = RegistryHelper.GetBooleanValue(RegistryBaseKey.HKEY_CURRENT_USER, REG_PATH_FOR_USER, REG_PATH_FOR_ADMINDATA_WEBCONF_DISPLAY_MEETINGINFO, true);

            if (displayMeetingInfo != null)
            {
                returnVal = (bool) displayMeetingInfo;
            }

            return returnVal;
        }

        /// <summary>
        /// Dispose of managed resources.
        /// </summary>
        public void Dispose()
        {
            // Removes all five handlers added in the constructor. The static instance field still
            // holds this object, so Instance keeps returning it even though it no longer reacts to
            // events.
            WebConfInviteManager.Instance.WebConfRequestInitiatedEvent -= OnWebConfRequestInitiatedEvent;
            WebConfInviteManager.Instance.WebConfInputRequestedEvent -= OnWebConfInputRequestedEvent;
            WebConfInviteManager.Instance.WebConfMeetingCreatedEvent -= OnWebConfCreatedEvent;
            WebConfInviteManager.Instance.WebConfErrorEvent -= OnWebConfErrorEvent;
            WebConfInviteManager.Instance.WebConfAbortedEvent -= OnWebConfAbortedEvent;
        }
    }
}
