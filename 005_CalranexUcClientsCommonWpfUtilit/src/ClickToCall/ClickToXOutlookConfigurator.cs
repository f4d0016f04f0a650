using System;
using System.Linq;
using log4net;
using Microsoft.Win32;
using System.Diagnostics;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall
{
    /// <summary>
    /// This class is in change of configuring ClickToX for Outlook.  Provide methods to call that do all the proper registry
    /// setting for ClickToX for Outlook.
    /// </summary>
    public static class ClickToXOutlookConfigurator
    {
        #region Fields

        private static log4net.ILog logger = log4net.LogManager.GetLogger(typeof(ClickToXOutlookConfigurator));

        #endregion

        #region Public methods

        /// <summary>
        /// Modifies registry setting of Click to X for Outlook.  Please make sure you alreay know the current version and path of Microsoft Office in order to
        /// create the correct settings.
        /// <para />
        /// To determine the current version, use ClickToXOutlookVersionChecker class - it allows you to
        /// <list type="bullet">
        /// <item>
        /// <b> Configure a registry-based setting for TagContact ("Use Microsoft Outlook contact information for actions from web links or other applications")</b><br />
        /// The TagContact setting is used to turn off the "Action manuy" menu that will pop up when a cti link is clicked.
        /// </item>
        /// <item>
        /// <b>    Create a registry-based setting for DefaultIMApp ("specifies the IM application to use for contact action UI.")</b><br />
        /// The DefaultIMApp is used for auto-invocation and sequenced logon of Outlook and Jabber.
        /// </item>
        /// <item>
        /// <b> Create a registry-based setting for presence display in Outlook messages fields</b><br />
        /// The presence setting is used to show presence for contacts in the to/cc fields of messages.
        /// </item>
        /// </list>
        /// </summary>
        public static void ConfigureRegistrySettings()
        {
            // Each step catches and logs its own exceptions, so a failure in one never stops the
            // others.
            ConfigureTagContactSetting();
            ConfigureDefaultMessagingApplicationSetting();
            ConfigureOutlookPresenceDisplaySettings();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets up the registry setting for the TagContact (named SingleLaunchUIDisabled in the registry) registry setting.
        /// 
        /// The TagContact setting is used to turn off the "Action many" menu that will pop up when a cti link is clicked on.
        /// </summary>
        private static void ConfigureTagContactSetting()
        {
            // Office 2007 maps to the 12.0 policy key and 2010 to 14.0; 2003 and any other version
            // are skipped with a log entry.
            try
            {
                string officeVersion = null;

                //determine the registry version
                if (ClickToXOutlookVersionChecker.IsOfficeInstalled && ClickToXOutlookVersionChecker.IsOffice2007)
                {
                    officeVersion = "Software\\Policies\\Microsoft\\Office\\12.0\\Common\\PersonaMenu";
                }
                else if (ClickToXOutlookVersionChecker.IsOfficeInstalled && ClickToXOutlookVersionChecker.IsOffice2010)
                {
                    officeVersion = "Software\\Policies\\Microsoft\\Office\\14.0\\Common\\PersonaMenu";
                }
                else
                {
                    if (!ClickToXOutlookVersionChecker.IsOfficeInstalled)
                    {
                        logger.Error("Microsoft office is not installed or version number could not be determined");
                        return;
                    }
                    else if (ClickToXOutlookVersionChecker.IsOffice2003)
                    {
                        logger.Debug("Microsoft Office version was determined to be version 2003 - not creating TagContact - unsupported version");
                        return;
                    }
                    else
                    {
                        logger.Error("Could not determine version of Office installed");
                        return;
                    }
                }

                // Writes TagContact as 0 under the PersonaMenu policy key for the current user.
                CreateRegistrySetting(officeVersion, "TagContact", 0);

            }
            catch (Exception e)
            {
                logger.Warn("Could not create the TagContact registry setting", e);
            }
        }

        /// <summary>
        /// "specifies the IM application to use for contact action UI."
        /// 
        /// The DefaultIMApp is used for auto-invocation and sequenced logon of Outlook and Jabber.
        /// </summary>
        private static void ConfigureDefaultMessagingApplicationSetting()
        {
            try
            {
                string officeVersion = null;

                //determine the registry version
                if (ClickToXOutlookVersionChecker.IsOfficeInstalled && ClickToXOutlookVersionChecker.IsOffice2007)
                {
                    logger.Debug("Office version is 2007 - no need to create DefaultIMApp setting");
                    return;
                }
                else if (ClickToXOutlookVersionChecker.IsOfficeInstalled && ClickToXOutlookVersionChecker.IsOffice2010)
                {
                    officeVersion = "Software\\IM Providers";
                }
                else
                {
                    if (!ClickToXOutlookVersionChecker.IsOfficeInstalled)
                    {                    
                        logger.Error("Microsoft office is not installed or version number could not be determined");
                        return;
                    }
                    else if (ClickToXOutlookVersionChecker.IsOffice2003)
                    {
                        logger.Debug("Microsoft Office version was determined to be version 2003 - not creating DefaultIMApp - unsupported version");
                        return;
                    }
                    else
                    {
                        logger.Error("Could not determine version of Office installed");
                        return;
                    }                    
                }
                
                // The value must match the name the messaging client registers under IM Providers.
                CreateRegistrySetting(officeVersion, "DefaultIMApp", "CUPC");

            }
            catch (Exception e)
            {
                logger.Warn("Could not create the DefaultIMApp registry setting", e);
            }
        }

        /// <summary>
        /// Sets the registry setting for the presence display in Outlook messages fields
        /// </summary>
        private static void ConfigureOutlookPresenceDisplaySettings()
        {
            try
            {
                string officeVersion = null;

                // Unlike the TagContact setting, these use the non-policy Office key, so the user
                // can change them.
                if (ClickToXOutlookVersionChecker.IsOfficeInstalled && ClickToXOutlookVersionChecker.IsOffice2007)
                {
                    officeVersion = "Software\\Microsoft\\Office\\12.0\\Common\\PersonaMenu";
                }
                else if (ClickToXOutlookVersionChecker.IsOfficeInstalled && ClickToXOutlookVersionChecker.IsOffice2010)
                {
                    officeVersion = "Software\\Microsoft\\Office\\14.0\\Common\\PersonaMenu";
                }
                else
                {
                    if (!ClickToXOutlookVersionChecker.IsOfficeInstalled)
                    {
                        logger.Error("Microsoft office is not installed or version number could not be determined");
                        return;
                    }
                    else if (ClickToXOutlookVersionChecker.IsOffice2003)
                    {
                        logger.Debug("Microsoft Office version was determined to be version 2003 - not creating TagContact - unsupported version");
                        return;
                    }
                    else
                    {
                        logger.Error("Could not determine version of Office installed");
                        return;
                    }
                }

                // Each value is written on its own, and a failed first write does not prevent the
                // second.
                CreateRegistrySetting(officeVersion, "SetOnlineStatusLevel", 2);
                CreateRegistrySetting(officeVersion, "EnablePresence", 2);
            }

            catch (Exception e)
            {
                logger.Warn("Could not create the TagContact registry setting", e);
            }
        }

        /// <summary>
        /// Always writes under HKEY_CURRENT_USER. Returns false when the write fails, which the log
        /// treats as missing write permission; callers here ignore the result.
        /// </summary>
        private static bool CreateRegistrySetting(string registryPath, string settingName, object settingValue)
        {
            bool isSettingCreated = RegistryHelper.WriteSubKeyValue(RegistryBaseKey.HKEY_CURRENT_USER, registryPath, settingName, settingValue);
            if (!isSettingCreated)
            {
                logger.Warn("Failed to create the setting [" + registryPath + "] in the registry key [" + settingName + "], the user does not have write permissions");
                logger.Warn("Please ask the administrator to create the required setting");
            }
            return isSettingCreated;
        }

        #endregion
    }
}
