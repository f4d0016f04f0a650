/*
 * Writes diagnostic details about the running process to the log in a fixed order: environment
 * values first, then hardware details read through WMI, then attributes of this assembly. Only the
 * hardware step sits inside handlers, so a WMI failure is logged and the sequence carries on. An
 * exception from either of the other two steps reaches the caller of DoStartupLogging.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;       // This is required for the COM exceptions.

using System.Reflection;
using log4net;

using Calranex.Uc.Clients.CcClient.Client.AssemblyAttributes;

namespace Calranex.Uc.Clients.CcClient.Client.Logging
{
  /// <summary>
  /// This class is responsible for logging various information about the running environment of CCCP.
  /// </summary>
  public class EnvironmentInformationLogger
  {
    /// <summary>
    /// Specifies the handle to the logger to use to log the events.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Performs the start up logging sequence.
    /// </summary>
    public static void DoStartupLogging()
    {
      // Perform the information logging.
      LogEnvironmentInformation();

      // The COMException and general Exception handlers write the same two messages, so any
      // failure in the hardware step ends up in the log the same way.
      try
      {
        LogHardwareInformation();
      }
      catch (COMException cce)
      {
        log.Error("An error occured trying to log hardware infomation", cce);
        log.Error("This error may be cause by thw WMI (Windows Management Instrumentation) being disabled, " +
          "please check the WMI service in Control Panel");
      }
      catch (Exception e)
      {
        log.Error("An error occured trying to log hardware infomation", e);
        log.Error("This error may be cause by thw WMI (Windows Management Instrumentation) being disabled, " +
          "please check the WMI service in Control Panel");
      }

      // This call is outside the try block, so its exceptions are not caught here.
      LogAssemblyInformation();
    }

    /// <summary>
    /// Logs the system hardware information, such as computer model and total physical memory.
    /// </summary>
    private static void LogHardwareInformation()
    {
      string computerModel = "";
      string processorName = "";
      double memSize = 0;
      
      try
      {
        // Both queries run in the local root\cimv2 namespace through this one scope.
        ManagementScope scope = new ManagementScope(@"\root\cimv2");

        EnumerationOptions queryOption = new EnumerationOptions();
        // A one-second timeout bounds how long the enumeration waits for results, and
        // ReturnImmediately lets Get return before all rows are gathered.
        queryOption.Timeout = new TimeSpan(0, 0, 1);
        queryOption.ReturnImmediately = true;

        // The machine name is concatenated into the WHERE clause so that only the local computer's
        // row is selected.
        WqlObjectQuery query =
          new WqlObjectQuery("SELECT model, totalphysicalmemory FROM Win32_ComputerSystem where name='" + System.Environment.MachineName + "'");
        ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query, queryOption);
        ManagementObjectCollection moCollection = null;

        try
        {
          moCollection = searcher.Get();

          // If the query matches several rows, each one is logged, and the locals end up holding
          // the last row's values.
          foreach (ManagementObject moElement in moCollection)
          {
            computerModel = moElement["model"].ToString();
            // Convert.ToInt64 throws InvalidCastException for a value it cannot convert, and the
            // outer handler catches it.
            memSize = Convert.ToInt64(moElement["totalphysicalmemory"]);

            log.Info("Computer Model is [" + computerModel + "]");
            // Dividing by 1.073741824e+09 (2^30) turns bytes into gigabytes; for example,
            // 8589934592 bytes logs as 8.
            log.Info("Total Machine Memory [" + (memSize / 1.073741824e+09) + "] GigaBytes");
          }
        }
        catch (ManagementException me)
        {
          log.Error("An error occured processing WMI query for Win32_ComputerSystem, cannot read memory values", me);
        }

        // This query has no filter, so one line is logged for each processor that WMI reports.
        WqlObjectQuery query2 =
          new WqlObjectQuery("SELECT name FROM Win32_Processor");
        ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(scope, query2, queryOption);
        ManagementObjectCollection moCollection2 = null;

        try
        {
          moCollection2 = searcher2.Get();

          foreach (ManagementObject moElement in moCollection2)
          {
            processorName = moElement["Name"].ToString();

            log.Info("Processor name is [" + processorName + "].");
          }
        }
        catch (ManagementException me)
        {
          log.Error("An error occured processing WMI query for Win32_ComputerSystem, cannot read memory values", me);
        }
      }
      catch (System.InvalidCastException ice)
      {
        // A cast failure in either query ends both queries and is logged at Info level, not Error.
        log.Info("Exception occured reading hardware information", ice);
      }
    }

    /// <summary>
    /// Logs the system environment variable that may be relavent to operation.
    /// </summary>
    private static void LogEnvironmentInformation()
    {
      // DateTime.Now is local time, formatted by the current culture.
      log.Info("Current Time [" + System.DateTime.Now + "].");
      log.Info("Machine Name [" + System.Environment.MachineName + "].");
      log.Info("Operating System [" + System.Environment.OSVersion + "].");
      log.Info("User Domain [" + System.Environment.UserDomainName + "].");
      log.Info("User Login Name [" + System.Environment.UserName + "].");
      log.Info(".NET Version Number [" + System.Environment.Version.ToString() + "].");
    }

    /// <summary>
    /// Logs the assembly level information of the CCCP.
    /// </summary>
    private static void LogAssemblyInformation()
    {
      // The name and attributes are read from the assembly that contains this class.
      Assembly exeAssembly = Assembly.GetExecutingAssembly();
      AssemblyName assemblyName = exeAssembly.GetName();

      AssemblyBuildNumberAttribute buildNumberAttribute =
          (AssemblyBuildNumberAttribute)Attribute.GetCustomAttribute(exeAssembly,
          typeof(AssemblyBuildNumberAttribute));

      log.Info("CultureInfo [" + assemblyName.CultureInfo.ToString() + "].");
      log.Info("Flags [" + assemblyName.Flags.ToString() + "].");
      log.Info("FullName [" + assemblyName.FullName.ToString() + "].");
      log.Info("HashAlgorithm [" + assemblyName.HashAlgorithm.ToString() + "].");
      log.Info("Name [" + assemblyName.Name.ToString() + "].");
      log.Info("ProcessorArchitecture [" + assemblyName.ProcessorArchitecture.ToString() + "].");
      log.Info("Version [" + assemblyName.Version.ToString() + "-" + buildNumberAttribute.BuildNumber + "].");
      log.Info("VersionCompatibility [" + assemblyName.VersionCompatibility.ToString() + "].");
    }
  }
}
