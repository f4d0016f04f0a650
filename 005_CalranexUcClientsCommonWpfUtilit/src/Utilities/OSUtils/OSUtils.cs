/*
 * Reports the bitness of the Windows installation and of processes. Is64Bit asks WMI for the
 * operating system's architecture once and caches the answer in a nullable static flag.
 * GetProcessBitType combines the pointer size of the running process with a native Wow64 check on
 * the process passed in. GetCurrentProcessBitType applies that check to the current process.
 * Failures are logged and mapped to false or ProcessBitType.Unknown instead of being thrown.
 */
using System;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;
using System.Management;
using log4net;
using System.Reflection;          

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.OSUtils
{
    /// <summary>
    /// OS related utility methods
    /// </summary>
    public class OSUtils
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Null means the WMI query has not run yet. Once set, the stored value is returned on
        /// every later call, including a false that came from a failed query.
        /// </summary>
        private static bool? Is64BitFlag = null;
        /// <summary>
        /// Checks if the current Windows OS is 64Bit 
        /// </summary>
        /// <returns></returns>
        public static bool Is64Bit()
        {
            if (!Is64BitFlag.HasValue)
            {
                Is64BitFlag = is64bitTest();
            }
            return Is64BitFlag.Value;
        }
        private static bool is64bitTest()
        {
            log.Info("About to check the architecture of Windows...");
            try
            {
                // using WMI here...
                ManagementScope scope = new ManagementScope(@"\root\cimv2");

                // compose the enumeration options - with 1 sec timeout.
                EnumerationOptions opts = new EnumerationOptions();
                // The one-second timeout and ReturnImmediately limit how long the query and its
                // enumeration may wait.
                opts.Timeout = new TimeSpan(0, 0, 1);
                opts.ReturnImmediately = true;

                // query for Windows OS Architecture...
                WqlObjectQuery objWQLQuery = new WqlObjectQuery("SELECT OSArchitecture FROM Win32_OperatingSystem");
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(scope, objWQLQuery, opts);
                ManagementObjectCollection managementObjectMemoryStatusCollected = null;
                try
                {
                    // Results are read as they are enumerated. The first OSArchitecture text
                    // containing 64, such as "64-bit", ends the search with true. "32-bit" does
                    // not match, and an empty result falls through to false.
                    managementObjectMemoryStatusCollected = objSearcher.Get();
                    foreach (ManagementObject managementObject in managementObjectMemoryStatusCollected)
                    {
                        string architecture = managementObject["OSArchitecture"].ToString();
                        if (architecture.Contains("64"))
                        {
                            log.Info("The windows platform is a 64-bit version.");
                            return true;
                        }
                    }
                }
                catch (ManagementException managementException)
                {
                    // A WMI failure is logged and the method falls through to the false return, so
                    // an error reads the same as a system that is not 64-bit.
                    log.Warn("An error occurred processing WMI query for Win32_OperatingSystem, cannot read memory values", managementException);
                }
            }
            catch (InvalidCastException icEx)
            {
                log.Warn("Exception occurred reading hardware information", icEx);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                // COM errors from WMI also end in false and the same "not a 64-bit version" log
                // line below.
                log.Error("An error occurred trying to log hardware information", comEx);
                log.Error("This error may be cause by the WMI (Windows Management Instrumentation) being disabled, please check the WMI service in Control Panel");
            }
            log.Info("The windows platform is not a 64-bit version.");
            return false;
        }

        /// <summary>
        /// Gets the Process Bit type of the current process
        /// </summary>
        /// <returns>A <see cref="ProcessBitType"/></returns>
        public static ProcessBitType GetCurrentProcessBitType()
        {
            return GetProcessBitType(System.Diagnostics.Process.GetCurrentProcess());
        }

        /// <summary>
        /// Gets the Process Bit type of the specified process
        /// </summary>
        /// <param name="process">A process on the current OS</param>
        /// <returns>A <see cref="ProcessBitType"/></returns>
        public static ProcessBitType GetProcessBitType(System.Diagnostics.Process process)
        {
            // Starts as Unknown, which is what is returned for a null process or an unexpected
            // pointer size.
            ProcessBitType bitType = ProcessBitType.Unknown;
            if (process != null)
            {
                // IntPtr.Size tells the bitness of the current process, not of the process passed
                // in. If the current process is 64-bit, the process passed in is checked for
                // Wow64 emulation.
                if (IntPtr.Size == 8)
                {
                    // From a 64-bit process, a target running under Wow64 is a 32-bit process on
                    // 64-bit Windows; any other target is native 64-bit.
                    bitType = IsWow64Process(process) ? ProcessBitType.WoW64Bit : ProcessBitType.Win64Bit;
                }
                else
                {
                    if (IntPtr.Size == 4)
                    {
                        // From a 32-bit process, Wow64 for the target means it runs on 64-bit
                        // Windows; otherwise it is reported as Win32Bit.
                        if (IsWow64Process(process))
                        {
                            bitType = ProcessBitType.WoW64Bit;
                        }
                        else
                        {
                            bitType = ProcessBitType.Win32Bit;
                        }
                    }
                    else
                    {
                        log.ErrorFormat("An unexpected integer size {0} was encountered for process {1}", IntPtr.Size, process.ProcessName);
                        bitType = ProcessBitType.Unknown;
                    }
                }
            }
            else
            {
                log.Error("A null Process was specified");
                bitType = ProcessBitType.Unknown;
            }
            return bitType;
        }

        /// <summary>
        /// Checks if the specified process is running in Windows on Windows 64 bit emulation
        /// </summary>
        /// <param name="p">The process to check</param>
        /// <returns>True is the Process is running via Wow64 emulation, false otherwise.</returns>
        private static bool IsWow64Process(System.Diagnostics.Process p)
        {
            // Defaults to false, so every failure path reports the process as not running under
            // Wow64.
            bool retVal = false;
            if (p != null)
            {
                // The export is looked up first, so the native function is only called when
                // kernel32.dll provides it. Without it, the check ends with false.
                if (NativeMethods.DoesNativeMethodExist("kernel32.dll", "IsWow64Process"))
                {
                    // The native call reports success through its return value and the Wow64
                    // answer through the out parameter. On failure, retVal is forced back to false
                    // and the Win32 error code is logged.
                    if (NativeMethods.IsWow64Process(p.Handle, out retVal))
                    {
                        if (retVal)
                        {
                            log.DebugFormat("Process \"{0}\" is a Wow64Process", p.ProcessName);
                        }
                        else
                        {
                            log.DebugFormat("Process \"{0}\" is not a Wow64Process", p.ProcessName);
                        }
                    }
                    else
                    {
                        log.WarnFormat("IsWow64Process failed on process \"{0}\" with error code {1}", p.ProcessName, System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                        retVal = false;
                    }
                }
                else
                {
                    log.WarnFormat("IsWow64Process is not available in the current operating system");
                    retVal = false;
                }
            }
            else
            {
                log.Error("A null Process was specified");
                retVal = false;
            }

            return retVal;
        }
    }
}
