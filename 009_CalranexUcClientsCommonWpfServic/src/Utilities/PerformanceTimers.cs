/*
 * Keeps named timers in one registry for the whole process, so separate pieces of code can time
 * the same operation by sharing a name. Callers create a name first, then start, stop, read,
 * report or reset it. Calls on a name missing from the registry are ignored or logged rather than
 * thrown, and reading such a name yields zero.
 */
using System;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    public class PerformanceTimers
    {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Built on the first read of Instance and then kept in this static field for later reads.
        /// </summary>
        private static PerformanceTimers instance;
        /// <summary>
        /// One PerformanceTimer per name, shared by every caller of Instance. Names use the default
        /// string comparison, so "Login" and "login" are two separate timers.
        /// </summary>
        private Dictionary<string, PerformanceTimer> timers;
        private PerformanceTimers()
        {
            timers = new Dictionary<string, PerformanceTimer>();
        }

        public static PerformanceTimers Instance
        {
            get
            {
                // The lock stops two threads that reach the first access together from each
                // building a separate registry.
                lock (typeof(PerformanceTimers))
                {
                    if (instance == null)
                    {
                        log.Info("Initializing PerformanceTimer");
                        instance = new PerformanceTimers();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// A duplicate name keeps the existing timer and its accumulated state, and only logs.
        /// </summary>
        public void create(string timer)
        {
            try
            {
                timers.Add(timer, new PerformanceTimer());
            }
            catch (ArgumentException aex)
            {
                if (log.IsDebugEnabled)
                    log.Debug("Timer, " + timer + ", already exists");
            }
        }

        /// <summary>
        /// An unknown name is silently ignored, so skipping create means nothing is timed.
        /// </summary>
        public void start(string timer)
        {
            try
            {
                timers[timer].start();
            }
            catch (KeyNotFoundException kex)
            {
            }
        }

        public void stop(string timer)
        {
            try
            {
                timers[timer].stop();
            }
            catch (KeyNotFoundException kex)
            {
            }
        }

        /// <summary>
        /// Returns TimeSpan.Zero for an unknown name, so this value alone can't tell a missing
        /// timer from a zero reading.
        /// </summary>
        public TimeSpan getTimeSpan(string timer)
        {
            try
            {
                return timers[timer].TotalTime;
            }
            catch (KeyNotFoundException kex)
            {
                return TimeSpan.Zero;
            }
        }

        public void report(string timer)
        {
            try
            {
                // Logs at Debug level with invariant-culture times and a comma before the
                // milliseconds, for example "TIMER:load = 125ms, 10:15:02,300 - 10:15:02,425".
                log.Debug("TIMER:" + timer + " = " + timers[timer].TotalTime.TotalMilliseconds + "ms, " +
                              String.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss,fff}",
                                            timers[timer].StartTime) +
                              " - " +
                              String.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss,fff}",
                                            timers[timer].StopTime));
            }
            catch (KeyNotFoundException kex)
            {
                log.Debug("TIMER:" + timer + ", does not exist");
            }
        }

        /// <summary>
        /// An unknown name is logged only when debug logging is enabled.
        /// </summary>
        public void reset(string timer)
        {
            try
            {
                timers[timer].reset();
            }
            catch (KeyNotFoundException kex)
            {
                if (log.IsDebugEnabled)
                    log.Debug(timer + ", does not exist");
            }
        }
    }
}
