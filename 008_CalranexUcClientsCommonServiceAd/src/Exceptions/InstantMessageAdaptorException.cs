/*
 * AdaptorException subtype for the instant message adaptor, carrying a message and optionally the
 * exception that caused it.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class InstantMessageAdaptorException : AdaptorException
    {
        public InstantMessageAdaptorException(string message)
            : base(message)
        {
        }

        public InstantMessageAdaptorException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
