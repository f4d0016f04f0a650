/*
 * Web conference adaptor exception; being an AdaptorException, it is caught along with the other
 * adaptor exceptions by a catch of that base.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class WebConfAdaptorException : AdaptorException
    {
        public WebConfAdaptorException(string message)
            : base(message)
        {
        }

        public WebConfAdaptorException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
