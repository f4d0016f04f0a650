/*
 * Hooks into outgoing WCF client calls to copy each request and reply to the static
 * OnSOAPMessageSent handler and, when debug logging is on, write the message to the log. Messages
 * whose lowercased text mentions password or setcredentials are logged only as a fixed line.
 * Requests carrying instantMessageContent have the text between its first and last occurrence
 * replaced by asterisks before logging.
 */
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using System;
using log4net;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Logging
{
    class ClientMessageInspector : IClientMessageInspector
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Public static field, so any code can assign it; the inspector passes the message text as
        /// the sender and null as the event args.
        /// </summary>
        public static EventHandler<EventArgs> OnSOAPMessageSent;
        
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (OnSOAPMessageSent != null)
            {
                OnSOAPMessageSent(reply.ToString(), null);
            }

            if (log.IsDebugEnabled)
            {
                log.Debug("Received a reply from the Core");
                if (reply.ToString().ToLower().Contains("password") || reply.ToString().ToLower().Contains("setcredentials"))
                {
                    log.Debug("Receiving secure soap message");
                }
                else
                {
                    log.Debug(PrintoutHelper.ParseSoapMessageForSecuredClientId(reply.ToString()));
                }
            }
        }

        /// <summary>
        /// Returns null as the correlation state, which WCF hands back to AfterReceiveReply.
        /// </summary>
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            if (OnSOAPMessageSent != null)
            {
                OnSOAPMessageSent(request.ToString(), null);
            }

            if (log.IsDebugEnabled)
            {
                log.Debug("About to send Soap Request from Client to Core");
                if (request.ToString().ToLower().Contains("password") || request.ToString().ToLower().Contains("setcredentials"))
                {
                    log.Debug("Sending secure soap message");
                }
                else if (request.ToString().Contains("instantMessageContent"))
                {
                    string messageClone = request.ToString();
                    // Example: first occurrence at 100 and last at 200 gives start 131 and end
                    // 198, so 67 characters are replaced by 15 asterisks; with a single occurrence
                    // the Min clamp makes start equal end, removing nothing.
                    int startIndex = messageClone.IndexOf("instantMessageContent")+31;
                    int endIndex = messageClone.LastIndexOf("instantMessageContent")-2;
                    startIndex = Math.Min(startIndex, endIndex);
                    int removeLength = endIndex - startIndex;
                    messageClone = messageClone.Remove(startIndex, removeLength);
                    messageClone = messageClone.Insert(startIndex, "***************");
                    log.Debug(PrintoutHelper.ParseSoapMessageForSecuredClientId(messageClone));
                }
                else
                {
                    log.Debug(PrintoutHelper.ParseSoapMessageForSecuredClientId(request.ToString()));
                }
            }

            return null;
        }
    }
}
