namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Windows;

    /// <summary>
    /// Class for a conversation message.
    /// </summary>
    public abstract class SubConversationMessage : DependencyObject
    {
        #region Properties

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        public DateTime TimeStamp
        {
            // The property is registered read-only, so only this class and subclasses can set
            // TimeStamp through the protected setter.
            get { return (DateTime)GetValue(TimeStampProperty); }
            protected set { SetValue(TimeStampPropertyKey, value); }
        }

        #endregion
        
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SubConversationMessage"/> class.
        /// </summary>
        public SubConversationMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubConversationMessage"/> class.
        /// </summary>
        /// <param name="timeStamp">Time stamp of the conversation message.</param>
        public SubConversationMessage(DateTime timeStamp)
        {
            // The parameterless constructor leaves TimeStamp at its metadata default. Only this
            // overload sets a time.
            TimeStamp = timeStamp;
        }

        #endregion

        /// <summary>
        /// Dependency property key for TimeStamp.
        /// </summary>
        private static readonly DependencyPropertyKey TimeStampPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "TimeStamp",
            typeof(DateTime),
            typeof(SubConversationMessage),
            new UIPropertyMetadata(default(DateTime)));

        /// <summary>
        /// Dependency property for TimeStamp.
        /// </summary>
        public static readonly DependencyProperty TimeStampProperty = TimeStampPropertyKey.DependencyProperty;
    }
}
