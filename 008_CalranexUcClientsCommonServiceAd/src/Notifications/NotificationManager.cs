/*
 * Wires the notification pipeline together: the constructor creates one queue and one SyncEvents
 * instance and hands the same pair to the static EventQueueManager (the producer side) and to an
 * EventNotificationManager. Start then runs that manager's RaiseNotification on a new thread, and
 * Stop signals the exit event and discards everything still pending. Construction must come before
 * Start.
 */
using System.Reflection;
using System.Collections.Generic;
using System.Threading;

using log4net;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications
{
    /// <summary>
    /// Managers creation and startup of a collection of synchronous objects.
    /// </summary>
    internal class NotificationManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        Queue<Notification> eventQueue;
        SyncEvents syncEvents;
        EventNotificationManager eventNotificationManager;
        Thread notificationThread;

        /// <summary>
        /// Constructor
        /// </summary>
        internal NotificationManager()
        {
            eventQueue = new Queue<Notification>();
            syncEvents = new SyncEvents();
            // EventQueueManager keeps its state in static fields, so this call rebinds it to this
            // queue, empties the shelf and resets the expected sequence to 0.
            EventQueueManager.Start(eventQueue, syncEvents);
            eventNotificationManager = new EventNotificationManager(eventQueue, syncEvents);
        }

        internal void Start()
        {
            try
            {
                log.Info("Starting Event Notification Manager ..");
                notificationThread = new Thread(new ThreadStart(eventNotificationManager.RaiseNotification));
                notificationThread.Start();
                log.Info("Event Notification Manager started.");
            }
            catch (System.OutOfMemoryException ex)
            {
                log.Error("OutOfMemoryException occured while starting Event Notification Manager. [Message = " + ex.Message + "]");
                throw ex;
            }
            catch (ThreadStateException ex)
            {
                log.Error("ThreadStateException occured while starting Event Notification Manager. [Message = " + ex.Message + "]");
                throw ex;
            }
        }

        /// <summary>
        /// Must be called before AppDomain unload.
        /// </summary>
        internal void Stop()
        {
            log.Info("Singal ExitThreadEvent to stop processing event queue.");
            // Set before ClearItems so that any AddToQueue call arriving afterwards returns at
            // once instead of refilling the queue that is about to be cleared.
            this.syncEvents.ExitThreadEvent.Set();
            EventQueueManager.ClearItems();
        }
    }
} 
