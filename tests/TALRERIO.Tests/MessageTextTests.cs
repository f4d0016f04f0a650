/*
 * Calls the message-text helpers directly. HyperlinkMatcher and EmoticonHelper scan a string and
 * return matches that carry the found text, its index and its length. The private IsValidUserInput
 * check of PrivacyHelper is reached through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.CcClient.Client.Util.Emoticons;
using NUnit.Framework;

namespace TALRERIO.Tests
{
    /// <summary>
    /// The rules the IM window (links and emoticons in a received message) and the privacy
    /// exceptions (what may be put on the allow/block lists) rest on.
    /// </summary>
    [TestFixture]
    public class MessageTextTests
    {
        [Test]
        public void LinksInAMessageAreFoundWithTheirDestinations()
        {
            // The trailing comma, period and exclamation mark are expected to stay outside each
            // link's text.
            const string message = "See www.example.com/a?b=1, http://host/x. or mail me@example.org!";

            IList<HyperlinkMatch> links = HyperlinkMatcher.GetMatches(message);

            Assert.AreEqual(new[] { "www.example.com/a?b=1", "http://host/x", "me@example.org" }, links.Select(l => l.Value).ToArray());
            Assert.AreEqual(new[] { "http://www.example.com/a?b=1", "http://host/x", "mailto:me@example.org" }, links.Select(l => l.Destination).ToArray());
            foreach (HyperlinkMatch link in links)
            {
                // Index and Length must point back at exactly the matched text in the original
                // message.
                Assert.AreEqual(link.Value, message.Substring(link.Index, link.Length));
            }

            // Dotted numbers and a spelled-out "at" must not be taken for links, and an empty
            // string gives an empty list.
            Assert.IsEmpty(HyperlinkMatcher.GetMatches("no link: 10.30 a.m., user at host"));
            Assert.IsEmpty(HyperlinkMatcher.GetMatches(string.Empty));
        }

        [Test]
        public void EmoticonsInAMessageAreFoundInOrder()
        {
            const string message = "hi :-) ok:)";

            IList<EmoticonMatch> emoticons = EmoticonHelper.GetEmoticons(message);

            Assert.AreEqual(new[] { ":-)", ":)" }, emoticons.Select(e => e.TextVersion).ToArray());
            // The second smiley follows "ok" with no space, at index 9. Both spellings map to one
            // shared emoticon object whose DefaultKey is :).
            Assert.AreEqual(new[] { 3, 9 }, emoticons.Select(e => e.Index).ToArray());
            Assert.AreEqual(new[] { 3, 2 }, emoticons.Select(e => e.Length).ToArray());
            Assert.AreSame(emoticons[0].Emoticon, emoticons[1].Emoticon);
            Assert.AreEqual(":)", emoticons[0].Emoticon.DefaultKey);
            // Digits around a colon and a lone trailing colon are not emoticons.
            Assert.IsEmpty(EmoticonHelper.GetEmoticons("10:30 - no smile :"));
        }

        [TestCase("example.com", true)]
        [TestCase("mail.example.co.uk", true)]
        [TestCase("user@example.com", true)]
        [TestCase("localhost", false)]
        [TestCase("-bad.example.com", false)]
        [TestCase("example .com", false)]
        [TestCase("http://example.com", false)]
        [TestCase("", false)]
        public void PrivacyListAcceptsOnlyAJidOrADomain(string address, bool accepted)
        {
            // The check PrivacyHelper.AddToPrivacyList makes before anything is added.
            MethodInfo isValidUserInput = typeof(PrivacyHelper).GetMethod("IsValidUserInput", BindingFlags.NonPublic | BindingFlags.Static);
            // The static method is invoked with a null target. If it is renamed or made public,
            // GetMethod returns null and Invoke throws instead of failing the assertion.
            Assert.AreEqual(accepted, isValidUserInput.Invoke(null, new object[] { address }));
        }
    }
}
