/*
 * Returns false for null or empty input; otherwise the regex decides.
 */
using System.Text.RegularExpressions;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    public class JidVerifier
    {
        /// <summary>
        /// Text must not start with whitespace, and the part after the @ allows no whitespace or
        /// further @.
        /// </summary>
        private static Regex jidRegex = new Regex("^^[^\\s].+@[^\\s@]+$$");
        public static bool check(string jid)
        {
            if (string.IsNullOrEmpty(jid)) return false;

            return JidVerifier.jidRegex.IsMatch(jid);
        }
    }
}
