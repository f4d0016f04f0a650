using System;
using System.IO;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.FileUtils;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Tests
{
    [TestFixture]
    public class FileAndDialTests
    {
        // A zero right after a closing bracket is a real digit of the number.
        [Test]
        public void ZeroAfterClosingBracketIsKept()
        {
            Assert.AreEqual("+12120123456", DialNumberFormatter.FormatToValidString("+1 (212)0123456"));
        }

        // The target folder cannot be made (a file stands where a folder is needed), so nothing is written.
        [Test]
        public void WriteIntoFolderThatCannotBeMadeFails()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            try
            {
                string blocker = Path.Combine(root, "blocker");
                File.WriteAllText(blocker, "a file, not a folder");
                string source = Path.Combine(root, "source.txt");
                File.WriteAllText(source, "content");
                string target = Path.Combine(Path.Combine(blocker, "sub"), "target.txt");

                Assert.IsFalse(FileUtils.CreateTextFile(target, "content"));
                Assert.IsFalse(FileUtils.CopyFile(source, target));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
