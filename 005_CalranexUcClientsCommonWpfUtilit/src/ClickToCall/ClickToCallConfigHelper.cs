using System;
using System.Reflection;
using log4net;
using System.IO;

namespace Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall
{
    /// <summary>
    /// Manages the click-to-call preference file under the user's roaming application data folder,
    /// holding lines of the form UseVideo=true or UseVideo=false.
    /// </summary>
    public static class ClickToCallConfigHelper
    {
        public const string ClickToCallConfigLocation = "\\Calranex\\Unified Communications\\Click To Call\\";
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Return the base folder of the Click to Call config files
        /// </summary>
        /// <returns>Returns a string containing the location of the Click to Call config folder</returns>
        public static string GetClickToCallConfigFolderPath()
        {
            // The location constant begins and ends with a backslash, so plain concatenation gives
            // a well-formed folder path.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + ClickToCallConfigLocation;
            
        }

        public static string GetClickToCallConfigFilePath()
        {
            return GetClickToCallConfigFolderPath() + "Config\\ClickToCall.pref";
        }

        /// <summary>
        /// This is a convenience method for setting the configuration to not send calls over video.
        /// </summary>
        /// <returns></returns>
        public static bool CreateClickToCallConfigFile()
        {
            return CreateClickToCallConfigFile(false);
        }

        /// <summary>
        /// Sets up a config file with the specified video option if a file does not already exist.
        /// </summary>
        /// <param name="bUseVideo"></param>
        /// <returns></returns>
        public static bool CreateClickToCallConfigFile(bool bUseVideo)
        {
            string configPath = GetClickToCallConfigFilePath();

            // If the file does not exists then create it
            if (!File.Exists(configPath))
            {
                // Populate CallWithVideo value based on bUseVideo value, this value is used by Click-to-Call when setting up the target video device when doing calls...
                string strFileContents = string.Empty;

                if (bUseVideo)
                {
                    strFileContents = "UseVideo=true";
                }
                else
                {
                    strFileContents = "UseVideo=false";
                }

                // Create the file
                if (WpfUtilities.Utilities.FileUtils.FileUtils.CreateTextFile(configPath, strFileContents))
                {
                    log.Info("ClickToCall Config file created.");
                }
                else
                {
                    log.Info("ClickToCall Config file not created.");
                }
            }
            else
            {
                log.Info("ClickToCall Config file already exists");
            }

            return true;
        }

        public static string ReadContentsFromClickToCallConfigFile()
        {
            string configContents = WpfUtilities.Utilities.FileUtils.FileUtils.GetFileContents(GetClickToCallConfigFilePath());
            return configContents;
        }

        public static void WriteContentsToClickToCallConfigFile(string contents)
        {
            WpfUtilities.Utilities.FileUtils.FileUtils.WriteToFile(GetClickToCallConfigFilePath(), contents);
        }


        /// <summary>
        /// Sets the option to use video for calls.
        /// </summary>
        /// <param name="bUseVideo"></param>
        public static void SetCallWithVideoOption(bool bUseVideo)
        {
            log.Info("Entering SetCallWithVideoOption - Setting value to:" + bUseVideo);

            string configPath = GetClickToCallConfigFilePath();
            // A missing file is created directly with the requested value, so the read and merge
            // below is skipped.
            if(!File.Exists(configPath))
            {
                CreateClickToCallConfigFile(bUseVideo);
            }
            else
            {
                // The file already exists, read it and the contents and determine which approach to take.

                // Read the contents of the Config file...
                string contents = ReadContentsFromClickToCallConfigFile();

                // Check to see if the file contains anything...
                // If it does, check to see if it contains an existing "UseVideo" option,
                //      and change it accordingly.  If it does not then simply append an option for UseVideo.
                if (!string.IsNullOrEmpty(contents))
                {
                    // We will be chaning between these two options.
                    string newValue = bUseVideo ? "true" : "false";
                    // Swaps the opposite value in place, so other lines in the file survive. When
                    // the new value is already present the contents are written back unchanged.
                    string oldValue = bUseVideo ? "false" : "true";

                    if (contents.Contains("UseVideo=" + oldValue))
                    {
                        log.DebugFormat("Changing the ClickToCall configuration option \"UseVideo\" from {0} to {1}", oldValue, newValue);
                        contents = contents.Replace("UseVideo=" + oldValue, "UseVideo=" + newValue);
                    }
                    else if (!contents.Contains("UseVideo=" + newValue))
                    {
                        log.DebugFormat("Appending the ClickToCall configuration option \"UseVideo={0}\" to a non-empty configuration file", bUseVideo.ToString());
                        // Appended on a new line when the file has content but no UseVideo entry
                        // at all.
                        contents = contents + Environment.NewLine + GenerateUseVideoOption(bUseVideo);
                    }
                }
                else
                {
                    log.DebugFormat("Adding the ClickToCall configuration option \"UseVideo={0}\" to an empty configuration file", bUseVideo.ToString());
                    contents = GenerateUseVideoOption(bUseVideo);
                }

                WriteContentsToClickToCallConfigFile(contents);
            }

            log.Info("Exiting SetCallWithVideoOption");
        }

        private static string GenerateUseVideoOption(bool bUseVideo)
        {
            string strFileContents = string.Empty;

            if (bUseVideo)
            {
                strFileContents = "UseVideo=true";
            }
            else
            {
                strFileContents = "UseVideo=false";
            }

            return strFileContents;
        }
    }
}
