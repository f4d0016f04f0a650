using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when line state is updated.
    /// </summary>
    public class PhoneLineStateUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Kept by reference, so every handler sees the same line-state object.
        /// </summary>
        Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.LineState lineState;

        /// <param name="lineState">Line state</param>
        public PhoneLineStateUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.LineState lineState)
        {
            this.lineState = lineState;
        }

        /// <summary>
        /// Line state
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.LineState LineState
        {
            get
            {
                // Returns the shared instance rather than a copy.
                return lineState;
            }
        }
    }
}
