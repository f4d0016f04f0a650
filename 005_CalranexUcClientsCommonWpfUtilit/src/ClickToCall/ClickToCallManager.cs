/*
 * Reports which Click to Call parts are installed and drives their setup. A process-wide singleton
 * is created on first access to Instance. Its constructor probes the registry once and stores
 * INSTALLED or NOT_INSTALLED for the core application and each add-in. The later methods consult
 * those stored statuses to decide whether to configure the IE menus, write the language to the
 * registry or change the video option in the config file. The statuses are public fields filled
 * only at construction, so installs or removals after first access are not reflected unless code
 * assigns them.
 */
using System.Reflection;
using log4net;
using System;
using Microsoft.Win32;
using System.Windows;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall
{
    public class ClickToCallManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The constructor assigns only INSTALLED or NOT_INSTALLED; UNKNOWN is the enum's default
        /// value 0.
        /// </summary>
        public enum Status
        {
            UNKNOWN,
            INSTALLED,
            NOT_INSTALLED
        }

        /// <summary>
        /// Null until InitializeClickToCall runs with the application installed.
        /// </summary>
        private String clientName = null;

        public String ClientName
        {
            get 
            { 
                return clientName; 
            }
        }

        private static ClickToCallManager instance = null;

        public static ClickToCallManager Instance
        {
            get
            {
                // Locking on the type object ensures the instance is built once even when threads
                // race on first access. Every access takes the lock, and the registry probing runs
                // inside it.
                lock (typeof(ClickToCallManager))
                {
                    if (instance == null)
                    {
                        instance = new ClickToCallManager();
                    }
                }
                return instance;
            }
        }

        // Status fields for Click To Call
        public Status ClickToCallApplication;
        // Inernet Explorer add-in installation status field
        public Status InternetExplorer;
        // Firefox add-in installation status field
        public Status Firefox;
        // Microsoft Word add-in installation status field
        public Status MicrosoftWord;
        // Microsoft Excel add-in installation status field
        public Status MicrosoftExcel;
        // Microsoft PowerPoint add-in installation status field
        public Status MicrosoftPowerPoint;
        // Microsoft Outlook add-in installation status field
        public Status MicrosoftOutlook;
        // Microsoft Smart Tags installation status field
        public Status MicrosoftSmartTags;

        /// <summary>
        /// construtor for singleton clicktocall manager
        /// </summary>
        private ClickToCallManager()
        {
            log.Info("Checking the status of Click to Call...");

            // When the core application is missing, the add-in checks are skipped and every field
            // is set to NOT_INSTALLED, so no add-in ever shows as installed without the
            // application.
            if (ClickToCallRegistryHelper.IsClickToCallInstalled() == true)
            {
                log.Info("Click to Call is installed, checking which applications are installed.");

                ClickToCallApplication = Status.INSTALLED;
            
                if (ClickToCallRegistryHelper.IsInternetExplorerAddInInstalled() == true)
                {
                    log.Info("Internet Explorer add-in is installed.");

                    InternetExplorer = Status.INSTALLED;
                }
                else
                {
                    log.Info("Internet Explorer add-in is not installed.");

                    InternetExplorer = Status.NOT_INSTALLED;
                }

                if (ClickToCallRegistryHelper.IsFirefoxAddInInstalled() == true)
                {
                    log.Info("Firefox add-in is installed.");

                    Firefox = Status.INSTALLED;
                }
                else
                {
                    log.Info("Firefox add-in is not installed.");

                    Firefox = Status.NOT_INSTALLED;
                }

                if (ClickToCallRegistryHelper.IsMicrosoftWordAddInInstalled() == true)
                {
                    log.Info("Microsoft Word add-in is installed.");

                    MicrosoftWord = Status.INSTALLED;
                }
                else
                {
                    log.Info("Microsoft Word add-in is not installed.");

                    MicrosoftWord = Status.NOT_INSTALLED;
                }

                if (ClickToCallRegistryHelper.IsMicrosoftExcelAddInInstalled() == true)
                {
                    log.Info("Microsoft Excel add-in is installed.");

                    MicrosoftExcel = Status.INSTALLED;
                }
                else
                {
                    log.Info("Microsoft Excel add-in is not installed.");

                    MicrosoftExcel = Status.NOT_INSTALLED;
                }


                if (ClickToCallRegistryHelper.IsMicrosoftPowerPointAddInInstalled() == true)
                {
                    log.Info("Microsoft PowerPoint add-in is installed.");

                    MicrosoftPowerPoint = Status.INSTALLED;
                }
                else
                {
                    log.Info("Microsoft PowerPoint add-in is not installed.");

                    MicrosoftPowerPoint = Status.NOT_INSTALLED;
                }

                if (ClickToCallRegistryHelper.IsMicrosoftOutlookAddInInstalled() == true)
                {
                    log.Info("Microsoft Outlook add-in is installed.");

                    MicrosoftOutlook = Status.INSTALLED;
                }
                else
                {
                    log.Info("Microsoft Outlook add-in is not installed.");

                    MicrosoftOutlook = Status.NOT_INSTALLED;
                }

                if (ClickToCallRegistryHelper.IsMicrosoftSmartTagsAddInInstalled() == true)
                {
                    log.Info("Microsoft SmartTags add-in is installed.");

                    MicrosoftSmartTags = Status.INSTALLED;
                }
                else
                {
                    log.Info("Microsoft SmartTags add-in is not installed.");

                    MicrosoftSmartTags = Status.NOT_INSTALLED;
                }
            }
            else
            {
                log.Info("Click to Call not installed.");

                ClickToCallApplication  = Status.NOT_INSTALLED;
                InternetExplorer        = Status.NOT_INSTALLED;
                Firefox                 = Status.NOT_INSTALLED;
                MicrosoftWord           = Status.NOT_INSTALLED;
                MicrosoftExcel          = Status.NOT_INSTALLED;
                MicrosoftPowerPoint     = Status.NOT_INSTALLED;
                MicrosoftOutlook        = Status.NOT_INSTALLED;
                MicrosoftSmartTags      = Status.NOT_INSTALLED;
            }
        }

        /// <summary>
        /// Function to do all neccessary click to call initialisation.  Place all click to call
        /// startup code in this function.
        /// </summary>
        /// <param name="appName">Applicaiton name to be used in menu entries, i.e. Calranex Jabber</param>
        /// <param name="languageCulture"></param>
        public void InitializeClickToCall(String appName, CultureInfo languageCulture)
        {
            // Does nothing, not even recording appName, when the application is not installed.
            if (ClickToCallApplication == Status.INSTALLED)
            {
                log.InfoFormat("Setting up the Click to Call Application [{0}]...", appName);

                clientName = appName;

                // Update the IE Language
                UpdateClickToCallLanguageSettings(languageCulture);

                ClickToCallConfigHelper.CreateClickToCallConfigFile(false);
            }
        }

        /// <summary>
        /// Returns if any of the four Microsoft Office applications are integrated with Click-To-Call
        /// </summary>
        /// <returns></returns>
        public bool IsMicrosoftOfficeIntegrated()
        {
            // Only Word, Excel, PowerPoint and Outlook are counted, and any one of them is enough;
            // Smart Tags and the browser add-ins are ignored.
            bool isIntegrated = false;

            if ((MicrosoftWord == Status.INSTALLED) ||
                (MicrosoftExcel == Status.INSTALLED) ||
                (MicrosoftPowerPoint == Status.INSTALLED) ||
                (MicrosoftOutlook == Status.INSTALLED))
            {
                isIntegrated = true;
            }

            return isIntegrated;
        }

        /// <summary>
        /// Updates the language settings governing the RC app and any installed Calranex addins.
        /// </summary>
        /// <param name="languageCulture">The language being set.</param>
        public void UpdateClickToCallLanguageSettings(CultureInfo languageCulture)
        {
            // Update the IE Language
            if (InternetExplorer == Status.INSTALLED)
            {
                // Only the IE add-in is reconfigured here. The registry language value is written
                // afterwards even when the core application is not installed.
                ClickToCallLocalisationHelper.ConfigureIEMenuExtensions(languageCulture);   
            }

        // Update the Registy setting to notfiy click to call of the new language
            ClickToCallRegistryHelper.SetClickToCallLanguage(languageCulture);
        }

        /// <summary>
        /// Gated on the core application only. The config helper creates the file if it is missing,
        /// or otherwise replaces or appends the UseVideo entry.
        /// </summary>
        public void SetCallWithVideoOption( bool bUseVideo )
        {
            if( ClickToCallApplication == Status.INSTALLED )
            {
                ClickToCallConfigHelper.SetCallWithVideoOption(bUseVideo);   
            }
        }
    }
}
