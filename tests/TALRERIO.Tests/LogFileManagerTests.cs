using System;
using System.IO;
using Calranex.Uc.Clients.CcClient.Client.Logging;
using log4net;
using NUnit.Framework;

namespace TALRERIO.Tests
{
    /// <summary>
    /// At start the client's LogFileManager writes the normal-level log4net template into the user's
    /// configuration and configures log4net from it, so warnings land in the client log under the
    /// local application data folder. The profile folders are pointed at a temporary directory
    /// (Mono reads them from XDG_CONFIG_HOME/XDG_DATA_HOME; APPDATA names the roaming one, as on Windows).
    /// </summary>
    [TestFixture]
    [Platform(Exclude = "Win")]
    public class LogFileManagerTests
    {
        private string directory;

        [OneTimeSetUp]
        public void UseTemporaryProfile()
        {
            directory = Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(directory, "Roaming"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(directory, "Local"));
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(directory, "Roaming"));
        }

        [OneTimeTearDown]
        public void RemoveProfile()
        {
            LogManager.Shutdown();
            Directory.Delete(directory, true);
        }

        [Test]
        public void StartUpWritesTheNormalTemplateAndLogsWarningsToTheClientLog()
        {
            LogFileManager.InitializeLoggingFramework();

            string config = File.ReadAllText(Environment.GetEnvironmentVariable("APPDATA")
                + @"\Calranex\Unified Communications\CUPC8\Config\calranex-uc-client.log4net.config");
            StringAssert.Contains("<level value=\"WARN\" />", config);

            ILog log = LogManager.GetLogger("TALRERIO.Tests");
            log.Debug("not logged at normal level");
            log.Warn("logged");
            LogManager.Shutdown();

            string[] lines = File.ReadAllLines(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                + @"\Calranex\Unified Communications\CUPC8\Logs\calranex-uc-client.log");
            Assert.AreEqual(1, lines.Length);
            StringAssert.EndsWith(" [TALRERIO.Tests] [Class.Method(0)] - logged", lines[0]);
        }
    }
}
