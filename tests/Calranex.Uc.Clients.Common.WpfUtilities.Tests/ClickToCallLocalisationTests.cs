using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Calranex.Uc.Clients.Common.WpfUtilities.ClickToCall;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Tests
{
    [TestFixture]
    public class ClickToCallLocalisationTests
    {
        private string baseInstallDir;

        [SetUp]
        public void CreateAddInFolders()
        {
            baseInstallDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(baseInstallDir + "de");
            Directory.CreateDirectory(baseInstallDir + "en-US");
        }

        [TearDown]
        public void DeleteAddInFolders()
        {
            Directory.Delete(baseInstallDir, true);
        }

        private string AppendLocaleSpecifier(string cultureName)
        {
            MethodInfo method = typeof(ClickToCallLocalisationHelper).GetMethod("AppendLocaleSpecifierToAddInInstallDir", BindingFlags.NonPublic | BindingFlags.Static);
            return (string)method.Invoke(null, new object[] { baseInstallDir, new CultureInfo(cultureName) });
        }

        // The add-in folder is the culture's own, then its parent's, then en-US.
        [TestCase("de-AT", "de")]   // specific culture falls back to its neutral folder
        [TestCase("fr", "en-US")]   // neutral culture with no folder falls back to en-US, not the base folder
        public void AddInFolderFollowsCultureThenFallsBackToEnUs(string cultureName, string folder)
        {
            Assert.AreEqual(baseInstallDir + folder + "\\", AppendLocaleSpecifier(cultureName));
        }
    }
}
