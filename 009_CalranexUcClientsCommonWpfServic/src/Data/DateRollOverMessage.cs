namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;

    /// <summary>
    /// Subclass of a conversation message.
    /// </summary>
    public class DateRollOverMessage : ConversationMessage
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DateRollOverMessage"/> class.
        /// </summary>
        public DateRollOverMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateRollOverMessage"/> class.
        /// </summary>
        /// <param name="timeStamp">Time stamp of the date roll over message.</param>
        public DateRollOverMessage(DateTime timeStamp) : base(timeStamp)
        {
        }

        #endregion
    }
}
