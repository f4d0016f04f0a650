/*
 * Reads and writes the registry entries that describe the Click To Call install: machine-wide
 * install directories and add-in flags under HKEY_LOCAL_MACHINE, and per-user language and
 * Internet Explorer menu extension settings under HKEY_CURRENT_USER. Most add-in checks go through
 * IsClickToCallAddInIntalled and CheckIfOptionEnabled, where the bVerifyContents flag decides
 * between testing that a value exists and reading that value as a boolean. The add-in directory
 * getters all build on GetClickToCallInstallDir, which caches its result in a static field after
 * the first successful read. IEMenuExtension carries one menu extension's values between
 * ReadIEMenuExtension and WriteIEMenuExtension.
 */
using System;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using System.Reflection;
using log4net;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall
{
    /// <summary>
    /// Container class for Uc installation specific information.
    /// </summary>
    public sealed class ClickToCallRegistryHelper
    {
        /// <summary>
        /// Logger named after the declaring type, resolved once through reflection when the class
        /// is first used.
        /// </summary>
        private static readonly ILog log =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // CONSTANTS
        public const string UnifiedCommunicationsLocation = @"SOFTWARE\Calranex Systems, Inc.\Unified Communications\";
        /// <summary>
        /// Value name read under UnifiedCommunicationsLocation plus a client name, giving that
        /// client's install directory.
        /// </summary>
        public const string ClientInstallDirValue = "InstallDir";
        public const string LogConfigDirValue = "LogConfigDir";

        /// <summary>
        /// Subkey of UnifiedCommunicationsLocation. IsClickToCallInstalled treats its existence as
        /// proof of installation, and the add-in flags, install directory and plugin paths are read
        /// from it.
        /// </summary>
        public const string ClickToCallLocation = @"SOFTWARE\Calranex Systems, Inc.\Unified Communications\Click To Call\";
        /// <summary>
        /// Value names under ClickToCallLocation whose presence, or boolean content when
        /// bVerifyContents is true, marks an add-in as installed.
        /// </summary>
        public const string InternetExplorerAddInValue = "InternetExplorer";
        public const string IEPluginPathValue = "IEPluginPath";

        public const string FirefoxAddInValue = "Firefox";
        public const string FirefoxPluginPathValue = "FirefoxPluginPath";

        public const string MicrosoftWordAddInValue = "Microsoft Word";
        public const string MicrosoftExcelAddInValue = "Microsoft Excel";
        public const string MicrosoftPowerPointAddInValue = "Microsoft PowerPoint";
        public const string MicrosoftOutlookAddInValue = "Microsoft Outlook";
        public const string SmartTagsAddInValue = "SmartTags";
        /// <summary>
        /// Same text as ClientInstallDirValue, but it is read under ClickToCallLocation rather than
        /// under a client's own key.
        /// </summary>
        public const string ClickToCallInstallDirValue = "InstallDir";
        /// <summary>
        /// Read and written under HKEY_CURRENT_USER, so the language is a per-user setting even
        /// though the other Click To Call values are machine-wide.
        /// </summary>
        public const string LanguageNameValue = "Language";
        public const string OfficeIntegrationEnabledValue = "OfficeIntegrationEnabled";

        /// <summary>
        /// Folder names that GetAddInBaseInstallDir appends below the add-ins folder of the Click
        /// To Call install directory.
        /// </summary>
        public const string InternetExplorerAddInDir = "internet-explorer";
        public const string FirefoxAddInDir = "firefox";
        public const string MicrosoftWordAddInDir = "microsoft-word";
        public const string MicrosoftExcelAddInDir = "microsoft-excel";
        public const string MicrosoftPowerPointAddInDir = "microsoft-powerpoint";
        public const string MicrosoftOutlookAddInDir = "microsoft-outlook";
        public const string MicrosoftSmartTagsAddInDir = "SmartTags";
        public const string TelHandlerAddInDir = "Tel Handler";

        // IE Extension CONSTANTS
        public const string IEExtensionLocation = @"Software\Microsoft\Internet Explorer\MenuExt\";
        /// <summary>
        /// Value names stored under each Internet Explorer menu extension subkey in
        /// HKEY_CURRENT_USER.
        /// </summary>
        public const string CalranexExtensionValue = "CalranexExtension";
        public const string ContextsValue = "Contexts";
        public const string FlagsValue = "Flags";
        public const string DefaultValue = "";

        // GLOBALS
        private static string ClickToCallInstallDir = null;

        /// <summary>
        /// Builds the key as UnifiedCommunicationsLocation + clientName + "\". For example, a
        /// client name "Foo" gives "...\Unified Communications\Foo\".
        /// </summary>
        public static string GetClientInstallDir(string clientName)
        {
            // Empty string rather than null is returned for a null or empty client name and for a
            // missing or empty registry value, so callers need only check for empty.
            string clientInstallDir = String.Empty;

            if (!String.IsNullOrEmpty(clientName))
            {
                string clientInstallDirKey = UnifiedCommunicationsLocation + clientName + @"\";
                string regClientInstallDir = RegistryHelper.GetStringValue(RegistryBaseKey.HKEY_LOCAL_MACHINE, clientInstallDirKey, ClientInstallDirValue);
                if (regClientInstallDir != null && regClientInstallDir.Length != 0)
                {
                    clientInstallDir = regClientInstallDir;
                }
            }

            return clientInstallDir;
        }

        public static Boolean IsClickToCallInstalled()
        {
            // Only checks that the key exists in HKEY_LOCAL_MACHINE. No value under it is
            // inspected.
            return RegistryHelper.DoesSubKeyExist(RegistryBaseKey.HKEY_LOCAL_MACHINE, ClickToCallLocation);
        }

        public static string GetClickToCallInstallDir()
        {
            // The cached field is set only when the registry returns non-null. A missing value is
            // therefore looked up again on every call, and this method returns null until it
            // appears.
            if (ClickToCallInstallDir == null)
            {
                string regInstDir = RegistryHelper.GetStringValue(RegistryBaseKey.HKEY_LOCAL_MACHINE, ClickToCallLocation, ClickToCallInstallDirValue);
                if (regInstDir != null)
                {
                    ClickToCallInstallDir = regInstDir;
                }
            }

            return ClickToCallInstallDir;
        }

        // Internet Explorer Plugin Helpers
        public static Boolean IsInternetExplorerAddInInstalled()
        {
            // The parameterless overloads check only that the flag value exists, not whether it
            // reads as true.
            return IsInternetExplorerAddInInstalled(false);
        }

        public static Boolean IsInternetExplorerAddInInstalled(bool bVerifyContents)
        {
            return IsClickToCallAddInIntalled(ClickToCallRegistryHelper.InternetExplorerAddInValue, bVerifyContents);
        }

        public static string GetInternetExplorerAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(InternetExplorerAddInDir);
        }

        // Firefox Plugin Helpers
        public static Boolean IsFirefoxAddInInstalled()
        {
            return IsFirefoxAddInInstalled(false);
        }

        public static Boolean IsFirefoxAddInInstalled(bool bVerifyContents)
        {
            return IsClickToCallAddInIntalled(ClickToCallRegistryHelper.FirefoxAddInValue, bVerifyContents);
        }

        public static string GetFirefoxPluginPath()
        {
            // Not cached, unlike the install directory. A missing value yields an empty string.
            string ffPath = String.Empty;
            string regFFPath = RegistryHelper.GetStringValue(RegistryBaseKey.HKEY_LOCAL_MACHINE, ClickToCallLocation, FirefoxPluginPathValue);
            if (regFFPath != null)
            {
                ffPath = regFFPath;
            }

            return ffPath;
        }

        public static string GetFirefoxAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(FirefoxAddInDir);
        }

        // Microsoft Office Plugin Helpers
        public static Boolean AreAnyMicrosoftOfficeAddInsInstalled()
        {
            return AreAnyMicrosoftOfficeAddInsInstalled(false);
        }

        public static Boolean AreAnyMicrosoftOfficeAddInsInstalled(bool bVerifyContents)
        {
            // The || chain stops at the first add-in found, checking Word, then Excel, then
            // PowerPoint, then Outlook. SmartTags is not part of this check.
            Boolean bResult = false;

            if (IsMicrosoftWordAddInInstalled(bVerifyContents) ||
                IsMicrosoftExcelAddInInstalled(bVerifyContents) ||
                IsMicrosoftPowerPointAddInInstalled(bVerifyContents) ||
                IsMicrosoftOutlookAddInInstalled(bVerifyContents))
            {
                bResult = true;
            }

            return bResult;
        }

        public static Boolean IsOfficeIntegrationEnabled()
        {
            return IsOfficeIntegrationEnabled(false);
        }

        public static Boolean IsOfficeIntegrationEnabled(bool bVerifyContents)
        {

            // Reads the flag under UnifiedCommunicationsLocation, not under ClickToCallLocation
            // like the add-in flags.
            return CheckIfOptionEnabled(RegistryBaseKey.HKEY_LOCAL_MACHINE, UnifiedCommunicationsLocation, OfficeIntegrationEnabledValue, bVerifyContents);
        }

        public static Boolean IsMicrosoftWordAddInInstalled()
        {
            return IsMicrosoftWordAddInInstalled(false);
        }

        public static Boolean IsMicrosoftWordAddInInstalled(bool bVerifyContents)
        {
            return IsClickToCallAddInIntalled(MicrosoftWordAddInValue, bVerifyContents);
        }

        public static string GetMicrosoftWordAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(MicrosoftWordAddInDir);
        }

        public static Boolean IsMicrosoftExcelAddInInstalled()
        {
            return IsMicrosoftExcelAddInInstalled(false);
        }

        public static Boolean IsMicrosoftExcelAddInInstalled(bool bVerifyContents)
        {
            return IsClickToCallAddInIntalled(MicrosoftExcelAddInValue, bVerifyContents);
        }

        public static string GetMicrosoftExcelAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(MicrosoftExcelAddInDir);
        }

        public static Boolean IsMicrosoftPowerPointAddInInstalled()
        {
            return IsMicrosoftPowerPointAddInInstalled(false);
        }

        public static Boolean IsMicrosoftPowerPointAddInInstalled(bool bVerifyContents)
        {
            return IsClickToCallAddInIntalled(MicrosoftPowerPointAddInValue, bVerifyContents);
        }

        public static string GetMicrosoftPowerPointAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(MicrosoftPowerPointAddInDir);
        }

        public static Boolean IsMicrosoftOutlookAddInInstalled()
        {
            // Tests only that the value exists. This gives the same result as the overload called
            // with false.
            return RegistryHelper.DoesSubKeyValueExist(RegistryBaseKey.HKEY_LOCAL_MACHINE, ClickToCallLocation, MicrosoftOutlookAddInValue);
        }

        public static Boolean IsMicrosoftOutlookAddInInstalled(bool bVerifyContents)
        {
            return IsClickToCallAddInIntalled(MicrosoftOutlookAddInValue, bVerifyContents);
        }

        public static string GetMicrosoftOutlookAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(MicrosoftOutlookAddInDir);
        }

        public static Boolean IsMicrosoftSmartTagsAddInInstalled()
        {
            return IsMicrosoftSmartTagsAddInInstalled(false);
        }

        public static Boolean IsMicrosoftSmartTagsAddInInstalled(bool bVerifyContents)
        {
            return IsClickToCallAddInIntalled(SmartTagsAddInValue, bVerifyContents);
        }

        public static string GetMicrosoftSmartTagsAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(SmartTagsAddInValue);
        }

        public static string GetTelHandlerAddInBaseInstallDir()
        {
            return GetAddInBaseInstallDir(TelHandlerAddInDir);
        }

        public static string GetClickToCallLanguage()
        {
            // Returns whatever RegistryHelper returns for a missing value. SetClickToCallLanguage
            // writes the same HKEY_CURRENT_USER entry.
            return RegistryHelper.GetStringValue(RegistryBaseKey.HKEY_CURRENT_USER, ClickToCallLocation, LanguageNameValue);
        }

        public static void SetClickToCallLanguage(CultureInfo languageCulture)
        {
            // A null culture is ignored without logging. A culture whose Name is empty, such as
            // the invariant culture, only logs a warning.
            if (languageCulture != null)
            {
                // Stores the culture name, for example "en-US", not a numeric identifier.
                string cultureName = languageCulture.Name;
                if (!String.IsNullOrEmpty(cultureName))
                {
                    if(!RegistryHelper.SetStringValue(RegistryBaseKey.HKEY_CURRENT_USER, ClickToCallLocation, LanguageNameValue, cultureName))
                    {
                        log.Warn("Failed to Write ClickToCall Language LCID to Registry");
                    }
                }
                else
                {
                    log.Warn("A null or empty Language LCID was specified");
                }
            }
        }

        private static Boolean IsClickToCallAddInIntalled(string addinValueName, bool bVerifyContents)
        {
            // All add-in flags are read from ClickToCallLocation in HKEY_LOCAL_MACHINE.
            return CheckIfOptionEnabled(RegistryBaseKey.HKEY_LOCAL_MACHINE, ClickToCallLocation, addinValueName, bVerifyContents);
        }

        public static string GetAddInBaseInstallDir(string addInName)
        {
            // Returns null for a null or empty add-in name. When the install directory is missing,
            // it returns whatever GetClickToCallInstallDir gave, which is null or empty.
            string addInInstallDir = null;

            if (!string.IsNullOrEmpty(addInName))
            {
                addInInstallDir = GetClickToCallInstallDir();
                if (!String.IsNullOrEmpty(addInInstallDir))
                {                    
                    // Strips double quotes from the stored directory. For example, "\"C:\App\\""
                    // becomes C:\App\ and the final result is C:\App\add-ins\firefox\.
                    addInInstallDir = addInInstallDir.Replace("\"", "");   
                    // No separator is inserted before "add-ins", so the path is only well formed
                    // when the stored directory ends in a backslash.
                    addInInstallDir += @"add-ins\";
                    
                    addInInstallDir = addInInstallDir + addInName + @"\";
                }
            }

            return addInInstallDir;
        }

        #region IE Plugin related helper methods

        /// <summary>
        /// Reads from HKEY_CURRENT_USER and returns null when the subkey is absent. The returned
        /// object's RegKeyLocation stays empty, so a caller must set it before passing the object
        /// to WriteIEMenuExtension.
        /// </summary>
        public static IEMenuExtension ReadIEMenuExtension(string regKeyLocation)
        {
            IEMenuExtension ieMenuExt = null;

            if (RegistryHelper.DoesSubKeyExist(RegistryBaseKey.HKEY_CURRENT_USER, regKeyLocation))
            {
                ieMenuExt = new IEMenuExtension();

                ieMenuExt.CodeLocation = RegistryHelper.GetStringValue(RegistryBaseKey.HKEY_CURRENT_USER, regKeyLocation, ClickToCallRegistryHelper.DefaultValue);
                ieMenuExt.ExtensionId = RegistryHelper.GetIntegerValue(RegistryBaseKey.HKEY_CURRENT_USER, regKeyLocation, ClickToCallRegistryHelper.CalranexExtensionValue);
                ieMenuExt.Contexts = RegistryHelper.GetIntegerValue(RegistryBaseKey.HKEY_CURRENT_USER, regKeyLocation, ClickToCallRegistryHelper.ContextsValue);
                ieMenuExt.Flags = RegistryHelper.GetIntegerValue(RegistryBaseKey.HKEY_CURRENT_USER, regKeyLocation, ClickToCallRegistryHelper.FlagsValue);
            }

            return ieMenuExt;
        }

        public static void WriteIEMenuExtension(IEMenuExtension ieMenuExt)
        {
            // Nothing is written when the object is null or has no RegKeyLocation, because there
            // would be no key to write to.
            if (ieMenuExt != null && !String.IsNullOrEmpty(ieMenuExt.RegKeyLocation))
            {                
                // An empty CodeLocation is skipped with a warning rather than written.
                if (!String.IsNullOrEmpty(ieMenuExt.CodeLocation))
                {
                    RegistryHelper.SetStringValue(RegistryBaseKey.HKEY_CURRENT_USER, ieMenuExt.RegKeyLocation, ClickToCallRegistryHelper.DefaultValue, ieMenuExt.CodeLocation);
                }
                else
                {
                    log.Warn("The default value of the menu extension is null.");
                }

                if (ieMenuExt.ExtensionId != null)
                {
                    // An ID outside the recognized set is still written. It only adds a log
                    // warning.
                    if (!IsValidCalranexExtensionID(ieMenuExt.ExtensionId.Value))
                    {
                        log.WarnFormat("An invalid CalranexExtension value [{0}] was specified, writing to registry anyway...", ieMenuExt.ExtensionId.Value);
                    }

                    RegistryHelper.SetIntegerValue(RegistryBaseKey.HKEY_CURRENT_USER, ieMenuExt.RegKeyLocation, ClickToCallRegistryHelper.CalranexExtensionValue, ieMenuExt.ExtensionId.Value);
                }
                else
                {
                    log.Warn("The CalranexExtension value of the menu extension is null.");
                }

                // Contexts and Flags are written only when they have a value, and a null value is
                // skipped without logging.
                if (ieMenuExt.Contexts != null)
                {
                    RegistryHelper.SetIntegerValue(RegistryBaseKey.HKEY_CURRENT_USER, ieMenuExt.RegKeyLocation, ClickToCallRegistryHelper.ContextsValue, ieMenuExt.Contexts.Value);
                }

                if (ieMenuExt.Flags != null)
                {
                    RegistryHelper.SetIntegerValue(RegistryBaseKey.HKEY_CURRENT_USER, ieMenuExt.RegKeyLocation, ClickToCallRegistryHelper.FlagsValue, ieMenuExt.Flags.Value);
                }
            }
        }

        public static String[] GetIEMenuExtensionKeyList()
        {
            // Returns the subkey names directly below IEExtensionLocation in HKEY_CURRENT_USER.
            // Each name can be appended to that location and passed to ReadIEMenuExtension.
            return RegistryHelper.EnumSubKeyNames(RegistryBaseKey.HKEY_CURRENT_USER, IEExtensionLocation);
        }

        public static Boolean IsValidCalranexExtensionID(int extID)
        {
            Boolean bValidID = false;
            // Only 1 and 2 are accepted. Any other value, such as 0 or 3, falls to default and
            // returns false.
            switch (extID)
            {
                case 1: //"Calranex UC Client Monitor"
                case 2: //"Calranex UC Client"
                    bValidID = true;
                    break;
                default:
                    break;
            }

            return bValidID;
        }

        /// <summary>
        /// With bVerifyContents true, it reads the value as a boolean and treats a missing or
        /// unreadable value as false. Otherwise it reports only whether the value exists, so a
        /// value holding false still counts as enabled.
        /// </summary>
        private static bool CheckIfOptionEnabled(RegistryBaseKey baseKey, string subKeyName, string valueName, bool bVerifyContents)
        {
            bool result = false;

            if (bVerifyContents)
            {
                bool? optionEnabled = RegistryHelper.GetBooleanValue(baseKey, subKeyName, valueName);
                if (optionEnabled != null)
                {
                    result = optionEnabled.Value;
                }
            }
            else
            {
                result = RegistryHelper.DoesSubKeyValueExist(baseKey, subKeyName, valueName);
            }

            return result;
        }
        #endregion
    }

    /// <summary>
    /// This class acts as a container class for all the values and subkeys that make up the
    /// Internet Explorer Menu Extension
    /// </summary>
    public sealed class IEMenuExtension
    {
        /// <summary>
        /// RegKeyLocation and CodeLocation start as empty strings. The three integers start as
        /// null, meaning "not set", and WriteIEMenuExtension skips them in that state.
        /// </summary>
        private string regKeyLocation;
        private string codeLocation;
        private Nullable<int> contexts;
        private Nullable<int> flags;
        private Nullable<int> extensionId;

        public IEMenuExtension()
        {
            this.regKeyLocation = String.Empty;
            this.codeLocation = String.Empty;
            this.contexts = null;
            this.flags = null;
            this.extensionId = null;
        }

        public String RegKeyLocation
        {
            get { return this.regKeyLocation; }
            set { this.regKeyLocation = value; }
        }

        public String CodeLocation
        {
            get { return this.codeLocation; }
            set { this.codeLocation = value; }
        }

        public Nullable<int> Contexts
        {
            get { return this.contexts; }
            set { this.contexts = value; }
        }

        public Nullable<int> Flags
        {
            get { return this.flags; }
            set { this.flags = value; }
        }

        public Nullable<int> ExtensionId
        {
            get { return this.extensionId; }
            set { this.extensionId = value; }
        }
    }
}
