using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Picks the credential field background from the parameter, the signed-in state, values[0] and
    /// an error code in values[1]. Only the codes 1903, 1902 and 801 keep the invalid-credential
    /// brush once a server type has been chosen.
    /// </summary>
    public class AccountsOptionsControlBackgroundConverter : IMultiValueConverter
    {
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            string converterParameter = parameter as string;

            // an explicit list of servers that we care about form a status perspective
            Collection<ServerType> serverTypeList = new Collection<ServerType>();

            // if we are using the background for the voicemail ui element then check the voicemail servers
            // if the authentication service field is set for the voicemail service then set the background to normal
            // otherwise default to the status of the credentials.
            if (converterParameter != null && converterParameter.Equals("VoicemailBG") && ServicesClient.Instance.State == ServicesClientState.Started)
            {
                // Only the parameters "VoicemailBG", "LDAPBG" and "MeetingPlaceBG" add a server
                // type, and only while the client is Started. Any other parameter leaves the list
                // empty, so the error code check further down is skipped.
                serverTypeList.Add(ServerType.Vvm_MailStore);
                serverTypeList.Add(ServerType.Vvm_System);

                // A service whose credentials cannot be edited always gets the disabled brush,
                // whatever values[0] and values[1] hold.
                if (!ServicesClient.Instance.AreCredentialsEditable(AuthenticatingService.Voicemail))
                {
                    // There is no active field for the service, so we are choosing to show a standard
                    // default background.
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.DisabledBackgroundBrush");
                }

            }

            // HACK so of LDAP setting the device name causes the service to try and use that value as the uri to login with.
            // Voicemail is having the same problem, design desicion was to switch them both over to use device name as uri to login with.
            // This wouldn't be the problem at the moment if those backgrounds were bindings to there own devices.
            // Since the voicemail was causing this, the background should always check to see if the background should be used.
            // Instead of the background displaying all the time. Something should stop the user from trying to use the field not the other way around.
            if (converterParameter != null && converterParameter.Equals("LDAPBG") && ServicesClient.Instance.State == ServicesClientState.Started)
            {
                serverTypeList.Add(ServerType.Ldap);
                if (!ServicesClient.Instance.AreCredentialsEditable(AuthenticatingService.Ldap))
                {
                    // There is no active field for the service, so we are choosing to show a standard
                    // default background.
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.DisabledBackgroundBrush");
                }
            }
            if (converterParameter != null && converterParameter.Equals("MeetingPlaceBG") && ServicesClient.Instance.State == ServicesClientState.Started)
            {
                serverTypeList.Add(ServerType.MeetingPlace);
                if (!ServicesClient.Instance.AreCredentialsEditable(AuthenticatingService.MeetingPlace))
                {
                    // There is no active field for the service, so we are choosing to show a standard
                    // default background.
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.DisabledBackgroundBrush");
                }
            }

            // "DisabledBG" is checked after the three service cases but before any value is read,
            // so it needs no bound values.
            if (converterParameter != null && converterParameter.Equals("DisabledBG"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.DisabledBackgroundBrush");
            }
            // With no value in values[0] the field shows no highlight at all, even when values[1]
            // holds a known failure code.
            if (values[0] == DependencyProperty.UnsetValue || values[0] == null)
            {
                return "Transparent";
            }

            // The error code check runs only when a service parameter matched while Started.
            // Without that, any non-null value in values[0] falls through to the
            // invalid-credential brush.
            if (values[1] != DependencyProperty.UnsetValue && values[1] != null&& serverTypeList.Count > 0)
            {
                // The cast assumes values[1] is a boxed int. Any other type throws
                // InvalidCastException, which is not caught here.
                int errorCode = (int)values[1];
                if (errorCode != 1903 && errorCode != 1902 && errorCode != 801)
                {
                    return "Transparent";
                }
            }

            // This is reached when a known failure code is set, when the code is unset or null, or
            // when no server type was chosen.
            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.AccountsOptionsControl.InvalidCredentialBackgroundBrush");
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get the overall status of the filtered servers.
        /// </summary>
        /// <param name="serverHealth">All server health information</param>
        /// <param name="serverTypeList">Specific server types to filter on</param>
        /// <param name="errorCode">current server error code</param>
        /// <returns>the new error code</returns>
        public static int GetOverallServerStatus(ReadOnlyObservableCollection<ServerHealthInformation> serverHealth, Collection<ServerType> serverTypeList, int errorCode)
        {
            // This method is written in a way to favor starting to deal with unexpected changes for states that imply
            // that the credentials are useful. ie. a CUCM success case is mixed with two failure cases. I want
            // to cause the background to change. If the case is flipped to have failure states in the front
            // then the rest will be skipped over. This would lead to incorrect coloring.
            // However if a success case is hit early on then all the failure cases later on will be ignored.
            // This is by design.
            int resultStatus = errorCode;

            // The loop stops as soon as a failure code is found. Every lookup starts again from
            // the caller's errorCode rather than the running result. Example: types {Cuc, Ldap}
            // with only Cuc reporting 801 returns 801 and never looks at Ldap.
            foreach (ServerType st in serverTypeList)
            {
                if (resultStatus == 1903 || resultStatus == 1902 || resultStatus == 801)
                {
                    break;
                }

                // A type with no listed failure code resets the result to errorCode, so only the
                // last type looked at counts until a failure is hit.
                resultStatus = GetServerStatus(serverHealth, st, errorCode);
            }
            return resultStatus;
        }

        /// <summary>
        /// Get the current state of the server from the state information.
        /// </summary>
        /// <param name="serverHealth">Server information</param>
        /// <param name="st">The server type that you want to get the current status of.</param>
        /// <param name="errorCode">current error code</param>
        /// <returns>the new server error code.</returns>
        public static int GetServerStatus(ReadOnlyObservableCollection<ServerHealthInformation> serverHealth, ServerType st, int errorCode)
        {
            int resultStatus = errorCode;
            // This method is written in a way to favor starting to deal with unexpected changes for states that imply
            // that the credentials are useful. ie. CUCM succes is preferred to all fail cases. If we break from here and go higher
            // we have implied that the credentials have a better state than they actually have. This should mean that we need to add
            // cases here at the top to get the converter to update the background when a new state change is seen.
            foreach (ServerHealthInformation info in serverHealth)
            {
                // If several entries of this type carry a listed code, the last one in the
                // collection wins.
                if (info.Type == st)
                {
                    // Look inside the voice message group ONLY for VM BG sake.
                    if (info.FailureCode == 1903 || info.FailureCode == 1902 || info.FailureCode == 801)
                    {
                        // We have found a failure. set the return code and
                        // Use this for additional detail codes as we need to match more error codes.
                        resultStatus = info.FailureCode;
                    }
                }
            }
            return resultStatus;
        }
    }
}
