using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.controller
{
	/// <summary>
	/// Primary class to be accessed when grabbing strings from the resources files.
	/// In order to use this, a resource file must exist.
	/// <see cref="ResourceUtil"/>
	/// </summary>
	public class ResourceUtil
	{
		private string baseName;
        private string langFolder;
        private string defaultFile;
		private static readonly ILog logger = LogManager.GetLogger(typeof(ResourceUtil));
		/// <summary>
		/// Stays null when init throws, which makes every later getString call throw.
		/// </summary>
		private volatile ResourceManager objManager;
        public bool fileOK = false;

        public ResourceUtil(string baseName, string langFolder, string defaultFile)
		{
            if (baseName == null || langFolder == null || defaultFile == null)
            {
                throw new ArgumentNullException();
            }

            this.baseName = baseName;
            this.langFolder = langFolder;
            this.defaultFile = defaultFile;
			init();
		}

		private void init()
		{
			try
			{
                if (System.IO.File.Exists(defaultFile))
                {
                    logger.Info("Loading string resources from file");
                    // The culture argument is null, so lookups use the current UI culture and fall
                    // back to the neutral resources under langFolder; only the existence of
                    // defaultFile is checked here, not that it matches baseName.
                    objManager = ResourceManager.CreateFileBasedResourceManager(baseName, langFolder, null);
                    fileOK = true;
                }
                else
                {
                    String msg = "Default resource file not found: " + defaultFile;
                    logger.Error(msg);
                    // Missing resources are reported as NullReferenceException, as in getString,
                    // so callers handle one exception type for every resource failure.
                    throw new NullReferenceException(msg);
                }
			}
			catch(MissingManifestResourceException)
			{
				// This catch only sees exceptions thrown inside this try block; lookup failures
				// after construction are handled in getResourceFileString.
				String msg = "No usable set of resources has been found, and there are no neutral culture resources.";
                logger.Error(msg);
                throw new NullReferenceException(msg);
			}
		}

		/// <summary>
		/// Get the string associated with a given key from the resource files.
		/// <para>
		/// Throws a NullReferenceException if the key is not found or no resources are loaded.
		/// </para>
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public string getString(string key)
		{
			string val = "";
			if(objManager!=null)
			{
                val = getResourceFileString(key);
                // A null here means either the key is absent or the lookup threw and was logged;
                // both end in the same exception.
                if (val == null)
                {
                    String msg = "Key " + key + " not found in resource file.";
                    logger.Error(msg);
                    throw new NullReferenceException(msg);
                }
                return val;
            }

            // Reached only when objManager is null, which the constructor never leaves behind
            // without throwing.
            String msg2 = "There was an error while retrieving resource key: " + key;
            logger.Error(msg2);
            throw new NullReferenceException(msg2);
		}

		/// <summary>
		/// This method will return the String associated with the given ID.
		/// <para>It will return null if the value is not found</para>
        /// </summary>
		/// <returns></returns>
		private string getResourceFileString(string key)
		{
            String val = "";
            try
            {
                logger.Debug("Retrieving Key: " + key + " from resource file");
                val = objManager.GetString(key);
                if (val == null)
                {
                    logger.Warn("Key: " + key + " not found.");
                    return null;
                }
                return val;
            }
            catch (System.ArgumentNullException ex)
            {
                logger.Error("ArgumentNullException " + ex.Message + "\n" + ex.StackTrace);
            }
            catch (System.InvalidOperationException ex)
            {
                logger.Error("InvalidOperationException " + ex.Message + "\n" + ex.StackTrace);
            }
            catch (System.Resources.MissingManifestResourceException ex)
            {
                logger.Error("MissingManifestResourceException " + ex.Message + "\n" + ex.StackTrace);
            }
			// Reached only after one of the caught exceptions was logged; the caller turns this
			// null into an exception.
			return null;
		}
	}
}
