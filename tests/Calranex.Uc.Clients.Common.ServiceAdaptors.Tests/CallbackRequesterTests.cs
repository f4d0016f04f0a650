using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Tests
{
    /// <summary>
    /// Sends callbacks to the client's own WebConf callback listener, hosted on the port that
    /// this machine's registry gives, and looks at what reaches the event queue.
    /// </summary>
    [TestFixture]
    public class CallbackRequesterTests
    {
        private const string ClientId = "desk-17-9f8e7d";

        private string listenerAddress;
        private Queue<Notification> queue;

        [OneTimeSetUp]
        public void StartListener()
        {
            CoreStandInTests.SetMachineSettings();
            ContextManager.Instance.ClientId = ClientId;
            WebConfCallbackService.Instance.StartCallbackService();
            listenerAddress = ConfigurationHelper.Instance.GetCallbackServiceAddressByType(typeof(WebConfCallbackService));
        }

        [OneTimeTearDown]
        public void StopListener()
        {
            WebConfCallbackService.Instance.StopCallbackService();
            ContextManager.Instance.ClientId = null;
        }

        [SetUp]
        public void FreshQueue()
        {
            queue = new Queue<Notification>();
            EventQueueManager.Start(queue, new SyncEvents());
        }

        [Test]
        public void LoopbackCallbackWithOwnClientIdIsQueued()
        {
            Send(listenerAddress, ClientId, WebConfCapability.CREATE_CONFERENCE);

            Notification queued = WaitForFirst();
            Assert.AreEqual("WEBCONF_CAPABILITIES_UPDATED", queued.EventType);
            Assert.AreEqual(new[] { WebConfCapability.CREATE_CONFERENCE },
                ((WebConfCapabilitiesUpdatedEventArgs)queued.Payload).Capabilities);
        }

        [Test]
        public void CallbackWithAnotherClientIdIsRefused()
        {
            Send(listenerAddress, "desk-18-000000", WebConfCapability.MEETING_LIST);

            AssertOnlyTheFollowingValidCallbackIsQueued();
        }

        [Test]
        public void CallbackFromNonLoopbackCallerIsRefused()
        {
            // 127.0.0.2 reaches the listener through the loopback device, but it is another
            // address than the one the requester check allows.
            UriBuilder viaExternal = new UriBuilder(listenerAddress);
            viaExternal.Host = "127.0.0.2";

            Send(viaExternal.Uri.ToString(), ClientId, WebConfCapability.MEETING_LIST);

            AssertOnlyTheFollowingValidCallbackIsQueued();
        }

        private void AssertOnlyTheFollowingValidCallbackIsQueued()
        {
            // The refused call is one-way: give it time to be handled, then send a valid one with
            // the same sequence number. Only the valid one may come out of the queue.
            Thread.Sleep(1000);
            Send(listenerAddress, ClientId, WebConfCapability.CREATE_CONFERENCE);

            Notification queued = WaitForFirst();
            Thread.Sleep(300);
            Assert.AreEqual(1, queue.Count);
            Assert.AreEqual(new[] { WebConfCapability.CREATE_CONFERENCE },
                ((WebConfCapabilitiesUpdatedEventArgs)queued.Payload).Capabilities);
        }

        private static void Send(string address, string clientId, WebConfCapability capability)
        {
            WebConfCallbackListenerClient client = new WebConfCallbackListenerClient(new BasicHttpBinding(), new EndpointAddress(address));
            client.onCapabilitiesUpdated(0, clientId, new[] { capability });
            client.Close();
        }

        private Notification WaitForFirst()
        {
            for (int i = 0; i < 100 && queue.Count == 0; i++)
            {
                Thread.Sleep(50);
            }
            Assert.IsNotEmpty(queue, "No callback reached the event queue.");
            return queue.Peek();
        }
    }
}
