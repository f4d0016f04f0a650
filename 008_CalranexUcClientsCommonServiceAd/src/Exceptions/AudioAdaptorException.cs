/*
 * Exception type for the audio adaptor, deriving from AdaptorException and forwarding message and
 * inner exception unchanged to it.
 */
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class AudioAdaptorException : AdaptorException
    {
        public AudioAdaptorException(string message)
            : base(message)
        {
        }

        public AudioAdaptorException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
