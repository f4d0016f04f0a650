/*
 * Concrete base that derives directly from Exception; a catch of it also catches the exception
 * types declared as its subclasses.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class SystemServiceException : Exception
    {
        public SystemServiceException(string message)
            : base(message)
        {
        }

        public SystemServiceException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }
    }
}
