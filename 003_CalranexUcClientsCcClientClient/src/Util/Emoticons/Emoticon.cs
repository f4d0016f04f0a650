using System.Collections.ObjectModel;

namespace Calranex.Uc.Clients.CcClient.Client.Util.Emoticons
{
    /// <summary>
    /// An emoticon: the texts that stand for it in a message and the resource key of its image.
    /// </summary>
    public class Emoticon
    {
        public Emoticon(string imageKey, params string[] keys)
        {
            this.ImageKey = imageKey;
            this.Keys = new ReadOnlyCollection<string>(keys);
        }

        /// <summary>
        /// Gets the texts that stand for the emoticon, e.g. ":)" and ":-)".
        /// </summary>
        public ReadOnlyCollection<string> Keys { get; private set; }

        /// <summary>
        /// Gets the text inserted when the user picks the emoticon (the first key).
        /// </summary>
        public string DefaultKey
        {
            get { return this.Keys[0]; }
        }

        /// <summary>
        /// Gets the resource key of the emoticon's image.
        /// </summary>
        public string ImageKey { get; private set; }
    }
}
