namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Threading;

    /// <summary>
    /// Watches a registry key for changes
    /// </summary>
    public class RegistryKeyMonitor
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Registry permission to query the registry key
        /// </summary>
        private const int QUERY = 1;

        /// <summary>
        /// Registry permission to notify about changes
        /// </summary>
        private const int NOTIFY = 16;

        /// <summary>
        /// Registry permission to read a registry key
        /// </summary>
        private const int READ = 131072;

        /// <summary>
        /// Lock to control starting and ending threads
        /// </summary>
        private readonly object threadLock = new object();

        /// <summary>
        /// Event to signal monitor to terminate gracefully
        /// </summary>
        private ManualResetEvent terminationEvent = new ManualResetEvent(false);

        /// <summary>
        /// Monitor worker thread
        /// </summary>
        private Thread monitorThread;

        /// <summary>
        /// Registry hive reference
        /// </summary>
        private IntPtr registryHive;

        /// <summary>
        /// Registry key name
        /// </summary>
        private string registrySubKeyName;

        // Points to HKEY_CLASSES_ROOT
        private readonly IntPtr HKEY_CLASSES_ROOT = new IntPtr(unchecked((int)0x80000000));

        // Points to HKEY_CURRENT_USER
        private readonly IntPtr HKEY_CURRENT_USER = new IntPtr(unchecked((int)0x80000001));

        // Points to HKEY_LOCAL_MACHINE
        private readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr(unchecked((int)0x80000002));

        /// <summary>
        /// Raised when the key value changes
        /// </summary>
        public event EventHandler RegistryChanged;

        /// <summary>
        /// Raised when an error occurs trying to monitor the key
        /// </summary>
        public event EventHandler Error;

        /// <summary>
        /// Initializes a new instance of the RegistryKeyMonitor class.
        /// </summary>
        /// <param name="registryKeyName">registry key to monitor, or "" if you want to monitor IE MimeHandler</param>
        public RegistryKeyMonitor(string registryKeyName)
        {
            log.Info("Constructing registry monitor");
            this.GetRegistryHiveAndSubKeyName(registryKeyName);
            log.Info("Completed registry monitor");
        }

        /// <summary>
        /// Gets the registry hive from the key name
        /// </summary>
        /// <param name="registryKeyName">Registry key name</param>
        private void GetRegistryHiveAndSubKeyName(string registryKeyName)
        {
            log.Info("Running GetRegistryHiveAndSubKeyName for [" + registryKeyName + "]");
            // The path is split on backslashes. The first element picks the hive and the rest
            // becomes the subkey, so "HKEY_CURRENT_USER\Software\Classes\tel" gives hive
            // HKEY_CURRENT_USER and subkey "Software\Classes\tel".
            string[] pathElements = registryKeyName.Split('\\');
            // Only these three hive names are matched, exactly and case-sensitively. Any other
            // first element, including an empty string, throws NotSupportedException out of the
            // constructor.
            switch (pathElements[0])
            {
                case "HKEY_CLASSES_ROOT":
                    log.Debug("Registry hive is HKEY_CLASSES_ROOT");
                    this.registryHive = HKEY_CLASSES_ROOT;
                    break;
                case "HKEY_CURRENT_USER":
                    log.Debug("Registry hive is HKEY_CURRENT_USER");
                    this.registryHive = HKEY_CURRENT_USER;
                    break;
                case "HKEY_LOCAL_MACHINE":
                    log.Debug("Registry hive is HKEY_LOCAL_MACHINE");
                    this.registryHive = HKEY_LOCAL_MACHINE;
                    break;
                default:
                    throw new NotSupportedException("Registry hive is not supported for key [" + registryKeyName + "]");
            }

            // This joins elements 1 to the end, so a bare hive name with no backslash leaves an
            // empty subkey name.
            this.registrySubKeyName = string.Join("\\", pathElements, 1, pathElements.Length - 1);
            log.Debug("Registry Key is [" + registrySubKeyName + "]");
            log.Info("Completed GetRegistryHiveAndSubKeyName for [" + registryKeyName + "]");
        }

        /// <summary>
        /// Start monitoring
        /// </summary>
        public void Start()
        {
            log.Info("Starting monitor - waiting for lock");
            lock (this.threadLock)
            {
                log.Debug("Initializing termination event");
                // The event is reset before the new thread starts, so a signal left by an earlier
                // Stop does not end the new loop at once.
                this.terminationEvent.Reset();
                log.Debug("Starting monitor thread");
                this.monitorThread = new Thread(this.MonitorKeyThread);
                // It is a background thread so that it does not keep the process alive on exit.
                this.monitorThread.IsBackground = true;
                this.monitorThread.Start();
            }

            log.Info("Completed Start");
        }

        /// <summary>
        /// Stop monitoring
        /// </summary>
        public void Stop()
        {
            log.Info("Stopping monitor - waiting for lock");
            lock (this.threadLock)
            {
                // Calling Stop before Start, or calling it twice, does nothing here.
                if (this.monitorThread != null)
                {
                    // We could use Thread::Abort here, but this is cleaner - it doesn't depend on the
                    // work that the thread is performing at the time, it just waits until it would check
                    // for an abort.
                    log.Debug("Signaling terminate event");
                    this.terminationEvent.Set();

                    log.Debug("Stopping monitor thread");
                    try
                    {
                        // This waits up to 2000 ms for the loop to notice the termination event
                        // before falling back to Abort.
                        if (!this.monitorThread.Join(2000))
                        {
                            log.Debug("Could not gracefully stop thread - aborting");

                            // The thread hasn't gracefully stopped - it might have stopped in a wait - so abort it.
                            this.monitorThread.Abort();
                        }
                    }
                    catch (System.Security.SecurityException e)
                    {
                        log.Error("Got an exception shutting down the monitor thread", e);
                    }
                    catch (ThreadStateException e)
                    {
                        log.Error("Got an exception shutting down the monitor thread", e);
                    }

                    // The field is cleared so that a later Stop is a no-op and the next Start
                    // creates a fresh thread.
                    this.monitorThread = null;
                }
            }

            log.Info("Completed Stop");
        }

        /// <summary>
        /// Monitor thread
        /// </summary>
        private void MonitorKeyThread()
        {
            log.Info("Running MonitorThread");
            try
            {
                // Open the registry key for notification
                log.Debug("Calling RegOpenKeyEx");
                IntPtr hKey;
                // The access mask combines the query, notify and read rights. A result of 0 means
                // success, and any other value is a Win32 error code.
                int result = RegOpenKeyEx(this.registryHive, this.registrySubKeyName, 0, QUERY | NOTIFY | READ, out hKey);
                if (result != 0)
                {
                    log.Debug("Result is [" + result + "], raising error event");
                    // Error handlers run on the monitor thread, not on the thread that called
                    // Start.
                    if (this.Error != null)
                    {
                        this.Error(this, null);
                    }
                }

                try
                {
                    // Use an auto-reset event
                    log.Debug("Creating notification AutoResetEvent");
                    // The event is auto-reset, so each change signal is consumed by one WaitAny
                    // and the next wait blocks until a new change arrives.
                    AutoResetEvent notificationEvent = new AutoResetEvent(false);

                    // Wait for changes or termination
                    log.Debug("Creating wait handles for notification or termination event");
                    // Index 0 is the change notification and index 1 is termination. The WaitAny
                    // check below depends on this order.
                    WaitHandle[] waitHandles = new WaitHandle[] { notificationEvent, this.terminationEvent };

                    // Repeat until termination
                    while (!terminationEvent.WaitOne(0, true))
                    {
                        // The change notification is registered again on every pass, and
                        // asynchronously, so it signals notificationEvent instead of blocking. The
                        // termination event is polled with a zero timeout at the top of each pass.
                        log.Debug("Got a signal to check notification");

                        // Wait for notification that the value has changed
                        result = RegNotifyChangeKeyValue(hKey, true, 4, notificationEvent.SafeWaitHandle.DangerousGetHandle(), true);
                        if (result != 0)
                        {
                            log.Debug("Result is [" + result + "], raising error event");
                            if (this.Error != null)
                            {
                                this.Error(this, null);
                            }
                        }

                        // Wait for either the key changing or the termination event
                        if (WaitHandle.WaitAny(waitHandles) == 0)
                        {
                            // RegistryChanged is raised on the monitor thread, so handlers must
                            // not assume they are on the UI thread.
                            log.Debug("Raise change notification");
                            if (this.RegistryChanged != null)
                            {
                                this.RegistryChanged(this, null);
                            }
                        }
                    }
                }
                finally
                {
                    // This runs both on normal termination and when an exception leaves the loop.
                    log.Debug("Trying to close key");
                    // Make sure that the registry key is closed
                    if (hKey != IntPtr.Zero)
                    {
                        log.Debug("About to close registry key");
                        RegCloseKey(hKey);
                    }
                }
            }
            catch (Win32Exception e)
            {
                // Only Win32Exception is caught here. The Error handlers again run on this worker
                // thread.
                log.Error("Got an error monitoring the registry", e);

                if (this.Error != null)
                {
                    this.Error(this, null);
                }
            }
        }

        /// <summary>
        /// Opens a registry key
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegOpenKeyEx(IntPtr hKey, string subKey, uint options, int samDesired, out IntPtr phkResult);

        /// <summary>
        /// Requests notification of changes to a registry key
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegNotifyChangeKeyValue(IntPtr hKey, bool bWatchSubtree, uint dwNotifyFilter, IntPtr hEvent, bool fAsynchronous);

        /// <summary>
        /// Closes a registry key
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegCloseKey(IntPtr hKey);
    }
}
