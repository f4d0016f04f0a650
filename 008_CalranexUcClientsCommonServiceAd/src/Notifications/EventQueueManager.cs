using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Timers;

using log4net;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications
{
    /// <summary>
    /// Manages Event Queue foe a NotificationListner.
    /// </summary>
    internal class EventQueueManager
    {
        #region Constants

        /// Logger
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The expectedId, starts at -1
        /// </summary>
        private static int lastId = -1;

        /// <summary>
        /// A generic locking object for use with a <see cref="Monitor.Enter(object)"/> and <see cref="Monitor.Exit(object)"/>.
        /// </summary>
        private static object syncLock = new object();

        /// <summary>
        /// Time out value for the timeout timer.
        /// </summary>
        private static int timeoutValue = 10000;

        #endregion

        #region Data Members

        /// <summary>
        /// Event Queue for storing events
        /// </summary>
        private static Queue<Notification> eventQueue;

        /// <summary>
        /// Event Queue Synchronization event handles.
        /// </summary>
        private static SyncEvents syncEvents;

        /// <summary>
        /// Storage for out of sequence notificaitons
        /// </summary>
        private static Dictionary<int, object> outOfSequenceShelf;

        /// <summary>
        /// Handle for the Timeout Timer
        /// </summary>
        private static System.Timers.Timer timeoutTimer;

        /// <summary>
        /// Definition of the Notification Timeout Event.
        /// </summary>
        public static event EventHandler<NotificationTimeoutEventArgs> NotificationTimeOut;

        #endregion

        #region EventQueueManager :: Constructor

        /// <summary>
        /// Static state is replaced on each call, so only one queue and shelf are live per process;
        /// a later call discards any shelved notifications and restarts numbering so the next
        /// expected sequence number is 0.
        /// </summary>
        public static void Start(Queue<Notification> eventsQueue, SyncEvents synchronizationEvents)
        {
            eventQueue = eventsQueue;
            syncEvents = synchronizationEvents;
            outOfSequenceShelf = new Dictionary<int, object>();
            // The timer is created stopped; it starts on the first in-order notification and then
            // fires every 10000 ms because AutoReset is true.
            timeoutTimer = new System.Timers.Timer(timeoutValue);
            timeoutTimer.Elapsed += OnTimeOut;
            timeoutTimer.AutoReset = true;
            lastId = -1;
        }

        /// <summary>
        /// Event handler method for the Timeout Timer.
        /// </summary>
        /// <param name="sender">Sender for the event.</param>
        /// <param name="args">Args for the event.</param>
        private static void OnTimeOut(object sender, ElapsedEventArgs args)
        {
            // The count is checked without the lock to skip locking on the common empty case, then
            // checked again under the lock because the shelf may have been drained meanwhile.
            if (outOfSequenceShelf.Count > 0)
            {
                lock (((System.Collections.ICollection)outOfSequenceShelf).SyncRoot)
                {
                    if (outOfSequenceShelf.Count > 0)
                    {
                        if (NotificationTimeOut != null)
                        {
                            // The timeout reports the last in-order id, so a handler knows the gap
                            // starts at LastId + 1.
                            NotificationTimeOut(typeof(EventQueueManager), new NotificationTimeoutEventArgs(lastId));
                        }
                        else
                        {
                            log.Fatal("Timeout Occured in EventQueue, and objects are on the shelf, but no Handler set up for EventQueueManager.NotificationTimeOut. LastId = " + lastId.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region EventQueueManager :: AddToQueue

        private static void AddToQueue(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            AddToQueue((Notification)e.Argument);
        }

        private static void AddToQueue(Notification notification)
        {
            // Once the exit event is set, new notifications are dropped rather than queued, since
            // no worker will consume them.
            if (syncEvents.ExitThreadEvent.WaitOne(0, false))
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("ExitThreadEvent is signaled. Return AddToQueue immediately.");
                }
                return;
            }

            // syncLock serialises the whole compare-and-advance of lastId, so two arrivals cannot
            // both match lastId + 1.
            lock (syncLock)
            {
                int currentId = notification.SequenceNumber;

                // If this id is the expected, add it to the queue, and check for notifications
                // on the shelf
                if (currentId == (lastId + 1))
                {
                    if (log.IsDebugEnabled)
                    {
                        log.DebugFormat("Sequence order correct (CurrentId = {0}, lastId = {1}). Adding Notification to Event Queue", currentId, lastId);
                    }
                    lastId = currentId;

                    lock (((System.Collections.ICollection)eventQueue).SyncRoot)
                    {
                        eventQueue.Enqueue(notification);

                        // Setting Interval on a running timer restarts its countdown, so the
                        // timeout measures time since the last in-order arrival, not since the
                        // first.
                        if (!timeoutTimer.Enabled)
                        {
                            timeoutTimer.Start();
                        }
                        else
                        {
                            timeoutTimer.Interval = timeoutValue;
                        }

                        // One semaphore release per enqueued item keeps the semaphore count equal
                        // to the queue length for the consumer.
                        syncEvents.NewItemSemaphore.Release();
                    }

                    // Need to check for out of sequence events on the shelf
                    lock (((System.Collections.ICollection)outOfSequenceShelf).SyncRoot)
                    {
                        // The pre-increment walks consecutive ids; with lastId 4 and shelf
                        // {6,7,9}, receiving 5 drains 6 and 7, stops at 8, and leaves lastId 7.
                        while (outOfSequenceShelf.ContainsKey(++currentId))
                        {
                            Notification remaining = outOfSequenceShelf[currentId] as Notification;

                            if (remaining == null)
                            {
                                log.WarnFormat("Shelf contains out of order notifications but no notification found for currentId [{0}]", currentId);
                                // Continue anyway, we must keep popping items from the shelf
                            }
                            lock (((System.Collections.ICollection)eventQueue).SyncRoot)
                            {
                                eventQueue.Enqueue(remaining);
                                syncEvents.NewItemSemaphore.Release();
                                outOfSequenceShelf.Remove(remaining.SequenceNumber);
                                if (log.IsDebugEnabled)
                                {
                                    log.DebugFormat("Notification moved from shelf to event queue. [Sequence Number = {0}, Type = {1}, and Queue Size = {2}]", remaining.SequenceNumber, remaining.EventType, eventQueue.Count);
                                }
                            }

                            // Increment the sequence number
                            lastId = currentId;
                        }
                    }
                }
                // Otherwise this notification is out of order. Shelf it until we receive
                // a notification with the correct sequence number.
                else
                {
                    lock (((System.Collections.ICollection)outOfSequenceShelf).SyncRoot)
                    {
                        // Dictionary.Add throws on a duplicate key, so a repeated out-of-order
                        // sequence number raises ArgumentException to the caller.
                        outOfSequenceShelf.Add(notification.SequenceNumber, notification);
                    }
                    if (log.IsInfoEnabled)
                    {
                        log.InfoFormat("Sequence order incorrect. Notification Shelved. [Sequence Number = {0}", notification.SequenceNumber);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates an event out of the payload and sequence number and adds it to the event queue.
        /// </summary>
        /// <param name="sequenceNumber"></param>
        /// <param name="payload"></param>
        public static void AddItem(int sequenceNumber, string eventName, EventArgs payload)
        {
            Notification item = new Notification(sequenceNumber, eventName, payload);

            if (log.IsDebugEnabled)
            {
                log.DebugFormat("Adding Notification to Event Queue. Sequence Number [{0}]", sequenceNumber);
            }

            AddToQueue(item);
        }

        /// <summary>
        /// This discards all items that are still pending notification.
        /// </summary>
        public static void ClearItems()
        {
            // Taking syncLock first, then the queue lock, then the shelf lock follows the same
            // order as AddToQueue, avoiding lock-order deadlock between them.
            lock (syncLock)
            {
                lock (((System.Collections.ICollection)eventQueue).SyncRoot)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Clearing pending Event Notifications from Queue");
                        foreach (Notification n in eventQueue)
                        {
                            log.DebugFormat("Clearing Notification from Queue. [SequenceNumber = {0}][EventType = {1}]", n.SequenceNumber, n.EventType);
                        }
                    }
                    eventQueue.Clear();
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Event Queue cleared.");
                    }
                }
                
                lock (((System.Collections.ICollection)outOfSequenceShelf).SyncRoot)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Clearing pending Event Notifications from Shelf");
                        foreach (KeyValuePair<int, object> shelf in outOfSequenceShelf)
                        {
                            Notification n = shelf.Value as Notification;
                            log.DebugFormat("Clearing Notification from Out of Sequence Shelf. [SequenceNumber = {0}][EventType = {1}]", shelf.Key, n.EventType);
                        }
                    }
                    outOfSequenceShelf.Clear();
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Out of sequence shelf cleared.");
                    }
                }

                if (log.IsDebugEnabled)
                {
                    log.Info("Resetting Sequence Number tracker.");
                }
                // Since we have discarded all pending notifications, we need to reset the Next Sequence Number to 0
                lastId = -1;
            }
        }
    }
}
