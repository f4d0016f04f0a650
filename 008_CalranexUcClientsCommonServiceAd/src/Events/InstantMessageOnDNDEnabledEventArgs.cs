using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Notifies whether the Do Not Disturb flag is enabled
    /// </summary>
    public class InstantMessageOnDNDEnabledEventArgs : EventArgs
    {
        // Do Not Disturb is enabled
        bool enabled;

        /// <param name="enabled">If it is enabled, set to true, otherwise set to false</param>
        public InstantMessageOnDNDEnabledEventArgs(bool enabled)
        {
            // Stores the flag as given and never changes it afterwards, because the property is
            // read-only.
            this.enabled = enabled;
        }

        /// <summary>
        /// Do Not Disturb is enabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }
        }
    }
}
