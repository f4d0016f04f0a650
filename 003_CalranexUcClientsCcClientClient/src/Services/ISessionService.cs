using System;
using System.Windows;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.UI;

namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    /// <summary>
    /// interface for the listen to events about the session service
    /// </summary>
    public interface ISessionService
    {
        /// <summary>
        /// Notifies that the response from the login request has been received.
        /// </summary>
        event Action<bool> ReceivedLoginResponse;

        /// <summary>
        /// Notifies that the user has logged out
        /// </summary>
        event Action<bool> LoggedOut;

        /// <summary>
        /// Notifies the View to close window after logout has completed
        /// </summary>
        event Action EndSessionStarted;

        /// <summary>
        /// Notifies the View to close window after logout has completed
        /// </summary>
        event Action ExitApplicationStarted;

        /// <summary>
        /// Notifies outside parties (namely plugin classes) that the local application has started up
        /// enough such that plugins can usefully begin operation (eg launch a Transmit process).
        /// </summary>
        event Action ReadyForOfficeIntegration;

        /// <summary>
        /// Notifies outside parties (namely the login manager) that this service has completed its startup
        /// </summary>
        event Action ServiceStartupCompleted;

        #region Initialization and Login/Logout

        /// <summary>
        /// To be called only once, at the first time when client is launched.
        /// </summary>
        /// <param name="isHidden">Is the client going to be hidden when starting up</param>
        void DoFirstTimeInitializationOfClient(bool isHidden);

        /// <summary>
        /// Sets the user credentials.
        /// </summary>
        /// <param name="username">Username for this user.</param>
        /// <param name="password">Password for this user.</param>
        /// <param name="rememberMe">Indicates whether to remember this user.</param>
        void SetCredentials(string username, string password, bool rememberMe);

        /// <summary>
        /// Saves rememberMe setting
        /// </summary>
        /// <param name="rememberMe">Indicates whether to remember this user.</param>
        void SaveRememberMe(bool rememberMe);

        /// <summary>
        /// Logs in this user.
        /// </summary>
        void Login(Action<LoginResponse> loginCompleteHandler);
        
        /// <summary>
        /// Triggers automatic login via autologin username.
        /// </summary>
        /// <returns>The autologin username, empty if not set previously.</returns>
        string GetSavedAutoLoginName();

        /// <summary>
        /// Logs out this user.
        /// </summary>
        void Logout();

        /// <summary>
        /// Starts closing the application, and gets the phone disconnected
        /// </summary>
        void ExitApplication();

        /// <summary>
        /// Starts closing the application, and gets the phone disconnected
        /// </summary>
        /// <param name="exitCode">Exit code of the app. Use '0' for a normal exit</param>
        void ExitApplication(int exitCode);

        /// <summary>
        /// Exit the app for an upgrade, if this is possible
        /// </summary>
        void ExitApplication(int exitCode, bool isForced);

        /// <summary>
        /// Indicates whether a user is logged in or login in progress
        /// </summary>
        /// <returns></returns>
        bool IsUserLoggedInOrLoginInProgress();

        /// <summary>
        /// Indicates whether a user is logged in or login in progress
        /// </summary>
        /// <returns></returns>
        bool IsUserLoggedIn();

        /// <summary>
        /// Indicates whether the service startup is complete
        /// </summary>
        /// <returns>Whether the service startup is complete</returns>
        bool IsServiceStartupComplete();

        /// <summary>
        /// Indicates whether we are in exit process
        /// </summary>
        /// <returns></returns>
        bool IsExiting();

        /// <summary>
        /// Indicates whether the end session process is started
        /// </summary>
        /// <returns>whether the end session process is started</returns>
        bool IsWindowsShuttingDown();

        /// <summary>
        /// Returns the IP address of the CUP in a string
        /// </summary>
        /// <returns>IP address of the CUP in whatever format/protocol it normally is refereced to</returns>
        string GetAddressOfCUPServer();

        /// <summary>
        /// Sets the IP address of the CUP Server
        /// Note that this does NOT change the setting for the next time the application launches,
        /// so it's good for temporary testing but not for permanent changes
        /// </summary>
        /// <param name="cupServerAddress">IP Address or URL of the CUP Server</param>
        void SetAddressOfCUPServer(string cupServerAddress);

        #endregion
    }
}
