
/*
 * Carries the outcome of a login attempt: one factory builds a success result, the other a failure
 * with its reason, and the private constructor makes these the only ways to create one.
 * GetLocalizedLoginFailureReason turns the stored reason into a localized message through the
 * shared ServiceLocator's Localization service at call time.
 */
namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    public class LoginResponse
    {
        private bool succeeded;
        private LoginFailureReason loginFailureReason;

        public static LoginResponse CreateSuccessfulLoginResponse()
        {
            return new LoginResponse(true);
        }

        public static LoginResponse CreateFailureLoginResponse(LoginFailureReason loginFailureReason)
        {
            // The object initializer sets the private field after the constructor runs; success
            // responses leave the reason at its default value.
            return new LoginResponse(false) {loginFailureReason = loginFailureReason};
        }

        private LoginResponse(bool succeeded)
        {
            this.succeeded = succeeded;
        }

        public bool LoginSuceeded()
        {
            return succeeded;
        }

        public string GetLocalizedLoginFailureReason()
        {
            // Reasons without their own case fall back to the generic login-failed string. Each
            // call needs ServiceLocator.Instance.Localization to be set, which
            // InitializeServiceLocator does in a normal launch.
            switch (this.loginFailureReason)
            {
                case LoginFailureReason.NetworkConnectionFailure:
                    return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.LoginScreen.LoginFailedDueToNetwork");
                case LoginFailureReason.InvalidCredentials:
                    return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.LoginScreen.LoginFailedDueToCredentials");
                case LoginFailureReason.Timeout:
                    return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.LoginScreen.LoginFailedDueToTimeout");
                case LoginFailureReason.SASLAuthenticationFailure:
                    return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.LoginScreen.LoginFailedDueToSASLAuthenticationFailure");
                default:
                    return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.LoginScreen.LoginFailed");
            }
        }
    }
}
