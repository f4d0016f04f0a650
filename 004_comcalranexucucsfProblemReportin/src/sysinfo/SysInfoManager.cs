/*
 * Gathers system information on background threads as soon as it is constructed and turns the
 * results into report files. Four local threads fill the hardware, registry/environment and WMI
 * strings and write a directory listing, while WindowsUtilsInfo runs further threads that report
 * their start and end through events. A shared counter, changed under lock(this), tracks
 * outstanding workers. Callers poll isReady; the first call that finds the counter at zero, or is
 * forced, writes SystemInfo.txt from the collected strings and marks the manager done. Only after
 * that does getInfoList return the file paths.
 */
using System.Collections;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using com.calranex.uc.ucsf.ProblemReportingTool.@file;
using com.calranex.uc.ucsf.ProblemReportingTool.GUI;
using log4net;
using Microsoft.Win32;
using System;
using System.Threading;
using Ionic.Zip;
using log4net.Layout;


using System.Management;

namespace com.calranex.uc.ucsf.ProblemReportingTool.sysinfo {
    public class SysInfoManager
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(SysInfoManager));

        /// <summary>
        /// Exposed through Tab so other collectors such as RegistryEnvironmentInfo indent their
        /// lines the same way.
        /// </summary>
        private static readonly String tab = "\t";
        public static String Tab
        {
            get { return SysInfoManager.tab; }
        }

        /// <summary>
        /// Volatile because getInfoList may read it on a different thread from the one that set it
        /// in getSystemInfoReady.
        /// </summary>
        private volatile bool done;
        /// <summary>
        /// Incremented for each worker before it is started and decremented when it ends, so
        /// isReady sees zero only once every worker has finished.
        /// </summary>
        private volatile int counter;

        /// <summary>
        /// Set to empty in the constructor, so a worker that throws leaves an empty section. Null
        /// is reachable only if a gatherer returns null, and makeSystemInfoString then writes an
        /// error line in its place.
        /// </summary>
        protected string HardwareInfoString;
        protected string RegistryInfoString;
        protected string WMIInfoString;

        /// <summary>
        /// Static and computed once from the temp path, so every instance writes to, and
        /// overwrites, the same file; DirectoryInfoFile works the same way.
        /// </summary>
        private static readonly String systemInfoFile = System.IO.Path.GetTempPath() + "SystemInfo.txt";
        public static String SystemInfoFile
        {
            get { return SysInfoManager.systemInfoFile; }
        }
        private static readonly String directoryInfoFile = System.IO.Path.GetTempPath() + "DirectoryInfo.txt";
        public static String DirectoryInfoFile
        {
            get { return SysInfoManager.directoryInfoFile; }
        }
        /// <summary>
        /// Paths handed back through getInfoList: the directory thread adds DirectoryInfo.txt when
        /// it finishes, and getSystemInfoReady adds SystemInfo.txt.
        /// </summary>
        private ArrayList FileList;

        private BELVIFENDirectoryInfo directoryInfo = new BELVIFENDirectoryInfo();
        private HardwareInfo hardwareInfo;
        internal HardwareInfo HardwareInfo1
        {
            get { return hardwareInfo; }
        }
        private WindowsUtilsInfo winUtilsInfo;
        internal WindowsUtilsInfo WinUtilsInfo
        {
            get { return winUtilsInfo; }
        }
        internal BELVIFENDirectoryInfo DirectoryInfo
        {
            get { return directoryInfo; }
        }
        private RegistryEnvironmentInfo registryEnvironmentInfo = new RegistryEnvironmentInfo();
        internal RegistryEnvironmentInfo RegistryEnvironmentInfo
        {
            get { return registryEnvironmentInfo; }
        }

        /// <summary>
        /// Every field must be set before startWorkerThreads runs, because the threads it starts
        /// use hardwareInfo, registryEnvironmentInfo, directoryInfo and the string fields at once.
        /// </summary>
        public SysInfoManager()
        {
            logger.Info("Starting SysInfoManager...");
            this.WMIInfoString = string.Empty;
            this.RegistryInfoString = string.Empty;
            this.HardwareInfoString = string.Empty;
            this.done = false;
            this.FileList = new ArrayList();
            this.hardwareInfo = new HardwareInfo();
            this.winUtilsInfo = new WindowsUtilsInfo();
            // The utility threads are counted through these events as they start and finish, so
            // they count toward readiness like the local workers.
            winUtilsInfo.IncCount += new WindowsUtilsInfo.incrementSystemCounter(this.incrementCounter);
            winUtilsInfo.DecCount += new WindowsUtilsInfo.decrementSystemCounter(this.decrementCounter);
            startWorkerThreads();
        }

        private void startWorkerThreads()
        {
           try
          {
                //start Worker Threads that gather the type of info we care about
                this.winUtilsInfo.startWindowsUtilsThreads();

                Thread HardwareInfoThread = new Thread(new ThreadStart(launchHardwareInfoThread));
                this.incrementCounter();
                HardwareInfoThread.Start();
                
                Thread RegistryInfoThread = new Thread(new ThreadStart(launchRegistryAndEnvironmentalVarInfoThread));
                this.incrementCounter();
                RegistryInfoThread.Start();
                
                Thread WMIInfoThread = new Thread(new ThreadStart(launchWMIInfoThread));
                this.incrementCounter();
                WMIInfoThread.Start();
                
                Thread DirectoryInfoThread = new Thread(new ThreadStart(launchBELVIFENDirectoryInfoThread));
                this.incrementCounter();
                DirectoryInfoThread.Start();
                
            }
            catch (Exception e)
            {
               // If starting one thread throws, the threads already started still run and
               // decrement, but the later ones are never counted or started.
               logger.Error("Error starting SysInfo worker threads", e);
            }
        }

        /// <summary>
        /// Each launch method decrements in finally, so a worker that throws still counts as
        /// finished.
        /// </summary>
        private void launchRegistryAndEnvironmentalVarInfoThread()
        {
            try
            {
                // Named only when unnamed, so the name identifies the worker in thread-aware log
                // output.
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = "Registry & Environment Variables thread";

                logger.Info("Launching worker thread: Registry & Environment Variables");
                RegistryInfoString += registryEnvironmentInfo.gatherRegistryAndEnvInfo();

            }
            catch (Exception e)
            {
                logger.Error("There was an error accessing Registry and Hardware information", e);
            }
            finally
            {
                this.decrementCounter();
            }
        }

        private void launchHardwareInfoThread()
        {
            try
            {
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = "HardwareInfo thread";


                logger.Info("Launching worker thread: HardwareInfo");
                HardwareInfoString = hardwareInfo.getHardWareInfo();
            }
            catch (Exception e)
            {
                logger.Error("There was an error gathering hardware info", e);
            }
            finally
            {
                this.decrementCounter();
            }
        }



        private void launchWMIInfoThread()
        {
            try
            {
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = "WMIInfo thread";


                logger.Info("Launching worker thread: WMIInfo");
                WMIInfoString = hardwareInfo.getWMIInfo();

            }
            catch (Exception e)
            {
                logger.Error("There was an error gathering WMI info", e);
            }
            finally
            {
                decrementCounter();
            }
        }


        private void launchBELVIFENDirectoryInfoThread()
        {
            try
            {
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = "Dir Listing thread";

                logger.Info("Gathering BELVIFEN Directory Listing");
                // The directory listing goes to its own file rather than into SystemInfo.txt.
                String dirListStr = directoryInfo.createDirectoryListing();
                writeFile(directoryInfoFile, dirListStr);
                if (FileList != null)
                    FileList.Add(directoryInfoFile);

            }
            catch (Exception e)
            {
                logger.Error("There was an error getting directory listings", e);
            }
            finally
            {
                this.decrementCounter();
            }
        }

        /// <summary>
        /// Returns null until the summary file has been written, which is how addSystemInfo tells a
        /// failed or unfinished run from a completed one.
        /// </summary>
        public ArrayList getInfoList()
        {
            if (this.done)
                return this.FileList;

            return null;
        }




        /// <summary>
        /// Returns the path on success and null when writing throws an IOException. The writer is
        /// opened before the try, so an error while opening propagates to the caller instead of
        /// producing null.
        /// </summary>
        private String writeFile(String name, String content)
        {
            TextWriter file = new StreamWriter(name);
            try
            {
                logger.Info("Creating file: " + Path.GetFileName(name));

                file.WriteLine(content);
                file.Close();

            }
            catch (IOException e)
            {
                logger.Error("Error creating file: " + name + "\n", e);
                return null;
            }
            finally
            {
                if (file != null)
                    file.Close();
            }

            return name;
        }


        private void decrementCounter()
        {
            lock (this)
            {
                this.counter--;
            }
        }

        private void incrementCounter()
        {
            lock (this)
            {
                this.counter++;
            }
        }

        /// <summary>
        /// Returns false while workers are outstanding. With force, or once the count is zero, it
        /// delegates to getSystemInfoReady, which always answers true, so true does not by itself
        /// mean the file was written; getInfoList tells that. The write happens inside the lock, so
        /// concurrent callers cannot both write the file.
        /// </summary>
        public Boolean isReady(Boolean force)
        {
            lock (this)
            {
                if (force || this.counter <= 0)
                    return getSystemInfoReady(force);
            }

            return false;
        }
        /// <summary>
        /// The first call writes SystemInfo.txt once and sets done; later calls find the path
        /// already in FileList and write nothing. If the write fails, done stays false and the path
        /// is not added, so a later call tries again. Forcing sets the counter to zero, so later
        /// unforced calls also pass straight through.
        /// </summary>
        private Boolean getSystemInfoReady(Boolean force)
        {
            //check to see if the file already exists
            if (!FileList.Contains(systemInfoFile))
            {
                //if not, create it and then put it in the list
                if (!done && writeFile(systemInfoFile, makeSystemInfoString()) != null && File.Exists(systemInfoFile))
                {
                    FileList.Add(systemInfoFile);
                    done = true;
                }
                else
                {
                    logger.Error("Error creating systemInfoFile");
                }
            }            
            if (force)
                counter = 0;

            return true;
        }

        /// <summary>
        /// Sections are concatenated in a fixed order: registry and environment, each
        /// WindowsUtilsInfo result in array order, hardware, then WMI. A null entry becomes an
        /// error line so the other sections still appear, while a null Results array is only
        /// logged. An exception stops the build, and the text gathered so far is returned.
        /// </summary>
        private String makeSystemInfoString()
        {
            String rString = string.Empty;
            try
            {
                if (this.RegistryInfoString != null)
                    rString += this.RegistryInfoString;
                else
                    rString += "Error retrieving Registry Info" + Environment.NewLine;

                String[] systemInfo = this.winUtilsInfo.Results;
                if ( systemInfo != null)
                {
                    foreach (String systemListInfo in systemInfo)
                    {
                        if (systemListInfo != null)
                            rString += systemListInfo;
                        else
                            rString += "Error retrieving System Info" + Environment.NewLine;
                    }
                }
                else
                {
                    logger.Error("Windows utils results were null, skipping");
                }


                if (this.HardwareInfoString != null)
                    rString += this.HardwareInfoString;
                else
                    rString += "Error retrieving Hardware Info" + Environment.NewLine;

                if (this.WMIInfoString != null)
                    rString += this.WMIInfoString;
                else
                    rString += "Error retrieving WMI Info" + Environment.NewLine;
            }
            catch (Exception e)
            {
                logger.Error("There was an error making System Info string", e);
            }
            
            return rString;
        }
    }

}
