/*
 * Produces a plain-text dump of selected registry keys and all environment variables for the
 * system-info report. gatherRegistryAndEnvInfo fixes the section order and calls generateRegString
 * once per key. That method writes a header, the key's values and, when asked, the same for every
 * subkey. Failures are logged, and the text built so far is still returned.
 */
using System;
using log4net;
using Microsoft.Win32;

namespace com.calranex.uc.ucsf.ProblemReportingTool.sysinfo {
    class RegistryEnvironmentInfo
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(RegistryEnvironmentInfo));
        private const String cucsfConfigAdminDataRegKey     = @"Software\Calranex Systems, Inc.\Client Services Framework\AdminData\";
        private const String cucsfPoliciesConfigAdminDataRegKey = @"Software\Policies\Calranex Systems, Inc.\Client Services Framework\AdminData\";
        
        private const String cucsfConfigADRegKey = @"Software\Calranex Systems, Inc.\Client Services Framework\Active Directory\";
        private const String cucsfPoliciesConfigADRegKey = @"Software\Policies\Calranex Systems, Inc.\Client Services Framework\Active Directory\";
        private const String cucsfInstallRegKey = @"Software\Calranex Systems, Inc.\Unified Communications\CUCSF";
        private const String installedJavaVersionsKey = @"Software\JavaSoft\Java Runtime Environment";

        private const String HKLM = "HKEY_LOCAL_MACHINE";
        private const String HKCU = "HKEY_CURRENT_USER";

        public String gatherRegistryAndEnvInfo()
        {
            String rString = string.Empty;
            try
            {
                rString += "Registry Values" + Environment.NewLine + Environment.NewLine;
                
                rString += "Configuration Data" + Environment.NewLine;
                // The second argument picks the hive: true reads under HKEY_CURRENT_USER, so both
                // the plain and the Policies variants of these keys come from the current user,
                // not the machine.
                rString += generateRegString(cucsfConfigAdminDataRegKey, true, false);
                rString += generateRegString(cucsfPoliciesConfigAdminDataRegKey, true, false);
                rString += Environment.NewLine;
                
                rString += generateRegString(cucsfConfigADRegKey, true, false);
                rString += generateRegString(cucsfPoliciesConfigADRegKey, true, false);
                rString += Environment.NewLine;
                
                rString += "cucsf.exe Data" + Environment.NewLine;
                // Read from HKEY_LOCAL_MACHINE without recursion, so only the key's own values
                // appear.
                rString += generateRegString(cucsfInstallRegKey, false, false);

                rString += "Installed Java Version Data" + Environment.NewLine;
                // The only recursive read: every subkey below this key is listed, depth first,
                // after its parent's values.
                rString += generateRegString(installedJavaVersionsKey, false, true);

                logger.Info("Gathering Environment Variables data");
                rString += Environment.NewLine + Environment.NewLine + "Environment Variables" + Environment.NewLine + Environment.NewLine;
                // GetEnvironmentVariables returns a Hashtable, so the order of variables in the
                // report is not fixed.
                foreach (System.Collections.DictionaryEntry deVar in Environment.GetEnvironmentVariables())
                {
                    rString += SysInfoManager.Tab + deVar.Key + ": " + SysInfoManager.Tab + deVar.Value + Environment.NewLine;
                }


            }
            catch (Exception e)
            {
                logger.Error("There was an error accessing Registry and Hardware information: " + e.Message + e.StackTrace);
            }

            return rString;
        }
        
        /// <summary>
        /// Each value line has the form tab, name, ": ", value. A key without values still prints
        /// "No values found", and its subkeys are listed afterwards only when recursive is set. A
        /// key that cannot be opened prints "Registry info not available" under its header.
        /// </summary>
        private String generateRegString(String regKey, Boolean currentUser, Boolean recursive)
        {
            RegistryKey regKEY = null;
            String rString = string.Empty;

            try
            {
				logger.Info("Gathering Registry data under: " + regKey);
                String regRoot = currentUser ? HKCU : HKLM;

                rString += SysInfoManager.Tab + regRoot + "\\" +  regKey + Environment.NewLine + Environment.NewLine;

                // The false argument opens the key read-only.
                regKEY = currentUser ? Registry.CurrentUser.OpenSubKey(regKey, false) :
                                       Registry.LocalMachine.OpenSubKey(regKey, false);

                if ( regKEY != null) {
                    String[] subKeys = regKEY.GetSubKeyNames();
                    String[] keyValues = regKEY.GetValueNames();

                    if (keyValues.Length == 0)
                    {
                        rString += "No values found" + Environment.NewLine;
                    }
                    else
                    {    

                        for (int i = 0; i < keyValues.Length; ++i)
                        {
                            rString += SysInfoManager.Tab + keyValues[i] + ": " + regKEY.GetValue(keyValues[i]) + Environment.NewLine;
                        }
                        rString += Environment.NewLine;
                    }

                    if (recursive && subKeys != null && subKeys.Length > 0)
                    {
                        foreach (String subKey in subKeys)
                        {
                            // A subkey path is the parent path plus a backslash and the subkey
                            // name, e.g. "Software\A" with subkey "B" becomes "Software\A\B". Each
                            // recursive call opens and closes its own key.
                            rString += generateRegString(regKey + "\\" + subKey, currentUser, recursive);
                        }
                    }
                }
                else
                {
                    logger.Info("Key: " + regKey + " not found.");
                    rString += "Registry info not available" + Environment.NewLine;
                }
            }
            catch (Exception e)
            {
                // On an exception, the text gathered for this key before the failure is still
                // returned, so a failing subkey loses only its own part of the parent's output.
                logger.Error("There was an error gathering reg values under: " + regKey, e);
            }
            finally
            {
                // Closed in finally so the handle is released on every path, including inside
                // recursive calls.
                if (regKEY != null)
                    regKEY.Close();
            }

            return rString;
        }
    }
}
