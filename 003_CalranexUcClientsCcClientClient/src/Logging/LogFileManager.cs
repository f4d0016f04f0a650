using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfUtilities.Logging;

using log4net;
using log4net.Config;

namespace Calranex.Uc.Clients.CcClient.Client.Logging
{
    /// <summary>
    /// Provides methods for initializing logging.
    /// </summary>
    public class LogFileManager
    {
        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Name of the folder for the client's application data
        /// </summary>
        private static string applicationDataDirectoryName = "CUPC8";

        /// <summary>
        /// Obtain the overall config file directory
        /// </summary>
        private static string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// Obtain path to the base directory under which the configuration files will be stored
        /// </summary>
        private static string baseCupcConfigRelativePath = ("Calranex\\Unified Communications\\" + applicationDataDirectoryName);

        /// <summary>
        /// Obtain path to save CUPC configuration to in ascending precedence
        /// </summary>
        private static string relativePath = (baseCupcConfigRelativePath + "\\Config");

        /// <summary>
        /// Combined path of the overall config file directory and the relative path where CUPC configuration information is to be stored.
        /// </summary>
        private static string configDirectory = null;

        /// <summary>
        /// Path to client config file
        /// </summary>
        private static readonly string clientConfigFile = ("\\" + relativePath + "\\calranex-uc-client.log4net.config");

        /// <summary>
        /// Namespace that templated log files are obtained from
        /// </summary>
        private static readonly string logFileTemplateNamespace = "Calranex.Uc.Clients.CcClient.Client.Logging.";

        /// <summary>
        /// File name of the debug log containing debug template data 
        /// </summary>
        private static readonly string debugClientLogConfigFilename = (logFileTemplateNamespace + "calranex-uc-client.log4net.debug.config");

        /// <summary>
        /// File name of the warn log containing debug template data
        /// </summary>
        private static readonly string warnClientLogConfigFilename = (logFileTemplateNamespace + "calranex-uc-client.log4net.warn.config");

        /// <summary>
        /// File name of config that turns off logging
        /// </summary>
        private static readonly string noLoggingConfigFilename = (logFileTemplateNamespace + "calranex-uc-client-nologging.log4net.config");

        /// <summary>
        /// Name of the element that we'll be using for setting CUPC cp logging to DEBUG.
        /// </summary>
        private static readonly string elementName = "level";

        /// <summary>
        /// Cached path of the CUPC client configuration file.
        /// </summary>
        private static string clientFilename = null;

        /// <summary>
        /// This must be called in order to set up the logging infrastructure.
        /// Before this call, logging calls are dropped.
        /// </summary>
        /// <remarks>
        /// If the referenced file does not exist, one is created.
        /// If the file cannot be opened for some reason, no logging is attempted.
        /// </remarks>
        public static void InitializeLoggingFramework()
        {
            // The assembly load must come before any configuration is read, because the config
            // written at install names custom layout and converter types from that assembly; if it
            // is not yet loaded, log4net cannot resolve them.
            try
            {
                // Previously, our custom log4net pattern and conversion types were defined
                // in the Calranex.Uc.Clients.Common.WpfServicesClient logging library. We
                // load this assembly here so that our custom log4net Pattern and 
                // Conversion types are accessible from within the app.config file OR
                // **more importantly** from the config file we write out during install.
                // Otherwise, a 'Failed to Find Type' exception will occur.

                // We continue support for legacy logging settings that are specified in
                // the app.config by also loading the WpfServicesClient Logging assembly.

                AppDomain.CurrentDomain.Load(Assembly.GetAssembly(typeof(BelvifenParserLayout)).FullName);
                
                // Create a logging configuration if there isn't one there already
                if (!File.Exists(ClientLogFilePath))    
                {
                    // The default written here is the warn-level template, so a fresh profile
                    // starts at normal logging, not debug.
                    CreateDefaultClientLogFileContents();
                }

                // ConfigureAndWatch re-reads the file whenever it changes on disk, so a later
                // SetLogLevel that rewrites the file takes effect without a restart.
                XmlConfigurator.ConfigureAndWatch(new FileInfo(ClientLogFilePath));
            }
            catch (UnauthorizedAccessException)
            {
                // Every failure here falls back to the no-logging template, so the client starts
                // with logging off rather than failing at startup.
                ConfigureNoLogLogging();
            }
            catch (ArgumentNullException)
            {
                ConfigureNoLogLogging();
            }
            catch (DirectoryNotFoundException)
            {
                ConfigureNoLogLogging();
            }
            catch (IOException)
            {
                ConfigureNoLogLogging();
            }
            catch (System.Security.SecurityException)
            {
                ConfigureNoLogLogging();
            }
            catch (InvalidOperationException)
            {
                ConfigureNoLogLogging();
            }
        }

        /// <summary>
        /// Configure the logging to none
        /// </summary>
        private static void ConfigureNoLogLogging()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name must match the embedded resource exactly, including its namespace
            // prefix; an unknown name gives a null stream.
            Stream configStream = assembly.GetManifestResourceStream(noLoggingConfigFilename);
            XmlConfigurator.Configure(configStream);
        }

        /// <summary>
        /// Full path to the configuration directory
        /// </summary>
        /// <returns>full directory name</returns>
        private static string ConfigDirectory
        {
            get
            {
                if (configDirectory == null)
                {
                    // Computed once and cached; later changes to the folder path are not seen
                    // during this process.
                    configDirectory = Path.Combine(applicationData, relativePath);
                }

                // Log the path when we get it because we'll be using this when creating config files and such
                log.Info("Returning ConfigDirectory with value[" + configDirectory + "]");
                return configDirectory;
            }
        }

        /// <summary>
        /// Full path to Client Log File
        /// Uses cached in-memory copy is same is run multiple times
        /// </summary>
        private static string ClientLogFilePath
        {
            get
            {
                if (clientFilename == null)
                {
                    // This path is built from the APPDATA variable plus a leading backslash, while
                    // ConfigDirectory uses the roaming folder API. Both must name the same folder,
                    // or the directory that gets created will not match the file that gets
                    // written.
                    clientFilename = Environment.GetEnvironmentVariable("APPDATA") + clientConfigFile;
                }
                // Log the path when we get it because we'll be using this for reading/writing
                log.Info("Returning client filename [" + clientFilename + "]");
                return clientFilename;
            }
        }

        /// <summary>
        /// Create default content in the client log file
        /// </summary>
        public static void CreateDefaultClientLogFileContents()
        {
            log.Info("Running CreateDefaultClientLogFileContents");
            // Creating the default config overwrites the whole file with the template, so any hand
            // edits in an existing file would be lost. This is only reached when the file does not
            // exist.
            CreateLogConfigFile(warnClientLogConfigFilename);
            log.Info("Completed CreateDefaultClientLogFileContents");
        }

        /// <summary>
        /// Gets updated installation logs and copies it to the standard logs location.
        /// </summary>
        public static void CopyInstallerLogs()
        {

            if (log.IsInfoEnabled)
            {
                log.Info("Entered in CopyInstallerLogs() - to the standard logs location.");
            }

            // The installer log is copied to the local (non-roaming) profile, under the same
            // vendor and product path used for config.
            string standardLogsLocation = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + baseCupcConfigRelativePath + "\\Installer\\";

            if (log.IsInfoEnabled)
            {
                log.Info("Logs location: " + standardLogsLocation);
            }

            string installerLogName = "CUPCInstaller.LOG";
            string tempDirectory = "";

            try
            {
                tempDirectory = Path.GetTempPath();
            }
            catch (System.Security.SecurityException exSecurity)
            {
                log.Error("Unable to get the value of the TEMP environmental variable", exSecurity);
                // Without the temp path there is nothing to copy, so the method returns early
                // instead of building a bogus path.
                return;
            }
            catch (Exception ex)
            {
                log.Error("Unable to get the value of the TEMP environmental variable", ex);
                return;
            }

            // For example, a temp path of C:\Temp\ becomes C:\Temp\\CUPCInstaller.LOG. Windows
            // accepts the doubled separator.
            string installerLogLocation = tempDirectory + "\\" + installerLogName;

            try
            {
                // Check if installer log exists:
                if (File.Exists(installerLogLocation))
                {

                    if (!Directory.Exists(standardLogsLocation))
                    {
                        Directory.CreateDirectory(standardLogsLocation);// Create directory at standard logs location
                    }

                    //Check if exists in localappdata
                    if (File.Exists(standardLogsLocation + installerLogName))
                    {

                        // Obtain timestamp on installer log:
                        DateTime newlyLastModified = File.GetLastWriteTime(installerLogLocation);
                        Directory.GetFiles(standardLogsLocation);

                        // Obtain the timestamp of the installer log written in the standard log location:
                        DateTime initialLastModified = File.GetLastWriteTime(standardLogsLocation + installerLogName);


                        // The copy is made only when the temp log is strictly newer. An equal
                        // timestamp counts as already copied.
                        if (newlyLastModified > initialLastModified)
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info("There is a new installer log.");
                            }

                            string chars;
                            // FileShare.ReadWrite lets the source be read while the installer may
                            // still hold it open for writing.
                            FileStream fs = new FileStream(installerLogLocation, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            StreamReader read = new StreamReader(fs);
                            //Read from file
                            chars = read.ReadToEnd();//Since the destination File is always different, this will not cause System.IO.IOException

                            //Copy to standard location 
                            File.WriteAllText(standardLogsLocation + installerLogName, chars);
                            if (log.IsInfoEnabled)
                            {
                                log.Info("Copied the new installer log: " + installerLogName);
                            }
                        }
                        else
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info("There is no new installer log.");
                            }
                        }

                    }
                    else
                    {
                        string chars;
                        // This is the first copy into the standard location. No timestamp check is
                        // made because there is no existing copy.
                        FileStream fs = new FileStream(installerLogLocation, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        StreamReader read = new StreamReader(fs);
                        //Read from file
                        chars = read.ReadToEnd();//Since the destination File is always different, this will not cause System.IO.IOException

                        //Copy to standard location
                        File.WriteAllText(standardLogsLocation + installerLogName, chars);

                        if (log.IsInfoEnabled)
                        {
                            log.Info("Installer log file," + installerLogName + " is copied to the logs location.");
                        }
                    }
                }
                else
                {
                    if (log.IsInfoEnabled)
                    {
                        log.Info("No installer log file in the temp folder.");
                    }
                }


            }
            catch (UnauthorizedAccessException exUnauthorizedAccessException)
            {
                log.Debug("An UnauthorizedAccessException occured when copying the installer logs", exUnauthorizedAccessException);
            }
            catch (ArgumentNullException exArgumentNullException)
            {
                log.Debug("An ArgumentNullException occured when copying the installer logs", exArgumentNullException);
            }
            catch (DirectoryNotFoundException exDirectoryNotFoundException)
            {
                log.Debug("An DirectoryNotFoundException occured when copying the installer logs", exDirectoryNotFoundException);
            }
            catch (PathTooLongException exPathTooLongException)
            {
                log.Debug("An PathTooLongException occured when copying the installer logs", exPathTooLongException);
            }
            catch (IOException exIOException)
            {
                log.Debug("An IOException occured when copying the installer logs", exIOException);
            }
            catch (Exception exception)
            {
                // Any failure is logged at debug level only and then swallowed, so a failed copy
                // never stops the caller.
                log.Debug("An Exception occured when copying the installer logs", exception);
            }


            if (log.IsInfoEnabled)
            {
                log.Info("Exiting CopyInstallerLogs()");
            }
        }



        /// <summary>
        /// Update Config Files
        /// 
        /// Update our logging configuration files with the specified log level.
        /// </summary>
        /// <remarks>
        /// Check log level flag
        /// 1 = Normal, 2 = Debug, 3 = Detailed
        /// If Debug, log all debugs
        /// Otherwise, log errors and warnings only
        /// </remarks>
        /// <param name="logLevel"></param>
        private static void UpdateLogConfigFile(Calranex.Uc.Clients.Common.WpfServicesClient.LogLevel logLevel)
        {
            log.Info("About to update ucclient config file");

            // Log Level should be DEBUG only for LogLevel.Verbose
            if (logLevel == Calranex.Uc.Clients.Common.WpfServicesClient.LogLevel.Verbose)
            {
                // Only Verbose selects the debug template; every other level, including
                // detailed, gets the warn template.
                CreateLogConfigFile(debugClientLogConfigFilename);
            }
            else
            {
                CreateLogConfigFile(warnClientLogConfigFilename);
            }
        }

        /// <summary>
        /// Set the log level.  This sets the level in the log4net config files and in the WpfServicesClient.
        /// </summary>
        /// <param name="detailedLogging"></param>
        public static void SetLogLevel(Boolean detailedLogging)
        {
            // The boolean maps to only two levels: true gives Verbose and false gives Default.
            Calranex.Uc.Clients.Common.WpfServicesClient.LogLevel logLevel = detailedLogging ? Calranex.Uc.Clients.Common.WpfServicesClient.LogLevel.Verbose : Calranex.Uc.Clients.Common.WpfServicesClient.LogLevel.Default;

            log.Info("Setting log level in BELVIFEN to [" + logLevel.ToString() + "]");

            try
            {
                // The services client is updated first. If it throws, the local config file is
                // left unchanged, so the two stay in step.
                ServicesClient.Instance.SetLogLevel(logLevel);
        
                // Update the config files with the corresponding logging strings
                log.Debug("Setting log level in client log config files to [" + logLevel.ToString() + "]");
                UpdateLogFiles(logLevel);
            }
            catch (ServicesClientException e)
            {
                // This message says the level could not be retrieved, but the failure happened
                // while setting it.
                log.Error("Log level could not be retrieved, returning DEFAULT", e);
                return;
            }
            log.Info("Completed SetLogLevel");
        }

        /// <summary>
        /// Update the configuration files with the specified log level
        /// </summary>
        /// <remarks>
        /// Check log level flag
        /// 1 = Normal, 2 = Debug, 3 = Detailed
        /// If Debug, log all debugs
        /// Otherwise, log errors and warnings only
        /// </remarks>
        /// <param name="level"></param>
        private static void UpdateLogFiles(Calranex.Uc.Clients.Common.WpfServicesClient.LogLevel level)
        {
            log.Info("Updating log config files");
            UpdateLogConfigFile(level);
            log.Info("Completed UpdateLogFiles");
        }






        /// <summary>
        /// Writes the log configuration information to the given file
        /// </summary>
        /// <remarks>
        /// Currently only sets the log level
        /// </remarks>
        /// <param name="filename"></param>
        /// <param name="value"></param>
        private static void WriteLogConfigToFile(String filename, String value)
        {
            log.Info("About to write log config to file");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                log.Debug("Loading XML Configuration document.");
                doc.Load(filename);
                log.Debug("Getting element by tag [level]");
                // Get attribute or element
                XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
                foreach (XmlNode node in nodeList)
                {
                    log.Debug("Getting attributes for node [" + node.Name + "]");
                    foreach (XmlAttribute attr1 in node.Attributes)
                    {
                        log.Debug("Attribute name is [" + attr1.Name + "]");

                        // only change the value on the level node and not the categories node of LogConfigurator.Level
                        if (attr1.Name.Equals("value"))
                        {
                            // This assumes the logger's first attribute is its name; the
                            // performance-timers logger is skipped so its own level stays as it
                            // is.
                            if (node.ParentNode.Name == "logger" && node.ParentNode.Attributes[0].Name == "name" && node.ParentNode.Attributes[0].Value == "Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PerformanceTimers")
                            {
                                //don't change level for performance timers element since we're using the tail usage/memory report for this one
                            }
                            else
                            {
                                log.Debug("Updating attribute to [" + value + "]");
                                // Every other value attribute on a level element is overwritten,
                                // including the root logger's, so all loggers get the same level.
                                attr1.Value = value;
                            }
                        }
                    }
                }
                log.Debug("Saving XML document");
                doc.Save(filename);
            }
            catch (XmlException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            catch (ArgumentException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            catch (PathTooLongException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            catch (DirectoryNotFoundException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            catch (FileNotFoundException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            catch (IOException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            catch (UnauthorizedAccessException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            catch (System.Security.SecurityException e)
            {
                log.Debug("An exception occured writing a configuration value to file", e);
                throw;
            }
            log.Info("Config written to file");
        }

        /// <summary>
        /// Create a configuration file based on the file passed in as a resource.
        /// </summary>
        /// <param name="filename">resource file to be used a template, with a namespace strapped to the front (Calranex.Uc.Clients.CcClient.Client.Logging.) and must exist as an embedded resource</param>
        private static void CreateLogConfigFile(String filename)
        {
            log.Info("About to create log config file [" + filename + "]");

            // Read resource into a string
            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream configStream = null;
            StreamReader configReader = null;
            try
            {
                configStream = assembly.GetManifestResourceStream(filename);
                configReader = new StreamReader(configStream);
                string contents = configReader.ReadToEnd();

                // Replace the user data path in the config file contents          
                contents = contents.Replace("@OS_PATH@", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));

                // Create config directory
                CreateConfigurationLocation();

                // Create config file without log messages
                CreateConfigFile(ClientLogFilePath, contents);

            }
            finally
            {
                if (configReader != null)
                {
                    configReader.Close();
                    configReader.Dispose();
                }
                if (configStream != null)
                {
                    configStream.Close();
                    configStream.Dispose();
                }
            }
            log.Info("Config file [" + filename + "] created.");
        }

        /// <summary>
        /// Create configuration directory
        /// </summary>
        private static void CreateConfigurationLocation()
        {
            log.Info("Creating configuration location");
            bool configLocationExists = CheckIfConfigDirectoryExists();
            if (!configLocationExists)
            {
                CreateConfigDirectory();
            }
            log.Info("Configuration location created");
        }

        /// <summary>
        /// Check to see if the config directory is present in the user's standard config location.
        /// </summary>
        /// <returns>true if the directory exists, otherwise false</returns>
        private static bool CheckIfConfigDirectoryExists()
        {
            log.Info("Checking if configuration location exists");
            if (Directory.Exists(ConfigDirectory))
            {
                return true;
            }
            log.Info("Completed config location check");
            return false;
        }

        /// <summary>
        /// Create the user's configuration directory if it does not exist. Handles exceptions.
        /// </summary>
        private static void CreateConfigDirectory()
        {
            log.Info("Creating configuration directory");
            try
            {
                if (Directory.Exists(ConfigDirectory))
                {
                    return;
                }
                Directory.CreateDirectory(ConfigDirectory);
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (DirectoryNotFoundException)
            {
                throw;
            }
            catch (PathTooLongException)
            {
                throw;
            }
            catch (IOException)
            {
                throw;
            }
            log.Info("Configuration directory created");
        }

        /// <summary>
        /// Create a new log config file and write contents to it.
        /// </summary>
        /// <param name="contents"></param>
        private static void CreateConfigFile(String filename, String contents)
        {
            log.Info("Creating configuration file [" + filename + "]");
            try
            {
                XmlTextWriter textWriter = new XmlTextWriter(filename, null);
                // WriteRaw writes the text unescaped, so the template must already be well-formed
                // XML. A null encoding passed to XmlTextWriter means UTF-8.
                textWriter.WriteRaw(contents);
                textWriter.Close();
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (DirectoryNotFoundException)
            {
                throw;
            }
            catch (IOException)
            {
                throw;
            }
            catch (System.Security.SecurityException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            log.Info("Configuration file created");
        }
    }
}
