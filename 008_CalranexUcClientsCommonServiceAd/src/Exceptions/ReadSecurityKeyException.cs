/*
 * Derives from SystemServiceException, so it sits outside the AdaptorException hierarchy; the
 * constructors only forward their arguments.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class ReadSecurityKeyException : SystemServiceException
    {
        public ReadSecurityKeyException(string message)
            : base(message)
        {
        }

        public ReadSecurityKeyException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }
    }
}
