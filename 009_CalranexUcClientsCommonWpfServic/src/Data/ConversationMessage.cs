using System;
using System.Windows;
using System.Windows.Threading;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// An item that can be displayed in conversation.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.  Therefore, the dependency properties are also readonly
    /// so that bound data is always made appropriately.
    /// </remarks>
    public abstract class ConversationMessage : DependencyObject
    {
        /// <summary>
        /// The parameterless constructor leaves TimeStamp at its registered default.
        /// </summary>
        public ConversationMessage()
        {
        }

        /// <summary>
        /// The comment on TimeStamp says UTC; nothing here converts the value, so callers must pass
        /// a UTC time.
        /// </summary>
        public ConversationMessage(DateTime timeStamp)
        {
            TimeStamp = timeStamp;
        }

        /// <summary>
        /// Time stamp Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey TimeStampPropertyKey =
            DependencyProperty.RegisterReadOnly("TimeStamp", typeof(DateTime), typeof(ConversationMessage),
                new UIPropertyMetadata(default(DateTime)));

        /// <summary>
        /// Time stamp Dependency Property
        /// </summary>
        public static readonly DependencyProperty TimeStampProperty = TimeStampPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the time stamp of the message, in UTC.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)GetValue(TimeStampProperty); }
            // The setter is protected so only derived message types can set the time stamp,
            // normally once through this constructor.
            protected set { SetValue(TimeStampPropertyKey, value); }
        }
    }
}
