using System.Text.RegularExpressions;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    public class DomainVerifier
    {
        /// <summary>
        /// Two or more dot-separated labels of letters, digits and inner hyphens, e.g. "example.com";
        /// no spaces, '@' or scheme.
        /// </summary>
        private static Regex domainRegex = new Regex("^([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\\.)+[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?$");

        /// <summary>
        /// Checks whether the whole text is a domain name.
        /// </summary>
        public static bool IsExactMatch(string domain)
        {
            if (string.IsNullOrEmpty(domain)) return false;

            return DomainVerifier.domainRegex.IsMatch(domain);
        }
    }
}
