using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification of when the default phone line is updated
    /// </summary>
    public class PhoneDefaultLineUpdatedEventArgs : EventArgs
    {
        string lineId;

        /// <param name="lineId">Line id</param>
        public PhoneDefaultLineUpdatedEventArgs(string lineId)
        {
            // Stored without a check, so a null or empty id reaches handlers.
            this.lineId = lineId;
        }

        /// <summary>
        /// Line id
        /// </summary>
        public string LineId
        {
            get
            {
                return lineId;
            }
        }
    }
}
