/*
 * Produces two text sections for the system-info file. getHardWareInfo writes the processor count,
 * the operating-system width and one line per drive. getWMIInfo writes every non-null property of
 * each instance of five WMI classes. Both build a string by concatenation and indent values with
 * SysInfoManager.Tab. Exceptions raised while gathering are logged, and the text collected so far
 * is returned.
 */
using System;
using System.IO;
using System.Management;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.sysinfo
{
    /// <summary>
    /// Builds the hardware part of the system-info file: processors and drives from the framework,
    /// and the machine's devices from WMI.
    /// </summary>
    class HardwareInfo
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(HardwareInfo));

        /// <summary>
        /// The order here is the order of the blocks in the output, and each name is placed
        /// directly into a WQL Select query.
        /// </summary>
        private static readonly String[] wmiClasses = new String[] {
                                "Win32_ComputerSystem",
                                "Win32_Processor",
                                "Win32_PhysicalMemory",
                                "Win32_VideoController",
                                "Win32_SoundDevice"
                        };

        /// <summary>
        /// Any exception returns only what was collected up to that point.
        /// </summary>
        public String getHardWareInfo()
        {
            String rString = string.Empty;
            try
            {
                logger.Info("Gathering Hardware data");
                rString += Environment.NewLine + "Hardware Information" + Environment.NewLine + Environment.NewLine;
                rString += SysInfoManager.Tab + "Processor Count: " + SysInfoManager.Tab + Environment.ProcessorCount + Environment.NewLine;
                rString += SysInfoManager.Tab + "64bit Operating System: " + SysInfoManager.Tab + Environment.Is64BitOperatingSystem + Environment.NewLine;

                rString += Environment.NewLine + "Drives" + Environment.NewLine + Environment.NewLine;
                // A drive that is not ready, such as an empty removable drive, gets only its name
                // and type, because reading its sizes would throw.
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    rString += SysInfoManager.Tab + drive.Name + SysInfoManager.Tab + drive.DriveType;
                    if (drive.IsReady)
                    {
                        // Sizes are raw byte counts, e.g. Free: 1073741824 for one gibibyte.
                        rString += SysInfoManager.Tab + "Free: " + drive.AvailableFreeSpace + SysInfoManager.Tab + "Total: " + drive.TotalSize;
                    }
                    rString += Environment.NewLine;
                }
            }
            catch (Exception e)
            {
                logger.Error("There was an error gathering hardware info: " + e.Message + e.StackTrace);
            }
            return rString;
        }

        /// <summary>
        /// One block per WMI class with every property that has a value; a class that cannot be
        /// queried yields a "not available" line.
        /// </summary>
        public String getWMIInfo()
        {
            String rString = Environment.NewLine + "WMI Information" + Environment.NewLine + Environment.NewLine;
            foreach (String wmiClass in wmiClasses)
            {
                rString += wmiClass + Environment.NewLine;
                // The try sits inside the loop, so a class that fails adds its not-available line
                // and the remaining classes are still queried.
                try
                {
                    logger.Info("Gathering WMI data: " + wmiClass);
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery("Select * From " + wmiClass));
                    // Each instance becomes a block of name: value lines closed by an empty line;
                    // a class with no instances adds only its name.
                    foreach (ManagementObject o in searcher.Get())
                    {
                        foreach (PropertyData property in o.Properties)
                        {
                            // Properties whose value is null are left out rather than printed
                            // empty.
                            if (property.Value != null)
                                rString += SysInfoManager.Tab + property.Name + ": " + SysInfoManager.Tab + property.Value + Environment.NewLine;
                        }
                        rString += Environment.NewLine;
                    }
                }
                catch (Exception e)
                {
                    logger.Error("There was an error gathering WMI data: " + wmiClass, e);
                    // Lines already added for this class stay in place, followed by this line.
                    rString += "WMI info not available" + Environment.NewLine;
                }
            }
            return rString;
        }
    }
}
