using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Defines event information about calendar integration event
    /// </summary> 
    public class CalendarIntegrationUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// boolean flag for calendar integration indicating that outlook is authorized or not.
        /// </summary>
        private bool calendarIntegration;

        /// <summary>
        /// Initializes an instance of CalendarIntegrationUpdatedEventArgs.
        /// </summary>
        /// <param name="calendarIntegration">calendarIntegration is ture/false</param>
        public CalendarIntegrationUpdatedEventArgs(bool calendarIntegration)
        {
            // The flag is stored as given.
            this.calendarIntegration = calendarIntegration;
        }


        /// <summary>
        /// Returns calendar integration.
        /// </summary>
        public bool CalendarIntegration
        {
            get { return this.calendarIntegration; }
        }
    }
}
