/*
 * Exception type for the voice mail adaptor, an AdaptorException subtype whose two constructors
 * forward message and optional inner exception.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class VoiceMailAdaptorException : AdaptorException
    {
        public VoiceMailAdaptorException(string message)
            : base(message)
        {
        }

        public VoiceMailAdaptorException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }   
    }
}
