/*
 * Inspects each request arriving at this client's hosted service: it raises the static
 * OnSOAPMessageReceived handler with the raw text and, under debug logging, logs the request after
 * masking instant message content. The transcript check runs first; the lowercase instantmessages
 * check uses a case-sensitive Contains, so it matches a different token. Replies pass through
 * untouched.
 */
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;
using log4net;
using System.Reflection;
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Logging
{
    class ServerMessageInspector : IDispatchMessageInspector
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Public static field invoked with the request text as sender and null args, whether or
        /// not debug logging is on at the time of the call.
        /// </summary>
        public static EventHandler<EventArgs> OnSOAPMessageReceived;

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            if (OnSOAPMessageReceived!=null)
            {
                OnSOAPMessageReceived(request.ToString(), null);
            }

            if (log.IsDebugEnabled)
            {
                if (request.ToString().Contains("instantMessageTranscripts"))
                {
                    string messageClone = request.ToString();
                    // Example: occurrences at 50 and 300 give start 76 and end 298, replacing 222
                    // characters with 15 asterisks; if removeLength is not positive, as with a
                    // single occurrence, the text is logged unmasked.
                    int startIndex = messageClone.IndexOf("instantMessageTranscripts")+26;
                    int endIndex = messageClone.LastIndexOf("instantMessageTranscripts")-2;
                    int removeLength = endIndex - startIndex;
                    if (removeLength > 0)
                    {
                        messageClone = messageClone.Remove(startIndex, removeLength);
                        messageClone = messageClone.Insert(startIndex, "***************");
                    }
                    log.Debug(PrintoutHelper.ParseSoapMessageForSecuredClientId(messageClone));
                }
                else if (request.ToString().Contains("instantmessages"))
                {
                    string messageClone = request.ToString();
                    // Same scheme with offset 17; for example, occurrences at 40 and 140 give
                    // start 57 and end 138, so 81 characters are masked.
                    int startIndex = messageClone.IndexOf("instantmessages") + 17;
                    int endIndex = messageClone.LastIndexOf("instantmessages") - 2;
                    int removeLength = endIndex - startIndex;
                    if (removeLength > 0)
                    {
                        messageClone = messageClone.Remove(startIndex, removeLength);
                        messageClone = messageClone.Insert(startIndex, "***************");
                    }
                    log.Debug(PrintoutHelper.ParseSoapMessageForSecuredClientId(messageClone));
                }
                else
                {
                    log.Debug("Client received a Request from the Core");
                    log.Debug(PrintoutHelper.ParseSoapMessageForSecuredClientId(request.ToString()));
                }
            }
            // Null correlation state; BeforeSendReply ignores it.
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }
    }
}
