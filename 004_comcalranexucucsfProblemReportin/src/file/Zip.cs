using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using Ionic.Zip;
using log4net;


namespace com.calranex.uc.ucsf.ProblemReportingTool.file
{
    class Zip
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Zip));

        /// <summary>
        /// This method zips up an ArrayList of files, using logic to determine which portion of the string path for each file to attach to the 
        /// root directory, showing the intended relative path to the original file. The new zip will contain:
        /// A folder that's the same name as the zip (fileName) which in turn will contain 
        /// a folder called "App Data" or "Local Settings", which in turn will contain a mirror of all the files from the specific application folder for BELVIFEN Unified Client.
        /// The location of this specific path use will be determined based on the rootDirs path names.
        /// </summary>
        /// <param name="zipFileName"></param>
        /// <param name="fileNames"></param>
        /// <param name="rootDirs"></param>
        /// <returns></returns>
        public static bool zipMultipleFiles(String zipFileName, ArrayList fileNames, String[] rootDirs)
        {
            if (zipFileName == null || fileNames == null || rootDirs == null)
            {
                return false;
            }

            logger.Info("Preparing to create zip file...");
            
            // For example, C:\out\report.zip gives %TEMP%\report, since GetTempPath ends with a
            // separator.
            String temp = Path.GetTempPath() + Path.GetFileNameWithoutExtension(zipFileName);
            if (Directory.Exists(temp))
            {
                Directory.Delete(temp, true);
            }
            Directory.CreateDirectory(temp);

            Object[] objArray = fileNames.ToArray();
            String[] sArray = new String[objArray.Length];
            for (int j = 0; j < objArray.Length; j++)
            {
                // A null element in the list throws here, before any copying starts.
                sArray[j] = objArray[j].ToString();
            }
            logger.Info(sArray.Length + " files found");

            try
            {
                for (int i = 0; i < sArray.Length; i++)
                {
                    logger.Debug("Copying " + Path.GetFileName(sArray[i]) + " to temp folder. ");


                    if (FileUtil.Progress != null)
                        FileUtil.Progress.increaseProgress();

                    //For explorer archives we'll preserve the entire directory structure,
                    //for local settings or app data files, we only care about the generated folder. These logically have the same parent call
                    String newDir = temp + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(zipFileName) + getRelPathsDiff(rootDirs, Path.GetDirectoryName(sArray[i])) + Path.DirectorySeparatorChar;

                    if (!Directory.Exists(newDir))
                    {
                        Directory.CreateDirectory(newDir);
                    }
                    try
                    {
                        File.Copy(sArray[i], newDir + Path.GetFileName(sArray[i]), true);
                    }
                    catch (IOException e)
                    {
                        logger.Error("Problem copying file: " + sArray[i] + ", skipping", e);
                    }
                }
                
                // On failure the staging folder is left behind.
                zipFileName = createZip(temp, zipFileName);

                if (zipFileName == null)
                {
                    return false;
                }

                // The staging folder is removed only after a zip was produced.
                if (Directory.Exists(temp))
                {
                    Directory.Delete(temp, true);
                }
            }
            catch (IOException e)
            {
                logger.Error(e.ToString(), e);
                return false;
            }

            if (File.Exists(zipFileName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a zip archive from the specified folder, containing the full folder structure under the specified folder.
        /// </summary>
        /// <param name="folder">The folder to zip.</param>
        /// <param name="zipFileName">The full path to the new zip file to be created.</param>
        /// <returns>Returns null if there is an exception encountered/returns the specified zipFileName if successful.</returns>
        public static String createZip(String folder, String zipFileName)
        {
            if (folder == null)
            {
                throw new ArgumentNullException();
            }
            if (zipFileName == null)
            {
                throw new ArgumentNullException();
            }
            if (!Directory.Exists(folder))
            {
                throw new ArgumentException("Invalid folder path, folder does not exist: " + folder);
            }
            
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    zip.SaveProgress += zipProgress;

                    // The folder's contents go in at the archive root, so the staged <base name>
                    // folder becomes the top folder of the archive.
                    zip.AddDirectory(folder);
                    zip.Save(zipFileName);
                }
            }
            catch (Exception e)
            {
                logger.Error("There was an error creating: " + zipFileName, e);
                return null;
            }

            return zipFileName;
        }

        /// <summary>
        /// Runs once per entry before it is written. EntriesSaved counts from zero, hence the +1.
        /// </summary>
        private static void zipProgress(object sender, SaveProgressEventArgs e)
        {
            if (e.EventType == ZipProgressEventType.Saving_Started)
            {
                logger.Info("Saving: " + e.ArchiveName);
               
            }
            else if (e.EventType == ZipProgressEventType.Saving_Completed)
            {
                logger.Info("Finished creating: " + e.ArchiveName);
                
            }
            else if (e.EventType == ZipProgressEventType.Saving_BeforeWriteEntry)
            {
                logger.Info("Writing: " + e.CurrentEntry.FileName + "("
                    + (e.EntriesSaved + 1) + "/" + e.EntriesTotal + ")");
                if (FileUtil.Progress != null)
                    FileUtil.Progress.increaseProgress();
            }
        }

        /// <summary>
        /// Returns an assumed path from root directory for the specified dir in an array of possible root directories.
        /// Checks for each element of the roots array for equivalent full paths and top level directories with different
        /// relative paths. This is used when generating zips to create a mirror of the original path.
        /// i.e. C:\Documents\bob.txt->C:\Somewhere\Else would return Documents\
        /// </summary>
        /// <param name="roots">C:\Somewhere\Else, an array containing an original root directory</param>
        /// <param name="dir">C:\Documents, a file path</param>
        /// <returns>Documents\, the relative portion of dir that defines an assumed mirroring structure.</returns>
        protected static String getRelPathsDiff(String[] roots, String dir)
        {
            String diff = "";
            for (int i = 0; i < roots.Length; i++)
            {
                diff = getRelPathDiff(roots[i],dir);
                if (diff.Length > 0)
                {
                    return diff;
                }
            }
            return diff;
        }

        /// <summary>
        /// Returns an assumed path from root directory for the specified dir. 
        /// Checks for equivalent full paths and top level directories with different
        /// relative paths. This is used when generating zips to create a mirror of the original path.
        /// i.e. C:\Documents\bob.txt->C:\Somewhere\Else would return Documents\
        /// C:\local settings\bob.txt->C:\Somewhere\Else would return Local Settings\
        /// </summary>
        /// <param name="root">C:\Somewhere\Else, the original root directory</param>
        /// <param name="dir">C:\Documents, a file path</param>
        /// <returns>Documents\, the relative portion of dir that defines an assumed mirroring structure.</returns>
        private static String getRelPathDiff(String root, String dir)
        {
            //Sanitize input:
            if (root == null || dir == null || root.Length == 0 || dir.Length == 0)
            {
                return "";
            }

            //If either dir or root end in '\', cut out the last '\'
            if (root.EndsWith("\\"))
            {
                root = root.Substring(0, root.Length - 1);
            }

            if (dir.EndsWith("\\"))
            {
                dir = dir.Substring(0, dir.Length - 1);
            }

            //If root and dir are the same full path, return ""
            if (Path.GetFullPath(root).Equals(Path.GetFullPath(dir)))
            {
                return "";
            }
            //Check to see if the directory is in the specified root
            if (dir.Length < root.Length)
            {
                return "";
            }
            if (isParentOf(root, dir))
            {
                //Use the root dir that fails, and provide "local settings" or "app data" for the destination folder.
                return modifyRelativePath(dir.Substring(root.Length), dir);
            }
            return "";
        } 

        /// <summary>
        /// Determines the type of folder from the absolute path, for the file to be placed in. There are two options: "Local Settings" or "App Data"
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static bool determineAppDataOrLocal(String input){
            if (input.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString())){
                return true;
            } 
            return false;
        }

        /// <summary>
        /// The files are contained in either 'Local Settings' or 'Application Data' folders. This strips out the user who's application folders
        /// are being represented, and stores the data under the appropriate folder type from the original root path.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        private static String modifyRelativePath(String input, String fullpath){

            if (input.Length == 0)
                return input;

            bool appData = determineAppDataOrLocal(fullpath);

            String dest = appData ? "App Data" : "Local Settings";
        
            //Ensures the paths don't go into the username folder, instead of local settings.
            String[] splitter = input.Split('\\');
            // With a single folder, as in "\a", the folder type is appended, giving "\a\Local
            // Settings".
            if (splitter.Length < 3)
            {
                return input + Path.DirectorySeparatorChar + dest;
            }
            else{
                String temp = splitter[0] + Path.DirectorySeparatorChar + splitter[1] + Path.DirectorySeparatorChar + dest;
                for (int i = 2; i < splitter.Length; i++){
                    temp = temp + Path.DirectorySeparatorChar + splitter[i];
                }
                return temp;
            }
        }

        /// <summary>
        /// Walks up from dir one parent at a time using DirectoryInfo full names, with an ordinal
        /// compare against root. The walk stops once the path is shorter than root or the drive
        /// root is passed.
        /// </summary>
        private static bool isParentOf(String root, String dir){
            DirectoryInfo parentDir = new DirectoryInfo(dir);
            String tempPath = dir;
            while (tempPath.Length >= root.Length)
            {
                if(root.Equals(tempPath)){
                    return true;
                } 
                parentDir = parentDir.Parent;
                if(parentDir == null){
                    return false;
                }
                tempPath = parentDir.FullName;
            }
            return false;
        }
    }
}
