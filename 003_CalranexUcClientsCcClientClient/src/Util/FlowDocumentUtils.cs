using System.Windows.Documents;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Helpers for FlowDocuments.
    /// </summary>
    public static class FlowDocumentUtils
    {
        /// <summary>
        /// Gets the position in the document that lies before the character at the given offset,
        /// counting only text characters (formatting, paragraphs and images count nothing).
        /// </summary>
        /// <param name="document">the document</param>
        /// <param name="characterOffset">zero-based offset of a character in the document's text</param>
        /// <returns>the position, or null if the document has fewer characters</returns>
        public static TextPointer GetCharacterOffset(FlowDocument document, int characterOffset)
        {
            int remaining = characterOffset;
            TextPointer position = document.ContentStart;
            while (position != null)
            {
                if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    int runLength = position.GetTextRunLength(LogicalDirection.Forward);
                    if (remaining < runLength)
                    {
                        return position.GetPositionAtOffset(remaining);
                    }

                    remaining -= runLength;
                }

                position = position.GetNextContextPosition(LogicalDirection.Forward);
            }

            return null;
        }
    }
}
