namespace Calranex.Uc.Clients.CcClient.Client.Thirdparty
{
    /// <summary>
    /// Kinds of tokens read from html text
    /// </summary>
    internal enum HtmlTokenType
    {
        /// <summary>
        /// The opening tag start, as in '&lt;' followed by a name.
        /// </summary>
        OpeningTagStart,
        ClosingTagStart,
        /// <summary>
        /// End of a tag, as in '&gt;'.
        /// </summary>
        TagEnd,
        /// <summary>
        /// End of a self-closing tag, as in '/&gt;'.
        /// </summary>
        EmptyTagEnd,
        EqualSign,
        Name,
        /// <summary>
        /// An attribute value.
        /// </summary>
        Atom,
        Text,
        Comment,
        /// <summary>
        /// Marks the end of the input; the reader returns this when no text is left.
        /// </summary>
        EOF
    }
}
