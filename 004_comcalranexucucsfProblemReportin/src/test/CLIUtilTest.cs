/*
 * Tests CLIUtil's parsing of "-key=value" arguments into the Hashtable returned by getArgs. Setup
 * first parses a one-element empty array to learn how many entries getArgs holds when nothing is
 * parsed. It then parses three argument arrays once. Every test reads those shared results and
 * checks key presence, stored values, or counts relative to that baseline.
 */
using System;
using System.Collections;

using log4net;
using log4net.Config;
using NUnit.Framework;
using com.calranex.uc.ucsf.ProblemReportingTool.context;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    [TestFixture]
    public class CLIUtilTest
    {
        /// <summary>
        /// Built once in Setup and only read by the tests, so test order does not matter.
        /// </summary>
        CLIUtil valid;
        CLIUtil partiallyValid;
        CLIUtil invalid;

        /// <summary>
        /// Count of entries present even for empty input; every length assertion adds to it.
        /// </summary>
        int defaultNumber;

        /// <summary>
        /// Seven well-formed arguments with distinct keys. Quoted values keep their quotes, as
        /// validArgumentsTestValues expects.
        /// </summary>
        string[] validList = new string[] { "-pid=1234", "-dumptype=1", "-dir=\"C:\\dir\"", "-file=\"C:\\file.txt\"", "-msg=\"One Two Three\"", "-title=\"One Two Three\"", "-lang=\"fr-FR\"" };
        /// <summary>
        /// The tests expect only "-pid=1234" and "-file=" from this list to produce entries.
        /// </summary>
        string[] partiallyValidList = new string[] { "-pid=1234", "-dir\"C:\\dir\"", "-file=", "sdfsdfsf", "-title==" };
        /// <summary>
        /// A single malformed token that the tests expect to add no entry.
        /// </summary>
        string[] invalidList = new string[] { "-tdyj=1234fturt-tyjdtaeryertitle==" };

        /// <summary>
        /// Runs once before all tests in the fixture.
        /// </summary>
        [TestFixtureSetUp]
        public void Setup()
        {
            string[] dummyList = new string[] { "" };
            defaultNumber = new CLIUtil(dummyList).getArgs().Count;

            // Loads log4net settings from the application configuration before the parsed
            // instances are created.
            XmlConfigurator.Configure();

            valid = new CLIUtil(validList);
            partiallyValid = new CLIUtil(partiallyValidList);
            invalid = new CLIUtil(invalidList);
        }

        [Test]
        public void validArgumentsTest()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
        }

        [Test]
        public void validArgumentsTestContains()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-pid"));
        }

        [Test]
        public void validArgumentsTestContainsDir()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-dir"));
        }

        [Test]
        public void validArgumentsTestContainsFile()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-file"));
        }

        [Test]
        public void validArgumentsTestContainsLang()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-lang"));
        }

        [Test]
        public void validArgumentsTestContainsMsg()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-msg"));
        }

        [Test]
        public void validArgumentsTestContainsTitle()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-title"));
        }

        [Test]
        public void validArgumentsTestContainsDumpType()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-dumptype"));
        }


        [Test]
        public void validArgumentsTestLength()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            // Seven distinct keys plus the baseline. This would fail if any parsed key matched a
            // baseline entry.
            Assert.AreEqual(defaultNumber + validList.Length, parsedArgs.Count);
        }

        [Test]
        public void validArgumentsTestValues()
        {
            Hashtable parsedArgs = valid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual("1234", parsedArgs["-pid"].ToString());
            // The surrounding quotes stay part of the value. -dumptype and -lang are not
            // value-checked here.
            Assert.AreEqual("\"C:\\dir\"", parsedArgs["-dir"].ToString());
            Assert.AreEqual("\"C:\\file.txt\"", parsedArgs["-file"].ToString());
            Assert.AreEqual("\"One Two Three\"", parsedArgs["-msg"].ToString());
            Assert.AreEqual("\"One Two Three\"", parsedArgs["-title"].ToString());
        }

        [Test]
        public void partiallyValidArgumentsTestLength()
        {
            Hashtable parsedArgs = partiallyValid.getArgs();
            Assert.IsNotNull(parsedArgs);
            // Baseline plus the two entries -pid and -file.
            Assert.AreEqual(defaultNumber + 2, parsedArgs.Count);
        }

        [Test]
        public void partiallyValidArgumentsTestContains()
        {
            Hashtable parsedArgs = partiallyValid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(true, parsedArgs.ContainsKey("-pid"));
            Assert.AreEqual(true, parsedArgs.ContainsKey("-file"));
        }

        [Test]
        public void partiallyValidArgumentsTestValues()
        {
            Hashtable parsedArgs = partiallyValid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual("1234", parsedArgs["-pid"].ToString());
            // "-file=" gives an empty-string value, not a missing key.
            Assert.AreEqual("", parsedArgs["-file"].ToString());
        }

        [Test]
        public void invalidArgumentsTestLength()
        {
            Hashtable parsedArgs = invalid.getArgs();
            Assert.IsNotNull(parsedArgs);
            Assert.AreEqual(defaultNumber, parsedArgs.Count);
        }
    }
}
