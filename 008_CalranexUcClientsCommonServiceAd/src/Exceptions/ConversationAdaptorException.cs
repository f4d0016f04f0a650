/*
 * Conversation adaptor exception with no extra members; both constructors hand their arguments
 * straight to AdaptorException.
 */
using System;


namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class ConversationAdaptorException : AdaptorException
    {
        public ConversationAdaptorException(string message)
            : base(message)
        {
        }

        public ConversationAdaptorException(string message, Exception innerException)   
            : base(message, innerException)
        {
        }
    }
}
