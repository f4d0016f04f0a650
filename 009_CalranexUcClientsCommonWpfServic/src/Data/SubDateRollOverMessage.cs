namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;

    /// <summary>
    /// Subclass of a conversation message.
    /// </summary>
    public class SubDateRollOverMessage : SubConversationMessage
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SubDateRollOverMessage"/> class.
        /// </summary>
        public SubDateRollOverMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubDateRollOverMessage"/> class.
        /// </summary>
        /// <param name="timeStamp">Time stamp of the date roll over message.</param>
        public SubDateRollOverMessage(DateTime timeStamp) : base(timeStamp)
        {
        }

        #endregion
    }
}
