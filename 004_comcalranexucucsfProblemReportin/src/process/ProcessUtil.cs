/*
 * Static process helpers for the reporting tool. They look up, kill and restart processes by PID
 * or by image name, and find instances of an image that belong to the current OS user, reading
 * each owner from WMI Win32_Process.GetOwner. doProcessTasks reads the launch contexts and sends
 * each -pid, -restart, -kill and -stopCore request to these helpers. getParentProcess walks a
 * Toolhelp process snapshot, and getLaunchInfo builds a text block describing the machine and the
 * launch arguments. Most failures are logged and returned as null, false or -1, so callers must
 * check results instead of catching exceptions.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using com.calranex.uc.ucsf.ProblemReportingTool.context;
using System.Collections;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.process
{
    public class ProcessUtil
    {
        private static readonly ILog logger = log4net.LogManager.GetLogger(typeof(ProcessUtil));

        /// <summary>
        /// This is the flag passed to CreateToolhelp32Snapshot so that the snapshot lists
        /// processes.
        /// </summary>
        private static uint TH32CS_SNAPPROCESS = 2U;
        /// <summary>
        /// The field order and types mirror the native PROCESSENTRY32 layout. Process32First and
        /// Process32Next fill this structure in place, so the layout must not be changed.
        /// </summary>
        public struct PROCESSENTRY32
        {
            public uint dwSize;
            public uint cntUsage;
            public uint th32ProcessID;
            public IntPtr th32DefaultHeapID;
            public uint th32ModuleID;
            public uint cntThreads;
            public uint th32ParentProcessID;
            public Int32 pcPriClassBase;
            public uint dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] //MAX_PATH = 260
            public string szExeFile;
        }
		[DllImport("kernel32.dll", SetLastError=true)]
        private static extern IntPtr CreateToolhelp32Snapshot(uint dwFlags, uint th32ProcessID);
        [DllImport("kernel32.dll")]
        private static extern bool Process32First(
          IntPtr hSnapshot,
          ref PROCESSENTRY32 lppe
        );

        [DllImport("kernel32.dll")]
        private static extern bool Process32Next(
          IntPtr hSnapshot,
          ref PROCESSENTRY32 lppe
        );
        /// <summary>
        /// Process.GetProcessById throws ArgumentException when no process has that id; that case
        /// is logged and becomes null. Other exceptions reach the caller.
        /// </summary>
        public static Process getProcessFromPID(int PID)
        {
            try
            {
                Process id = Process.GetProcessById(PID);
                if (id == null)
                {
                    logger.Error("Error accessing Process: '" + PID + "'. Entered PID is invalid or inaccessible");
                    return null;
                }
                return id;
            }
            catch (ArgumentException e)
            {
                logger.Error("Invalid PID " + e.ToString());
            }
            return null;
        }

        /// <summary>
        /// The result is the full path of the process's main module. Reading another process's
        /// MainModule can throw, and each of those exceptions is logged and turned into null. As a
        /// result, restartProcessFromPID gives up before it kills anything.
        /// </summary>
        public static String getImageNameFromPID(int PID)
        {
            Process id = getProcessFromPID(PID);
            if (id == null)
            {
                logger.Error("Error accessing image name for process with PID " + PID);
                return null;
            }
            try
            {
                logger.Info("Getting Filename from Process");
                if (id.MainModule == null) {
                    logger.Error("Error: Process.MainModule is null");
                    return null;
                }
                ProcessModule module = id.MainModule;
                if (module.FileName == null) {
                    logger.Error("Error: Process.MainModule.FileName is null");
                    return null;
                }
                return module.FileName;
            }
            catch (System.NotSupportedException nse)
            {
                logger.Error("NotSupportedException. Error accessing ProcessModule. " + nse.Message + "\n " + nse.StackTrace);
            }
            catch (System.InvalidOperationException ioe)
            {
                logger.Error("InvalidOperationException. Error accessing ProcessModule. " + ioe.Message + "\n " + ioe.StackTrace);
            }
            catch (System.ComponentModel.Win32Exception wine)
            {
                logger.Error("Win32Exception. Error accessing ProcessModule. " + wine.Message + "\n " + wine.StackTrace);
            }
            catch (System.NullReferenceException nre)
            {
                logger.Error("NullReferenceException. Error accessing ProcessModule. " + nre.Message + "\n " + nre.StackTrace);
            }
            return null;
        }

        public static bool killProcessFromPID(int PID)
        {
            Process process = getProcessFromPID(PID);
            if (process == null) return false;
            return killProcessFromProcess(process);
        }

        private static bool killProcessFromProcess(Process process)
        {
            if (process == null) return false;
            // This prefix is joined directly to the exception text in every log line below.
            String errorstring = "Unable to kill process";

            try
            {
                // The process is logged by PID, so its main module need not be readable for the
                // kill to proceed.
                logger.Info("Killing process: " + process.Id);
                // Kill only asks the OS to end the process and returns without waiting for it to
                // exit. A true result therefore means the request succeeded, not that the process
                // has already gone.
                process.Kill();
                return true;
            }
            catch (System.ComponentModel.Win32Exception nse)
            {
                logger.Error("Native OS exception. " + errorstring + nse.ToString());
            }
            catch (System.NotSupportedException ioe)
            {
                logger.Error(errorstring + ioe.ToString());
            }
            catch (System.InvalidOperationException nre)
            {
                logger.Error(errorstring + nre.ToString());
            }
            return false;
        }

        /// <summary>
        /// This returns the new process's PID, or -1 when the path is null, the file doesn't exist,
        /// or Process.Start returns no Process object.
        /// </summary>
        private static int startProcessFromFileName(String filename)
        {
            if (filename == null || !System.IO.File.Exists(filename))
            {
                return -1;
            }
            Process p = Process.Start(filename);
            if (p == null) return -1;
            return p.Id;
        }

        /// <summary>
        /// The executable path is read before the kill, because a process that has ended can no
        /// longer give its main module. The steps stop at the first failure and return -1, and on
        /// success the new PID is returned. If the kill succeeds but the start fails, the original
        /// process stays ended.
        /// </summary>
        public static int restartProcessFromPID(int PID)
        {
            // PID 0 and negative values, including the -1 that checkPID returns for bad text, are
            // rejected before any lookup.
            if (PID < 1)
            {
                logger.Error("Error restarting Process: '" + PID + "'");
                return -1;
            }

            String filename = getImageNameFromPID(PID);

            if (filename == null)
            {
                logger.Error("Error restarting Process: '" + PID + "', " + filename);
                return -1; //Error cannot get the image name from the running process
            }
            if (!killProcessFromPID(PID))
            {
                logger.Error("Error while killing Process: '" + PID + "', " + filename);
                return -1; //Error cannot kill the process with the PID
            }
            int newPID = startProcessFromFileName(filename);
            if (newPID < 0)
            {
                logger.Error("Error restarting Process: '" + PID + "', " + filename);
                return -1; //Error cannot start the process again from its image
            }
            logger.Info("Process: '" + filename + "' was restarted");
            return newPID;
        }

        /// <summary>
        /// Matching is on the base image name plus the current user's name, and true needs more
        /// than one match. For example, with "ProblemReportingTool.exe", two instances for this
        /// user give true, while a single instance, such as the caller itself, gives false.
        /// </summary>
        public static bool isOtherPRTProcessRunning(String imageName)
        {
            if (imageName == null)
            {
                logger.Warn("Unable to search for process, image name is null");
                return false;
            }
            // GetProcessesByName expects the name without its extension, so "x.exe" is cut to "x";
            // a full path is cut to its file name in the same way.
            Process[] proc = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(imageName));
            System.Collections.ArrayList myValidProcesses = new System.Collections.ArrayList();

            foreach (Process p in proc)
            {
                if (Environment.UserName.Equals(getProcessOwner(p.Id)))
                {
                    myValidProcesses.Add(p);
                }
            }
            
            if (myValidProcesses.Count > 1)
            {
                logger.Debug("Other instance(s) of " + imageName + " found");
            }
            else 
            {
                logger.Debug("No other instance(s) of " + imageName + " found");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the oldest instance for this user is killed, and only when it is not the current
        /// process. If the current process is the oldest, nothing happens.
        /// </summary>
        public static void killOlderPRT()
        {
			logger.Debug("Killing older PRT instance");
			Process oldestPRT = getOldestProcessFromImageName("ProblemReportingTool.exe");
			if((oldestPRT != null) && (oldestPRT.Id != Process.GetCurrentProcess().Id))
			{
				logger.Info("Killing older PRT with PID " + oldestPRT.Id + " and start time " + oldestPRT.StartTime.ToLongTimeString());
				oldestPRT.Kill();
			}
        }

        /// <summary>
        /// The oldest process is the matching process owned by the current user with the smallest
        /// StartTime. The search starts from long.MaxValue, so the first match always sets the
        /// initial candidate. Because the test is a strict less-than, two matches with the same
        /// start time keep the one listed first.
        /// </summary>
        public static System.Diagnostics.Process getOldestProcessFromImageName(String imageName)
        {
            if (imageName == null)
            {
                logger.Warn("Unable to search for process, image name is null");
                return null;
            }
            logger.Info("Searching for oldest process with image name: " + imageName + " for user: " + Environment.UserName);
            // find the oldest one
            Process oldestPRT = null;
			// Reading StartTime of a process that exits during the scan throws
			// InvalidOperationException. The scan then stops, and the best process found so far,
			// possibly null, is returned.
			try
			{
				Process[] prt = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(imageName));
				long oldestProcess = long.MaxValue;
				foreach( Process p in prt )
				{
					if(Environment.UserName.Equals(getProcessOwner(p.Id)))
					{
						string append = (Process.GetCurrentProcess().Id == p.Id) ? " (Current Process)" : "";
						logger.Info("Found " + p.Id + " " + p.StartTime.ToLongTimeString() + append);
						long currPRTivity = p.StartTime.Ticks;
						if( currPRTivity < oldestProcess )
						{
							oldestPRT = p;
							oldestProcess = currPRTivity;
						}
					}
				}
			}
			catch (System.InvalidOperationException ioe)
			{
				logger.Error("Unable to access platform API " + ioe.Message + ioe.StackTrace);
			}
			if (oldestPRT == null)
			{
				logger.Warn("Process " + imageName + " not found");
			}
			else
			{
				logger.Info("Found oldest PRT instance: " + imageName + " with PID: " + oldestPRT.Id + ", start time: " + oldestPRT.StartTime.ToLongTimeString());
			}
			return oldestPRT;
        }

        /// <summary>
        /// Only the oldest matching process is killed, not every process with that image name.
        /// </summary>
        private static bool killProcessFromImageName(String imageName)
        {
            if (imageName == null || imageName.Length < 1)
            {
                logger.Error("Arguement may not be null or empty");
                return false;
            }
            logger.Info("Killing Process " + imageName);
            Process oldestPRT = getOldestProcessFromImageName(imageName);
            if (oldestPRT == null)
            {
                return false;
            }
            return killProcessFromProcess(oldestPRT);
        }

		/// <summary>
		/// This returns the owner's user name for the PID, or null when the PID is negative, WMI
		/// finds no process, or GetOwner returns a nonzero code. Callers compare the result with
		/// Environment.UserName, so only the user name is matched, not the domain.
		/// </summary>
		private static String getProcessOwner(int PID)
        {
			if(PID < 0)
			{
				return null;
			}
			String owner = null;
			ObjectQuery getProcessQuery = new ObjectQuery("Select * From Win32_Process Where ProcessID = "+PID);
			ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(getProcessQuery);
			ManagementObjectCollection oCollection = oSearcher.Get();
			foreach (ManagementObject o in oCollection) 
			{
				string[] s = {string.Empty};
				// InvokeMethod writes GetOwner's out parameters back into the array passed in, so
				// after the call s[0] holds the user name. The method's return value is its status
				// code.
				int code = Convert.ToInt32(o.InvokeMethod("GetOwner", (object[])s));
				if( code == 0 )
				{
					owner = s[0];
				}
			}
			return owner;
        }
       
		/// <summary>
		/// Text that isn't a number becomes -1 and is logged. Only FormatException is caught, so a
		/// null argument or an out-of-range number still throws.
		/// </summary>
		public static int checkPID(String PID) //Validate Arguments
        {
            int id = -1;
            try
            {
                id = Int32.Parse(PID);
            }
            catch (FormatException nfe)
            {
                logger.Error("Parsing error, badly formed PID. \n " + nfe.StackTrace);
            }
            return id;
        }

        /// <summary>
        /// For example, "0" gives 0, "2" gives 2, "false" gives -1, and any other text that isn't a
        /// number gives 0.
        /// </summary>
        public static int checkDumpType(String dumptype) //Validate Arguments
        {
            int id = 0;
            try
            {
                id = Int32.Parse(dumptype);
            }
            catch (System.FormatException)
            {
                //the string "false" maps to -1
                if (dumptype.Equals("false"))
                {
                    id = -1;
                }
            }
            return id;
        }

        /// <summary>
        /// PIDs are remembered across launch entries, so a second entry with the same PID is
        /// skipped. For example, two entries with -pid 1234 and -kill true cause a single kill.
        /// -restart takes precedence over -kill in the same entry. -stopCore is handled for every
        /// entry, whether or not it has a -pid, and it is not deduplicated.
        /// </summary>
        public static void doProcessTasks(Context context)
        {
            ArrayList launchList = context.getLaunchContexts();
            ArrayList processedList = new ArrayList();

            foreach (Hashtable h in launchList)
            {
                if (h.Contains("-pid"))
                {//then check for restart or kill
                    int id = checkPID(h["-pid"].ToString());
                    if (processedList.Contains(id))
                    {//keep track of pids so multiple restarts or kills wont be sent
                        logger.Debug("Process: " + id + " already processed, skipping");
                        continue;
                    }
                    // The PID is recorded even when it is invalid (-1), so later bad PIDs are
                    // skipped as duplicates instead of being logged again.
                    processedList.Add(id); //if it has not been processed then lets process it
                    if ( id > 0 ) //if its bad we should not try to kill or restart anything
                    {
                        if (h.Contains("-restart") && h["-restart"].ToString().Equals("true"))
                        {
                            restartProcessFromPID(id);
                        }
                        else if (h.Contains("-kill") && h["-kill"].ToString().Equals("true"))
                        {
                            killProcessFromPID(id);
                        }
                    }
                }
                if (h.Contains("-stopCore"))
                {
                    killProcessFromImageName(h["-stopCore"].ToString());
                }
            }
        }

        /// <summary>
        /// This returns the parent PID of the current process, or -1 when the snapshot can't be
        /// taken, the first entry can't be read, or the current process isn't in the list.
        /// </summary>
        public static int getParentProcess()
        {
            int parentProcessId = -1;
            int MyProcessId = Process.GetCurrentProcess().Id;
            IntPtr handleToSnapshot = IntPtr.Zero;
            PROCESSENTRY32 procEntry;

            handleToSnapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);

            if (handleToSnapshot == System.IntPtr.Zero)
            {
                return parentProcessId;
            }

            procEntry = new PROCESSENTRY32();
            procEntry.dwSize = (UInt32)Marshal.SizeOf(typeof(PROCESSENTRY32)); //<-- important to initialize this struct

            if (Process32First(handleToSnapshot, ref procEntry) == false)
            {
                return parentProcessId;
            }

            // now walk the process list
            do
            {
                if (MyProcessId == procEntry.th32ProcessID)
                {
                    parentProcessId = (int)procEntry.th32ParentProcessID;
                }

            } while (parentProcessId == -1 && (Process32Next(handleToSnapshot, ref procEntry)));
            return parentProcessId;
        }

        /// <summary>
        /// The name comes from the OS major and minor version: 5.0, 5.1 and 5.2 have fixed names,
        /// every 6.x is reported as "Windows Vista", and any other version stays "Windows M.m". The
        /// suffix comes from IntPtr.Size, so a 32-bit process on a 64-bit OS still reports "32bit".
        /// For example, version 5.1 in a 32-bit process gives "Windows XP 32bit".
        /// </summary>
        private static String getOSVersion()
        {
            int majorNum = Environment.OSVersion.Version.Major;
            int minorNum = Environment.OSVersion.Version.Minor;

            String osname = "Windows " + majorNum + "." + minorNum; 
            switch (majorNum)
            {
                case 5:
                    switch (minorNum)
                    {
                        case 0:
                            osname = "Windows 2000";
                            break;
                        case 1:
                            osname = "Windows XP";
                            break;
                        case 2:
                            osname = "Windows Server 2003";
                            break;
                    }
                    break;
                case 6:
                    osname = "Windows Vista";
                    break;
            }
            return osname + " " + (IntPtr.Size * 8) + "bit";
        }

        /// <summary>
        /// This builds the launch summary, one "Label: value" line each, from the launch argument
        /// table. The keys read are -pid, -dumptype, -reason, Version and -allArgs, and each
        /// missing key is written as a fixed fallback text.
        /// </summary>
        public static String getLaunchInfo(Hashtable args)
        {
            String infoString = "Launch Time: " + DateTime.Now + Environment.NewLine;
            infoString += "OS User: " + Environment.UserName.ToString() + Environment.NewLine;
            infoString += "OS Name: " + getOSVersion() + Environment.NewLine;
            infoString += "OS Version: " + Environment.OSVersion.Version.Build + ", " + Environment.OSVersion.Version + Environment.NewLine;
            infoString += "Hostname: " + Environment.MachineName + Environment.NewLine;
            int pid = -1;
            if (args.Contains("-pid"))
            {
                pid = ProcessUtil.checkPID(args["-pid"].ToString());
                // A PID that is missing or invalid leaves out the "Launched by" line, but the
                // memory dump line is still written. If the image name can't be read, it appears
                // as empty text, because concatenating null gives "".
                if (pid > 0)
                {
                    String imageName = ProcessUtil.getImageNameFromPID(pid);
                    infoString += "Launched by: " + imageName + ", PID: " + pid + Environment.NewLine;
                }
                String dump = "";
                if (args.Contains("-dumptype"))
                {
                    // Only the exact text "0" is reported as a full dump; any other value, or a
                    // missing -dumptype key, is reported as a minidump.
                    dump = args["-dumptype"].ToString().Equals("0") ? "Full" : "Mini";
                }
                else
                {
                    dump = "Mini";
                }
                infoString += "Memory Dump: " + dump + Environment.NewLine;
            }
            else
            {
                String procname = "Unknown process";
                infoString += "Launched by: " + procname + Environment.NewLine;
                infoString += "Memory Dump: None available" + Environment.NewLine;
            }
            String reason = args.Contains("-reason") ? args["-reason"].ToString() : "None available";
            infoString += "Launch Reason: " + reason + Environment.NewLine;
            String version = args.Contains("Version") ? args["Version"].ToString() : "None available";
            infoString += "PRT Version: " + version + Environment.NewLine;

            String cliString = args.Contains("-allArgs") ? args["-allArgs"].ToString() : "None available";
            infoString += "Launch Arguments: " + cliString + Environment.NewLine;
            
            return infoString;
        }
    }
}
