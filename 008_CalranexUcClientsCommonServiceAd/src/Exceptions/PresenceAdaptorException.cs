/*
 * Presence adaptor exception; it holds no state of its own and relies on AdaptorException for
 * message and inner exception.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class PresenceAdaptorException : AdaptorException
    {
        public PresenceAdaptorException(string message)
            : base(message)
        {
        }

        public PresenceAdaptorException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
