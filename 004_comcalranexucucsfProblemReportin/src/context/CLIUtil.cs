/*
 * Turns command-line arguments of the form -name=value into a Hashtable keyed by the recognised
 * option names, then adds directory entries taken from Controller. processArguments builds a
 * CLIUtil, whose constructor runs init and then parse, and adds CoreDir, CoreConfigDir and
 * OutputFileDirectory to the resulting table. The table also holds "-allArgs", the raw argument
 * line, whenever at least one argument was given.
 */
using System;
using System.Collections;
using System.IO;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.context
{
	/// <summary>
    /// Example command line:
    /// PRT.exe -pid=XXXXX -dumptype=mini -exceptionInfo=XXXX -restart=true -reason=repro
	/// -output=path+filename -dir=path -file=filename -msg[="message"] -title[="String"] -blind=[true or false] -logo[="path/image"]
	/// -priv_text[="stringText"] -priv_link[="hyperlinkString"] -lang=[lang code]
	/// </summary>
	public class CLIUtil
	{
        private static readonly ILog logger = LogManager.GetLogger(typeof(CLIUtil));
		private Hashtable arguments;
		private ArrayList validArgs;
        /// <summary>
        /// checkValid matches these as case-insensitive prefixes in this order and returns the
        /// first hit, so "-PID=12" is stored under "-pid" and "-dirX=a" under "-dir".
        /// </summary>
        private static String[] validArgsArray = new String[] { 
                        "-pid", "-dumptype", "-exceptionInfo", "-restart", "-kill", 
                        "-stopCore", "-reason", "-output", "-dir", "-file", "-msg",
                        "-title", "-blind", "-logo", "-priv_text", 
                        "-priv_link", "-lang"};

        public static Hashtable processArguments(String[] args)
        {
            CLIUtil cli = new CLIUtil(args);
            Hashtable a = cli.getArgs();
            // Add would throw on a duplicate key, but parse only stores option names and
            // "-allArgs", so these keys cannot already be present.
            a.Add("CoreDir", com.calranex.uc.ucsf.ProblemReportingTool.controller.Controller.CoreDir);
            a.Add("CoreConfigDir", com.calranex.uc.ucsf.ProblemReportingTool.controller.Controller.CoreConfigDir);
            if (a.ContainsKey("-output"))
            {
                logger.Info("Overiding default output location");
                String outputFile = (String)a["-output"];
                // Any exception from the directory check or creation, for example an invalid path,
                // falls through to the default location.
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(outputFile)))
                        Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
                    // The entry holds the full -output value as given, not just its directory
                    // part.
                    a.Add("OutputFileDirectory", outputFile);
                }
                catch (Exception e)
                {
                    logger.Error("There was an error with the supplied output file location, using default: "
                        + com.calranex.uc.ucsf.ProblemReportingTool.controller.Controller.OutputFileDirectory, e);
                    a.Add("OutputFileDirectory", com.calranex.uc.ucsf.ProblemReportingTool.controller.Controller.OutputFileDirectory);
                }
            }
            else
            {
                a.Add("OutputFileDirectory", com.calranex.uc.ucsf.ProblemReportingTool.controller.Controller.OutputFileDirectory);
            }
            return a;
        }

		/// <param name="args"></param>
		public CLIUtil(String[] args)
		{
            // init must come first because parse reads validArgs and writes into arguments.
            init();
			parse(args);
		}

		private void init()
		{
			validArgs = new ArrayList();
			foreach(String s in validArgsArray)
			{
				validArgs.Add(s);
			}
			arguments = new Hashtable();
		}

		/// <returns></returns>
		public Hashtable getArgs()
		{
            return arguments;
		}

		/// <param name="args"></param>
		private void parse(String[] args)
		{
            if (args.Length < 1)
            {
                logger.Info("No arguments given");
                return;
            }
			int i = 0;

            // Every raw argument is appended with a trailing space, recognised or not, so
            // {"-pid=5","-x"} gives "-pid=5 -x ".
            String argString = "";
            for (i = 0; i < args.Length; i++ )
            {
                argString += args[i] + " ";
            }
            arguments.Add("-allArgs", argString);

			i = 0;
			while(i < args.Length)
			{	
				// i is advanced here, so the continue below still moves on to the next argument.
				String currentArg = args[i++];
				String key = checkValid(currentArg);
				if(key != null)
				{
					String val = splitValue(currentArg);
					// The first well-formed occurrence of an option wins and later ones are
					// ignored. A malformed first occurrence is never stored, so a later correct
					// one can still be accepted.
					if(arguments.ContainsKey(key))
					{
                        logger.Warn("The key " + key + " already exists");
						continue;
					}
					if(val!=null)
					{
                        logger.Info("Argument " + key + " " + val + " received");
						arguments.Add(key,val);
					}
					else
					{
						logger.Warn("Command line argument '" + currentArg + "' is not formed correctly.");
					}
				}
				else
				{
                    logger.Warn("Command line argument '" + currentArg + "' is not recognized.");
				}
			}
		}

		/// <summary>
		/// This function will check to see if the given input is a valid argument.
		/// </summary>
		private String checkValid(String input)
		{
			if(input == null || input.Length == 0) return null;
			foreach(Object o in validArgs)
			{
				String curValid = (String) o;
				if(input.ToLower().StartsWith(curValid.ToLower()))
				{
					return curValid;
				}
			}
			return null;
		}

		/// <param name="input"></param>
		/// <returns></returns>
		private String splitValue(String input)
		{
			if(input == null || input.Length == 0) return null;
			// Exactly one '=' is required: "-msg=a=b" splits into three parts and "-msg" into one,
			// and both return null, so they are reported as badly formed.
			String[] curArg = input.Split(new Char[] {'='});
			if(curArg.Length != 2) return null;
			return curArg[1];
		}
	}
}
