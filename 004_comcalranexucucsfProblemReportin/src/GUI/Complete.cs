/*
 * Shows the outcome of building a problem report: setSuccess or setFailure shows one of two icons
 * placed on the same spot. It then loads the matching title and body text through the ResourceUtil
 * given to the constructor. Finally checkHeight tightens the layout when the title fits on one
 * line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.GUI
{
    public class Complete : System.Windows.Forms.UserControl
	{
        private static readonly ILog logger = LogManager.GetLogger(typeof(Complete));

        private System.Windows.Forms.Label ResultTitle;
		private System.Windows.Forms.Label ResultLabel;
        private ResourceUtil stringResources;
		private System.Windows.Forms.PictureBox SuccessImage;
		private System.Windows.Forms.PictureBox ErrorImage;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		public Complete( ResourceUtil stringResources)
		{
            this.stringResources = stringResources;
            InitializeComponent();
		}

		protected override void Dispose( bool disposing )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Complete));
            this.SuccessImage = new System.Windows.Forms.PictureBox();
            this.ResultTitle = new System.Windows.Forms.Label();
            this.ResultLabel = new System.Windows.Forms.Label();
            this.ErrorImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.SuccessImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorImage)).BeginInit();
            this.SuspendLayout();
            // 
            // SuccessImage
            // 
            this.SuccessImage.Image = ((System.Drawing.Image)(resources.GetObject("SuccessImage.Image")));
            this.SuccessImage.Location = new System.Drawing.Point(0, 8);
            this.SuccessImage.Name = "SuccessImage";
            this.SuccessImage.Size = new System.Drawing.Size(32, 40);
            this.SuccessImage.TabIndex = 3;
            this.SuccessImage.TabStop = false;
            // 
            // ResultTitle
            // 
            this.ResultTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResultTitle.Location = new System.Drawing.Point(48, 8);
            this.ResultTitle.Name = "ResultTitle";
            this.ResultTitle.Size = new System.Drawing.Size(392, 32);
            this.ResultTitle.TabIndex = 1;
            this.ResultTitle.Text = "Your problem report was created successfully Your problem reportv ";
            // 
            // ResultLabel
            // 
            this.ResultLabel.Location = new System.Drawing.Point(48, 40);
            this.ResultLabel.Name = "ResultLabel";
            this.ResultLabel.Size = new System.Drawing.Size(392, 40);
            this.ResultLabel.TabIndex = 2;
            this.ResultLabel.Text = "A copy of the report is on your desktop. For further assistance, send this file t" +
                "o your System Administrator.";
            // 
            // ErrorImage
            // 
            this.ErrorImage.Image = ((System.Drawing.Image)(resources.GetObject("ErrorImage.Image")));
            this.ErrorImage.Location = new System.Drawing.Point(0, 8);
            this.ErrorImage.Name = "ErrorImage";
            this.ErrorImage.Size = new System.Drawing.Size(40, 32);
            this.ErrorImage.TabIndex = 0;
            this.ErrorImage.TabStop = false;
            // 
            // Complete
            // 
            this.Controls.Add(this.SuccessImage);
            this.Controls.Add(this.ResultTitle);
            this.Controls.Add(this.ResultLabel);
            this.Controls.Add(this.ErrorImage);
            this.Name = "Complete";
            this.Size = new System.Drawing.Size(440, 80);
            ((System.ComponentModel.ISupportInitialize)(this.SuccessImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorImage)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// A title narrower than its label fits on one line, so the label loses Height/2 - 2 pixels
		/// and the body text moves up by the same amount. At the designer height of 32 the shift is
		/// 14: the title becomes 18 high and the body moves from Y 40 to 26. The shift uses the
		/// current height, so a later call shrinks it again (18 to 11), and nothing restores it.
		/// </summary>
		private void checkHeight()
		{
			Graphics g = this.ResultTitle.CreateGraphics();
			SizeF titleSize = g.MeasureString(this.ResultTitle.Text,this.ResultTitle.Font);

			if(titleSize.Width < this.ResultTitle.Size.Width)
			{
                int shift = (Int32)(ResultTitle.Size.Height/2) - 2;
				ResultTitle.Size = new System.Drawing.Size(ResultTitle.Size.Width, ResultTitle.Size.Height-shift);
				ResultLabel.Location = new System.Drawing.Point(ResultLabel.Location.X,ResultLabel.Location.Y-shift);
			}
        }
        
		public void setSuccess()
		{
			SuccessImage.Visible = true;
			ErrorImage.Visible = false;
			// The icons are already switched before this check, so a null ResourceUtil leaves the
			// new icon showing beside the old text and then throws.
			if(stringResources != null)
			{
				ResultTitle.Text = stringResources.getString("com.calranex.uc.belvifen.prt.COM.SuccessTitle");
				ResultLabel.Text = stringResources.getString("com.calranex.uc.belvifen.prt.COM.SuccessText");
            }
            else
            {
                throw new System.NullReferenceException();
            }
			this.checkHeight();
		}

		public void setFailure()
        {
			SuccessImage.Visible = false;
			ErrorImage.Visible = true;
            if (stringResources != null)
            {
                ResultTitle.Text = stringResources.getString("com.calranex.uc.belvifen.prt.COM.FailureTitle");
                ResultLabel.Text = stringResources.getString("com.calranex.uc.belvifen.prt.COM.FailureText");
            }
            else
            {
                throw new System.NullReferenceException();
            }
			checkHeight();
		}
    }
}
