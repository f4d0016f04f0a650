using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using log4net;

using Microsoft.Win32.SafeHandles;

namespace com.calranex.uc.ucsf.ProblemReportingTool.@file
{
    /// <summary>
    /// Writes a memory dump of another process to the temp folder through dbghelp.
    /// </summary>
    public class MemoryDumper
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(MemoryDumper));

        private const uint MiniDumpNormal = 0x00000000;
        private const uint MiniDumpWithFullMemory = 0x00000002;

        [DllImport("dbghelp.dll", SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeFileHandle hFile,
                                                     uint dumpType, IntPtr exceptionParam,
                                                     IntPtr userStreamParam, IntPtr callbackParam);

        /// <summary>
        /// A dump type of 0 writes the full memory, as the launch info reports it ("Full"); any
        /// other type writes a mini dump. Returns the dump file, or null when it was not written.
        /// </summary>
        public static String MiniDumpToFile(int pid, int dumpType, Hashtable launchContext)
        {
            String dumpFile = null;
            try
            {
                Process process = Process.GetProcessById(pid);
                dumpFile = Path.GetTempPath() + process.ProcessName + "_" + pid + ".dmp";
                logger.Info("Writing " + (dumpType == 0 ? "full" : "mini") + " memory dump of process " + pid + " to " + dumpFile);

                using (FileStream fs = new FileStream(dumpFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
                {
                    if (!MiniDumpWriteDump(process.Handle, (uint)pid, fs.SafeFileHandle,
                                           dumpType == 0 ? MiniDumpWithFullMemory : MiniDumpNormal,
                                           IntPtr.Zero, IntPtr.Zero, IntPtr.Zero))
                    {
                        logger.Error("MiniDumpWriteDump failed, error " + Marshal.GetLastWin32Error());
                        dumpFile = null;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("There was an error creating a memory dump of process " + pid, e);
                dumpFile = null;
            }
            return dumpFile;
        }
    }
}
