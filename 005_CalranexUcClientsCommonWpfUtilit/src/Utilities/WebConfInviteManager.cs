using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;


using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;


namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// Manages web conferences that are being initiated by the client
    ///
    /// This is a singleton Class
    public class WebConfInviteManager : DependencyObject, IDisposable
    {
        // Registry Constants
        private const string REG_PATH_FOR_USER = @"SOFTWARE\Calranex Systems, Inc.\Client Services Framework\AdminData";
        private const string REG_PATH_FOR_ADMINDATA_WEBCONF_PREF_MTGID = @"WebConfPrefMtgID";
        private const string REG_PATH_FOR_ADMINDATA_WEBCONF_PREF_MTGPASSWORD = @"WebConfPrefMtgPass";
        private const string REG_PATH_FOR_ADMINDATA_WEBCONF_PREF_MTGDURATION = @"WebConfPrefMtgDuration";


        #region Events

        // generated when the client is requesting a new webconference object
        public event EventHandler<WebConfRequestInitiatedEventArgs> WebConfRequestInitiatedEvent;
        protected virtual void OnWebConfRequestInitiatedEvent(WebConfRequestInitiatedEventArgs e)
        {
            // Each handler reads the event field and then invokes it. If the last subscriber is
            // removed on another thread between those two steps, the invoke can hit a null
            // delegate. Copying the delegate to a local first avoids that.
            if (WebConfRequestInitiatedEvent != null)
            {
                WebConfRequestInitiatedEvent(this, e);
            }
        }

        // Generated when the client needs to resubmit the previous request
        // with additional data (i.e., meeting password, meeting id, etc)
        public event EventHandler<WebConfInputRequestedEventArgs> WebConfInputRequestedEvent;
        protected virtual void OnWebConfInputRequestedEvent(WebConfInputRequestedEventArgs e)
        {
            if (WebConfInputRequestedEvent != null)
            {
                WebConfInputRequestedEvent(this, e);
            }
        }


        // Generated when the web conference is successfully created
        public event EventHandler<WebConfCreatedEventArgs> WebConfMeetingCreatedEvent;
        protected virtual void OnWebConfCreatedEvent(WebConfCreatedEventArgs e)
        {
            if (WebConfMeetingCreatedEvent != null)
            {
                WebConfMeetingCreatedEvent(this, e);
            }
        }

        // Generated when the web conference request fails for this client instance
        public event EventHandler<WebConfErrorEventArgs> WebConfErrorEvent;
        protected virtual void OnWebConfErrorEvent(WebConfErrorEventArgs e)
        {
            if (WebConfErrorEvent != null)
            {
                WebConfErrorEvent(this, e);
            }
        }

        // Generated when the web conference is aborted (for any reason)
        public event EventHandler<WebConfAbortedEventArgs> WebConfAbortedEvent;
        protected virtual void OnWebConfAbortedEvent(WebConfAbortedEventArgs e)
        {
            if (WebConfAbortedEvent != null)
            {
                WebConfAbortedEvent(this, e);
            }
        }
        #endregion

        #region Private Variables

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // The single instance of this singleton
        private static WebConfInviteManager instance;

        // Contains the details representing the current webconference that might be or are being created
        private WebConfInviteRequest currentWebInviteRequest;

        // the timestamp of the last successful webconference that was created -
        // allows the client to prevent duplicate requests, etc
        private DateTime lastSuccessTimestamp;

        // Data read from MDM and/or Registry settings for a Preferred Conference ID, Password, and Duration from an MDM point of view
        private string preferredMtgId;
        private string preferredMtgPass;
        private int preferredMtgDuration;

        #endregion

        #region Public Variables

        /// <summary>
        /// Internal, so only this assembly can swap the active request. Callbacks and the error
        /// handler always act on whatever this holds when they run.
        /// </summary>
        internal WebConfInviteRequest CurrentWebInviteRequest
        {
            get { return currentWebInviteRequest;}
            set { currentWebInviteRequest = value; }
        }
        
        public DateTime LastSuccessTimestamp
        {
            get { return lastSuccessTimestamp; }
            set { lastSuccessTimestamp = value; }
        }

        public string PreferredMtgId
        {
            get { return preferredMtgId; }
            set { preferredMtgId = value; }
        }

        public string PreferredMtgPass
        {
            get { return preferredMtgPass; }
            set { preferredMtgPass = value; }
        }

        public int PreferredMtgDuration
        {
            get { return preferredMtgDuration; }
            set { preferredMtgDuration = value; }
        }

        #endregion

        #region Constructors/Destructors

        /** 
        * Accessor method for getting an instance of a WebConf Manager.
        * 
        * @return WebConfInviteManager instance.
        */
        public static WebConfInviteManager Instance
        {
            get
            {
                // Locking on the type object serializes first creation, so two threads cannot
                // build two managers. It also serializes every later read of Instance.
                lock (typeof(WebConfInviteManager))
                {
                    if (instance == null)
                    {
                        instance = new WebConfInviteManager();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private WebConfInviteManager()
        {
            // MinValue stands for no successful conference yet.
            lastSuccessTimestamp = DateTime.MinValue;
           
            // The manager subscribes to the global error collection for its whole lifetime.
            // Dispose removes the handler, but the static instance field still points to the
            // disposed object, so Instance keeps returning it.
            ((System.Collections.Specialized.INotifyCollectionChanged)ServicesClient.Instance.Errors).CollectionChanged += OnErrorsChanged;

            // Registry preferences are read once, at first use of Instance. Changes made later
            // take effect only in a new process, unless the public preference properties are set.
            GetWebConfSettingsFromRegistry();

        }

        #endregion

        #region handleMeetingNotificationSubscription

        public bool CreateWebConference(WebConfInviteRequest webShareInviteRequest)
        {
            bool requestSent = false;

            if (webShareInviteRequest != null)
            {
                // init the state for the new request data
                webShareInviteRequest.CurrentRequestState = WebConfRequestState.eWebConfRequestInit;

                // dispose any previous request data
                this.currentWebInviteRequest = null;

                // init a new request and first populate with any scenario or site specific data, such as preferences defined from MDM/Registry
                this.currentWebInviteRequest = webShareInviteRequest;
                // Preferences fill only the blanks, and this runs before the initiated event. A
                // password or ID the caller supplied wins over the registry, and listeners see the
                // merged values and can still override them.
                LoadAnyPreferredMeetingValues(currentWebInviteRequest);

                // Notify the client that we are starting a new webconference request, and that they may
                // want to add session specific data as well
                RaiseRequestInitiatedEvent();

                // Listeners of the initiated event may change the request state, so the state is
                // read after the event is raised. Canceled takes the abort path. Any state other
                // than Init or Canceled is only logged, so nothing is sent and false is returned.
                switch (currentWebInviteRequest.CurrentRequestState)
                {
                    case WebConfRequestState.eWebConfRequestInit:
                    // there are no extra steps the client needs to perform, so proceed with sending the web conference request
                    requestSent = SendWebConferenceRequest();
                    break;

                    case WebConfRequestState.eWebConfRequestCanceled:
                        // Cancel this request 
                        CancelRequest();
                        break;


                    default:
                        log.ErrorFormat("Create Web Conference failed... Request could not be sent because it was in an invalid state [{0}]",
                            currentWebInviteRequest.CurrentRequestState.ToString());
                        break;
                }
            }
            else
            {
                log.Error("Create Web Conference Failed: WebConf Invite Request Specified was NULL");
            }

            return requestSent;
        }

        private void RaiseRequestInitiatedEvent()
        {

            WebConfRequestInitiatedEventArgs e = new WebConfRequestInitiatedEventArgs(currentWebInviteRequest);
            if (e != null)
            {
                this.OnWebConfRequestInitiatedEvent(e);
            }
            else
            {
                log.Error("Unable to execute OnWebConfRequestInitiatedEvent callback");
            }
        }

        private void RaiseRequestAbortedEvent()
        {

            WebConfAbortedEventArgs e = new WebConfAbortedEventArgs(currentWebInviteRequest);
            if (e != null)
            {
                this.OnWebConfAbortedEvent(e);
            }
            else
            {
                log.Error("Unable to execute OnWebConfAbortedEvent callback");
            }
        }

        public bool ResubmitWebConfRequest(WebConfInviteRequest webShareInviteRequest)
        {
            bool requestResubmitted = false;
            // Unlike CreateWebConference, a resubmit does not reload registry preferences or raise
            // the initiated event. The request is sent as the client left it, after its state is
            // forced back to Init.
            if (webShareInviteRequest != null)
            {
                // init the state for the new request data
                webShareInviteRequest.CurrentRequestState = WebConfRequestState.eWebConfRequestInit;

                // dispose any previous request data
                this.currentWebInviteRequest = null;

                // init a new request
                this.currentWebInviteRequest = webShareInviteRequest;

                // Send the request in response to the core telling us that we should resend the request
                // with the new data/parameters that the client should have collected and updated in
                // the previous request
                requestResubmitted = SendWebConferenceRequest();
            }
            else
            {
                log.Error("Create Web Conference Failed: WebConf Invite Request Specified was NULL");
            }
            return requestResubmitted;
        }

        /// <summary>
        /// The array and list overloads differ only in the collection passed to the request
        /// constructor. All of them end in the request overload, which applies preferences and the
        /// initiated event.
        /// </summary>
        public bool CreateWebConference(Contact[] contactsToInvite, WebConfInviteUserData userData)
        {
            bool requestCreated = false;

            // create a web conference that random meeting params - indicated when one isn't specified
            WebConfInviteRequest webShareInviteRequest = new WebConfInviteRequest(contactsToInvite, userData);
            if (webShareInviteRequest != null)
            {
                requestCreated = CreateWebConference(webShareInviteRequest);
            }
            else
            {
                log.Error("Create Web Conference Failed: Unable to create new web share invite request object");
            }

            return requestCreated;
        }

        public bool CreateWebConference(Contact[] contactsToInvite, string mtgPassword, WebConfInviteUserData userData)
        {
            bool requestCreated = false;

            // create web conference with specified password
            WebConfInviteRequest webShareInviteRequest = new WebConfInviteRequest(contactsToInvite, userData);
            if (webShareInviteRequest != null)
            {
                // The caller's password is set before preferences are merged, so a non-empty value
                // here keeps the registry password from being used. A null or empty value lets the
                // registry password apply.
                webShareInviteRequest.MeetingPassword = mtgPassword;
                requestCreated = CreateWebConference(webShareInviteRequest);
            }
            else
            {
                log.Error("Create Web Conference Failed: Unable to create new web share invite request object");
            }

            return requestCreated;
        }

         public bool CreateWebConference(IList<Contact> contactsToInvite, WebConfInviteUserData userData)
        {
            bool requestCreated = false;

            // create a web conference that random meeting params - indicated when one isn't specified
            WebConfInviteRequest webShareInviteRequest = new WebConfInviteRequest(contactsToInvite, userData);
            if (webShareInviteRequest != null)
            {
                requestCreated = CreateWebConference(webShareInviteRequest);
            }
            else
            {
                log.Error("Create Web Conference Failed: Unable to create new web share invite request object");
            }

            return requestCreated;
        }





        /// <summary>
        /// The aborted event is raised even when there is no current request, and its request
        /// argument is then null. The request is marked Canceled but stays current until the next
        /// create or resubmit replaces it.
        /// </summary>
        public void CancelRequest()
        {
            if (currentWebInviteRequest != null)
            {
                this.currentWebInviteRequest.CurrentRequestState = WebConfRequestState.eWebConfRequestCanceled;
            }
            RaiseRequestAbortedEvent();
        }

        private bool SendWebConferenceRequest()
        {
            // This reports that the core call was made, not that the meeting exists. Success and
            // failure come later through OnWebConfCreated or the Errors collection.
            bool requestSent = true;

            if (currentWebInviteRequest != null)
            {
                // Only a request in Init is sent, and it is moved to Pending before the core call.
                // A second send of the same request is therefore refused with false until the
                // state is reset to Init.
                if (currentWebInviteRequest.CurrentRequestState == WebConfRequestState.eWebConfRequestInit)
                {

                    log.Info("About to submit a web conference meeting request...");
                    currentWebInviteRequest.PrintWebConfRequest();

                    // The state must change before the call. If the core calls back on this
                    // thread, OnWebConfCreated and OnErrorsChanged must see Pending overwritten,
                    // not the reverse.
                    currentWebInviteRequest.CurrentRequestState = WebConfRequestState.eWebConfRequestPending;

                    // Send WebConf Requests to the Core
                    ServicesClient.Instance.ConversationManager.CreateWebConference(
                        new Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.ConversationManager.WebConfCreatedDelegate(OnWebConfCreated),
                        currentWebInviteRequest.NumberOfParticipants,
                        currentWebInviteRequest.MeetingDuration,
                        currentWebInviteRequest.MeetingPassword,
                        currentWebInviteRequest.PrefMeetingID,
                        GetMeetingName());
                }
                else
                {
                    log.WarnFormat("Unable to send WebConfInviteRequest:  An attempt was made to send a WebConfRequest that was either invalid or in progress [{0}]",
                        currentWebInviteRequest.CurrentRequestState.ToString());
                    requestSent = false;
                }
            }
            else
            {
                log.Error("Unable to send WebConfInviteRequest:  Request data was not specified.");
                requestSent = false;
            }
            return requestSent;
        }

        private string GetMeetingName()
        {
            
            // TryFindResource returns null when the resource key is missing, and ToString would
            // then throw. The name is the user's display name, a space, then the localized
            // resource text.
            return ServicesClient.Instance.ClientUser.DisplayName + " " + Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.WebConfInviteManager.Meeting").ToString().Trim();
        }

        private string PrintMeetingInfo(MeetingInfo meetingInfo)
        {
            if (meetingInfo != null)
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("**********************WebConf MeetingInfo*************************");
                sb.AppendLine("Timestamp[" + lastSuccessTimestamp + "] ");
                sb.AppendLine("Meeting ID = " + meetingInfo.MeetingId);
                // RequestedMeetingPassword is trimmed before the null check, so a null value
                // throws here rather than printing "No". Only the presence of a password is
                // logged, never its value.
                if (String.IsNullOrEmpty(meetingInfo.RequestedMeetingPassword.Trim()))
                {
                    sb.AppendLine("Meeting Password = No");
                }
                else
                {
                    sb.AppendLine("Meeting Password = Yes");
                }
                sb.AppendLine("Meeting AttendURL = " + meetingInfo.AttendURL);
                sb.AppendLine("Meeting Initiator AttendURL = " + meetingInfo.InitiatorAttendURL);
                sb.AppendLine("**********************WebConf MeetingInfo*************************");
                return sb.ToString();
            }
            return "";
        }

        private void LoadAnyPreferredMeetingValues(WebConfInviteRequest webShareInviteRequest)
        {
            if (webShareInviteRequest != null)
            {
                // Password and ID are applied only when the request field is null or empty and the
                // preference is not empty. A request with a password of " " keeps that whitespace
                // value.
                if (string.IsNullOrEmpty(webShareInviteRequest.MeetingPassword) && !string.IsNullOrEmpty(preferredMtgPass))
                {
                    webShareInviteRequest.MeetingPassword = preferredMtgPass;
                }
                if (string.IsNullOrEmpty(webShareInviteRequest.PrefMeetingID) && !string.IsNullOrEmpty(preferredMtgId))
                {
                    webShareInviteRequest.PrefMeetingID = preferredMtgId;
                }
                // if the duration is set to zero then the web conference for meeting 
                // could timeout and be cancelled depending on the backend conf service.
                if (preferredMtgDuration > 0)
                {
                    webShareInviteRequest.MeetingDuration = preferredMtgDuration;
                }
            }
        }

        /// <summary>
        /// This is the core's completion delegate. The created event is raised even if no request
        /// is current, and then its request argument is null. LastSuccessTimestamp is not updated
        /// here, so PrintMeetingInfo logs whatever value it already holds.
        /// </summary>
        public void OnWebConfCreated(MeetingInfo meetingInfo)
        {
            if (meetingInfo != null)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("Web Conference Meeting was successfully created...");
                    log.Info(this.PrintMeetingInfo(meetingInfo));
                }
                if (currentWebInviteRequest != null)
                {
                    // update the current request-state
                    currentWebInviteRequest.CurrentRequestState = WebConfRequestState.eWebConfRequestSuccess;
                }
                else
                {
                    log.Warn("The WebConfInviteRequest data for the successful meeting request could not be found...");
                }

                // raise an event to notify the client that the conference has been created, and the client may initiate 
                // the request to join the conference
                WebConfCreatedEventArgs e = new WebConfCreatedEventArgs(meetingInfo, currentWebInviteRequest);
                if (e != null)
                {
                    this.OnWebConfCreatedEvent(e);
                }
                else
                {
                    log.Error("Unable to execute WebConfCreated callback");
                }
            }
            else
            {
                log.Error("Create Web Conference failed: MeetingInfo returned by core was null");
            }
        }

        /// <summary>
        /// Failures arrive through the shared ServicesClient Errors collection, not through the
        /// create call. Only Add notifications are examined, and each error is applied to whatever
        /// request is current. An error raised for any other cause with a WebConf code will still
        /// mark the current request.
        /// </summary>
        private void OnErrorsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action.Equals(System.Collections.Specialized.NotifyCollectionChangedAction.Add))
            {

                foreach (Error error in e.NewItems)
                {

                    switch (error.Code)
                    {
                        // A generic error is only logged. The request stays Pending and no event
                        // is raised, so listeners get no failure notice for it.
                        case ErrorCode.WebConferenceGenericError:
                            // WebConferenceGenericError could be generated when meeting limit reached. Since it's a generic error, code
                            // is not expected to complete any specific handling unless it's explicitly implied by
                            // the error code from the core. So, ignore this to suppress the need for specific handling.
                            log.ErrorFormat("Web Conference Generic Error[{0}] encountered and suppressed", error.Code);
                            break;
                        case ErrorCode.WebConferenceUserNotActive:
                        case ErrorCode.WebConferencePasswordExpired:
                        case ErrorCode.WebConferenceNoPermission:
                        case ErrorCode.WebConferenceNoResources:
                        case ErrorCode.WebConferenceServerNotConnected:
                        case ErrorCode.WebConferenceMeetingInProgress:
                        case ErrorCode.WebConferenceCertValidationError:
                        case ErrorCode.WebConferenceMissingTemplates:
                        case ErrorCode.WebConferenceResourceRequestTooLarge:
                            // unrecoverable errors with the create conference web request
                            log.Error("WebConf Request Failed with error[" + error.Code + "]");

                            // The error event is raised even when no request is current, and its
                            // request argument is then null. Handlers must allow for that.
                            if (currentWebInviteRequest != null)
                            {
                                // update the current request-state
                                currentWebInviteRequest.CurrentRequestState = WebConfRequestState.eWebConfRequestFailed;
                            }
                            else
                            {
                                log.Warn("The WebConfInviteRequest data for the failed meeting request could not be found...");
                            }

                            // raise an event to notify the client that the conference could not be created
                            WebConfErrorEventArgs webConfErrorEventArgs = new WebConfErrorEventArgs(error, currentWebInviteRequest);
                            OnWebConfErrorEvent(webConfErrorEventArgs);
                            break;

                        // These codes move the request to InputRequested. The client is expected
                        // to update the same request object and pass it to ResubmitWebConfRequest.
                        case ErrorCode.WebConferenceInvalidDuration:
                        case ErrorCode.WebConferenceInvalidMtgIdLength:
                        case ErrorCode.WebConferenceMtgIdAlreadyExists:
                        case ErrorCode.WebConferenceMtgPasswordRequired:
                        case ErrorCode.WebConferenceInvalidMtgPassword:
                        case ErrorCode.WebConferenceInvalidMtgPwLength:
                            // recoverable error - re-submit the current request with more input from the user -
                            // i.e., prompt the user for more input related to the error...
                            log.Error("WebConf Request Failed due to missing or invalid user input: error[" +
                                error.Code + "]");

                            if (currentWebInviteRequest != null)
                            {
                                // update the current request-state
                                currentWebInviteRequest.CurrentRequestState = WebConfRequestState.eWebConfRequestInputRequested;
                            }
                            else
                            {
                                log.Warn("The WebConfInviteRequest data for the incomplete meeting request could not be found...");
                            }

                            //raise an event to notify the client that the conference could not be created, because of
                            // a recoverable error.
                            WebConfInputRequestedEventArgs webConfInputRequestedEventArgs = new WebConfInputRequestedEventArgs(error, currentWebInviteRequest);
                            if (webConfInputRequestedEventArgs != null)
                            {
                                this.OnWebConfInputRequestedEvent(webConfInputRequestedEventArgs);
                            }
                            else
                            {
                                log.Error("Unable to execute WebConfInputRequestedEvent callback");
                            }

                        break;

                         // Error codes not listed here are ignored, including non-WebConf errors
                         // in the shared collection.
                         default:
                            break;
                    }

                }
                
            }

        }

        #endregion

        #region Registry/MDM Reads

        private void GetWebConfSettingsFromRegistry()
        {
            preferredMtgId = ReadPrefMtgIDValue();
            preferredMtgPass = ReadPrefMtgPassValue();
            preferredMtgDuration = ReadPrefMtgDurationValue();
        }

        private string ReadPrefMtgIDValue()
        {
            // A missing key gives an empty string rather than null. That lets
            // LoadAnyPreferredMeetingValues treat "not configured" and "empty" the same way.
            string prefMtgIdSettingForClient = string.Empty;

            // read the value from the registry, and update our variable to the web conference preferred configuration id
            string tmpPrefWebConfSetting = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils.RegistryHelper.GetStringValue(
                    Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils.RegistryBaseKey.HKEY_CURRENT_USER,
                    REG_PATH_FOR_USER,
                    REG_PATH_FOR_ADMINDATA_WEBCONF_PREF_MTGID, true);
            if (tmpPrefWebConfSetting != null)
            {
                prefMtgIdSettingForClient = tmpPrefWebConfSetting;
                log.DebugFormat("WebConf Pref Mtg ID key has been read - value is [{0}]", tmpPrefWebConfSetting);
            }

            return prefMtgIdSettingForClient;
        }

        private string ReadPrefMtgPassValue()
        {
            string prefMtgPassSettingForClient = string.Empty;

            // read the value from the registry, and update our variable to the web conference preferred configuration pass
            string tmpPrefWebConfSetting = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils.RegistryHelper.GetStringValue(
                    Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils.RegistryBaseKey.HKEY_CURRENT_USER,
                    REG_PATH_FOR_USER,
                    REG_PATH_FOR_ADMINDATA_WEBCONF_PREF_MTGPASSWORD, true);
            if (tmpPrefWebConfSetting != null)
            {
                prefMtgPassSettingForClient = tmpPrefWebConfSetting;
                // Unlike the ID and duration, the password value is deliberately kept out of the
                // log.
                log.Debug("WebConf Pref Mtg Pass key has been read");
            }

            return prefMtgPassSettingForClient;
        }

        private int ReadPrefMtgDurationValue()
        {
            // A missing key gives 0, and a duration of 0 is never applied to a request.
            int prefMtgDurSettingForClient = 0;

            // read the value from the registry, and update our variable to the web conference preferred configuration duration
            int? tmpPrefWebConfSetting = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils.RegistryHelper.GetIntegerValue(
                    Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils.RegistryBaseKey.HKEY_CURRENT_USER,
                    REG_PATH_FOR_USER,
                    REG_PATH_FOR_ADMINDATA_WEBCONF_PREF_MTGDURATION, true);
            if (tmpPrefWebConfSetting.HasValue)
            {
                prefMtgDurSettingForClient = tmpPrefWebConfSetting.Value;
                log.DebugFormat("WebConf Pref Mtg Duration key has been read - value is [{0}]", tmpPrefWebConfSetting);
            }

            return prefMtgDurSettingForClient;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Only managed cleanup is done. Unsubscribing is required because ServicesClient holds a
        /// reference to this handler and would otherwise keep the manager alive and keep delivering
        /// errors to it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                currentWebInviteRequest = null;
                ((System.Collections.Specialized.INotifyCollectionChanged)ServicesClient.Instance.Errors).CollectionChanged -= OnErrorsChanged;
            }
        }
        #endregion
    }
}
