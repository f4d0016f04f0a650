/*
 * NUnit tests for BlindMode.performBlindMode, driven by Context objects built from an argument
 * string. The valid context writes to a fixed zip path, which is deleted before and after the
 * tests that create it. The other context has its OutputFileDirectory replaced by a different
 * string, and one more test passes null.
 */
using System;
using NUnit.Framework;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Core;
using log4net.Repository.Hierarchy;
using com.calranex.uc.ucsf.ProblemReportingTool.IPC;
using com.calranex.uc.ucsf.ProblemReportingTool.context;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    [TestFixture]
    public class BlindModeTest
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(BlindModeTest));

        private String outputFile;
        private String validString;
        private String inValidOutputFile;
        private Hashtable validHash;
        private Hashtable inValidHash;
        private Context validContext;
        private Context inValidContext;

        /// <summary>
        /// TestFixtureSetUp runs once for the whole fixture, so every test shares these two
        /// contexts.
        /// </summary>
        [TestFixtureSetUp]
        public void Setup()
        {
            outputFile = "C:\\testzip123.zip";
            inValidOutputFile = "-output=testzip123456789.zip";
            validString = "-blind=true;-output="+outputFile;

            if (File.Exists(outputFile))
                File.Delete(outputFile);

            validHash = CLIUtil.processArguments(PipeServer.makeIPCArray(validString));
            // Both hashes are parsed from the same valid string; the invalid one differs only in
            // its OutputFileDirectory value.
            inValidHash = CLIUtil.processArguments(PipeServer.makeIPCArray(validString));
            // Hashtable.Add throws on an existing key, so the old entry must be removed before the
            // replacement is added.
            inValidHash.Remove("OutputFileDirectory");
            inValidHash.Add("OutputFileDirectory", inValidOutputFile);
            validContext = new Context();
            inValidContext = new Context();
            validContext.addLaunchContext(validHash);
            inValidContext.addLaunchContext(inValidHash);
        }

        /// <summary>
        /// Platform("Win") makes NUnit run this test only on Windows and skip it elsewhere.
        /// </summary>
        [Test, Platform("Win")]
        public void validArgumentsTest()
        {
            bool value = BlindMode.performBlindMode(validContext);
            Assert.IsTrue(value && File.Exists(outputFile));

            if (File.Exists(outputFile))
                File.Delete(outputFile);
        }

        [Test, Platform("Win")]
        public void validArgumentsFileExistsTest()
        {
            bool value = BlindMode.performBlindMode(validContext);
            Assert.IsTrue(value && File.Exists(outputFile));

            // The second run finds the output file already present and must still return true and
            // leave the file in place.
            value = BlindMode.performBlindMode(validContext);
            Assert.IsTrue(value && File.Exists(outputFile));

            if (File.Exists(outputFile))
                File.Delete(outputFile);
        }

        [Test]
        public void inValidArgumentsTest()
        {
            try
            {
                BlindMode.performBlindMode(inValidContext);
            }
            catch (Exception e)
            {
                // Any exception thrown must be an IOException.
                Assert.IsTrue(e is System.IO.IOException);
            }
        }

        [Test]
        public void nullArgumentsTest()
        {
            try
            {
                BlindMode.performBlindMode(null);
                // The AssertionException raised here is itself caught below and fails the type
                // check, so the test fails whenever no exception occurs.
                Assert.IsTrue(false, "invalid arguments should throw exception");
            }
            catch (Exception e)
            {
                Assert.IsTrue(e is System.ArgumentNullException);
            }
        }
    }   
}
