/*
 * Keeps the two Internet Explorer context-menu entries, call and call-with-edit, in step with a
 * chosen UI culture. ConfigureIEMenuExtensions scans the existing menu-extension registry keys and
 * recognises the two entries by extension id. It renames each entry's key from a localized
 * resource string, repoints its page to the culture's add-in folder, and deletes the old key when
 * the name changes. Missing entries are built from scratch, and both are written back through
 * ClickToCallRegistryHelper. Page paths come from AppendLocaleSpecifierToAddInInstallDir, which
 * picks the best-matching language folder under the add-in install directory; resource names come
 * through Application.Current.
 */
using log4net;
using System;
using System.Windows;
using System.IO;
using System.Globalization;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall
{
    public static class  ClickToCallLocalisationHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ClickToCallLocalisationHelper));

        /// <summary>
        /// A recognised entry keeps its previous key location or page path when the localized one
        /// cannot be resolved. A missing resource or an uninstalled language therefore leaves the
        /// entry under its old settings instead of dropping it.
        /// </summary>
        public static void ConfigureIEMenuExtensions(CultureInfo languageCulture)
        {
            IEMenuExtension callMenuExtension = null;
            IEMenuExtension callWithEditMenuExtension = null;

            log.Info("About to change the language used for Calranex specific Internet Explorer menu extensions...");
            string[] menuExtensions = ClickToCallRegistryHelper.GetIEMenuExtensionKeyList();

            if (menuExtensions != null)
            {
                log.InfoFormat("The number of Internet Explorer menu extensions: {0}", menuExtensions.Length);

                foreach (String menuExt in menuExtensions)
                {
                    // Names in the list are relative to this parent key, so the full path is
                    // rebuilt here before the entry is read.
                    String regKeyLocation = @"Software\Microsoft\Internet Explorer\MenuExt\" + menuExt;

                    IEMenuExtension menuEx = ClickToCallRegistryHelper.ReadIEMenuExtension(regKeyLocation);

                    if (menuEx != null)
                    {
                        if (menuEx.ExtensionId != null)
                        {
                            String newRegKeyLocation = null, newCodeLocation = null;

                            // The location the entry was read from is recorded first, so a failed
                            // rename below still writes back to the same key.
                            menuEx.RegKeyLocation = regKeyLocation;

                            // Only ids 1 and 2 count as this application's entries; a key with any
                            // other id is logged and left untouched. If two keys share an id, the
                            // later one replaces the earlier in the local variable, so only the
                            // last is written back.
                            switch ((int)menuEx.ExtensionId)
                            {
                                // Call menu entry
                                case 1:
                                    callMenuExtension = menuEx;
                                    newRegKeyLocation = GetCallMenuExtensionRegKeyLocation();
                                    if (!string.IsNullOrEmpty(newRegKeyLocation))
                                    {
                                        callMenuExtension.RegKeyLocation = newRegKeyLocation;
                                    }
                                    else
                                    {
                                        log.WarnFormat("Failed to update the \"Call\" menu extension's registry key location under the current language [{0}]... String resources may be missing... Using previous registry key location instead...", languageCulture.EnglishName);
                                    }

                                    // Passing true makes the lookup return null when the culture's
                                    // page file is absent, which triggers the fallback to the old
                                    // path below.
                                    newCodeLocation = GetCallMenuExtensionCodeLocation(languageCulture, true);
                                    if (!string.IsNullOrEmpty(newCodeLocation))
                                    {
                                        callMenuExtension.CodeLocation = newCodeLocation;
                                    }
                                    else
                                    {
                                        log.WarnFormat("Failed to update the \"Call\" menu extension's Code Location under the current language [{0}]... An add-in for this language may not be installed... Using previous code location instead...", languageCulture.EnglishName);
                                    }

                                    // When the key name is unchanged, no delete happens and the
                                    // later write updates the existing key in place.
                                    if (regKeyLocation.CompareTo(callMenuExtension.RegKeyLocation) != 0)
                                    {
                                        // If there was a name change then delete the old entry as there is no way to simply change the name directly.
                                        RegistryHelper.DeleteSubKey(RegistryBaseKey.HKEY_CURRENT_USER, regKeyLocation);
                                    }
                                    break;

                                // Call with Edit menu entry
                                case 2:
                                    callWithEditMenuExtension = menuEx;
                                    newRegKeyLocation = GetCallWithEditMenuExtensionRegKeyLocation();
                                    if (!string.IsNullOrEmpty(newRegKeyLocation))
                                    {
                                        callWithEditMenuExtension.RegKeyLocation = newRegKeyLocation;
                                    }
                                    else
                                    {
                                        log.WarnFormat("Failed to update the \"CallWithEdit\" menu extension's registry key location under the current language [{0}]... String resources may be missing... Using previous registry key location instead...", languageCulture.EnglishName);
                                    }

                                    newCodeLocation = GetCallWithEditMenuExtensionCodeLocation(languageCulture, true);
                                    if (!string.IsNullOrEmpty(newCodeLocation))
                                    {
                                        callWithEditMenuExtension.CodeLocation = newCodeLocation;
                                    }
                                    else
                                    {
                                        log.WarnFormat("Failed to update the \"CallWithEdit\" menu extension's Code Location under the current language [{0}]... An add-in for this language may not be installed... Using previous code location instead...", languageCulture.EnglishName);
                                    }

                                    if (regKeyLocation.CompareTo(callWithEditMenuExtension.RegKeyLocation) != 0)
                                    {
                                        // If there was a name change then delete the old entry as there is no way to simply change the name directly.
                                        RegistryHelper.DeleteSubKey(RegistryBaseKey.HKEY_CURRENT_USER, regKeyLocation);
                                    }
                                    break;

                                // Unknown system entry (something similar to callMenuExtension or call with editor menu extension was found, but couldn't be matched against the above values)
                                default:
                                    log.Warn("There was a value in the Internet Explorer extension menu that masqueraded as a Calranex value.");
                                    break;
                            }
                        }
                    }
                }
            }
            
            // Call menu entry
            if (callMenuExtension == null)
            {
                // An entry absent from the registry is created fresh. Its page path is not checked
                // for existence, and its key location is null when the resource string is missing.
                callMenuExtension = CreateCallMenuExtension(languageCulture);
            }

            // Call With edit menu entry
            if (callWithEditMenuExtension == null)
            {
                callWithEditMenuExtension = CreateCallWithEditMenuExtension(languageCulture);
            }

            // Write Call menu entry back to registry (overwritting existing entries)
            if (callMenuExtension != null)
            {
                // Writing happens after the whole scan, so each renamed entry's old key is already
                // deleted by the time its new key is written.
                ClickToCallRegistryHelper.WriteIEMenuExtension(callMenuExtension);
            }

            // Write Call With Edit menu back to registry (overwritting existing entries)
            if (callWithEditMenuExtension != null)
            {
                ClickToCallRegistryHelper.WriteIEMenuExtension(callWithEditMenuExtension);
            }

            log.Info("Internet Explorer language changed.");
        }

        /// <summary>
        /// Returns the culture-specific folder under the add-in base directory, with a trailing
        /// backslash. Returns null when the base directory is unknown or no language folder
        /// matches.
        /// </summary>
        public static string GetInternetExplorerAddInInstallDir(CultureInfo languageCulture)
        {
            String installDir = null;
            String baseInstallDir = ClickToCallRegistryHelper.GetInternetExplorerAddInBaseInstallDir();
            if (!string.IsNullOrEmpty(baseInstallDir))
            {
                installDir = AppendLocaleSpecifierToAddInInstallDir(baseInstallDir, languageCulture);
            }

            return installDir;
        }

        /// <summary>
        /// With bVerifyFileExists false, as used when a new entry is created, the path is returned
        /// even if the page is not on disk.
        /// </summary>
        private static string GetCallMenuExtensionCodeLocation(CultureInfo languageCulture, bool bVerifyFileExists)
        {
            String menuExtCodeLoc = null;
            String installDir = GetInternetExplorerAddInInstallDir(languageCulture);
            if (!string.IsNullOrEmpty(installDir))
            {
                menuExtCodeLoc = installDir + "iecontextmenu-call.htm";

                if (bVerifyFileExists && !File.Exists(menuExtCodeLoc))
                {
                    menuExtCodeLoc = null;
                }
            }

            return menuExtCodeLoc;
        }

        /// <summary>
        /// Builds the key path from a localized display name, so the registry key name itself
        /// changes with the language. A missing or empty resource yields null.
        /// </summary>
        private static string GetCallMenuExtensionRegKeyLocation()
        {
            String menuExtRegKeyLoc = null;
            String menuExtName = null;

            // TryFindResource returns null for a missing key; this catch only handles a null
            // Application.Current.
            try
            {
                // Look up call menu option and read it's from the app resources
                menuExtName = (string)(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall.InternetExplorerCall"));
                if (!string.IsNullOrEmpty(menuExtName))
                {
                    menuExtRegKeyLoc = @"Software\Microsoft\Internet Explorer\MenuExt\" + menuExtName;
                }
            }
            catch (System.NullReferenceException e)
            {
                log.Error("Can not modify the Internet Explorer extension strings, the resources cannot be found: ", e);
            }

            return menuExtRegKeyLoc;
        }

        private static IEMenuExtension CreateCallMenuExtension(CultureInfo languageCulture)
        {
            IEMenuExtension callMenuExtension = new IEMenuExtension();
            callMenuExtension.RegKeyLocation = GetCallMenuExtensionRegKeyLocation();
            callMenuExtension.CodeLocation = GetCallMenuExtensionCodeLocation(languageCulture, false);
            // Contexts and Flags are copied into the entry as given: the call entry leaves Flags
            // unset, while the edit entry sets it to 1.
            callMenuExtension.Contexts = 48;
            callMenuExtension.Flags = null;
            // Ids 1 and 2 are the values the switch in ConfigureIEMenuExtensions uses to recognise
            // existing entries on the next run.
            callMenuExtension.ExtensionId = 1;

            return callMenuExtension;
        }

        /// <summary>
        /// Same scheme as the call page, but for the edit-and-call page; both resolve against the
        /// same localized install folder.
        /// </summary>
        private static string GetCallWithEditMenuExtensionCodeLocation(CultureInfo languageCulture, bool bVerifyFileExists)
        {
            String menuExtCodeLocEditTemplate = null;
            String installDir = GetInternetExplorerAddInInstallDir(languageCulture);
            if (!string.IsNullOrEmpty(installDir))
            {
                menuExtCodeLocEditTemplate = installDir + "iecontextmenu-edit-and-call.htm";

                if (bVerifyFileExists && !File.Exists(menuExtCodeLocEditTemplate))
                {
                    menuExtCodeLocEditTemplate = null;
                }
            }
            
            return menuExtCodeLocEditTemplate;
        }

        /// <summary>
        /// Same lookup as GetCallMenuExtensionRegKeyLocation, using the edit-template resource key.
        /// </summary>
        private static string GetCallWithEditMenuExtensionRegKeyLocation()
        {
            String menuExtRegKeyLocEdit = null;
            
            try
            {
                // Look up call menu option and read it's from the app resources
                String menuExtNameEditTemplate = (string)(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall.InternetExplorerCallWithEdit"));
                if (!string.IsNullOrEmpty(menuExtNameEditTemplate))
                {
                    menuExtRegKeyLocEdit = @"Software\Microsoft\Internet Explorer\MenuExt\" + menuExtNameEditTemplate;
                }
            }
            catch (System.NullReferenceException e)
            {
                log.Error("Can not modify the Internet Explorer extension strings, the resources cannot be found: ", e);
            }

            return menuExtRegKeyLocEdit;
        }

        /// <summary>
        /// Mirrors CreateCallMenuExtension, with id 2 and Flags 1.
        /// </summary>
        private static IEMenuExtension CreateCallWithEditMenuExtension(CultureInfo languageCulture)
        {
            IEMenuExtension callWithEditMenuExtension = new IEMenuExtension();
            callWithEditMenuExtension.RegKeyLocation = GetCallWithEditMenuExtensionRegKeyLocation();
            callWithEditMenuExtension.CodeLocation = GetCallWithEditMenuExtensionCodeLocation(languageCulture, false);
            callWithEditMenuExtension.Contexts = 48;
            callWithEditMenuExtension.Flags = 1;
            callWithEditMenuExtension.ExtensionId = 2;

            return callWithEditMenuExtension;
        }

        /// <summary>
        /// Folder names are formed by plain concatenation, so baseInstallDir must end with a
        /// separator. For de-AT under C:\AddIn\ the checks try C:\AddIn\de-AT, then C:\AddIn\de,
        /// then C:\AddIn\en-US, then C:\AddIn\en. The first folder that exists is returned with a
        /// backslash added; if none exists the result is null.
        /// </summary>
        private static string AppendLocaleSpecifierToAddInInstallDir(String baseInstallDir, CultureInfo languageCulture)
        {
            String newInstallDir = null;
            String menuLangDirFullMatch, menuLangDirNeutralMatch;

            if (!string.IsNullOrEmpty(baseInstallDir))
            {
                // We could have matched a German specific string. But our resources have the type of German as austrian de-AT.
                // Instead try both the full name and the neutral name of the locale specified, and vote for the full name.
                menuLangDirFullMatch = languageCulture.ToString();
                // For a neutral culture the parent is the invariant culture, whose name is empty,
                // so the neutral match is skipped.
                menuLangDirNeutralMatch = languageCulture.Parent.ToString();

                // The full culture name is tried first, so a regional folder wins over its neutral
                // parent when both are installed.
                if (Directory.Exists(baseInstallDir + menuLangDirFullMatch))
                {
                    newInstallDir = baseInstallDir + menuLangDirFullMatch + "\\";
                }
                else if (!string.IsNullOrEmpty(menuLangDirNeutralMatch) && Directory.Exists(baseInstallDir + menuLangDirNeutralMatch))
                {
                    newInstallDir = baseInstallDir + menuLangDirNeutralMatch + "\\";
                }
                // If no specific language was found then set to a default, in this case en-US is preferred, followed by en
                else if (Directory.Exists(baseInstallDir + "en-US"))
                {
                    newInstallDir = baseInstallDir + "en-US" + "\\";
                }
                else if (Directory.Exists(baseInstallDir + "en"))
                {
                    newInstallDir = baseInstallDir + "en" + "\\";
                }
            }

            return newInstallDir;
        }       
    }
}
