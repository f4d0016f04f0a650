/*
 * Runs the client's session lifecycle on top of the shared services client: registering, logging
 * in, starting functions one after another, logging out, recovering from a fatal comms error and
 * exiting. A nested callback object receives every services-client lifecycle and function callback
 * and passes it to private handlers here. Control moves as a chain: Start, then the Config
 * function, then the primary login function, then the optional functions in a fixed order. Logout
 * and recovery stop the services client and register again when it reports stopped, so the login
 * cycle restarts. Exit instead shuts the WPF application down, and shared boolean flags pick each
 * callback's path.
 */
namespace Calranex.Uc.Clients.CcClient.Client.Services
{
   using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;
    using Calranex.Uc.CUCExtensionProvider.LocalServer;
    using Calranex.Uc.Clients.CcClient.Client.Controller;
    using Calranex.Uc.Clients.CcClient.Client.Extensions;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.CcClient.Client.Util.Status;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfResourceUtilities.ResourceLoader;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
    using log4net;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using RegistryUtils = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
    using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

    /// <summary>
    /// Encapusulates session control handling, including login out, starting and ending the soft phone.
    /// Uses the services client's ui agnostic manager factory to access instance of client and capability managers.
    /// </summary>
    public class SessionService : ISessionService
    {
        #region Const(s)

        /// <summary>
        /// Client and profile names passed to ServicesClient.Start on every registration, including
        /// each re-registration after a logout or a recovery.
        /// </summary>
        private const string CLIENT_NAME = "CcClient";
        private const string PROFILE_NAME = "Profile1";
        /// <summary>
        /// Config key whose presence alone marks auto-login; SaveRememberMe stores the key as its
        /// own value and GetSavedAutoLoginName only tests ContainsKey.
        /// </summary>
        private const string AUTO_LOGIN = "autoLogin";
        /// <summary>
        /// Used as the process exit code when a hidden-mode login fails.
        /// </summary>
        private const int ERROR_LOGON_FAILURE = 1326;

        /// <summary>
        /// Registry path under HKEY_CURRENT_USER that the unhandled dispatcher exception handler
        /// reads for the problem-report setting.
        /// </summary>
        public const string CUPCLocalRegistryLocation = "SOFTWARE\\Calranex Systems, Inc.\\Unified Communications\\CUPC8\\";
        public const string CUPCPoliciesRegistryLocation = "SOFTWARE\\Policies\\Calranex Systems, Inc.\\Unified Communications\\CUPC8\\";
        public const string GeneratePRTIfExceptionRaisedRegistryKey = "GeneratePRTIfExceptionRaised";
        public const string DVOModeEnabledRegistryKey = "DVOModeEnabled";

        #endregion

        #region Events

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers cannot throw
        /// a NullReferenceException and needs no null check.
        /// </summary>
        public event Action EndSessionStarted = () => { };
        public event Action ExitApplicationStarted = () => { };
        /// <summary>
        /// Argument is whether login succeeded; raised from LoginComplete right after the
        /// login-complete handler runs.
        /// </summary>
        public event Action<bool> ReceivedLoginResponse = delegate { };
        /// <summary>
        /// Argument is whether the logout was automatic, such as one forced by another presence
        /// client signing in; raised only once re-registration after the logout is ready for login.
        /// </summary>
        public event Action<bool> LoggedOut = delegate { };
        public event Action ReadyForOfficeIntegration = () => { };
        public event Action ServiceStartupCompleted = () => { };

        #endregion

        #region Data members

        private ILog logger = LogManager.GetLogger(typeof(SessionService));

        /// <summary>
        /// Config is the first function started after the services client starts; its successful
        /// start is what marks registration as complete.
        /// </summary>
        private ServicesClientFunction configFunction = ServicesClient.Instance.Functions.Config;
        /// <summary>
        /// The function whose successful start counts as login; hidden mode replaces it with Voice
        /// before registering.
        /// </summary>
        private ServicesClientFunction primaryLoginFunction = ServicesClient.Instance.Functions.PresenceAuthentication;
        /// <summary>
        /// Non-null exactly while a login is in progress; IsLoginInProgress tests it, and
        /// LoginComplete clears it after notifying.
        /// </summary>
        private Action<LoginResponse> loginCompleteHandler;
        /// <summary>
        /// One callback object is created per service and reused for Start, Stop and every function
        /// start, so all results route back to this instance.
        /// </summary>
        private RegisterCallback servicesClientRegisterLoginCallback;

        private WorkAroundWorkFirstLoadImageDelay workAroundWorkFirstLoadImageDelay = new WorkAroundWorkFirstLoadImageDelay();
        /// <summary>
        /// Defaults to DateTime.MinValue, so the first fatal comms error is never treated as
        /// following a recent one.
        /// </summary>
        private DateTime mostRecentDispatcherOrBELVIFENCrashTime;

        /// <summary>
        /// Set by LoginComplete and cleared by DoBasicPreLogoutCleanupIfLoggedIn, which uses it to
        /// run its teardown at most once per login.
        /// </summary>
        private bool isUserLoggedIn;
        private bool isServiceStartupComplete;
        /// <summary>
        /// Set by Logout and HandleBELVIFENCrash and cleared in ReadyToBeginLogin after
        /// re-registration; while true, Logout, ExitApplication and StartNextOptionalFunction do
        /// nothing.
        /// </summary>
        private bool isLoggingOut;
        private bool isExiting;
        private bool isWindowsShuttingDown;
        /// <summary>
        /// Marks a restart after a fatal comms error; it makes the re-registered hub window attempt
        /// auto-login and is cleared once login can begin again.
        /// </summary>
        private bool inRecovery;
        /// <summary>
        /// Both automatic flags suppress the out-of-office verification window in
        /// DoCleanUpBeforeLogoutOrExit.
        /// </summary>
        private bool automaticLogoutInProgress;
        private bool automaticExitInProgress;
        /// <summary>
        /// False only in hidden mode; every UI step (windows, tray icon, settings service) is
        /// skipped when false.
        /// </summary>
        private bool isVisibleUIMode = true;
        private RegistryUtils.TelProtocolHandlerMonitor telProtocolHandlerMonitor;
        private Controller.URIProtocolRegistryMonitor imProtocolHandlerMonitor;

        /// <summary>
        /// Stored by ExitApplication and passed to Application.Shutdown when the services client
        /// reports it has stopped.
        /// </summary>
        private int applicationExitCode;

        #endregion Data members

        #region Public Methods
        public SessionService()
        {
            // The callback holds this instance so it can call the private handlers below.
            this.servicesClientRegisterLoginCallback = new RegisterCallback(this);
        }

        /// <summary>
        /// Common initialization performed during both normal and hidden CCClient initialization.
        /// </summary>
        private void InitializationCommon()
        {
            // Lets the end of a Windows session save window and control settings before the
            // process ends.
            System.Windows.Application.Current.SessionEnding += new SessionEndingCancelEventHandler(this.OnSessionEnding);
                                                                                               
            this.telProtocolHandlerMonitor = new RegistryUtils.TelProtocolHandlerMonitor();
            // Both monitors are created only here; they start monitoring after registration is
            // requested and stop on exit.
            this.imProtocolHandlerMonitor = new Controller.URIProtocolRegistryMonitor("im", null, "-URI");

            // Unhandled exceptions on the UI dispatcher are logged by UnhandledDispatcherException
            // instead of ending the process.
            this.RegisterUnhandledDispatcherExceptionHandler();
        }

        /// <summary>
        /// First time initialization
        /// </summary>
        /// <param name="isHidden">CCClient is starting in Hidden Mode</param>        
        public void DoFirstTimeInitializationOfClient(bool isHidden)
        {
            // Set before either initialization path runs, because every later handler reads it to
            // choose between UI and hidden behavior.
            this.isVisibleUIMode = !isHidden;
            if (isVisibleUIMode)
            {
                DoFirstTimeNormalInitializationOfClient();
            }
            else
            {
                DoFirstTimeHiddenInitializationOfClient();
            }
        }

        /// <summary>
        /// Starts monitoring of CUCM services registry (TelProtocol and IMProtocol).
        /// This is done only after client logon, because client must be fully initialized
        /// prior handling API requests arriving through URI protocol.
        /// </summary>
        private void StartUriProtocolRegistryMonitoring()
        {
            // The null checks cover calls made before InitializationCommon has created the
            // monitors.
            if (this.telProtocolHandlerMonitor != null)
            {
                this.telProtocolHandlerMonitor.StartMonitoring();
            }

            if (this.imProtocolHandlerMonitor != null)
            {
                this.imProtocolHandlerMonitor.StartMonitoring();
            }
        }

        /// <summary>
        /// Stops monitoring of CUCM services registry (TelProtocol and IMProtocol).
        /// This is done during client logout.
        /// Client must me unregistered for handling URI protocol requests,
        /// to give chance after registry change to get autorun event in following registering client again.
        /// </summary>
        private void StopUriProtocolRegistryMonitoring()
        {
            if (this.telProtocolHandlerMonitor != null)
            {
                this.telProtocolHandlerMonitor.StopMonitoring();
            }

            if (this.imProtocolHandlerMonitor != null)
            {
                this.imProtocolHandlerMonitor.StopMonitoring();
            }
        }

        /// <summary>
        /// Initialization for normal CCClient (with UI) to start
        /// </summary>
        private void DoFirstTimeNormalInitializationOfClient()
        {
            // Order matters: handlers and monitors first, then the photo prefetch, and the hub
            // window must exist before RegisterWithServicesFramework, since the registration
            // callbacks end in ReadyToBeginLogin, which uses the window manager.
            this.InitializationCommon();
            WorkAroundForFirstLoadImageDelay();
            ServiceLocator.Instance.WindowManager.ListenForServiceClientErrors();
            ServiceLocator.Instance.WindowManager.InitializeHubWindow();
            this.RegisterWithServicesFramework();
            // Click-to-call is initialized with the client's current language culture.
            ClickToCallManager.Instance.InitializeClickToCall(
                "CUPC", 
                CcClientLocalisedResourceLoader.CurrentLanguageCulture);
            this.StartUriProtocolRegistryMonitoring();
        }

        /// <summary>
        /// Initialization for Hidden CCClient (without UI) to start.
        /// Hidden CCClient should only be started by the compliance bulk agent.
        /// This allows bulk agent to be able to login to voice, without requiring
        /// full UI.
        /// </summary>
        public void DoFirstTimeHiddenInitializationOfClient()
        {
            // Voice does it's own login, instead of using presence authentication first.
            this.primaryLoginFunction = ServicesClient.Instance.Functions.Voice;
            // Hidden mode skips the photo prefetch, hub window and click-to-call setup; login is
            // started directly by ReadyToBeginLogin once registration completes.
            this.InitializationCommon();            
            this.RegisterWithServicesFramework();
            this.StartUriProtocolRegistryMonitoring();
        }

        private void OnSessionEnding(object sender, SessionEndingCancelEventArgs e)
        {
            // Recorded first so IsWindowsShuttingDown already reports true to handlers of
            // ExitApplicationStarted raised below.
            this.isWindowsShuttingDown = true;
            ClickToXStartup.ShutdownClickToCommunicateExtensionProviderServer();
            this.ExitApplicationStarted();
            
            if (isVisibleUIMode)
            {
                ServiceLocator.Instance.WindowManager.SaveOpenWindowSettings();
            }
            // Control settings are written in both modes; window placement only in visible mode.
            UserControlSettingsManager.Instance.WriteSettings();

            // Detaches so a later SessionEnding does not repeat the save; ExitApplication detaches
            // the same handler.
            System.Windows.Application.Current.SessionEnding -= new SessionEndingCancelEventHandler(this.OnSessionEnding);
        }

        private void RegisterUnhandledDispatcherExceptionHandler()
        {
            System.Windows.Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(this.UnhandledDispatcherException);
        }

        private void RegisterWithServicesFramework()
        {
            this.logger.Info("Registering with Services Client");
            // Asynchronous: the result arrives later as OnServicesClientStarted or
            // OnServicesClientStartFailed on the callback object.
            ServicesClient.Instance.Start(CLIENT_NAME, PROFILE_NAME, this.servicesClientRegisterLoginCallback);
        }

        public void SetCredentials(string username, string password, bool rememberMe)
        {
            // A single username and password are applied to the Cup service only. The remember-me
            // choice is also stored as the auto-login flag in config.
            ServicesClient.Instance.SetCredentials(Credentials.CreateMultipleFromSingleCredentials(new AuthenticatingService[] { AuthenticatingService.Cup }, username, password), rememberMe);
            // The rememberMe choice is applied twice: to the services client with the credentials
            // and as the autoLogin config key.
            this.SaveRememberMe(rememberMe);
        }

        public void SaveRememberMe(bool rememberMe)
        {
            if (rememberMe)
            {
                // The value equals the key; only the key's presence is ever checked.
                ServicesClient.Instance.Config[AUTO_LOGIN] = AUTO_LOGIN;
            }
            else
            {
                ServicesClient.Instance.Config.Remove(AUTO_LOGIN);
            }
        }

        private void CacheCapabilities()
        {
            if (isVisibleUIMode)
            {
                // Called before logout or exit teardown, while the conversation manager still
                // reports the session's capabilities; the current values are passed together with
                // the settings service's cached ones.
                ChatRoomBookmarkHelper.SaveChatRoomBookmarkSettings(
                    ServicesClient.Instance.ConversationManager.Capabilities.PersistentGroupChat,
                    ServiceLocator.Instance.SettingsService.CachedPersistentGroupChat,
                    ServicesClient.Instance.ConversationManager.ChatRoomBookmarks.Count);

                ConversationHelper.SaveMeetingListSettings(
                        ServicesClient.Instance.ConversationManager.Capabilities.MeetingList,
                        ServiceLocator.Instance.SettingsService.CachedMeetingList);
            }
        }

        public void Login(Action<LoginResponse> loginCompleteHandler)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("Login");
            }

            // Preconditions: a handler is required and only one login may run at a time; the
            // stored handler itself is the in-progress marker.
            Assertion.Assert(loginCompleteHandler != null, "Login complete handler shouldn't be null.");
            Assertion.Assert(!this.IsLoginInProgress(), "Login can't be called while an existing login is in progress.");

            this.loginCompleteHandler = loginCompleteHandler;

            // The result arrives through OnFunctionsStarted or OnFunctionsStartFailed, which call
            // LoginComplete with true or false.
            this.StartServicesClientFunctions(this.primaryLoginFunction);
        }

        public string GetSavedAutoLoginName()
        {
            // Returns null when remember-me was not chosen, even if credentials are stored.
            if (!ServicesClient.Instance.Config.ContainsKey(AUTO_LOGIN))
            {
                return null;
            }

            return GetSavedLoginName();
        }

        public void Logout()
        {
            this.Logout(false);
        }

        private void HandleBELVIFENCrash()
        {
            // Worked example: the first crash always recovers, since the recorded time starts at
            // MinValue; a second crash 90 seconds later exits with code 1; one three minutes after
            // the first recovers again and resets the time.
            if (!this.MostRecentCrashWasWithinTwoMinutes())
            {
                this.RecordCrashTime();

                // Recovery reuses the logout path: isLoggingOut makes HandleServicesClientStopped
                // re-register, and inRecovery makes the hub window auto-login afterward. Unlike a
                // normal logout there is no prompt and no settings write.
                this.inRecovery = true;
                this.isLoggingOut = true;

                this.DoBasicPreLogoutCleanupIfLoggedIn();
                
                this.DoLogout();
            }
            else
            {
                this.logger.Info("Two BELVIFEN crashes within 2 minutes - exiting");
                this.ExitApplication(1);
            }
        }

        private bool MostRecentCrashWasWithinTwoMinutes()
        {
            TimeSpan timeSinceLastCrash = DateTime.Now.Subtract(this.mostRecentDispatcherOrBELVIFENCrashTime);
            // True when less than two minutes have passed; exactly two minutes counts as not
            // recent.
            return timeSinceLastCrash.CompareTo(TimeSpan.FromMinutes(2)) < 0;
        }

        private void RecordCrashTime()
        {
            this.mostRecentDispatcherOrBELVIFENCrashTime = DateTime.Now;
        }

        private void Logout(bool isAutomatic)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("Logout. IsAutomatic: " + isAutomatic);
            }

            // A second logout, or a logout during exit, is ignored rather than queued.
            if (this.isExiting || this.isLoggingOut)
            {
                this.logger.Info("Exit or logout already in progress: isExiting: " + this.isExiting + " isLoggingOut: " + this.isLoggingOut);
                return;
            }

            // Automatic logouts skip the prompt; a user who declines the prompt leaves the session
            // untouched.
            if (this.ConfirmThatUserWantsToLogOutOrExitIfTheyHaveActiveConversations(isAutomatic, true))
            {
                // Flags are set before teardown so callbacks arriving during it, such as optional
                // function starts, see the logout in progress.
                this.automaticLogoutInProgress = isAutomatic;
                this.isLoggingOut = true;

                // Capabilities are cached before cleanup clears the logged-in state.
                this.CacheCapabilities();
                                
                this.DoCleanUpBeforeLogoutOrExit();

                UserControlSettingsManager.Instance.WriteSettings();

                // Stopping the services client leads to OnServicesClientStopped, which
                // re-registers because isLoggingOut is true.
                this.DoLogout();
            }
        }

        private void DoLogout()
        {
            // Opening a new window will force the system tray to appear, so dispose together with window manager
            if (isVisibleUIMode)
            {
                ServiceLocator.Instance.WindowManager.DisposeSystemTrayIcon();


                // The hub window is reinitialized before the services client stops, so it exists
                // when re-registration reaches ReadyToBeginLogin.
                ServiceLocator.Instance.WindowManager.ReinitializeHubWindow();
            }

            this.UnRegisterFromServicesFrameworkIfAlreadyStarted();
        }

        private bool ConfirmThatUserWantsToLogOutOrExitIfTheyHaveActiveConversations(bool isAutomatic, bool isLogout)
        {
            int numVoiceConversations = 0;
            int numIMConversations = 0;

            // Returning false here cancels the logout or exit entirely rather than continuing
            // without a prompt.
            if (ServicesClient.Instance == null || ServicesClient.Instance.ConversationManager == null || ServicesClient.Instance.ConversationManager  == null)
            {
                // We cannot do the normal client exit flow, so the logout or exit is not confirmed.
                logger.Error("Conversation manager is not initialized - exiting client without confirmation from user. Preventing NullReference hang scenario.");
                return false;
            }
            
            // IM conversations count whatever their state. Voice conversations count only when
            // Started.
            foreach (var conversation in ServicesClient.Instance.ConversationManager.Conversations)
            {
                // Example: one started call, a call in any other state and two IM conversations
                // count as 1 voice and 2 IM, total 3, so a user-initiated request shows the
                // prompt.
                if (conversation.IsIMConversation())
                {
                    numIMConversations++;
                }
                else if (conversation.State.Equals(ConversationState.Started))
                {
                    numVoiceConversations++;
                }
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug("Voice Conversations: " + numVoiceConversations);
                logger.Debug("IM Conversations: " + numIMConversations);
            }

            int allCallsCount = numVoiceConversations + numIMConversations;

            // All three must hold to return false: the request is user-initiated, at least one
            // conversation was counted, and the message window returns false. Desk-phone wording
            // is chosen when the phone mode is PhoneControl.
            if (!isAutomatic &&
                 allCallsCount > 0 &&
                 !PresenterBase.ShowDefaultMessageWindow(
                 ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.LogoutWarning.Title"),
                    isLogout ? ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.LogoutWarning.Message.Intro") :
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ExitWarning.Message.Intro"),
                    GetLogoutOrExitWarningMessage(ServicesClient.Instance.ConversationManager.PhoneMode == PhoneMode.PhoneControl, numVoiceConversations, numIMConversations, isLogout),
                    null,
                    true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks one of five localized strings, each with a logout and an exit variant. Example:
        /// softphone with 1 voice and 0 IM gives SoftPhoneNoIM; desk phone with 0 voice and 3 IM
        /// falls to IMOnly, since every other branch needs a voice count above zero.
        /// </summary>
        private static string GetLogoutOrExitWarningMessage(bool deskPhoneMode, int numActiveVoiceConversations, int numIMConversations, bool isLogout)
        {
            if (deskPhoneMode && numActiveVoiceConversations > 0 && numIMConversations > 0)
            {
                return isLogout ? ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.LogoutWarning.Message.DeskPhoneIM") : ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ExitWarning.Message.DeskPhoneIM");
            }
            else if (deskPhoneMode && numActiveVoiceConversations > 0)
            {
                return isLogout ? ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.LogoutWarning.Message.DeskPhoneNoIM") : ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ExitWarning.Message.DeskPhoneNoIM");
            }
            else if (!deskPhoneMode && numActiveVoiceConversations > 0 && numIMConversations > 0)
            {
                return isLogout ? ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.LogoutWarning.Message.SoftPhoneIM") : ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ExitWarning.Message.SoftPhoneIM");
            }
            else if (!deskPhoneMode && numActiveVoiceConversations > 0)
            {
                return isLogout ? ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.LogoutWarning.Message.SoftPhoneNoIM") : ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ExitWarning.Message.SoftPhoneNoIM");
            }
            else
            {
                return isLogout ? ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.LogoutWarning.Message.IMOnly") : ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ExitWarning.Message.IMOnly");
            }
        }

        public void ExitApplication()
        {
            // Exit code zero and not forced, so the user is prompted if conversations are counted.
            this.ExitApplication(0, false);
        }

        public void ExitApplication(int exitCode)
        {
            this.ExitApplication(exitCode, false);
        }

        public void ExitApplication(int exitCode, bool isForced)
        {
            if (logger.IsInfoEnabled)
            {
                string exitText = isForced ? "ExitApplication (forced)" : "ExitApplication (user triggered)";
                logger.Info(exitText);
            }

            // Stored before the in-progress guard, so the values are recorded even when the call
            // then returns early.
            this.automaticExitInProgress = isForced;
            this.applicationExitCode = exitCode;

            if (this.isExiting || this.isLoggingOut)
            {
                this.logger.Info("Exit or logout already in progress: isExiting: " + this.isExiting + " isLoggingOut: " + this.isLoggingOut);
                return;
            }

            if (!this.ConfirmThatUserWantsToLogOutOrExitIfTheyHaveActiveConversations(isForced, false))
            {
                return;
            }

            // From here on, Logout and StartNextOptionalFunction refuse to run.
            this.isExiting = true;

            // Subscribers hear that exit has begun before capabilities are cached.
            this.ExitApplicationStarted();
            this.CacheCapabilities();

            // BELVIFEN dispatcher exceptions causing clients to crash
            // A services client that is already stopped sends no stopped callback, so shut down here.
            if (ServicesClient.Instance.State == Common.WpfServicesClient.ServicesClientState.Stopped)
            {
                // The application shuts down at once with the stored code; none of the cleanup
                // below runs.
                System.Windows.Application.Current.Shutdown(this.applicationExitCode);
                return;
            }                                                             

            // Stop monitoring of CUCM services registry here, because client is not
            // prepared to handle URI protocol requests after logout or when exiting.
            this.StopUriProtocolRegistryMonitoring();

            // Disposing system tray icon and hub window, especially with many open windows, can take significant time, so only do this if we are logged in
            if (this.IsUserLoggedIn())
            {
                // Exiting before login skips the session cleanup.
                this.DoCleanUpBeforeLogoutOrExit();
            }

            UserControlSettingsManager.Instance.WriteSettings();

            // The end of a Windows session is no longer handled once exit has started.
            System.Windows.Application.Current.SessionEnding -= new SessionEndingCancelEventHandler(this.OnSessionEnding);

            if (isVisibleUIMode)
            {
                ServiceLocator.Instance.WindowManager.DisposeSystemTrayIcon();
            }

            // With isLoggingOut and inRecovery both false, the stopped callback makes
            // HandleServicesClientStopped shut the application down with applicationExitCode.
            this.UnRegisterFromServicesFrameworkIfAlreadyStarted();
        }

        public bool IsUserLoggedIn()
        {
            return this.isUserLoggedIn;
        }

        public bool IsServiceStartupComplete()
        {
            return this.isServiceStartupComplete;
        }

        public bool IsExiting()
        {
            return this.isExiting;
        }

        public bool IsWindowsShuttingDown()
        {
            return this.isWindowsShuttingDown;
        }

        private void UnRegisterFromServicesFrameworkIfAlreadyStarted()
        {
            this.logger.Info("Unregistering from Services Client");
            // Stop is requested only in the Starting or Started state; in any other state this
            // logs and does nothing.
            if (ServicesClient.Instance.State == ServicesClientState.Starting ||
                ServicesClient.Instance.State == ServicesClientState.Started)
            {
                ServicesClient.Instance.Stop(this.servicesClientRegisterLoginCallback);
            }
        }

        private void RegistrationWithServicesClientComplete(bool succeeded)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("RegistrationWithServicesClientComplete");
            }

            if (!succeeded)
            {
                this.logger.Error("Failed to register with services framework");
            }

            // Both outcomes continue in ReadyToBeginLogin, which shuts the application down with
            // code 1 on failure.
            this.ReadyToBeginLogin(succeeded);
        }

        private void StartOptionalFunctions()
        {
            // Null means no optional function has started yet, so the chain begins with Presence.
            this.StartNextOptionalFunction(null);
        }

        public bool IsUserLoggedInOrLoginInProgress()
        {
            // Covers the time between Login and LoginComplete as well as an active session.
            return this.isUserLoggedIn || this.IsLoginInProgress();
        }

        public string GetAddressOfCUPServer()
        {
            ServerAddress[] servers = ServicesClient.Instance.GetServerAddresses();

            // The first Cup-type server wins; an empty string, not null, means none is configured.
            foreach (ServerAddress server in servers)
            {
                if (server.Type == ServerType.Cup)
                {
                    return server.Address;
                }
            }

            // no server address set
            return "";
        }

        public void SetAddressOfCUPServer(string cupServerAddress)
        {
            // Passes a one-element array holding only a Cup entry.
            ServicesClient.Instance.SetServerAddresses(new ServerAddress[] { new ServerAddress(cupServerAddress, ServerType.Cup) });
        }

        #endregion

        #region Private Methods

        private bool IsLoginInProgress()
        {
            // The stored handler doubles as the in-progress flag.
            return this.loginCompleteHandler != null;
        }

        private static LoginResponse GetLoginResponseForError(List<Error> errors)
        {
            Assertion.Assert(errors != null, "In case of failure errors cannot be null");

            // The first error matching any rule decides, in list order; within one error the codes
            // are tested before the Protocol type. Example: [Protocol-type error,
            // InvalidCredentials] gives Timeout, because the first error already matches. An empty
            // list gives General.
            foreach (Error error in errors)
            {
                // dispatch the appropriate failure reason to the UI
                if (error.Code == ErrorCode.ServiceNetworkUnavailable)
                {
                    return LoginResponse.CreateFailureLoginResponse(LoginFailureReason.NetworkConnectionFailure);
                }
                else if (error.Code == ErrorCode.InvalidCredentials)
                {
                    return LoginResponse.CreateFailureLoginResponse(LoginFailureReason.InvalidCredentials);
                }
                else if (error.Code == ErrorCode.ServiceNetworkSASLAuthenticationFailed)
                {
                    return LoginResponse.CreateFailureLoginResponse(LoginFailureReason.SASLAuthenticationFailure);
                }
                else if (error.Type == ErrorType.Protocol)
                {
                    return LoginResponse.CreateFailureLoginResponse(LoginFailureReason.Timeout);
                }
            }

            return LoginResponse.CreateFailureLoginResponse(LoginFailureReason.General);
        }

        /// <summary>
        /// Processes a login complete event, sent from the service client once login has succeeded/failed
        /// </summary>
        /// <param name="succeeded">True if login has succeeded, false otherwise</param>
        /// <param name="errors">In case of failure, reason why login has failed</param>
        private void LoginComplete(bool succeeded, List<Error> errors)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("LoginComplete " + succeeded);
            }

            Assertion.Assert(this.IsLoginInProgress(), "Got a login complete notification when no login complete handler has been defined");

            // Set before the handlers run so they see the result through IsUserLoggedIn.
            this.isUserLoggedIn = succeeded;

            LoginResponse response = null;
            if (succeeded)
            {
                response = LoginResponse.CreateSuccessfulLoginResponse();

                // After success, credential and network errors already in the services client's
                // error list are marked read.
                foreach (Error e in ServicesClient.Instance.Errors)
                {
                    if ((e.Code == ErrorCode.InvalidCredentials) || (e.Code == ErrorCode.ServiceNetworkUnavailable))
                    {
                        e.Read = true;
                    }
                }
            }
            else
            {
                this.logger.Error("Failed to login");
                response = GetLoginResponseForError(errors);
            }

            // When advanced presence is reported, CUCM credentials are overwritten with empty
            // ones; services-client exceptions are logged and ignored, so login handling
            // continues.
            if (ServicesClient.Instance.ContactManager.Capabilities.AdvancedPresence)
            {
                logger.Debug("This is a CUP deployment and therefore we clear the CUCM credentials.");

                try
                {
                    // clear the CUCM credentials as they are erroneously stored by the services framework.
                    Credentials[] credentials = { new Credentials(string.Empty, string.Empty, AuthenticatingService.Cucm) };
                    ServicesClient.Instance.SetCredentials(credentials, true);
                }
                catch (ServicesClientNotStartedException)
                {
                    logger.Debug("ServicesClient not Registered.");
                }
                catch (ServicesClientException)
                {
                    logger.Debug("AdaptorException occurred when trying to SetCredentials.");
                }
            }  

            // Order: handler, then event, then clearing; IsLoginInProgress stays true during both
            // notifications, so a Login call from either would fail its assertion.
            this.loginCompleteHandler(response);
            this.ReceivedLoginResponse(response.LoginSuceeded());
            this.loginCompleteHandler = null;

            // this only needs to be done once.
            if (succeeded && isVisibleUIMode)
            {
                // Subscribed after each successful visible login and removed in
                // DoBasicPreLogoutCleanupIfLoggedIn; another presence client signing in then
                // triggers an automatic logout.
                ServicesClient.Instance.ContactManager.OtherPresenceClientLoggedIn += this.OtherClientLoggedIn;
                UserActivityMonitor.Instance.Start();
                this.SetClickToCallVideoDefault();
                
                // Save the login username to recall the last username since when CCClient is hidden
                // the user can't type anymore. This is for existing Multiple-User case, and not
                // for the new CCClient hidden mode case.
                ServiceLocator.Instance.SettingsService.SaveLastLoginUsername(this.GetSavedLoginName());
            }

            // Test listeners are notified in both modes and for either outcome.
            SystemTestEventManager.NotifyListeners(succeeded ? SystemTestEvent.SuccessfulLogin : SystemTestEvent.FailedLogin);

            UserControlSettingsManager.Instance.ToString(); //Initialising the user control setting manager so that it will get initialised as early as possible 
        }

        private void SetClickToCallVideoDefault()
        {
            logger.Info("Starting SetClickToCallVideoDefault");
            // The option is set on only when ValueEquals matches "True"; any other outcome sets it
            // off.
            if (ConfigHelper.Instance.ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
            {
                ClickToCallManager.Instance.SetCallWithVideoOption(true);
            }
            else
            {
                ClickToCallManager.Instance.SetCallWithVideoOption(false);
            }
            logger.Info("Exiting SetClickToCallVideoDefault");
        }

        private void DoCleanUpBeforeLogoutOrExit()
        {
            // Subscribers learn the session is ending before windows close and the login flag
            // clears.
            this.EndSessionStarted();

            this.DoBasicPreLogoutCleanupIfLoggedIn();

            // Saves the current user's photo URI so the next startup can open it.
            workAroundWorkFirstLoadImageDelay.WriteMyPhotoUriToSettings();

            // Only a user-initiated logout or exit in visible mode shows the out-of-office
            // verification.
            if (!this.automaticLogoutInProgress && !this.automaticExitInProgress && this.isVisibleUIMode)
            {
                // Calling this leads to the window manager starting the out of office setting workflow if it is needed
                ServiceLocator.Instance.WindowManager.ShowOutOfOfficeUserVerificationOnExitWindow();
            }
        }

        private void DoBasicPreLogoutCleanupIfLoggedIn()
        {
            // The isUserLoggedIn check makes this idempotent. HandleBELVIFENCrash and logout can both
            // reach it, and only the first call tears down the session.
            if (this.isUserLoggedIn)
            {
                // Both flags are cleared together; startup stays incomplete until the optional
                // chain finishes after the next login.
                this.isUserLoggedIn = false;
                this.isServiceStartupComplete = false;

                if (isVisibleUIMode)
                {
                    ServiceLocator.Instance.WindowManager.CloseAllWindowsExceptConversationWindowsAndHub();

                    ClickToXStartup.ShutdownClickToCommunicateExtensionProviderServer();

                    ServicesClient.Instance.ContactManager.OtherPresenceClientLoggedIn -= this.OtherClientLoggedIn;
                    UserActivityMonitor.Instance.Stop();

                    ServiceLocator.Instance.WindowManager.StopSystemTrayFromListeningForPresenceStateChanges();
                }
            }
        }

        private string GetSavedLoginName()
        {
            Credentials[] credentials = ServicesClient.Instance.GetCredentials();

            foreach (Credentials cred in credentials)
            {
                // Only the Cup credential with a non-empty user name counts. The method returns
                // null if there is none.
                if (cred.AuthenticatingService == AuthenticatingService.Cup
                    && !string.IsNullOrEmpty(cred.UserName))
                {
                    return cred.UserName;
                }
            }

            return null;
        }

        private void HandleServicesClientStarted()
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("OnServicesClientStarted");
            }
            
            if (isVisibleUIMode)
            {
                // Set only in visible mode, before the Config function starts.
                ServicesClient.Instance.ContactManager.PreferredDefaultGroupName = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Groups.DefaultGroup");
            }

            logger.Info("HandleServicesClientStarted: Setting AudioDeviceSelection Modes");
            this.SetAudioDeviceSelectionModes();

            // The Config result arrives later through OnFunctionsStarted; the controllers below
            // start without waiting for it.
            this.StartServicesClientFunctions(this.configFunction);

            // Webconf
            if (logger.IsInfoEnabled)
            {
                logger.Info("Start WebConfInviteController");
            }

            WebConfInviteController.Instance.Start();

            if (logger.IsInfoEnabled)
            {
                logger.Info("Start PhoneDeviceAndLineController");
            }

            PhoneDeviceAndLineController.Instance.Start();

            if (logger.IsInfoEnabled)
            {
                logger.Info("Start URIProtocolController");
            }

            URIProtocolController.Instance.Start();
        }

        private void SetAudioDeviceSelectionModes()
        {
            // All three device auto-selection modes are set to None before any function
            // starts.
            ServicesClient.Instance.ConversationManager.AudioInputDeviceAutoSelectionMode = AutoSelectionMode.None; ;
            ServicesClient.Instance.ConversationManager.AudioOutputDeviceAutoSelectionMode = AutoSelectionMode.None; ;
            ServicesClient.Instance.ConversationManager.AudioRingerDeviceAutoSelectionMode = AutoSelectionMode.None; ;

            // The three modes are read back from the conversation manager for the log.
            logger.Info("SetAudioDeviceSelectionModes: AudioInputDeviceAutoSelectionMode  = " + ServicesClient.Instance.ConversationManager.AudioInputDeviceAutoSelectionMode.ToString());
            logger.Info("SetAudioDeviceSelectionModes: AudioOutputDeviceAutoSelectionMode = " + ServicesClient.Instance.ConversationManager.AudioOutputDeviceAutoSelectionMode.ToString());
            logger.Info("SetAudioDeviceSelectionModes: AudioRingerDeviceAutoSelectionMode = " + ServicesClient.Instance.ConversationManager.AudioRingerDeviceAutoSelectionMode.ToString());
        }

        private void StartNextOptionalFunction(ServicesClientFunction currentFunction)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("StartNextOptionalFunction");
            }

            // Stops the chain once exit or logout starts; callbacks from functions already
            // starting come back here and stop too.
            if (this.isExiting || this.isLoggingOut)
            {
                logger.Info("Not going to attempt to start optional services as exit or signout is in progress.");
                return;
            }

            // In hidden mode startup completes right after login, since Voice already ran as the
            // login function.
            if (!isVisibleUIMode)
            {
                logger.Info("Not going to attempt to start any optional services in hidden (non-UI) mode.");
                this.isServiceStartupComplete = true;
                ServiceStartupCompleted();
                return;
            }

            // Worked order: null, Presence, InstantMessage, CommunicationHistory, Voice, Video,
            // VoiceMail, WebConference. After WebConference nextFunction stays null, so startup
            // completes; any function outside this list also yields null and completes startup.
            ServicesClientFunction nextFunction = null;
            if (currentFunction == null)
            {
                nextFunction = ServicesClient.Instance.Functions.Presence;
            }
            else if (currentFunction == ServicesClient.Instance.Functions.Presence)
            {
                nextFunction = ServicesClient.Instance.Functions.InstantMessage;
            }

            // Add check here for CUP chat
            if (currentFunction == ServicesClient.Instance.Functions.InstantMessage)
            {
                nextFunction = ServicesClient.Instance.Functions.CommunicationHistory;
            }
            else if (currentFunction == ServicesClient.Instance.Functions.CommunicationHistory)
            {
                nextFunction = ServicesClient.Instance.Functions.Voice;
            }
            else if (currentFunction == ServicesClient.Instance.Functions.Voice)
            {
                nextFunction = ServicesClient.Instance.Functions.Video;
            }
            else if (currentFunction == ServicesClient.Instance.Functions.Video)
            {
                nextFunction = ServicesClient.Instance.Functions.VoiceMail;
            }
            else if (currentFunction == ServicesClient.Instance.Functions.VoiceMail)
            {
                nextFunction = ServicesClient.Instance.Functions.WebConference;
            }
            else if (currentFunction == ServicesClient.Instance.Functions.WebConference)
            {
                // Only the test listeners are told here; completion itself happens below.
                SystemTestEventManager.NotifyListeners(SystemTestEvent.AllServicesLoaded);
            }

            if (nextFunction != null)
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("Attempt to start function " + nextFunction.ToString());
                }

                try
                {
                    // The result comes back through OnFunctionsStarted or OnFunctionsStartFailed,
                    // which call this method with that function, so the chain moves one step per
                    // callback whether the function started or failed.
                    ServicesClient.Instance.Functions.StartIfProvisioned(this.servicesClientRegisterLoginCallback, nextFunction);
                }
                catch (ServicesClientNotStartedException e)
                {
                    // The exception is logged, and this call requests no further function.
                    this.logger.Warn("Startup of secondary function caused an exception", e);
                }
            }
            else
            {
                // Startup is marked complete before the extension provider server starts, so a
                // failure there is only logged and does not undo it.
                this.isServiceStartupComplete = true;
                ServiceStartupCompleted();

                try
                {
                    this.logger.Info("About to initialize Office Integration");
                    ClickToXStartup.StartClickToCommunicateExtensionProviderServer(new ClickToXFunctions());
                    this.logger.Debug("Initialization of Office Integration complete, notifying handlers");
                    this.ReadyForOfficeIntegration();
                    this.logger.Debug("Office Integration initialization handlers notified");
                }
                catch (Exception ex)
                {
                    this.logger.Warn("Failed to complete Office Integration startup successfully", ex);
                }
            }
        }

        private void HandleServicesClientFunctionsStarted(ServicesClientFunction[] functions)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("OnFunctionsStarted");
            }

            // Checks run in order config, primary, optional; a Config start means registration is
            // done, with settings loaded first in visible mode.
            if (this.FunctionIsInList(this.configFunction, functions))
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("Config Function Started");
                }

                if (isVisibleUIMode)
                {
                    ServiceLocator.Instance.SettingsService.LoadSettings();
                }

                this.RegistrationWithServicesClientComplete(true);
            }
            else if (this.FunctionIsInList(this.primaryLoginFunction, functions))
            {
                // Login success then starts the optional chain.
                this.LoginComplete(true, null);
                this.StartOptionalFunctions();
            }
            else
            {
                // Optional functions arrive one per callback; with any other count the chain does
                // not advance.
                Assertion.Assert(functions.Length == 1, "Optional functions are started sequentially");

                if (functions.Length == 1)
                {
                    this.StartNextOptionalFunction(functions[0]);
                }
            }
        }

        private void HandleServicesClientFunctionsFailedToStart(ServicesClientFunction[] functions, List<Error> errors)
        {
            // Avoid a situation where multiple optional startSelectedFunction get called and flood the queue. 

            foreach (Error error in errors)
            {
                // Any ServicesClientNotStarted error drops the whole callback, with no chain step
                // and no login result.
                if (error.Type == ErrorType.ServicesClientNotStarted)
                {
                    logger.Warn("Functions failed to start due to ServicesClientNotStarted exception");
                    return;
                }
            }

            if (logger.IsInfoEnabled)
            {
                logger.Info("Failed to start a services client function");
            }

            if (this.FunctionIsInList(this.configFunction, functions))
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("Failed to start the Config function, cannot continue");
                }

                // Exits with code 1 through the normal exit path, which may still prompt about
                // active conversations.
                ExitApplication(1);
            }
            else if (this.FunctionIsInList(this.primaryLoginFunction, functions))
            {
                // A failed primary start ends the login attempt with a failure response built from
                // these errors.
                this.LoginComplete(false, errors);
            }
            else
            {
                Assertion.Assert(functions.Length == 1, "Optional functions are started sequentially");

                if (functions.Length == 1)
                {
                    // A failed optional function still advances the chain to the next one.
                    this.StartNextOptionalFunction(functions[0]);
                }
            }
        }

        private bool FunctionIsInList(ServicesClientFunction function, ServicesClientFunction[] listOfFunctions)
        {
            foreach (ServicesClientFunction functionFromList in listOfFunctions)
            {
                // Matched with Equals; the list may hold several functions.
                if (function.Equals(functionFromList))
                {
                    return true;
                }
            }

            return false;
        }

        private void OtherClientLoggedIn(object sender, EventArgs e)
        {
            // Automatic, so no conversation prompt and no out-of-office verification.
            this.Logout(true);
        }

        private void HandleServicesClientStopped()
        {
            // Logout and recovery re-register, restarting the login cycle; any other stop shuts
            // the application down with the stored code.
            if (this.isLoggingOut || this.inRecovery)
            {
                this.RegisterWithServicesFramework();

                // If clients are signing out using the command line this should be the last thing we do since it prevents sign in.
                SystemTestEventManager.NotifyListeners(SystemTestEvent.SignOut);
            }
            else
            {
                System.Windows.Application.Current.Shutdown(this.applicationExitCode);
            }
        }

        private void ReadyToBeginLogin(bool readyForLogin)
        {
            // Precondition: the window manager must exist in visible mode.
            Assertion.Assert(
                ServiceLocator.Instance.WindowManager != null || !isVisibleUIMode, "RegistrationComplete called when window manager is not initialized");

            if (readyForLogin)
            {
                if (isVisibleUIMode)
                {
                    // Auto-login is requested on first launch or after recovery, but not after a
                    // logout; see ShouldAutoLoginIfCredentialsAreSaved.
                    ServiceLocator.Instance.WindowManager.NotifyHubWindowToBeginLoginProcess(this.ShouldAutoLoginIfCredentialsAreSaved());
                    ServiceLocator.Instance.WindowManager.InitializeSystemTrayIcon();
                    ServiceLocator.Instance.WindowManager.ListenForConversations();
                    ServiceLocator.Instance.WindowManager.ListenForNewMeetingsToStart();
                }
                else
                {
                    // Hidden mode logs in straight away; a failure exits through
                    // HandleHiddenLoginResponse.
                    this.Login(this.HandleHiddenLoginResponse);
                }

                // isLoggingOut stays true from Logout or HandleBELVIFENCrash until re-registration
                // finishes here. Meanwhile Logout, ExitApplication and StartNextOptionalFunction
                // all refuse to proceed, so it must be cleared on this path.
                if (this.isLoggingOut)
                {
                    // Subscribers hear of the logout only now, when the client is registered again
                    // and ready for login.
                    this.LoggedOut(this.automaticLogoutInProgress);
                    this.isLoggingOut = false;
                }
                else
                {
                    // If clients are signing in using the command line this should be the last thing we do since it prevents signing out.
                    SystemTestEventManager.NotifyListeners(SystemTestEvent.ApplicationLaunch);
                }

                // Recovery ends here on success; on failure the process shuts down anyway.
                this.inRecovery = false;
            }
            else
            {
                this.logger.Error("Shutting down as services client did not start up");
                // Exit code 1 without going through ExitApplication, so no cleanup or settings
                // write runs.
                System.Windows.Application.Current.Shutdown(1);
            }
        }

        private void HandleHiddenLoginResponse(LoginResponse response)
        {
            if (!(response.LoginSuceeded()))
            {
                this.logger.Error("Could not login in to BELVIFEN in hidden mode.");
                // The login failure becomes the process exit code ERROR_LOGON_FAILURE.
                this.ExitApplication(ERROR_LOGON_FAILURE);
            }
        }
        
        private bool ShouldAutoLoginIfCredentialsAreSaved()
        {
            // Example: a logout has isLoggingOut true and inRecovery false, giving false; recovery
            // sets both true, giving true; first launch has both false, giving true.
            return this.inRecovery || !this.isLoggingOut;
        }

        private void StartServicesClientFunctions(params ServicesClientFunction[] functions)
        {
            try
            {
                // The result comes back through the function callbacks; only the not-started
                // exception is caught here.
                ServicesClient.Instance.Functions.Start(this.servicesClientRegisterLoginCallback, functions);
            }
            catch (ServicesClientNotStartedException e)
            {
                this.logger.Warn("Startup of functions caused an exception", e);
            }
        }

        private void UnhandledDispatcherException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Ensure the exception is not acted upon by the system
            e.Handled = true;

            // The log entry holds type, message and stack trace of the exception and of one level
            // of inner exception.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("UNHANDLED EXCEPTION." +
                Environment.NewLine +
                "Type: " + e.Exception.GetType().Name +
                Environment.NewLine +
                "Message: " + e.Exception.Message +
                Environment.NewLine +
                "Stack Trace: " + e.Exception.StackTrace);

            if (e.Exception.InnerException != null)
            {
                sb.Append(Environment.NewLine + "Inner Exception:." +
                    Environment.NewLine +
                    "Type: " + e.Exception.InnerException.GetType().Name +
                    Environment.NewLine +
                    e.Exception.InnerException.Message +
                    Environment.NewLine +
                    e.Exception.InnerException.StackTrace);
            }

            sb.Append("END OF UNHANDLED EXCEPTION TRACE.");

            this.logger.Error(sb.ToString());

            // Generate PRT silently if GeneratePRTIfExceptionRaised reg key is true
            object value = RegistryHelper.ReadSubKeyValue(RegistryBaseKey.HKEY_CURRENT_USER, CUPCLocalRegistryLocation, GeneratePRTIfExceptionRaisedRegistryKey);
            bool generateReport;
            // The value must be a string that Boolean.TryParse reads as true, such as "True" or
            // "true"; a missing, empty, non-string or unparsable value skips the report.
            if (value != null && !value.Equals(string.Empty) && Boolean.TryParse(value as string, out generateReport) && generateReport)
            {
                this.logger.Error("GeneratePRTIfExceptionRaised registry setting found and value is true - generating PRT");
                ProblemReportingWrapper prt = new ProblemReportingWrapper();
                prt.GenerateReport();
            }
        }


        private void WorkAroundForFirstLoadImageDelay()
        {
                      
            workAroundWorkFirstLoadImageDelay.RunWorkAround();
        }

        

        /// <summary>
        /// Keeps the signed-in user's photo URI in a file under local application data and, on the
        /// next startup, opens that URI once and reads a single byte, ignoring every error.
        /// </summary>
        private class WorkAroundWorkFirstLoadImageDelay
        {
            private string fileName;

            public WorkAroundWorkFirstLoadImageDelay()
            {
                // Fixed path per Windows user, computed once when the service is constructed.
                this.fileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calranex\\Unified Communications\\CUPC8\\UserContactUri.dat";
            }
            public void WriteMyPhotoUriToSettings()
            {
                // Saves only when the services client, its user and a photo URI all exist.
                if (ServicesClient.Instance != null && ServicesClient.Instance.ClientUser != null && ServicesClient.Instance.ClientUser.PhotoUri != null)
                {
                    this.Save(ServicesClient.Instance.ClientUser.PhotoUri);
                }
            }            
            public void RunWorkAround()
            {
                // The request runs through DispatcherExtensions.RunWithoutAccess with the
                // application's dispatcher; the stream and the web client are disposed in the
                // finally block whether or not the request succeeded.
                DispatcherExtensions.RunWithoutAccess(System.Windows.Application.Current.Dispatcher,
                new ThreadStart(() =>
                {
                    System.IO.Stream stream = null;
                    System.Net.WebClient wc = null;
                    try
                    {
                        wc = new System.Net.WebClient();
                        string uri = this.GetAUri();

                        // With no saved file, GetAUri returns null and no request is made.
                        if (uri != null)
                        {
                            stream = wc.OpenRead(new Uri(uri));
                            stream.Read(new byte[1], 0, 1);
                            //will work even if the file doesn't actually exist or if the computer is offline
                        }

                    }
                    catch (Exception)
                    {
                        //Ignore
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                        }
                        if (wc != null)
                        {
                            wc.Dispose();
                        }
                    }
                }));
            }
            private string GetAUri()
            {
                string addding = null;
                addding = this.Load();
                return addding;
            }

            private string Load()
            {
                System.IO.TextReader tr = null;
                string uri = null;
                try
                {
                    if (System.IO.File.Exists(this.fileName))
                    {
                        tr = new System.IO.StreamReader(this.fileName);
                        // Only the first line is read, matching the single line Save writes.
                        uri = tr.ReadLine();
                    }
                }
                catch (Exception)
                {
                    //Ignore
                }
                finally
                {
                    if (tr != null)
                    {
                        tr.Close();
                        tr.Dispose();
                    }
                }
                return uri;
            }

            private void Save(string PhotoUri)
            {
                System.IO.TextWriter tw = null;
                try
                {
                    // A StreamWriter opened on a path overwrites the file, so only the latest URI
                    // is kept; write errors are ignored.
                    tw = new System.IO.StreamWriter(this.fileName);
                    tw.WriteLine(PhotoUri);
                }
                catch (Exception) { }
                finally
                {
                    if (tw != null)
                    {
                        tw.Close();
                        tw.Dispose();
                    }
                }
            }
        }


        #endregion Private Methods

        // in-line class to handle the callback action from the services client           
        private class RegisterCallback : IServicesClientLifecycleCallback, IServicesClientFunctionsLifecycleCallback
        {
            /// <summary>
            /// Implementing both lifecycle interfaces lets one object serve Start, Stop and
            /// function starts, each forwarded to this service.
            /// </summary>
            private SessionService sessionService;

            public RegisterCallback(SessionService sessionService)
            {
                Assertion.Assert(sessionService != null, "Session service object can't be null");
                this.sessionService = sessionService;
            }

            #region IServicesClientLifecycleCallback Members

            public void OnServicesClientStarted()
            {
                this.sessionService.HandleServicesClientStarted();
            }

            public void OnServicesClientStartFailed(List<Error> errors)
            {
                // A start failure is treated as a failed registration, which leads to shutdown.
                this.sessionService.RegistrationWithServicesClientComplete(false);
            }

            public void OnServicesClientStopped(List<Error> errors)
            {
                this.sessionService.HandleServicesClientStopped();
            }

            public void OnFatalCucsfCommsErrorOccurred()
            {
                // A fatal comms error leads to crash recovery or, for a second one within two
                // minutes, to exit.
                this.sessionService.HandleBELVIFENCrash();
            }

            #endregion

            #region IServicesClientFunctionsCallback Members

            public void OnFunctionsStarted(ServicesClientFunction[] functions)
            {
                this.sessionService.HandleServicesClientFunctionsStarted(functions);
            }

            public void OnFunctionsStartFailed(ServicesClientFunction[] functions, List<Error> errors)
            {
                this.sessionService.HandleServicesClientFunctionsFailedToStart(functions, errors);
            }

            public void OnFunctionsStopped(ServicesClientFunction[] functions)
            {
                // Unexpected function stops are only logged; no session state changes.
                this.sessionService.logger.Warn("Services client function(s) unexpectedly stopped");
            }

            #endregion        
        }
    }
}
