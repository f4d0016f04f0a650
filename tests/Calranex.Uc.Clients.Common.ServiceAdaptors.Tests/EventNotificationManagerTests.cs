/*
 * Checks that a notification whose payload fails to dispatch does not stop the next one. Two
 * SYSTEM_ERROR notifications are queued and released through the semaphore. The exit event is set
 * so that RaiseNotification returns once both are handled. The handler on the shared SystemAdaptor
 * singleton must then have been called exactly once.
 */
using System;
using System.Collections.Generic;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Tests
{
    [TestFixture]
    public class EventNotificationManagerTests
    {
        [Test]
        public void NotificationAfterOneThatFailsIsStillDelivered()
        {
            Queue<Notification> queue = new Queue<Notification>();
            SyncEvents syncEvents = new SyncEvents();
            // The manager reads from this queue and waits on these sync events, so the test drives
            // it by filling the queue and signalling before the call.
            EventNotificationManager manager = new EventNotificationManager(queue, syncEvents);

            int delivered = 0;
            EventHandler<ErrorEventArgs> onError = (sender, e) => delivered++;
            // SystemAdaptor.Instance is process-wide, so the handler is detached in finally;
            // otherwise later tests would keep incrementing this closure's counter.
            SystemAdaptor.Instance.OnError += onError;
            try
            {
                // The first payload does not match the delegate's parameter type.
                queue.Enqueue(new Notification(0, "SYSTEM_ERROR", EventArgs.Empty));
                queue.Enqueue(new Notification(1, "SYSTEM_ERROR", new ErrorEventArgs()));
                // A count of 2 matches the two enqueued items, so the loop can take both without
                // blocking.
                syncEvents.NewItemSemaphore.Release(2);
                // One pass over both, then the exit event ends the loop.
                syncEvents.ExitThreadEvent.Set();

                Assert.DoesNotThrow(() => manager.RaiseNotification());
                // One delivery means the EventArgs.Empty payload never reached the handler, yet
                // the ErrorEventArgs one after it did.
                Assert.AreEqual(1, delivered);
            }
            finally
            {
                SystemAdaptor.Instance.OnError -= onError;
            }
        }
    }
}
