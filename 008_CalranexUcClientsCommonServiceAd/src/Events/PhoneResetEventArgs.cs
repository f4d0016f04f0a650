using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Event args which will be passed to the caller when onreset gets called on phone service
    /// This class holds information about what all properties in the phone data need to be reset and 
    /// the reason for the reset.
    /// </summary>
    public class PhoneResetEventArgs : EventArgs
    {
        private Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneData phoneData;
        /// <summary>
        /// Unlike most of these args, both fields can be replaced after construction through the
        /// public setters.
        /// </summary>
        private Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.ResetReason reason;

        /// <summary>
        /// Gets or sets the PhoneData
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneData PhoneData
        {
            get { return phoneData;  }
            // Because this setter is public, any handler can swap the data, and handlers that run
            // later will see the replacement.
            set { phoneData = value; }
        }

        /// <summary>
        /// Gets or sets the reason for the reset
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.ResetReason Reason
        {
            get { return reason; }
            // Because this setter is public, any handler can replace the reason, and handlers that
            // run later will see the new value.
            set { reason = value; }
        }

        /// <param name="data">Phone data</param>
        /// <param name="reason">Reason for reset</param>
        public PhoneResetEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.PhoneData data, Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.ResetReason reason)
        {
            this.phoneData = data;
            // Both values are stored by reference with no null check.
            this.reason = reason;
        }
    }
}
