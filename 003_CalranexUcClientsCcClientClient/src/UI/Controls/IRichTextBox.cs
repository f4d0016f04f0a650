/*
 * Defines one contract for inserting text into a rich text box.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public interface IRichTextBox
    {
        /// <summary>
        /// Inserts the given text at the caret.
        /// </summary>
        void AddTextAtCaret(string text);
    }  
}
