using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Threading;


namespace Calranex.Uc.Clients.Common.WpfResourceUtilities.ResourceLoader
{
    /// <summary>
    /// Utility class that provides GUI resource localization support.
    /// </summary>
    public sealed class LocalisedResourceLoader
    {
        #region private statics

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // assemblies with these names are also checked for strings;
        static string[] assemblyNamesToInclude = { "mellatra", "CUPC", "CUCRTX" };

        private const int arabicLCID = 1025;
        private const int hebrewLCID = 1037;

        #endregion private statics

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
        #endregion private constants

        #region private variables
        /// <summary>
        /// Used by LoadDefaultSkin as the folder under Resources/Skins.
        /// </summary>
        private static string defaultSkin = "MELLATRASkins";
        /// <summary>
        /// This is used only by its two-letter code, as the last step of the fallback chain.
        /// </summary>
        private static CultureInfo fallbackCulture = CultureInfo.CreateSpecificCulture("en");
        /// <summary>
        /// Both values are captured once, when the type is initialised. SystemCulture never changes
        /// afterwards.
        /// </summary>
        private static CultureInfo systemCulture = CultureInfo.CurrentCulture;
        private static CultureInfo currentCulture = CultureInfo.CurrentCulture;
        private static FlowDirection defaultFlowDirection = FlowDirection.LeftToRight;

        private static AssemblyLoadEventHandler assemblyLoadEventHandler;
        #endregion private variables

        #region public variables

        /// <summary>
        /// Gets or sets the name of the default skin to use.
        /// </summary>
        /// <value>The default skin.</value>
        public static string DefaultSkin
        {
            get
            {
                return defaultSkin;
            }
            set
            {
                // Null is rejected because the name is concatenated into the resource path.
                if (value == null)
                {
                    throw new System.ArgumentNullException("DefaultSkin");
                }
                else
                {
                    defaultSkin = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the fallback language to use if the system ISO 639 language can not be located in the resources.
        /// </summary>
        public static CultureInfo FallbackCulture
        {
            get
            {
                return fallbackCulture;
            }
            set
            {
                // Null is rejected because the fallback chain dereferences this culture as its
                // last resort.
                if (value == null)
                {
                    throw new System.ArgumentNullException("FallbackCulture");
                }
                else
                {
                    fallbackCulture = value;
                }
            }
        }

        /// <summary>
        /// Gets the current (non-changing) ISO 639 culture of the operating system.
        /// </summary>
        public static CultureInfo SystemCulture
        {
            get
            {
                return systemCulture;
            }
        }

        /// <summary>
        /// Gets or sets the current culture.
        /// Changing this value will cause all resource loaders to
        /// switch to the new language.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get
            {
                return currentCulture;
            }
            set
            {
                // A null value is logged and ignored. The culture and the loaded resources stay
                // unchanged.
                if (value == null)
                {
                    // Log the attempt and return - without updating the culture
                    log.Error("Null passed in as CurrentCulture - ignoring ");
                }
                else if (value != null)
                {
                    // check the new culture - is different to old culture - update the resources
                    if (value.Name.Equals(currentCulture.Name))
                    {
                        log.Info("Ignoring CurrentCulture switch as the new and old values are the same [" + currentCulture.Name + "]");
                        return;
                    }
                    else
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CurrentCulture currently [" + currentCulture.ToString() + "]");
                        }
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CurrentCulture LCID [" + currentCulture.LCID + "]");
                        }
                        currentCulture = value;
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CurrentCulture changed to [" + currentCulture.ToString() + "] Calling ReloadAllAssemblyStrings with a forced reload");
                        }
                        if (log.IsInfoEnabled)
                        {
                            log.Info("CurrentCulture LCID changed to [" + currentCulture.LCID + "]");
                        }

                        // A culture change forces a reload of strings for every loaded assembly.
                        // Skins are not reloaded here.
                        ReloadAllAssemblyStrings(true);
                    }
                }
                else
                {
                    // Log the attempt and return - without updating the culture
                    log.Info("Ignoring CurrentCulture switch as the new value is not a culture object");
                }
            }
        }

        public static FlowDirection DefaultFlowDirection
        {
            get
            {
                return defaultFlowDirection;
            }

            set
            {
                // Any value other than the two defined directions ends up as LeftToRight.
                if (value == FlowDirection.LeftToRight)
                {
                    defaultFlowDirection = FlowDirection.LeftToRight;
                    log.Info("1 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                }
                else if (value == FlowDirection.RightToLeft)
                {
                    defaultFlowDirection = FlowDirection.RightToLeft;
                    log.Info("2 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                }
                else if (value.ToString().Trim().ToLower().Equals("lefttoright"))
                {
                    defaultFlowDirection = FlowDirection.LeftToRight;
                    log.Info("3 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                }
                else if (value.ToString().Trim().ToLower().Equals("righttoleft"))
                {
                    defaultFlowDirection = FlowDirection.RightToLeft;
                    log.Info("4 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                }
                else
                {
                    defaultFlowDirection = FlowDirection.LeftToRight;
                    log.Info("5 Setting defaultFlowDirection [" + defaultFlowDirection + "]");
                }
            }
        }

        #endregion public variables

        #region public methods
        public static void SyncMocCultureAndFlowDirection()
        {
            log.Debug("SyncMocCultureAndFlowDirection starting");
            log.Debug("SyncMocCultureAndFlowDirection - CurrentCulture LCID is set to [" + CurrentCulture.LCID + "]");

            // flow direction follows the current culture
            int language_lcid = CurrentCulture.LCID;
            // Only these two exact LCIDs switch to right-to-left. Other regional Arabic or Hebrew
            // LCIDs keep left-to-right.
            if (language_lcid.Equals(arabicLCID) ||
                CurrentCulture.LCID.Equals(hebrewLCID))
            {
                log.Debug("SyncMocCultureAndFlowDirection returning Arabic Right to Left");
                DefaultFlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                log.Debug("SyncMocCultureAndFlowDirection returning Left to Right");
                DefaultFlowDirection = FlowDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Main method to be called by Client when it is ready for the localized loading to proceed. The reason that the
        /// localized loading needs to be called explicitly is that the OS UI lanaguage setting is overridden by the
        /// MOC Language setting - if one exists.
        ///
        /// MOC expects that the MOC Language store contains an LCID value
        /// (e.g. 1033 for English)
        /// </summary>
        public static void StartLocalizedLoading(string callingApp)
        {
            log.Info("StartLocalizedLoading starting [" + callingApp + "]");

            CultureInfo currentMocCulture = null;
            // Set the CurrentCulture to the MOC culture.
            currentMocCulture = GetMOCCulture("StartLocalizedLoading");
            log.Info("Checking CurrentCulture [" + CurrentCulture.Name + "] [" + CurrentCulture.LCID
                + "] with MOCCulture [" + currentMocCulture.Name + "] [" + currentMocCulture.LCID + "]");
            // If the messenger setting could not be read, GetMOCCulture returns CurrentCulture
            // itself, so the LCIDs match and no reload happens.
            if (!CurrentCulture.LCID.Equals(currentMocCulture.LCID))
            {
                CurrentCulture = currentMocCulture;
            }
            else
            {
                log.Info("MOCCulture and CurrentCulture match - "
                    + "continuing with localized resource loading for ["+CurrentCulture.Name+"] ["+CurrentCulture.LCID+"]");
            }

            // Align the current thread culture with the Application CurrentCulture.
            SyncCurrentThreadWithDefaultCulture();

            // Flow direction is derived after the culture is final, because it depends only on
            // CurrentCulture.LCID.
            SyncMocCultureAndFlowDirection();

            // Strings are loaded here, before the skin. Later assembly loads pick up strings
            // automatically.
            LoadAssemblyStringsAutomatically = true;
            // The calling application's name is used as the skin folder name under
            // Resources/Skins.
            LoadCommonSkin(callingApp);

            log.Info("StartLocalizedLoading completed [" + callingApp + "]");
        }

        /// <summary>
        /// Determines whether or not all loaded assemblies automatically have their strings resources loaded.  When set to true,
        /// all loaded assemblies will have their strings loaded and new resources will be loaded when new assemblies attach themselves.
        /// </summary>
        public static bool LoadAssemblyStringsAutomatically
        {
            get
            {
                // This is true exactly while the AssemblyLoad handler is subscribed.
                return (assemblyLoadEventHandler != null);
            }
            set
            {
                // Turning this on loads the strings of all assemblies already present, then
                // subscribes so later assemblies are handled. Setting it to true a second time
                // does nothing.
                if (value == true && assemblyLoadEventHandler == null)
                {
                    ReloadAllAssemblyStrings();
                    assemblyLoadEventHandler = new AssemblyLoadEventHandler(OnAssemblyLoaded);
                    AppDomain.CurrentDomain.AssemblyLoad += assemblyLoadEventHandler;
                }
                else if (value == false && assemblyLoadEventHandler != null)
                {
                    AppDomain.CurrentDomain.AssemblyLoad -= assemblyLoadEventHandler;
                    assemblyLoadEventHandler = null;
                }
            }
        }

        /// <summary>
        /// Raised by the AppDomain for every assembly that loads after subscription. Filtering is
        /// left to CheckAndLoadAssemblyStrings.
        /// </summary>
        static void OnAssemblyLoaded(object sender, AssemblyLoadEventArgs args)
        {
            CheckAndLoadAssemblyStrings(args.LoadedAssembly);
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Singleton constructor is private - only static methods supported.
        /// </summary>
        private LocalisedResourceLoader()
        {
        }

        /// <summary>
        /// Checks assembly for strings and loads them.
        /// </summary>
        /// <param name="assembly"></param>
        public static void CheckAndLoadAssemblyStrings(Assembly assembly)
        {
            CheckAndLoadAssemblyStrings(assembly, false);
        }

        /// <summary>
        /// Checks assembly for strings and loads them.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="forceReload"></param>
        public static void CheckAndLoadAssemblyStrings(Assembly assembly, bool forceReload)
        {
            // && binds tighter than ||. So this assembly is excluded only from the "Calranex."
            // prefix match, and any assembly in assemblyNamesToInclude is always checked.
            if (assembly != Assembly.GetExecutingAssembly() && assembly.GetName().Name.StartsWith(assemblyMatchPrefix)
                || assemblyNamesToInclude.Contains(assembly.GetName().Name))
            {
                try
                {
                    log.Info("");
                    log.Info("======================================= Starting Load strings  for [" + assembly.GetName().Name + "]======================================================");
                    log.Info("");
                    log.Info("Attempting to load string resources for newly detected Calranex assembly: " + assembly.GetName().Name);

                    // Strings are always merged into the application-wide resources with the
                    // loader's current culture, whatever culture the caller's thread has.
                    LoadStrings(Application.Current.Resources, assembly.GetName().Name, currentCulture, forceReload);

                    log.Info("");
                    log.Info("======================================= Completed Load strings for [" + assembly.GetName().Name + "]=============================================================");
                    log.Info("");


                }
                catch (IOException)
                {
                    log.Info("Assembly contains no string resources [" + assembly.GetName().Name + "]");
                    // Assume that not having any string resources
                    // is not an error
                }
            }
        }

        /// <summary>
        /// Calls ReloadAllAssemblyStrings with ForceReload = false.
        /// </summary>
        public static void ReloadAllAssemblyStrings()
        {
            log.Debug("ReloadAllAssemblyStrings starting - not a forced reload");

            ReloadAllAssemblyStrings(false);

            log.Debug("ReloadAllAssemblyStrings completed");
        }

        /// <summary>
        /// Reloads strings for each assembly with a new CurrentCulture.
        /// </summary>
        public static void ReloadAllAssemblyStrings(bool forceReload)
        {
            log.Info("ReloadAllAssemblyStrings starting - forced reload called [" + forceReload + "]");

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                CheckAndLoadAssemblyStrings(assembly, forceReload);
            }
        }

        /// <summary>
        /// Assumes that the strings .XAML is contained in the calling assembly.
        /// </summary>
        public static void LoadStrings()
        {
            // The strings are looked up in the assembly that called this method, so it must be
            // called from the assembly that owns the strings.
            LoadStrings(Application.Current.Resources, Assembly.GetCallingAssembly().GetName().Name, currentCulture, false);
        }

        /// <summary>
        /// Assumes that the strings .XAML is contained in the calling assembly.
        /// </summary>
        /// <param name="dictionary"></param>
        public static void LoadStrings(ResourceDictionary dictionary)
        {
            LoadStrings(dictionary, Assembly.GetCallingAssembly().GetName().Name, currentCulture, false);
        }

        /// <summary>
        /// Loads strings .XAML from the specified assembly.
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="assemblyName">Name of assembly containing strings resources, or null for primary application assembly.</param>
        public static void LoadStrings(ResourceDictionary dictionary, string assemblyName)
        {
            LoadStrings(dictionary, assemblyName, currentCulture, false);
        }

        /// <summary>
        /// Loads strings .XAML based on culture from the specified assembly.
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="assemblyName">Name of assembly containing strings resources, or null for primary application assembly.</param>
        /// <param name="cultureInfo">Culture which should be used when trying to gather the string file.</param>
        /// <param name="forceReload">true to force a refresh of the strings, otherwise false.</param>
        public static void LoadStrings(ResourceDictionary dictionary, string assemblyName, CultureInfo cultureInfo, bool forceReload)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("Attempting to load localised string resources from assembly " + assemblyName);
            }

            // The external ResourceUpdates path is only used to recognise and remove dictionaries
            // already merged from that location. New dictionaries are always loaded from the
            // internal pack URI.
            string externalBase = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase), relativeExternalPrefix);
            string externalResourcePrefix;
            string internalResourcePrefix;

            if (assemblyName == null)
            {
                externalResourcePrefix = externalBase + stringsPrefix;
                internalResourcePrefix = absoluteInternalPrefix + stringsPrefix;
            }
            else
            {
                externalResourcePrefix = externalBase + assemblyName + externalAssemblyPostfix + stringsPrefix;
                internalResourcePrefix = absoluteInternalPrefix + assemblyName + internalAssemblyPostfix + stringsPrefix;
            }
            LoadLocalisedResource(dictionary, externalResourcePrefix, internalResourcePrefix, filePostfix, cultureInfo, forceReload);
        }

        /// <summary>
        /// Loads client and common skins.
        /// </summary>
        public static void LoadDefaultSkin()
        {
            LoadSkin(defaultSkin, Application.Current.Resources, commonPresentationResourcesAssembly, currentCulture, false);
        }

        /// <summary>
        /// Loads client and common skins.
        /// </summary>
        /// <param name="dictionary"></param>
        public static void LoadDefaultSkin(ResourceDictionary dictionary)
        {
            LoadSkin(defaultSkin, dictionary, commonPresentationResourcesAssembly, currentCulture, false);
        }

        /// <summary>
        /// Loads client and common skins with the specified skin naming.
        /// </summary>
        /// <param name="skinName">Name of skin, or null for default application skin name.</param>
        public static void LoadCommonSkin(string skinName)
        {
            LoadSkin(skinName, Application.Current.Resources, commonPresentationResourcesAssembly, currentCulture, false);
        }

        /// <summary>
        /// Loads client and common skins with the specified skin naming.
        /// </summary>
        /// <param name="skinName">Name of skin, or null for default application skin name.</param>
        /// <param name="dictionary"></param>
        public static void LoadCommonSkin(string skinName, ResourceDictionary dictionary)
        {
            LoadSkin(skinName, dictionary, commonPresentationResourcesAssembly, currentCulture, false);
        }

        /// <summary>
        /// Loads client and common skins.
        /// </summary>
        /// <param name="skinName"></param>
        /// <param name="dictionary"></param>
        /// <param name="forceReload"></param>
        public static void LoadCommonSkin(string skinName, ResourceDictionary dictionary, bool forceReload)
        {
            LoadSkin(skinName, dictionary, commonPresentationResourcesAssembly, currentCulture, forceReload);
        }

        /// <summary>
        /// Loads client and common skins.
        /// </summary>
        /// <param name="skinName"></param>
        /// <param name="dictionary"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="forceReload"></param>
        public static void LoadCommonSkin(string skinName, ResourceDictionary dictionary, CultureInfo cultureInfo, bool forceReload)
        {
            LoadSkin(skinName, dictionary, commonPresentationResourcesAssembly, cultureInfo, forceReload);
        }

        /// <summary>
        /// Loads the skin's XAML from the specified assembly.
        /// </summary>
        /// <param name="skinName"></param>
        /// <param name="dictionary"></param>
        /// <param name="assemblyName"></param>
        public static void LoadSkin(string skinName, ResourceDictionary dictionary, string assemblyName)
        {
            LoadSkin(skinName, dictionary, assemblyName, currentCulture, false);
        }

        /// <summary>
        /// Loads the skin's XAML From specified assembly.
        /// </summary>
        /// <param name="skinName">Skin name.</param>
        /// <param name="dictionary"></param>
        /// <param name="assemblyName"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="forceReload"></param>
        public static void LoadSkin(string skinName, ResourceDictionary dictionary, string assemblyName, CultureInfo cultureInfo, bool forceReload)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("Attempting to load localised resources for " + skinName + " skin from assembly " + assemblyName);
            }

            string externalBase = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase), relativeExternalPrefix);
            string externalResourcePrefix;
            string internalResourcePrefix;

            // A null assembly name resolves the skin from the application's own pack root rather
            // than from a referenced assembly.
            if (assemblyName == null)
            {
                externalResourcePrefix = externalBase + skinsPrefix + skinName + skinsFilePrefix;
                internalResourcePrefix = absoluteInternalPrefix + skinsPrefix + skinName + skinsFilePrefix;
            }
            else
            {
                externalResourcePrefix = externalBase + assemblyName + externalAssemblyPostfix
                    + skinsPrefix + skinName + skinsFilePrefix;
                internalResourcePrefix = absoluteInternalPrefix + assemblyName + internalAssemblyPostfix
                    + skinsPrefix + skinName + skinsFilePrefix;
            }
            LoadLocalisedResource(dictionary, externalResourcePrefix, internalResourcePrefix, filePostfix, cultureInfo, forceReload);
        }

        /// <summary>
        /// Loads the localised XAML resource into the specified dictionary.
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="primaryResourcePrefix"></param>
        /// <param name="secondaryResourcePrefix"></param>
        /// <param name="resourcePostfix"></param>
        /// <param name="cultureInfo"></param>
        /// <param name="forceReload"></param>
        private static void LoadLocalisedResource(ResourceDictionary dictionary, string primaryResourcePrefix,
            string secondaryResourcePrefix, string resourcePostfix, CultureInfo cultureInfo, bool forceReload)
        {
            // Skip the load when a dictionary from either location is already merged, unless
            // forced. The matching is by substring, so a dictionary loaded with a different
            // culture code still counts as present, and a culture switch only takes effect with
            // forceReload.
            if (forceReload || (!ContainsMatchingDictionary(dictionary, primaryResourcePrefix)
                && !ContainsMatchingDictionary(dictionary, secondaryResourcePrefix)))
            {
                // The new dictionary is built before the old ones are removed. If every fallback
                // fails and this throws, the previously merged dictionary stays in place.
                ResourceDictionary localisedResource = GetLocalisedResource(secondaryResourcePrefix, resourcePostfix, cultureInfo);
                // Each call removes at most one matching dictionary, so a single load replaces
                // exactly one earlier copy per prefix.
                RemoveMatchingDictionary(dictionary, primaryResourcePrefix);
                RemoveMatchingDictionary(dictionary, secondaryResourcePrefix);
                dictionary.MergedDictionaries.Add(localisedResource);
            }
        }

        /// <summary>
        /// Homegrown Catalog mechanism - tries to find and load strings on various codes from specified locations
        /// All possible variations are tried, using Exceptions as a way to navigate
        /// around the code, and will throw an Exception if the strings cannot be located.
        /// </summary>
        public static ResourceDictionary GetLocalisedResource(string secondaryResourcePrefix, string resourcePostfix, CultureInfo cultureInfo)
        {
            try
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("Attempting to load localised resource using full culture name [" + cultureInfo.Name + "]");
                }
                // The codes are tried in a fixed order: the requested culture's full name, then
                // its two-letter language, then the same two for the system culture, and finally
                // the fallback culture's two-letter code. For "fr-CA" the first two attempts are
                // Strings_fr-CA.xaml and then Strings_fr.xaml.
                return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, cultureInfo.Name);
            }
            catch (IOException)
            {
                try
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Attempting to load localised resource using language code [" + cultureInfo.TwoLetterISOLanguageName + "]");
                    }
                    return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, cultureInfo.TwoLetterISOLanguageName);
                }
                catch (IOException)
                {
                    try
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Attempting to load localised resource using full culture name [" + cultureInfo.Name + "]");
                        }
                        // From this step on, the OS culture captured at type initialisation is
                        // used, not the requested culture.
                        return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, systemCulture.Name);
                    }
                    catch (IOException)
                    {
                        try
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("Attempting to load localised resource using language code [" + cultureInfo.TwoLetterISOLanguageName + "]");
                            }
                            return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, systemCulture.TwoLetterISOLanguageName);
                        }
                        catch (IOException)
                        {
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("Attempting to load localised resource using default culture : " + fallbackCulture.TwoLetterISOLanguageName);
                            }
                            // This last attempt is not caught. If the fallback culture's file is
                            // also missing, the IOException reaches the caller.
                            return GetLocalisedResourceWithExactCode(secondaryResourcePrefix, resourcePostfix, fallbackCulture.TwoLetterISOLanguageName);
                        }
                    }
                }
            }
        }

        public static ResourceDictionary GetLocalisedResourceWithExactCode(string secondaryResourcePrefix, string resourcePostfix, string code)
        {
            // A new dictionary is created on every attempt, so a failed attempt leaves nothing
            // half-loaded behind.
            ResourceDictionary resource = new ResourceDictionary();
            string uriString;

            try
            {
                uriString = secondaryResourcePrefix + code + resourcePostfix;
                if (log.IsDebugEnabled)
                {
                    log.Debug("Attempting to load localised resource from secondary location: " + uriString);
                }
                // Assigning Source loads the XAML at once. A missing pack resource raises
                // IOException here, and that exception is what drives the fallback chain in
                // GetLocalisedResource.
                resource.Source = new Uri(uriString, UriKind.RelativeOrAbsolute);
            }
            catch (WebException)
            {
                uriString = secondaryResourcePrefix + code + resourcePostfix;
                if (log.IsDebugEnabled)
                {
                    log.Debug("Attempting to load localised resource from secondary location: " + uriString);
                }
                resource.Source = new Uri(uriString, UriKind.RelativeOrAbsolute);
            }
            return resource;
        }

        private static void RemoveMatchingDictionary(ResourceDictionary dictionary, string sourceSubstring)
        {
            foreach (ResourceDictionary resource in dictionary.MergedDictionaries)
            {
                // Dictionaries merged without a Source cannot be matched and are never removed.
                if (resource.Source != null && resource.Source.ToString().Contains(sourceSubstring))
                {
                    dictionary.MergedDictionaries.Remove(resource);
                    // Leaving the loop right after Remove means the enumerator is never advanced
                    // over the modified collection, which would otherwise throw. This is also why
                    // only the first match is removed.
                    break;
                }
            }
        }

        private static bool ContainsMatchingDictionary(ResourceDictionary dictionary, string sourceSubstring)
        {
            foreach (ResourceDictionary resource in dictionary.MergedDictionaries)
            {
                // The check is a substring test on the full source URI, so the prefix may match
                // either the external or the internal location.
                if (resource.Source != null && resource.Source.ToString().Contains(sourceSubstring))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Aligns the thread UI culture with the current culture
        /// </summary>
        public static void SyncCurrentThreadWithDefaultCulture()
        {
            // MOC Synchronize the thread culture with the current culture.
            if (!(Thread.CurrentThread.CurrentUICulture).Equals(CurrentCulture))
            {
                log.Info("Switching this thread's Culture from [" 
                    + Thread.CurrentThread.CurrentUICulture.ToString() + "] to [" 
                    + CurrentCulture.ToString() + "] LCID is [" +  CurrentCulture.LCID + "]");
                Thread.CurrentThread.CurrentUICulture = CurrentCulture;
            }
            else
            {
                log.Info("Switching thread culture ignored as both CurrentCulture "
                    + "& Thread.CurrentUICulture are the same [" + CurrentCulture.Name
                    + "] LCID is [" + CurrentCulture.LCID + "]");
            }
        }

        /// <summary>
        /// This never returns null. Every failure path returns the loader's CurrentCulture.
        /// </summary>
        public static CultureInfo GetMOCCulture(string callerId)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("GetMOCCulture starting - called by [" + callerId + "]");
            }

            Object language = null;
            RegistryKey mocKey = null;
            string mocKeyPath = @"Software\Microsoft\Communicator";
            String languageKey = "Language";

            try
            {
                // The key is opened with write access requested. A user without write rights gets
                // a security exception and falls back to CurrentCulture.
                mocKey = Registry.CurrentUser.OpenSubKey(mocKeyPath, true);
                if (mocKey != null)
                {
                    if (log.IsInfoEnabled) { log.Info("Successfully opened Communicator key"); }

                    try
                    {
                        // GetValue returns null when the value is absent. The resulting
                        // NullReferenceException is how a missing setting is detected.
                        language = mocKey.GetValue(languageKey).ToString();
                        if (log.IsInfoEnabled)
                        {
                            log.Info("Successfully read Language value from MOC Language key [" + language + "]");
                        }
                    }
                    catch (NullReferenceException)
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("MOC Language value is not set in the registry.");
                        }
                        return CurrentCulture;
                    }
                    if (language != null)
                    {
                        int language_lcid;
                        try
                        {
                            // The registry holds the LCID as decimal text, e.g. "1033". The text
                            // is parsed with invariant formatting so the user's locale cannot
                            // change how it is read.
                            language_lcid = Int32.Parse((string)language, NumberStyles.Integer, NumberFormatInfo.InvariantInfo);
                        }
                        catch (ArgumentNullException e1)
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info("Error occured parsing MOC Language setting .Null arg :" + e1.Message);
                            }
                            return CurrentCulture;
                        }
                        catch (FormatException e2)
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info("Error occured parsing MOC Language setting .Format Ex" + e2.Message);
                            }
                            return CurrentCulture;
                        }
                        catch (OverflowException e3)
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info("Error occured parsing MOC Language setting .OverFlow Ex" + e3.Message);
                            }
                            return CurrentCulture;
                        }
                        if(log.IsInfoEnabled)
                        {
                            log.Info("MOC LCID is set to [" + language_lcid + "]");
                        }
                        try
                        {
                            // An LCID the system does not know throws ArgumentException
                            // (CultureNotFoundException derives from it), and the method then
                            // falls back to CurrentCulture.
                            CultureInfo mocCulture = new CultureInfo(language_lcid);
                            log.Debug("Returning MOC Culture [" + mocCulture.DisplayName + "] - [" + mocCulture.Name + "] [" + mocCulture.LCID + "]");
                            return mocCulture;
                        }
                        catch (ArgumentException e4)
                        {
                            if (log.IsInfoEnabled)
                            {
                                log.Info("Error occured creating Culture from an invalid MOC registry Language setting." + "[" + e4.Message + "]");
                            }
                            return CurrentCulture;
                        }

                    } // language != null
                    else
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info("Language key is null");
                        }
                        return CurrentCulture;
                    }// End of Get the Language.
                } //Key != null.
                else
                {
                    if (log.IsInfoEnabled)
                    {
                        log.Info("Communicator key is null");
                    }
                    return CurrentCulture;
                }
            } //Open the language key
            //Calranex-MOC: Need to capture each type of exception as per the MSDN docs.
            catch (SecurityException se)
            {

                if (log.IsInfoEnabled)
                {
                    log.Info("Getting MOC Language key - the user does not have the permissions required to read from the registry key" + se.Message, se);
                }
                return CurrentCulture;
            }

            catch (IOException ioe)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("Getting MOC Language key - the Registry Key has been marked for deletion." + ioe.Message, ioe);
                }
                return CurrentCulture;
            }

            catch (UnauthorizedAccessException ue)
            {
                if (log.IsInfoEnabled)
                {
                    log.Info("Getting MOC Language key - the user does not have the necessary registry rights." + ue.Message, ue);
                }
                return CurrentCulture;
            }

            catch (Exception e)
            {
                log.Error("Getting MOC Language key failed :" + e.Message, e);
                return CurrentCulture;
            }
            finally
            {
                // The finally block closes the key on every return and exception path above.
                if (mocKey != null)
                {
                    mocKey.Close();
                }
            }
        }

        #endregion private methods

    }
}
