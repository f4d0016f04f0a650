using System.Windows.Automation;
using Calranex.Uc.Clients.Common;

namespace Calranex.Uc.Clients.CcClient.Client.Util.Status
{
    /// <summary>
    /// interface for a status change notifier class
    /// </summary>
    internal interface IStatusChangedNotifier
    {
        /// <summary>
        /// Initial setup of events and (later) publishing them
        /// </summary>
        /// <param name="userIdle">Is the user currently idle?</param>
        void StatusEvent(bool userIdle);

        /// <summary>
        /// See if the user has hit mouse/keyboard/other activity
        /// </summary>
        /// <returns>Returns true if they are still active</returns>
        bool IsBasicPresenceCapsAvailable();
    }
}
