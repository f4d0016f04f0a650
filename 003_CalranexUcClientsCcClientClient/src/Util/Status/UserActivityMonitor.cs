/*
 * Holds one shared monitor that turns inactivity and workstation lock or unlock into the contact
 * manager's Idle flag. Its idle-monitor settings are kept as strings in the client configuration.
 * The lazily built singleton creates the InactivityTimer and passes itself as the notifier, so
 * timer changes come back through IsBasicPresenceCapsAvailable and StatusEvent; it also subscribes
 * to session switch events. Start runs the timer only when the saved setting is enabled.
 * SetIdleMonitor saves both settings before starting or stopping, so Start reads the new values.
 */
using System;
using Calranex.Uc.Clients.CcClient.Client.Services;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Microsoft.Win32;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.Util.Status
{
    public class UserActivityMonitor : DependencyObject, IStatusChangedNotifier
    {
        private static readonly object singletonLock = new object();
        private static InactivityTimer activityTimer;
        private static UserActivityMonitor singleton;
        private const string IDLE_MONITOR_ENABLE = "IdleMonitorEnable";
        private const string IDLE_MONITOR_MINUTES_OF_INACTIVITY = "IdleMonitorMinsInactivity";
        private static int DEFAULT_IDLE_MONITOR_MINUTES_OF_INACTIVITY = 15;
        private static bool DEFAULT_IDLE_MONITOR_ENABLE = true;

        public static UserActivityMonitor Instance
        {
            get
            {
                // The lock makes concurrent first calls share one instance. Without it, each call
                // could build its own monitor, replace the static timer and add another session
                // handler.
                lock (singletonLock)
                {
                    if (singleton == null)
                    {
                        singleton = new UserActivityMonitor();
                    }

                    return singleton;
                }
            }
        }

        private UserActivityMonitor()
        {
            activityTimer = new InactivityTimer(this);
            SystemEvents.SessionSwitch += this.SetIdleStatusOnComputerLockUnlock;
        }

        public void Start()
        {
            if (GetSavedIdleMonitorEnabled())
            {
                // The threshold comes from GetSavedIdleMonitorMinutes, which defaults to 15.
                activityTimer.Start(GetSavedIdleMonitorMinutes(), ServicesClient.Instance.ContactManager.Idle);
            }
        }

        public void Stop()
        {
            activityTimer.Stop();
        }

        public void SetIdleMonitor(bool idleMonitorEnabled, int MinutesOfInactivity)
        {
            // bool.ToString writes "True" or "False", which is exactly the text
            // GetSavedIdleMonitorEnabled compares against.
            ServicesClient.Instance.Config[IDLE_MONITOR_ENABLE] = idleMonitorEnabled.ToString();
            ServicesClient.Instance.Config[IDLE_MONITOR_MINUTES_OF_INACTIVITY] =
                MinutesOfInactivity.ToString();
            if (idleMonitorEnabled)
            {
                Start();
            }
            else
            {
                Stop();
            }
        }

        /// <summary>
        /// Computer/User status is Available when Idle Monitor is enabled and xmpp login session is active
        /// and User tries to unlock computer. Since computer has been unlocked, the user has presence now.
        /// But since the user did not try to doing anything in TALRERIO, its status will be displayed as Inactive.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetIdleStatusOnComputerLockUnlock(object sender, SessionSwitchEventArgs e)
        {
            // Lock and unlock change Idle only when basic presence is supported and the monitor is
            // enabled; any other switch reason is ignored.
            bool isAvailableBasicpresenceCapability = IsBasicPresenceCapsAvailable() && GetSavedIdleMonitorEnabled();
            if (isAvailableBasicpresenceCapability)
            {
                if (e.Reason == SessionSwitchReason.SessionLock)
                {
                    ServicesClient.Instance.ContactManager.Idle = true;
                }
                else if (e.Reason == SessionSwitchReason.SessionUnlock)
                {
                    ServicesClient.Instance.ContactManager.Idle = false;
                }
            }
        }

        public int GetSavedIdleMonitorMinutes()
        {
            int minutesOfInactivity;
            if (ServicesClient.Instance.Config.ContainsKey(IDLE_MONITOR_MINUTES_OF_INACTIVITY))
            {
                string minutesOfIneactivityString = ServicesClient.Instance.Config[IDLE_MONITOR_MINUTES_OF_INACTIVITY];
                // A stored value that is not a whole number makes Convert.ToInt32 throw; nothing
                // here falls back to the default in that case.
                minutesOfInactivity = Convert.ToInt32(minutesOfIneactivityString);
            }
            else
            {
                minutesOfInactivity = DEFAULT_IDLE_MONITOR_MINUTES_OF_INACTIVITY;
            }
            return minutesOfInactivity;
        }

        public bool GetSavedIdleMonitorEnabled()
        {
            bool idleMonitorEnabled = DEFAULT_IDLE_MONITOR_ENABLE;

            if (ServicesClient.Instance.Config.ContainsKey(IDLE_MONITOR_ENABLE))
            {
                string idleMonitorEnabledString = ServicesClient.Instance.Config[IDLE_MONITOR_ENABLE];
                // The comparison is ordinal and case-sensitive, so only "True" enables the
                // monitor; "true" or any other text disables it.
                idleMonitorEnabled = (idleMonitorEnabledString == Boolean.TrueString);
            }

            return idleMonitorEnabled;
        }

        public void StatusEvent(bool userIdle)
        {
            // The InactivityTimer calls this each time its active or idle state actually changes.
            ServicesClient.Instance.ContactManager.Idle = userIdle;
        }

        /// <summary>
        /// Returns true if the User has BasicPresenceCapability.
        /// </summary>
        public bool IsBasicPresenceCapsAvailable()
        {
            // The checks short-circuit: ContactManager is read only once Instance is non-null, and
            // Capabilities only once ContactManager is.
            return ((ServicesClient.Instance != null) && 
                (ServicesClient.Instance.ContactManager != null) && 
                (ServicesClient.Instance.ContactManager.Capabilities.BasicPresence));
        }
    }
}
