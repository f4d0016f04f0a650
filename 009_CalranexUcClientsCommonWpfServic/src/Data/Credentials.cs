using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;
using ServiceClients = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Credentials class for delivering username, password, and a reference to the authenticating service
    /// </summary>
    public class Credentials
    {
        /// <summary>
        /// Username
        /// </summary>
        public string UserName;
        /// <summary>
        /// Password
        /// </summary>
        public string Password;
        /// <summary>
        /// Authenticating service
        /// </summary>
        public AuthenticatingService AuthenticatingService;

        /// <summary>
        /// Required for binding
        /// </summary>
        public Credentials()
        { }

        /// <summary>
        /// Constructor initializing all properties
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="authenticatingService"></param>
        public Credentials(string username, string password, AuthenticatingService authenticatingService)
        {
            UserName = username;
            Password = password;
            AuthenticatingService = authenticatingService;
        }

        /// <summary>
        /// Constructor initializing the username and authenticating service from adaptor credentials
        /// </summary>
        /// <param name="adaptorCredentials"></param>
        public Credentials(ServiceClients.SystemService.Credentials adaptorCredentials)
        {
            // Password is never copied from the adaptor credentials, so a converted object has a
            // null Password and ConvertToAdaptorType on it sends a null password back.
            UserName = adaptorCredentials.username;            
            AuthenticatingService = Convert(adaptorCredentials.authenticatingService);
        }

        /// <summary>
        /// Constructor initializing the username and authenticating service from adaptor service credentials
        /// </summary>
        /// <param name="adaptorCredentials"></param>
        public Credentials(ServiceCredentials adaptorCredentials)
        {
            // usernameData may be absent, so UserName stays null and only the authenticating
            // service is carried over.
            if (adaptorCredentials.usernameData != null) 
            {
            UserName = adaptorCredentials.usernameData.username;
            }
            // An adaptor value outside the known six throws ArgumentException here, so the
            // constructor and the array Convert that calls it fail as a whole.
            AuthenticatingService = Convert(adaptorCredentials.authenticatingService);
        }

        /// <summary>
        /// Builds a new adaptor object on each call, so changes made to it afterwards do not reach
        /// this instance.
        /// </summary>
        internal ServiceClients.SystemService.Credentials ConvertToAdaptorType()
        {
            return new ServiceClients.SystemService.Credentials
            {
                username = UserName,
                password = Password,
                authenticatingService = Convert(AuthenticatingService)
            };
        }

        /// <summary>
        /// Unlike the reverse array conversion, a null array is not accepted here and throws, and a
        /// null element fails on ConvertToAdaptorType. An empty array gives an empty result.
        /// </summary>
        internal static ServiceClients.SystemService.Credentials[] Convert(Data.Credentials[] credentials)
        {
            ServiceClients.SystemService.Credentials[] adaptorCredentials = new ServiceClients.SystemService.Credentials[credentials.Length];
            for (int i = 0; i < credentials.Length; i++)
            {
                adaptorCredentials[i] = credentials[i].ConvertToAdaptorType();
            }
            return adaptorCredentials;
        }

        internal static Data.Credentials[] Convert(ServiceCredentials[] adaptorCredentials)
        {
            // A null service array is treated as "no credentials" and yields an empty array rather
            // than null, so callers can loop without a check.
            if (adaptorCredentials == null)
            {
                return new Data.Credentials[0];
            }
            else
            {            
                Data.Credentials[] credentials = new Data.Credentials[adaptorCredentials.Length];
                for (int i = 0; i < adaptorCredentials.Length; ++i)
                {
                    credentials[i] = new Data.Credentials(adaptorCredentials[i]);
                }
                return credentials;
            }
        }

        /// <summary>
        /// Both switches must list the same six services; a value added to either enum without a
        /// case here throws ArgumentException at run time.
        /// </summary>
        internal static Data.AuthenticatingService Convert(ServiceClients.SystemService.AuthenticatingService adaptorAuthenticatingService)
        {
            switch (adaptorAuthenticatingService)
            {
                case ServiceClients.SystemService.AuthenticatingService.CUCM:
                    return Data.AuthenticatingService.Cucm;
                case ServiceClients.SystemService.AuthenticatingService.LDAP:
                    return Data.AuthenticatingService.Ldap;
                case ServiceClients.SystemService.AuthenticatingService.VOICEMAIL:
                    return Data.AuthenticatingService.Voicemail;
                case ServiceClients.SystemService.AuthenticatingService.CUP:
                    return Data.AuthenticatingService.Cup;
                case ServiceClients.SystemService.AuthenticatingService.WEBCONF:
                    return Data.AuthenticatingService.MeetingPlace;
                case ServiceClients.SystemService.AuthenticatingService.NOT_SET:
                    return Data.AuthenticatingService.NotSet;
                default:
                    throw new System.ArgumentException("Unexpected AuthenticatingService");
            }
        }

        /// <summary>
        /// Mirror of the conversion above; keep both in step so a round trip returns the starting
        /// value.
        /// </summary>
        internal static ServiceClients.SystemService.AuthenticatingService Convert(Data.AuthenticatingService authenticatingService)
        {
            switch (authenticatingService)
            {
                case Data.AuthenticatingService.Cucm:
                    return ServiceClients.SystemService.AuthenticatingService.CUCM;
                case Data.AuthenticatingService.Ldap:
                    return ServiceClients.SystemService.AuthenticatingService.LDAP;
                case Data.AuthenticatingService.Voicemail:
                    return ServiceClients.SystemService.AuthenticatingService.VOICEMAIL;
                case Data.AuthenticatingService.Cup:
                    return ServiceClients.SystemService.AuthenticatingService.CUP;
                case Data.AuthenticatingService.MeetingPlace:
                    return ServiceClients.SystemService.AuthenticatingService.WEBCONF;
                case Data.AuthenticatingService.NotSet:
                    return ServiceClients.SystemService.AuthenticatingService.NOT_SET;
                default:
                    throw new System.ArgumentException("Unexpected AuthenticatingService");
            }
        }
        /// <summary>
        /// Create a Credentials[] to use for AbstractServiceClient.UpdateCredentials; the AuthenticatingService field of each
        /// element of the Credentials[] has a different value and the UserName and Password fields are the same for each element.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns>A Credentials[] array for AbstractServiceClient.UpdateCredentials</returns>
        public static Credentials[] CreateAllFromSingleCredentials(string username, string password)
        {
            // Enum.GetValues returns every defined member, NotSet included, so the result holds
            // one entry per member, for example six entries when the enum has six members.
            System.Array enumValues = System.Enum.GetValues(typeof(Data.AuthenticatingService));

            Data.Credentials[] credentials = new Data.Credentials[enumValues.Length];

            for (int i = 0; i < enumValues.Length; ++i)
            {
                credentials[i] = new Data.Credentials(username, password, (Data.AuthenticatingService)enumValues.GetValue(i));
            }

            return credentials;
        }

        /// <summary>
        /// Create a Credentials[] to use for AbstractServiceClient.UpdateCredentials; the AuthenticatingService field of each
        /// element of the Credentials[] is taken from the given services and the UserName and Password fields are the same for each element.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns>A Credentials[] array for AbstractServiceClient.UpdateCredentials</returns>
        public static Credentials[] CreateMultipleFromSingleCredentials(Data.AuthenticatingService[] services, string username, string password)
        {
            // Duplicate services are kept as given, so the result may hold several entries for one
            // service. An empty array gives an empty result.
            if (services != null)
            {
                Data.Credentials[] credentials = new Data.Credentials[services.Length];

                for (int i = 0; i < services.Length; ++i)
                {
                    credentials[i] = new Data.Credentials(username, password, services[i]);
                }

                return credentials;
            }
            else
            {
                throw new System.ArgumentException("AuthenticatingService cannot be null");
            }
        }
    }    
}
