using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Defines information about outgoing call parked 
    /// </summary>
    public class CallParkedEventArgs : EventArgs
    {
        /// <summary>
        /// conversation id
        /// </summary>
        private string conversationId;

        /// <summary>
        /// parked to number
        /// </summary>
        private string parkedToNumber;

        /// <summary>
        /// Initiliazes an instance of CallParkedEventArgs.
        /// </summary>
        /// <param name="conversationId">conversation id</param>
        /// <param name="parkedToNumber">parked to number</param>
        public CallParkedEventArgs(string conversationId, string parkedToNumber)
        {
            // Both values are stored as given, and either may be null.
            this.conversationId = conversationId;
            this.parkedToNumber = parkedToNumber;
        }

        /// <summary>
        /// conversation id
        /// </summary>
        public string ConversationId
        {
            get { return this.conversationId; }
        }

        /// <summary>
        /// park to number
        /// </summary>
        public string ParkedToNumber
        {
            get { return this.parkedToNumber; }
        }
    }
}
