using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Calranex.Uc.Clients.CcClient.Client.Util.Emoticons
{
    /// <summary>
    /// Finds the emoticons written as text in a message.
    /// </summary>
    public static class EmoticonHelper
    {
        private const string IMAGE_KEY_PREFIX = "Calranex.Uc.Clients.CcClient.Images.Emoticons.";

        private static readonly Emoticon[] emoticons =
        {
            new Emoticon(IMAGE_KEY_PREFIX + "Smile", ":)", ":-)"),
            new Emoticon(IMAGE_KEY_PREFIX + "Sad", ":(", ":-("),
            new Emoticon(IMAGE_KEY_PREFIX + "Wink", ";)", ";-)"),
            new Emoticon(IMAGE_KEY_PREFIX + "Grin", ":D", ":-D"),
            new Emoticon(IMAGE_KEY_PREFIX + "Tongue", ":P", ":-P", ":p", ":-p"),
            new Emoticon(IMAGE_KEY_PREFIX + "Surprised", ":O", ":-O", ":o", ":-o"),
            new Emoticon(IMAGE_KEY_PREFIX + "Crying", ":'(", ":'-(")
        };

        /// <summary>
        /// Gets every emoticon, in the order the emoticon picker shows them.
        /// </summary>
        public static IList<Emoticon> Emoticons
        {
            get { return new ReadOnlyCollection<Emoticon>(emoticons); }
        }

        /// <summary>
        /// Gets the emoticons in the text, in the order they appear; matches do not overlap.
        /// </summary>
        /// <param name="text">text of a message</param>
        /// <returns>a read-only list of the matches; empty if there are none</returns>
        public static IList<EmoticonMatch> GetEmoticons(string text)
        {
            List<EmoticonMatch> matches = new List<EmoticonMatch>();
            int index = 0;
            while (!string.IsNullOrEmpty(text) && index < text.Length)
            {
                EmoticonMatch match = GetMatchAt(text, index);
                if (match != null)
                {
                    matches.Add(match);
                    index += match.Length;
                }
                else
                {
                    index++;
                }
            }

            return new ReadOnlyCollection<EmoticonMatch>(matches);
        }

        private static EmoticonMatch GetMatchAt(string text, int index)
        {
            foreach (Emoticon emoticon in emoticons)
            {
                foreach (string key in emoticon.Keys)
                {
                    if (string.CompareOrdinal(text, index, key, 0, key.Length) == 0)
                    {
                        return new EmoticonMatch(emoticon, key, index);
                    }
                }
            }

            return null;
        }
    }
}
