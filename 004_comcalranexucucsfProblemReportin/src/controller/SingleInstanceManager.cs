/*
 * Keeps one running copy of the tool per session. acquireMutex claims a named mutex, and a later
 * copy that finds it taken sends its command-line arguments over the pipe. That copy then brings
 * the oldest running copy's window forward, waits for that process to end and exits. The copy that
 * owns the mutex starts a PipeServer whose messages become new launch contexts, and releaseMutex
 * frees the mutex on the thread that acquired it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using com.calranex.uc.ucsf.ProblemReportingTool.context;
using com.calranex.uc.ucsf.ProblemReportingTool.IPC;
using com.calranex.uc.ucsf.ProblemReportingTool.process;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.controller
{
    internal class SingleInstanceManager
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof (SingleInstanceManager));

        private const int SW_RESTORE = 9;

        private static Mutex mutex;

        public static Mutex Mutex
        {
            get { return mutex; }
        }

        private static PipeClient pipeClient;

        private static PipeServer pipeServer;

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        public static void acquireMutex(String[] args)
        {
            logger.Info("Acquiring Mutex...");
            bool createdNew;
            String mutexIdentifier = "com.calranex.ucbu.belvifen.prt.oneinstance";
            // The Local\ prefix scopes the name to the current login session, so copies in other
            // sessions do not see each other. Ownership is requested at once.
            mutex = new Mutex(true, "Local\\" + mutexIdentifier, out createdNew);

            if (!createdNew)
            {
                try
                {
                    // This copy never owned the mutex, so it only closes its handle.
                    mutex.Close();

                    pipeClient = new PipeClient();
                    pipeClient.SendMessage(PipeServer.makeIPCString(args));

                    Process p = showWindow();

                    if (p != null)
                    {
                        logger.Warn("Only one instance of the Problem Reporting Tool may be run at a time. This instance will wait on the oldest instance to exit...");
                        p.WaitForExit();
                        logger.Debug("Oldest instance has exited, this instance will now exit.");
                    }
                    else
                    {
                        logger.Debug("No older instance found, exiting...");
                    }
                    
                }
                catch (Exception ex)
                {
                    logger.Error("There was an error waiting on oldest instance", ex);
                }
                finally
                {
                    // This runs even after an error, so a second copy always ends here and never
                    // reaches the server start below.
                    Environment.Exit(0);
                }
            }

            // Only the mutex owner listens, so arguments sent by later copies reach the first
            // running copy.
            pipeServer = new PipeServer(pipeServer_MessageReceived);

            logger.Info("Mutex Acquired...");

            try
            {
                // Errors here are logged and swallowed, and startup continues either way.
                if (ProcessUtil.isOtherPRTProcessRunning("ProblemReportingTool.exe"))
                {
                    ProcessUtil.killOlderPRT();
                }
            }
            catch (Exception e)
            {
                logger.Error("Exception = " + e.GetType());
                logger.Error("Message = " + e.Message);
                logger.Error("FullText = " + e);
            }
        }

        /// <summary>
        /// Called on a PipeServer read thread, not the UI thread. The message is split on ';' back
        /// into arguments, parsed by CLIUtil and added as another launch context. A null message
        /// throws only when Controller.Context is set.
        /// </summary>
        internal static void pipeServer_MessageReceived(string message)
        {
            logger.Info("Received message: " + message);

            if (Controller.Context != null)
            {
                Hashtable table = CLIUtil.processArguments(PipeServer.makeIPCArray(message));
                Controller.Context.addLaunchContext(table);
            }
            else
            {
                logger.Warn("Context is not initialized, ignoring callback");
            }
        }

        public static void releaseMutex()
        {
            logger.Info("Releasing Mutex");
            // Mutex.ReleaseMutex throws unless it runs on the thread that called acquireMutex.
            // Calling it before acquireMutex fails because the field is still null.
            mutex.ReleaseMutex();
            mutex.Close();
        }

        private static Process showWindow()
        {
            Process p = null;
            try
            {
                p = ProcessUtil.getOldestProcessFromImageName("ProblemReportingTool.exe");
                if (p == null)
                {
                    logger.Warn("Older instance not found");
                    return null;
                }
                // A process with no main window yields IntPtr.Zero and its window is left alone.
                // It is still returned, so the caller waits on it.
                IntPtr mainWindowHandle = Process.GetProcessById(p.Id).MainWindowHandle;
                if (!mainWindowHandle.Equals(System.IntPtr.Zero))
                {
                    if (IsIconic(mainWindowHandle))
                    {
                        ShowWindow(mainWindowHandle, SW_RESTORE);
                    }
                    SetForegroundWindow(mainWindowHandle);
                }
            }
            catch (Exception e)
            {
                logger.Error("There was an error bringing the older instance into focus. " + e.Message);
            }
            return p;
        }
    }
}
