using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Process-wide store of per-window layout settings keyed by window name, loaded from one
    /// per-user XML file. Reads merge into the cached dictionary, and writes replace the whole
    /// file.
    /// </summary>
    public class UserControlSettingsManager
    {
        /// <summary>
        /// Object that gets logging information
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
      
        /// <summary>
        /// File containing the UI Layout Settings
        /// </summary>
        private string uiPrefsFile;

        /// <summary>
        /// XML writer for the UI Layout Settings file
        /// </summary>
        private XmlSerializer serializer;

        /// <summary>
        /// Settings aggregator
        /// </summary>
        private Dictionary<string, AbstractSetting> settings;

        /// <summary>
        /// Public Accessor for the Settings object
        /// </summary>
        public Dictionary<string, AbstractSetting> Settings { get { return settings; } }

        /// <summary>
        /// Singleton for the class
        /// </summary>
        private static UserControlSettingsManager instance;

        /// <summary>
        /// Public Instantiator for the singleton object
        /// </summary>
        public static UserControlSettingsManager Instance
        {
            get
            {
                // if this is the first time the object has been used 
                // then create and load the object
                if (instance == null)
                {
                    // Creation is not locked, so two threads hitting the first access together
                    // could each build an instance and read the file twice.
                    instance = new UserControlSettingsManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        private UserControlSettingsManager()
        {
            // Element zero of the command-line arguments is the executable path, so the folder
            // holding the layout file depends on which client binary was launched. Any other name
            // falls through to the last folder.
            if (System.Environment.GetCommandLineArgs()[0].Contains("CUPC"))
            {
                uiPrefsFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calranex\Unified Communications\CUPC8\UIPrefs.xml";
            }
            else if (System.Environment.GetCommandLineArgs()[0].Contains("cucrtx"))
            {
                uiPrefsFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calranex\Unified Communications\Cucrtx\UIPrefs.xml";
            }
            else
            {
                uiPrefsFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calranex\Unified Communications\MELLATRA\UIPrefs.xml";
            }

            serializer = new XmlSerializer(typeof (SettingsList));
            settings = new Dictionary<string, AbstractSetting>();
            // The constructor assigns an empty dictionary first, so the forced read below merges
            // into it rather than replacing it.
            settings = ReadSettings(true);
        }

        /// <summary>
        /// Reads and caches the control settings
        /// </summary>
        /// <param name="forceFromFile">Boolean that forces the settings cache to be reloaded from the XML document</param>
        /// <returns>The cached control settings</returns>
        public Dictionary<string, AbstractSetting> ReadSettings(bool forceFromFile)
        {
            if (settings == null || forceFromFile)
            {
                var newSettings = ReadSettings();

                // Merge rule: keys already in the cache keep their in-memory values, and only keys
                // new in the file are added. A reload therefore never discards unsaved changes,
                // but it also never picks up edits to existing entries.
                if (settings != null)
                {
                    foreach (var key in newSettings.Keys)
                    {
                        if (!settings.ContainsKey(key))
                        {
                            AbstractSetting newSetting = null;
                            if (newSettings.TryGetValue(key, out newSetting))
                            {
                                settings.Add(key, newSetting);
                            }
                        }
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// Reads the the UIPrefs.xml file and deserializes the userinterface information
        /// </summary>
        /// <returns>A dictionary containing the list of UI elements from the file</returns>
        private Dictionary<string, AbstractSetting> ReadSettings()
        {
            Dictionary<string, AbstractSetting> retVal = new Dictionary<string, AbstractSetting>();     
                                                             
            SettingsList root = null;
            try
            {
                // A missing file is the normal first-run case. It yields an empty dictionary, so
                // every window falls back to a default setting.
                if (!File.Exists(uiPrefsFile))
                {
                    log.Error("Unable to read UIPrefs.xml: file does not exist");
                    return retVal;
                }

                TextReader reader = new StreamReader(uiPrefsFile);
                root = (SettingsList) serializer.Deserialize(reader);
                // If Deserialize throws, this Close is skipped and the reader is left to the
                // finalizer, which can keep the file locked until then.
                reader.Close();
            }
            catch (InvalidOperationException os)
            {
                log.Error("Unable to read UIPrefs.xml", os);
            }
            catch (FileNotFoundException fnfEx)
            {
                log.Error("Unable to read UIPrefs.xml", fnfEx);
            }
            catch (DirectoryNotFoundException dnfEx)
            {
                log.Error("Unable to read UIPrefs.xml", dnfEx);
            }
            catch (IOException ioEx)
            {
                log.Error("Unable to read UIPrefs.xml", ioEx);
            }
            catch (ArgumentNullException nullEx)
            {
                log.Error("Unable to read UIPrefs.xml", nullEx);
            }
            catch (ArgumentException argEx)
            {
                log.Error("Unable to read UIPrefs.xml", argEx);
            }

            // A parse failure leaves root null. The result is then an empty dictionary, never an
            // exception.
            if (root != null)
            {
                foreach (AbstractSetting setting in root.Settings)
                {
                    // When the file holds duplicate keys, the first occurrence wins and later ones
                    // are dropped silently.
                    if (!retVal.ContainsKey(setting.Key))
                    {
                        retVal.Add(setting.Key, setting);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes the UI settings to the xml file
        /// </summary>
        public void WriteSettings()
        {
            try
            {
                // The file is overwritten, not appended. If serialization fails part way, the file
                // may be left truncated, and the next read then logs the error and starts empty.
                TextWriter writer = new StreamWriter(uiPrefsFile, false);
                serializer.Serialize(writer, SerializeSettings());
                writer.Close();
            }
            catch (UnauthorizedAccessException authEx)
            {
                log.Error("Unable to write to UIPrefs.xml", authEx);
            }
            catch (PathTooLongException pathEx)
            {
                log.Error("Unable to write to UIPrefs.xml", pathEx);
            }
            catch (DirectoryNotFoundException dnfEx)
            {
                log.Error("Unable to write to UIPrefs.xml", dnfEx);
            }
            catch (IOException ioEx)
            {
                log.Error("Unable to write to UIPrefs.xml", ioEx);
            }
            catch (ArgumentNullException argEx)
            {
                log.Error("Unable to write to UIPrefs.xml", argEx);
            }
            catch (ArgumentException argEx)
            {
                log.Error("Unable to write to UIPrefs.xml", argEx);
            }
            catch (System.Security.SecurityException secEx)
            {
                log.Error("Unable to write to UIPrefs.xml", secEx);
            }
            catch (InvalidOperationException osEx)
            {
                log.Error("Unable to write to UIPrefs.xml", osEx);
            }
        }

        /// <summary>
        /// Serializes the internal Control Settings Table into a new object to be written to disk
        /// </summary>
        /// <returns>A serialized object representing the UserInterface Settings</returns>
        private SettingsList SerializeSettings()
        {
            SettingsList root = new SettingsList(settings);
            return root;
        }

        /// <summary>
        /// Returns the UI Settings for a control given its key
        /// </summary>
        /// <param name="key">The unique key identifying the UI Component</param>
        /// <returns>The Control's settings, or new empty settings, if no settings exist for the passed UI Component</returns>
        public static ControlSetting GetControlSettings(string key)
        {
            // Entries stored under this key that are not ControlSetting are treated as absent.
            if (Instance.Settings.ContainsKey(key))
            {
                AbstractSetting setting = null;
                if (Instance.Settings.TryGetValue(key, out setting))
                {
                    ControlSetting retVal = setting as ControlSetting;
                    if (retVal != null)
                    {
                        return retVal;
                    }
                }
            }

            // The fallback is not added to the cache, so changes made to it are lost unless the
            // caller stores it back in Settings.
            return new ControlSetting(key, null, false, false);
        }

        /// <summary>
        /// Applies the stored size and position to the passed window
        /// </summary>
        /// <param name="key">The unique name of the window</param>
        /// <param name="window">The Window to apply the changes to</param>
        /// <return>Returns true if settings were applied, false otherwise</return>
        public bool ApplyControlSettings(string key, Window window)
        {
            ControlSetting settings = GetControlSettings(key);
            // GetControlSettings never returns null, so the result here depends only on the
            // three-argument overload.
            return settings != null && ApplyControlSettings(settings, window);
        }

        /// <summary>
        /// Applies the stored size and position to the passed window
        /// </summary>
        /// <param name="settings">The settings to apply to the window</param>
        /// <param name="window">the window to apply the settings to</param>
        /// <return>Returns true if settings were applied, false otherwise</return>
        public bool ApplyControlSettings(ControlSetting settings, Window window)
        {
            // Pass in the empty rectangle so that no checks for No-Man's-Land are made,
            // and hence no adjustments are done either.
            return ApplyControlSettings(settings, window, Rect.Empty);
        }

        /// <summary>
        /// Applies the stored size and position to the passed window, after first ensuring the
        /// restored window does not inadvertantly invade the No-Man's-Land.
        /// </summary>
        /// <param name="settings">The settings to apply to the window</param>
        /// <param name="window">the window to apply the settings to</param>
        /// <param name="NoMansLand">The No-Man's-Land where no window can display.</param>
        /// <return>Returns true if settings were applied, false otherwise</return>
        public bool ApplyControlSettings(ControlSetting settings, Window window, Rect NoMansLand)
        {
            if (settings != null)
            {
                log.Debug("ApplyControlSettings()");

                bool success = true;
                // Maximized restore is honoured only for windows that can resize. Custom windows
                // report that through CustomResizeMode rather than the built-in ResizeMode.
                ResizeMode resizeModeForEvaluation = window.ResizeMode;

                // If the window being restored is a CustomWindow then overwrite the assumption with the extended resize mode
                Controls.CustomWindow currentWindow = window as Controls.CustomWindow;
                Controls.CustomMagneticWindow currentMagneticWindow = window as Controls.CustomMagneticWindow;
                if (currentWindow != null || currentMagneticWindow != null)
                {
                    // When the window derives from both custom types, CustomWindow takes
                    // precedence.
                    resizeModeForEvaluation = currentWindow != null ? currentWindow.CustomResizeMode : currentMagneticWindow.CustomResizeMode;
                }

                // Position and size are applied before the window state, so a later maximize uses
                // these values as its normal bounds.
                if (settings.overridePosition)
                {
                    log.Debug("Position Settings: (" + settings.Left + ", " + settings.Top + ")");
                    window.Top = settings.Top;
                    window.Left = settings.Left;
                }

                if (settings.overrideSize)
                {
                    log.Debug("Dimension Settings: (" + settings.ActualWidth + " X " + settings.ActualHeight + ")");
                    window.Height = settings.ActualHeight;
                    window.Width = settings.ActualWidth;
                }

                if (settings.overrideWindowState)
                {
                    if (settings.WindowState == WindowState.Maximized)
                    {
                        if (resizeModeForEvaluation == ResizeMode.CanResize)
                        {
                            // The window is maximized first and the restore bounds are applied
                            // afterwards. Assigning Top, Left, Height and Width to a maximized WPF
                            // window changes its RestoreBounds, so un-maximizing returns to the
                            // saved rectangle.
                            window.WindowState = settings.WindowState;

                            // Use restore bounds if available presently
                            if
                            (
                                !Double.IsNaN(settings.RestoreBoundsTop)    && !Double.IsInfinity(settings.RestoreBoundsTop) && 
                                !Double.IsNaN(settings.RestoreBoundsLeft)   && !Double.IsInfinity(settings.RestoreBoundsLeft) &&
                                !Double.IsNaN(settings.RestoreBoundsHeight) && !Double.IsInfinity(settings.RestoreBoundsHeight) && 
                                !Double.IsNaN(settings.RestoreBoundsWidth)  && !Double.IsInfinity(settings.RestoreBoundsWidth)
                            )
                            {
                                window.Top    = settings.RestoreBoundsTop; 
                                window.Left   = settings.RestoreBoundsLeft;
                                window.Height = settings.RestoreBoundsHeight; 
                                window.Width  = settings.RestoreBoundsWidth;
                            }
                        }
                        else
                        {
                            // Restore to normal if we can't resize but the original window state was maximized
                            window.WindowState = WindowState.Normal;
                        }
                    }
                    else if (settings.WindowState == WindowState.Minimized)
                    {
                        // if window state is minimized, minimize is not expected to be the current state, so set it to already restored
                        window.WindowState = WindowState.Normal;

                        // Restore to normal state so we may minimize it later
                        if (resizeModeForEvaluation == ResizeMode.CanResize && 
                            !Double.IsNaN(settings.RestoreBoundsTop)    && !Double.IsInfinity(settings.RestoreBoundsTop) &&
                            !Double.IsNaN(settings.RestoreBoundsLeft)   && !Double.IsInfinity(settings.RestoreBoundsLeft) &&
                            !Double.IsNaN(settings.RestoreBoundsHeight) && !Double.IsInfinity(settings.RestoreBoundsHeight) &&
                            !Double.IsNaN(settings.RestoreBoundsWidth)  && !Double.IsInfinity(settings.RestoreBoundsWidth)
                        )
                        {
                            // Use restore bounds only if available and if we can resize
                            window.Top    = settings.RestoreBoundsTop; 
                            window.Left   = settings.RestoreBoundsLeft;
                            window.Height = settings.RestoreBoundsHeight; 
                            window.Width  = settings.RestoreBoundsWidth;                                        
                        }                        
                    }
                    else
                    {
                        // Other conditions (e.g. FullScreen or Normal)
                        window.WindowState = settings.WindowState;
                    }
                }

                // The return value is false when the window overlaps this rectangle. For example,
                // an area at (0,0) of size 100x100 and a window at (50,50) intersect, so the method
                // returns false and the window is not moved on screen.
                if (NoMansLand != Rect.Empty)
                {
                    Rect internalRect = new Rect(window.Left, window.Top, window.Width, window.Height);
                    if (Rect.Intersect(NoMansLand, internalRect) != Rect.Empty)
                    {
                        success = false;
                    }
                }

                // The on-screen adjustment runs only on success. This means a window that invades
                // the rectangle keeps its restored, possibly off-screen position.
                if (success == true)
                {
                    // We need to know if the entire window is inside the screen boundary
                    // (or else move it into view), thus call PlaceOnScreen.
                    PresenterBase.PlaceOnScreen(window);
                }

                return success;
            }

            return false;
        }
    }
}
