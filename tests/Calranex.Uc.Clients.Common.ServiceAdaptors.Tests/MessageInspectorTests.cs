/*
 * Runs the server and client message inspectors over small SOAP messages with DEBUG logging forced
 * on. These are the conditions under which they inspect and mask instant-message text. Each test
 * only checks that inspecting does not throw. The log4net repository settings are saved before
 * each test and restored after it.
 */
using System.ServiceModel.Channels;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Logging;
using log4net.Core;
using log4net.Repository.Hierarchy;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Tests
{
    [TestFixture]
    public class MessageInspectorTests
    {
        /// <summary>
        /// The repository belongs to the inspectors' assembly, so root level and Configured are
        /// saved here and put back in TearDown, leaving other tests' logging unchanged.
        /// </summary>
        private Hierarchy hierarchy;
        private Level rootLevel;
        private bool configured;

        [SetUp]
        public void DebugLoggingOn()
        {
            // The inspectors mask instant-message text only while DEBUG logging is on.
            hierarchy = (Hierarchy)log4net.LogManager.GetRepository(typeof(ServerMessageInspector).Assembly);
            rootLevel = hierarchy.Root.Level;
            configured = hierarchy.Configured;
            hierarchy.Root.Level = Level.Debug;
            // log4net treats an unconfigured repository as disabled, so both the level and the
            // Configured flag must be set for DEBUG to take effect.
            hierarchy.Configured = true;
        }

        [TearDown]
        public void DebugLoggingOff()
        {
            hierarchy.Root.Level = rootLevel;
            hierarchy.Configured = configured;
        }

        [Test]
        public void RequestNamingTheMessagesOnlyOnceIsLoggedAndPassedOn()
        {
            ServerMessageInspector inspector = new ServerMessageInspector();
            Message request = Message.CreateMessage(MessageVersion.Soap11, "test", "instantmessages");
            // Null channel and context are passed, so the inspector must cope without them.
            Assert.DoesNotThrow(() => inspector.AfterReceiveRequest(ref request, null, null));

            request = Message.CreateMessage(MessageVersion.Soap11, "test", "instantMessageTranscripts");
            Assert.DoesNotThrow(() => inspector.AfterReceiveRequest(ref request, null, null));
        }

        [Test]
        public void ShortInstantMessageIsLoggedAndSent()
        {
            ClientMessageInspector inspector = new ClientMessageInspector();
            // The short body "hi" sits between two instantMessageContent markers.
            Message request = Message.CreateMessage(MessageVersion.Soap11, "test", "instantMessageContent hi instantMessageContent");
            Assert.DoesNotThrow(() => inspector.BeforeSendRequest(ref request, null));
        }
    }
}
