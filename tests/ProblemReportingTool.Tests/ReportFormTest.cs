/*
 * Exercises two parts of the problem-reporting window. ProblemReportForm shows the -title and -msg
 * launch arguments in its labels, and the Progress control's _increaseProgress stops at the bar's
 * maximum. Both tests load string resources from the lang folder beside the test binaries in
 * SetUp.
 */
using System;
using System.IO;
using System.Windows.Forms;
using com.calranex.uc.ucsf.ProblemReportingTool.context;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using com.calranex.uc.ucsf.ProblemReportingTool.GUI;
using NUnit.Framework;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    /// <summary>
    /// The report window's title and message overrides and its progress bar.
    /// </summary>
    [TestFixture]
    public class ReportFormTest
    {
        private ResourceUtil resources;

        [SetUp]
        public void Setup()
        {
            String langFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang");
            // The resource file is expected at lang/<baseName>.resources beside the test assembly,
            // and each test gets a fresh ResourceUtil.
            resources = new ResourceUtil(Controller.baseName, langFolder,
                                         Path.Combine(langFolder, Controller.baseName + ".resources"));
        }

        [Test]
        public void titleAndMessageGivenAtLaunchAreShown()
        {
            Context context = new Context();
            context.addLaunchContext(CLIUtil.processArguments(new String[] { "-title=Report it", "-msg=Something broke" }));

            // The form is hidden, not closed, because closing it ends the process.
            ProblemReportForm form = new ProblemReportForm(context, resources);
            form.Hide();

            Assert.AreEqual("Report it", form.Controls.Find("TitleLabel", true)[0].Text);
            Assert.AreEqual("Something broke", form.Controls.Find("ErrorMsgLabel1", true)[0].Text);
        }

        [Test]
        public void progressStopsAtMaximumWhenStepDoesNotDivideIt()
        {
            Progress progress = new Progress(resources);
            ProgressBar bar = (ProgressBar)progress.Controls.Find("progressBar", true)[0];
            bar.Maximum = 10;
            bar.Value = 1;
            // Starting at 1 with step 4, the three calls would reach 5, 9 and 13; the test expects
            // the last call to stop at 10.
            bar.Step = 4;

            progress._increaseProgress();
            progress._increaseProgress();
            progress._increaseProgress();

            Assert.AreEqual(10, bar.Value);
        }
    }
}
