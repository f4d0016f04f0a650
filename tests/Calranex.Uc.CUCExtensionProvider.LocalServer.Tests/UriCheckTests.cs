/*
 * Checks the static isValidUri on four inputs: a user-at-host address passes with or without a
 * sip: prefix, while an empty string or plain words fail.
 */
using NUnit.Framework;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Tests
{
    [TestFixture]
    public class UriCheckTests
    {
        [Test]
        public void OnlyAWholeUriPassesTheCheck()
        {
            Assert.IsTrue(CUCExtensionProviderClientFunctionsImpl.isValidUri("sip:user@example.com"));
            Assert.IsTrue(CUCExtensionProviderClientFunctionsImpl.isValidUri("user@example.com"));
            Assert.IsFalse(CUCExtensionProviderClientFunctionsImpl.isValidUri(""));
            Assert.IsFalse(CUCExtensionProviderClientFunctionsImpl.isValidUri("not a uri"));
        }
    }
}
