using System;
using System.Collections.Generic;
using System.Net;
using Calranex.Uc.Clients.CcClient.Client.Thirdparty;

namespace HTMLConverter
{
    /// <summary>
    /// One token read from html text: its kind and its text (a tag or attribute name, a decoded value or text).
    /// </summary>
    struct HtmlToken
    {
        public HtmlTokenType Type;
        public string Value;

        public HtmlToken(HtmlTokenType type, string value)
        {
            Type = type;
            Value = value;
        }
    }

    /// <summary>
    /// Splits html text into tokens. It never fails: a '&lt;' that starts no tag is text, and a tag cut
    /// short by another '&lt;' or by the end of the text gets a TagEnd.
    /// </summary>
    class HtmlLexicalAnalyzer
    {
        private readonly string html;
        private int position;

        public HtmlLexicalAnalyzer(string html)
        {
            this.html = html;
        }

        public IEnumerable<HtmlToken> Tokens()
        {
            while (position < html.Length)
            {
                char next = position + 1 < html.Length ? html[position + 1] : ' ';
                if (!IsMarkupStart(position))
                {
                    int end = position + 1;
                    while (end < html.Length && !IsMarkupStart(end))
                    {
                        end++;
                    }
                    yield return new HtmlToken(HtmlTokenType.Text, WebUtility.HtmlDecode(ReadTo(end, 0)));
                }
                else if (next == '!' || next == '?')
                {
                    // Comments, doctype and processing instructions
                    bool comment = string.CompareOrdinal(html, position, "<!--", 0, 4) == 0;
                    string end = comment ? "-->" : ">";
                    position += comment ? 4 : 2;
                    int index = html.IndexOf(end, position, StringComparison.Ordinal);
                    yield return new HtmlToken(HtmlTokenType.Comment, ReadTo(index < 0 ? html.Length : index, end.Length));
                }
                else
                {
                    position += next == '/' ? 2 : 1;
                    yield return new HtmlToken(next == '/' ? HtmlTokenType.ClosingTagStart : HtmlTokenType.OpeningTagStart, ReadWhile(IsNameChar));
                    foreach (HtmlToken token in TagContent())
                    {
                        yield return token;
                    }
                }
            }
            yield return new HtmlToken(HtmlTokenType.EOF, null);
        }

        /// <summary>
        /// Reads the attributes of a tag up to and including its end.
        /// </summary>
        private IEnumerable<HtmlToken> TagContent()
        {
            HtmlTokenType previous = HtmlTokenType.Name;
            while (true)
            {
                ReadWhile(char.IsWhiteSpace);
                char c = position < html.Length ? html[position] : '<';
                if (c == '<')
                {
                    yield return new HtmlToken(HtmlTokenType.TagEnd, null);
                    yield break;
                }
                if (c == '>' || c == '/' && string.CompareOrdinal(html, position, "/>", 0, 2) == 0)
                {
                    ReadTo(position, c == '>' ? 1 : 2);
                    yield return new HtmlToken(c == '>' ? HtmlTokenType.TagEnd : HtmlTokenType.EmptyTagEnd, null);
                    yield break;
                }
                if (c == '=')
                {
                    previous = HtmlTokenType.EqualSign;
                    yield return new HtmlToken(previous, ReadTo(position + 1, 0));
                    continue;
                }
                string text;
                if (c == '"' || c == '\'')
                {
                    position++;
                    int end = html.IndexOf(c, position);
                    text = ReadTo(end < 0 ? html.Length : end, 1);
                }
                else
                {
                    // An unquoted value runs to white space or '>'; a name stops also at '=', '/' and quotes.
                    bool value = previous == HtmlTokenType.EqualSign;
                    text = ReadWhile(ch => !char.IsWhiteSpace(ch) && ch != '>' && ch != '<' && (value || ch != '=' && ch != '/' && ch != '"' && ch != '\''));
                    if (text.Length == 0)
                    {
                        position++;
                        continue;
                    }
                }
                previous = previous == HtmlTokenType.EqualSign || c == '"' || c == '\'' ? HtmlTokenType.Atom : HtmlTokenType.Name;
                yield return new HtmlToken(previous, WebUtility.HtmlDecode(text));
            }
        }

        /// <summary>
        /// Whether a tag, comment or declaration starts at the index.
        /// </summary>
        private bool IsMarkupStart(int index)
        {
            char next = index + 1 < html.Length ? html[index + 1] : ' ';
            return html[index] == '<' && (char.IsLetter(next) || next == '!' || next == '?'
                || next == '/' && index + 2 < html.Length && char.IsLetter(html[index + 2]));
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == ':';
        }

        /// <summary>
        /// Returns the text from the current position up to end, and moves past end by skip characters.
        /// </summary>
        private string ReadTo(int end, int skip)
        {
            string text = html.Substring(position, end - position);
            position = Math.Min(end + skip, html.Length);
            return text;
        }

        private string ReadWhile(Func<char, bool> predicate)
        {
            int end = position;
            while (end < html.Length && predicate(html[end]))
            {
                end++;
            }
            return ReadTo(end, 0);
        }
    }
}
