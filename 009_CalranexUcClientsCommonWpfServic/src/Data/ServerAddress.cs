/*
 * Pairs a server address string with a client-side server type and converts it to and from the
 * system-service adaptor's ServerAddressType, either one item at a time or as whole arrays. The
 * type translation goes through two Convert switches that mirror each other, so converting any
 * listed type there and back gives the same value, and an unlisted type throws ArgumentException.
 */
using System;

using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class ServerAddress
    {
        /// <summary>
        /// These are public mutable fields with no checks. The parameterless constructor leaves
        /// Address null and Type at its enum default.
        /// </summary>
        public string Address;
        public ServerType Type;

        public ServerAddress()
        {
        }

        public ServerAddress(string address, ServerType type)
        {
            Address = address;
            Type = type;
            Type = type;
        }
        /// <summary>
        /// Throws ArgumentException from Convert when the adaptor server type is not listed there.
        /// A null adaptorAddress throws NullReferenceException on the first field read.
        /// </summary>
        public ServerAddress(ServerAddressType adaptorAddress)
        {
            Address = adaptorAddress.address;
            Type = Convert(adaptorAddress.serverType);
        }

        /// <summary>
        /// Builds a new adaptor object each call and throws ArgumentException if Type is not a
        /// value the reverse Convert lists.
        /// </summary>
        internal ServerAddressType ConvertToAdaptorType()
        {
            return new ServerAddressType { address = Address, serverType = Convert(Type) };
        }

        /// <summary>
        /// Produces a new array of the same length and order, and an empty input gives an empty
        /// array. A null array or null element throws NullReferenceException, and one unsupported
        /// Type aborts the whole conversion with ArgumentException, returning no partial result.
        /// </summary>
        internal static ServerAddressType[] Convert(ServerAddress[] serverAddresses)
        {
            var adaptorServerAddresses = new ServerAddressType[serverAddresses.Length];
            for (var I = 0; I < adaptorServerAddresses.Length; I++)
            {
                adaptorServerAddresses[I] = serverAddresses[I].ConvertToAdaptorType();
            }

            return adaptorServerAddresses;
        }

        /// <summary>
        /// Mirror of the array conversion above, building each element through the adaptor
        /// constructor, with the same behaviour on empty, null and unsupported input.
        /// </summary>
        internal static ServerAddress[] Convert(ServerAddressType[] adaptorServerAddresses)
        {
            var serverAddresses = new ServerAddress[adaptorServerAddresses.Length];
            for (var I = 0; I < serverAddresses.Length; I++)
            {
                serverAddresses[I] = new ServerAddress(adaptorServerAddresses[I]);
            }

            return serverAddresses;
        }

        /// <summary>
        /// The adaptor enum is written with its full namespace to keep it apart from the
        /// unqualified ServerType of the Type field. WEBCONF is the one member whose client name
        /// differs, and it becomes MeetingPlace.
        /// </summary>
        internal static ServerType Convert(ServiceAdaptors.ServiceClients.SystemService.ServerType adaptorType)
        {
            switch (adaptorType)
            {
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.CTI_MANAGER:
                    return ServerType.CtiManager;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.CUCM:
                    return ServerType.Cucm;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.LDAP:
                    return ServerType.Ldap;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.VVM_MAILSTORE:
                    return ServerType.Vvm_MailStore;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.VVM_SYSTEM:
                    return ServerType.Vvm_System;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.CAST:
                    return ServerType.Cast;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.SRST:
                    return ServerType.Srst;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.CUP:
                    return ServerType.Cup;
				case ServiceAdaptors.ServiceClients.SystemService.ServerType.WEBCONF:
                    return ServerType.MeetingPlace;
                case ServiceAdaptors.ServiceClients.SystemService.ServerType.NOT_SET:
                    return ServerType.NotSet;
                default:
                    throw new ArgumentException("Unsupported adaptor server type");
            }
        }

        /// <summary>
        /// Inverse of the switch above, sending MeetingPlace back to WEBCONF. Both switches list
        /// the same ten members, so any listed value comes back unchanged after a round trip.
        /// </summary>
        internal static ServiceAdaptors.ServiceClients.SystemService.ServerType Convert(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.CtiManager:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.CTI_MANAGER;
                case ServerType.Cucm:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.CUCM;
                case ServerType.Ldap:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.LDAP;
                case ServerType.Vvm_MailStore:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.VVM_MAILSTORE;
                case ServerType.Vvm_System:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.VVM_SYSTEM;
                case ServerType.Cast:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.CAST;
                case ServerType.Srst:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.SRST;
                case ServerType.Cup:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.CUP;
                case ServerType.MeetingPlace:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.WEBCONF;
                case ServerType.NotSet:
                    return ServiceAdaptors.ServiceClients.SystemService.ServerType.NOT_SET;
                default:
                    throw new ArgumentException("Unsupported adaptor server type");
            }
        }
    }
}
