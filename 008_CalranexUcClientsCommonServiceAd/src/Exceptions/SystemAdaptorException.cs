/*
 * Derives from AdaptorException, unlike SystemServiceException; ClientHost.RegisterClient catches
 * this type and rethrows it.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class SystemAdaptorException : AdaptorException
    {
        public SystemAdaptorException(string message)
            : base(message)
        {
        }

        public SystemAdaptorException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
