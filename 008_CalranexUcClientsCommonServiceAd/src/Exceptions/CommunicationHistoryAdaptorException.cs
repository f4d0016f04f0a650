/*
 * AdaptorException subtype for the communication history adaptor; it adds no state and only passes
 * message and inner exception to the base.
 */
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class CommunicationHistoryAdaptorException : AdaptorException
    {
        public CommunicationHistoryAdaptorException(string message)
            : base(message)
        {
        }

        public CommunicationHistoryAdaptorException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
