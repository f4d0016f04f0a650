/*
 * AdaptorException subtype with no members of its own beyond constructors that forward message and
 * inner exception.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class StartupTimeoutException : AdaptorException
    {
        public StartupTimeoutException(string message)
            : base(message)
        {
        }

        public StartupTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
