/*
 * Exception type that carries its own error category, message and inner exception, requiring a
 * non-empty message at construction. The base Exception is built with its parameterless
 * constructor, so its Message and InnerException do not carry the values given here.
 */
using System;
using System.Reflection;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Errors
{
    public class ClientError : Exception
    {
        /// <summary>
        /// Shared logger keyed to this class, used only to record rejected constructor arguments at
        /// debug level.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private ClientErrorType errorType;
        private string errorMessage;
        private Exception innerException;

        public ClientErrorType ErrorType
        {
            get { return errorType; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Hides the base property, so code holding the object as an Exception reads the base
        /// InnerException instead of this field.
        /// </summary>
        public new Exception InnerException
        {
            get { return innerException; }
        }

        public ClientError(ClientErrorType errorType, string errorMessage, Exception innerException)
        {
            // A null or empty message is rejected with ArgumentException after an optional debug
            // log; the inner exception may be null.
            if (errorMessage == null || errorMessage.Length == 0)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Invalid argument passed to ClientError constructor - null ErrorMessage");
                }
                throw new ArgumentException("Null reference passed to ClientError Constructor - ErrorMessage is mandatory");
            }

            this.errorType = errorType;
            this.errorMessage = errorMessage;
            this.innerException = innerException;
        }
    }
}
