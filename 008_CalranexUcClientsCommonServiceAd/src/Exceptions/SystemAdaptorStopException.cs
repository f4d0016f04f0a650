/*
 * Another SystemServiceException subtype, outside the AdaptorException hierarchy, whose
 * constructors pass their arguments straight to the base.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class SystemAdaptorStopException : SystemServiceException
    {
        public SystemAdaptorStopException(string message)
            : base(message)
        {
        }

        public SystemAdaptorStopException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
