using System;
using System.Windows;
using Cis_Inst_Msg = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;
using His_Inst_Msg = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Represents an Instant Message
    /// </summary>
    public class InstantMessage : DependencyObject
    {
        /// <summary>
        /// The TimeStamp of this Instant Message
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)this.GetValue(TimeStampProperty); }
            set { this.SetValue(TimeStampProperty, value); }
        }

        /// <summary>
        /// The plain text version of this Instant Message
        /// </summary>
        public string PlainTextContent
        {
            get { return (string)this.GetValue(PlainTextContentProperty); }
            private set { this.SetValue(PlainTextContentPropertyKey, value); }
        }

        /// <summary>
        /// The rich text version of this Instant Message
        /// </summary>
        public string RichTextContent
        {
            get { return (string)this.GetValue(RichTextContentProperty); }
            private set { this.SetValue(RichTextContentPropertyKey, value); }
        }

        /// <summary>
        /// Returns true if the message was successfully sent
        /// </summary>
        public bool Success
        {
            get { return (bool)this.GetValue(SuccessProperty); }
            private set { this.SetValue(SuccessPropertyKey, value); }
        }

        /// <summary>
        /// The Message Priority
        /// </summary>
        public InstantMessagePriority Priority
        {
            get { return (InstantMessagePriority)this.GetValue(PriorityProperty); }
            private set { this.SetValue(PriorityPropertyKey, value); }
        }

        /// <summary>
        /// The Message Source
        /// </summary>
        public InstantMessageSource Source
        {
            get { return (InstantMessageSource)this.GetValue(SourceProperty); }
            private set { this.SetValue(SourcePropertyKey, value); }
        }

        /// <summary>
        /// Specifies whether this Instant Message is historical or not
        /// </summary>
        public bool IsHistorical
        {
            get { return (bool)this.GetValue(IsHistoricalProperty); }
            private set { this.SetValue(IsHistoricalPropertyKey, value); }
        }

        /// <summary>
        /// Specifies whether this Instant Message is read or not
        /// </summary>
        public bool Read
        {
            get { return (bool)this.GetValue(ReadProperty); }
            internal set { this.SetValue(ReadPropertyKey, value); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adaptorIM">IM sent from service.</param>
        public InstantMessage(Cis_Inst_Msg.InstantMessage adaptorIM)
        {
            this.Success = adaptorIM.success;
            // The service gives milliseconds since the Unix epoch. DateTime(1970,1,1) has Kind
            // Unspecified, and ToLocalTime treats that as UTC. For example, 86400000 becomes 2 Jan
            // 1970 00:00 UTC, shown in local time.
            this.TimeStamp = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(adaptorIM.datetime).ToLocalTime();
            // Reads through messageContent with no null check, so a message without content throws
            // here.
            this.PlainTextContent = adaptorIM.messageContent.plainTextPayload;
            this.RichTextContent = adaptorIM.messageContent.richTextPayload;
            // An unknown priority value throws ArgumentException, and the message is not built.
            this.Priority = Convert(adaptorIM.messageContent.messagePriority);
            this.IsHistorical = adaptorIM.isHistorical;
            this.Source = Convert(adaptorIM.messageSource);
            this.Read = adaptorIM.isRead;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adaptorIM">IM History data sent from service.</param>
        public InstantMessage(His_Inst_Msg.InstantMessageData adaptorIM)
        {
            this.Success = adaptorIM.success;
            // Same epoch-milliseconds-to-local conversion as the live-message constructor.
            this.TimeStamp = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(adaptorIM.datetime).ToLocalTime();
            this.PlainTextContent = adaptorIM.messageContent.plainTextPayload;
            this.RichTextContent = adaptorIM.messageContent.richTextPayload;
            // The history priority and source types are separate enums, so they go through their
            // own Convert overloads.
            this.Priority = Convert(adaptorIM.messageContent.messagePriority);
            this.IsHistorical = adaptorIM.isHistorical;
            this.Source = Convert(adaptorIM.messageSource);
            this.Read = adaptorIM.isRead;
        }

        /// <summary>
        /// Converts an InstantMessage from Callback.Adaptor to Wpf Services
        /// </summary>
        /// <param name="adaptorMessagePriority">The Instant Message Priority from the Adaptor layer</param>
        /// <returns>An Instant Message Priority for the Wpf Services layer</returns>
        internal static InstantMessagePriority Convert(Cis_Inst_Msg.MessagePriority adaptorMessagePriority)
        {
            // All three priority Convert methods map the same three values by name. A value added
            // to any of the enums must also be added here, or the message will fail with
            // ArgumentException.
            switch (adaptorMessagePriority)
            {
                case Cis_Inst_Msg.MessagePriority.HIGH: return InstantMessagePriority.High;
                case Cis_Inst_Msg.MessagePriority.LOW: return InstantMessagePriority.Low;
                case Cis_Inst_Msg.MessagePriority.NORMAL: return InstantMessagePriority.Normal;
                default: throw new ArgumentException("Unexpected message priority");
            }
        }

        /// <summary>
        /// Converts an InstantMessage from History Service Adaptor to Wpf Services
        /// </summary>
        /// <param name="adaptorMessagePriority">The Instant Message Priority from the Adaptor layer</param>
        /// <returns>An Instant Message Priority for the Wpf Services layer</returns>
        internal static InstantMessagePriority Convert(His_Inst_Msg.MessagePriorityData adaptorMessagePriority)
        {
            switch (adaptorMessagePriority)
            {
                case His_Inst_Msg.MessagePriorityData.HIGH: return InstantMessagePriority.High;
                case His_Inst_Msg.MessagePriorityData.LOW: return InstantMessagePriority.Low;
                case His_Inst_Msg.MessagePriorityData.NORMAL: return InstantMessagePriority.Normal;
                default: throw new ArgumentException("Unexpected message priority");
            }
        }

        /// <summary>
        /// Converts an InstantMessage from Wpf Services to Adaptor
        /// </summary>
        /// <param name="priority">The Instant Message Priority from the Wpf Services layer</param>
        /// <returns>An Instant Message Priority for the Adaptor Layer</returns>
        internal static Cis_Inst_Msg.MessagePriority Convert(InstantMessagePriority priority)
        {
            switch (priority)
            {
                case InstantMessagePriority.High: return Cis_Inst_Msg.MessagePriority.HIGH;
                case InstantMessagePriority.Low: return Cis_Inst_Msg.MessagePriority.LOW;
                case InstantMessagePriority.Normal: return Cis_Inst_Msg.MessagePriority.NORMAL;
                default: throw new ArgumentException("Unexpected message priority");
            }
        }

        /// <summary>
        /// Maps the history source enum by name. Any value that is not MOBILE, PC or UNKNOWN throws
        /// instead of falling back to Unknown.
        /// </summary>
        internal static InstantMessageSource Convert(His_Inst_Msg.MessageSourceType adaptorMessageSource)
        {
            switch (adaptorMessageSource)
            {
                case His_Inst_Msg.MessageSourceType.MOBILE: return InstantMessageSource.Mobile;
                case His_Inst_Msg.MessageSourceType.PC: return InstantMessageSource.PC;
                case His_Inst_Msg.MessageSourceType.UNKNOWN: return InstantMessageSource.Unknown;
                default: throw new ArgumentException("Unexpected message source");
            }
        }
        /// <summary>
        /// Mirror of the history overload for live messages. The two must be kept in step.
        /// </summary>
        internal static InstantMessageSource Convert(Cis_Inst_Msg.MessageSourceType adaptorMessageSource)
        {
            switch (adaptorMessageSource)
            {
                case Cis_Inst_Msg.MessageSourceType.MOBILE: return InstantMessageSource.Mobile;
                case Cis_Inst_Msg.MessageSourceType.PC: return InstantMessageSource.PC;
                case Cis_Inst_Msg.MessageSourceType.UNKNOWN: return InstantMessageSource.Unknown;
                default: throw new ArgumentException("Unexpected message source");
            }
        }

        /// <summary>
        /// TimeStamp Property Definition
        /// </summary>
        public static readonly DependencyProperty TimeStampProperty = DependencyProperty.Register("TimeStamp", typeof(DateTime), typeof(InstantMessage), new UIPropertyMetadata(default(DateTime)));

        /// <summary>
        /// PlainTextContent Property Definition
        /// </summary>
        private static readonly DependencyPropertyKey PlainTextContentPropertyKey = DependencyProperty.RegisterReadOnly("PlainTextContent", typeof(string), typeof(InstantMessage), new UIPropertyMetadata(null));
        public static readonly DependencyProperty PlainTextContentProperty = PlainTextContentPropertyKey.DependencyProperty;

        /// <summary>
        /// RichTextContent Property Definition
        /// </summary>
        private static readonly DependencyPropertyKey RichTextContentPropertyKey = DependencyProperty.RegisterReadOnly("RichTextContent", typeof(string), typeof(InstantMessage), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RichTextContentProperty = RichTextContentPropertyKey.DependencyProperty;

        /// <summary>
        /// Success Property Definition
        /// </summary>
        private static readonly DependencyPropertyKey SuccessPropertyKey = DependencyProperty.RegisterReadOnly("Success", typeof(bool), typeof(InstantMessage), new UIPropertyMetadata(false));
        public static readonly DependencyProperty SuccessProperty = SuccessPropertyKey.DependencyProperty;

        /// <summary>
        /// Priority Property Definition
        /// </summary>
        private static readonly DependencyPropertyKey PriorityPropertyKey = DependencyProperty.RegisterReadOnly("Priority", typeof(InstantMessagePriority), typeof(InstantMessage), new UIPropertyMetadata(InstantMessagePriority.Normal));
        public static readonly DependencyProperty PriorityProperty = PriorityPropertyKey.DependencyProperty;

        /// <summary>
        /// Source Property Definition
        /// </summary>
        private static readonly DependencyPropertyKey SourcePropertyKey = DependencyProperty.RegisterReadOnly("Source", typeof(InstantMessageSource), typeof(InstantMessage), new UIPropertyMetadata(InstantMessageSource.Unknown));
        public static readonly DependencyProperty SourceProperty = SourcePropertyKey.DependencyProperty;

        /// <summary>
        /// IsHistorical Property Definition
        /// </summary>
        private static readonly DependencyPropertyKey IsHistoricalPropertyKey = DependencyProperty.RegisterReadOnly("IsHistorical", typeof(bool), typeof(InstantMessage), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsHistoricalProperty = IsHistoricalPropertyKey.DependencyProperty;

        /// <summary>
        /// Read Property Definition
        /// </summary>
        internal static readonly DependencyPropertyKey ReadPropertyKey = DependencyProperty.RegisterReadOnly("Read", typeof(bool), typeof(InstantMessage), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ReadProperty = ReadPropertyKey.DependencyProperty;
    }
}
