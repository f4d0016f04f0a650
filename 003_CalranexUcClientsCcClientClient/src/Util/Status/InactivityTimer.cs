/*
 * Polls Windows for the time since the last keyboard or mouse input and tells an
 * IStatusChangedNotifier when the user crosses between active and idle. Start turns the idle
 * threshold into seconds and creates a DispatcherTimer whose Tick compares the idle time against
 * it. ChangeUserStatus acts only on a real change: it switches the poll interval (5 s active, 2 s
 * idle) and then notifies. Start calls Stop first so an earlier timer no longer ticks.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace Calranex.Uc.Clients.CcClient.Client.Util.Status
{
    internal class InactivityTimer
    {
        internal struct LASTINPUTINFO
        {
            public uint cbSize;
            public int dwTime;
        }
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        private int timeAfterWhichUserIsMarkedIdleInSeconds;
        private int pollTimeWhileActiveInSeconds = 5;
        private int pollTimeWhileIdleInSeconds = 2;
        private DispatcherTimer disTimer;
        private IStatusChangedNotifier statusChangedNotifier;
        private bool userIdle;

        public InactivityTimer(IStatusChangedNotifier statusChangedNotifier)
        {
            this.statusChangedNotifier = statusChangedNotifier;
        }

        public void Stop()
        {
            if (null != disTimer)
            {
                disTimer.Stop();
                disTimer.Tick -= this.DispatcherTimer_Tick;
            }
        }

        public void Start(int timeAfterWhichUserIsMarkedIdleInMinutes, bool userIdle)
        {
            Stop();
            // For example, 15 minutes gives 900 s; any tick that sees 900 s or more without input
            // reports idle.
            timeAfterWhichUserIsMarkedIdleInSeconds = timeAfterWhichUserIsMarkedIdleInMinutes * 60;
            disTimer = new DispatcherTimer();
            disTimer.Tick += this.DispatcherTimer_Tick;
            StartTimer();
            GC.KeepAlive(disTimer);
        }

        private void ChangeUserStatus(bool idle)
        {
            // While basic presence is unavailable userIdle keeps its old value, so the next tick
            // tries again.
            if (userIdle != idle && statusChangedNotifier.IsBasicPresenceCapsAvailable())
            {
                userIdle = idle;
                disTimer.Stop();
                StartTimer();
                statusChangedNotifier.StatusEvent(userIdle);
            }
        }

        private void StartTimer()
        {
            disTimer.Interval = new TimeSpan(0, 0, 0, PollTime(), 0);
            disTimer.Start();
        }

        private int PollTime()
        {
            return userIdle ? pollTimeWhileIdleInSeconds : pollTimeWhileActiveInSeconds;
        }

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            bool idle = GetLastInputTimeInSeconds() >= timeAfterWhichUserIsMarkedIdleInSeconds;
            ChangeUserStatus(idle);
        }

        /// <summary>
        /// Get the time since the last input in seconds
        /// </summary>
        /// <returns>time in seconds</returns>
        private long GetLastInputTimeInSeconds()
        {
            long idleTime = 0;
            LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
            // GetLastInputInfo requires cbSize to hold the structure size before the call.
            lastInputInfo.cbSize = (uint)Marshal.SizeOf(lastInputInfo);
            lastInputInfo.dwTime = 0;

            int envTicks = Environment.TickCount;

            if (GetLastInputInfo(ref lastInputInfo))
            {
                int lastInputTick = lastInputInfo.dwTime;

                // Both values come from the same tick counter, which turns negative after passing
                // int.MaxValue; when their signs agree, a plain difference gives the elapsed
                // milliseconds.
                if (envTicks > 0 && lastInputTick > 0 || envTicks < 0 && lastInputTick < 0)
                {
                    idleTime = envTicks - lastInputTick;
                }
                else
                {
                    // Mixed signs mean the counter passed int.MaxValue since the last input. For
                    // example, lastInputTick = int.MaxValue - 1000 and envTicks = int.MinValue +
                    // 500 give 500 + 1000 = 1500 ms, returned as 1 s.
                    idleTime = envTicks - int.MinValue + (int.MaxValue - lastInputTick);
                }

            }
            // A failed call leaves idleTime at 0, so the user counts as active.
            if (idleTime <= 0)
            {
                return 0;
            }
            //Return time in seconds
            return idleTime / 1000;
        }
    }
}
