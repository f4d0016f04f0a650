using System;
using NUnit.Framework;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    /// <summary>
    /// ResourceUtilTest reads lang\ from the current directory, which is the tool's own folder when
    /// it runs; the runner may start elsewhere, so the tests run from the folder they are built to.
    /// </summary>
    [SetUpFixture]
    public class TestDirectorySetUp
    {
        [OneTimeSetUp]
        public void UseTestDirectory()
        {
            Environment.CurrentDirectory = TestContext.CurrentContext.TestDirectory;
        }
    }
}
