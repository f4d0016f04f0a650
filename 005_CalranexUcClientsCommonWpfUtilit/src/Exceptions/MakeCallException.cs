using System;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Exceptions
{
    /// <summary>
    /// MakeCallException is a general exception for errors when trying to make outgoing calls.
    /// </summary>
    class MakeCallException : Exception
    {
        /// <summary>
        /// Constructor with the error message
        /// </summary>
        /// <param name="message">The error message for why the MakeCall attempt failed</param>
        public MakeCallException(string message) : base(message) { }
    }

}
