/*
 * Measures elapsed wall-clock time with DateTime.Now, adding up each start-to-stop interval into
 * TotalTime. A stop without a matching start only updates StopTime. Repeated starts move StartTime
 * forward without adding anything.
 */
using System;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    class PerformanceTimer
    {
        TimeSpan totalTime;
        DateTime startTime;
        DateTime stopTime;
        Boolean running;

        public PerformanceTimer()
        {
            totalTime = new TimeSpan(0);
        }


        public TimeSpan TotalTime
        {
            get { return totalTime; }
        }

        public DateTime StartTime
        {
            get { return startTime; }
        }

        public DateTime StopTime
        {
            get { return stopTime; }
        }

        public void start()
        {
            running = true;
            startTime = DateTime.Now;
        }

        public void stop()
        {
            stopTime = DateTime.Now;

            // Do not allow multiple stops without a start.
            if (running == true)
            {
                running = false;
                totalTime += (stopTime - startTime);
            }
        }

        /// <summary>
        /// Clears only the total. A timer that is still running keeps its start time, so the next
        /// stop adds the interval since that start.
        /// </summary>
        public void reset()
        {
            totalTime = new TimeSpan(0);
        }
    }
}
