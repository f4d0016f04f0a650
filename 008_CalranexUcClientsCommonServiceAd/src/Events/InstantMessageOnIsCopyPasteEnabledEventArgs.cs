using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Notifies whether the Copy/Paste is enabled flag is enabled
    /// </summary>
    public class InstantMessageOnIsCopyPasteEnabledEventArgs : EventArgs
    {

        /// <summary>
        /// The value is fixed at construction because the class exposes no setter.
        /// </summary>
        bool isEnabled;

        /// <param name="isEnabled">If it is enabled, set to true, otherwise set to false</param>
        public InstantMessageOnIsCopyPasteEnabledEventArgs(bool isEnabled)
        {
            this.isEnabled = isEnabled;
        }

        /// <summary>
        /// CopyPaste is enabled
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // Reports the flag exactly as it was passed to the constructor.
                return this.isEnabled;
            }
        }
    }
}
