using System;
using System.Linq;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
using adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// VoiceMail Communication Event
    /// </summary>
    public class VoiceMailEvent : CommunicationEvent
    {
        #region enums

        /// <summary>
        /// Download state of the voicemail.
        /// </summary>
        public enum VoiceMailEventState
        {
            /// <summary>
            /// Active
            /// </summary>
            Active,

            /// <summary>
            /// Download Failed
            /// </summary>
            DownloadFailed,

            /// <summary>
            /// Downloaded
            /// </summary>
            Downloaded,

            /// <summary>
            /// Download not started
            /// </summary>
            DownloadNotStarted,

            /// <summary>
            /// Download in progress
            /// </summary>
            Downloading,

            /// <summary>
            /// Message has been recieved by client.
            /// </summary>
            Received
        }

        /// <summary>
        /// Message Importance of the voicemail.
        /// </summary>
        public enum VoiceMailImportance
        {
            /// <summary>
            /// Message has high importance.
            /// </summary>
            High,

            /// <summary>
            /// Message has normal importance.
            /// </summary>
            Normal,

            /// <summary>
            /// Message has low importance.
            /// </summary>
            Low
        }

        /// <summary>
        /// Security of voicemail.
        /// </summary>
        public enum VoiceMailSensitivity
        {
            /// <summary>
            /// Message is Private.
            /// </summary>
            Private,

            /// <summary>
            /// Message is Confidential.
            /// </summary>
            Confidential,

            /// <summary>
            /// Message is Normal.
            /// </summary>
            Normal
        }

        /// <summary>
        /// The list of possible states for a message player.
        /// </summary>
        public enum MessagePlayerState
        {
            /// <summary>
            /// A request to open the connection with the media was placed in the message player but not completed.
            /// </summary>
            Initializing,

            /// <summary>
            /// The connection with the streaming media is open and properties are available but the player is still trying to acquire enough data to start playing.
            /// </summary>
            Buffering,

            /// <summary>
            /// The player is playing back the media successfully.
            /// </summary>
            Playing,

            /// <summary>
            /// Presentation of the content has been paused pending another command.
            /// </summary>
            Paused,

            /// <summary>
            /// The player has completed any requested content presentation, the position of the playback is reset to the start of the content.
            /// </summary>
            Stopped,

            /// <summary>
            /// The player has encountered an error in playing the message.
            /// </summary>
            Error,
            
            /// <summary>
            /// The player has closed the message.
            /// </summary>
            Closed,

            /// <summary>
            /// No state the message player sets fits this one; only
            /// HistoryEventFeatureVisibilityConverter tests it, and nothing sets it.
            /// </summary>
            Readed
        }

        /// <summary>
        /// The reason a message player is in a state
        /// </summary>
        public enum MessagePlayerStateReason
        {
            /// <summary>
            /// The reason is unknown.
            /// Scenario: This would happen if the phone did not specify a reason.
            /// </summary>
            Unknown,

            /// <summary>
            /// The player is in a state for which the logic does not set a reason.
            /// </summary>
            NotSet,
            
            /// <summary>
            /// The player is in an error state.
            /// </summary>
            Error,

            /// <summary>
            /// Playback of the message has completed.
            /// </summary>
            PlaybackEndedEndOfMedia,

            /// <summary>
            /// The user chose to stop the playback.
            /// </summary>
            PlaybackEndedUserActionStopped,

            /// <summary>
            /// The user chose to pause the playback.
            /// </summary>
            PlaybackEndedUserActionPaused,

            /// <summary>
            /// The user chose to close the message.
            /// </summary>
            PlaybackEndedUserActionClosed,

            /// <summary>
            /// Playback has ended because the device has been closed.
            /// Scenario: This could happen if the phone reset.
            /// </summary>
            PlaybackEndedDeviceClosed,

            /// <summary>
            /// Playback has ended because the session has been closed.
            /// Scenario: This could happen if the user closed the client.
            /// </summary>
            PlaybackEndedSessionClosed,

            /// <summary>
            /// Playback has ended because of an error.
            /// </summary>
            PlaybackEndedError,
        }
        #endregion

        /// <summary>
        /// MessageID Identifier of the VoiceMail message.  Used for playing voicemails.
        /// </summary>
        public string MessageId
        {
            get
            {
                // Returns null until a value is set, since the property is registered with a null
                // default.
                return (string)GetValue(MessageIdProperty);
            }
            set
            {
                // Play compares this value with the player's MessageId to decide whether to resume
                // or reopen, so any change here changes which message later commands act on.
                SetValue(MessageIdProperty, value);
            }
        }
        /// <summary>
        /// Identifies MessagID DependencyProperty to support data binding to the property
        /// </summary>
        public static readonly DependencyProperty MessageIdProperty =
            DependencyProperty.Register("MessageId", typeof(string), typeof(VoiceMailEvent), new UIPropertyMetadata(null));


        /// <summary>
        /// Status of the VoiceMail message.
        /// </summary>
        public VoiceMailEventState DownloadStatus
        {
            get
            {
                // The cast relies on a value having been assigned. Both constructors assign one
                // through Update before any caller can read it.
                return (VoiceMailEventState)GetValue(StatusProperty);
            }
            protected set
            {
                // Writes go through the private key, so bindings and outside code can read
                // DownloadStatus but cannot set it. Only this class and its subclasses can change
                // it.
                SetValue(StatusPropertyKey, value);
            }
        }
        /// <summary>
        /// Key identifying DownloadStatus DependencyPropertyKey to support data binding to the property
        /// </summary>
        private static readonly DependencyPropertyKey StatusPropertyKey =
            DependencyProperty.RegisterReadOnly("DownloadStatus", typeof(VoiceMailEventState), typeof(VoiceMailEvent), new UIPropertyMetadata(VoiceMailEventState.Active));
        /// <summary>
        /// Identifies DownloadStatus DependencyProperty to support data binding to the property
        /// </summary>
        public static readonly DependencyProperty StatusProperty = StatusPropertyKey.DependencyProperty;


        /// <summary>
        /// Message importance of the VoiceMail message.
        /// </summary>
        public VoiceMailImportance Importance
        {
            get
            {
                // Like DownloadStatus, this value is always assigned by Update in both
                // constructors before it is read.
                return (VoiceMailImportance)GetValue(ImportanceProperty);
            }
            protected set
            {
                // Setting Importance does not update Priority. Update sets Priority right after
                // this, and any other code that sets Importance has to do the same.
                SetValue(ImportancePropertyKey, value);
            }
        }
        /// <summary>
        /// Key identifying Importance DependencyPropertyKey to support data binding to the property
        /// </summary>
        private static readonly DependencyPropertyKey ImportancePropertyKey =
            DependencyProperty.RegisterReadOnly("Importance", typeof(VoiceMailImportance), typeof(VoiceMailEvent), new UIPropertyMetadata(VoiceMailImportance.High));
        /// <summary>
        /// Identifies Importance DependencyProperty to support data binding to the property
        /// </summary>
        public static readonly DependencyProperty ImportanceProperty = ImportancePropertyKey.DependencyProperty;


        /// <summary>
        /// Message sensitivity of the VoiceMail message.
        /// </summary>
        public VoiceMailSensitivity Sensitivity
        {
            get
            {
                return (VoiceMailSensitivity)GetValue(SensitivityProperty);
            }
            protected set
            {
                SetValue(SensitivityPropertyKey, value);
            }
        }
        /// <summary>
        /// Key identifying Sensitivity DependencyPropertyKey to support data binding to the property
        /// </summary>
        private static readonly DependencyPropertyKey SensitivityPropertyKey =
            DependencyProperty.RegisterReadOnly("Sensitivity", typeof(VoiceMailSensitivity), typeof(VoiceMailEvent), new UIPropertyMetadata(VoiceMailSensitivity.Private));
        /// <summary>
        /// Identifies Sensitivity DependencyProperty to support data binding to the property
        /// </summary>
        public static readonly DependencyProperty SensitivityProperty = SensitivityPropertyKey.DependencyProperty;


        /// <summary>
        /// Is the VoiceMail message secured?
        /// True if the message is to be secured.  False is not.
        /// </summary>
        public bool Secure
        {
            get
            {
                // Update in both constructors always writes a value from the service details.
                return (bool)GetValue(SecureProperty);
            }
            protected set
            {
                SetValue(SecurePropertyKey, value);
            }
        }
        /// <summary>
        /// Key identifying Secure DependencyPropertyKey to support data binding to the property
        /// </summary>
        private static readonly DependencyPropertyKey SecurePropertyKey =
            DependencyProperty.RegisterReadOnly("Secure", typeof(bool), typeof(VoiceMailEvent), new UIPropertyMetadata(false));
        /// <summary>
        /// Identifies Secure DependencyProperty to support data binding to the property
        /// </summary>
        public static readonly DependencyProperty SecureProperty = SecurePropertyKey.DependencyProperty;


        /// <summary>
        /// Is the VoiceMail message encrypted?
        /// True if the message is to be encrypted.  False is not.
        /// </summary>
        public bool Encrypted
        {
            get
            {
                return (bool)GetValue(EncryptedProperty);
            }
            protected set
            {
                SetValue(EncryptedPropertyKey, value);
            }
        }
        /// <summary>
        /// Key identifying Encrypted DependencyPropertyKey to support data binding to the property
        /// </summary>
        private static readonly DependencyPropertyKey EncryptedPropertyKey =
            DependencyProperty.RegisterReadOnly("Encrypted", typeof(bool), typeof(VoiceMailEvent), new UIPropertyMetadata(false));
        /// <summary>
        /// Identifies Encrypted DependencyProperty to support data binding to the property
        /// </summary>
        public static readonly DependencyProperty EncryptedProperty = EncryptedPropertyKey.DependencyProperty;


        /// <summary>
        /// The last reported state of the message player.
        /// Query this property to know if a message is playing.
        /// </summary>
        public MessagePlayerState PlayerState
        {
            // Before any player update arrives, this reads Closed, the registered default. Every
            // player command except Play and CloseMessage treats that as "not playing" and throws.
            get { return (MessagePlayerState)GetValue(PlayerStateProperty); }
            internal set
            {
                // The internal setter lets the player's event handling in this assembly push state
                // here, while bindings can only read it.
                SetValue(PlayerStatePropertyKey, value);
            }
        }

        /// <summary>
        /// Key identifying PlayerState DependencyPropertyKey to support data binding to the property.
        /// </summary>
        internal static readonly DependencyPropertyKey PlayerStatePropertyKey = DependencyProperty.RegisterReadOnly("PlayerState", typeof(MessagePlayerState), typeof(VoiceMailEvent), new UIPropertyMetadata(MessagePlayerState.Closed));
        
        /// <summary>
        /// Identifies PlayerState DependencyProperty to support data binding to the property.
        /// </summary>
        public static readonly DependencyProperty PlayerStateProperty = PlayerStatePropertyKey.DependencyProperty;


        /// <summary>
        /// The reason why a player is in a particular state, i.e. why is the player in an error state or why is it stopped.
        /// </summary>
        public MessagePlayerStateReason PlayerStateReason
        {
            // Defaults to NotSet until the player reports a reason.
            get { return (MessagePlayerStateReason)GetValue(PlayerStateReasonProperty); }
            internal set
            {
                SetValue(PlayerStateReasonPropertyKey, value);
            }
        }

        /// <summary>
        /// Key identifying PlayerStateReason DependencyPropertyKey to support data binding to the property.
        /// </summary>
        internal static readonly DependencyPropertyKey PlayerStateReasonPropertyKey = DependencyProperty.RegisterReadOnly("PlayerStateReason", typeof(MessagePlayerStateReason), typeof(VoiceMailEvent), new UIPropertyMetadata(MessagePlayerStateReason.NotSet));
        
        /// <summary>
        /// Identifies PlayerStateReason DependencyProperty to support data binding to the property.
        /// </summary>
        public static readonly DependencyProperty PlayerStateReasonProperty = PlayerStateReasonPropertyKey.DependencyProperty;


        /// <summary>
        /// The last knonwn position of the message player in ms.
        /// </summary>
        public long LastKnownPosition
        {
            // Defaults to 0L. The default has to be a long literal because an int 0 would not
            // match the registered long type.
            get { return (long)GetValue(LastKnownPositionProperty); }
            internal set { SetValue(LastKnownPositionPropertyKey, value); }
        }

        /// <summary>
        /// Key identifying LastKnownPosition DependencyPropertyKey to support data binding to the property.
        /// </summary>
        internal static readonly DependencyPropertyKey LastKnownPositionPropertyKey = DependencyProperty.RegisterReadOnly("LastKnownPosition", typeof(long), typeof(VoiceMailEvent), new UIPropertyMetadata(0L));
        
        /// <summary>
        /// Identifies LastKnownPosition DependencyProperty to support data binding to the property.
        /// </summary>
        public static readonly DependencyProperty LastKnownPositionProperty = LastKnownPositionPropertyKey.DependencyProperty;


        /// <summary>
        /// The time stamp of event when the player state was last updated.
        /// </summary>
        public DateTime PlayerStateTimestamp
        {
            // The empty metadata leaves the default at default(DateTime) until the first player
            // update.
            get { return (DateTime)GetValue(PlayerStateTimestampProperty); }
            internal set { SetValue(PlayerStateTimestampPropertyKey, value); }
        }

        /// <summary>
        /// Key identifying PlayerStateTimestamp DependencyPropertyKey to support data binding to the property.
        /// </summary>
        internal static readonly DependencyPropertyKey PlayerStateTimestampPropertyKey = DependencyProperty.RegisterReadOnly("PlayerStateTimestamp", typeof(DateTime), typeof(VoiceMailEvent), new UIPropertyMetadata());
        /// <summary>
        /// Identifies PlayerStateTimestamp DependencyProperty to support data binding to the property.
        /// </summary>
        public static readonly DependencyProperty PlayerStateTimestampProperty = PlayerStateTimestampPropertyKey.DependencyProperty;


        #region constructors

        /// <summary>
        /// Runs the base constructor and then Update, so every voicemail property holds a converted
        /// value by the time the constructor returns. An unmapped service enum makes Update throw,
        /// and construction fails with it.
        /// </summary>
        internal VoiceMailEvent(Event adaptorEvent, ServicesClient client) : base(adaptorEvent, client)
        {
            Update(adaptorEvent);
        }

        /// <summary>
        /// Same as the other constructor, but for events delivered through the callback listener
        /// rather than a service client call.
        /// </summary>
        internal VoiceMailEvent(adaptor.CallbackListeners.CommunicationHistoryService.Event adaptorEvent, ServicesClient client) : base(adaptorEvent, client)
        {
            Update(adaptorEvent);
        }
        #endregion

        /// <summary>
        /// Update the existing VoiceMailEvent with updated values from a CommunicationHistoryService Event
        /// </summary>
        /// <param name="adaptorEvent">
        /// The updated CommunicationHistoryService Event that contains updated values
        /// </param>
        internal override void Update(adaptor.CallbackListeners.CommunicationHistoryService.Event adaptorEvent)
        {
            // The base update runs first so the shared event fields are current before the
            // voicemail-specific fields are applied.
            base.Update(adaptorEvent);
            // Fails if voicemailDetails is null. Every event passed here is assumed to be a
            // voicemail event.
            MessageId = adaptorEvent.voicemailDetails.messageId.ToString();
            DownloadStatus = Convert(adaptorEvent.voicemailDetails.downloadStatus);
            Importance = Convert(adaptorEvent.voicemailDetails.importance);
            // Must come after Importance is set, because Priority is derived from the converted
            // Importance and not from the raw service value.
            Priority = Convert(Importance);
            Sensitivity = Convert(adaptorEvent.voicemailDetails.sensitivity);
            Secure = adaptorEvent.voicemailDetails.secure;
            Encrypted = adaptorEvent.voicemailDetails.encrypted;
        }

        /// <summary>
        /// Update the existing VoiceMailEvent with updated values from a CommunicationHistoryService Event
        /// </summary>
        /// <param name="adaptorEvent">
        /// The updated CommunicationHistoryService Event that contains updated values
        /// </param>
        internal override void Update(adaptor.ServiceClients.CommunicationHistoryService.Event adaptorEvent)
        {
            base.Update(adaptorEvent);
            // Mirrors the callback-listener overload. Keep both overloads in step when fields are
            // added.
            MessageId = adaptorEvent.voicemailDetails.messageId.ToString();
            DownloadStatus = Convert(adaptorEvent.voicemailDetails.downloadStatus);
            Importance = Convert(adaptorEvent.voicemailDetails.importance);
            // Must come after Importance is set, because Priority is derived from the converted
            // Importance.
            Priority = Convert(Importance);
            Sensitivity = Convert(adaptorEvent.voicemailDetails.sensitivity);
            Secure = adaptorEvent.voicemailDetails.secure;
            Encrypted = adaptorEvent.voicemailDetails.encrypted;
        }

        #region Voice Mail Player Commands

        /// <summary>
        /// Calls play on the event's message id.
        /// </summary>
        /// <param name="startPosition">The start position of the message</param>
        public void Play(long startPosition)
        {
            // Reuses the open player session only when it already holds this message and is not
            // closed. Otherwise the player opens this message from scratch, which replaces
            // whatever was loaded.
            if (ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId && ServicesClient.Instance.CommunicationEventManager.MessagePlayer.Status != Status.Closed)
            {
                // Resumes or seeks within the open message at startPosition.
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.Play(startPosition);
            }
            else
            {
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.OpenAndPlay(MessageId, startPosition);
            }
        }

        /// <summary>
        /// Pause message playback.
        /// </summary>
        public void PauseMessage()
        {
            // Pause needs this event to be Playing or Buffering and to be the message currently
            // loaded in the shared player. Paused is not accepted, so pausing twice throws.
            if ((PlayerState == MessagePlayerState.Playing || PlayerState == MessagePlayerState.Buffering) && 
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId)
            {
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.Pause();
            }
            else
            {
                // Thrown for both causes: the wrong state, or a different message loaded in the
                // player.
                throw new InvalidOperationException("Cannot pause non-playing message");
            }
        }

        /// <summary>
        /// Stops message playback.
        /// </summary>
        public void StopMessage()
        {
            // Stop accepts Paused as well as Playing and Buffering. It still requires the shared
            // player to hold this message.
            if ((PlayerState == MessagePlayerState.Playing || PlayerState == MessagePlayerState.Buffering || PlayerState == MessagePlayerState.Paused) &&
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId)
            {
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.Stop();
            }
            else
            {
                // This throws a plain Exception, not InvalidOperationException, so callers that
                // catch only InvalidOperationException will not catch it.
                throw new Exception("Cannot stop stopped message");
            }
        }

        /// <summary>
        /// Moves the message playback backwards.
        /// </summary>
        public void RewindMessage()
        {
            // Rewind, fast forward and both section skips share the same guard as Stop: an active
            // or paused state, and this message loaded in the player.
            if ((PlayerState == MessagePlayerState.Playing || PlayerState == MessagePlayerState.Buffering || PlayerState == MessagePlayerState.Paused) &&
                                                            ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId)
            {
                // The step size is chosen by the player, not passed from here.
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.SkipBackwardTime();
            }
            else
            {
                throw new Exception("Cannot rewind stopped message");
            }
        }

        /// <summary>
        /// Moves the message playback forwards.
        /// </summary>
        public void FastforwordMessage()
        {
            if ((PlayerState == MessagePlayerState.Playing || PlayerState == MessagePlayerState.Buffering || PlayerState == MessagePlayerState.Paused)
                                                && ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId)
            {
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.SkipForwardTime();
            }
            else
            {
                throw new Exception("Cannot fast forward stopped message");
            }
        }

        /// <summary>
        /// Move the message playback to the previous section.
        /// </summary>
        public void SkipToPrevSection()
        {
            if ((PlayerState == MessagePlayerState.Playing || PlayerState == MessagePlayerState.Buffering || PlayerState == MessagePlayerState.Paused)
                                                    && ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId)
            {
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.SkipBackwardPart();
            }
            else
            {
                throw new Exception("Cannot skip back stopped message");
            }
        }

        /// <summary>
        /// Move the message playback to next section.
        /// </summary>
        public void SkipToNextSection()
        {
            if ((PlayerState == MessagePlayerState.Playing || PlayerState == MessagePlayerState.Buffering || PlayerState == MessagePlayerState.Paused)
                                                    && ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId)
            {
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.SkipForwardPart();
            }
            else
            {
                throw new Exception("Cannot skip forward stopped message");
            }
        }

        /// <summary>
        /// Close current message
        /// </summary>
        public void CloseMessage()
        {
            // Close checks only that this message is loaded in the player, not its state, so it
            // can be called on a message that is already stopped or paused.
            if (ServicesClient.Instance.CommunicationEventManager.MessagePlayer.MessageId == MessageId)
            {
                ServicesClient.Instance.CommunicationEventManager.MessagePlayer.Close();
            }
            else
            {
                throw new InvalidOperationException("Cannot close message as it is not the current message.");
            }
        }
        #endregion

        #region Conversion functions
        /// <summary>
        /// Converts the CommunicationHistoryService.VoiceMailDownloadState to VoiceMail.VoiceMailEventState.
        /// </summary>
        /// <param name="adaptorEventSubType">the CommunicationHistoryService.VoiceMailDownloadState</param>
        /// <returns>the corresponding VoiceMail.VoiceMailEventState</returns>
        public static VoiceMailEventState Convert(VoiceMailDownloadState adaptorEventSubType)
        {
            // Received and Active have no service counterpart here, so those states are never
            // produced by this conversion.
            switch (adaptorEventSubType)
            {
                case VoiceMailDownloadState.DOWNLOADED:
                    return VoiceMailEventState.Downloaded;

                case VoiceMailDownloadState.DOWNLOAD_FAILED:
                    return VoiceMailEventState.DownloadFailed;

                case VoiceMailDownloadState.DOWNLOADING:
                    return VoiceMailEventState.Downloading;

                case VoiceMailDownloadState.DOWNLOAD_NOT_STARTED:
                    return VoiceMailEventState.DownloadNotStarted;

                default:
                    // Any unmapped service value throws. The message names the enum type, not the
                    // offending value.
                    throw new ArgumentException("Unsupported Voice Mail Event state " + adaptorEventSubType.GetType().ToString());
            }
        }

        /// <summary>
        /// Converts the CommunicationHistoryService.VoiceMailDownloadState to VoiceMail.VoiceMailEventState.
        /// </summary>
        /// <param name="adaptorEventSubType">the CommunicationHistoryService.VoiceMailDownloadState</param>
        /// <returns>the corresponding VoiceMail.VoiceMailEventState</returns>
        public static VoiceMailEventState Convert(ServiceAdaptors.CallbackListeners.CommunicationHistoryService.VoiceMailDownloadState adaptorEventSubType)
        {
            // Same mapping as the service-client overload, for the callback-listener enum type.
            // Keep the two in sync.
            switch (adaptorEventSubType)
            {
                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailDownloadState.DOWNLOADED:
                    return VoiceMailEventState.Downloaded;

                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailDownloadState.DOWNLOAD_FAILED:
                    return VoiceMailEventState.DownloadFailed;

                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailDownloadState.DOWNLOADING:
                    return VoiceMailEventState.Downloading;

                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailDownloadState.DOWNLOAD_NOT_STARTED:
                    return VoiceMailEventState.DownloadNotStarted;

                default:
                    throw new ArgumentException("Unsupported Voice Mail Event state " + adaptorEventSubType.GetType().ToString());
            }

        }

        /// <summary>
        /// Converts the CommunicationHistoryService.VoiceMailMessageImportance to VoiceMail.VoiceMailImportance.
        /// </summary>
        /// <param name="adaptorVoiceMailImportance">the CommunicationHistoryService.VoiceMailMessageImportance</param>
        /// <returns>the corresponding VoiceMail.VoiceMailImportance</returns>
        public static VoiceMailImportance Convert(VoiceMailMessageImportance adaptorVoiceMailImportance)
        {
            // Maps by name, not by numeric value. The local enum orders High, Normal, Low, so
            // casting between the types would be wrong.
            switch (adaptorVoiceMailImportance)
            {
                case VoiceMailMessageImportance.HIGH:
                    return VoiceMailImportance.High;

                case VoiceMailMessageImportance.LOW:
                    return VoiceMailImportance.Low;

                case VoiceMailMessageImportance.NORMAL:
                    return VoiceMailImportance.Normal;

                default:
                    throw new ArgumentException("Unsupported Voice Mail Importance state" + adaptorVoiceMailImportance.GetType().ToString());
            }
        }

        /// <summary>
        /// Converts the CommunicationHistoryService.VoiceMailMessageImportance to VoiceMail.VoiceMailImportance.
        /// </summary>
        /// <param name="adaptorVoiceMailImportance">the CommunicationHistoryService.VoiceMailMessageImportance</param>
        /// <returns>the corresponding VoiceMail.VoiceMailImportance</returns>
        public static VoiceMailImportance Convert(ServiceAdaptors.CallbackListeners.CommunicationHistoryService.VoiceMailMessageImportance adaptorVoiceMailImportance)
        {
            // Same name-based mapping, for the callback-listener enum type.
            switch (adaptorVoiceMailImportance)
            {
                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailMessageImportance.HIGH:
                    return VoiceMailImportance.High;

                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailMessageImportance.LOW:
                    return VoiceMailImportance.Low;

                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailMessageImportance.NORMAL:
                    return VoiceMailImportance.Normal;

                default:
                    throw new ArgumentException("Unsupported Voice Mail Importance state " + adaptorVoiceMailImportance.GetType().ToString());
            }
        }

        /// <summary>
        /// Converts the CommunicationHistoryService.VoiceMailMessageSensitivity to VoiceMail.VoiceMailSensitivity.
        /// </summary>
        /// <param name="adaptorVoiceMailSensitivity">the CommunicationHistoryService.VoiceMailMessageSensitivity</param>
        /// <returns>the corresponding VoiceMail.VoiceMailSensitivity</returns>
        public static VoiceMailSensitivity Convert(VoiceMailMessageSensitivity adaptorVoiceMailSensitivity)
        {
            // Name-based mapping. The local enum's order (Private, Confidential, Normal) need not
            // match the service type's order.
            switch (adaptorVoiceMailSensitivity)
            {
                case VoiceMailMessageSensitivity.CONFIDENTIAL:
                    return VoiceMailSensitivity.Confidential;

                case VoiceMailMessageSensitivity.NORMAL:
                    return VoiceMailSensitivity.Normal;

                case VoiceMailMessageSensitivity.PRIVATE:
                    return VoiceMailSensitivity.Private;

                default:
                    throw new ArgumentException("Unsupported Voice Mail Sensitivity state " + adaptorVoiceMailSensitivity.GetType().ToString());
            }
        }

        /// <summary>
        /// Converts the CommunicationHistoryService.VoiceMailMessageSensitivity to VoiceMail.VoiceMailSensitivity.
        /// </summary>
        /// <param name="adaptorVoiceMailSensitivity">the CommunicationHistoryService.VoiceMailMessageSensitivity</param>
        /// <returns>the corresponding VoiceMail.VoiceMailSensitivity</returns>
        public static VoiceMailSensitivity Convert(ServiceAdaptors.CallbackListeners.CommunicationHistoryService.VoiceMailMessageSensitivity adaptorVoiceMailSensitivity)
        {
            switch (adaptorVoiceMailSensitivity)
            {
                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailMessageSensitivity.CONFIDENTIAL:
                    return VoiceMailSensitivity.Confidential;

                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailMessageSensitivity.NORMAL:
                    return VoiceMailSensitivity.Normal;

                case adaptor.CallbackListeners.CommunicationHistoryService.VoiceMailMessageSensitivity.PRIVATE:
                    return VoiceMailSensitivity.Private;

                default:
                    throw new ArgumentException("Unsupported Voice Mail Sensitivity state " + adaptorVoiceMailSensitivity.GetType().ToString());
            }
        }

        /// <summary>
        /// Used by Update to derive Priority from Importance. Adding a new Importance value without
        /// a case here makes Update throw.
        /// </summary>
        internal static CommunicationEventPriority Convert(VoiceMailImportance importance)
        {
            switch (importance)
            {
                case VoiceMailImportance.High:
                    return CommunicationEventPriority.High;

                case VoiceMailImportance.Low:
                    return CommunicationEventPriority.Low;

                case VoiceMailImportance.Normal:
                    return CommunicationEventPriority.Normal;

                default:
                    throw new ArgumentException("Unexpected event priority");
            }
        }
        #endregion
    }
}
