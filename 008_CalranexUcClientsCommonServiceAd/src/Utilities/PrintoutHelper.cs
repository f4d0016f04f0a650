using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities
{
    /// <summary>
    /// These helpers strip the trailing hyphen segment of client ids before ids or SOAP messages
    /// reach the log.
    /// </summary>
    class PrintoutHelper
    {
        static private String clientName = "";

        /// <summary>
        /// Specify the clientname
        /// </summary>
        static public String ClientName
        {
            get { return clientName; }
            set
            {
                clientName = value;
                // Rebuilding the pattern on every set keeps it tied to the current name. The name
                // is inserted without Regex.Escape, so metacharacters in it change the match. The
                // id group captures the last segment, running from a hyphen up to the closing tag.
                clientIdPattern = new Regex("(?<start>clientId[^>]*>" + clientName + "-[0-9]+)(?<id>-[^<]+)(?<end><(/|/...:)clientId>)");
            }
        }

        /// <summary>
        /// Remove time of invocation from client Id and return this value. clientId is replaced in soap messages before pushing to log.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        static public String PrintSecuredClientId(String clientId)
        {
            if (clientId != null)
            {
                int tmp_nIndex = clientId.LastIndexOf("-");
                // The test is greater than zero, not zero or more, so an id that starts with its
                // only hyphen is returned unchanged. For example, "app-12-3456" becomes "app-12".
                if (tmp_nIndex > 0)
                {
                    clientId = clientId.Remove(tmp_nIndex);
                }
            }

            return clientId;
        }

        static private Regex clientIdPattern = null;
        static private String clientIdReplacement = "${start}${end}";

        /// <summary>
        /// Parse your soap message for clientId tags and remove time of invocation.
        /// </summary>
        /// <param name="soapMessage"></param>
        /// <returns></returns>
        static public String ParseSoapMessageForSecuredClientId(String soapMessage)
        {
            // Until ClientName has been assigned there is no pattern, so messages pass through
            // unmasked.
            if (clientIdPattern == null)
            {
                return soapMessage;
            }

            // For example, with name "app", ...>app-12-3456</clientId> becomes
            // ...>app-12</clientId>.
            return clientIdPattern.Replace(soapMessage, clientIdReplacement);
        }
    }
}
