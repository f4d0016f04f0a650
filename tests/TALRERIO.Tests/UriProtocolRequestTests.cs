/*
 * Builds URIProtocolRequest objects from im: link strings and checks the validity each reports.
 * The tests also check how addresses are split into valid and invalid lists, and the decoded
 * subject and body. The last test calls JidVerifier.check on single addresses.
 */
using Calranex.Uc.Clients.CcClient.Client.Controller;
using NUnit.Framework;

namespace TALRERIO.Tests
{
    /// <summary>
    /// im: links as the client receives them (-URI argument or the registered protocol handler),
    /// parsed and validated by URIProtocolRequest with JidVerifier.
    /// </summary>
    [TestFixture]
    public class UriProtocolRequestTests
    {
        [Test]
        public void ImLinkWithSeveralAddressesAndQueryIsValid()
        {
            // Quoted as on a command line, escaped as in a browser link.
            var request = new URIProtocolRequest("\"im:alice@example.com,%20bob@example.com?Subject=Weekly%20sync&body=Hello\"");

            Assert.IsTrue(request.IsValid);
            Assert.IsFalse(request.IsExpired);
            CollectionAssert.AreEqual(new[] { "alice@example.com", "bob@example.com" }, request.GetJidAddresses());
            Assert.AreEqual("Weekly sync", request.SubjectQueryPart);
            Assert.AreEqual("Hello", request.BodyQueryPart);
        }

        [Test]
        public void RepeatedQueryKeyKeepsTheLastValue()
        {
            var request = new URIProtocolRequest("im:alice@example.com?body=Hello&body=Bye");

            Assert.IsTrue(request.IsValid);
            Assert.AreEqual("Bye", request.BodyQueryPart);
        }

        [Test]
        public void InvalidAddressesAreKeptApartAndOnlyInvalidOnesMakeNoAddresses()
        {
            // One good address is enough for IsValid, and the rejected ones are kept in input
            // order.
            var mixed = new URIProtocolRequest("im:carol@example.com,not-a-jid,@example.com");
            Assert.IsTrue(mixed.IsValid);
            CollectionAssert.AreEqual(new[] { "carol@example.com" }, mixed.JidAddressList);
            CollectionAssert.AreEqual(new[] { "not-a-jid", "@example.com" }, mixed.InvalidURIAddresses);

            // Both addresses fail JidVerifier: x@ has one character before the @ and no domain. So
            // the request reports NoAddresses.
            var none = new URIProtocolRequest("im:not-a-jid,x@");
            Assert.AreEqual(URIRequestValidity.NoAddresses, none.RequestValidity);
            Assert.IsFalse(none.IsValid);
        }

        /// <summary>
        /// A tel link is rejected as unsupported, an http link as unknown, and a bare address with
        /// no scheme as an invalid format.
        /// </summary>
        [TestCase("tel:+15550100", URIRequestValidity.UnsupportedProtocol)]
        [TestCase("http://example.com/alice@example.com", URIRequestValidity.UnknownProtocol)]
        [TestCase("alice@example.com", URIRequestValidity.InvalidFormat)]
        public void OtherSchemesAndMalformedLinksAreRejected(string link, URIRequestValidity expected)
        {
            Assert.AreEqual(expected, new URIProtocolRequest(link).RequestValidity);
        }

        [TestCase("a@b", false)]
        [TestCase("ab@example.com", true)]
        [TestCase(" ab@example.com", false)]
        [TestCase("ab@exa mple.com", false)]
        [TestCase("", false)]
        public void JidVerifierNeedsTwoCharactersBeforeTheLastAtAndADomainWithoutSpaces(string jid, bool valid)
        {
            Assert.AreEqual(valid, Calranex.Uc.Clients.CcClient.Client.Util.JidVerifier.check(jid));
        }
    }
}
