/*
 * AdaptorException subtype for the config adaptor, adding nothing beyond the base message and
 * inner-exception constructors.
 */
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class ConfigAdaptorException : AdaptorException
    {
        public ConfigAdaptorException(string message)
            : base(message)
        {
        }

        public ConfigAdaptorException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
