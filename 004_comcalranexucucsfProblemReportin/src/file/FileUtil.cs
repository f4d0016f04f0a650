/*
 * Collects the file paths that go into a problem report. gatherFiles is the entry point. It walks
 * the core and config directories of the primary launch context, writes the user's description and
 * the launch text to temp files, and adds the hosts file. It then adds the directories, files and
 * memory dumps named by "-dir", "-file" and "-pid" entries in every launch context, waits on a
 * SysInfoManager for its generated files, and appends this tool's own rolling log. Last, it strips
 * every path that matches the exclude list; when the static Progress is set, it is advanced during
 * the slow dump and system-info steps.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using com.calranex.uc.ucsf.ProblemReportingTool.process;
using com.calranex.uc.ucsf.ProblemReportingTool.sysinfo;
using com.calranex.uc.ucsf.ProblemReportingTool.@file;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Core;
using com.calranex.uc.ucsf.ProblemReportingTool.GUI;
using com.calranex.uc.ucsf.ProblemReportingTool.context;

namespace com.calranex.uc.ucsf.ProblemReportingTool.@file 
{
    public class FileUtil
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(FileUtil));

        private static String windowsPath = System.Environment.GetEnvironmentVariable("windir");
        /// <summary>
        /// If windir is unset, the null concatenates as an empty string and the path starts at the
        /// current drive root; gatherFiles checks File.Exists before adding it either way.
        /// </summary>
        private static String hostFile = windowsPath + "\\system32\\drivers\\etc\\hosts";

        /// <summary>
        /// Substrings matched anywhere in a full path by removePrivateFiles. Matching is
        /// case-sensitive, so each capitalization must be its own entry, and an extension entry
        /// such as ".jpg" also matches a name like "a.jpg.txt".
        /// </summary>
        private static String[] excludeList = new String []  {
                                "Client Services Framework\\Config\\Profile\\",
                                "Client Services Framework\\Security\\cache\\",
                                "Client Services Framework\\Security\\sec\\",
                                ".wav",
                                "\\keystore\\",
                                "\\certificates\\",
                                "Client Services Framework\\Instant Message Transcript History\\",
                                "Client Services Framework\\Transcripts\\",
                                "Client Services Framework\\transcripts\\",
                                "Client Services Framework\\Jars",
                                ".jpg",
                                ".jar"
                        };

        /// <summary>
        /// Static, so one progress display is shared by every call; while it is null, no progress
        /// updates happen here.
        /// </summary>
        private static Progress _Progress = null;
        public static Progress Progress
        {
            get { return FileUtil._Progress; }
            set { FileUtil._Progress = value; }
        }

        /// <summary>
        /// Bound used by addSystemInfo: the check is strictly greater-than and runs before each
        /// 1-second sleep, so the forced finish comes after 21 sleeps, at an elapsed count of
        /// 21000.
        /// </summary>
        private const int maxWait = 20 * 1000; // 20 sec

        private static Boolean isFileOpen(String file)
        {
            bool rValue = false;
            FileStream openFile = null;
            try
            {
                if (File.Exists(file))
                {
                    openFile = File.OpenRead(file);
                    openFile.Close();
                }
            }
            catch 
            {
                rValue = true;
            }

            return rValue;
        }

        /// <summary>
        /// Recursively lists every file beneath folderPath, depth first, with a folder's own files
        /// before the contents of each subfolder. A null or missing folder yields an empty list, so
        /// gatherFiles can pass unset context values straight in.
        /// </summary>
        public static ArrayList GetFileNames(String folderPath)
        {
            ArrayList fileNames = new ArrayList();

            if (folderPath == null || !Directory.Exists(folderPath))
                return fileNames;

            String[] curFiles = Directory.GetFiles(folderPath);
            foreach (String file in curFiles)
                fileNames.Add(file);


            String[] subFolders = Directory.GetDirectories(folderPath);
            foreach (String folder in subFolders)
                fileNames.AddRange(GetFileNames(folder));

            return fileNames;
        }
        /// <summary>
        /// Builds the zip name from a fixed prefix, the user name with spaces replaced, the time as
        /// hour-minute-second and the date as month-day-year. Fields are not zero-padded: hour 9,
        /// minute 5, second 3 gives "9-5-3".
        /// </summary>
        public static String ProblemReportGenerateFileName()
        {
            //get CUCSF and the username first
            String file_name = "CUCSF-";
            file_name += ReplaceSpaces(Environment.UserName.ToString());
            file_name += "_" + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() + "_" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Year.ToString();
            return (file_name + ".zip");
        }
        /// <summary>
        /// Every space becomes an underscore, but only when LastIndexOf finds a space past index 0;
        /// a string whose only space is its first character comes back unchanged.
        /// </summary>
        public static String ReplaceSpaces(String input)
        {
            if (input.LastIndexOf(" ") > 0)
                return input.Replace(' ', '_');
            else
                return input;
        }

        /// <summary>
        /// Removes, in place, every entry of inList that contains any exclude substring, and
        /// returns that same list. A null exclude returns the input untouched, and a null inList
        /// throws NullReferenceException. Matches are collected first and removed afterwards
        /// because removing while indexing forward would skip the entry after each removal.
        /// </summary>
        public static ArrayList removePrivateFiles(ArrayList inList, String[] exclude)
        {
            logger.Info("Checking for files to be excluded");

            if (exclude == null)
                return inList;

            if (inList == null)
                throw new NullReferenceException();

            ArrayList remList = new ArrayList();

            for (int i = 0; i < inList.Count; i++)
            {
                String inFile = (String)inList[i];
                
                for (int j = 0; j < exclude.Length; j++)
                {
                    // The first matching pattern is enough; the break keeps a path from being
                    // collected once per matching pattern.
                    if (inFile.IndexOf(exclude[j]) >= 0)
                    {
                        logger.Info("Excluding: " + Path.GetFileName(inFile));
                        remList.Add(inFile);
                        break;
                    }
                }
            }

            // ArrayList.Remove drops the first equal entry on each call; a path listed twice in
            // inList was also collected twice, so both copies go.
            foreach (String file in remList)
                inList.Remove(file);

            return inList;
        }

        /// <summary>
        /// Adds every file under each distinct "-dir" value across all launch contexts. Duplicates
        /// are detected by exact string, so the same folder written two different ways is walked
        /// twice.
        /// </summary>
        private static void addDirectory(Context context, ArrayList fileList)
        {
            ArrayList launchInfo = context.getLaunchContexts();
            ArrayList addedDirs = new ArrayList();
            foreach (Hashtable ht in launchInfo)
            {
                if (ht.Contains("-dir"))
                {
                    String dirArg = ht["-dir"].ToString();
                    if (addedDirs.Contains(dirArg))
                    {
                        logger.Debug("Directory: " + dirArg + " already added, skipping");
                        continue;
                    }
                    else
                    {
                        addedDirs.Add(dirArg);
                    }

                    if (Directory.Exists(dirArg))
                        fileList.AddRange(GetFileNames(dirArg));
                    else
                        logger.Error(dirArg + " not found");
                }
            }
        }

        /// <summary>
        /// Same pattern as addDirectory, for single "-file" paths; a missing file is logged as a
        /// warning, whereas a missing directory is logged as an error.
        /// </summary>
        private static void addFile(Context context, ArrayList fileList)
        {
            ArrayList launchInfo = context.getLaunchContexts();
            ArrayList addedFiles = new ArrayList();
            foreach (Hashtable ht in launchInfo)
            {
                if (ht.Contains("-file"))
                {
                    String file = ht["-file"].ToString();
                    if (addedFiles.Contains(file))
                    {
                        logger.Debug("File: " + file + " already added, skipping");
                        continue;
                    }
                    else
                    {
                        addedFiles.Add(file);
                    }

                    if (File.Exists(file))
                        fileList.Add(file);
                    else
                        logger.Warn(file + " not found ");
                }
            }
        }

        /// <summary>
        /// For each distinct "-pid" value, writes a memory dump through MemoryDumper and adds the
        /// result only if a path comes back and that file exists.
        /// </summary>
        private static void addMemoryDump(Context context, ArrayList fileList)
        {
            ArrayList launchInfo = context.getLaunchContexts();
            ArrayList addedDumps = new ArrayList();

            foreach (Hashtable ht in launchInfo)
            {
                if (ht.Contains("-pid"))
                {
                    int pid = ProcessUtil.checkPID(ht["-pid"].ToString());
                    if (addedDumps.Contains(pid))
                    {
                        logger.Debug("Memory dump of process: " + pid + " already created, skipping");
                        continue;
                    }

                    // The pid is recorded before the positivity test, so a repeated invalid value
                    // is skipped as a duplicate instead of being warned about again.
                    addedDumps.Add(pid);
                    if (pid > 0)
                    {                        
                        //set the default dumptype
                        int dumpType = 1;
                        if (ht.Contains("-dumptype"))
                        {
                            dumpType = ProcessUtil.checkDumpType(ht["-dumptype"].ToString());
                        }

                        // A negative result from checkDumpType means no dump is taken for this
                        // entry, and no warning is logged.
                        if (dumpType >= 0)
                        {
                            String dumpFile = MemoryDumper.MiniDumpToFile(pid, dumpType, ht);
                            if (dumpFile != null && File.Exists(dumpFile))
                                fileList.Add(dumpFile);
                            else
                                logger.Warn("Error encountered, memory dump file not created");                        
                        }
                    }
                    else
                        logger.Warn("Invalid Process ID supplied, PID should be a positive number. Skipping memory dump.");
                }
            }
        }

        /// <summary>
        /// Polls sysInfo once per second until its workers finish, advancing Progress on each wait.
        /// Past maxWait it calls isReady(true), which makes the manager write its summary file from
        /// whatever results have arrived and zero its worker count. getInfoList returns null unless
        /// that summary file was written, and in that case nothing from sysInfo is added.
        /// </summary>
        private static void addSystemInfo(ArrayList fileList, SysInfoManager sysInfo)
        {
            const int wait = 1000; // 1 second
            int elapsedTime = 0;

            if (sysInfo == null)
            {
                logger.Error("sysInfo is null, skipping");
                return;
            }

            logger.Info("Waiting for worker threads...");
            // isReady(false) turns true once the outstanding worker count reaches zero, and the
            // summary file is written during that same call.
            while (!sysInfo.isReady(false))
            {
                if (elapsedTime > maxWait)
                {
                    logger.Error("One or more worker threads have not returned in a timely manner. Forcing quit.");
                    sysInfo.isReady(true);
                    break;
                }
                
                if (Progress != null)
                    Progress.increaseProgress();

                System.Threading.Thread.Sleep(wait);
                elapsedTime += wait;
            }

            ArrayList sysInfoList = sysInfo.getInfoList();
            if ( sysInfoList != null )
                fileList.AddRange(sysInfoList);
            else
                logger.Error("There was an error getting system info. Excluding SysInfo File");
        }

        /// <summary>
        /// Returns the File path of the first RollingFileAppender attached to the root logger, or
        /// null when there is none, so the tool can include its own log.
        /// </summary>
        private static String getOwnLogFileLocation()
        {
            RollingFileAppender fileApp = null;
            log4net.Repository.Hierarchy.Hierarchy h =
           LogManager.GetRepository() as log4net.Repository.Hierarchy.Hierarchy;
            foreach (log4net.Appender.IAppender app in h.Root.Appenders)
            {
                if (app is log4net.Appender.RollingFileAppender)
                {
                    fileApp = app as RollingFileAppender;
                    break;
                }
            }

            return fileApp != null ? fileApp.File : null;
            
        }

        /// <summary>
        /// The progress maximum is set from the file count before the slow dump and system-info
        /// steps, which leaves room for them to advance it; for example, 40 collected paths give a
        /// maximum of 120 with step 1, and one step is taken at once. Exclusion runs last, so it
        /// also filters the temp text files, the dumps and the log.
        /// </summary>
        public static ArrayList gatherFiles(String userInputText, String launchInfoText, SysInfoManager sysInfo, Context context)
        {
            Hashtable coreHT = context.getPrimaryLaunchContext();
            // A missing key gives null here, and GetFileNames turns that into an empty list.
            String coreDir = (String)coreHT["CoreDir"];
            String configDir = (String)coreHT["CoreConfigDir"];

            ArrayList fileList = GetFileNames(coreDir);
            logger.Info("Config Dir " + configDir);
            fileList.AddRange(GetFileNames(configDir));


            String tempPath = Path.GetTempPath();
            // Both text files use fixed names in the temp folder, so each call overwrites the
            // previous report's copies.
            FileInfo theSourceFile = new FileInfo(tempPath + "Description.txt");
            StreamWriter sw = theSourceFile.CreateText();
            sw.WriteLine(userInputText);
            sw.Close();
            fileList.Add(theSourceFile.FullName);

            theSourceFile = new FileInfo(tempPath + "LaunchInfo.txt");
            sw = theSourceFile.CreateText();
            sw.WriteLine(launchInfoText);
            sw.Close();
            fileList.Add(theSourceFile.FullName);

            if (File.Exists(hostFile))
                fileList.Add(hostFile);

            addDirectory(context, fileList);

            addFile(context, fileList);

            if (FileUtil.Progress != null)
            {
                //increase by 3 from the new calculated report file count
                FileUtil.Progress.setProgressMax(3 * fileList.Count);
                FileUtil.Progress.setProgressStep(1);
                FileUtil.Progress.increaseProgress();
            }

            addMemoryDump(context, fileList);
            addSystemInfo(fileList, sysInfo);

            String ownLogFile = getOwnLogFileLocation();
            if (ownLogFile != null && File.Exists(ownLogFile))
                fileList.Add(ownLogFile);

            return removePrivateFiles(fileList, excludeList);
        }
    }
}
