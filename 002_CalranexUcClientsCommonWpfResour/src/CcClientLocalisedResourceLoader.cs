using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfResourceUtilities.ResourceLoader
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class that will Load stylesheet, color themes and localised strings automatically for assemblies with resource dictionaries that follow the correct syntax
    /// </summary>
    public sealed class CcClientLocalisedResourceLoader
    {
        #region private constructor

        /// <summary>
        /// Defining a private constructor, thus preventing a public instance being created
        /// </summary>
        private CcClientLocalisedResourceLoader()
        {
        }

        #endregion

        #region private methods

        /// <summary>
        /// Handler for the AssemblyLoad event that occurs when when a .net assembly is get loaded by the current Application Domain.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="args">AssemblyLoadEventArgs contain the details of the newly loaded assembly</param>
        private static void OnAssemblyLoaded(object sender, AssemblyLoadEventArgs args)
        {
            // Runs on whatever thread loaded the assembly; every matching assembly arriving after
            // automatic loading is switched on gets its strings merged here.
            CheckAndLoadAssemblyStrings(args.LoadedAssembly);
        }

        #endregion

        #region public base methods

        /// <summary>
        /// Checks whether an assembly needs to have its string resources loaded/reloaded. If needed, determines the current language string resource path and reloads it accordingly. 
        /// </summary>
        /// <param name="assembly">assembly that needs to be checked for reload</param>
        public static void CheckAndLoadAssemblyStrings(Assembly assembly)
        {
            CheckAndLoadAssemblyStrings(assembly, false);
        }

        /// <summary>
        /// Checks whether an assembly needs to have its string resources loaded/reloaded. If needed, determines the current language string resource path and reloads it accordingly. 
        /// </summary>
        /// <param name="assembly">assembly that needs to be checked for reload</param>
        /// <param name="forceReload">whether string resources should be reloaded regardless of whether they have already been loaded</param>
        public static void CheckAndLoadAssemblyStrings(Assembly assembly, bool forceReload)
        {
            // The && binds tighter than ||, so a name listed in assemblyNamesToInclude is loaded
            // even when it is the executing assembly, while the "Calranex." prefix match excludes
            // this library itself.
            if (assembly != Assembly.GetExecutingAssembly() && assembly.GetName().Name.StartsWith(assemblyMatchPrefix) || assemblyNamesToInclude.Contains(assembly.GetName().Name))
            {
                try
                {
                    Log.Info("");
                    Log.Info("======================================= Starting Load strings  for [" + assembly.GetName().Name + "]======================================================");
                    Log.Info("");
                    Log.Info("Attempting to load string resources for newly detected Calranex assembly: " + assembly.GetName().Name);
                    // Strings always go into the application-level resources with the current
                    // language culture, so this throws if no WPF Application exists yet.
                    LoadStrings(System.Windows.Application.Current.Resources, assembly.GetName().Name, currentLanguageCulture, forceReload);
                    Log.Info("");
                    Log.Info("======================================= Completed Load strings for [" + assembly.GetName().Name + "]=============================================================");
                    Log.Info("");
                }
                catch (System.IO.IOException)
                {
                    Log.Info("Assembly contains no string resources [" + assembly.GetName().Name + "]");
                }
            }
        }

        /// <summary>
        /// Checks all assemblies to check whether their string resource dictionaries need to be loaded/reloaded. If needed, determines the current language string resource path and reloads it accordingly.
        /// </summary>
        public static void ReloadAllAssemblyStrings()
        {
            Log.Debug("ReloadAllAssemblyStrings starting - not a forced reload");
            ReloadAllAssemblyStrings(false);
            Log.Debug("ReloadAllAssemblyStrings completed");
        }

        /// <summary>
        /// Checks all assemblies to check whether their string resource dictionaries need to be loaded/reloaded. If needed, determines the current language string resource path and reloads it accordingly.
        /// </summary>
        /// <param name="forceReload">whether string resources should be reloaded regardless of whether they have already been loaded</param>
        public static void ReloadAllAssemblyStrings(bool forceReload)
        {
            Log.Info("ReloadAllAssemblyStrings starting - forced reload called [" + forceReload + "]");
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                CheckAndLoadAssemblyStrings(assembly, forceReload);
            }
        }

        /// <summary>
        /// Attempt to load the calling assembly's string resource dictionary into the application's main resource dictionary.
        /// </summary>
        public static void LoadStrings()
        {
            LoadStrings(Application.Current.Resources, Assembly.GetCallingAssembly().GetName().Name, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load the calling assembly's string resource dictionary into a given resource dictionary.
        /// Priority is:
        /// 1. The current language culture
        /// 2. A default string resource
        /// </summary>
        /// <param name="dictionary">ResourceDictionary that is being populated</param>
        public static void LoadStrings(ResourceDictionary dictionary)
        {
            LoadStrings(dictionary, Assembly.GetCallingAssembly().GetName().Name, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load a string resource dictionary from a given assembly into a given resource dictionary.
        /// Priority is:
        /// 1. The current language culture
        /// 2. A default string resource
        /// </summary>
        /// <param name="dictionary">ResourceDictionary that is being populated</param>
        /// <param name="assemblyName">assembly that the localised resource is being loaded from</param>
        public static void LoadStrings(ResourceDictionary dictionary, string assemblyName)
        {
            LoadStrings(dictionary, assemblyName, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load a string resource dictionary from a given assembly into a given resource dictionary.
        /// Priority is:
        /// 1. The given language culture
        /// 2. A default string resource
        /// </summary>
        /// <param name="dictionary">ResourceDictionary that is being populated</param>
        /// <param name="assemblyName">assembly that the resource is being loaded from</param>
        /// <param name="cultureInfo">language culture of the assembly that the resource is being loaded from</param>
        /// <param name="forceReload">whether string resources should be reloaded regardless of whether they have already been loaded</param>
        public static void LoadStrings(ResourceDictionary dictionary, string assemblyName, System.Globalization.CultureInfo cultureInfo, bool forceReload)
        {
            if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised string resources from assembly " + assemblyName); }

            string secondaryResourceStringPrefix;
            string primaryResourceStringPrefix;

            // The external ResourceUpdates folder path is only used to detect an already merged
            // dictionary; the resource itself is always loaded from the pack URI in the secondary
            // prefix.
            string execDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase), relativeExternalPrefix);
            if (assemblyName == null)
            {
                // With no assembly name the path points into the application's own resources
                // rather than a component library.
                primaryResourceStringPrefix = execDir + stringsPrefix;
                secondaryResourceStringPrefix = absoluteInternalPrefix + stringsPrefix;
            }
            else
            {
                primaryResourceStringPrefix = execDir + assemblyName + '/' + stringsPrefix;
                secondaryResourceStringPrefix = absoluteInternalPrefix + assemblyName + internalAssemblyPostfix + stringsPrefix;
            }

            LoadLocalisedResource(dictionary, primaryResourceStringPrefix, secondaryResourceStringPrefix, filePostfix, cultureInfo, forceReload);
        }

        /// <summary>
        /// Attempt to load the default skin from the common resources library into the application's main resource dictionary.  
        /// </summary>
        public static void LoadDefaultSkin()
        {
            LoadSkin(defaultSkin, Application.Current.Resources, commonPresentationResourcesAssembly, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load the default skin from the common resources library into the provided dictionary.  
        /// </summary>
        /// <param name="dictionary">ResourceDictionary that is being loaded with the default skin</param>
        public static void LoadDefaultSkin(ResourceDictionary dictionary)
        {
            LoadSkin(defaultSkin, dictionary, commonPresentationResourcesAssembly, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load a skin from the commons library into the application's main resource dictionary.
        /// </summary>
        /// <param name="skinName">name of the skin to be loaded</param>
        public static void LoadCommonSkin(string skinName)
        {
            LoadSkin(skinName, Application.Current.Resources, commonPresentationResourcesAssembly, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load a skin from the commons library into a given resource dictionary.
        /// </summary>
        /// <param name="skinName">name of the skin to be loaded</param>
        /// <param name="dictionary">ResourceDictionary that the skin is being loaded into</param>
        public static void LoadCommonSkin(string skinName, ResourceDictionary dictionary)
        {
            LoadSkin(skinName, dictionary, commonPresentationResourcesAssembly, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load a skin from the commons library into a given resource dictionary.
        /// </summary>
        /// <param name="skinName">name of the skin to be loaded</param>
        /// <param name="dictionary">ResourceDictionary that the skin is being loaded into</param>
        /// <param name="forceReload">whether string resources should be reloaded regardless of whether they have already been loaded</param>
        public static void LoadCommonSkin(string skinName, ResourceDictionary dictionary, bool forceReload)
        {
            LoadSkin(skinName, dictionary, commonPresentationResourcesAssembly, currentLanguageCulture, forceReload);
        }

        /// <summary>
        /// Attempt to load a skin from the commons library into a given resource dictionary.
        /// </summary>
        /// <param name="skinName">name of the skin to be loaded</param>
        /// <param name="dictionary">ResourceDictionary that the skin is being loaded into</param>
        /// <param name="cultureInfo">language culture of the assembly that the string resource is being loaded from</param>
        /// <param name="forceReload">whether string resources should be reloaded regardless of whether they have already been loaded</param>
        public static void LoadCommonSkin(string skinName, ResourceDictionary dictionary, System.Globalization.CultureInfo cultureInfo, bool forceReload)
        {
            LoadSkin(skinName, dictionary, commonPresentationResourcesAssembly, cultureInfo, forceReload);
        }

        /// <summary>
        /// Attempt to load a specific skin from an assembly into a given resource dictionary.
        /// If the assembly name is null the skin is loaded from the application's own resources.
        /// </summary>
        /// <param name="skinName">name of the skin to be loaded</param>
        /// <param name="dictionary">ResourceDictionary that the skin is being loaded into</param>
        /// <param name="assemblyName">assembly that the skin is being loaded from</param>
        public static void LoadSkin(string skinName, ResourceDictionary dictionary, string assemblyName)
        {
            LoadSkin(skinName, dictionary, assemblyName, currentLanguageCulture, false);
        }

        /// <summary>
        /// Attempt to load a specific skin from an assembly into a given resource dictionary.
        /// If the assembly name is null the skin is loaded from the application's own resources.
        /// </summary>
        /// <param name="skinName">name of the skin to be loaded</param>
        /// <param name="dictionary">ResourceDictionary that the skin is being loaded into</param>
        /// <param name="assemblyName">assembly that the skin is being loaded from</param>
        /// <param name="cultureInfo">language culture of the assembly that the string resource is being loaded from</param>
        /// <param name="forceReload">whether string resources should be reloaded regardless of whether they have already been loaded</param>
        public static void LoadSkin(string skinName, ResourceDictionary dictionary, string assemblyName, System.Globalization.CultureInfo cultureInfo, bool forceReload)
        {
            if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resources for " + skinName + " skin from assembly " + assemblyName); }

            string secondaryResourceColourPrefix;
            string primaryResourceColourPrefix;

            string execDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase), relativeExternalPrefix);
            if (assemblyName == null)
            {
                primaryResourceColourPrefix = execDir + skinsPrefix + skinName + skinsFilePrefix;
                secondaryResourceColourPrefix = absoluteInternalPrefix + skinsPrefix + skinName + skinsFilePrefix;
            }
            else
            {
                primaryResourceColourPrefix = execDir + assemblyName + "/" + skinsPrefix + skinName + skinsFilePrefix;
                secondaryResourceColourPrefix = absoluteInternalPrefix + assemblyName + internalAssemblyPostfix + skinsPrefix + skinName + skinsFilePrefix;
            }


            LoadLocalisedResource(dictionary, primaryResourceColourPrefix, secondaryResourceColourPrefix, filePostfix, cultureInfo, forceReload);
        }

        private static void LoadLocalisedResource(ResourceDictionary dictionary, string primaryResourcePrefix, string secondaryResourcePrefix, string resourcePostfix, System.Globalization.CultureInfo cultureInfo, bool forceReload)
        {
            // A dictionary whose source contains either prefix counts as already loaded; only
            // forceReload replaces it, which is how a language switch swaps strings that are
            // already present.
            if (forceReload || (!ContainsMatchingDictionary(dictionary, primaryResourcePrefix) && !ContainsMatchingDictionary(dictionary, secondaryResourcePrefix)))
            {
                //Attempt to load the resource, with a fallback
                ResourceDictionary newMergedStringDictionary = GetLocalisedResource(secondaryResourcePrefix, resourcePostfix, cultureInfo);

                //Remove any existing skin that is not "safe"
                RemoveMatchingDictionary(dictionary, primaryResourcePrefix);
                // Each call removes at most one match per prefix, so repeated merges of the same
                // resource can leave older copies behind; the newly added one is last and
                // therefore wins lookups.
                RemoveMatchingDictionary(dictionary, secondaryResourcePrefix);

                //attempt to add requested dictionary and remove any old duplicates
                dictionary.MergedDictionaries.Add(newMergedStringDictionary);
            }
        }

        /// <summary>
        /// Fallback method used when the requested object skin or string resource can't be located
        /// </summary>
        /// <param name="secondaryResourcePrefix">generic Prefix used when the primary Prefix cannot be located</param>
        /// <param name="resourcePostfix">postfix use in addition to the prefix to locate the requested resource</param>
        /// <param name="cultureInfo">current culture</param>
        public static ResourceDictionary GetLocalisedResource(string secondaryResourcePrefix, string resourcePostfix, System.Globalization.CultureInfo cultureInfo)
        {
            // Fallback order: full name of the requested culture (e.g. "fr-CA"), its two-letter
            // language ("fr"), then the locale culture's full name and language, and finally the
            // fallback language culture's two-letter code.
            try
            {
                if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resource using full culture name [" + cultureInfo.Name + "]"); }
                return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, cultureInfo.Name);
            }
            catch (System.IO.IOException)
            {
                try
                {
                    if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resource using language code [" + cultureInfo.TwoLetterISOLanguageName + "]"); }
                    return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, cultureInfo.TwoLetterISOLanguageName);
                }
                catch (System.IO.IOException)
                {
                    try
                    {
                        if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resource using full culture name [" + cultureInfo.Name + "]"); }
                        // This step and the next use the locale culture, not the requested one,
                        // although the log line reports the requested culture.
                        return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, currentLocaleCulture.Name);
                    }
                    catch (System.IO.IOException)
                    {
                        try
                        {
                            if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resource using language code [" + cultureInfo.TwoLetterISOLanguageName + "]"); }
                            return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, currentLocaleCulture.TwoLetterISOLanguageName);
                        }
                        catch (System.IO.IOException)
                        {
                            if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resource using default culture : " + fallbackLanguageCulture.TwoLetterISOLanguageName); }
                            // The last attempt is not guarded, so an IOException here reaches the
                            // caller; callers rely on that to detect an assembly without
                            // resources.
                            return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, fallbackLanguageCulture.TwoLetterISOLanguageName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to simplify the loading of a specific language from a resource pak
        /// </summary>
        /// <param name="secondaryResourcePrefix"> path to resource pack</param>
        /// <param name="resourcePostfix">file type</param>
        /// <param name="code">language code or culture code of the current language in the resource dictionary being loaded</param>
        public static ResourceDictionary GetLocalisedResourceWithExactCode(string secondaryResourcePrefix, string resourcePostfix, string code)
        {
            ResourceDictionary newMergedDictionary = new ResourceDictionary();

            string resourceName;
            try
            {
                //if the code is not simple then the remainder of this code will fail so we can use trycatch for efficiency
                resourceName = secondaryResourcePrefix + code + resourcePostfix;
                if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resource from secondary location: " + resourceName); }
                // Setting Source loads the XAML at once, so a missing pack resource throws
                // IOException here and drives the caller's fallback chain.
                newMergedDictionary.Source = new Uri(resourceName, UriKind.RelativeOrAbsolute);
            }
            catch (System.Net.WebException)
            {
                resourceName = secondaryResourcePrefix + code + resourcePostfix;
                if (Log.IsDebugEnabled) { Log.Debug("Attempting to load localised resource from secondary location: " + resourceName); }
                newMergedDictionary.Source = new Uri(resourceName, UriKind.RelativeOrAbsolute);
            }

            return newMergedDictionary;
        }

        /// <summary>
        /// Removes the merged dictionary Containing a given source substring from a resource dictionary
        /// </summary>
        /// <param name="dictionary">ResourceDictionary from which the Merged Resource should be removed</param>
        /// <param name="sourceSubstring">string contained within the source of the merged dictionary to removed </param>
        private static void RemoveMatchingDictionary(ResourceDictionary dictionary, string sourceSubstring)
        {
            // Removing while enumerating is only possible because the loop breaks immediately
            // after the removal.
            foreach (ResourceDictionary mergedDictionary in dictionary.MergedDictionaries)
            {
                // A plain substring match, so one prefix can match several dictionaries; only the
                // first found is removed.
                if (mergedDictionary.Source != null && mergedDictionary.Source.ToString().Contains(sourceSubstring))
                {
                    dictionary.MergedDictionaries.Remove(mergedDictionary);
                    break;
                }
            }
        }

        /// <summary>
        /// Determines if a resource dictionary contains a merged merged dictionary with a source Containing a given substring 
        /// </summary>
        /// <param name="dictionary">ResourceDictionary which should be searched for matching merged dictionaries</param>
        /// <param name="sourceSubstring">string contained within the source of the merged dictionary to search for</param>
        private static bool ContainsMatchingDictionary(ResourceDictionary dictionary, string sourceSubstring)
        {
            foreach (ResourceDictionary mergedDictionary in dictionary.MergedDictionaries)
            {
                if (mergedDictionary.Source != null && mergedDictionary.Source.ToString().Contains(sourceSubstring))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method to calculate which flow direction the application should use. Flow direction may defined in a number of ways and the priority is,
        /// 1. A local configuration preference
        /// 2. The current language culture's (or locale culture's, or UI culture's) TextInfo is queried for its Text Orientation. 
        /// </summary>
        public static void InitializeFlowDirection()
        {
            Log.Debug("InitializeFlowDirection starting");
            string useThisFlowDirection = ReadUseThisFlowDirectionSetting();
            if (!string.IsNullOrEmpty(useThisFlowDirection))
            {
                // Only a case-insensitive "RightToLeft" selects right-to-left; any other non-empty
                // value selects left-to-right.
                if (useThisFlowDirection.Trim().ToLower().Equals(FlowDirection.RightToLeft.ToString().ToLower()))
                    defaultFlowDirection = FlowDirection.RightToLeft;
                else
                    defaultFlowDirection = FlowDirection.LeftToRight;

                Log.InfoFormat("Overriding the flow direction with a local config preference [{0}]", defaultFlowDirection.ToString());
                return;
            }
            else
            {
                CultureInfo languageCulture = null;
                // currentLanguageCulture starts from CurrentCulture and the setter rejects null,
                // so the later branches are reached only if it was never initialised to a value.
                if ((null != currentLanguageCulture))
                {
                    Log.DebugFormat("FlowDirection inherited from Current Language Culture: {0}({1})", currentLanguageCulture.EnglishName, currentLanguageCulture.Name);
                    languageCulture = currentLanguageCulture;
                }
                else
                {
                    if ((null != currentLocaleCulture))
                    {
                        Log.DebugFormat("FlowDirection inherited from Current Locale Culture: {0}({1})", currentLocaleCulture.EnglishName, currentLocaleCulture.Name);
                        languageCulture = currentLocaleCulture;
                    }
                    else
                    {
                        Log.DebugFormat("FlowDirection inherited from CultureInfo.CurrentUICulture: {0}({1})", System.Globalization.CultureInfo.CurrentUICulture.EnglishName, System.Globalization.CultureInfo.CurrentUICulture.Name);
                        languageCulture = System.Globalization.CultureInfo.CurrentUICulture;
                    }
                }

                if (null != languageCulture)
                {
                    if (languageCulture.TextInfo.IsRightToLeft)
                        defaultFlowDirection = FlowDirection.RightToLeft;
                    else
                        defaultFlowDirection = FlowDirection.LeftToRight;
                    Log.InfoFormat("The application's flow direction is {0}", defaultFlowDirection.ToString());
                }
                else
                {
                    Log.Warn("No Language Culture Specified - Defaulting FlowDirection to LeftToRight");
                    defaultFlowDirection = FlowDirection.LeftToRight;
                }
            }
        }

        /// <summary>
        /// Method to calculate which locale culture the application should use. The priority is,
        /// 1. Explicitly defined in the Windows registry as a user Locale preference (neutral cultures are ignored)
        /// 2. Defined by the current culture according to Windows
        /// </summary>
        public static void InitializeLocaleCulture()
        {
            //if no locale culture is specified then the application will inherit the current culture
            CultureInfo cultureInfo = CultureInfo.CurrentCulture;

            Log.Info("Initializing Application's Locale Culture...");
            //Logging some diagnostics information    
            Log.InfoFormat("User Defined Current Locale Culture is {0}[{1}]", CultureInfo.CurrentCulture.EnglishName, CultureInfo.CurrentCulture.LCID);

            //First of all check if the local registry has an explicit preference defined in the hkcu    "SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUPC" under the value 'UseThisLocaleCulture'
            string useThisLanguageCulture = ReadUseThisLocaleCulture();

            if (!String.IsNullOrEmpty(useThisLanguageCulture))
            {
                //an explicit setting is defined
                try
                {
                    // The CultureInfo constructor throws on an unknown name, which falls back to
                    // the system culture below.
                    CultureInfo preferredCulture = new CultureInfo(useThisLanguageCulture);
                    // a neutral culture can be passed; but not usefull to use a neutral culture for locale 
                    if (null != preferredCulture && !preferredCulture.IsNeutralCulture)
                    {
                        Log.InfoFormat("Overriding the default locale culture [{0}] with a local config preference [{1}]", cultureInfo.EnglishName, preferredCulture.EnglishName);
                        cultureInfo = preferredCulture;
                    }
                }
                catch (ArgumentException)
                {
                    Log.WarnFormat("The preferred locale culture [{0}] specified in the local config is not valid - reverting to default locale culture [{1}]...", useThisLanguageCulture, cultureInfo.Name);
                }
            }

            //Finally Set the current locale culture of this thread to the specified one.
            currentLocaleCulture = cultureInfo;
            // Only the calling thread changes culture; other threads keep their own
            // CurrentCulture.
            if (!Thread.CurrentThread.CurrentCulture.Equals(currentLocaleCulture))
            {
                Log.Info("Switching this thread's Locale Culture from [" + Thread.CurrentThread.CurrentCulture.ToString() + "] to [" + currentLocaleCulture.ToString() + "] LCID is [" + currentLocaleCulture.LCID + "]");
                Thread.CurrentThread.CurrentCulture = currentLocaleCulture;
                // OverrideMetadata on FrameworkElement may be applied only once per process, so a
                // second culture switch here would throw; it makes WPF bindings format with the
                // locale instead of "en-US".
                FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
            }
            else
            {
                Log.Info("Switching thread's Locale culture ignored as both CurrentCulture & Thread.CurrentCulture are the same [" + currentLocaleCulture.Name + "] LCID is [" + currentLocaleCulture.LCID + "]");
            }
        }


        /// <summary>
        /// Method to calculate which language culture the application should use. The priority is,
        /// 1. Explicitly defined in the Windows registry as a user UI language preference
        /// 2. Default, the current culture according to Windows
        /// </summary>
        public static void InitializeLanguageCulture()
        {
            //set to the system default culture incase all else fails
            CultureInfo cultureInfo = CultureInfo.CurrentUICulture;

            Log.Info("Initializing Application's Language Culture...");
            //Logging some diagnostics information
            Log.InfoFormat("OS Installed Language(UI) Culture is {0}[{1}]", System.Globalization.CultureInfo.InstalledUICulture.EnglishName, System.Globalization.CultureInfo.InstalledUICulture.LCID);
            Log.InfoFormat("User Defined Current Language(UI) Culture is {0}[{1}]", System.Globalization.CultureInfo.CurrentUICulture.EnglishName, System.Globalization.CultureInfo.CurrentUICulture.LCID);
            
            //First of all check if the local registry has an explicit preference defined in the hkcu    "SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUPC" under the value 'UseThisLanguageCulture'
            string useThisLanguageCulture = ReadUseThisLanguageCulture();

            if (!String.IsNullOrEmpty(useThisLanguageCulture))
            {
                //an explicit setting is defined
                try
                {
                    // Neutral cultures are accepted here because string files may exist just for a
                    // two-letter language.
                    CultureInfo preferredCulture = new CultureInfo(useThisLanguageCulture);
                    if (null != preferredCulture)
                    {
                        Log.InfoFormat("Overriding the default language culture [{0}] with a local config preference [{1}]", cultureInfo.EnglishName, preferredCulture.EnglishName);
                        cultureInfo = preferredCulture;
                    }
                }
                catch (ArgumentException)
                {
                    Log.WarnFormat("The preferred language culture [{0}] specified in the local config is not valid - reverting to system's language culture [{1}]...", useThisLanguageCulture, cultureInfo.Name);
                }
            }

            //Finally Set the current language culture of this thread to the specified one.
            currentLanguageCulture = cultureInfo;
            if (!Thread.CurrentThread.CurrentUICulture.Equals(currentLanguageCulture))
            {
                Log.Info("Switching this thread's UI Culture from [" + Thread.CurrentThread.CurrentUICulture.ToString() + "] to [" + currentLanguageCulture.ToString() + "] LCID is [" + currentLanguageCulture.LCID + "]");
                Thread.CurrentThread.CurrentUICulture = currentLanguageCulture;
            }
            else
            {
                Log.Info("Switching thread's UI culture ignored as both CurrentUICulture & Thread.CurrentUICulture are the same [" + currentLanguageCulture.Name + "] LCID is [" + currentLanguageCulture.LCID + "]");
            }
        }

        /// <summary>
        /// Invoke the initializers for the language culture, the locale culture and the flow direction, in that order.
        /// </summary>
        public static void InitializeLanguageAndLocaleCultures()
        {
            // Order matters: the flow direction is derived from the language culture, so it must
            // be computed after the language and locale are set.
            Log.Info("Initializing Application's Cultures...");
            InitializeLanguageCulture();
            InitializeLocaleCulture();
            InitializeFlowDirection();
        }
        #endregion

        #region Culture Reader Methods

        /// <summary>
        /// Read the sub-key's value in the registry path "SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUPC"
        /// </summary>
        /// <param name="valueName">Sub-Key Name</param>
        /// <returns></returns>
        public static string ReadCultureSubKeyValue(string valueName)
        {
            Microsoft.Win32.RegistryKey applicationRegistryKey = null;
            string strValue = null;
            try
            {
                // Opened read-only under the current user hive; a missing key yields null, which
                // every caller treats as "no preference".
                applicationRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REG_PATH_FOR_USER, false);
                if (applicationRegistryKey != null)
                {
                    object objValue = applicationRegistryKey.GetValue(valueName);
                    if (objValue != null)
                    {
                        strValue = objValue.ToString();
                    }
                }
                   
            }
            catch (ArgumentNullException)
            {
                //such as when a null value name is specified
                Log.Error("A null subkey name was specified");
            }
            catch (System.Security.SecurityException)
            {
                //if a subkey with the required permissions could not be reading
                Log.Error("The user does not have the permissions required to read from the registry key. ");
            }
            catch (ObjectDisposedException)
            {
                //should not occur but gracefully handle incase an attempt is made to read from a closed registry key
                Log.Error("The current RegistryKey object is closed. Closed keys cannot be accessed.");
            }
            catch (System.IO.IOException)
            {
                //mostly used to indicate that registry may have been deleted - generated in OpenSubKey
                Log.Error("The RegistryKey that contains the specified value has been marked for deletion. ");
            }
            catch (UnauthorizedAccessException)
            {
                //if not enough permissions is available to read this key
                Log.Warn("The user does not have the necessary registry rights.");
            }
            finally
            {
                // Close the RegistryKey
                if (applicationRegistryKey != null)
                {
                    // Closed in finally so the handle is released even when a read throws.
                    applicationRegistryKey.Close();
                }
            }
            // Null when the key or value is absent or reading failed; callers test with
            // IsNullOrEmpty.
            return strValue;
        }


        /// <summary>
        /// Check for explicit preference defined in the hkcu    "SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUPC" under the value 'UseThisLocaleCulture'
        /// </summary>
        /// <returns></returns>
        private static string ReadUseThisLocaleCulture()
        {
            return ReadCultureSubKeyValue(REG_PATH_FOR_CUPC_USE_LOCALE_CULTURE);
        }

        /// <summary>
        /// Check for explicit preference defined in the hkcu    "SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUPC" under the value 'UseThisLanguageCulture'
        /// </summary>
        /// <returns></returns>
        private static string ReadUseThisLanguageCulture()
        {
            return ReadCultureSubKeyValue(REG_PATH_FOR_CUPC_USE_LANGUAGE_CULTURE);
        }

        /// <summary>
        /// Check for explicit preference defined in the hkcu    "SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUPC" under the value 'UseThisFlowDirection'
        /// </summary>
        /// <returns></returns>
        private static string ReadUseThisFlowDirectionSetting()
        {
            return ReadCultureSubKeyValue(REG_PATH_FOR_CUPC_USE_FLOW_DIRECTION);
        }

        #endregion

        #region private constants

        private const string relativeExternalPrefix = "ResourceUpdates/";
        private const string absoluteInternalPrefix = "pack://application:,,,/";
        private const string internalAssemblyPostfix = ";Component/";
        private const string externalAssemblyPostfix = "/";
        private const string skinsPrefix = "Resources/Skins/";
        private const string stringsPrefix = "Resources/Strings/Strings_";
        private const string skinsFilePrefix = "/Skin_";
        private const string filePostfix = ".xaml";
        private const string assemblyMatchPrefix = "Calranex.";
        private const string commonPresentationResourcesAssembly = "Calranex.Uc.Clients.Common.WpfResourceLibrary";
        private const string REG_PATH_FOR_USER = "SOFTWARE\\Calranex Systems, Inc.\\Unified Communications\\CUPC";
        private const string REG_PATH_FOR_CUPC_USE_LOCALE_CULTURE = "UseThisLocaleCulture";
        private const string REG_PATH_FOR_CUPC_USE_LANGUAGE_CULTURE = "UseThisLanguageCulture";
        private const string REG_PATH_FOR_CUPC_USE_FLOW_DIRECTION = "UseThisFlowDirection";

        #endregion

        #region private cached values

        /// <summary>
        /// option to set whether assemblies should be checked and string resources automatically loaded when loaded
        /// </summary>
        private static AssemblyLoadEventHandler assemblyLoadEventHandler;

        /// <summary>
        /// List ouf Assemblies which may not match the standard naming convention for component libraries
        /// </summary>
        private static string[] assemblyNamesToInclude = new string[] { "CUPC" };

        /// <summary>
        /// Log sink for the class.  Log4Net will be initialized automatically on first use of the Log - and it will look for an app.config file to get its configuration.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Cached String containing the name of the default skin
        /// </summary>
        private static string defaultSkin = "SelnetiaSkins";

        /// <summary>
        /// Cached CultureInfo object containing the fallback language's culture information
        /// </summary>
        private static System.Globalization.CultureInfo fallbackLanguageCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");

        /// <summary>
        /// Cached CultureInfo object containing the chosen locale's culture information
        /// </summary>
        private static System.Globalization.CultureInfo currentLocaleCulture = System.Globalization.CultureInfo.CurrentCulture;

        /// <summary>
        /// Cached CultureInfo object containing the chosen language's culture information
        /// </summary>
        private static System.Globalization.CultureInfo currentLanguageCulture = System.Globalization.CultureInfo.CurrentCulture;

        /// <summary>
        /// Cached FlowDirection of the application
        /// </summary>
        private static System.Windows.FlowDirection defaultFlowDirection = System.Windows.FlowDirection.LeftToRight;

        #endregion private cached values

        #region public properties

        /// <summary>
        /// Default Skin name value as a string 
        /// </summary>
        public static string DefaultSkin
        {
            // Used as the skin name by LoadDefaultSkin; null is rejected, but an empty string is
            // accepted.
            get { return defaultSkin; }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("DefaultSkin");
                }

                defaultSkin = value;
            }
        }

        /// <summary>
        /// Sets the fallbackLanguage of the application
        /// </summary>
        public static CultureInfo FallbackLanguageCulture
        {
            get { return fallbackLanguageCulture; }
            set
            {
                // check that the culture info is valid first
                if (value == null)
                {
                    throw new System.ArgumentNullException("FallbackLanguageCulture");
                }

                fallbackLanguageCulture = value;
            }
        }

        /// <summary>
        /// Sets the FlowDirection of the application
        /// </summary>
        public static System.Windows.FlowDirection DefaultFlowDirection
        {
            get { return defaultFlowDirection; }
            set
            {
                // Only the two defined enum values can match; the string comparisons below catch
                // integer values cast to FlowDirection, and anything else ends as LeftToRight.
                if (value == System.Windows.FlowDirection.LeftToRight)
                {
                    defaultFlowDirection = System.Windows.FlowDirection.LeftToRight;
                    Log.Info("1 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                    return;// bailing here
                }
                if (value == System.Windows.FlowDirection.RightToLeft)
                {
                    defaultFlowDirection = System.Windows.FlowDirection.RightToLeft;
                    Log.Info("2 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                    return;// bailing here
                }

                //we are not allowed to use implicit conversion from string or int to flowdirection so do it manually
                if (value.ToString().Trim().ToLower().Equals("lefttoright"))
                {
                    defaultFlowDirection = System.Windows.FlowDirection.LeftToRight;
                    Log.Info("3 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                    return;// bailing here
                }

                //we are not allowed to use implicit conversion from string or int(0 based index) to flowdirection so do it manually
                if (value.ToString().Trim().ToLower().Equals("righttoleft"))
                {
                    defaultFlowDirection = System.Windows.FlowDirection.RightToLeft;
                    Log.Info("4 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                    return;// bailing here
                }

                //the above has not worked, set it to what all should have been
                defaultFlowDirection = System.Windows.FlowDirection.LeftToRight;
                Log.Info("5 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
            }
        }


        /// <summary>
        /// Returns the current (we don't allow setting this now) user's set culture - locale of the Thread.CurrentCulture
        /// These are threads system settings and affect formatting, dates and displaying localised (specific) date formats and whatnot This is the primary 'two-level' culture of the system (along with UI language).
        /// </summary>
        public static System.Globalization.CultureInfo CurrentLocaleCulture
        {
            get { return currentLocaleCulture; }
        }

        /// <summary>
        /// Returns or sets the user's language culture - language of the CurrentUICulture.
        /// Setting a new language culture forces a reload of the string resources of all assemblies.
        /// 
        /// Bindings to string resources need to use DynamicResource to pick up the reloaded strings;
        /// static resources are evaluated only once when they are first loaded.
        /// </summary>
        public static System.Globalization.CultureInfo CurrentLanguageCulture
        {
            get { return currentLanguageCulture; }
            set
            {
                //we are protecting people from setting null
                if (value == null)
                {
                    Log.Error("Null passed in as CurrentLanguageCulture - ignoring ");
                    return;
                }

                if (value != null) //may check for nulls here
                {
                    // Compares by culture name, so a culture object with the same name never
                    // triggers a reload.
                    if( value.Name.Equals(currentLanguageCulture.Name))
                    {
                        Log.Info("Ignoring CurrentLanguageCulture switch as the new and old values are the same [" + currentLanguageCulture.Name +"]");
                        return;
                    }

                    if (Log.IsInfoEnabled) { Log.Info("CurrentLanguageCulture currently [" + currentLanguageCulture.ToString() + "]"); }
                    if (Log.IsInfoEnabled) { Log.Info("CurrentLanguageCulture LCID [" + currentLanguageCulture.LCID + "]"); }
                    currentLanguageCulture = value;
                    if (Log.IsInfoEnabled) { Log.Info("CurrentLanguageCulture changed to [" + currentLanguageCulture.ToString() + "] Calling ReloadAllAssemblyStrings with a forced reload"); }
                    if (Log.IsInfoEnabled) { Log.Info("CurrentLanguageCulture LCID changed to [" + currentLanguageCulture.LCID + "]"); }
                    // Forcing the reload replaces the strings of every matching loaded assembly;
                    // only DynamicResource references will see the new text.
                    ReloadAllAssemblyStrings(true); // force reload all strings, passing  in the newly changed currentLanguageCulture internally
                }
                else
                {
                    Log.Info("Ignoring CurrentLanguageCulture switch as the new value is not a culture object");
                }
            }
        }
        #endregion

        #region public attached properties

        /// <summary>
        /// Getter/setter that can be used to turn on/off automatic checking and reloading of strings for arriving assemblies
        /// </summary>
        public static bool LoadAssemblyStringsAutomatically
        {
            get
            {
                // The stored handler doubles as the on/off flag, so subscribing twice is never
                // possible through this property.
                if (assemblyLoadEventHandler == null)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value && assemblyLoadEventHandler == null)
                {
                    // Assemblies already loaded before the handler is attached would never raise
                    // AssemblyLoad, so they are loaded once here first.
                    ReloadAllAssemblyStrings();
                    assemblyLoadEventHandler = new AssemblyLoadEventHandler(OnAssemblyLoaded);
                    AppDomain.CurrentDomain.AssemblyLoad += assemblyLoadEventHandler;
                }
                else if (!value && assemblyLoadEventHandler != null)
                {
                    // Unsubscribing leaves previously merged strings in place; only future
                    // assemblies are no longer checked.
                    AppDomain.CurrentDomain.AssemblyLoad -= assemblyLoadEventHandler;
                    assemblyLoadEventHandler = null;
                }
            }
        }

        #endregion
    }
}
