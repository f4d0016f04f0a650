/*
 * A user control that shows a bold status label above a progress bar, and lets worker threads
 * update it safely. Each public method (setProgressMax, setProgressStep, increaseProgress,
 * setVisible) passes a delegate built in the constructor to Control.Invoke, so the matching
 * underscore method runs on the thread that owns the control. Invoke blocks the caller until that
 * method has finished. Set the maximum first, because it resets the bar's value, and then call
 * increaseProgress once per finished unit of work.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;

namespace com.calranex.uc.ucsf.ProblemReportingTool.GUI
{
    public class Progress : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label ProgressLabel;

        /// <summary>
        /// The four delegate fields are bound to the private underscore methods in the constructor,
        /// and the public wrappers hand them to Invoke. Replacing one of them changes what runs on
        /// the UI thread.
        /// </summary>
        public SetProgressMax setMaxProgress;
        public delegate void SetProgressMax(int max);
        public SetProgressStep setStepProgress;
        public delegate void SetProgressStep(int step);
        public IncreaseProgress incProgress;
        public delegate void IncreaseProgress();
        public SetVisible setVis;
        public delegate void SetVisible(bool vis);
        private ResourceUtil stringResources;
        private System.ComponentModel.Container components = null;

        public Progress(ResourceUtil stringResources)
        {
            this.setMaxProgress = new SetProgressMax(_setProgressMax);
            this.setStepProgress = new SetProgressStep(_setProgressStep);
            this.incProgress = new IncreaseProgress(_increaseProgress);
            this.setVis = new SetVisible(_setVisible);
            this.stringResources = stringResources;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // This must run after InitializeComponent, because the label only exists from that
            // point; the localized text then replaces the designer default.
            this.setText();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Controls.Add(this.ProgressLabel);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 64);
            this.panel1.TabIndex = 17;

            // 
            // progressBar
            // 
            this.progressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progressBar.Location = new System.Drawing.Point(48, 32);
            this.progressBar.Maximum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(240, 24);
            this.progressBar.TabIndex = 14;
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ProgressLabel.Location = new System.Drawing.Point(16, 8);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(312, 24);
            this.ProgressLabel.TabIndex = 15;
            this.ProgressLabel.Text = "Creating Problem Report...";
            this.ProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // Progress
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Progress";
            this.Size = new System.Drawing.Size(336, 64);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void setText()
        {
            if (this.stringResources != null)
            {
                // The wait text comes from the resource file, so the label shows the current
                // culture's string rather than the hard-coded designer string.
                ProgressLabel.Text = this.stringResources.getString("com.calranex.uc.belvifen.prt.PROG.PleaseWaitText");
            }
            else
            {
                // A control built without string resources can't get its label text, so
                // construction fails here rather than showing untranslated text later.
                throw new System.NullReferenceException();
            }
        }

        private void _setProgressMax(int max)
        {
            this.progressBar.Maximum = max;
            // The bar restarts at 1 on every new maximum. Because the ProgressBar rejects a value
            // above its Maximum, max must be at least 1.
            this.progressBar.Value = 1;
        }

        public void setProgressMax(int max)
        {
            // Invoke needs the control's window handle to exist. It blocks the worker thread until
            // the UI thread has applied the new maximum.
            this.Invoke(this.setMaxProgress, new object[] { max });
        }

        private void _setProgressStep(int step)
        {
            this.progressBar.Step = step;
        }

        public void setProgressStep(int step)
        {
            this.Invoke(this.setStepProgress, new object[] { step });
        }

        /// <summary>
        /// Value is capped at Maximum when Step does not divide the range evenly.
        /// </summary>
        public void _increaseProgress()
        {
            // Once Value reaches Maximum, further calls do nothing. For example, with Maximum 10,
            // Step 4 and a starting value of 1, the values go 5, 9, then min(13, 10) = 10, and
            // stay at 10.
            if (this.progressBar.Value < this.progressBar.Maximum)
            {
                this.progressBar.Value = Math.Min(this.progressBar.Value + this.progressBar.Step, this.progressBar.Maximum);
            }
        }

        public void increaseProgress()
        {
            this.Invoke(this.incProgress);
        }

        public void _setVisible(bool vis)
        {
            this.Visible = vis;
        }

        public void setVisible(bool vis)
        {
            // Showing or hiding the control is marshalled onto the UI thread in the same way,
            // because Visible must not be changed from a worker thread.
            this.Invoke(this.setVis, new object[] { vis });
        }
    }
}
