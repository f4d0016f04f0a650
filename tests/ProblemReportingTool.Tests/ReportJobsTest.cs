/*
 * Runs the problem-reporting tool's report jobs against a fresh temporary folder holding one file
 * and a subfolder with another. The zip each job produces is then read back with Ionic.Zip to
 * check its entries. SetUp and TearDown make and remove that folder for each test. After its Main
 * call, the handover test goes on with the static Controller.Context and
 * SingleInstanceManager.pipeServer_MessageReceived rather than a new Context.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.calranex.uc.ucsf.ProblemReportingTool.context;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using com.calranex.uc.ucsf.ProblemReportingTool.@file;
using com.calranex.uc.ucsf.ProblemReportingTool.GUI;
using com.calranex.uc.ucsf.ProblemReportingTool.IPC;
using Ionic.Zip;
using NUnit.Framework;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    /// <summary>
    /// The report jobs end to end on files the test creates: blind mode through Main, a launch
    /// handed over by a second instance, and the window from the agreement to Complete.
    /// </summary>
    [TestFixture]
    public class ReportJobsTest
    {
        private String dir;
        private String file;
        private String folder;

        [SetUp]
        public void Setup()
        {
            dir = Path.Combine(Path.GetTempPath(), "prt-jobs-" + Guid.NewGuid().ToString("N"));
            folder = Path.Combine(dir, "folder");
            Directory.CreateDirectory(folder);
            file = Path.Combine(dir, "single.txt");
            File.WriteAllText(file, "single file");
            File.WriteAllText(Path.Combine(folder, "infolder.txt"), "file in folder");
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns the UTF-8 text of the first entry whose path ends in '/' plus the name, or null
        /// when none does. A name at the zip root, with no leading folder, would not match.
        /// </summary>
        private static String entryText(String zipFile, String name)
        {
            using (ZipFile zip = ZipFile.Read(zipFile))
            {
                foreach (ZipEntry e in zip)
                {
                    if (e.FileName.EndsWith("/" + name))
                    {
                        MemoryStream s = new MemoryStream();
                        e.Extract(s);
                        return System.Text.Encoding.UTF8.GetString(s.ToArray());
                    }
                }
            }
            return null;
        }

        [Test]
        public void blindModeZipsGivenFilesWithLaunchText()
        {
            String zip = Path.Combine(dir, "out", "blind.zip");
            // Besides the file and folder to gather, the arguments include an unknown option and a
            // '-msg' with no value. Main must still produce the zip with those present.
            Controller.Main(new String[] { "-blind=true", "-output=" + zip, "-file=" + file,
                                           "-dir=" + folder, "-reason=blind test", "-unknown=1", "-msg" });

            Assert.IsTrue(File.Exists(zip));
            Assert.AreEqual("single file", entryText(zip, "single.txt"));
            Assert.AreEqual("file in folder", entryText(zip, "infolder.txt"));
            Assert.IsNotNull(entryText(zip, "Description.txt"));
            StringAssert.Contains("Launch Reason: blind test", entryText(zip, "LaunchInfo.txt"));
        }

        [Test]
        public void launchHandedOverBySecondInstanceIsGathered()
        {
            String zip = Path.Combine(dir, "handover.zip");
            // A blind run with no file yields a zip without single.txt; the same output path is
            // reused afterwards.
            Controller.Main(new String[] { "-blind=true", "-output=" + zip });
            Assert.IsNull(entryText(zip, "single.txt"));

            // The second instance's arguments are built as the pipe server's IPC string and passed
            // straight to the message handler, as if received over the pipe. The next blind run on
            // Controller.Context must then include single.txt.
            SingleInstanceManager.pipeServer_MessageReceived(PipeServer.makeIPCString(new String[] { "-file=" + file }));
            Assert.IsTrue(BlindMode.performBlindMode(Controller.Context));
            Assert.AreEqual("single file", entryText(zip, "single.txt"));
        }

        [Test]
        public void windowCreatesReportAfterAgreementAndShowsComplete()
        {
            String zip = Path.Combine(dir, "window.zip");
            Context context = new Context();
            context.addLaunchContext(CLIUtil.processArguments(new String[] { "-output=" + zip, "-file=" + file }));
            String langFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang");
            ResourceUtil resources = new ResourceUtil(Controller.baseName, langFolder,
                                                      Path.Combine(langFolder, Controller.baseName + ".resources"));
            Control[] complete = null;
            Exception failure = null;

            // The form runs its own thread and pumps messages, as under Application.Run; it is
            // not closed, because closing it ends the process.
            Thread ui = new Thread(delegate()
            {
                try
                {
                    SingleInstanceManager.acquireMutex(new String[0]);
                    ProblemReportForm form = new ProblemReportForm(context, resources);
                    Button create = (Button)form.Controls.Find("OKButton", true)[0];
                    // The create button stays disabled until the agreement box is ticked.
                    Assert.IsFalse(create.Enabled);
                    ((CheckBox)form.Controls.Find("AgreeCheckBox", true)[0]).Checked = true;
                    form.Controls.Find("DescriptionTextBox", true)[0].Text = "window description";
                    create.PerformClick();

                    // Polls for up to 60 seconds, pumping messages every 50 ms, until a control
                    // named 'complete' exists and is visible. On timeout, complete may be empty,
                    // which the Length check afterwards reports.
                    DateTime end = DateTime.Now.AddSeconds(60);
                    while (DateTime.Now < end
                           && ((complete = form.Controls.Find("complete", true)).Length == 0 || !complete[0].Visible))
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    form.Hide();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    // FileUtil.Progress is reset to null whether the run passed or threw.
                    FileUtil.Progress = null;
                }
            });
            // WinForms controls need a single-threaded apartment. An exception thrown on this
            // thread would not reach NUnit, so it is carried out through failure and asserted
            // after Join.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();

            Assert.IsNull(failure, failure == null ? "" : failure.ToString());
            Assert.AreEqual(1, complete.Length, "Complete not shown");
            Assert.AreEqual(resources.getString("com.calranex.uc.belvifen.prt.COM.SuccessTitle"),
                            complete[0].Controls.Find("ResultTitle", true)[0].Text);
            // The description typed in the form lands in Description.txt, followed by a line
            // break.
            Assert.AreEqual("window description" + Environment.NewLine, entryText(zip, "Description.txt"));
            Assert.AreEqual("single file", entryText(zip, "single.txt"));
        }
    }
}
