/*
 * Starts the tool: configures logging, parses the arguments into the first launch context, adds
 * the product version to it, hooks the process-wide and GUI exception handlers, applies the -lang
 * culture and loads the string resources. After taking the single-instance mutex it either runs
 * the blind path and releases the mutex, or hands the shared context and resources to the report
 * form. Context and Resources are static and stay null until Main has set them, so other classes
 * may read them only after that point.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.calranex.uc.ucsf.ProblemReportingTool.@file;
using com.calranex.uc.ucsf.ProblemReportingTool.context;
using com.calranex.uc.ucsf.ProblemReportingTool.GUI;
using com.calranex.uc.ucsf.ProblemReportingTool.process;
using log4net;
using log4net.Config;

namespace com.calranex.uc.ucsf.ProblemReportingTool.controller
{
    /// <summary>
    /// Entry point of the Problem Reporting Tool. Parses the launch arguments, then gathers the
    /// report either in the window or, with -blind=true, without one.
    /// </summary>
    public class Controller
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Controller));

        /// <summary>
        /// Base name of the string resources: lang\&lt;baseName&gt;.resources beside the executable.
        /// </summary>
        public const String baseName = "ProblemReportingTool";

        /// <summary>
        /// Both folders end in the same subpath; CoreDir lies under the non-roaming per-user
        /// application data folder, CoreConfigDir under the roaming one.
        /// </summary>
        public static readonly String CoreDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Calranex", "Client Services Framework");

        public static readonly String CoreConfigDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Calranex", "Client Services Framework");

        /// <summary>
        /// The default report file on the desktop; despite the name this is the full file path.
        /// </summary>
        public static readonly String OutputFileDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), FileUtil.ProblemReportGenerateFileName());

        private static ResourceUtil resources;
        public static ResourceUtil Resources
        {
            get { return resources; }
        }

        private static Context context;
        public static Context Context
        {
            get { return context; }
        }

        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment for its COM-based
        /// features such as dialogs and the clipboard.
        /// </summary>
        [STAThread]
        public static void Main(String[] args)
        {
            // Logging is configured first so that every later log call in Main is written.
            XmlConfigurator.Configure();
            logger.Info("Starting Problem Reporting Tool");

            Hashtable launchArgs = CLIUtil.processArguments(args);
            // Version goes into the same Hashtable before it is added, so the primary launch
            // context carries it.
            launchArgs["Version"] = Application.ProductVersion;
            context = new Context();
            context.addLaunchContext(launchArgs);

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExceptionHandler.OnUnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(ExceptionHandler.OnGuiUnhandedException);

            if (launchArgs.Contains("-lang"))
            {
                try
                {
                    // An unknown name keeps the thread's current culture and logs a warning. The
                    // culture is set before the resources are built and the form is shown.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo((String)launchArgs["-lang"]);
                }
                catch (ArgumentException e)
                {
                    logger.Warn("Unknown language " + launchArgs["-lang"] + ", using " + Thread.CurrentThread.CurrentUICulture.Name, e);
                }
            }

            String langFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang");
            resources = new ResourceUtil(baseName, langFolder, Path.Combine(langFolder, baseName + ".resources"));

            SingleInstanceManager.acquireMutex(args);

            // The value is compared lower-cased, so TRUE or True selects blind mode. Any other
            // value, or no -blind at all, opens the window.
            if (launchArgs.Contains("-blind") && launchArgs["-blind"].ToString().ToLower().Equals("true"))
            {
                logger.Info("Running in blind mode");
                // In blind mode the mutex is released only after the report tasks have run.
                BlindMode.performBlindMode(context);
                ProcessUtil.doProcessTasks(context);
                SingleInstanceManager.releaseMutex();
            }
            else
            {
                Application.EnableVisualStyles();
                ProblemReportForm.init(context, resources);
            }
        }
    }
}
