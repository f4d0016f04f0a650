/*
 * Bundles the wait handles shared by EventQueueManager and the notification thread. The semaphore
 * is released once per notification enqueued, so its count tracks queued items. The exit event
 * tells both sides to stop.
 */
using System.Threading;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications
{
    /// <summary>
    /// Synchronization handles shared by the event queue and the notification thread.
    /// </summary>
    internal class SyncEvents
    {
        private Semaphore newItemQueueSemaphore;
        private EventWaitHandle newItemEvent;
        private EventWaitHandle exitThreadEvent;
        private WaitHandle[] eventArray;

        /// <summary>
        /// Constructor
        /// </summary>
        public SyncEvents()
        {
            // Starts at 0 so a waiter blocks until the first Release.
            newItemQueueSemaphore = new Semaphore(0, int.MaxValue);
            newItemEvent = new AutoResetEvent(false);
            // Manual reset, so once set it stays signaled for every waiter and for each later
            // WaitOne(0) check in AddToQueue.
            exitThreadEvent = new ManualResetEvent(false);
            // Semaphore at index 0 and exit event at index 1, so a wait over this array can wake
            // on either.
            eventArray = new WaitHandle[2];
            eventArray[0] = newItemQueueSemaphore;
            eventArray[1] = exitThreadEvent;
        }

        public EventWaitHandle ExitThreadEvent
        {
            get
            {
                return exitThreadEvent;
            }
        }

        public EventWaitHandle NewItemEvent
        {
            get
            {
                return newItemEvent;
            }
        }

        public Semaphore NewItemSemaphore
        {
            get
            {
                return newItemQueueSemaphore;
            }
        }

        public WaitHandle[] EventArray
        {
            get
            {
                return eventArray;
            }
        }
    }
}
