/*
 * Abstract base for the per-adaptor exceptions; it cannot be thrown itself, but a catch of this
 * type catches every subclass.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public abstract class AdaptorException : Exception
    {
        public AdaptorException(string message)
            : base(message)
        {
        }

        public AdaptorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
