/*
 * Exception type for the phone adaptor, an AdaptorException whose constructors only forward
 * message and inner exception.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class PhoneAdaptorException : AdaptorException
    {
        public PhoneAdaptorException(string message)
            : base(message)
        {
        }

        public PhoneAdaptorException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
