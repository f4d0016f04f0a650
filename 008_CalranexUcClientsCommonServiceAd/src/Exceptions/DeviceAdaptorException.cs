/*
 * Exception type for the device adaptor, an AdaptorException that carries only a message and,
 * through the second constructor, a wrapped inner exception.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class DeviceAdaptorException : AdaptorException
    {
        public DeviceAdaptorException(string message)
            : base(message)
        {
        }

        public DeviceAdaptorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
