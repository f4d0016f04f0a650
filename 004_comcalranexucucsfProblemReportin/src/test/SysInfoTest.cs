/*
 * NUnit tests for SysInfoManager. A fixture-wide setup builds one instance through a subclass and
 * polls isReady(false) until it reports true. The tests then check that the info list has two
 * entries and that the system and directory info files exist and are non-empty. One test builds a
 * separate manager while holding its lock, so readiness can be checked before the constructor's
 * work proceeds.
 */
using System;
using System.IO;
using com.calranex.uc.ucsf.ProblemReportingTool.sysinfo;
using NUnit.Framework;
using System.Threading;
using System.Runtime.Serialization;
using log4net.Config;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    [TestFixture]
    public class SysInfoTest
    {
        public class MockSystemInfo : SysInfoManager
        {
            public string[] getResults()
            {
                // One slot for the registry string first, one per WinUtils result, then hardware
                // and WMI last; with 4 results the array has 7 slots, with hardware at 5 and WMI
                // at 6.
                string[] results = new string[WinUtilsInfo.Results.Length + 3];
                
                results[0] = RegistryInfoString;
                for (int i = 0; i < WinUtilsInfo.Results.Length; i++)
                    results[i + 1] = WinUtilsInfo.Results[i];

                results[WinUtilsInfo.Results.Length + 1] = HardwareInfoString;
                results[WinUtilsInfo.Results.Length + 2] = WMIInfoString;

                return results;
            }
        }

        private MockSystemInfo sysInfo;
        private string systemInfoFile;
        private string dirInfoFile;

        [TestFixtureSetUp]
        public void Setup()
        {
            // With no arguments, log4net reads its settings from the application's configuration
            // file, before any manager exists.
            XmlConfigurator.Configure();

            //The following file locations are all static, so they don't have to be separately
            //constructed with constructor arguments
            systemInfoFile = SysInfoManager.SystemInfoFile;
            dirInfoFile = SysInfoManager.DirectoryInfoFile;
     
            sysInfo = new MockSystemInfo();
            Assert.IsNotNull(sysInfo);
            
            // The loop has no timeout, so setup blocks for as long as the manager never reports
            // ready.
            while (!sysInfo.isReady(false))
            {
                Console.Write("Waiting for worker threads...\n");
                Thread.Sleep(1000);
            }
        }

        [Test]
        public void testReturnedListLength()
        {
            Assert.AreEqual(2, sysInfo.getInfoList().Count);
        }

        [Test]
        public void testReturnedListNotNull()
        {
            Assert.IsNotNull(sysInfo.getInfoList());
        }

        [Test]
        public void testSystemInfoFileExists()
        {
            Assert.IsTrue(File.Exists(systemInfoFile));
        }

        [Test]
        public void testDirectoryInfoFileExists()
        {
            Assert.IsTrue(File.Exists(dirInfoFile));
        }

        [Test]
        public void testSystemInfoFileSizeNotZero()
        {
            // FileInfo.Length throws if the file is absent, so this test errors rather than
            // failing the assertion.
            FileInfo info = new FileInfo(systemInfoFile);
            Assert.IsTrue(info.Length > 0);
        }

        [Test]
        public void testDirectoryInfoFileSizeNotZero()
        {
            FileInfo info = new FileInfo(dirInfoFile);
            Assert.IsTrue(info.Length > 0);
        }

        [Test]
        public void testNotReadyBeforeWorkersHaveRun()
        {
            // The constructor runs while this thread holds the manager's lock, so the workers it
            // starts cannot run yet, as when they are slow to be scheduled.
            SysInfoManager manager = (SysInfoManager)FormatterServices.GetUninitializedObject(typeof(SysInfoManager));
            lock (manager)
            {
                typeof(SysInfoManager).GetConstructor(Type.EmptyTypes).Invoke(manager, null);
                Assert.IsFalse(manager.isReady(false));
            }

            // Once the lock is released, this polls every 100 ms with no upper bound.
            while (!manager.isReady(false))
                Thread.Sleep(100);
            StringAssert.Contains("Registry Values", File.ReadAllText(systemInfoFile));
            Assert.AreEqual(2, manager.getInfoList().Count);
        }
    }
}
