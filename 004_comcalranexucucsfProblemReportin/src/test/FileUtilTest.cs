/*
 * Tests Zip and FileUtil against a freshly built temporary tree. Setup deletes any previous tree
 * and zips, writes three text files at three folder depths, and zips the same three files twice,
 * once to an output path containing spaces. The tests then check zip existence, attribute, size,
 * file enumeration, createZip argument validation, and removePrivateFiles pattern filtering. Each
 * test relies on state Setup built once.
 */
using System;
using System.IO;
using System.Collections;

using NUnit.Framework;
using log4net;
using log4net.Config;
using com.calranex.uc.ucsf.ProblemReportingTool.file;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    [TestFixture]
    public class FileUtilTest
    {
        string testString1;
        string testString2;
        string testRootDir;
        string testSubDir1;
        string testSubDir2;
        string outputZipLocation;
        string outputZipLocationSpaces;
        FileInfo testFile1;
        FileInfo testFile2;
        FileInfo testFile3;
        FileInfo outputZipFile;
        FileInfo outputZipFileSpaces;
        ArrayList inList;

        [TestFixtureSetUp]
        public void Setup()
        {
            XmlConfigurator.Configure();

            testString1 = "USS New Jersey (BB-62) is an Iowa-class battleship, and was the second ship ";
            testString2 = "Stephen Joseph Harper PC MP (born April 30, 1959) is the twent";

            // GetTempPath ends with a separator, so plain concatenation forms a valid path.
            testRootDir = Path.GetTempPath() + @"calranex\test\";
            if (Directory.Exists(testRootDir))
            {
                // The recursive delete clears leftovers so GetFileNames later sees exactly the
                // three files written below.
                Directory.Delete(testRootDir, true);
            }
            Directory.CreateDirectory(testRootDir);

            testSubDir1 = testRootDir + @"sub1\";
            // sub2 is nested inside sub1, giving files at depths zero, one and two.
            testSubDir2 = testSubDir1 + @"sub2\";
            Directory.CreateDirectory(testSubDir1);
            Directory.CreateDirectory(testSubDir2);

            outputZipLocation = Path.GetTempPath() + @"outputZip.zip";
            outputZipLocationSpaces = Path.GetTempPath() + @"out put Zip.zip";
            outputZipFile = new FileInfo(outputZipLocation);
            outputZipFileSpaces = new FileInfo(outputZipLocationSpaces);
            // Old archives are removed so the existence tests reflect this run.
            if (File.Exists(outputZipFile.ToString()))
            {
                File.Delete(outputZipFile.ToString());
            }
            if (File.Exists(outputZipFileSpaces.ToString()))
            {
                File.Delete(outputZipFileSpaces.ToString());
            }

            testFile1 = new FileInfo(testRootDir + "test1.txt");
            StreamWriter outStream = testFile1.CreateText();
            outStream.WriteLine(testString1);
            // Closing flushes the text to disk before the files are zipped.
            outStream.Close();
            outStream = null;

            testFile2 = new FileInfo(testSubDir1 + "test2.txt");
            outStream = testFile2.CreateText();
            outStream.WriteLine(testString2);
            outStream.Close();
            outStream = null;

            testFile3 = new FileInfo(testSubDir2 + "test3.txt");
            outStream = testFile3.CreateText();
            outStream.WriteLine(testString2 + testString1);
            outStream.Close();
            outStream = null;

            // Order is root, sub1, then sub2. GetFileNamesTestEqual compares lists element by
            // element, so GetFileNames must return them in the same order.
            inList = new ArrayList();
            inList.Add(testFile1.FullName);
            inList.Add(testFile2.FullName);
            inList.Add(testFile3.FullName);

            Zip.zipMultipleFiles(outputZipLocation, inList, new string[1] { testRootDir });
            // Identical to the previous call except for the spaces in the output path.
            Zip.zipMultipleFiles(outputZipLocationSpaces, inList, new string[1] { testRootDir });

            Assert.IsNotNull(outputZipFile);
            Assert.IsNotNull(outputZipFileSpaces);
        }

        [Test]
        public void zipMultipleFilesExistsTest()
        {
            Assert.AreEqual(true, outputZipFile.Exists);
        }

        [Test]
        public void zipMultipleFilesSpacesExistsTest()
        {
            Assert.AreEqual(true, outputZipFileSpaces.Exists);
        }

        [Test]
        public void zipMultipleFilesInvalidInput()
        {
            // An unusable output path with an empty list is expected to return false, not throw.
            Assert.AreEqual(false, Zip.zipMultipleFiles("sdfgstdhsdfhsghsghdgfh", new ArrayList(), null));
        }

        [Test, Platform("Win")]
        public void zipMultipleFilesTypeTest()
        {
            // Windows only: a newly written file normally carries the Archive attribute flag.
            Assert.IsTrue(outputZipFile.Attributes.ToString().LastIndexOf("Archive") >= 0);
        }

        [Test]
        public void zipMultipleFilesSizeTest()
        {
            // The three compressed files plus zip headers are expected to reach at least 100
            // bytes.
            Assert.IsTrue(outputZipFile.Length >= 100);
        }

        [Test, Platform("Win")]
        public void GetFileNamesTestEqual()
        {
            // Expects recursive listing of all three files, in inList's order.
            ArrayList outList = FileUtil.GetFileNames(testRootDir);
            Assert.AreEqual(inList, outList);
        }

        [Test]
        public void GetFileNamesTestNotEmpty()
        {
            ArrayList outList = FileUtil.GetFileNames(testRootDir);
            Assert.IsNotEmpty(outList);
        }


        [Test]
        public void PassInvalidFolderLocationTest()
        {
            try
            {
                // If createZip does not throw, Assert.IsFalse raises an assertion exception. The
                // catch below then sees a non-ArgumentNullException and fails the test with the
                // second message.
                Zip.createZip(null,null);	
                Assert.IsFalse(true, "Should not be able to pass null folder");
            }
            catch (Exception exception)
            {
                if (!(exception is ArgumentNullException))
                {
                    Assert.IsFalse(true, "Should throw a ArgumentNullException");
                }
            }

            try
            {
                // ArgumentNullException derives from ArgumentException, so these later checks
                // accept either type.
                Zip.createZip(@"C",null);
                Assert.IsFalse(true, "Should not be able to pass invalid folder path");
            }
            catch (Exception exception)
            {
                if (!(exception is ArgumentException))
                {
                    Assert.IsFalse(true, "Should throw a ArgumentException");
                }
            }
            try
            {
                Zip.createZip(@"C:\dasiufadj256grajkgfsfgeergerwgw56345erugeurewrsrfefhg2456ghfghdfghdfghdfghdg2456fhdgfhrguwerg",null);
                Assert.IsFalse(true, "Should not be able to pass non-existant folder path");
            }
            catch (Exception exception)
            {
                if (!(exception is ArgumentException))
                {
                    Assert.IsFalse(true, "Should throw a ArgumentException");
                }
            }
        }

        [Test]
        public void CheckRemovePrivate()
        {
            // This local list hides the field of the same name.
            ArrayList inList = new ArrayList();
            inList.Add(@"C:\Documents and Settings\blah\asddfg\security.dat");
            inList.Add(@"C:\Documents and Settings\blah\asddfg\test.dat");
            inList.Add(@"C:\Documents and Settings\blah\asddfg\vcbcvb.key");
            inList.Add(@"C:\Documents and Settings\blah\zxc\uyiyu.dat");
            inList.Add(@"C:\Documents and Settings\blah\zxc\xcv..key");
            inList.Add(@"C:\Documents and Settings\blah\zxc\xczv.dat");
            inList.Add(@"C:\Documents and Settings\blah\zxc\werer.key");
            inList.Add(@"C:\Documents and Settings\blah\zxc\jhkgjg.dat");
            inList.Add(@"C:\Documents and Settings\blah\asddfg\asddfg\aersd.dat");
            inList.Add(@"C:\Documents and Settings\blah\asddfg\asddfg\voicemail.wav");
            inList.Add(@"C:\Documents and Settings\blah\asddfg\asddfg\wav");
            inList.Add(@"C:\Documents and Settings\blah\zxc\Client Services Framework\Local Settings\Voicemail\voicemail.wav");
            inList.Add(@"C:\Documents and Settings\blah\zxc\Client Services Framework\Local Settings\Voicemail\INBOX\sadsadasdd.wav");

            // The expected count of 4 follows if each pattern matches as a substring anywhere in
            // the path. Traced: test.dat, uyiyu.dat and aersd.dat match nothing. "asddfg\wav"
            // lacks the dot needed for ".wav". The other nine inputs each contain at least one
            // pattern.
            string[] patterns = new string[]{"security", ".wav", ".key", "xczv", @"blah\zxc\jhkgjg.dat", @"Client Services Framework\Local Settings\Voicemail\"}; 
            ArrayList outList = FileUtil.removePrivateFiles(inList, patterns);

            Assert.IsNotNull(outList);
            Assert.IsFalse(outList.Contains(@"C:\Documents and Settings\blah\asddfg\asddfg\voicemail.wav"));
            Assert.IsFalse(outList.Contains(@"C:\Documents and Settings\blah\asddfg\vcbcvb.key"));
            Assert.IsFalse(outList.Contains(@"C:\Documents and Settings\blah\zxc\Client Services Framework\Local Settings\Voicemail\voicemail.wav"));
            Assert.IsFalse(outList.Contains(@"C:\Documents and Settings\blah\zxc\Client Services Framework\Local Settings\Voicemail\INBOX\sadsadasdd.wav"));
            Assert.AreEqual(4, outList.Count);
        }
    }
}
