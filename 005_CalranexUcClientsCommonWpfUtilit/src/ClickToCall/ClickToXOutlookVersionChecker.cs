/*
 * Works out which Outlook major version is installed and exposes it as lazily computed static
 * flags. The first read of any flag runs VerifyOfficeVersionInstalled: GetComponentPath finds
 * outlook.exe through the App Paths registry entry, and GetOutlookMajorVersion reads the
 * executable's file version. The major number is mapped to a flag, and every later read returns
 * the stored flags without checking again.
 */
using System;
using System.IO;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using System.Diagnostics;
using System.Security.Principal;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall
{
    /// <summary>
    /// All state is static and shared by every caller in the process.
    /// </summary>
    public static class ClickToXOutlookVersionChecker 
    {
        private static bool isOffice2003;
        private static bool isOffice2007;
        private static bool isOffice2010;
        private static bool isOfficeInstalled;
        /// <summary>
        /// Set to true once detection has run, whatever its outcome.
        /// </summary>
        private static bool officeVersionVerified = false;
        private static readonly ILog logger = LogManager.GetLogger(typeof(ClickToXOutlookVersionChecker));

        public static bool IsOffice2003
        {
            get
            {
                // Each getter triggers detection on first access, so no call order is required
                // among the four properties.
                if (officeVersionVerified == false)
                {
                    VerifyOfficeVersionInstalled();
                }

                return isOffice2003;
            }
            private set
            {
                isOffice2003 = value;
            }
        }

        public static bool IsOffice2007
        {
            get
            {
                if (officeVersionVerified == false)
                {
                    VerifyOfficeVersionInstalled();
                }

                return isOffice2007;
            }
            private set
            {
                isOffice2007 = value;
            }
        }

        public static bool IsOffice2010
        {
            get
            {
                if (officeVersionVerified == false)
                {
                    VerifyOfficeVersionInstalled();
                }

                return isOffice2010;
            }
            private set
            {
                isOffice2010 = value;
            }
        }

        public static bool IsOfficeInstalled
        {
            get
            {
                if (officeVersionVerified == false)
                {
                    VerifyOfficeVersionInstalled();
                }

                return isOfficeInstalled;
            }
            private set
            {
                isOfficeInstalled = value;
            }
        }

        // Microsoft recommends getting Office version info from outlook.exe 
        // See http://support.microsoft.com/default.aspx?scid=kb;EN-US;245770
        // It has been determined that Newer versions of Office (2007/2010) might not
        // have registry entries for each Office component exe.
        private static void VerifyOfficeVersionInstalled()
        {
            // Guards against repeating detection when called directly rather than through a
            // getter.
            if (officeVersionVerified == true)
            {
                return;
            }

            Int32 officeMajorVersion = GetOutlookMajorVersion(GetComponentPath());

            // Set before the result is examined, so a failed or unrecognized detection is not
            // retried. Every flag then stays false for the life of the process.
            officeVersionVerified = true;

            // 0 means the path was missing or the version could not be read.
            if (officeMajorVersion == 0)
            {
                logger.Error("Version of Office installed could not be determined - value is 0");
            }
            else if (officeMajorVersion == 11)
            {                
                logger.Info("Office version is 2003");
                isOffice2003 = true;
                isOfficeInstalled = true;
            }
            else if (officeMajorVersion == 12)
            {                
                logger.Info("Office version is 2007");
                isOffice2007 = true;
                isOfficeInstalled = true;
            }
            else if (officeMajorVersion == 14)
            {                
                logger.Info("Office version is 2010");
                isOffice2010 = true;
                isOfficeInstalled = true;
            }
            else
            {
                // Any major version other than 11, 12 or 14, for example 15, is logged as an error
                // and leaves IsOfficeInstalled false.
                logger.Error("Version of Office installed could not be determined - value is " + officeMajorVersion);
            }
        }

        private static Int32 GetOutlookMajorVersion(string path)
        {           
            Int32 officeMajorVersion = 0;
            // File.Exists returns false for an empty path, so an unresolved App Paths entry gives
            // 0 without an exception.
            if (File.Exists(path))
            {
                try
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(path);
                    // Only the major part is kept. For example, a file version of 12.0.6 yields
                    // 12.
                    officeMajorVersion = versionInfo.FileMajorPart;
                }
                catch (Exception outlookException)
                {
                    logger.Error("Error occured checking file version", outlookException);
                }
            }
            return officeMajorVersion;
        }

        private static string GetComponentPath()
        {
            string outlookFullPath = string.Empty;
            string componentExe = "outlook.exe"; // use the lower case name because this is the name used in the registry

            string regStr = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + componentExe;
            // The per-user App Paths entry is tried first. The machine-wide one is read only when
            // the per-user entry is null or empty.
            outlookFullPath = RegistryHelper.GetStringValue(RegistryBaseKey.HKEY_CURRENT_USER, regStr, string.Empty);

            if (string.IsNullOrEmpty(outlookFullPath))
            {
                outlookFullPath = RegistryHelper.GetStringValue(RegistryBaseKey.HKEY_LOCAL_MACHINE, regStr, string.Empty);
            }

            // Converts null to an empty string, so the caller always receives a string.
            if (outlookFullPath == null)
            {
                outlookFullPath = string.Empty;
            }

            return outlookFullPath;
        }
    }
}
