/*
 * AdaptorException subtype that only forwards its message and optional inner exception to the
 * base, so callers can single it out by type.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class AdaptorsSetupTimeout : AdaptorException
    {
        public AdaptorsSetupTimeout(string message)
            : base(message)
        {
        }

        public AdaptorsSetupTimeout(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
