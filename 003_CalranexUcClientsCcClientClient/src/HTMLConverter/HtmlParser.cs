using System.Collections.Generic;
using System.Xml;
using Calranex.Uc.Clients.CcClient.Client.Thirdparty;

namespace HTMLConverter
{
    /// <summary>
    /// Builds an xml tree from html text, however ill-formed: names in lower case, unclosed elements
    /// closed where their parent closes, closing tags of elements that are not open ignored.
    /// </summary>
    static class HtmlParser
    {
        private static readonly HashSet<string> EmptyElements = new HashSet<string> { "br", "img", "hr", "meta", "link", "input", "col", "area", "base", "wbr", "param" };

        // An opening tag of one of these closes an open element of the same kind, unless one of the
        // listed elements lies between them.
        private static readonly Dictionary<string, string[]> ImplicitlyClosed = new Dictionary<string, string[]>
        {
            { "p", new[] { "ul", "ol", "li", "table", "td", "th" } },
            { "li", new[] { "ul", "ol", "table" } },
            { "tr", new[] { "table" } },
            { "td", new[] { "tr", "table" } },
            { "th", new[] { "tr", "table" } },
        };

        /// <summary>
        /// Returns an element named html that holds everything the text holds.
        /// </summary>
        public static XmlElement Parse(string html)
        {
            XmlDocument document = new XmlDocument();
            List<XmlElement> open = new List<XmlElement> { document.CreateElement("html") };
            document.AppendChild(open[0]);
            IEnumerator<HtmlToken> tokens = new HtmlLexicalAnalyzer(html ?? string.Empty).Tokens().GetEnumerator();
            while (tokens.MoveNext())
            {
                HtmlToken token = tokens.Current;
                string name = XmlConvert.EncodeLocalName(token.Value == null ? null : token.Value.ToLowerInvariant());
                if (token.Type == HtmlTokenType.Text)
                {
                    open[open.Count - 1].AppendChild(document.CreateTextNode(token.Value));
                }
                else if (token.Type == HtmlTokenType.OpeningTagStart && name.Length > 0)
                {
                    CloseImplicitly(open, name);
                    XmlElement element = document.CreateElement(name);
                    open[open.Count - 1].AppendChild(element);
                    if (!ReadAttributes(tokens, element) && !EmptyElements.Contains(name))
                    {
                        open.Add(element);
                    }
                }
                else if (token.Type == HtmlTokenType.ClosingTagStart || token.Type == HtmlTokenType.OpeningTagStart)
                {
                    ReadAttributes(tokens, null);
                    int index = open.FindLastIndex(element => element.LocalName == name);
                    if (index > 0)
                    {
                        open.RemoveRange(index, open.Count - index);
                    }
                }
            }
            return open[0];
        }

        /// <summary>
        /// Sets the attributes up to the end of the tag on the element, if any; returns whether the tag
        /// was self-closing.
        /// </summary>
        private static bool ReadAttributes(IEnumerator<HtmlToken> tokens, XmlElement element)
        {
            string attribute = null;
            while (tokens.MoveNext() && tokens.Current.Type != HtmlTokenType.TagEnd && tokens.Current.Type != HtmlTokenType.EmptyTagEnd)
            {
                if (tokens.Current.Type == HtmlTokenType.Name)
                {
                    attribute = XmlConvert.EncodeLocalName(tokens.Current.Value.ToLowerInvariant());
                }
                else if (tokens.Current.Type == HtmlTokenType.Atom && attribute != null && element != null)
                {
                    element.SetAttribute(attribute, tokens.Current.Value);
                    attribute = null;
                }
            }
            return tokens.Current.Type == HtmlTokenType.EmptyTagEnd;
        }

        private static void CloseImplicitly(List<XmlElement> open, string name)
        {
            string[] boundaries;
            if (!ImplicitlyClosed.TryGetValue(name, out boundaries))
            {
                return;
            }
            for (int index = open.Count - 1; index > 0; index--)
            {
                string openName = open[index].LocalName;
                if (openName == name || openName == "th" && name == "td" || openName == "td" && name == "th")
                {
                    open.RemoveRange(index, open.Count - index);
                    return;
                }
                if (System.Array.IndexOf(boundaries, openName) >= 0)
                {
                    return;
                }
            }
        }
    }
}
