using System.Windows;
using System.Windows.Media;

namespace Calranex.Uc.Clients.CcClient.Client.Util.Emoticons
{
    /// <summary>
    /// An emoticon found in the text of a message.
    /// </summary>
    public class EmoticonMatch
    {
        public EmoticonMatch(Emoticon emoticon, string textVersion, int index)
        {
            this.Emoticon = emoticon;
            this.TextVersion = textVersion;
            this.Index = index;
        }

        public Emoticon Emoticon { get; private set; }

        /// <summary>
        /// Gets the text as written in the message, e.g. ":-)"; it is put back when the message is copied.
        /// </summary>
        public string TextVersion { get; private set; }

        public int Index { get; private set; }

        public int Length
        {
            get { return this.TextVersion.Length; }
        }

        /// <summary>
        /// Gets the image shown in place of the text, from the application's resources; null if
        /// the resources hold no image for it.
        /// </summary>
        public ImageSource Image
        {
            get { return Application.Current.TryFindResource(this.Emoticon.ImageKey) as ImageSource; }
        }
    }
}
