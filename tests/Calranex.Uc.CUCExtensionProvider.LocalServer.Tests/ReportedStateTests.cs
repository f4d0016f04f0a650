/*
 * Builds a provider and its client functions without running their constructors, sets by
 * reflection only the private fields each test reaches, and checks what a COM caller would
 * observe. The checks are that a listener throwing during notification does not stop the next one,
 * that the signed-in flag is nonzero, and that a fresh presence object is in the unknown state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ICUCExtensionProviderLib;
using log4net;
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
        /// <summary>
        /// Answers true without touching any service, so the provider's SignedIn answer rests on
        /// this alone.
        /// </summary>
        private class SignedInClientFunctions : CUCExtensionProviderClientFunctionsImpl
        {
            public override bool IsSignedIn()
            {
                return true;
            }
        }

        /// <summary>
        /// Does nothing when changes are announced, so notifying listeners needs no running client.
        /// </summary>
        private class QuietClientFunctions : CUCExtensionProviderClientFunctionsImpl
        {
            public override void NotifyIMAndPresenceChanges()
            {
            }
        }

        private class ResolvedListener : _IIMAndPresenceEvents
        {
            /// <summary>
            /// When set, every resolution callback throws instead of counting.
            /// </summary>
            public bool Fails;
            public int Resolved;
            public void OnContactAddedToGroup(int hr, object pGroup, object pContact) { }
            public void OnContactRemovedFromGroup(int hr, object pGroup, object pContact) { }
            public void OnContactPresenceChanged(object pContact, object pPresenceState) { }
            public void OnGroupAdded(int hr, object pGroup) { }
            public void OnGroupRemoved(int hr, object pGroup) { }
            public void OnMyPresenceStateChanged(int hr, object pPresenceState) { }
            public void OnMyPhoneChange(int phoneType, string phoneNumber) { }
            public void OnContactResolved(object contact)
            {
                if (Fails)
                {
                    // Imitates a remote COM sink that has gone away, the failure the provider must
                    // survive.
                    throw new COMException("The sink has disconnected.");
                }
                Resolved++;
            }
        }

        [Test]
        public void ListenerAfterAFailingOneIsStillNotified()
        {
            // An uninitialized object has every field at its default, so each field the test path
            // reads is filled in below.
            CUCExtensionProviderClientFunctionsImpl functions = (CUCExtensionProviderClientFunctionsImpl)FormatterServices.GetUninitializedObject(typeof(QuietClientFunctions));
            CUCExtensionProvider provider = (CUCExtensionProvider)FormatterServices.GetUninitializedObject(typeof(CUCExtensionProvider));
            GC.SuppressFinalize(functions);
            GC.SuppressFinalize(provider);
            // The logger would otherwise be null on the uninitialized object.
            typeof(CUCExtensionProviderClientFunctionsImpl).GetField("logger", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(functions, LogManager.GetLogger(typeof(ReportedStateTests)));
            typeof(CUCExtensionProvider).GetField("clientFunctions", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(provider, functions);
            // Starts empty so that exactly the two listeners added below are registered.
            typeof(CUCExtensionProvider).GetField("imAndPresenceEventListeners", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(provider, new List<_IIMAndPresenceEvents>());
            ResolvedListener second = new ResolvedListener();
            // The throwing listener is registered first, ahead of the one that is checked.
            provider.AddIMAndPresenceEventListener(new ResolvedListener { Fails = true });
            provider.AddIMAndPresenceEventListener(second);

            functions.InvokeContactResolved(null);

            // Exactly one count means the second listener was reached once, even though the first
            // threw.
            Assert.AreEqual(1, second.Resolved);
        }

        [Test]
        public void SignedInUserIsReportedAsNonzero()
        {
            // Only the clientFunctions field is set here, since reading SignedIn is expected to go
            // through it alone.
            object functions = FormatterServices.GetUninitializedObject(typeof(SignedInClientFunctions));
            object provider = FormatterServices.GetUninitializedObject(typeof(CUCExtensionProvider));
            // Their finalizers reach the ServicesClient and the client functions' logger.
            GC.SuppressFinalize(functions);
            GC.SuppressFinalize(provider);
            typeof(CUCExtensionProvider).GetField("clientFunctions", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(provider, functions);

            // Only nonzero is required, not any particular value.
            Assert.AreNotEqual(0, ((IProviderManagement)provider).SignedIn);
        }

        [Test]
        public void PresenceOfUnknownContactIsTheUnknownState()
        {
            // The presence handed out for a contact that cannot be found.
            IPresenceState presence = new Data.PresenceStateImpl();

            // Both the enum view and its integer form must report unknown.
            Assert.AreEqual(PRESENCE_STATE.PRESENCE_STATE_UNKNOWN, presence.Presence);
            Assert.AreEqual((int)PRESENCE_STATE.PRESENCE_STATE_UNKNOWN, presence.PresenceState);
        }
    }
}
