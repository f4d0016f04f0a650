/*
 * Runs a fixed set of Windows command-line tools (netstat, ipconfig, tasklist, net start,
 * systeminfo), each on its own thread, and collects the standard output of each tool.
 * startWindowsUtilsThreads fills a queue with one entry per tool, sizes the result array to match,
 * and starts one worker thread per entry. Each worker takes an entry from the queue under a lock,
 * runs the tool and writes the output into that entry's slot in Results. The IncCount and DecCount
 * delegates let the owner count the workers still running, so Results should only be read once
 * that count has dropped back to zero.
 */
using System;
using System.Collections;
using System.Security.Principal;
using System.Diagnostics;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using System.Threading;
using System.Management;
using System.IO;
using Ionic.Zip;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.sysinfo
{
    class WindowsUtilsInfo
    {
        /// <summary>
        /// resultIndex is the slot in the results array where this tool's output is stored, so
        /// output stays tied to its tool whichever thread runs it.
        /// </summary>
        protected struct QueueStruct {
	
			public QueueStruct(String exeName, String args, int resultIndex)
			{
				this.args = args;
				this.resultIndex = resultIndex;
				this.exeName = exeName;
			}
            public String exeName;
            public int resultIndex;
            public String args;
        }

        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;

        private static readonly ILog logger = log4net.LogManager.GetLogger(typeof(WindowsUtilsInfo));

        private String[] results=null;
        private Hashtable launchArgs = null;

        public delegate void incrementSystemCounter();
        public incrementSystemCounter IncCount { get; set; }
        public delegate void decrementSystemCounter();
        public decrementSystemCounter DecCount { get; set; }

        public String[] Results
        {
            get { return results; }
        }

        public Hashtable LaunchArgs
        {
            get { return launchArgs; }
        }

        /// <summary>
        /// Each key is an executable that is looked up on the PATH, and each value is the argument
        /// string passed to it.
        /// </summary>
        private Hashtable generateLaunchArgs()
        {
            Hashtable args = new Hashtable();
            args.Add("netstat.exe", "-ao");
            args.Add("ipconfig.exe", " /all");
            args.Add("tasklist.exe", "");
            args.Add("net.exe", " start"); // Can not get list of services without switches as nested: "services" can also be an arg for this command.
            args.Add("systeminfo.exe", ""); // Includes hostname
            return args;
        }

        ArrayList queue = new ArrayList();

        public WindowsUtilsInfo() {
            this.launchArgs = this.generateLaunchArgs();
        }

        /// <summary>
        /// Hashtable key order is not defined, so which slot a tool gets can differ between runs.
        /// Using queue.Count before each Add gives the indexes 0 to n-1 without gaps.
        /// </summary>
        public void startWindowsUtilsThreads()
        {
            foreach (String key in this.LaunchArgs.Keys)
            {
                queue.Add(new QueueStruct(key, (String)this.LaunchArgs[key], queue.Count));
            }
            results = new String[queue.Count];

            // The name logged here is the entry at i, but each thread takes whichever entry is
            // last in the queue when it gets the lock, so the log line and the tool a thread
            // actually runs may not match.
            for (int i = queue.Count - 1; i >= 0; i--)
            {
                results[i] = String.Empty; //mutable cannot be passed without synchronizing
                logger.Info("Launching worker thread: " + ((QueueStruct)queue[i]).exeName);
                ThreadStart threadDelegate = new ThreadStart(this.launchCLIThread);
                // The counter is raised before the thread starts, so the owner can't see zero
                // workers while a thread is still starting. IncCount must be set before this
                // method is called.
                this.IncCount();
                new System.Threading.Thread(threadDelegate).Start();
            }
        }

        /// <summary>
        /// This removes and returns the last entry in the queue. When the queue is empty it returns
        /// a default struct whose exeName is null, and launchCLIThread skips that entry. Callers
        /// must hold the lock, because ArrayList is not synchronized.
        /// </summary>
        private QueueStruct getQueueHead()
        {
            if (queue.Count > 0)
            {
                QueueStruct q = (QueueStruct)queue[queue.Count - 1];
                queue.Remove(queue[queue.Count - 1]);
                return q;
            }
            return new QueueStruct();
        }

        private String createStringFromCMD(QueueStruct input)
        {
            String output = null;
            Process process = null;
			StreamWriter stdin = null;
            try
            {
                process = new Process();
                process.StartInfo.FileName = input.exeName;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.Arguments = input.args;
                process.StartInfo.RedirectStandardOutput = true;
				process.StartInfo.RedirectStandardInput = true;
				process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
				
                // Standard output is read to the end before WaitForExit, so the tool can't block
                // on a full output pipe while this thread waits for it to exit.
                output = process.StandardOutput.ReadToEnd();
				stdin = process.StandardInput;
				stdin.Write("exit \n");
                process.WaitForExit();
            }
            catch (System.ComponentModel.Win32Exception w32)
            {
				// Native error code 2 means the executable was not found, and code 5 means access
				// was denied. In both cases the slot gets null.
				if(w32.NativeErrorCode == ERROR_FILE_NOT_FOUND) 
				{	
					// If input.exeName is not found ie not installed, or not in path variable
					logger.Error(w32.Message + ". Check the path.", w32);
				}
				else if(w32.NativeErrorCode == ERROR_ACCESS_DENIED)
				{
					logger.Error(w32.Message + ". You do not have permission to print this file. ", w32);
				}
				else
				{
					logger.Warn("There was an error running process", w32);
				}
                return null;
            }
            catch (Exception e)
            {
                // Other exceptions fall through, so the method returns whatever output had already
                // been read, possibly null.
                logger.Error("There was an error running external process", e);
            }
            finally
            {
                if (process != null) process.Dispose();
            }
			return output;
        }

        /// <summary>
        /// IncCount is called for each worker before it starts and DecCount when it ends, even on
        /// failure, so the owner can tell when all commands are done. Both delegates must be set
        /// before the threads start.
        /// </summary>
        private void launchCLIThread() {
            try
            {
                QueueStruct info = new QueueStruct();
                // Locking on this serializes access to the shared queue between the worker
                // threads.
                lock (this) {
                    if (queue.Count > 0)
                    {
                        info = this.getQueueHead();
                    }
                }
                if (info.exeName != null)
                {
                    if (Thread.CurrentThread.Name == null)
                        Thread.CurrentThread.Name = info.exeName + " thread";
                    // Each entry has its own resultIndex, so the threads write different slots of
                    // the array and need no lock here.
                    results[info.resultIndex] = this.createStringFromCMD(info);
                }
                return;
            }
            catch (Exception e)
            {
                logger.Error("There was an error retrieving system info", e);
                return;
            }
            finally
            {
				this.DecCount();
			}
        }
    }
}
