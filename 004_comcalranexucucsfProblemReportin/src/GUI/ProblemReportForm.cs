/*
 * Runs the problem-report window. It reads the output and configuration paths from the primary
 * launch context, localizes the controls and mirrors them where needed, then starts two background
 * threads that collect launch details and system information. The Create Report button stays
 * disabled until the privacy checkbox is ticked. Clicking it locks the form, shows the progress
 * panel and starts a worker thread. That worker reads the description through Invoke, waits for
 * both background threads, gathers files, zips them to OutputFileDirectory, and calls doComplete
 * back on the UI thread, which shows the complete panel. Closing the window by either path ends
 * the process with exit code 0.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Diagnostics;
using System.IO;

using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.GUI
{
	/// <summary>
	/// Summary description for ProblemReportForm.
	/// </summary>
	public class ProblemReportForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by all instances; records the exit banner, any overridden title or message, and
		/// the result line written by the worker.
		/// </summary>
		private static readonly ILog logger = LogManager.GetLogger(typeof(ProblemReportForm));

		private const string CalranexPrivacyURL = "http://www.vendor-site.example/public/privacy.html";

		//need for culture checks after mirroring to support additional languages...
		private static CultureInfo ArabicCultureInfo = CultureInfo.GetCultureInfoByIetfLanguageTag( "ar-SA" );
		private static CultureInfo HebrewCultureInfo = CultureInfo.GetCultureInfoByIetfLanguageTag( "he-IL" );

		/// <summary>
		/// Supplies every localized string and the privacy address; the constructor rejects a null
		/// value, so later code calls it without checks.
		/// </summary>
		private com.calranex.uc.ucsf.ProblemReportingTool.controller.ResourceUtil stringResources;
	    private System.Windows.Forms.PictureBox ErrorImageBox;
	    private System.Windows.Forms.Button OKButton;
	    private System.Windows.Forms.LinkLabel PrivacyLink;
	    private System.Windows.Forms.Panel WelcomePanel;
	    private System.Windows.Forms.PictureBox pictureBox2;
	    private System.Windows.Forms.Label TitleLabel;
	    private System.Windows.Forms.Panel TopPanel;

		/// <summary>
		/// Created in the constructor but placed into WelcomePanel only by showProgress and
		/// showComplete, so they stay off screen until a report is submitted.
		/// </summary>
		private Progress progress;
		private Complete complete;

	    private com.calranex.uc.ucsf.ProblemReportingTool.sysinfo.SysInfoManager sysInfo;
		private com.calranex.uc.ucsf.ProblemReportingTool.context.Context context;

		/// <summary>
		/// Taken from the launch-context keys of the same names; OutputFileDirectory is the zip
		/// target and the path checked for existence, and the other two are the folders handed to
		/// the zipper.
		/// </summary>
		private string OutputFileDirectory, CoreDir, CoreConfigDir;
		private System.Windows.Forms.Label ErrorMsgLabel1;
		private System.Windows.Forms.Label PrivAgreeTitle;
		private System.Windows.Forms.CheckBox AgreeCheckBox;
		private System.Windows.Forms.Button CancButton;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.RichTextBox DescriptionTextBox;
		private System.Windows.Forms.TextBox PrivacyAgreeBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;

		private string launchInfo;
		/// <summary>
		/// launchInfoThread fills launchInfo and sysInfoThread fills sysInfo; makeFile joins both
		/// threads before reading either field, so the values are complete by then.
		/// </summary>
		private Thread launchInfoThread, sysInfoThread;

		//delegate support for our callback methods
		public delegate string GetDescriptionText();
		/// <summary>
		/// Both delegates are handed to Control.Invoke by the worker thread, so the description is
		/// read and the UI updated on the thread that owns the controls.
		/// </summary>
		public delegate void UpdateUIComplete( bool success );
		public UpdateUIComplete updateDelegate;
		public GetDescriptionText getDescriptionText;

		private System.ComponentModel.Container components;

		public ProblemReportForm( com.calranex.uc.ucsf.ProblemReportingTool.context.Context context, 
			               com.calranex.uc.ucsf.ProblemReportingTool.controller.ResourceUtil inResources )
		{
			// Compares the UI culture with the two fixed cultures; only a culture equal to ar-SA
			// or he-IL sets RightToLeft, which later triggers the three layout swaps.
			if ( System.Threading.Thread.CurrentThread.CurrentUICulture.Equals( ArabicCultureInfo ) || System.Threading.Thread.CurrentThread.CurrentUICulture.Equals( HebrewCultureInfo ) )
			{
				//language is r-to-l, mirror the form...
				this.RightToLeft = RightToLeft.Yes;
			}

		    // Raises the priority of the calling thread, which is the thread that then runs the
		    // message loop when the form is created through init.
		    Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

			this.context = context;

			// A missing key yields null from the Hashtable, which sends the constructor to the
			// ArgumentNullException branch; a value that is present but not a string makes the
			// cast throw instead.
			Hashtable args = context.getPrimaryLaunchContext();

			stringResources = inResources;
			
			OutputFileDirectory = (string)args["OutputFileDirectory"];
			CoreDir             = (string)args["CoreDir"];
			CoreConfigDir       = (string)args["CoreConfigDir"];

			//initialize our Delegates...
			updateDelegate      = new UpdateUIComplete( doComplete );
			getDescriptionText  = new GetDescriptionText( fetchDescriptionText );

			if ( OutputFileDirectory != null
				 && CoreDir != null
				 && CoreConfigDir != null
				 && inResources != null )
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// Together with DoubleBuffered in InitializeComponent, this paints the form off
				// screen and only in WM_PAINT, which reduces flicker when the progress and
				// complete panels appear.
				SetStyle( ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true );

				progress = new Progress( stringResources );
				complete = new Complete( stringResources );

				//gray out widgets....
				userHasNotAgreed();

				//set our internationalized strings...
				setLocalizedStrings();

				// Must run after setLocalizedStrings, because the length limits compare against
				// the localized texts.
				overRideDefaults( args );

				//need to mirror 'Agree' and 'Description' panels on screen for Hebrew and Arabic support...
				if ( RightToLeft.Equals( RightToLeft.Yes ) )
				{
					swapAgreeTitleAndStatementPositions(); //for mirrorimage support
					swapPictureBoxAndTitleLabel();		   //ditto
					swapErrorPictureBoxAndErrorMessageLabel(); //ditto
				}

				// Puts keyboard focus on the read-only privacy text rather than the description,
				// which is disabled at this point; Visible shows the form before Application.Run
				// starts its loop.
				PrivacyAgreeBox.Focus();
				Visible = true;

				//start fetching our launch problem info in the background...
				launchInfoThread = new Thread( new ThreadStart( fetchLaunchInfo ) );
				// Both threads run while the user reads and types, this one at default priority
				// and sysInfoThread at BelowNormal; makeFile waits for both.
				launchInfoThread.Start();

				sysInfoThread = new Thread( new ThreadStart( startSystemInfo ) );
				sysInfoThread.Priority = ThreadPriority.BelowNormal;
				sysInfoThread.Start();
			}
			else
			{
				throw new ArgumentNullException( "Required input param is null" );
			}
		}

		private void fetchLaunchInfo()
		{
			// Runs on launchInfoThread; the result is kept in launchInfo for makeFile to pass to
			// FileUtil.gatherFiles.
			launchInfo = com.calranex.uc.ucsf.ProblemReportingTool.process.ProcessUtil.getLaunchInfo(context.getPrimaryLaunchContext());
		}

		private void overRideDefaults( Hashtable args )
		{
			// A replacement is used only if it is no longer than the localized text it replaces; a
			// longer value is ignored without a log entry. For example, with a 21-character
			// localized title, a 15-character -title is applied and a 30-character one is not.
			if ( args.Contains( "-title" )
				 && args[ "-title" ].ToString().Length <= TitleLabel.Text.Length )
			{
				logger.Info( "Replacing default title with " + args[ "-title" ].ToString() );
				TitleLabel.Text = args[ "-title" ].ToString();
			}

			if ( args.Contains( "-msg" )
				 && args[ "-msg" ].ToString().Length <= ErrorMsgLabel1.Text.Length )
			{
				logger.Info( "Replacing default error message with " + args[ "-msg" ].ToString() );
				ErrorMsgLabel1.Text = args[ "-msg" ].ToString();
			}
		}

		/// <summary>
		/// Runs on sysInfoThread at BelowNormal priority, so whatever work the SysInfoManager
		/// constructor does happens off the UI thread.
		/// </summary>
		private void startSystemInfo()
		{
			//get our sys info...
			sysInfo = new com.calranex.uc.ucsf.ProblemReportingTool.sysinfo.SysInfoManager();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called with disposing true, not from the
			// finalizer.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
	    private void InitializeComponent()
	    {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ProblemReportForm ) );
			this.OKButton = new System.Windows.Forms.Button();
			this.ErrorImageBox = new System.Windows.Forms.PictureBox();
			this.ErrorMsgLabel1 = new System.Windows.Forms.Label();
			this.PrivacyLink = new System.Windows.Forms.LinkLabel();
			this.WelcomePanel = new System.Windows.Forms.Panel();
			this.CancButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.PrivacyAgreeBox = new System.Windows.Forms.TextBox();
			this.AgreeCheckBox = new System.Windows.Forms.CheckBox();
			this.PrivAgreeTitle = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.DescriptionTextBox = new System.Windows.Forms.RichTextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.TopPanel = new System.Windows.Forms.Panel();
			this.TitleLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ErrorImageBox)).BeginInit();
			this.WelcomePanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.OKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.OKButton.Location = new System.Drawing.Point( 0, 112 );
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size( 144, 32 );
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "Create Report";
			this.OKButton.Click += new System.EventHandler( this.button1_Click );
			// 
			// ErrorImageBox
			// 
			this.ErrorImageBox.Image = ( (System.Drawing.Image)( resources.GetObject( "ErrorImageBox.Image" ) ) );
			this.ErrorImageBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ErrorImageBox.Location = new System.Drawing.Point( 24, 24 );
			this.ErrorImageBox.Name = "ErrorImageBox";
			this.ErrorImageBox.Size = new System.Drawing.Size( 48, 48 );
			this.ErrorImageBox.TabIndex = 6;
			this.ErrorImageBox.TabStop = false;
			// 
			// ErrorMsgLabel1
			// 
			this.ErrorMsgLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ErrorMsgLabel1.Location = new System.Drawing.Point( 88, 24 );
			this.ErrorMsgLabel1.Name = "ErrorMsgLabel1";
			this.ErrorMsgLabel1.Size = new System.Drawing.Size( 376, 56 );
			this.ErrorMsgLabel1.TabIndex = 20;
			this.ErrorMsgLabel1.Text = resources.GetString( "ErrorMsgLabel1.Text" );
			// 
			// PrivacyLink
			// 
			this.PrivacyLink.BackColor = System.Drawing.Color.Transparent;
			this.PrivacyLink.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.PrivacyLink.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.PrivacyLink.Location = new System.Drawing.Point( 221, 8 );
			this.PrivacyLink.Name = "PrivacyLink";
			this.PrivacyLink.Size = new System.Drawing.Size( 212, 16 );
			this.PrivacyLink.TabIndex = 0;
			this.PrivacyLink.TabStop = true;
			this.PrivacyLink.Text = "View Privacy Statement";
			this.PrivacyLink.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.PrivacyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.PrivacyLink_LinkClicked );
			// 
			// WelcomePanel
			// 
			this.WelcomePanel.Controls.Add( this.CancButton );
			this.WelcomePanel.Controls.Add( this.panel2 );
			this.WelcomePanel.Controls.Add( this.ErrorMsgLabel1 );
			this.WelcomePanel.Controls.Add( this.ErrorImageBox );
			this.WelcomePanel.Controls.Add( this.panel1 );
			this.WelcomePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.WelcomePanel.Location = new System.Drawing.Point( 0, 55 );
			this.WelcomePanel.Name = "WelcomePanel";
			this.WelcomePanel.Size = new System.Drawing.Size( 487, 488 );
			this.WelcomePanel.TabIndex = 8;
			// 
			// CancButton
			// 
			this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.CancButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CancButton.Location = new System.Drawing.Point( 192, 432 );
			this.CancButton.Name = "CancButton";
			this.CancButton.Size = new System.Drawing.Size( 96, 24 );
			this.CancButton.TabIndex = 3;
			this.CancButton.Text = "Close";
			this.CancButton.Paint += new System.Windows.Forms.PaintEventHandler( this.CancButton_Paint );
			this.CancButton.Click += new System.EventHandler( this.CancButton_Click );
			// 
			// panel2
			// 
			this.panel2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panel2.Controls.Add( this.PrivacyAgreeBox );
			this.panel2.Controls.Add( this.AgreeCheckBox );
			this.panel2.Controls.Add( this.PrivAgreeTitle );
			this.panel2.Controls.Add( this.PrivacyLink );
			this.panel2.Location = new System.Drawing.Point( 24, 88 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 440, 144 );
			this.panel2.TabIndex = 20;
			// 
			// PrivacyAgreeBox
			// 
			this.PrivacyAgreeBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.PrivacyAgreeBox.Location = new System.Drawing.Point( 0, 24 );
			this.PrivacyAgreeBox.Multiline = true;
			this.PrivacyAgreeBox.Name = "PrivacyAgreeBox";
			this.PrivacyAgreeBox.ReadOnly = true;
			this.PrivacyAgreeBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.PrivacyAgreeBox.Size = new System.Drawing.Size( 440, 72 );
			this.PrivacyAgreeBox.TabIndex = 1;
			this.PrivacyAgreeBox.Text = resources.GetString( "PrivacyAgreeBox.Text" );
			// 
			// AgreeCheckBox
			// 
			this.AgreeCheckBox.Location = new System.Drawing.Point( 8, 104 );
			this.AgreeCheckBox.Name = "AgreeCheckBox";
			this.AgreeCheckBox.Size = new System.Drawing.Size( 424, 32 );
			this.AgreeCheckBox.TabIndex = 2;
			this.AgreeCheckBox.Text = "I have read and agree to the privacy agreement above and agree to the generation o" +
				"f logs";
			this.AgreeCheckBox.CheckedChanged += new System.EventHandler( this.AgreeCheckBox_CheckedChanged );
			// 
			// PrivAgreeTitle
			// 
			this.PrivAgreeTitle.BackColor = System.Drawing.Color.Transparent;
			this.PrivAgreeTitle.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.PrivAgreeTitle.Location = new System.Drawing.Point( 3, 8 );
			this.PrivAgreeTitle.Name = "PrivAgreeTitle";
			this.PrivAgreeTitle.Size = new System.Drawing.Size( 212, 16 );
			this.PrivAgreeTitle.TabIndex = 20;
			this.PrivAgreeTitle.Text = "Privacy agreement";
			// 
			// panel1
			// 
			this.panel1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panel1.Controls.Add( this.DescriptionTextBox );
			this.panel1.Controls.Add( this.DescriptionLabel );
			this.panel1.Controls.Add( this.OKButton );
			this.panel1.Location = new System.Drawing.Point( 24, 240 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 440, 144 );
			this.panel1.TabIndex = 20;
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.DescriptionTextBox.Location = new System.Drawing.Point( 0, 24 );
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size( 440, 72 );
			this.DescriptionTextBox.TabIndex = 0;
			this.DescriptionTextBox.Text = "";
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.DescriptionLabel.Location = new System.Drawing.Point( 5, 8 );
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size( 424, 13 );
			this.DescriptionLabel.TabIndex = 20;
			this.DescriptionLabel.Text = "Problem description";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureBox2.Image" ) ) );
			this.pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox2.Location = new System.Drawing.Point( 408, 8 );
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size( 64, 40 );
			this.pictureBox2.TabIndex = 9;
			this.pictureBox2.TabStop = false;
			// 
			// TopPanel
			// 
			this.TopPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.TopPanel.Controls.Add( this.TitleLabel );
			this.TopPanel.Controls.Add( this.pictureBox2 );
			this.TopPanel.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.TopPanel.Location = new System.Drawing.Point( 0, 0 );
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size( 488, 56 );
			this.TopPanel.TabIndex = 10;
			// 
			// TitleLabel
			// 
			this.TitleLabel.Font = new System.Drawing.Font( "Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.TitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TitleLabel.Location = new System.Drawing.Point( 16, 16 );
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size( 384, 24 );
			this.TitleLabel.TabIndex = 20;
			this.TitleLabel.Text = "Create Problem Report";
			// 
			// ProblemReportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size( 487, 543 );
			this.Controls.Add( this.TopPanel );
			this.Controls.Add( this.WelcomePanel );
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size( 495, 570 );
			this.MinimumSize = new System.Drawing.Size( 495, 570 );
			this.Name = "ProblemReportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Problem Reporting Tool";
			this.TransparencyKey = System.Drawing.Color.Aqua;
			this.Closed += new System.EventHandler( this.ProblemReportForm_Closed );
			( (System.ComponentModel.ISupportInitialize)( this.ErrorImageBox ) ).EndInit();
			this.WelcomePanel.ResumeLayout( false );
			this.panel2.ResumeLayout( false );
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).EndInit();
			this.TopPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion

		//localize strings in the GUI...
		private void setLocalizedStrings()
		{
			// Overwrites the designer texts with resource strings, including ErrorMsgLabel1 and
			// TitleLabel, whose lengths overRideDefaults then uses as limits.
			OKButton.Text            = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.OKButtonText" );
			CancButton.Text          = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.CancelButtonText" );
			ErrorMsgLabel1.Text      = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.ErrorMsgText1" );
			TitleLabel.Text          = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.Title" );
			Text                     = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.WindowTitle" );
			AgreeCheckBox.Text       = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.AgreeText" );
			PrivacyAgreeBox.Text     = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.PrivacyText" );
			PrivAgreeTitle.Text      = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.PrivacyTitle" );
			PrivacyLink.Text         = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.PrivacyLinkText" );
			DescriptionLabel.Text    = stringResources.getString( "com.calranex.uc.belvifen.prt.PF.DescriptionTitle" );
		}

		//static init method for use out of our namespace....
		public  static void init( com.calranex.uc.ucsf.ProblemReportingTool.context.Context conetxt,
			                      com.calranex.uc.ucsf.ProblemReportingTool.controller.ResourceUtil resources )
		{
			// Application.Run shows the form and blocks the caller until the message loop ends;
			// closing the form reaches exit, which ends the process through Environment.Exit.
			ProblemReportForm prtg = new ProblemReportForm( conetxt, resources );
			Application.Run( prtg );
		}

		//after user selects OK Button...
		private void button1_Click(object sender, System.EventArgs e)
		{
			submit();
		}

		//after user selects agree/decline checkbox...
		private void AgreeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unticking disables the description and the button again; text already typed stays in
			// the box.
			if ( AgreeCheckBox.Checked )
			{
				//user has agreed to upload PRT Logs...
				userHasAgreed();
			}
			else
			{
				//user has declined to upload PRT Logs...
				userHasNotAgreed();
			}
		}

		private void userHasAgreed()
		{
			// Enabling the Create Report button is what lets submit be reached, since its click
			// handler is the only caller of submit.
			DescriptionTextBox.Enabled = true;
			OKButton.Enabled = true;
			OKButton.Enabled = true;
			DescriptionTextBox.Focus();
		}

		private void userHasNotAgreed()
		{
			DescriptionTextBox.Enabled = false;
			OKButton.Enabled = false;
			OKButton.Enabled = false;
		}

		//user selects 'close'...
		private void CancButton_Click(object sender, System.EventArgs e)
		{
			exit();
		}

		//user selects 'x' in upper right...
		private void ProblemReportForm_Closed(object sender, System.EventArgs e)
		{
			exit();
		}

		//ok, we're bailing...
		private void exit()
		{
			// Environment.Exit ends the process with code 0 and does not return; both the Close
			// button and the window's close box lead here.
			Visible = false;
			logger.Info( "-----------------------------------------------" );
			logger.Info( "------------User Initiated GUI Exit------------" );
			logger.Info( "-----------------------------------------------" );
			Environment.Exit( 0 );
		}

		//user selects privacy statement link...
		private void PrivacyLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The address comes from the resource file; the CalranexPrivacyURL constant is not
			// used here.
			Process.Start( stringResources.getString( "com.calranex.uc.belvifen.prt.PF.CalranexPrivacyURL" ) );
		}

		//process of creating our zip files has started...
		private void submit()
		{
			// Every input, including Close, is disabled while the worker runs, so the description
			// cannot change and the button cannot close the window until doComplete re-enables
			// Close.
			Cursor = Cursors.WaitCursor;
			OKButton.Enabled = false;
			OKButton.Visible = false;
			DescriptionTextBox.Enabled = false;
			PrivacyAgreeBox.Enabled = false;
			AgreeCheckBox.Enabled = false;
			CancButton.Enabled = false;

			//show busy icon...
			showProgress();

			// A foreground thread whose only links back to the form are the two Invoke calls in
			// makeFile.
			Thread t = new Thread( new ThreadStart( makeFile ) );
			t.Start();
		}

		//gets called by our delegate after file creation process is complete...
		private void doComplete( bool success )
		{
			//release the file...
			com.calranex.uc.ucsf.ProblemReportingTool.controller.SingleInstanceManager.releaseMutex();

			//remove busy widget...
			Cursor = Cursors.Default;
			// Runs on the UI thread through Invoke from makeFile, so the controls can be changed
			// directly here.
			progress.Visible = false;
			progress.Enabled = false;

			//report success only if the zip file exists...
			if ( success 
				 && File.Exists( OutputFileDirectory ) )
			{
				// Success needs both the zip result and a file at OutputFileDirectory; if either
				// fails, the failure state is shown.
				complete.setSuccess();
			}
			else
			{
				complete.setFailure();
			}

			//clean up our GUI...
			CancButton.Enabled = true;

			//show the complete image...
			showComplete();

			//give 'Close' button default focus...
			CancButton.Focus();
		}

		//it looks better w/ Arabic and Hebrew 'Agree' and 'Privacy' reversed from both an asthetic and grammer
		//POV...
		private void swapAgreeTitleAndStatementPositions()
		{
			// Swaps the two headings of the privacy panel; with designer values the title moves
			// from (3, 8) to (221, 8) and the link moves the other way.
			Point tmpPoint1 = PrivAgreeTitle.Location;
			Point tmpPoint2 = PrivacyLink.Location;

			PrivAgreeTitle.Location = tmpPoint2;
			PrivacyLink.Location = tmpPoint1;
		}

		private void swapPictureBoxAndTitleLabel()
		{
			Point PictureBoxPosition = pictureBox2.Location;
			Point OldTitleLabelPosition = TitleLabel.Location;

			// The picture takes the title's old X but keeps its own Y, and the title shifts right
			// by the picture's width. With designer values the picture goes from (408, 8) to (16,
			// 8) and the title from (16, 16) to (80, 16).
			pictureBox2.Location = new Point( OldTitleLabelPosition.X, PictureBoxPosition.Y );
			TitleLabel.Location = new Point( OldTitleLabelPosition.X + pictureBox2.Width , OldTitleLabelPosition.Y );
		}

		private void swapErrorPictureBoxAndErrorMessageLabel()
		{
			Point ErrorImagePictureBoxPosition  = ErrorImageBox.Location;
			Point OldErrorMessageLabelPosition = ErrorMsgLabel1.Location;

			ErrorMsgLabel1.Location = new Point( OldErrorMessageLabelPosition.Y, ErrorImagePictureBoxPosition.X );
			// Places the image so its right edge meets the right edge of the label's old span, at
			// the label's old Y: with designer values, 88 + 376 − 48 gives X 416 and Y 24.
			ErrorImageBox.Location = new Point( OldErrorMessageLabelPosition.X + ErrorMsgLabel1.Width - ErrorImageBox.Width, OldErrorMessageLabelPosition.Y);
		}

		//locate our 'processing' panel...
		private void showProgress()
		{
			// Fixed coordinates inside WelcomePanel; at Y 340 with height 72, it overlaps the
			// lower part of panel1, where the now hidden Create Report button sat.
			progress.Location = new System.Drawing.Point(65, 340);
			progress.Name = "progress";
			progress.Size = new System.Drawing.Size(336, 72);
			progress.Visible = true;
			progress.TabIndex = 2;
			WelcomePanel.Controls.Add(progress);
			// Needed because the progress panel overlaps panel1; without it, panel1 could be drawn
			// on top.
			progress.BringToFront();
		}

		//locate our 'done' panel...
		private void showComplete()
		{
			complete.Location = getCompletePosition();
			complete.Name = "complete";
			complete.Visible = true;
			complete.TabIndex = 2;
			WelcomePanel.Controls.Add(complete);
			complete.BringToFront();
		}

		private Point getCompletePosition()
		{
			Size welcomePanelSize = WelcomePanel.Size;
			// Centers the panel horizontally at a fixed Y of 345. With the designer width of 487
			// and a 300-pixel-wide complete panel, integer division gives X = 243 − 150 = 93.
			return new Point( welcomePanelSize.Width / 2 - complete.Size.Width / 2, 345 );
		}

		//get the text from the user dialog box...
		private string fetchDescriptionText()
		{
			// Called only through Invoke from makeFile, so the RichTextBox is read on the UI
			// thread that created it.
			return DescriptionTextBox.Text;
		}

		//called by our thread to build the zip file...
		private void makeFile()
		{
			//call our delegate and fetch our problem description...
			string descriptionText = (string)Invoke( getDescriptionText ); 

			// Gives FileUtil this form's progress control through a static property, so any
			// progress reporting during gathering and zipping goes to it.
			com.calranex.uc.ucsf.ProblemReportingTool.file.FileUtil.Progress = progress;
			string[] dirs = new string[]{ CoreDir, CoreConfigDir };

			//wait for the background info to be ready...
			launchInfoThread.Join();
			// Both joins block the worker, not the UI, until launchInfo and sysInfo are filled;
			// gathering before this point could pass null values.
			sysInfoThread.Join();

			//fetch our files...
			ArrayList files = com.calranex.uc.ucsf.ProblemReportingTool.file.FileUtil.gatherFiles( descriptionText, launchInfo, sysInfo, this.context );

			//build our zip...
			bool success = com.calranex.uc.ucsf.ProblemReportingTool.file.Zip.zipMultipleFiles( OutputFileDirectory, files, dirs );

			//cleanup any started processes...
			com.calranex.uc.ucsf.ProblemReportingTool.process.ProcessUtil.doProcessTasks( context );

			//show helpful message in log...
			string mesg = success ? "Finished creating: " : "There was an error creating: ";
			// Written before the UI update, so the log records the outcome even if the final
			// Invoke fails.
			logger.Info( mesg + OutputFileDirectory );

			//finished, call our delgate to update our GUI
			Invoke( updateDelegate, new object[]{success} );
		}

		/// <summary>
		/// Draws a focus rectangle inset by 4 pixels on each side when Close has focus; for the 96
		/// by 24 button, this is an 88 by 16 rectangle starting at (4, 4).
		/// </summary>
		private void CancButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if ( CancButton.Focused ) 
			{
				Rectangle area = CancButton.ClientRectangle;
				area.Inflate( -4, -4 );
				ControlPaint.DrawFocusRectangle( e.Graphics, area ); 
			}
		}
	}
}
