/*
 * Derives from SystemServiceException, not AdaptorException, so a catch of AdaptorException does
 * not catch it; both constructors only forward to the base.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions
{
    public class BELVIFENProtocolHandlerException : SystemServiceException
    {
        public BELVIFENProtocolHandlerException(string message)
            : base(message)
        {
        }

        public BELVIFENProtocolHandlerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
