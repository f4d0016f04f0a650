/*
 * Starts the desktop client by parsing command-line actions first, then handing control to a
 * single-instance wrapper. In the first process the wrapper launches the WPF application;
 * otherwise it delivers the new command line to the already running instance. Launch sets up
 * logging, the crash handler, the WPF application object and a registry value. It then fills the
 * shared ServiceLocator and loads resource dictionaries in normal mode, or creates only the
 * session service in hidden mode, and blocks in the WPF main loop. The isHidden flag set during
 * parsing picks the mode and is passed to the session service once the WPF Startup event fires.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Calranex.Uc.Clients.CcClient.Client;
using Calranex.Uc.Clients.CcClient.Client.Controller;
using Calranex.Uc.Clients.CcClient.Client.Logging;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using log4net;
using Microsoft.VisualBasic.ApplicationServices;
using Calranex.Uc.Clients.Common.Core.Constants;
using Calranex.Uc.Clients.Common.WpfResourceUtilities.ResourceLoader;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.Main
{
    public class ClientApplication
    {
        private ILog logger = LogManager.GetLogger(typeof(ClientApplication));

        public const string SYSTEM_TRAY_REFERENCE_KEY = "SystemTray";
        private const string AUTOMATIC_DEVICE_SELECTION_MODE_KEY = "AutomaticDeviceSelectionMode";
        private const string EXCLUDED_DEVICES_BELVIFEN_KEY = "ExcludedDevices";
        private const string SDK_SETTINGS_REGISTRY_BELVIFEN_PATH = "SOFTWARE\\Calranex Systems, Inc.\\Client Services Framework\\AdminData";

        /// <summary>
        /// Null until LaunchCommon creates it; InitializeServiceLocator, LoadResources and
        /// StartMainLoop all use it, and BringHubWindowToFront checks it for null.
        /// </summary>
        private Application wpfApplication;
        /// <summary>
        /// Set only while Start parses arguments, before the wrapper runs; Launch reads it to
        /// choose hidden or normal setup and DoStartupActions passes it to the session service.
        /// </summary>
        private bool isHidden;

        [STAThread]
        public static void Main(string[] args)
        {
            new ClientApplication().Start(args);
        }

        public void Start(string[] args)
        {
            // Look for action arguments.
            if (args.Length > 0)
            {
                // Arguments are rejoined with spaces and re-split on action boundaries, so a value
                // the shell broke into several args becomes one value again.
                string allArgs = string.Join(" ", args);
                string ArgsKey = null;
                string ArgsValue = null;

                // An action starts at a '-' that begins an argument, so dashes inside values stay:
                // "-URI im:a@my-company.com" is the action "URI im:a@my-company.com".
                string[] Actions = (" " + allArgs).Split(new string[] { " -" }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string arg in Actions)
                {
                    // Check for an argument value priorly separated by ' ' character
                    int idxFirstSpaceChar = arg.IndexOf(' ');
                    // Only the first space separates key from value, so the value keeps later
                    // spaces: args "-EXCLUDED_SOFTPHONE" "a" "b" give key "EXCLUDED_SOFTPHONE" and
                    // value "a b".
                    if (idxFirstSpaceChar >= 0)
                    {
                        // Split prior to going thru switch
                        ArgsKey = arg.Substring(0, idxFirstSpaceChar);
                        ArgsValue = arg.Substring(idxFirstSpaceChar + 1);
                    }
                    else
                    {
                        // No value, just argument key.
                        ArgsKey = arg;
                        ArgsValue = null;
                    }

                    // Keys match case-insensitively; unknown keys, SHUTDOWN among them, fall
                    // through with no effect here. This parsing runs in every process, including
                    // one that will only pass its command line on to a running instance.
                    switch (ArgsKey.ToUpperInvariant())
                    {
                        case "EMBEDDING":
                            // Returning here skips the single-instance wrapper, so nothing is
                            // launched or forwarded and any later actions are ignored.
                            return;
                        case "START_AGENT_DESKTOP_MODE":
                            this.isHidden = true;
                            break;
                        case "EXCLUDED_SOFTPHONE":
                            // Written under HKEY_LOCAL_MACHINE; ArgsValue is null when the action
                            // came without a value.
                            RegistryHelper.SetStringValue(RegistryBaseKey.HKEY_LOCAL_MACHINE, SDK_SETTINGS_REGISTRY_BELVIFEN_PATH, EXCLUDED_DEVICES_BELVIFEN_KEY, ArgsValue);
                            break;
                        case "URI":
                            // Queued with URIProtocolController before any WPF object exists; an
                            // empty or missing value is dropped.
                            HandleUriProtocolRequest(ArgsValue);
                            break;
                    }
                }
            }

            // Passes the original args, not the parsed actions; the wrapper calls OnStartup in the
            // first process, or delivers the args to the running instance's OnStartupNextInstance.
            new SingleInstanceApplicationWrapper(this).Run(args);
        }

        private void LaunchHidden()
        {
            logger.Info("Launch hidden mode.");
            // Only the session service is created here; the other ServiceLocator entries, the
            // resource dictionaries and the focus handlers stay unset in hidden mode.
            ServiceLocator.Instance.SessionService = new SessionService();
        }

        private void LaunchNormal()
        {
            logger.Info("Launch normal mode.");
            // Must come before LoadResources, because SetTransparency reads
            // ServiceLocator.Instance.SettingsService.
            InitializeServiceLocator();
            LoadResources();

            EnsureTextBoxContentGetsSelectedOnFocusReceived();
        }

        private void Launch(ReadOnlyCollection<string> commandLine)
        {
            // LaunchCommon creates wpfApplication, which both setup paths and the main loop need,
            // so it runs first.
            LaunchCommon(commandLine);

            if (this.isHidden)
            {
                LaunchHidden();
            }
            else
            {
                LaunchNormal();
            }

            // Blocks until the WPF application shuts down; first-time initialization runs from its
            // Startup event.
            StartMainLoop(DoStartupActions);
        }

        private void LaunchCommon(ReadOnlyCollection<string> commandLine)
        {
            // Set up before the first logger call of the launch.
            LogFileManager.InitializeLoggingFramework();
            logger.Info("Application starting");
            EnvironmentInformationLogger.DoStartupLogging();
            LogFileManager.CopyInstallerLogs();

            // Registered before the WPF application is created, so failures from that point on are
            // logged and reported.
            AppDomain.CurrentDomain.UnhandledException += LogUnhandledException;

            wpfApplication = new CcClientApp();

            // Writes "0" to the automatic device selection value on every launch, in both modes.
            TurnOffAutomationDeviceSelectionInBELVIFEN();

            if (commandLine.Count > 0)
            {
                StringBuilder commLine = new StringBuilder();
                // Joins with commas: ["-URI", "im:x"] is logged as "-URI,im:x"; the loop stops one
                // short so the last entry gets no trailing comma.
                for (int i = 0; i < commandLine.Count - 1; i++)
                {
                    commLine.Append(commandLine[i] + ",");
                }
                commLine.Append(commandLine[commandLine.Count - 1]);

                logger.Info("Application has been started with the following command line arguments: " + commLine.ToString());
            }
            else
            {
                logger.Info("Application has been started with no command line arguments.");
            }
        }

        private void StartMainLoop(System.Windows.StartupEventHandler handler)
        {
            logger.Info("About to initialise main WPF loop");
            // Attached before Run because Startup is raised from inside Run.
            wpfApplication.Startup += handler;
            try
            {
                wpfApplication.Run();
            }
            catch (AccessViolationException ex)
            {
                // Only AccessViolationException is caught at this point; other exceptions are not
                // handled here.
                logger.Error("AccessViolationException has occured" + ex);
            }
        }

        private void EnsureTextBoxContentGetsSelectedOnFocusReceived()
        {
            // Class handlers fire for every TextBox and PasswordBox in the application, so any box
            // that gains focus selects all its content.
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotFocusEvent, new RoutedEventHandler(GlobalTextBoxFocusHandler));
            EventManager.RegisterClassHandler(typeof(PasswordBox), UIElement.GotFocusEvent, new RoutedEventHandler(GlobalPasswordBoxFocusHandler));
        }

        private void GlobalTextBoxFocusHandler(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.Focus();
                tb.SelectAll();
            }
        }

        private void GlobalPasswordBoxFocusHandler(object sender, RoutedEventArgs e)
        {
            PasswordBox pb = sender as PasswordBox;
            if (pb != null)
            {
                pb.Focus();
                pb.SelectAll();
            }
        }

        #region Helpers
        private static void HandleUriProtocolRequest(string uriProtocolString)
        {
            if (!string.IsNullOrEmpty(uriProtocolString))
            {
                URIProtocolController.Instance.AddRequest(uriProtocolString);
            }
        }
        
        /// <summary>
        /// Used when another instance starts with no arguments; MainWindow has to be a CustomWindow
        /// or the cast throws.
        /// </summary>
        private void BringHubWindowToFront()
        {
            if (this.wpfApplication != null
                && this.wpfApplication.MainWindow != null)
            {
                ((CustomWindow)this.wpfApplication.MainWindow).BringToFront();
            }
        }

        #region LoggingHelpers

        private void LogUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be any object, so a non-Exception value is logged with a message
            // only.
            if (e.ExceptionObject is Exception)
            {
                logger.Error("Unhandled exception has caused application to terminate", e.ExceptionObject as Exception);
            }
            else
            {
                logger.Error("Unhandled exception of unknown type has caused application to terminate");
            }

            // Possibility to kill BELVIFEN if it related to BELVIFEN.
            new ProblemReportingWrapper().GenerateReportAndKillBELVIFEN();
        }

        #endregion

        private void LoadResources()
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("LoadResources");
            }

            #region load specific Globalisation content (use cultures plugged into the framework)
            // Cultures are set up before any string dictionary loads, since LoadStrings below uses
            // CurrentLanguageCulture.
            CcClientLocalisedResourceLoader.InitializeLanguageAndLocaleCultures();

            ResourceDictionary dict = CreateResourceDictionary(@"/Calranex.Uc.Clients.Common.WpfUtilities", @"component/Resources/Converters/Converters.xaml");
            // WPF searches merged dictionaries from last to first, so each later dictionary
            // overrides equal keys from earlier ones and the add order below matters.
            wpfApplication.Resources.MergedDictionaries.Add(dict);

            dict = CreateResourceDictionary(@"/Calranex.Uc.Clients.Common.WpfUtilities", @"component/Resources/Converters/SelnetiaConverters.xaml");
            wpfApplication.Resources.MergedDictionaries.Add(dict);

            dict = CreateResourceDictionary("/Calranex.Uc.Clients.Common.WpfResourceLibrary", "component/Resources/Styles/SelnetiaStyles/MagicNumbers.xaml");
            wpfApplication.Resources.MergedDictionaries.Add(dict);
            #region load product-specific resources.
            // load library-specific string resources automatically
            CcClientLocalisedResourceLoader.LoadAssemblyStringsAutomatically = true;

            dict = CreateResourceDictionary("/TALRERIO", "component/Resources/Resources.xaml");
            wpfApplication.Resources.MergedDictionaries.Add(dict);
            #endregion

            // load any common skin/event resources 
            CcClientLocalisedResourceLoader.LoadCommonSkin( "SelnetiaSkins");

            dict = CreateResourceDictionary("/TALRERIO", "component/Resources/Style/Styles.xaml");
            wpfApplication.Resources.MergedDictionaries.Add(dict);

            // Load the strings (if present) for the executing assembly
            CcClientLocalisedResourceLoader.LoadStrings(Application.Current.Resources, Assembly.GetCallingAssembly().GetName().Name,CcClientLocalisedResourceLoader.CurrentLanguageCulture, true);
            #endregion

            // Load the skin for transparency or not
            // Loaded a resource dictionary disabling transparency only if OS is WinXP or a valid custom tab is available
            SetTransparency();
        }

        private void SetTransparency()
        {
            OperatingSystem os = Environment.OSVersion;

            // The no-transparency dictionary is added after all others, so its keys win over the
            // skin loaded before it.
            if ( ( ( 5 == os.Version.Major ) && ( 0 != os.Version.Minor ) ) || ( ServiceLocator.Instance.SettingsService.IsValidCustomTabAvailable ) )
            {
                ResourceDictionary dict = CreateResourceDictionary( @"/TALRERIO", @"component/Resources/NoTransparencyConfig.xaml" );
                wpfApplication.Resources.MergedDictionaries.Add( dict );
            }
        }

        private ResourceDictionary CreateResourceDictionary(string library, string path)
        {
            ResourceDictionary dict = new ResourceDictionary();
            dict.Source = GetUriForResource(library, path);
            return dict;
        }

        private Uri GetUriForResource(string library, string path)
        {
            return new Uri("pack://application:,,," + library + ";" + path, UriKind.Absolute);
        }

        private static void TurnOffAutomationDeviceSelectionInBELVIFEN()
        {
            RegistryHelper.WriteSubKeyValue(RegistryBaseKey.HKEY_LOCAL_MACHINE, SDK_SETTINGS_REGISTRY_BELVIFEN_PATH, AUTOMATIC_DEVICE_SELECTION_MODE_KEY, "0");
        }

        private void InitializeServiceLocator()
        {
            ServiceLocator.Instance.SessionService = new SessionService();
            ServiceLocator.Instance.Localization = new LocalizationService();
            ServiceLocator.Instance.SettingsService = new SettingsService();
            ServiceLocator.Instance.ConversationWindowManager = new ConversationWindowManager();
            ServiceLocator.Instance.ContextMenuControlViewModel = new ContextMenuControlViewModel();
            // WindowManager receives the WPF application object, so this must run after
            // LaunchCommon has created it.
            ServiceLocator.Instance.WindowManager = new WindowManager(wpfApplication);
        }

        private void DoStartupActions(object sender, EventArgs e)
        {
            if (logger.IsInfoEnabled)
            {
                logger.Debug("DoStartupActions");
            }

            // Runs from the WPF Startup event, inside Run, with the mode chosen from the command
            // line.
            ServiceLocator.Instance.SessionService.DoFirstTimeInitializationOfClient(isHidden);
        }
        #endregion

        /// <summary>
        /// Uses the Visual Basic application model for single-instance detection while the UI
        /// itself runs on WPF.
        /// </summary>
        private class SingleInstanceApplicationWrapper : WindowsFormsApplicationBase
        {
            private ClientApplication app;

            public SingleInstanceApplicationWrapper(ClientApplication app)
            {
                this.app = app;
                this.IsSingleInstance = true;
            }

            protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e)
            {
                // A first instance whose first argument is -SHUTDOWN launches nothing and exits;
                // otherwise Launch blocks here for the client's whole lifetime.
                if (e.CommandLine.Count == Constants.NUM_ZERO || !e.CommandLine[Constants.NUM_ZERO].ToUpperInvariant().Equals("-SHUTDOWN"))
                {
                    app.Launch(e.CommandLine);
                }
                // Returning false ends the wrapper without starting a Windows Forms message loop;
                // by this point Launch has returned after the WPF loop ended.
                return false;
            }

            protected override void OnStartupNextInstance(StartupNextInstanceEventArgs e)
            {
                // Runs in the running instance with the new process's arguments. Unlike Start, the
                // URI here is only the next raw argument: "-URI" "im:a" "b" queues just "im:a",
                // and other first arguments are ignored.
                if (e.CommandLine.Count > Constants.NUM_ZERO)
                {
                    if (e.CommandLine[Constants.NUM_ZERO].ToUpperInvariant().Equals("-SHUTDOWN"))
                    {
                        ServiceLocator.Instance.SessionService.ExitApplication(0, true);
                    }
                    else if (e.CommandLine[Constants.NUM_ZERO].ToUpperInvariant().Equals("-URI")
                        && e.CommandLine.Count > Constants.NUM_ONE)
                    {
                        HandleUriProtocolRequest(e.CommandLine[Constants.NUM_ONE]);
                    }
                }
                else
                {
                    // Starting the client again with no arguments brings the existing window
                    // forward.
                    app.BringHubWindowToFront();
                }
            }
        }
    }
}
