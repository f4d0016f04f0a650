using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Calculated Participant capabilities, based on conversation and participant state.
    /// </summary>
    public class ParticipantCapabilities : DependencyObject
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Registers a dependency property with the specified property name, property type , owner type.
        /// This is specific to read only dependency properties
        /// </summary>
        private static readonly DependencyPropertyKey DialPropertyKey =
           DependencyProperty.RegisterReadOnly("Dial",
                typeof(bool),
                typeof(ParticipantCapabilities),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Dial dependency property 
        /// </summary>
        public static readonly DependencyProperty DialProperty = DialPropertyKey.DependencyProperty;

        /// <summary>
        /// Registers a dependency property with the specified property name, property type , owner type.
        /// This is specific to read only dependency properties
        /// </summary>
        private static readonly DependencyPropertyKey MergeToConferencePropertyKey =
           DependencyProperty.RegisterReadOnly("MergeToConference",
                typeof(bool),
                typeof(ParticipantCapabilities),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the MergeToConference dependency property 
        /// </summary>
        public static readonly DependencyProperty MergeToConferenceProperty = MergeToConferencePropertyKey.DependencyProperty;

        /// <summary>
        /// Registers a dependency property with the specified property name, property type , owner type.
        /// This is specific to read only dependency properties
        /// </summary>
        private static readonly DependencyPropertyKey SetVoiceMediaAddressPropertyKey =
           DependencyProperty.RegisterReadOnly("SetVoiceMediaAddress",
                typeof(bool),
                typeof(ParticipantCapabilities),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the SetVoiceMediaAddress dependency property 
        /// </summary>
        public static readonly DependencyProperty SetVoiceMediaAddressProperty = SetVoiceMediaAddressPropertyKey.DependencyProperty;

        /// <summary>
        /// Registers a dependency property with the specified property name, property type , owner type.
        /// This is specific to read only dependency properties
        /// </summary>
        private static readonly DependencyPropertyKey RemovePropertyKey =
           DependencyProperty.RegisterReadOnly("Remove",
                typeof(bool),
                typeof(ParticipantCapabilities),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the Remove dependency property 
        /// </summary>
        public static readonly DependencyProperty RemoveProperty = RemovePropertyKey.DependencyProperty;

        /// <summary>
        /// Returns the value of Dial  dependency property
        /// </summary>
        public bool Dial
        {
            get { return (bool)this.GetValue(DialProperty); }
            private set { this.SetValue(DialPropertyKey, value); }
        }

        /// <summary>
        /// Returns the value of MergeToConference  dependency property
        /// </summary>
        public bool MergeToConference
        {
            get { return (bool)this.GetValue(MergeToConferenceProperty); }
            private set { this.SetValue(MergeToConferencePropertyKey, value); }
        }

        /// <summary>
        /// Returns the value of SetVoiceMediaAddress  dependency property
        /// </summary>
        public bool SetVoiceMediaAddress
        {
            get { return (bool)this.GetValue(SetVoiceMediaAddressProperty); }
            private set { this.SetValue(SetVoiceMediaAddressPropertyKey, value); }
        }

        /// <summary>
        /// Returns the value of Remove  dependency property
        /// </summary>
        public bool Remove
        {
            get { return (bool)this.GetValue(RemoveProperty); }
            private set { this.SetValue(RemovePropertyKey, value); }
        }

        /// <summary>
        /// Determines all capabilities for the given participant.
        /// </summary>
        internal void Update(Participant participant)
        {
            // Read once up front so every branch below decides from the same media state.
            MediaState mediaState = participant.GetVoiceMediaState();

            // Branch order matters: the local participant is checked first, then a missing
            // conversation, then consult state, so a later branch never sees those cases.
            if (participant is LocalParticipant)
            {
                Dial = false;
                Remove = false;
                SetVoiceMediaAddress = false;
            }
            else if (participant.conversation == null)
            {
                // With no conversation the participant can still be removed or given an audio
                // address, but not dialed.
                Dial = false;
                Remove = true;
                SetVoiceMediaAddress = true;
            }
            else 
                if (participant.InConsultConversation)
            {
                Dial = false;
                Remove = true;
                SetVoiceMediaAddress = false;
                // Merging is offered only once the consult leg's voice media is Active; any other
                // state turns it off.
                if (mediaState == MediaState.Active)
                {
                    log.Info("Activating the merge to conference capability");
                    MergeToConference = true;
                }
                else
                {
                    log.Info("De-activating the merge to conference capability 1");
                    MergeToConference = false;
                }
            }
            else if (participant.conversation.consultAVConversation != null)
            {
                // While a consult call hangs off this conversation, dialing and merging are both
                // blocked for its participants.
                Dial = false;

                log.Info("De-activating the merge to conference capability 2");
                MergeToConference = false;
                switch (mediaState)
                {
                    // Participants with live or connecting media can be neither removed nor
                    // re-addressed until their media leaves these states.
                    case MediaState.Active:
                    case MediaState.Pending:
                    case MediaState.Passive:
                        Remove = false;
                        SetVoiceMediaAddress = false;
                        break;
                    default:
                        Remove = true;
                        SetVoiceMediaAddress = true;
                        break;
                }
            }
            else
            {
                log.Info("De-activating the merge to conference capability 3");
                MergeToConference = false;

                // Always true here, since a null conversation was handled earlier; without that
                // branch this guard would leave Dial, Remove and SetVoiceMediaAddress unchanged.
                if (participant.conversation != null)
                {
                    switch (mediaState)
                    {
                        // Same rule as the consult case: Active, Pending and Passive media lock
                        // all three capabilities off.
                        case MediaState.Active:
                        case MediaState.Pending:
                        case MediaState.Passive:
                            Dial = false;
                            Remove = false;
                            SetVoiceMediaAddress = false;
                            break;
                        default:
                            if (participant.IsIMParticipant())
                            {
                                //If the conversation is IM but conversation.IsIMConversation() is false, then the
                                //conversation is MCM enabled. Thus, RemoveParticipants capability can be determined from the
                                //conversation's capabilities.
                                Dial = true;
                                // For chat participants removal depends on what the conversation
                                // allows rather than always being granted.
                                Remove = participant.conversation.Capabilities.RemoveParticipants;
                                SetVoiceMediaAddress = true;
                            }
                            else
                            {
                                Dial = true;
                                Remove = true;
                                SetVoiceMediaAddress = true;
                            }
                            break;
                    }
                }
            }
            // Guarded so the multi-line ToString is built only when debug logging is on.
            if (log.IsDebugEnabled) log.Debug(ToString());
        }

        /// <summary>
        /// Makes all capabilities false.
        /// </summary>
        internal void Clear()
        {
            // Resets all four flags, including MergeToConference, which some Update branches never
            // touch.
            Dial = false;
            log.Info("De-activating the merge to conference capability 4");
            MergeToConference = false;
            Remove = false;
            SetVoiceMediaAddress = false;
            if (log.IsDebugEnabled) log.Debug(ToString());
        }

        /// <summary>
        /// Compiles a string representing the current state of these capabilities.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // One flag per line, so the debug log shows the full capability set in a single entry.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("-- Participant Capabilities --");
            sb.AppendLine("Dial                 : " + Dial);
            sb.AppendLine("MergeToConference    : " + MergeToConference);
            sb.AppendLine("Remove               : " + Remove);
            sb.AppendLine("SetVoiceMediaAddress : " + SetVoiceMediaAddress);
            return sb.ToString();
        }
    }
}
