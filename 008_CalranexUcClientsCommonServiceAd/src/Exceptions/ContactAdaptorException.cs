/*
 * Exception for the contact adaptor; as an AdaptorException it is caught by handlers of that base
 * type, and its constructors only forward arguments.
 */
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class ContactAdaptorException : AdaptorException
    {
        public ContactAdaptorException(string message)
            : base(message)
        {

        }

        public ContactAdaptorException(string message, System.Exception innerException) 
            : base(message, innerException)
        {

        }   
    }
}
