/*
 * A SystemServiceException rather than an AdaptorException; ClientHost.RegisterClient catches this
 * type and rethrows it to its own caller.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class GetCallbackInterfacePortException : SystemServiceException
    {
        public GetCallbackInterfacePortException(string message)
            : base(message)
        {
        }

        public GetCallbackInterfacePortException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }
    }
}
