/*
 * Video adaptor exception deriving from AdaptorException; it stores nothing extra, passing the
 * message and any inner exception to the base constructor.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class VideoAdaptorException : AdaptorException
    {
        public VideoAdaptorException(string message)
            : base(message)
        {
        }

        public VideoAdaptorException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
