/*
 * Builds a plain-text report of an application's install folder, which it locates through the
 * Windows registry. getBELVIFENInstallPath reads the first value of a protocol handler command key
 * under HKEY_CLASSES_ROOT and turns that command line into a folder path. createDirectoryListing
 * calls it and writes a column-aligned table in this order: the root's subfolders (name and summed
 * file size), the root's files (name, size, MD5, modified time, version), then the files of the
 * lib subfolder. getPadding keeps the columns aligned. getDirectoryInfo, getMd5ofFile and
 * getDirectorySize log their failures and return an empty string or -1 instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Diagnostics;
using log4net;
using Microsoft.Win32;

using com.calranex.uc.ucsf.ProblemReportingTool.file;

namespace com.calranex.uc.ucsf.ProblemReportingTool.sysinfo
{
    /// <summary>
    /// Holds no instance state; each call reads the registry and file system again.
    /// </summary>
    internal class BELVIFENDirectoryInfo
    {
        /// <summary>
        /// Shared by every method; failures are reported here rather than thrown.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(BELVIFENDirectoryInfo));

        /// <summary>
        /// Path relative to HKEY_CLASSES_ROOT; the verbatim string keeps the backslashes literal.
        /// </summary>
        private const string cucsfProtocolHandlerRegKey = @"calranex.cucsf\shell\open\command";

        public string CucsfProtocolHandlerRegKey
        {
            get
            {
                return BELVIFENDirectoryInfo.cucsfProtocolHandlerRegKey;
            }
        }

        /// <summary>
        /// Returns an empty string when the install path is null or does not exist, so callers
        /// cannot tell "no folder" apart from an empty report. GetFiles and GetDirectories are not
        /// recursive, so only the root and lib are listed file by file.
        /// </summary>
        public string createDirectoryListing ()
        {
            string returnVal = string.Empty;
            string belvifenInstallPath = getBELVIFENInstallPath();

            if ((belvifenInstallPath != null)
                && (Directory.Exists(belvifenInstallPath)))
            {
                returnVal += "#BELVIFEN Installation Directory Listing: " + belvifenInstallPath + Environment.NewLine + Environment.NewLine;
                // Header widths match the row padding: "Size(bytes)" (11) plus 5 gives 16, the
                // width getFileInfo pads sizes to. "MD5 Checksum" (12) plus 25 gives 37, which is
                // a 32-character hash plus 5 spaces.
                returnVal += "\tName" + getPadding("Name", 60) + "Size(bytes)" + getPadding("", 5) + "MD5 Checksum" + getPadding("", 25) + "Modified" +  getPadding("",14) + "Version" + Environment.NewLine;
                returnVal += "-------------------------------------------------------------------------------------------------------------------------------------------------"+Environment.NewLine;

                string [] myFiles = Directory.GetFiles(belvifenInstallPath);
                string[] myFolders = Directory.GetDirectories(belvifenInstallPath);

                returnVal += "#Folders:" + Environment.NewLine;
                //each folder in the root belvifen folder
                foreach (string dir in myFolders)
                {
                    // One line per subfolder, or nothing if getDirectoryInfo failed for it.
                    returnVal += getDirectoryInfo(dir);
                }

                returnVal += Environment.NewLine + "#Files:" + Environment.NewLine;
                //each file in the root belvifen folder
                foreach(string file in myFiles)
                {
                    // getFileInfo has no try/catch, so an exception it raises (for example while
                    // reading the version) propagates out of this method.
                    returnVal += getFileInfo(file);
                }

                returnVal += Environment.NewLine+"#Contents of \\lib directory:"+Environment.NewLine;
                string libDir = belvifenInstallPath + Path.DirectorySeparatorChar + "lib";
                if (Directory.Exists(libDir))
                {
                    myFiles = Directory.GetFiles(libDir);
                    foreach (string file in myFiles)
                    {
                        returnVal += getFileInfo(file);
                    }
                } else 
                {
                    // The message is appended with no trailing newline, so it ends the report.
                    string msg = "Lib directory not found! " + libDir;
                    returnVal += msg;
                    logger.Error(msg);
                }

            }
            return returnVal;
        }

        /// <summary>
        /// Returns width minus input.Length spaces. For example, "Name" at width 60 gives 56
        /// spaces. When the input is as long as the width or longer, the loop never runs and the
        /// column shifts right.
        /// </summary>
        private string getPadding (string input, int width)
        {
            int diff = width - input.Length;
            string temp = "";
            for (int i=0; i<diff; i++)
            {
                temp += " ";
            }
            return temp;
        }




        /// <summary>
        /// Writes name and size only, with no MD5, date or version columns. Any exception drops the
        /// folder's row entirely.
        /// </summary>
        private string getDirectoryInfo (string dir)
        {
            string returnVal = string.Empty;

            try
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                string name = Path.GetFileName(dir);
                // Prints "-1" when getDirectorySize failed.
                string size = getDirectorySize(dir).ToString();
                returnVal += SysInfoManager.Tab + name + getPadding(name, 60) + size + Environment.NewLine;
            } catch (Exception)
            {
                logger.Warn("There was an error accessing directory info: " + dir);            
            }
            return returnVal;
        }

        /// <summary>
        /// Produces one row: the name padded to 60, the size padded to 16, the MD5 (empty if
        /// hashing failed), then the last-write time.
        /// </summary>
        private string getFileInfo (string file)
        {
            string returnVal = string.Empty;
            FileInfo fi = new FileInfo(file);
            string name = Path.GetFileName(file).ToString();
            string size = fi.Length.ToString();
            string version = FileVersionInfo.GetVersionInfo(file).FileVersion;
            // Time fields are not zero-padded, so minute 5 prints as "5", not "05". A failed MD5
            // is empty, which pulls the later columns 32 characters left.
            returnVal += SysInfoManager.Tab + name + getPadding(name, 60) + size + getPadding(size, 16) + getMd5ofFile(file) + getPadding("",5) + fi.LastWriteTime.Year + ":" + fi.LastWriteTime.Month+":"+fi.LastWriteTime.Day+"-"+fi.LastWriteTime.Hour+":"+fi.LastWriteTime.Minute+":"+fi.LastWriteTime.Second;
            // The version column is added only when FileVersionInfo reports a string longer than
            // one character.
            if (version != null && version.ToString().Length > 1)
            {
                returnVal += getPadding("",5) + version;
            }
            returnVal += Environment.NewLine;
            return returnVal;
        }

        /// <summary>
        /// Hashes the whole file as a stream and formats each byte with "x2", giving 32 lowercase
        /// hex characters. On any exception it logs and returns an empty string. The finally block
        /// closes the stream on both paths.
        /// </summary>
        private string getMd5ofFile(string filename)
        {
            FileStream file = null;
            try
            {
                StringBuilder formatted = new StringBuilder ();
                file = new FileStream(filename, FileMode.Open, FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                foreach (byte b in retVal)
                {
                    formatted.Append(b.ToString ("x2"));
                }
                return formatted.ToString();
            } catch (Exception e)
            {
                logger.Warn("There was a problem generating an MD5 hash of: " + filename, e);
            } finally 
            {
                 if (file != null)  file.Close();
            }
            return string.Empty;
        }

        /// <summary>
        /// Sums the lengths of every path FileUtil.GetFileNames returns for the folder. It returns
        /// -1 when any lookup throws, so a single unreadable file discards the whole total.
        /// </summary>
        private long getDirectorySize (string path)
        {
            try
            {
                ArrayList files = FileUtil.GetFileNames(path);
                long size  = 0;
                foreach (string filename in files)
                {
                    FileInfo file = new FileInfo(filename);
                    size += file.Length;
                }
                return size;
            } catch (Exception e)
            {
                logger.Warn("There was an error getting the directory size for: " + path, e);
            }
            return -1;
        }

        /// <summary>
        /// Returns null when the key is absent or has no values; both cases are logged as errors.
        /// </summary>
        public string getBELVIFENInstallPath()
        {
            logger.Info("Retrieving BELVIFEN Install Directory");
            
            string BELVIFENInstallDirectory = null;

            RegistryKey parent = null;

            try
            {
                // Opened read-only (the false argument).
                parent = Registry.ClassesRoot.OpenSubKey(CucsfProtocolHandlerRegKey, false);
                // The null check comes first so GetValueNames is never called on a missing key.
                string[] valueNames = parent == null ? null : parent.GetValueNames();
                if (parent == null || valueNames.Length == 0)
                {
                    logger.Error("Protocol Handler Not found under: " + CucsfProtocolHandlerRegKey + ". Directory Listing not available");                        
                }
                else  
                {
                    // The cast expects a string value; any other type throws and is caught below.
                    string value = (string) parent.GetValue(valueNames[0]);
                    // The command line is cut at the first '.' and its quotes are removed, leaving
                    // the executable path without extension. Its parent is the install folder;
                    // e.g. "\"C:\\App\\belvifen.exe\" %1" becomes C:\App. A '.' in a folder name would
                    // cut the path too early.
                    BELVIFENInstallDirectory = value.Split(new char[]{'.'})[0];                        
                    BELVIFENInstallDirectory = BELVIFENInstallDirectory.Replace(@"""", "");
                    // GetParent strips the executable name. A root such as C:\ has no parent, so
                    // ToString then throws and the exception is logged below.
                    BELVIFENInstallDirectory = Directory.GetParent(BELVIFENInstallDirectory).ToString();

                    logger.Info("BELVIFEN Install Path: " + BELVIFENInstallDirectory);
                }
            } 
            catch (Exception e)
            {
                logger.Error("There was an error creating directory listing", e);
            }
            return BELVIFENInstallDirectory;
        }
    }
}
