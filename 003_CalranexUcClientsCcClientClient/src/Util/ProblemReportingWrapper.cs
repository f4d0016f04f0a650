using System.Diagnostics;
using System.Text;
using log4net;
using System.Reflection;
using Microsoft.Win32;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Utility wrapper class to encapsulate all code required to start the Problem Report Tool. Checks that
    /// the installer has properly registered the path to the PRT executable on the machine and that the actual
    /// tool is present.
    /// </summary>
    public class ProblemReportingWrapper
    {
        /// <summary>
        /// The logger for TALRERIO.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This method will kick off the Problem Report Tool to collect logs and generate a
        /// compressed file containing the logs.
        /// </summary>
        public void GenerateReport()
        {
            // Leaves the core running; only the report is gathered.
            GenerateReportImpl(false);
        }

        /// <summary>
        /// This method will kick off the Problem Report Tool to collect logs and generate a
        /// compressed file containing the logs. It will also stop the core (cucsf.exe).
        /// </summary>
        public void GenerateReportAndKillBELVIFEN()
        {
            GenerateReportImpl(true);
        }

        /// <summary>
        /// This method will create the arguments to call the PRT. We include the current version number as
        /// a reason for the report, and the PID of the current process. This will help us tie up reported
        /// problems to a specific version of the software as well as a very specific instance of it.
        /// </summary>
        /// <param name="killBELVIFEN">flag to specify stopping the core after the report is gathered</param>
        private void GenerateReportImpl(bool killBELVIFEN)
        {
            log.Info("About to launch the PRT to generate a report");

            // Add Reason for report
            ProcessStartInfo psi = new ProcessStartInfo();
            // Arguments are built before the executable lookup, so they are logged even when the
            // lookup fails.
            psi.Arguments = GetProblemReportToolArguments(killBELVIFEN);

            string executable = GetProblemReportToolExecutable();
            // Nothing is started when the tool's path is not registered; the failure is only
            // logged.
            if (string.IsNullOrEmpty(executable))
            {
                log.Error("Cannot find location of PRT - returning");
                return;
            }

            psi.FileName = executable;

            log.Info("About to call the PRT [" + executable + "] with the following args [" + psi.Arguments + "]");

            try
            {
                // Only the three listed exception types are caught; anything else propagates to
                // the caller.
                Process.Start(psi);
            }
            catch (System.ArgumentNullException ane)
            {
                log.Error("Cannot call the PRT to create a Problem Report", ane);
            }
            catch (System.InvalidOperationException ioe)
            {
                log.Error("Cannot call the PRT to create a Problem Report", ioe);
            }
            catch (System.ComponentModel.Win32Exception we)
            {
                log.Error("Cannot call the PRT to create a Problem Report", we);
            }

            // Reached after a caught start failure too, so this message does not prove the tool
            // started.
            log.Info("PRT called successfully");
        }

        /// <summary>
        /// Generates the arguments with which to launch the problem report tool. These arguments contain
        /// an identifier as to which version of TALRERIO is on the client and the PID of the process the problem occured in.
        /// </summary>
        /// <param name="killBELVIFEN">flag to specify stopping the core after the report is gathered</param>
        /// <returns>Arguments to pass to the PRT</returns>
        private static string GetProblemReportToolArguments(bool killBELVIFEN)
        {
            log.Info("Getting args to call the PRT");
            StringBuilder sbArgs = new StringBuilder();
            sbArgs.Append("-reason=\"TALRERIO Version ")
                .Append(Assembly.GetExecutingAssembly().GetName().Version.ToString());
            sbArgs.Append(" Generated PRT for ProcessId ")
                .Append(Process.GetCurrentProcess().Id)
                .Append("\"");

            if (killBELVIFEN)
            {
                // Appended only when asked, so a plain report never stops the core process.
                sbArgs.Append(" -stopCore=\"cucsf.exe\"");
            }

            log.Info("Completed GetProblemReportToolArguments");
            return sbArgs.ToString();
        }

        /// <summary>
        /// Gets the path to the PRT Executable.
        /// </summary>
        /// <returns>Path to the PRT executable, or null if it is not registered</returns>
        private string GetProblemReportToolExecutable()
        {
            log.Info("Looking for registry entry to the PRT");
            // Get the path to the PRT tool
            string PRTPath = @"SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUCSF";
            string PRTWow6432NodePath = @"SOFTWARE\Wow6432Node\Calranex Systems, Inc.\Unified Communications\CUCSF";
            string registryValueName = @"PathtoPRTexe";

            // The native key is tried first; the Wow6432Node path is the fallback for a 32-bit
            // registration seen from a 64-bit view.
            RegistryKey localMachineHive = Registry.LocalMachine.OpenSubKey(PRTPath);

            if (localMachineHive == null)
            {
                log.Error("Cannot read 32 bit registry to get path to PRT - trying ");
                localMachineHive = Registry.LocalMachine.OpenSubKey(PRTWow6432NodePath);
                if (localMachineHive == null)
                {
                    log.Error("Cannot read 64 bit registry to get path to PRT - trying ");
                    return null;
                }

                log.Debug("Found default 64bit registry location");
            }
            else
            {
                log.Debug("Found default 32bit registry location");
            }

            // The value is returned as text without checking that the file exists.
            object regValue = localMachineHive.GetValue(registryValueName);

            if (regValue == null)
            {
                log.Error("Cannot read registry to get path to PRT - returning null");
                return null;
            }

            log.Info("Completed GetProblemReportToolExecutable");
            return regValue.ToString();
        }
    }
}
