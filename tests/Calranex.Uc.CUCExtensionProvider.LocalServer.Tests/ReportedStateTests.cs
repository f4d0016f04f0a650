using System;
using System.Reflection;
using System.Runtime.Serialization;
using ICUCExtensionProviderLib;
using NUnit.Framework;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Tests
{
    /// <summary>
    /// What the provider reports to a COM caller. The provider and its client functions are made
    /// without their constructors, which reach the WPF ServicesClient that Mono lacks.
    /// </summary>
    [TestFixture]
    public class ReportedStateTests
    {
        private class SignedInClientFunctions : CUCExtensionProviderClientFunctionsImpl
        {
            public override bool IsSignedIn()
            {
                return true;
            }
        }

        [Test]
        public void SignedInUserIsReportedAsNonzero()
        {
            object functions = FormatterServices.GetUninitializedObject(typeof(SignedInClientFunctions));
            object provider = FormatterServices.GetUninitializedObject(typeof(CUCExtensionProvider));
            // Their finalizers reach the ServicesClient and the client functions' logger.
            GC.SuppressFinalize(functions);
            GC.SuppressFinalize(provider);
            typeof(CUCExtensionProvider).GetField("clientFunctions", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(provider, functions);

            Assert.AreNotEqual(0, ((IProviderManagement)provider).SignedIn);
        }

        [Test]
        public void PresenceOfUnknownContactIsTheUnknownState()
        {
            // The presence handed out for a contact that cannot be found.
            IPresenceState presence = new Data.PresenceStateImpl();

            Assert.AreEqual(PRESENCE_STATE.PRESENCE_STATE_UNKNOWN, presence.Presence);
            Assert.AreEqual((int)PRESENCE_STATE.PRESENCE_STATE_UNKNOWN, presence.PresenceState);
        }
    }
}
