/*
 * Each test registers a shell script as the tool path under HKLM, lets ProblemReportingWrapper
 * start it, and reads back the arguments the script recorded, one per line. SetUp saves any
 * existing value before overwriting it. TearDown restores or deletes that value, then removes the
 * temporary folder. The tool runs in its own process, so results are read by polling for the
 * arguments file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Microsoft.Win32;
using NUnit.Framework;

namespace TALRERIO.Tests
{
    /// <summary>
    /// ProblemReportingWrapper starts the Problem Reporting Tool registered under HKLM with its
    /// arguments: the reason (client version and process id) and, for an unhandled exception,
    /// -stopCore. The registered "tool" here is a script that writes its arguments to a file.
    /// </summary>
    [TestFixture]
    [Platform(Exclude = "Win")]
    public class ProblemReportingWrapperTests
    {
        private const string PrtKey = @"SOFTWARE\Calranex Systems, Inc.\Unified Communications\CUCSF";
        private const string PrtValue = "PathtoPRTexe";
        /// <summary>
        /// Null when the value did not exist before SetUp; TearDown uses it to choose between
        /// restoring and deleting.
        /// </summary>
        private object previousValue;
        private string directory;
        private string argumentsFile;

        [SetUp]
        public void RegisterRecordingTool()
        {
            directory = Path.Combine(Path.GetTempPath(), "prt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            argumentsFile = Path.Combine(directory, "args.txt");
            string tool = Path.Combine(directory, "prt.sh");
            // The script writes to a .tmp file and renames it when done, so the arguments file
            // appears only when complete and ReadArguments never reads it half written.
            File.WriteAllText(tool, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > \"" + argumentsFile + ".tmp\"\nmv \"" + argumentsFile + ".tmp\" \"" + argumentsFile + "\"\n");
            // Waiting for chmod makes the script executable before any test starts it.
            Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();

            // Only this value is set and later put back: the key may hold other settings of this machine.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PrtKey))
            {
                previousValue = key.GetValue(PrtValue);
                key.SetValue(PrtValue, tool);
            }
        }

        [TearDown]
        public void Unregister()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PrtKey))
            {
                if (previousValue != null)
                {
                    key.SetValue(PrtValue, previousValue);
                }
                else
                {
                    // Passing false keeps this quiet when the value is already gone, as it is
                    // after NoRegisteredToolStartsNothing.
                    key.DeleteValue(PrtValue, false);
                }
            }

            Directory.Delete(directory, true);
        }

        [Test]
        public void ReportAfterUnhandledExceptionGivesReasonAndStopsTheCore()
        {
            new ProblemReportingWrapper().GenerateReportAndKillBELVIFEN();

            string[] arguments = ReadArguments();
            Assert.AreEqual(2, arguments.Length);
            StringAssert.StartsWith("-reason=TALRERIO Version ", arguments[0]);
            // The reason arrives as a single argument even though it contains spaces, and it ends
            // with this test process's id.
            StringAssert.EndsWith(" Generated PRT for ProcessId " + Process.GetCurrentProcess().Id, arguments[0]);
            Assert.AreEqual("-stopCore=cucsf.exe", arguments[1]);
        }

        [Test]
        public void PlainReportLeavesTheCoreRunning()
        {
            new ProblemReportingWrapper().GenerateReport();

            string[] arguments = ReadArguments();
            Assert.AreEqual(1, arguments.Length);
            StringAssert.StartsWith("-reason=TALRERIO Version ", arguments[0]);
        }

        [Test]
        public void NoRegisteredToolStartsNothing()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PrtKey))
            {
                key.DeleteValue(PrtValue, false);
            }

            Assert.DoesNotThrow(() => new ProblemReportingWrapper().GenerateReport());
            // Gives a tool that was wrongly started time to write its file, since there is nothing
            // here to wait on.
            Thread.Sleep(500);
            Assert.IsFalse(File.Exists(argumentsFile));
        }

        private string[] ReadArguments()
        {
            // Polls up to 100 times at 100 ms, about ten seconds, before the assertion below
            // reports a failure.
            for (int i = 0; i < 100 && !File.Exists(argumentsFile); i++)
            {
                Thread.Sleep(100);
            }

            Assert.IsTrue(File.Exists(argumentsFile), "the registered tool was not started");
            return File.ReadAllLines(argumentsFile);
        }
    }
}
