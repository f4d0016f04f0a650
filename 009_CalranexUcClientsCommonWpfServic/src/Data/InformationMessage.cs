using System;
using System.Windows;
using System.Windows.Threading;



namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// An information item that can be displayed in conversation.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.  Therefore, the dependency properties are also readonly
    /// so that bound data is always made appropriately.
    /// </remarks>
    public class InformationMessage : ConversationMessage
    {
        /// <summary>
        /// Type of information.
        /// </summary>
        private static readonly DependencyPropertyKey InformationTypePropertyKey =
            DependencyProperty.RegisterReadOnly("InformationType", typeof(InformationMessageType), typeof(InformationMessage),
                new UIPropertyMetadata(InformationMessageType.OfflineWarning));

        /// <summary>
        /// Type of information.
        /// </summary>
        public static readonly DependencyProperty InformationTypeProperty = InformationTypePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets type of information.
        /// </summary>
        public InformationMessageType InformationType
        {
            get { return (InformationMessageType)GetValue(InformationTypeProperty); }
            private set { SetValue(InformationTypePropertyKey, value); }
        }

        /// <summary>
        /// Optional participant.
        /// </summary>
        private static readonly DependencyPropertyKey ParticipantPropertyKey =
            DependencyProperty.RegisterReadOnly("Participant", typeof(Participant), typeof(InformationMessage),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Optional participant.
        /// </summary>
        public static readonly DependencyProperty ParticipantProperty = ParticipantPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets optional participant.
        /// </summary>
        public Participant Participant
        {
            get { return (Participant)GetValue(ParticipantProperty); }
            private set { SetValue(ParticipantPropertyKey, value); }
        }

        /// <summary>
        /// Conversation IM configuration.
        /// </summary>
        private static readonly DependencyPropertyKey IMConfigPropertyKey =
            DependencyProperty.RegisterReadOnly("IMConfig", typeof(ConversationIMConfig), typeof(InformationMessage),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Conversation IM configuration.
        /// </summary>
        public static readonly DependencyProperty IMConfigProperty = IMConfigPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets conversation IM configuration.
        /// </summary>
        public ConversationIMConfig IMConfig
        {
            get { return (ConversationIMConfig)GetValue(IMConfigProperty); }
            private set { SetValue(IMConfigPropertyKey, value); }
        }

        /// <summary>
        /// Initialize a new instance of the InformationMessage class.
        /// </summary>
        /// <param name="timeStamp">The information message creation time.</param>
        /// <param name="informationType">The type of information message.</param>
        /// <param name="participant">The participant related to this message. Null if not used.</param>
        /// <param name="config">The IM configuration used for this message. Null if not used.</param>
        public InformationMessage(DateTime timeStamp, InformationMessageType informationType, Participant participant, ConversationIMConfig config)
            : base(timeStamp)
        {
            // Participant and config may be null when the information type does not use them, so
            // bindings on them must tolerate null.
            InformationType = informationType;
            Participant = participant;
            IMConfig = config;
        }
    }
}
