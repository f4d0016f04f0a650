using System;
using System.Collections;
using log4net;

namespace com.calranex.uc.ucsf.ProblemReportingTool.context
{
    /// <summary>
    /// Holds the launch contexts of this run: the parsed arguments of the primary launch first,
    /// then those handed over by later instances through the pipe. The pipe thread adds while the
    /// window reads, so every access is locked and readers get a copy of the list.
    /// </summary>
    public class Context
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Context));

        private ArrayList launchContexts = new ArrayList();

        public void addLaunchContext(Hashtable launchContext)
        {
            lock (launchContexts)
            {
                logger.Debug("Adding launch context " + (launchContexts.Count + 1));
                launchContexts.Add(launchContext);
            }
        }

        /// <summary>
        /// The first launch context added, or null when none has been added.
        /// </summary>
        public Hashtable getPrimaryLaunchContext()
        {
            lock (launchContexts)
            {
                return launchContexts.Count > 0 ? (Hashtable)launchContexts[0] : null;
            }
        }

        public ArrayList getLaunchContexts()
        {
            lock (launchContexts)
            {
                return new ArrayList(launchContexts);
            }
        }
    }
}
