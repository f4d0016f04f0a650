using System;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Raised when the help topics are to be opened.
    /// </summary>
    public class OpenHelpEventArgs : EventArgs
    {
        public OpenHelpEventArgs(string helpTopic)
        {
        }
    }
}
