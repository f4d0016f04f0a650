/*
 * Builds a problem-report zip without any user interface. performBlindMode reads three required
 * paths from the context's primary launch context and checks that the folder of the output path
 * exists. It then gathers files through FileUtil and has Zip.zipMultipleFiles copy them into a
 * temp folder and archive them at the output path. It returns true only when the zip step reports
 * success, and missing or bad input throws instead.
 */
using System;
using System.IO;
using com.calranex.uc.ucsf.ProblemReportingTool.@file;
using com.calranex.uc.ucsf.ProblemReportingTool.process;
using log4net;
using System.Collections;
using com.calranex.uc.ucsf.ProblemReportingTool.sysinfo;
using com.calranex.uc.ucsf.ProblemReportingTool.context;

namespace com.calranex.uc.ucsf.ProblemReportingTool.controller
{
    public class BlindMode
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof (BlindMode));

        /// <summary>
        /// This field is static, so each call overwrites it and every caller shares it.
        /// </summary>
        private static String launchInfo;

        public static bool performBlindMode(Context context)
        {
            logger.Debug("Entering performBlindMode.");

            if (context == null)
            {
                logger.Warn("null is not a valid argument");
                throw new ArgumentNullException("Context may not be null");
            }

            Hashtable table = context.getPrimaryLaunchContext();

            if (table == null)
            {
                string msg = "Invalid context passed as argument, a context must contain at least one launch context";
                logger.Warn(msg);
                throw new ArgumentException(msg);
            }
            
            String dir;
            // Each of the three keys must be present. Values are cast to string, so a value of
            // another type throws InvalidCastException.
            if (table.Contains("CoreDir"))
            {
                dir = (string)table["CoreDir"];
            }
            else
            {
                throw new ArgumentException("CoreDir not set");
            }

            String coreConfig;
            if (table.Contains("CoreConfigDir"))
            {
                coreConfig = (String)table["CoreConfigDir"];
            }
            else
            {
                throw new ArgumentException("CoreConfigDir not set");
            }

            String outputDir;
            if (table.Contains("OutputFileDirectory"))
            {
                outputDir = (String)table["OutputFileDirectory"];
            }
            else
            {
                throw new ArgumentException("OutputFileDirectory not set");
            }

            logger.Debug("CoreDir: " + dir + 
                        ", CoreConfigDir: " + coreConfig + 
                        ", OutputFileDirectory" + outputDir);

            // OutputFileDirectory is used as the zip file path itself. For C:\out\report.zip only
            // C:\out must exist, and the zip is written to C:\out\report.zip.
            if (!Directory.Exists(Path.GetDirectoryName(outputDir)))
            {
                throw new IOException("Directory does not exist");
            }

            launchInfo = ProcessUtil.getLaunchInfo(table);

            // The else branch is reached only when CoreDir or CoreConfigDir is present but maps to
            // null. A null output path already failed the directory check above.
            if (dir != null && outputDir != null && coreConfig != null)
            {
                SysInfoManager sysInfo = new SysInfoManager();
                String outputFile = outputDir;
                ArrayList fileList = FileUtil.gatherFiles("", launchInfo, sysInfo, context);
                
                // We're just passing in the same root directories as "dir" and "coreConfig" for these file paths.
                String[] rootPaths = new String[] { dir, coreConfig };

                // Both roots are passed so each file can be placed inside the archive relative to
                // whichever one contains it. A failed zip falls through to return false.
                if (Zip.zipMultipleFiles(outputFile, fileList, rootPaths))
                {
                    logger.Info("Finished creating: " + outputDir);
                    return true;
                }
                else
                {
                    logger.Warn("There was an error creating: " + outputDir);
                }
            }
            else
            {
                logger.Warn("There was an error while in blind mode");
                throw new ArgumentNullException("Arguments may not be null");
            }
            return false;
        }
    }
}
