/*
 * NUnit tests for ResourceUtil, run with the UI culture set to en-US. The fixture setup builds one
 * instance from the lang folder under the current directory. It also checks that building an
 * instance from nonsense names throws NullReferenceException. The tests then compare known keys
 * with their English strings and require a lookup of an unknown key to throw
 * NullReferenceException. The last test checks that an unsupported UI culture falls back to the
 * default resource file, and then restores en-US.
 */
using System;
using NUnit.Framework;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using System.IO;

using System.Threading;
using System.Globalization;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    [TestFixture]
    public class ResourceUtilTest
    {
        private static readonly ILog logger = log4net.LogManager.GetLogger(typeof(ResourceUtilTest));

        ResourceUtil resources;
        ResourceUtil resourcesInvalidFile;
        /// <summary>
        /// Both paths depend on the working directory, so the tests must run with the lang folder
        /// next to it. For example, with a working directory of C:\run, defaultFile is
        /// C:\run\lang\&lt;baseName&gt;.resources.
        /// </summary>
        static String langFolder = System.Environment.CurrentDirectory + Path.DirectorySeparatorChar + "lang";
        static String defaultFile = langFolder + Path.DirectorySeparatorChar + Controller.baseName + ".resources";

        [TestFixtureSetUp()]
        public void Setup()
        {
			// The expected strings are English, so the culture is fixed before any ResourceUtil is
			// built.
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            bool test2passed = false;
            try
            {
                resources = new ResourceUtil(Controller.baseName, langFolder, defaultFile);
                // The valid instance is built first. When this second constructor throws,
                // resources is already set and the setup can still pass.
                resourcesInvalidFile = new ResourceUtil("sdfsdfsd", "1232134Q£$£$", "sdfsdfsdf");
            }
            catch (NullReferenceException )
            {
                test2passed = true;
                resourcesInvalidFile = null;
            }
            
            Assert.IsNotNull(resources);
            // fileOK must be true for the valid instance, meaning the default resource file was
            // loaded.
            Assert.IsTrue(resources.fileOK);
            Assert.IsTrue(test2passed);

        }

        [Test()]
        public void testGetStringValidStrings()
        {
            // A string that doesn't match fails the test through NUnit's assertion exception,
            // which this catch does not handle. A NullReferenceException from a lookup is only
            // logged, and the test still passes.
            try
            {
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.WindowTitle"), "Problem Reporting Tool");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.Title"), "Create Problem Report");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.OKButtonText"), "Create Report");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.CancelButtonText"), "Close");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.ExitButtonText"), "Exit");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.ErrorMsgButtonText1"), "To diagnose a problem and help us to improve this software, complete the fields in this dialog box, then click Create Report. This creates a report on your desktop. You might need to send this report to your system administrator.");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.PrivacyLinkText"), "View privacy statement");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.PrivacyText"),"This tool gathers logs, system settings, and configuration " +
                                                        "details from your computer, which might include contact information, phone numbers, " +
                                                        "and other information which could be used to personally identify you and others. " +
                                                        "This information is required as part of the diagnostic process to determine the cause of " +
                                                        "the technical issue you are experiencing. The logs might be transferred across borders " +
                                                        "and stored temporarily as part of the diagnostic process. By using this tool, you consent " +
                                                        "to provide the logs to Calranex to enable Calranex to troubleshoot any technical problems with " +
                                                        "the software.");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PF.CalranexPrivacyURL"), "http://www.vendor.example/public/privacy.html");

                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.PROG.PleaseWaitText"), "Creating problem report...");
                
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.COM.SuccessTitle"), "Your problem report has been successfully created.");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.COM.SuccessText"), "A copy of the report is on your desktop. For further assistance, send this file to your system administrator.");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.COM.FailureTitle"), "There was an error creating your problem report.");
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.COM.FailureText"), "Please contact your system administrator.");
                
                Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.ERROR.ErrMsg1"), "An unhandled exception occurred, and the application is shutting down.");
            }
            catch (NullReferenceException )
            {
                logger.Error("Error getting string resource");
            }
        }

        [Test()]
        public void testGetStringInValidStrings()
        {
            bool test1passed = false;
            try
            {
                // The test passes only if this lookup throws NullReferenceException. If getString
                // returned null instead, IsNull would succeed but test1passed would stay false,
                // and the assertion after the try would fail.
                Assert.IsNull(resources.getString("fsdfgsdfgsdfg"));
            }
            catch (NullReferenceException )
            {
                test1passed = true;
            }
            Assert.IsTrue(test1passed);
        }

        [Test()]
        public void testPickUpDefaultCultureIfCurrentIsNotFound()
        {
            try
            {
                // "az" is used as a culture the lang folder is expected to have no file for, so
                // the lookup must fall back to the default file.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("az");
                ResourceUtil r = new ResourceUtil(Controller.baseName, langFolder, defaultFile);
                Assert.IsNotNull(r);
                // The new instance r is queried here, and any exception is logged and rethrown, so
                // this test fails when the lookup fails.
                Assert.AreEqual(r.getString("com.calranex.uc.belvifen.prt.UI.CreateButtonText"), "Create");
            }
            catch (Exception)
            {
                logger.Error("Error getting string resource");
                throw;
            }
            finally
            {
				// The culture is restored even when the test fails, so that the other tests on
				// this thread keep comparing against the English strings.
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
        }
    }
}
