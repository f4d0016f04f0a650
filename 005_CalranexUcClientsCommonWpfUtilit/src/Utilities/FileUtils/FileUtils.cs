/*
 * Static helpers write, copy and read files, and write raw text through an XmlTextWriter, logging
 * through one shared log4net logger. CreateTextFile and CopyFile return a bool instead of
 * throwing. When the target folder is missing, they create it from the path's parent and call
 * themselves again; any other caught exception is logged and becomes false. GetFileContents
 * signals failure by returning null. WriteToFile returns nothing and only logs its failures. The
 * methods share no state other than the logger.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;
using log4net;
    

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.FileUtils
{
    static public class FileUtils
    {
        /// <summary>
        /// The logger is named after the declaring type, found by reflection in the static
        /// initializer, so all four methods log under the FileUtils category.
        /// </summary>
        static private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Creates a file (.xml in this case) with the content passed in as a string.
        /// </summary>
        /// <param name="filename">The full file path, including its filename, as string.</param>
        /// <param name="content">The content, as string.</param>
        /// <returns>True if the file was created, false if not.</returns>
        static public bool CreateTextFile(string filename, string content)
        {
            log.Info("Entering CreateTextFile()");
            try
            {
                // FileMode.Create replaces an existing file of the same name or creates a new one.
                // When a parent folder is missing it throws DirectoryNotFoundException, which
                // starts the recovery branch below.
                FileStream fs = System.IO.File.Open(filename, FileMode.Create);
                // Encoding.UTF8 makes the writer put a UTF-8 byte order mark before the content.
                // Closing the writer before the stream flushes the buffered text into the file.
                StreamWriter writer = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);
                writer.Write(content);
                writer.Close();
                fs.Close();
            }
            catch (DirectoryNotFoundException)
            {
                // DirectoryNotFoundException derives from IOException, so this catch has to stay
                // ahead of the IOException catch below; the other order would not compile.
                log.Warn("Directory not found to copy to, creating.");
                try
                {
                    // These inner catches only see errors from FileInfo and CreateDirectory,
                    // because the recursive call catches its own exceptions and reports them
                    // through its return value.
                    log.Info("Trying to create the directory to copy the file to...");
                    // FileInfo.Directory is the parent folder; for example C:\data\out\a.xml gives
                    // C:\data\out. Directory.CreateDirectory builds every missing level of it and
                    // leaves existing levels alone.
                    FileInfo fi = new FileInfo(filename);
                    log.Info("The directory being created is: " + fi.Directory);
                    Directory.CreateDirectory(fi.Directory.ToString());
                    log.Info("The directory is created, trying to copy file again.");
                    // The recursive call repeats the whole write now that the folder exists. A
                    // second failure has already been logged there; only a success falls through
                    // to the true return at the end.
                    if (!FileUtils.CreateTextFile(filename, content))
                    {
                        log.Warn("File not able to copy, returning.");
                        return false;
                    }
                }
                catch (DirectoryNotFoundException f)
                {
                    // The recovery catches log the full exception at Warn level, while the outer
                    // catches log only the message at Error level.
                    log.Warn("DirectoryNotFoundException: ", f);
                    return false;
                }
                catch (IOException iex)
                {
                    // The IO, access, argument, support and security exceptions below are
                    // logged, and the method then returns false because no file was written.
                    log.Warn("IO exception: ", iex);
                    return false;
                }
                catch (UnauthorizedAccessException uex)
                {
                    log.Warn("Unauthorised to create the directory: ", uex);
                    return false;
                }
                catch (ArgumentException arge)
                {
                    log.Warn("Argument exception: ", arge);
                    return false;
                }
                catch (System.NotSupportedException notsup)
                {
                    log.Warn("Operation not supported: ", notsup);
                    return false;
                }
                catch (System.Security.SecurityException se)
                {
                    log.Warn("Security exception: ", se);
                    return false;
                }
            }
            catch (EncoderFallbackException efe)
            {
                log.Error("EncoderFallbackException: " + efe.Message);
                return false;
            }
            catch (UnauthorizedAccessException uae)
            {
                log.Error("UnauthorizedAccessException: " + uae.Message);
                return false;
            }
            catch (ArgumentNullException ane)
            {
                // ArgumentNullException must precede ArgumentException, and PathTooLongException
                // must precede IOException, because each derives from the later one.
                log.Error("ArgumentNullException: " + ane.Message);
                return false;
            }
            catch (ArgumentException ae)
            {
                log.Error("ArgumentException: " + ae.Message);
                return false;
            }
            catch (PathTooLongException ptle)
            {
                log.Error("PathTooLongException: " + ptle.Message);
                return false;
            }
            catch (IOException ioe)
            {
                log.Error("IOException: " + ioe.Message);
                return false;
            }
            catch (NotSupportedException nse)
            {
                log.Error("NotSupportedException: " + nse.Message);
                return false;
            }
            catch (ObjectDisposedException ode)
            {
                log.Error("ObjectDisposedException: " + ode.Message);
                return false;
            }

            log.Info("Exiting CreateTextFile()");
            return true;
        }


        /// <summary>
        /// Copies files to a particular location.
        /// </summary>
        /// <param name="from">The origin of the file, including the file name.</param>
        /// <param name="to">The destination of the file, including the file name.</param>
        /// <returns>True on success or false on failure.</returns>
        static public bool CopyFile(string from, string to)
        {
            // Null paths are rejected before File.Exists or File.Copy sees them. An empty path is
            // not rejected here; it reaches File.Exists, which returns false for it.
            if (from == null || to == null)
            {
                log.Warn("One of the arguments are null, returning.");
                return false;
            }

            // A missing source normally ends here with false, before any copy is attempted, rather
            // than in the FileNotFoundException catch below.
            if (!File.Exists(from))
            {
                log.Warn("The file to copy from does not exist, returning.");
                return false;
            }
            log.Debug("About to copy file " + from + " to " + to);

            int createDirectoryTries = 0;
            try
            {
                // The true argument lets the copy overwrite an existing destination file instead
                // of failing.
                File.Copy(from, to, true);
            }
            catch (UnauthorizedAccessException unauthorized)
            {
                log.Warn("Not able to copy file, unauthorised: ", unauthorized);
                return false;
            }
            catch (ArgumentException argexce)
            {
                log.Warn("Bad argument received: ", argexce);
                return false;
            }
            catch (PathTooLongException pathTooLong)
            {
                log.Warn("The path used in copying is too long to process: ", pathTooLong);
                return false;
            }
            catch (DirectoryNotFoundException dfe)
            {
                // The destination's parent directory is created and the copy is retried once
                // through recursion. If the directory cannot be created, the exceptions below are
                // logged and the method returns false.
                log.Warn("Directory not found to copy to, creating.");
                createDirectoryTries++;
                if (createDirectoryTries < 2)
                {
                    // Only try this once - do not want to enter a loop here.
                    try
                    {
                        log.Info("Trying to create the directory to copy the file to...");
                        FileInfo fi = new FileInfo(to);
                        log.Info("The directory being created is: " + fi.Directory);
                        Directory.CreateDirectory(fi.Directory.ToString());
                        log.Info("The directory is created, trying to copy file again.");
                        // The recursive retry handles its own exceptions and answers through its
                        // return value, so the catches below only see errors from building the
                        // FileInfo or creating the folder. A successful retry falls through to the
                        // final true return.
                        if (!CopyFile(from, to))
                        {
                            log.Warn("File not able to copy, returning.");
                            return false;
                        }
                    }
                    catch (IOException iex)
                    {
                        log.Warn("IO exception: ", iex);
                        return false;
                    }
                    catch (UnauthorizedAccessException uex)
                    {
                        log.Warn("Unauthorised to create the directory: ", uex);
                        return false;
                    }
                    catch (ArgumentException arge)
                    {
                        log.Warn("Argument exception: ", arge);
                        return false;
                    }
                    catch (System.NotSupportedException notsup)
                    {
                        log.Warn("Operation not supported: ", notsup);
                        return false;
                    }
                    catch (System.Security.SecurityException se)
                    {
                        log.Warn("Security exception: ", se);
                        return false;
                    }
                }
                else
                {
                    log.Warn("The directory could not be created: ", dfe);
                    return false;
                }
            }
            catch (System.IO.FileNotFoundException fof)
            {
                // FileNotFoundException, like DirectoryNotFoundException, derives from
                // IOException, so both catches have to come before the general IOException catch.
                log.Warn("File not found while copying: ", fof);
                return false;
            }
            catch (System.IO.IOException)
            {
                // Any other I/O failure, such as a destination locked by another process, returns
                // false without a log entry.
                return false;
            }
            catch (System.NotSupportedException nose)
            {
                log.Warn("Operation is not supported: ", nose);
                return false;
            }
            log.Debug("Finished copying file.");
            return true;
        }


        /// <summary>
        /// Reads a file and returns the contents of the file within a string.
        /// </summary>
        /// <param name="filename">The filename, including path, as string.</param>
        /// <returns>The contents of the file if read was successful, or null if not (if for example, filename does not exist).</returns>
        static public string GetFileContents(string filename)
        {
            log.Debug("About to read file: " + filename + "...");
            try
            {
                FileInfo fi = new FileInfo(filename);
                log.Debug("About to open the text file...");
                // FileInfo.OpenText reads the file as UTF-8. A missing file throws
                // FileNotFoundException here, which lands in the silent IOException catch.
                StreamReader sr = fi.OpenText();
                log.Debug("Reading the entire stream...");
                string returnVal = sr.ReadToEnd();
                log.Debug("About to close the stream.");
                sr.Close();
                // The logged length counts decoded characters, not bytes on disk.
                log.Debug("File " + filename + " read, length: " + returnVal.Length);
                return returnVal;
            }
            catch (ArgumentException argex)
            {
                log.Warn("The arguments threw an exception: ", argex);
            }
            catch (System.Security.SecurityException sex)
            {
                log.Warn("There was a security exception while getting the contents of a file: ", sex);
            }
            catch (UnauthorizedAccessException uex)
            {
                log.Warn("Unauthorised Access exception was thrown: ", uex);
            }
            catch (System.IO.IOException)
            {
            }
            catch (NotSupportedException nos)
            {
                log.Warn("The operation was not supported: ", nos);
            }
            catch (System.OutOfMemoryException)
            {
            }
            // Reached only after a caught exception, so callers must test for null. Missing files,
            // I/O errors and out-of-memory failures end here with no log entry.
            return null;
        }

        /// <summary>
        /// Writes the new contents to an XML file specified.
        /// </summary>
        /// <param name="filename">Filename to write contents to, including path.</param>
        /// <param name="contents">The contents to be written to the file.</param>
        static public void WriteToFile(string filename, string contents)
        {
            /* The file to be written to */
            XmlTextWriter xtw = null;
            try
            {
                log.Debug("About to write " + contents.Length + " characters to: " + filename + "...");
                // Passing null as the encoding makes XmlTextWriter write the file as UTF-8.
                xtw = new XmlTextWriter(filename, null);
                // WriteRaw writes the text as it is, without escaping or checking it. The file is
                // therefore only valid XML if the caller passes well-formed XML.
                xtw.WriteRaw(contents);
                xtw.Close();
                log.Debug("Write successful.");
            }
            catch (System.UnauthorizedAccessException ue)
            {
                // Each failure is only logged; with no return value, callers get no signal that
                // the write did not happen.
                log.Warn("Unable to write new contents to file: ", ue);
            }
            catch (System.ArgumentNullException ae)
            {
                log.Warn("Unable to write new contents to file: ", ae);
            }
            catch (System.IO.DirectoryNotFoundException dnfe)
            {
                // Unlike CreateTextFile and CopyFile, a missing folder is not created here; the
                // write is abandoned.
                log.Warn("Unable to write new contents to file: ", dnfe);
            }
            catch (System.IO.IOException ioe)
            {
                log.Warn("Unable to write new contents to file: ", ioe);
            }
            catch (System.Security.SecurityException se)
            {
                log.Warn("Unable to write new contents to file: ", se);
            }
            catch (System.InvalidOperationException ioe)
            {
                log.Warn("Unable to write new contents to file: ", ioe);
            }
        }//WriteToFile
    }//FileUtils
}
