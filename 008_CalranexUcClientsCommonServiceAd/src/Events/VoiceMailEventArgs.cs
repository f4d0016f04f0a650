using System;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Defines event information about voicemail Capabilities Updated event
    /// </summary> 
    public class VoiceMailCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Capabilities from on voicemail service
        /// </summary>
        private VoiceMailCapability[] capabilities;

        /// <summary>
        /// Initializes an instance of VoiceMailCapabilitiesUpdatedEventArgs.
        /// </summary>
        /// <param name="capabilities">voicemail service capabilities</param>
        public VoiceMailCapabilitiesUpdatedEventArgs(VoiceMailCapability[] capabilities)
        {
            // The array is stored as received, and may be null.
            this.capabilities = capabilities;
        }

        /// <summary>
        /// voicemail service capabilities.
        /// </summary>
        public VoiceMailCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines event information about voicemail message player event
    /// </summary> 
    public class VoiceMailMessagePlayerEventArgs : EventArgs
    {
        /// <summary>
        /// Event raised by VoicemailMessagePlayer
        /// </summary>
        private MessagePlayerEvent playEvent;

        /// <summary>
        /// Indicates Session started/changed by VoicemailMessagePlayer
        /// </summary>
        private MessagePlayerSession playerSession;

        /// <summary>
        /// message player capabilities
        /// </summary>
        private MessagePlayerCapability[] capabilities;

        /// <summary>
        /// Initializes an instance of VoiceMailMessagePlayerEventArgs.
        /// </summary>
        /// <param name="playEvent">VoicemailMessagePlayer event</param>
        /// <param name="playerSession">VoicemailMessagePlayer Session</param>
        /// <param name="capabilities">VoicemailMessagePlayer capabilities</param>
        public VoiceMailMessagePlayerEventArgs(MessagePlayerEvent playEvent, MessagePlayerSession playerSession, MessagePlayerCapability[] capabilities)
        {
            // The session is also read by the debug log in
            // VoiceMailCallbackService.onMessagePlayerEvent.
            this.playEvent = playEvent;
            this.playerSession = playerSession;
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Returns the event raised by VoicemailMessagePlayer.
        /// </summary>
        public MessagePlayerEvent PlayEvent
        {
            get { return this.playEvent; }
        }

        /// <summary>
        /// Returns Session started/changed by VoicemailMessagePlayer.
        /// </summary>
        public MessagePlayerSession PlayerSession
        {
            get { return this.playerSession; }
        }

        /// <summary>
        /// VoicemailMessagePlayerCapabilities.
        /// </summary>
        public MessagePlayerCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines event information about voicemail snapshot event
    /// </summary> 
    public class VoiceMailSnapshotEventArgs : EventArgs
    {      
        /// <summary>
        /// voice mail message counts
        /// </summary>
        private VoiceMailMessageCounts messageCounts;

        /// <summary>
        /// voicemail capabilities
        /// </summary>
        private VoiceMailCapability[] capabilities;

        /// <summary>
        /// Initializes an instance of VoiceMailSnapshotEventArgs.
        /// </summary>
        /// <param name="messageCounts">voicemail message counts</param>
        /// <param name="capabilities">voicemail capabilities</param>
        public VoiceMailSnapshotEventArgs(VoiceMailMessageCounts messageCounts, VoiceMailCapability[] capabilities)
        {
            // The counts object from the callback request is kept by reference, and the callback
            // service's debug log reads its four totals.
            this.messageCounts = messageCounts;
            this.capabilities = capabilities;
        }

        
        /// <summary>
        /// voice mail message counts.
        /// </summary>
        public VoiceMailMessageCounts MessageCounts
        {
            get { return this.messageCounts; }
        }

        /// <summary>
        /// voicemail capabilities
        /// </summary>
        public VoiceMailCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines event information about Message Player Volume Updated event
    /// </summary> 
    public class VoiceMailMessagePlayerVolumeUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Session ID
        /// </summary>
        private int sessionId;

        /// <summary>
        /// Message Player Volume
        /// </summary>
        private int volume;

        /// <summary>
        /// Initializes an instance of VoiceMailMessagePlayerVolumeUpdatedEventArgs.
        /// </summary>
        /// <param name="sessionId">VoiceMail MessagePlayer Session ID</param>
        /// <param name="volume">VoiceMail MessagePlayer Volume</param>
        public VoiceMailMessagePlayerVolumeUpdatedEventArgs(int sessionId, int volume)
        {
            // Session id and volume are plain ints copied at construction.
            this.sessionId = sessionId;
            this.volume = volume;
        }

        /// <summary>
        /// VoiceMail MessagePlayer Session ID
        /// </summary>
        public int SessionId
        {
            get { return this.sessionId; }
        }

        /// <summary>
        /// VoiceMail Message Playr Volume
        /// </summary>
        public int Volume
        {
            get { return this.volume; }
        }
    }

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
