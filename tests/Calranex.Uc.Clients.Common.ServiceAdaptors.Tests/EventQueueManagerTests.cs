/*
 * Checks that EventQueueManager publishes notifications to the queue strictly by sequence number.
 * Items that arrive ahead of a gap are held back until the missing number turns up, then released
 * in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Tests
{
    [TestFixture]
    public class EventQueueManagerTests
    {
        [Test]
        public void DeliversInSequenceOrderAndHoldsOutOfOrderUntilGapFilled()
        {
            Queue<Notification> queue = new Queue<Notification>();
            // Start and AddItem are called on the type, so the bound queue is shared state that
            // any other test calling Start would replace.
            EventQueueManager.Start(queue, new SyncEvents());

            // Sequence 0 is next in line here and goes straight into the queue.
            EventQueueManager.AddItem(0, "A", EventArgs.Empty);
            EventQueueManager.AddItem(2, "C", EventArgs.Empty);
            EventQueueManager.AddItem(3, "D", EventArgs.Empty);

            // 2 and 3 wait on the shelf while 1 is missing.
            Assert.AreEqual(new[] { 0 }, queue.Select(n => n.SequenceNumber).ToArray());

            // Filling gap 1 releases the held 2 and 3 in the same call, giving 0, 1, 2, 3.
            EventQueueManager.AddItem(1, "B", EventArgs.Empty);

            Assert.AreEqual(new[] { 0, 1, 2, 3 }, queue.Select(n => n.SequenceNumber).ToArray());
            // The event type stays paired with its sequence number through the holding step.
            Assert.AreEqual(new[] { "A", "B", "C", "D" }, queue.Select(n => n.EventType).ToArray());
        }
    }
}
