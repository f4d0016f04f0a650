using System;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Used to specify credentials to provide to a specified service, by specifying the service from which
    /// those credentials should be taken.
    /// </summary>
    /// <remarks>
    /// Consumers would typically create an array of entries within this structure, for the purpose of providing
    /// authentication credential information for multiple services.
    /// </remarks>
    public class ServiceCredential
    {
        /// <summary>
        /// The username to place into the call credentials for the specified service.
        /// </summary>
        public string UserName;

        /// <summary>
        /// Set to true if the username should be cached by the client for use during future use.
        /// </summary>
        public bool Cached;

        /// <summary>
        /// The service for which the username and cached flag are applicable.
        /// </summary>
        public AuthenticatingService AuthenticatingService;

        /// <summary>
        /// Specifies the service from which credentials should be obtained and also provided to the authenticating
        /// service. For example, if specifying Gateway credentials for provision to CoreService, "UseCredentialsFrom" should be set to
        /// AuthenticatingService.Gateway, and another entry should be provided with "AuthenticatingService" set to
        /// AuthenticatingService.Gateway to specify the username and password for authentication to gateway.
        /// </summary>
        public AuthenticatingService UseCredentialsFrom;

        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceCredential()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="username">
        /// The username to place into the call credentials for the specified service.
        /// </param>
        /// <param name="cached">
        /// Set to true if the username should be cached by the client for use during future use.
        /// </param>
        /// <param name="authenticatingService">
        /// The service for which the username and cached flag are applicable. 
        /// </param>
        /// <param name="useCredentialsFrom">
        /// Specifies the service from which credentials should be obtained and also provided to the authenticating
        /// service. For example, if specifying Gateway credentials for provision to CoreService, "UseCredentialsFrom" should be set to
        /// AuthenticatingService.Gateway, and another entry should be provided with "AuthenticatingService" set to
        /// AuthenticatingService.Gateway to specify the username and password for authentication to gateway.
        /// </param>
        public ServiceCredential(string username, bool cached, AuthenticatingService authenticatingService, AuthenticatingService useCredentialsFrom)
        {
            this.UserName = username;
            this.Cached = cached;
            this.AuthenticatingService = authenticatingService;
            this.UseCredentialsFrom = useCredentialsFrom;
        }
    
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adaptorUsernameData">
        /// The adaptor service credentials from which the username, cached flag and services are taken.
        /// </param>
        public ServiceCredential(Adaptor.ServiceClients.SystemService.ServiceCredentials adaptorUsernameData)
        {
            // With no username data, UserName stays null and Cached false while the services are
            // still converted.
            if (adaptorUsernameData.usernameData != null)
            {
                this.UserName = adaptorUsernameData.usernameData.username;
                this.Cached = adaptorUsernameData.usernameData.cached;
            }

            this.AuthenticatingService = Credentials.Convert(adaptorUsernameData.authenticatingService);
            this.UseCredentialsFrom = Credentials.Convert(adaptorUsernameData.useCredentialsFrom);
        }

        /// <summary>
        /// Converts Client data type to Adaptor data type
        /// </summary>
        /// <returns>Adaptor type of the object</returns>
        internal Adaptor.ServiceClients.SystemService.ServiceCredentials ConvertToAdaptorType()
        {
            // The nested initializer assigns into the usernameData instance created by the adaptor
            // type's constructor; if that constructor leaves it null, this throws
            // NullReferenceException.
            return new Adaptor.ServiceClients.SystemService.ServiceCredentials
            {
                usernameData = { username = this.UserName, cached = this.Cached },
                authenticatingService = Credentials.Convert(this.AuthenticatingService),
                useCredentialsFrom = Credentials.Convert(this.UseCredentialsFrom)
            };
        }

        /// <summary>
        /// Converts Client data type to Adaptor data type
        /// </summary>
        /// <param name="serviceCredentials">Client data type</param>
        /// <returns>Adaptor type of the object</returns>
        internal static Adaptor.ServiceClients.SystemService.ServiceCredentials[] Convert(ServiceCredential[] serviceCredentials)
        {
            // A null array throws here, unlike the reverse conversion, which returns an empty
            // array.
            Adaptor.ServiceClients.SystemService.ServiceCredentials[] convertedServiceCredentials = 
                new Adaptor.ServiceClients.SystemService.ServiceCredentials[serviceCredentials.Length];

            for (int i = 0; i < serviceCredentials.Length; i++)
            {
                // A null element throws NullReferenceException.
                convertedServiceCredentials[i] = serviceCredentials[i].ConvertToAdaptorType();
            }

            return convertedServiceCredentials;
        }

        /// <summary>
        /// Converts Adaptor data type to Client data type
        /// </summary>
        /// <param name="adaptorServiceCredentials">Adaptor data type</param>
        /// <returns>Client type of the object</returns>
        internal static ServiceCredential[] Convert(Adaptor.ServiceClients.SystemService.ServiceCredentials[] adaptorServiceCredentials)
        {
            if (adaptorServiceCredentials == null)
            {
                // A null array from the adaptor becomes an empty array, so callers never get null.
                return new ServiceCredential[0];
            }

            ServiceCredential[] serviceCredentials = new ServiceCredential[adaptorServiceCredentials.Length];

            for (int i = 0; i < adaptorServiceCredentials.Length; i++)
            {
                serviceCredentials[i] = new ServiceCredential(adaptorServiceCredentials[i]);
            }

            return serviceCredentials;
        }
    }
}
