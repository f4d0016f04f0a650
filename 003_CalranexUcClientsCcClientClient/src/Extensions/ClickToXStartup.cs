using System;
using System.Reflection;
using log4net;
using Calranex.Uc.CUCExtensionProvider.LocalServer;
using ICUCExtensionProviderLib;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util.Native;
using Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall;
using CommonNativeMethods = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils.NativeMethods;
using ILog = log4net.ILog;

namespace Calranex.Uc.Clients.CcClient.Client.Extensions
{
  /// <summary>
  /// In charge of click-to-call startup.
  /// </summary>
  public static class ClickToXStartup
  {
    #region Attributes

    /// <summary>
    /// A logging object passed to all the new instances of service locator
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Provider for functions that allow the local server to interact with CUP.
    /// </summary>
    private static CUCExtensionProviderLocalServer ExtensionServer = null;

    /// <summary>
    /// Keeps track of whether or not the CUCMessenger DLL has been properly loaded.
    /// </summary>
    private static bool OfficeIntegrationModuleLoaded = false;

    //define the named semaphore for the extension server
    private const string semaphoreName = @"Global\Calranex.ClickToCall";
    /// <summary>
    /// Stays IntPtr.Zero until the extension server raises OnLoaded. Release only acts when the
    /// handle is set.
    /// </summary>
    private static IntPtr hSem = IntPtr.Zero;

    // initialise to 1 as this application is only designed to have one server
    private static int semCount = 1;

    #endregion

    /// <summary>
    /// Helper method to create a semaphore to insure only one extension server
    /// is started per machine.
    /// </summary>
    private static void CreateExtensionServerSemaphore()
    {
      try
      {
        // The semaphore is created with an initial count of 0 and a maximum of semCount (1).
        // Failure is only logged, and startup continues.
        hSem = CommonNativeMethods.CreateSemaphore(IntPtr.Zero, 0, semCount, semaphoreName);
      }
      catch (Exception e)
      {
        log.Error("Exception while creating the extension server semaphore", e);
      }

      return;
    }

    /// <summary>
    /// Helper method to release the semaphore being used by the extension server.
    /// </summary>
    private static void ReleaseExtensionServerSemaphore()
    {
      try
      {
        if (hSem != IntPtr.Zero)
        {
          // Releases semCount (1), which brings the count back to the maximum, and then closes the
          // handle.
          if (CommonNativeMethods.ReleaseSemaphore(hSem, semCount, IntPtr.Zero) == false)
          {
            log.Warn("ReleaseSemaphore() failed");
          }
          else
            log.Debug("Semaphore released correctly.");
          if (CommonNativeMethods.CloseHandle(hSem) == false)
          {
            log.Warn("CloseHandle() failed");
          }
          else
            log.Debug("Semaphore handle closed correctly.");

          // Reset even if release or close failed, so a second call does nothing.
          hSem = IntPtr.Zero;
        }
      }
      catch (Exception e)
      {
        log.Error("Exception while destroying the semaphore", e);
      }

      return;
    }

    /// <summary>
    /// Overridden ClickToCall start point, which uses the default extension provider which is provided by 
    /// CUCExtensionProviderClientFunctionsImpl class.
    /// </summary>
    public static void StartClickToCommunicateExtensionProviderServer()
    {
      // Start the ClickToCall extension provider server.
      StartClickToCommunicateExtensionProviderServer(new CUCExtensionProviderClientFunctionsImpl());
    }

    /// <summary>
    /// Starts the CUC Extension Provider Server.
    /// </summary>
    /// <param name="functions">A CUCCCClientFunctions object.</param>
    public static void StartClickToCommunicateExtensionProviderServer(CUCExtensionProviderClientFunctions functions)
    {
      try
      {
        // A second start while a server already exists is ignored.
        if (ExtensionServer == null)
        {
          if (functions != null)
          {
            ExtensionServer = new CUCExtensionProviderLocalServer(functions);
            // The handler is attached before Startup so the OnLoaded event is not missed.
            ExtensionServer.OnLoaded += ExtensionServerOnLoaded;
            ExtensionServer.Startup();
          }
          else
          {
            log.Error("Extension Provider Client Functions interface was not specified.  Unable to start extension server...");
          }
        }
      }
      catch (Exception e)
      {
        log.Error("Exception while starting CUCExtensionProvider", e);
        // On failure the server reference is cleared so a later start can try again.
        ExtensionServer = null;
      }
    }

    /// <summary>
    /// Shuts down the CUC Extension Provider Server.
    /// </summary>
    public static void ShutdownClickToCommunicateExtensionProviderServer()
    {
      try
      {
        if (ExtensionServer != null)
        {
          // CUCMessenger is stopped and the semaphore released before the server itself is shut
          // down.
          StopCUCMessenger();
          
          ExtensionServer.OnLoaded -= ExtensionServerOnLoaded;
          ExtensionServer.ShutDown();
          ExtensionServer = null;
        }
      }
      catch (Exception e)
      {
        log.Error("Exception while starting CUCExtensionProvider", e);
        ExtensionServer = null;
      }
    }

    /// <summary>
    /// Starts the CUC Messenger process, which is responsible for loading the CUC Messenger DLL.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The attributes of EventArgs.</param>
    private static void ExtensionServerOnLoaded(object sender, EventArgs e)
    {
      // The semaphore is created even when office integration is disabled.
      CreateExtensionServerSemaphore();

      if (ClickToCallRegistryHelper.IsOfficeIntegrationEnabled(true))
      {
        log.Info("Office Integration is Enabled - loading CUCMessenger DLL");
        try
        {
          NativeMethods.StartCUCMessenger();

          // Set only after StartCUCMessenger returns without an exception, so StopCUCMessenger
          // only calls into the DLL when it was really started.
          OfficeIntegrationModuleLoaded = true;

          CreateOutlookRegistrySettings();
        }
        catch (Exception exception)
        {
          log.Error("Exception while starting CUCMessenger", exception);
        }
      }
      else
      {
        log.Info("Office Integration is NOT Enabled - NOT loading CUCMessenger DLL");
      }
    }

    /// <summary>
    /// Method used to freeup memory and shut things down.
    /// </summary>
    private static void StopCUCMessenger()
    {
      try
      {
        if (OfficeIntegrationModuleLoaded)
        {
          NativeMethods.StopCUCMessenger();
        }
      }
      catch (Exception e)
      {
        log.Error("Exception while stopping CUCMessenger", e);
      }

      // The semaphore is released even if stopping CUCMessenger threw an exception.
      ReleaseExtensionServerSemaphore();
    }

    /// <summary>
    /// Method used to create the necessary registry settings in the OutlookSettings key.
    /// These settings are used maintain the appropriate Outlook settings.
    /// such as emphasised text.
    /// </summary>
    private static void CreateOutlookRegistrySettings()
    {
      ClickToXOutlookConfigurator.ConfigureRegistrySettings();
    }
  }
}
