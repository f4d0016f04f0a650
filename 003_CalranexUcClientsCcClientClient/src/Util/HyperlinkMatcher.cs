using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Finds the web links and e-mail addresses in the text of an instant message.
    /// </summary>
    public static class HyperlinkMatcher
    {
        /// <summary>
        /// An e-mail address, or a link that starts with a protocol or with "www.". A link does not
        /// end in punctuation, so "see www.example.com." links "www.example.com".
        /// </summary>
        private static readonly Regex linkRegex = new Regex(
            @"(?<email>\b[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)+)" +
            @"|(?<url>\b((?<protocol>(https?|ftp)://)|www\.)[^\s<>""]*[^\s<>"".,;:!?'()\[\]{}])",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Gets the links in the text, in the order they appear.
        /// </summary>
        /// <param name="text">text of a message</param>
        /// <returns>a read-only list of the matches; empty if there are none</returns>
        public static IList<HyperlinkMatch> GetMatches(string text)
        {
            List<HyperlinkMatch> matches = new List<HyperlinkMatch>();
            if (!string.IsNullOrEmpty(text))
            {
                foreach (Match match in linkRegex.Matches(text))
                {
                    bool isEmail = match.Groups["email"].Success;
                    bool hasProtocol = match.Groups["protocol"].Success;
                    matches.Add(new HyperlinkMatch(match.Value, match.Index, match.Length, isEmail, hasProtocol));
                }
            }

            return new ReadOnlyCollection<HyperlinkMatch>(matches);
        }
    }
}
