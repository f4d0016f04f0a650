/*
 * Passes log messages from extension-provider clients to the client functions' logMessage,
 * unchanged: the int argument and text go straight through.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer {
    using ICUCExtensionProviderLib;
    using log4net;

    public class LogImpl : ICUCExtensionProviderLib.ILog {

        private static readonly log4net.ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private CUCExtensionProviderClientFunctions clientFunctions;

        public LogImpl(CUCExtensionProviderClientFunctions clientFunctions) {
            this.clientFunctions = clientFunctions;            
        }

        public void LogMessage(int i, string s) {
            // The clientFunctions reference is fixed at construction, so a null passed to the
            // constructor makes every call throw NullReferenceException.
            clientFunctions.logMessage(i, s);
        }
    }
}
