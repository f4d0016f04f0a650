/*
 * Acts as the last-resort handler for unhandled exceptions from both non-UI threads and the
 * Windows Forms message loop. It logs the exception and builds a message, localized when the
 * resource file loaded. It shows the message unless the launch context asks for blind mode, then
 * ends the process with exit code 1. Resources and context come from static properties of
 * Controller, and each is checked for null before use.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using log4net;

using com.calranex.uc.ucsf.ProblemReportingTool.context;

namespace com.calranex.uc.ucsf.ProblemReportingTool.controller
{
	/// <summary>
	/// Summary description for ExceptionHandler.
	/// </summary>
	class ExceptionHandler
	{
		private static readonly ILog logger = LogManager.GetLogger( typeof(ExceptionHandler) );

		/// <summary>
		/// Matches the AppDomain.UnhandledException signature; ExceptionObject is typed object,
		/// hence the object parameter of the shared method.
		/// </summary>
		public static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			HandleUnhandledException( e.ExceptionObject );
		}

		/// <summary>
		/// Matches the Application.ThreadException signature for exceptions thrown on the UI
		/// thread.
		/// </summary>
		public static void OnGuiUnhandedException(object sender, System.Threading.ThreadExceptionEventArgs e)
	    {
		    HandleUnhandledException( e.Exception );
	    }

		public static void HandleUnhandledException( object o )
		{
			// ExceptionObject need not derive from Exception, so the cast may give null, and the
			// else branch then logs the raw object instead.
			Exception exception = o as Exception;

			ResourceUtil resources = Controller.Resources;
			string title = "Problem Reporting Tool";
			string fullMsg = "";

			string msg1 = "An unhandled exception occurred, and the application is shutting down.";
			string msg2 = "Please contact your System Administrator.";
			string msg3 = "Exiting application";

			if ( exception != null )
			{
				logger.Error( "Exception = " + exception.GetType() );
				logger.Error( "Message = " + exception.Message );
				logger.Error( "FullText = " + exception.ToString() );
			}
			else
			{
				logger.Error( "Exception = " + o.GetType() );
				logger.Error( "FullText = " + o.ToString() );
			}

			// Localized texts are used only when a resource file loaded. Each lookup that returns
			// null keeps its English default, and an exception during lookup is logged and leaves
			// the remaining defaults in place.
			if ( resources != null && resources.fileOK )
			{
				try {
					title = resources.getString( "com.calranex.uc.belvifen.prt.PF.WindowTitle" ) == null ? title : resources.getString( "com.calranex.uc.belvifen.prt.PF.WindowTitle" );
					msg1 =  resources.getString( "com.calranex.uc.belvifen.prt.ERROR.ErrMsg1" ) == null ? msg1  : resources.getString( "com.calranex.uc.belvifen.prt.ERROR.ErrMsg1" );
					msg2 =  resources.getString( "com.calranex.uc.belvifen.prt.COM.FailureText" ) == null ? msg2  : resources.getString( "com.calranex.uc.belvifen.prt.COM.FailureText" );
				}
				catch ( Exception e ) {
					logger.Error( e.StackTrace );
				}
			}
			fullMsg = fullMsg + msg1 + "\n" + msg2;
			logger.Error( fullMsg );

			// The dialog is skipped only when the launch context has -blind with a value equal to
			// true ignoring case, so a run with no user is not held by the modal box.
			bool showMsgBox = true;
			Context context = Controller.Context;
			if ( context != null )
			{
				Hashtable args = context.getPrimaryLaunchContext();
				if ( args != null  &&  args.Contains( "-blind" )  &&  args["-blind"].ToString().ToLower().Equals( "true" ) )
				{
					logger.Error( "Blind mode, Message Box not shown..." );
					showMsgBox = false;
				}
			}

			if ( showMsgBox )
			{
				logger.Error( "Displaying Message Box..." );
				MessageBox.Show( fullMsg, title );
			}

			logger.Error( msg3 );

			logger.Error( "///////////////////////////////////////////////////" );
			logger.Error( "/////////////// Unhandled Exception ///////////////" );
			logger.Error( "///////////////////////////////////////////////////" );

			// Exit code 1 separates this path from the user-initiated exit in the form, which uses
			// 0.
			Environment.Exit( 1 );
		}
	}
}
