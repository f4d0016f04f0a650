/*
 * A SystemServiceException subtype, so handlers catching AdaptorException will not see it; it only
 * forwards message and inner exception.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class SystemAdaptorStartException : SystemServiceException
    {
        public SystemAdaptorStartException(string message)
            : base(message)
        {
        }

        public SystemAdaptorStartException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
