using System;
using System.Runtime.InteropServices;

namespace Calranex.Uc.Clients.Common.WpfServicesClient
{
    /// <summary>
    /// Function types provided by the services client.
    /// </summary>
    public enum ServicesClientFunctionType
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so Config is 0 and
        /// WebConference is 10. Inserting or reordering members renumbers every later member.
        /// </summary>
        Config,
        Contact,
        VoiceAuthentication,
        Voice,
        Video,
        CommunicationHistory,
        Voicemail,
        PresenceAuthentication,
        Presence,
        InstantMessage,
        WebConference
    }

    /// <summary>
    /// Services client component state.
    /// </summary>
    public enum ServicesClientState
    {
        /// <summary>
        /// Starting is 0, so a default or uninitialized ServicesClientState reads as Starting
        /// rather than as a separate "not set" value.
        /// </summary>
        Starting,
        /// <summary>
        /// Per its own comment, Started covers the whole client and every enabled service, so a
        /// partial start is not Started.
        /// </summary>
        Started,                          // Signifies the entire services client has started executing, and all enabled services are operational.

        /// <summary>
        /// Stopping is 2 and Stopped is 3. The values run in lifecycle order from 0 to 3, with no
        /// member for a failed state.
        /// </summary>
        Stopping,
        Stopped,
    }

    /// <summary>
    /// State of a services client function.
    /// </summary>
    public enum ServicesClientFunctionState
    {
        Stopped,
        Starting,
        Started,
        Stopping,
        Inferred                          // Every adaptor of the function is running although the function was not started.
    }

    /// <summary>
    /// Log level of the services.
    /// </summary>
    public enum LogLevel
    {
        Default,
        Reduced,
        Verbose
    }
}

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Service that requires authentication
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum AuthenticatingService
    {
        /// <summary>
        /// Ldap is 0, so default(AuthenticatingService) is Ldap, not NotSet. Code that needs "no
        /// service" must assign NotSet explicitly.
        /// </summary>
        Ldap,
        /// <summary>
        /// Cucm is 1 here but 2 in ServerType, so a numeric cast between the two enums maps it to a
        /// different member.
        /// </summary>
        Cucm,
        Voicemail,
        /// <summary>
        /// NotSet sits in the middle with value 3, so Cup (4) and MeetingPlace (5) come after it.
        /// Appending new services keeps those values stable, but inserting before NotSet does not.
        /// </summary>
        NotSet,
        Cup,
        MeetingPlace
    }

    /// <summary>
    /// Call Forward State of a line
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum CallForwardState
    {
        /// <summary>
        /// The type is COM-visible and serializable, so the implicit numbers (ForwardToContact 0
        /// through Unknown 4) are what crosses those boundaries. Keep the order.
        /// </summary>
        ForwardToContact,
        ForwardToNumber,
        ForwardToVoiceMail,
        /// <summary>
        /// Disabled is 3 and Unknown is 4, so default(CallForwardState) is ForwardToContact, not
        /// Disabled or Unknown.
        /// </summary>
        Disabled,
        Unknown
    }

    /// <summary>
    /// Activity of a communication event
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum CommunicationEventActivity
    {
        /// <summary>
        /// Missed is 0 and is the default value. All (6) is a member of the same enum, so it can
        /// reach any code that switches on a single activity.
        /// </summary>
        Missed,
        Received,
        Placed,
        Active,
        Inactive,
        Future,
        /// <summary>
        /// All is the highest value, 6. New activities placed after it would keep the existing
        /// numbers, and ones placed before it would shift All.
        /// </summary>
        All
    }

    /// <summary>
    /// Communication Event priority
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum CommunicationEventPriority
    {
        /// <summary>
        /// High is 0, Low 1 and Normal 2, so numeric order is not rank order. Comparing priorities
        /// with &lt; or &gt; does not put Normal between High and Low.
        /// </summary>
        High,
        Low,
        Normal
    }

    /// <summary>
    /// Time group of a communication event
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum CommunicationEventTimeGroup
    {
        /// <summary>
        /// Values run 0 to 22 in declaration order: LastYear 0, Monday 6, Yesterday 9, Today 10,
        /// Tomorrow 11, Thursday 12, NextYear 21, Unknown 22.
        /// </summary>
        LastYear,
        EarlierThisYear,
        LastMonth,
        EarlierThisMonth,
        LastWeek,
        EarlierThisWeek,
        /// <summary>
        /// Monday to Wednesday (6 to 8) come before Yesterday and Today, and Thursday to Sunday (12
        /// to 15) come after Tomorrow. Weekday names are therefore not in weekday order by value.
        /// </summary>
        Monday,
        Tuesday,
        Wednesday,
        Yesterday,
        /// <summary>
        /// Today is 10, so every value below it names an earlier group and every group from
        /// Tomorrow (11) to NextYear (21) lies in the future.
        /// </summary>
        Today,
        Tomorrow,
        Thursday,
        Friday,
        Saturday,
        Sunday,
        LaterThisWeek,
        NextWeek,
        LaterThisMonth,
        NextMonth,
        LaterThisYear,
        NextYear,
        /// <summary>
        /// Unknown is last at 22 and is not 0, so default(CommunicationEventTimeGroup) is LastYear.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Communication event type
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum CommunicationEventType
    {
        /// <summary>
        /// Conversation is 0 and the default. IncomingPresenceSubscription is 3 and shares this
        /// type with call and meeting events.
        /// </summary>
        Conversation,
        Meeting,
        Voicemail,
        IncomingPresenceSubscription
    }

    /// <summary>
    /// Conference Mode
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ConferenceMode
    {
        /// <summary>
        /// Managed is 0, so default(ConferenceMode) is Managed.
        /// </summary>
        Managed,
        Unmanaged,
        CVO                               // No mode 009 sets means this; only Participant's dial checks test it.
    }

    /// <summary>
    /// Type of contacts based on source
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ContactSource
    {
        /// <summary>
        /// Contact is from directory search
        /// </summary>
        Directory,
        /// <summary>
        /// Contact is from recents
        /// </summary>
        Recent,
        /// <summary>
        /// Contact is from buddies
        /// </summary>
        Buddies
    }

    /// <summary>
    /// Type of contacts
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ContactType
    {
        /// <summary>
        /// Directory is 0 here and also 0 in ContactSource, but the two enums list different
        /// members after it. A cast between them only lines up for Directory.
        /// </summary>
        Directory,
        Federated,
        Personal,
        /// <summary>
        /// Unknown is 3 and last, so default(ContactType) is Directory, not Unknown.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Represents the acceptance state of a resource participant in a conversation.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ConversationAcceptanceState
    {
        /// <summary>
        /// Pending is 0, so a default ConversationAcceptanceState reads as Pending until it is set
        /// to Accepted (1) or Rejected (2).
        /// </summary>
        Pending,
        Accepted,
        Rejected,
    }

    /// <summary>
    /// Conversation Association Type
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ConversationAssociationType
    {
        /// <summary>
        /// None is 0 and the default, so a conversation with no attended transfer needs no
        /// assignment.
        /// </summary>
        None,
        /// <summary>
        /// AttendedTransferFrom (1) and AttendedTransferTo (2) name the two sides of one transfer,
        /// so each end of the pair carries the opposite member.
        /// </summary>
        AttendedTransferFrom,
        AttendedTransferTo,
    }

    /// <summary>
    /// Enumeration for Conversation Ended Reason
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ConversationEndedReason
    {
        /// <summary>
        /// Normal is 0 and the default. All GroupChat reasons follow Error (1), from
        /// GroupChatKicked 2 to GroupChatServerShutdown 7.
        /// </summary>
        Normal,
        Error,
        GroupChatKicked,
        GroupChatBanned,
        GroupChatDestroyed,
        GroupChatNowMembersOnly,
        GroupChatAffiliationChanged,
        GroupChatServerShutdown
    }

    /// <summary>
    /// Conversation state.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ConversationState
    {
        /// <summary>
        /// Started is 0, so a default ConversationState reads as Started. The values run 0 to 2 in
        /// lifecycle order, with Ended last.
        /// </summary>
        Started,
        Ending,
        Ended,
    }

    /// <summary>
    /// Line Device Availability
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum DeviceAvailability
    {
        /// <summary>
        /// Available is 0 and the default. Unknown is 3 and must be assigned explicitly.
        /// </summary>
        Available,
        NotAllowed,
        NotAvailable,
        Unknown,
    }

    /// <summary>
    /// Device State
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum DeviceState
    {
        /// <summary>
        /// OnHook is 0 here, while PhoneState puts OffHook at 0. A numeric cast between DeviceState
        /// and PhoneState swaps on-hook and off-hook.
        /// </summary>
        OnHook,
        OffHook,
        Unknown
    }

    /// <summary>
    /// Display Label Source
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum DisplayLabelSource
    {
        /// <summary>
        /// LineLabel is 0 and the default. DirectoryNumberWithPartition (2) is a separate choice
        /// from DirectoryNumber (1).
        /// </summary>
        LineLabel,
        DirectoryNumber,
        DirectoryNumberWithPartition,
        // No source 009 sets means these three; only DevicePhoneNumberDisplayNameConverter tests them.
        UseNA,
        UsePhoneLabel,
        UsePrimaryLineThenSecondary
    }

    /// <summary>
    /// Represents who initiated DND
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum DoNotDisturbInitiator
    {
        /// <summary>
        /// DND was initiated locally.
        /// </summary>
        LocallyInitiated,

        /// <summary>
        /// DND was initiated from another device on the network
        /// </summary>
        RemotelyInitiated,

        /// <summary>
        /// It is not known who initiated DND.
        /// Note, although a server can know who initiated DND, it is not currently used.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Represents DND state
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum DoNotDisturbState
    {
        /// <summary>
        /// DND is enabled.
        /// </summary>
        Enabled,

        /// <summary>
        /// DND is disabled.
        /// </summary>
        Disabled,

        /// <summary>
        /// DND state is unknown (ethier a server issue, or a lack of initialization from the server).
        /// </summary>
        Unknown
    }

    /// <summary>
    /// DTMF Character
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum DtmfCharacter
    {
        /// <summary>
        /// Values follow declaration order, so A is 0 and Zero is 4. The numeric value of a digit
        /// member is never the digit itself: Nine is 13, Pound 14 and Star 15.
        /// </summary>
        A,
        B,
        C,
        D,
        /// <summary>
        /// Converting a digit character to this enum needs a lookup or an offset. For example, '7'
        /// maps to Seven, which is 11, or 4 plus 7.
        /// </summary>
        Zero,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        /// <summary>
        /// Pound (14) comes before Star (15), so the enum order differs from the usual keypad
        /// order.
        /// </summary>
        Pound,
        Star,
    }

    /// <summary>
    /// Enumerates the possible error codes.
    /// </summary>
    /// <remarks>Each group of error codes corresponds to the component where the error occurred.</remarks>
    [Serializable]
    [ComVisible(true)]
    public enum ErrorCode
    {
        /// <summary>
        /// Unknown is 0, so default(ErrorCode) and any unset field read as Unknown. Every other
        /// code has an explicit value, and gaps between values are unused numbers.
        /// </summary>
        Unknown = 0,                                    // Unknown

        //Core Error ranges from 00 - 99
        SeriousError                = 10,               // Serious Error in Servicesstage
        /// <summary>
        /// Codes are assigned explicitly, so adding or moving members does not renumber existing
        /// ones. Values cross COM and serialization, so never change an existing number.
        /// </summary>
        RuntimeError                = 20,               // Runtime Error
        IOError                     = 30,               // IO Error
        JDOMError                   = 40,               // JDOM Error

        //ServicesStage Error ranges from 100 - 199
        ServiceNotInitialized                               = 100,   // Service not initialized
        ServiceInternalError                                = 101,   // Internal error inside Servicesstage
        CapabilityUnavailable                               = 102,   // The capability is no currently available
        InvalidClientID                                     = 103,   // Invalid clientID
        InvalidConversationId                               = 104,   // Invalid conversationId
        FeatureNotSupported                                 = 105,   // Feature not supported
        ClientNotSubscribed                                 = 106,   // Client not subscribed

        //Invalid Parameter Error ranges from 200 - 299
        InvalidParameter             = 200,             // Invalid parameter in method call

        //Callback Error ranges from 300 - 399
        FailedToSendCallback        = 300,              // Failed to send Callback to Client
        FailedHeartbeat             = 301,              // Failed Heartbeat


        // Service-specific errors.
        // Config Error ranges from 400 - 499
        FailedToGetConfiguration                            = 400,      // Failed to get the configuration

        //Contact Error ranges from 500 - 599
        SubscriptionAlreadyExists   = 500,              // Subcription already exists
        SubscriptionDoesNotExist    = 501,              // Subscription does not exist

        // Conversation errors.
        // Conversation Error ranges from 600 - 699
        InvalidLocalParticipant                             = 600,
        InvalidConversationType                             = 601,
        InvalidContactId                                    = 602,
        StartAudioConversationCapabilityNotAvailable        = 603,
        InvalidMerge                                        = 604,
        CannotSubcribeToService                             = 605,
        NoCallbackClientExists                              = 606,
        EndConversationCapabilityNotAvailable               = 607,
        MergeConversationCapabilityNotAvailable             = 608,
        AcceptConversationCapabilityNotAvailable            = 609,
        StartVideoConversationCapabilityNotAvailable        = 610,
        VideoSpecifiedWithoutAudio                          = 611,
        AddVideoMediaCapabilityNotAvailable                 = 612,
        RemoveVideoMediaCapabilityNotAvailable              = 613,
        StartInstantMessageConversationCapabilityNotAvailable = 614,
        MuteVideoCapabilityNotAvailable                     = 615,
        UnMuteVideoCapabilityNotAvailable                   = 616,
        NotSupportedMediaType                               = 617,
        InvalidRemoteParticipant                            = 618,
        AddParticipantsCapabilityNotAvailable               = 619,
        RemoveParticipantsCapabilityNotAvailable            = 620,
        InstantMessageConversationAlreadyInProgress         = 621,
        RejectConversationCapabilityNotAvailable            = 622,
        InvalidMediaState                                   = 623,
        MuteAudioCapabilityNotAvailable                     = 624,
        UnMuteAudioCapabilityNotAvailable                   = 625,
        UpdateIMConfigCapabilityNotAvailable                = 626,

        // Credential errors.
        // CredentialProvider Error ranges from 800 - 899
        DifferentCredentials        = 800,
        InvalidCredentials          = 801,

        // Core errors.
        FailedToConnect             = 802,   // Failed to connect to the services stage
        UserProfileNotMatching      = 803,   // User profiles of existing core does not match
        UserProfileInvalid          = 804,   // User Profile prehaps not created or deleted
        NoClientRegisteredWithProfile = 805, // Cannot delete active user profile
        SecurityKeyInvalid          = 806,
        CoreAlreadyRunning          = 807,   // Core is running
        InvalidLogLevel             = 808,   // Invalid Log level (or any enumeration)
        FailedToConnectInvalidServerVersion = 809,   // Failed to connect as the server version is not any of the // supported ones
        FailToRetrivedConfigurationFromServer = 810,
        SingleSignOnTGTSessionKeyNotAvailable = 811,
        InvalidCredentialSyncForSSODeployment = 812,
        CannotSetCredentialsForSSOEnabledService = 813,

        // Line errors.
        // Line Control Error ranges from 900 - 999
        InvalidLine                 = 900, // Invalid line
        /// <summary>
        /// InvalidDivert (901) and FailedToDivert (909) carry the same comment, as do
        /// InvalidIDivert (902) and FailedToIDivert (910). They are distinct values, so handlers
        /// must list both of each pair.
        /// </summary>
        InvalidDivert               = 901, // Divert of call failed
        InvalidIDivert              = 902, // IDivert of call failed
        FailedToSendDTMF            = 903, // Failed to send DTMF tones to remote end point
        ActiveCall                  = 904, // Call is active, cannot proceed
        IncompatibleJtapiVersion    = 905,
        CallError                   = 906,
        NoDeviceSelected            = 907,
        MobilityFailure             = 908, // General failure (enabling or disabling) for mobility/ office anywhere.
        FailedToDivert              = 909, // Divert of call failed
        FailedToIDivert             = 910, // IDivert of call failed
        FailedToHold                = 911, // Hold of call failed
        FailedToResume              = 912, // Resume of a held call failed
        FailedToPark                = 913, // Park failed
        ParkNumberUnavailable       = 914, // Specified Park number not available
        FailedToCompleteTransfer    = 915, // Failed to complete transfer.
        FailedToCancelTransfer      = 916, // Failed to cancel transfer.
        FailedToUnattendedTransfer  = 917, // Failed to do unattended transfer
        FailedToMerge               = 918, // Failed to merge calls.
        /// <summary>
        /// Per its comment, the limit behind MaxCallLimit is two established calls.
        /// </summary>
        MaxCallLimit                = 919,  // Failed to answer incoming call as there is already two established calls.
        CallPreservation            = 920,
        ConferenceResourceUnavailable = 921,
        ConferencePartyLimitReached = 922,
        InvalidConferenceParticipant = 923, // Invalid conference participant caller id.
        JtapiError                 = 924, // Jtapi error.
        InvalidCallForward       = 925,
        CallSetupAudioError       = 926,
        SoftphoneFeatureOnly = 927,
        CallStatisticsError = 928,
        CallStatisticsInvalidState = 929,
        NumberBusy = 930, // Number is busy on consult or blind transfer.

        //CUCM / Serviceability Server errors.
        // CUCM Error ranges from 1000 - 1099
        AuthenticationRequired           = 1000,    // Authentication with the CUCM server is required
        AdministratorActionRequired      = 1001,    // Administrator action is required to complete connection
        CTLResetRequired                 = 1002,    // Authentication failed on reset ctl
        CertificateEnrollmentFailed      = 1003,    // Failed to enroll SDL certificate

        // Utility errors.
        //File Error ranges from 1100 - 1199
        FileCouldNotBeRead          = 1100,    // File could not be read.

        //Device Provider
        // Device Provider server errors. Error ranges from 1200 - 1299
        InvalidDeviceProviderConfig     = 1200,
        DeviceProviderConnectFailure    = 1201,
        DeviceProviderUnexpectedHttpResponseCode = 1202,    // Device provider unexpected Http response code
        DeviceProviderHttpHeaderError   = 1203,    // Device provider http heaer error
        InvalidDeviceProviderType       = 1204, //Invalid device provider value
        DeviceProviderSSOServerUnreachable  = 1205, // SSO authentication is failed as SSO server is not reachable
        DeviceProviderUnreachableAfterSSORedirect = 1206, // Device provider is not reachable after SSO redirect
        DeviceProviderFailedToReadResponse = 1207, // Failed to read response from device provider
        DeviceProviderSSOEnabledError = 1208,

        //Device Selection errors.
        // Device selection server errors. Error ranges from 1300 - 1399
        DeviceNotSelectable = 1300, // Device unselectable
        UnknownSelectedDevice = 1301, // Device unselectable
        LineNotSelectable = 1302, // Line unselectable
        CtiNotAllowed = 1303, // Device unselectable
        UnknownDevice = 1304,
        UnknownLine = 1305,
        CtiSSODisabled = 1306, // As the CTI service does not allows SSO
        CtiSSOTokenExpired = 1307, // As the CTI SSO token got expired

        // History errors.
        // History Control Error ranges from 1400 - 1499
        HistoryEventsNotLoaded      = 1400, // History events not loaded yet
        HistoryEventInvalidID       = 1401, // Invalid history event ID specified
        HistoryEventOperationFailed = 1402, // General failure to perform an operation on a history event
        HistoryEventCannotBePurged  = 1403, // An instant message history event could not be purged

        // Config errors.
        // Config Error ranges from 1500 - 1599
        ConfigKeyInvalid            = 1500,    // The Configuration Key is invalid
        ConfigRegistryKeyInvalid    = 1501,    // RegistryKeyInvalid
        CUPConfigLoginFailed        = 1502,    // CUP Login Failed for Get All Config
        CUPGetAllConfigRequestFailed = 1503,    // Get all config request to CUP Failed

        // Directory errors.
        // Directory Error ranges from 1600 - 1649
        LdapAuthenticationFailed    = 1600, // The User has entered incorrect LDAP Directory Credentials
        LdapTimeLimitExceeded       = 1601, // LDAP timout
        LdapSizeLimitExceeded       = 1602, // LDAP size limit exceeded
        LdapBadDNConfiguration      = 1603,

        /// <summary>
        /// The contact group codes start at 1650, right after the directory range. They run without
        /// gaps up to ContactNotFound at 1656.
        /// </summary>
        AddContactToGroupsFailed    = 1650, // Failed to add contact to one or more groups
        RemoveContactFromGroupFailed = 1651, // Failed to remove contact from one or more groups
        AddGroupFailed              = 1652, // Failed to add a new contact group
        ContactAlreadyInGroup       = 1653, // Failed to add an existing contact to one or more groups because the contact already is a member
        GroupNotFound               = 1654, // Failed to map supplied group(s) to an existing contact group
        ContactNotPartOfGroup       = 1655, // Failed to remove contact from group because the contact does not belong to the group
        ContactNotFound             = 1656, // Failed to find contact by id
        /// <summary>
        /// This value is 1679, not 1657, so 1657 to 1678 are unassigned.
        /// </summary>
        AddContactFailedAsContactAlreadyExists = 1679, // Failed to Add Contact as contact already exists in buddy list and trying to add the same

        // Voicemail errors.
        // VoiceMail Error ranges from 1700 - 1749
        InvalidVoiceMessageId       = 1700, // Failed to find an existing voice message with an id corresponding to the one supplied.
        VoiceMailServerError        = 1701, // Failed to perform an operation on a voice message, due to an issue at API level or with the voicemail server generally.
        InvalidVoiceMessageIdForPurge = 1703, // Failed to find a voice message uniquely or by one with an id corresponding to the one supplied when recreating the  
        InvalidMessagePlayerSessionId = 1705, // FMessage Player returning invalid session error to the client applications
        VoiceMailServerNotSupported = 1710, // The voicemail server is not supported by the application
        VoiceMailServerNoFolder = 1720, // Unable to perform an operation due to the lack of a folder on the voicemail server.

        // Message player errors.
        // Message player Error ranges from 1750 - 1799
        MessagePlayerError                  = 1750, // General error in message player
        MessagePlayerOpenFailed             = 1751, // Error occurred during open
        MessagePlayerOpenNoSecureSupport    = 1752, // No secure messaging support for the voice message in open
        MessagePlayerOpenActiveSession      = 1753, // There is an active SMP session in open
        MessagePlayerBufferingFailed        = 1754, // General error occurred in buffering
        MessagePlayerBufferingDownload      = 1755, // Buffering failed due to HTTP download failure
        MessagePlayerBufferingDecrypt       = 1756, // Buffering failed due to decrypt error
        MessagePlayerBufferingTranscode     = 1757, // Buffering failed due to transcode error
        MessagePlayerCodecNotSupported      = 1758, // Codec is not supported in message player
        MessagePlayerDeviceFailed           = 1759, // General error occurred during device usage
        MessagePlayerDeviceNotSupported     = 1760, // The requested media device is not supported in current PC configuration
        MessagePlayerDeviceNotAvailable     = 1761, // The requested media device is not available because it is locked by other application
        MessagePlayerLoadFailed             = 1762, // General error occurred during load
        MessagePlayerPausePlayFailed        = 1763, // General error occurred during pause/play
        MessagePlayerPausePlayNotSupported  = 1764, // Pause and play are not supported by the session
        MessagePlayerPlayFailed             = 1765, // General error occurred during play
        MessagePlayerStartPlayFailed        = 1766, // General error occurred during start play
        MessagePlayerStartPlayVEPlaying     = 1767, // There is a voice message playing in the same player library instance
        MessagePlayerStartPlayVEMaxActive   = 1768, // Max number of active player instances already in use on the machine
        MessagePlayerStartPlaySysError      = 1769, // Some system error occurred during start play, such as memory shortage
        MessagePlayerStartPlayWavError      = 1770, // An error occurred in Wav player during start play
        MessagePlayerStartPlaySCardError    = 1771, // An error occurred in SoundCard library during start play
        MessagePlayerStopPlayFailed         = 1772, // General error occurred during stop play
        MessagePlayerCloseFailed            = 1773, // General error occurred during close
        MessagePlayerSetVolumeFailed        = 1774, // General error occurred during set volume
        MessagePlayerGetVolumeFailed        = 1775, // General error occurred during get volume
        MessagePlayerSkipPartFailed         = 1776, // General error occurred during skip parts
        MessagePlayerSkipTimeFailed         = 1777, // General error occurred during skip times
        MessagePlayerMediaError             = 1779, // General media library error within Message player

        // Video errors.
        // Video
        VideoError = 1800,                   // General error
        VideoFeatureNotImplemented = 1801,   // Video Feature Not Implemented
        VideoNotInitialized = 1802,          // Video Not Initialized
        VideoThreadCreationError = 1803,     // Thread Creation Error
        VideoResourceAllocationError = 1804, // Resource Allocation Error
        VideoNotDefaultDevice = 1805,        // Not the Default Device If the default device is in use this is error is returned to the code trying to use the device
        VideoNoDefaultDevice = 1806,         // No Default Device No default device available for use
        VideoInvalidRenderCommand = 1807,    // Invalid Render Command Error code has to do with the windowRender interface
        VideoInvalidRenderSequence = 1808,   // Invalid Render Seqeunce Error code has to do with the windowRender interface
        VideoInvalidStreamId = 1809,         // Invalid Stream Id Error code has to do with the windowRender interface
        VideoInvalidDeviceId = 1810,         // Invalid Device Id Error code has to do with the windowRender interface
        VideoFunctionCallPostMessageFailure = 1811, //Failed to post function call in system level
        VideoNoSuchPreference = 1812,
        VideoNoSuchWindow = 1813,
        VideoCVTARunning = 1814,
        VideoExplicitCameraEnabled = 1815,

        // Cast protocol errors.
        // Cast Error ranges from 1850 - 1899
        CastUnknownError            = 1850, //Cast: unknow error
        CastCdpNoPhone              = 1851, //Cast: no phone
        CastDownMissedKeepAlives    = 1852, //Cast: down missed keep alives
        CastDownPrematureClose      = 1853, //Cast: down premature close
        CastDownReadError           = 1854, //Cast: down read error
        CastDownWriteError          = 1855, //Cast: down write error
        CastDownConnectionRefused   = 1856, //Cast: down connection refused
        CastDownConnectionDisabled  = 1857, //Cast: connection disabled
        CastDownSocketError         = 1858, //Cast: socket error
        CastDownConnectionTimeOut   = 1859, //Cast: connection time out

        // Service errors.
        // Service Error ranges from 1900 - 1999
        ServiceCredentialsInvalid   = 1900,         // Credentials are not valid to log into the service
        ServiceCredentialsNoUsername     = 1901,         // No username specified for logging into the service
        ServiceCredentialsNoPassword     = 1902,         // No password specified for logging into the service
        ServiceCredentialsRejected       = 1903,         // Service has rejected login attempt because configured login is not valid

        /// <summary>
        /// The configuration subgroup starts at 1910, leaving 1904 to 1909 free for more credential
        /// codes.
        /// </summary>
        ServiceConfigInvalid        = 1910,         // Configuration is not valid to connect to service
        ServiceConfigNoHost         = 1911,         // No host specified in configuration to connect to service
        ServiceConfigNoPort         = 1912,         // No port specified in configuration to connect to service
        ServiceConfigNoProtocol     = 1913,         // No protocol specified in configuration to connect to service

        /// <summary>
        /// The network subgroup runs 1920 to 1925.
        /// </summary>
        ServiceNetworkUnavailable       = 1920,         // Network is not available to connect to the service
        ServiceNetworkHostUnknown       = 1921,         // Service host unknown to the network
        ServiceNetworkHostUnreachable   = 1922,         // Service host unreachable
        ServiceNetworkServerUnavailable   = 1923,         // Service host is not accepting client connections
        ServiceNetworkConnectionRefused = 1924,         // Service has refused the connection
        ServiceNetworkSASLAuthenticationFailed = 1925,  // SASL authentication failed for Instant messaging service

        /// <summary>
        /// ServiceUnexpectedError sits at the top of the service range, 1999, so it stays clear of
        /// the grouped codes.
        /// </summary>
        ServiceUnexpectedError      = 1999,        // Service: Unexpected failure.

        // Audio errors.
        // Audio Error ranges from 2000 - 2099
        AudioPlaybackError          = 2000,        // Audio error during playback, such as failure to find designated wav file
        AudioTuningSettingError     = 2001,        // Tuning setting is not applied successfully, retrieved new setting from CVA instead

        // IM80x specific errors.
        // IM80x Error ranges from 2100 - 2199
        FailedToSendInstantMessage = 2100,
        InitializePresenceServicePriorToInstantMessageServiceCoreException = 2101,
        SendInstantMessageCapabilityNotAvailableException = 2103,               // Send Instant Message capability is unavailable
        ConferenceConversationNotAvailable = 2104,
        CannotStartInstantMessageConversation = 2105,
        InvalidChatRoomConfiguration = 2106,
        CreateChatRoomCapabilityNotAvailable = 2107,
        FailedToSendIsTypingIndicatorMessage = 2108,
        FailedToJoinChatRoom = 2109,                            // Failed to Join the chat room
        FailedToUpdateChatRoomConfig = 2110,                    // Failed to send the chat room config
        FailedToGetChatRoomConfig = 2111,                       // Failed to get the chat room config
        FailedToAddChatRoomBookmark = 2112,                     // Failed to add chat room bookmark
        FailedToRemoveChatRoomBookmark = 2113,                  // Failed to remove chat room bookmark
        FailedToAddChatRoomBookmarkUriInvalid = 2114,           // Failed to add chat rooom bookmark as uri is invalid
        FailedToAddChatRoomBookmarkUriAlreadyExistsInBookmark = 2115,   // Failed to add chat room bookmark as uri already exists in bookmark
        FailedToRemoveChatRoomBookmarkUriDoesNotExistInBookmarks = 2116, // Failed to remove chat room bookmark as the uri does not exist in chat room bookmark
        FailedToDestroyChatRoom = 2117,
        DestroyChatRoomCapabilityNotAvailable = 2118,          // Destroy Chat Room capability is unavailabl
        FailedToSendWebConfInvites = 2119,
        FailedToSetCustomUserConfigSetting = 2120,
        FailedToUpdateChatRoomSubject = 2121,
        ChatRoomNotFound = 2122,
        ChatRoomAuthenticationRequired = 2123,
        FailedToRemoveChatRoomParticipant = 2124,
        FailedToAddChatRoomParticipant = 2125,
        ChatRoomHistoryEventNotFound = 2126,
        PersistentGroupChatCapabilityNotAvailable = 2127,
        AdhocGroupChatCapabilityNotAvailable = 2128,

        // Presence errors
        // Presence error ranges from 2150 - 2199
        SetPresenceError                    = 2150,            // Failed to set presence information
        RespondToSubscriptionRequestError   = 2160,            // Failed to respond to subscription request

        //Web Conference Service errors
        WebConferenceGenericError = 2200,
        WebConferenceInvalidDuration = 2201,
        WebConferenceInvalidMtgIdLength = 2202,
        WebConferenceMtgIdAlreadyExists = 2203,
        WebConferenceMtgPasswordRequired = 2204,
        WebConferenceInvalidMtgPassword = 2205,
        WebConferenceInvalidMtgPwLength = 2206,
        WebConferenceUserNotActive = 2207,
        WebConferencePasswordExpired = 2208,
        WebConferenceNoPermission = 2209,
        WebConferenceNoResources = 2210,
        WebConferenceServerNotConnected = 2211,
        WebConferenceMeetingInProgress = 2212,
        WebConferenceCertValidationError = 2213,
        WebConferenceMissingTemplates = 2214,
        WebConferenceResourceRequestTooLarge = 2215,


        // SSO Provider errors
        SSOProviderError = 2300,            // SSO Provider generic error
        SSOProviderGSSAPIError = 2301,      // SSO Provider GSSAPI error
        SSOFallbackToNonSSOConfig = 2302,   // Fallback to perform non-sso call as SSO authentication failed
        // No code the core sends means any of the following; they stand only in 003's error lists
        // and nothing sets them.
        ChatRoomNameOverridden,
        ConferenceFailed,
        HoldBusy,
        MediaCTSARException,
        MediaCTSConnectionRejected,
        MediaCTSConnectionTerminated,
        MediaCTSConversationTerminated,
        MediaCTSDemoteToConversationFailed,
        MediaCTSDisconnectionError,
        MediaCTSEscalateToMeetingFailed,
        MediaCTSInvalidSession,
        MediaCTSNotFound,
        MediaCTSParticipantJoinFailed,
        MediaCTSParticipantLeaveFailed,
        MediaCTSParticipantMuteFailed,
        MediaCTSParticipantUnMuteFailed,
        MsgSentToBlockedContact,
        NotNegatedChatRoomName,
        ParamReadOnly,
        ResumeBusy,
    }

    /// <summary>
    /// Type of error. Should be a sub-set of the services available.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ErrorType
    {
        /// <summary>
        /// Members have implicit values in declaration order. Unknown is 0, AdaptorsSetupTimeout 1
        /// and WebConfAdaptor 14. Inserting anywhere renumbers everything after it, across COM and
        /// serialization.
        /// </summary>
        Unknown,
        AdaptorsSetupTimeout,
        SystemAdaptor,
        ConfigAdaptor,
        InstantMessageAdaptor,
        ConversationAdaptor,
        PhoneAdaptor,
        DeviceAdaptor,
        ContactAdaptor,
        PresenceAdaptor,
        CommunicationHistoryAdaptor,
        AudioAdaptor,
        VideoAdaptor,
        VoiceMailAdaptor,
        WebConfAdaptor,

        // API specific errors categories.
        ClientHostCallbackError,            // Failure when processing a callback from the ServicesStage

        // Conversation errors.
        DialFailed,                         // Failed to complete a call to start a conversation.
        /// <summary>
        /// Counting from DialFailed at 16, this is 17 and GetCallStatisticsFailed is 21. These
        /// numbers hold only while no member is added above them.
        /// </summary>
        MergeToConferenceFailed,            // Failed to merge two conversations to a conference.
        StartConversationFailed,            // Failed to start a generic conversation.
        EndConversationFailed,              // Failed to end an existing conversation.
        EndSubConversationFailed,           // Failed to end an existing sub-conversation.
        GetCallStatisticsFailed,            // Failed to get a phones call statistics.

        // Instant message errors.
        SendInstantMessageFailed,           // Failed to send an instant message in an existing conversation.
        MarkConversationReadFailed,         // Failed to mark a conversation as having all instant messages read
        SetIsTypingFailed,                  // Failed to remotely notify a user that the local user is typing in a conversation

        // Service subscription errors.
        WebConfAdaptorSubscriptionFailed,           // Failed to subscribe to the web conference service
        InstantMessageAdaptorSubscriptionFailed,    // Failed to subscribe to the instant message service
        ConversationAdaptorSubscriptionFailed,      // Failed to subscribe to the conversation service
        ContactAdaptorSubscriptionFailed,           // Failed to subscribe to the contact service
        SystemAdaptorSubscriptionFailed,            // Failed to subscribe to the system service
        ConfigAdaptorSubscriptionFailed,            // Failed to subscribe to the configuration service
        PhoneAdaptorSubscriptionFailed,             // Failed to subscribe to the phone service
        DeviceAdaptorSubscriptionFailed,            // Failed to subscribe to the device service
        CommunicationHistoryAdaptorSubscriptionFailed,  // Failed to subscribe to the communication hisotry service
        AudioAdaptorSubscriptionFailed,                 // Failed to subscribe to the audio service
        VideoAdaptorSubscriptionFailed,                 // Failed to subscribe to the video service
        VoiceMailAdaptorSubscriptionFailed,             // Failed to subscribe to the voicemail service
        PresenceAdaptorSubscriptionFailed,              // Failed to subscribe to presence service
        

        // Service unsubscribe errors.
        ConversationAdaptorUnsubscribeFailed,       // Failed to unsubscribe to the conversation service
        ContactAdaptorUnsubscribeFailed,            // Failed to unsubscribe to the contact service
        SystemAdaptorUnsubscribeFailed,             // Failed to unsubscribe to the system service
        ConfigAdaptorUnsubscribeFailed,             // Failed to unsubscribe to the configuration service
        PresenceAdaptorUnsubscribeFailed,           // Failed to unsubscribe to the presence service
        InstantMessageAdaptorUnsubscribeFailed,     // Failed to unsubscribe to the instant message service
        WebConfAdaptorUnsubscribeFailed,            // Failed to unsubscribe to the web config service
        PhoneAdaptorUnsubscribeFailed,              // Failed to unsubscribe to the phone service
        DeviceAdaptorUnsubscribeFailed,             // Failed to unsubscribe to the device service
        CommunicationHistoryAdaptorUnsubscribeFailed,  // Failed to unsubscribe to the communication history service
        AudioAdaptorUnsubscribeFailed,                 // Failed to unsubscribe to the audio service
        VideoAdaptorUnsubscribeFailed,                 // Failed to unsubscribe to the video service
        VoiceMailAdaptorUnsubscribeFailed,             // Failed to unsubscribe to the voicemail service

        //Snapshot service errors.
        ConversationAdaptorSnapshotTimeout,         // Snapshot timed out (provider did not respond or there was no snapshot)
        ContactAdaptorSnapshotTimeout,              // Snapshot timed out (provider did not respond or there was no snapshot)
        SystemAdaptorSnapshotTimeout,               // Snapshot timed out (provider did not respond or there was no snapshot)
        ConfigAdaptorSnapshotTimeout,               // Snapshot timed out (provider did not respond or there was no snapshot)
        PresenceAdaptorSnapshotTimeout,     
        InstantMessageAdaptorSnapshotTimeout,
        WebConfAdaptorSnapshotTimeout,
        PhoneAdaptorSnapshotTimeout,                // Snapshot timed out (provider did not respond or there was no snapshot)
        DeviceAdaptorSnapshotTimeout,               // Snapshot timed out (provider did not respond or there was no snapshot)
        CommunicationHistoryAdaptorSnapshotTimeout, // Snapshot timed out (provider did not respond or there was no snapshot)
        AudioAdaptorSnapshotTimeout,                // Snapshot timed out (provider did not respond or there was no snapshot)
        VideoAdaptorSnapshotTimeout,                // Snapshot timed out (provider did not respond or there was no snapshot)
        VoiceMailAdaptorSnapshotTimeout,            // Snapshot timed out (provider did not respond or there was no snapshot)

        //Service initialization errors.
        DeviceAdaptorInitializationFailed,          // Failed to initialize the device service
        PhoneAdaptorInitializationFailed,           // Failed to initialize the phone service
        ContactAdaptorInitializationFailed,         // Failed to initialize the contact service.

        VideoAdaptorInitializationFailed,                       // Failed to initialize the video service
        CommunicationHistoryAdaptorInitializationFailed,        // Failed to initialize the conversation history 
        VoicemailAdaptorInitializationFailed,                   // Failed to initialize the voicemail service
        PresenceAdaptorInitializationFailed,                    // Failed to initialize the presence service
        InstantMessageAdaptorInitializationFailed,              // Failed to initialize the instant message service
        WebConfAdaptorInitializationFailed,                     // Failed to initialize the web conference service
        //Client lifecycle errors.
        ServicesClientStartFailed,                   // Client failed to start
        ServicesClientStopFailed,                    // Client failed to stop
        ServicesClientAlreadyStarted,                // Client is already started
        ServicesClientNotStarted,                    // Client is not started

        //Conversation errors.
        AddParticipantsFailed,                       // Failed to add participants.
        RemoveParticipantsFailed,                    // Failure to remove participants
        SendDtmfCharacterFailed,                     // Failed to send DTMF character.
        RejectConversationFailed,                    // Failure to reject a conversation
        AcceptConversationFailed,                    // Failure to accept a conversation

        //Contact errors.
        SearchContactsFailed,                        // Failed to Search for contacts
        GetContactByIdFailed,                        // Failed to get contact by id
        GetContactByUriFailed,                       // Failed to get contact by uri
        GetContactByPhoneNumberFailed,               // Failed to get contact by phone
        CacheContactFailed,                          // Failed to cache contact by Id
        CacheContactsFailed,                         // Failed to cache contacts by Ids

        // Legacy errors
        HoldConversationFailed,                      // Failed to Hold conversation
        SettingPresenceFailed,
        ResumeConversationFailed,                    // Failed to resume conversation
        MuteLocalParticipantFailed,                  // Failed to mute local participant
        UnmuteLocalParticipantFailed,                // Failed to unmute local participant
        ForwardCallsToVoiceMailFailed,               // Failed to forward calls to voicemail
        ForwardCallsToNumberFailed,                  // Failed to forward calls to number
        ForwardCallsToContactFailed,                 // Failed to forward calls to contact
        DisableCallForwardingFailed,                 // Failed to disable call forwarding
        CallParkFailed,                              // Failed to park the call
        /// <summary>
        /// ErrorType.ParkNumberUnavailable and ErrorCode.ParkNumberUnavailable (914) share a name
        /// but are different types with unrelated numbers.
        /// </summary>
        ParkNumberUnavailable,                       // Failed to park the call as the specified number is unavailable
        DivertFailed,                                // Failed to divert the call
        UnattendedTransferToContactFailed,           // Failed to unattended transfer to contact
        UnattendedTransferToNumberFailed,            // Failed to unattended transfer to number
        AttendedTransferToContactFailed,             // Failed to attended transfer to contact
        AttendedTransferToNumberFailed,              // Failed to attended transfer to number
        CompleteAttendedTransferFailed,              // Failed to complete attended transfer
        CancelAttendedTransferFailed,                // Failed to cancel attended transfer
        iDivertFailed,                               // Failed to idivert the call
        SendToMobileFailed,                          // Failed to send the call to mobile
        CallVoicemailFailed,                         // Failed to call voicemail
        PlayAudioFileFailed,                         // Failed to play audio from media player.        
        EnableMobilityFailed,                        // Failed to enable mobility.
        DisableMobilityFailed,                       // Failed to disable mobility.        
        SetLogLevelFailed,                           // Failed to set log level
        SetPhoneModeFailed,                          // Failed to set phone mode
        SetSelectedDeviceFailed,                     // Failed to set selected device.
        SetSelectedVideoDeviceFailed,                // Failed to set selected video capture device.
        SetSelectedAudioInputDeviceFailed,           // Failed to set the selected audio input device.
        SetSelectedAudioOutputDeviceFailed,          // Failed to set the selected audio output device.
        SetSelectedAudioRingerDeviceFailed,          // Failed to set the selected audio ringer device.
        RefreshAudioDevicesFailed,                   // Failed to refresh audio devices
        DoNotDisturbFailed,                          // Failed to set DND status
        SetCurrentInputVolumeFailed,                 // Failed to set the current input volume.
        SetCurrentOutputVolumeFailed,                // Failed to set the current output volume.
        SetDefaultInputVolumeFailed,                 // Failed to set the default input volume.
        SetDefaultOutputVolumeFailed,                // Failed to set the default output volume.
        SetRingerVolumeFailed,                       // Failed to et the ringer volume.                
        RestartConversationFailed,                   // Failed to restart conversation
        MergeConversationFailed,                     // failed to merge conversation
                
        DeleteEventFailed,                           // Failed to delete a communication history event.
        DeleteEventsByTypeFailed,                    // Failed to delete multiple communication history events by type.
        UndeleteEventFailed,                         // Failed to un-delete a communication history event.  
        PurgeEventFailed,                            // Failed to purge a communication history event.
        MarkEventReadFailed,                         // Failed to mark a communication history event as read.
        MarkEventUnreadFailed,                       // Failed to mark a communication history event as unread.
        GetInstantMessageTranscriptsFailed,          // Failed to retrieve communication history transcripts for a specific instant message conversation.

        CreateConfigDataFailed,                      // Failed to create user configuration data
        UpdateConfigDataFailed,                      // Failed to update user configuration data
        DeleteConfigDataFailed,                      // Failed to delete user configuration data

        LoadCommunicationEventsError,                // Failed to load communication events
        GetMyContactDetailsFailed,                   // Failed to retireve my contact details.
        GetProductInformationFailed,                 // Failed to retrieve my product information.
        SetDeviceAliasFailed,                        // Failed to set device alias.
        GetVoicemailPilotFailed,                     // Failed to get voicemail pilot
        GetLogLevelFailed,                           // Failed to get Log Level
        DeleteCtlFileFailed,                         // Failed to delete the CTL File
        RenderVideoFailed,                           // Failed to render video            
        LoadServicesInformationFailed,               // Failed to search and sort communication history information
        ShowVideoSettingsDialogFailed,               // Failed to show video settings dialog
        EnableDeviceSelectionEventsFailed,           // Failed to enable device selection events.
        DisableDeviceSelectionEventsFailed,          // Failed to disable device selection events.
        
        SetVideoEncodeParametersFailed,
        GetStreamInfoFailed,                         // Failed to retrieve stream info
        
        SelectDefaultLineFailed,                     // Failed to select default line
        SelectDeviceAndLineFailed,                   // Failed to select device and line

        //Logon connection errors.
        LoginFailed,                                 // Failed to login to the server
        RegisterFailed,                              // failed to register the user

        //Timeouts.
        StartupTimeout,                             // Startup timeout error
        AudioAdaptorTimeout,                        // Audio adaptor setup/startup timeout.
        ConfigAdaptorTimeout,                       // Config adaptor setup/startup timeout.
        ConversationAdaptorTimeout,                 // Conversation adaptor setup/startup timeout.
        ContactAdaptorTimeout,                      // Contact adaptor setup/startup timeout.
        CommunicationHistoryAdaptorTimeout,         // Communication history adaptor setup/startup timeout.
        DeviceAdaptorTimeout,                       // Device adaptor setup/startup timeout.
        PhoneAdaptorTimeout,                        // Phone adaptor setup/startup timeout.
        VoiceMailAdaptorTimeout,                    // VoiceMail adaptor setup/startup timeout.
        VideoAdaptorTimeout,                        // Video adaptor setup/startup timeout.
        SystemAdaptorTimeout,                       // System adaptor setup/startup timeout.
        UnknownTimeout,                             // Adaptor setup for a non-existing adaptor setup/timeout.
        SystemAdaptorStartFailed,                   // Failed to start system adaptor.
        SystemAdaptorStopFailed,                    // Failed to stop system adaptor.
        BELVIFENProtocolHandlerFailed,                   // CASL URL handler failed to launch

        GetCallbackInterfacePortFailed,             // Error in getting callback interface Port
        ReadSecurityKeyFailed,                      // Failed to read the security key from registry

        //Contact errors.
        GetContactsByEmailAddressFailed,            // Failed to get contact details by email address
        GetContactsByPhoneNumberFailed,             // Failed to get contact details by phone number

        AddMediaToConversationFailed,               // Failed to add media to an existing conversation (i.e. screensharing, watching).        
        RemoveMediaFromConversationFailed,          // Failed to remove media from an existing conversation        
        RemoteMediaOfferedFailed,                   // Failed to accept the remote media

        AdaptorWrapperSetStateFailure,
        ServicesClientSetStateFailure,
        LifecycleCallbackFailure,

        CreateCustomPresenceStateFailed,
        DeleteCustomPresenceStateFailed,
        EnabledStaticThrottlingFailed,
        EnabledDynamicThrottlingFailed,
        SetThrottleEncodeCapFailed,
        SetThrottleDecodeCapFailed,
        DoNotDisturbNotImplemented,

        OpenMessagePlayerFailed,                //Failed to open message player
        PlayMessagePlayerFailed,                //Failed to play message player
        PauseMessagePlayerFailed,               //Failed to pause message player
        StopMessagePlayerFailed,                //Failed to stop message player
        CloseMessagePlayerFailed,               //Failed to close message player
        SkipBackwardPartMessagePlayerFailed,    //Failed to skip backward part by message player
        SkipForwardPartMessagePlayerFailed,     //Failed to skip forward part by message player
        SkipBackwardTimeMessagePlayerFailed,    //Failed to skip backward time by message player
        SkipForwardTimeMessagePlayerFailed,     //Failed to skip forward time by message player
        GetMessagePlayerVolumeFailed,           //Failed to get volume from message player
        SetMessagePlayerVolumeFailed,           //Failed to set volume by message player
        MuteVideoFailed,                        //Failed to Mute video
        UnmuteVideoFailed,                      //Failed to Unmute video
        AttemptVideoWithHandsetCallsFailed,     //Failed to change Phone Options Preferences
        MuteVideoOnAllNewCallsFailed,           //Failed to Mute video
        MuteVideoOnAllResumedCallsFailed,       //Failed to Mute video
        MuteVideoOnEscalationFailed,            //Failed to Mute Video on Audio Escalation
        MuteVideoOnAudioMuteFailed,             //Failed to Mute Video on Audio Mute

        /// <summary>
        /// ErrorType.AddGroupFailed has an implicit value that is unrelated to
        /// ErrorCode.AddGroupFailed (1652).
        /// </summary>
        AddGroupFailed,                         //Failed to add a new contact group
        RemoveGroupFailed,                      //Failed to remove a contact group
        AddExistingContactToGroupFailed,        //Failed to add a existing contact to a group
        CreateWebConferenceFailed,              //Failed to create a new web conference
        SendWebConferenceInvitesFailed,         //Failed to send invitees to a web conference
        GetMeetingListFailed,                   //Failed to retrieve a list of conferences
        StartOrJoinMeetingFailed,               //Failed to start or join a meeting
        GetCurrentHostedMeetingFailed,          //Failed to retrive the meeting hosted by an user
        CreateChatRoomFailed,                   //Failed to create chat room
        DestroyChatRoomFailed,                  //Failed to destroy chat room
        SetLowBitRateLevelFailed,               //Failed to Set LowBitRate Level

        SetDefaultLineFailed,                   //Failed to set the default line         
        SetLineAliasFailed,
        RemoveContactsFromContactGroupsFailed,
        SetPrivacyListFailed,
        JoinChatRoomFailed,
        RejectChatRoomInviteFailed,
        AddChatRoomBookmarkFailed,
        RenameGroupfailed,
        DoesChatRoomExistFailed,
        EditContactFailed,
        CreateNewContactFailed,
        UpdateConversationConfigFailed,

        SetPreferredNumberTypeFailed,           //Failed to set preferred number type.        
        SetIncomingPayloadPlaintextOnlyFailed,  //Failed to set incoming payload plaintext only
        SetCalendarIntegrationFailed,           //Failed to set Calendar Integration
        SetPhonePresenceOptionFailed,
        SetIdleFailed,
        EnablePresenceForSearchResultsFailed,

        SetPreferredDefaultGroupNameFailed,

        SetInstantMessageDndFailed,
        BlockContactFailed,
        SetOutOfOfficeFailed,
        SelectedDeviceNotAvailable,
        SwitchToSelectedNotAllowed,
        SelectedDeviceWentOutOfService,
        IsDestroyChatRoomAllowedFailed,

        EnrollCertificateFailed,
        StartWatchingFailed,
        StopWatchingFailed,

        /// <summary>
        /// Members appended after RemoveContactsFromCacheFailed leave all existing ErrorType
        /// values unchanged.
        /// </summary>
        RemoveContactsFromCacheFailed,
        // No type 009 raises means any of the following; they stand only in the error lists and
        // checks of 003/005/009 and nothing sets them.
        UserError,                                    // Logged, but never added to the Errors list
        AccessForbiddenError,
        BadRequestError,
        CTIFailure,
        ChatRoomClientSpecifiedPassword,
        ConflictError,
        DuplicateSubscription,
        InternalProtocolError,
        InternalServerError,
        InvalidArgumentError,
        LocalChatSessionNonFatalError,
        MessageSendFailRemoteUserNotAvailable,
        MoveContactFailed,
        NetworkError,
        NoDeleteSelf,
        NoResultsFromServer,
        NotFoundError,
        Protocol,
        RequestTimeoutError,
        ServerChatNotSupported,
        ServerChatSessionNotFound,
        ServerCommandError,
        ServerContactListNotFound,
        ServerContactsModified,
        ServerDuplicateList,
        ServerDuplicateUser,
        ServerFirstNameMissing,
        ServerInvalidSearch,
        ServerInvalidSession,
        ServerInvalidWindow,
        ServerLastNameMissing,
        ServerNonExistentContacts,
        ServerOperationFailed,
        ServiceUnavailableError,
        StoreChatLogFailure,
        TransferNotPossible,
        UnexpectedException,
        UnhandledSipFailure,
        UserDefined,
        UserNotAuthorizedError,
        VoiceMessagingConnectFailed,
        VoiceMessagingMailboxFull,
        VoiceMessagingOperationFailed,
        gcSendMessageFailureRoomNameChanged
    }

    /// <summary>
    /// IM State
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum IMState
    {
        /// <summary>
        /// None is 0 and Unknown is 3, so a default IMState is None, not Unknown.
        /// </summary>
        None,
        Offline,
        Online,
        Unknown
    }

    /// <summary>
    /// Information message sub-type.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum InformationMessageType
    {
        /// <summary>
        /// OfflineWarning is 0 and the default.
        /// </summary>
        OfflineWarning,
        SendingFailure,
    }

    /// <summary>
    /// Instant Message priority
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum InstantMessagePriority
    {
        /// <summary>
        /// As in CommunicationEventPriority, High is 0, Low 1 and Normal 2, so numeric order is not
        /// rank order.
        /// </summary>
        High,
        Low,
        Normal
    }

    /// <summary>
    /// Instant message source type(used in communication history)
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum InstantMessageSource
    {
        /// <summary>
        /// Mobile is 0, so an unset source reads as Mobile, not Unknown (2).
        /// </summary>
        Mobile,
        PC,
        Unknown
    }

    /// <summary>
    /// Invitation Status to a Web Conference
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum InvitationStatus
    {
        /// <summary>
        /// Accepted is 0, so default(InvitationStatus) is Accepted. A fresh invitation needs
        /// Pending (2) set explicitly.
        /// </summary>
        Accepted,
        Rejected,
        Pending,
        Unknown
    }

    /// <summary>
    /// Media State
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum MediaState
    {
        /// <summary>
        /// Active is 0 and the default. Unknown is 4 and must be assigned explicitly.
        /// </summary>
        Active,
        Inactive,
        Pending,
        Passive,
        Unknown,
        // No state 009 converts from the core means these three; only media state converters test
        // them and nothing sets them.
        Hold,
        Originating,
        Proceeding
    }

    /// <summary>
    /// Media Type
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum MediaType
    {
        /// <summary>
        /// IM is 0 and the default. The values run IM 0, Voice 1, Video 2, Web 3.
        /// </summary>
        IM,
        Voice,
        Video,
        Web,
    }

    /// <summary>
    /// Logical Phone State
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum PhoneState
    {
        /// <summary>
        /// OffHook is 0 here, the reverse of DeviceState. Map between the two by name, not by
        /// numeric cast.
        /// </summary>
        OffHook,
        OnHook,
        Unknown,
        Ringing                           // No phone state 009 converts means this; only BasePhonePresenceIconConverter tests it.
    }

    /// <summary>
    /// Type of phone e.g. business
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum PhoneType
    {
        /// <summary>
        /// Members are upper case, so their names written as text are upper case too, for example
        /// "BUSINESS".
        /// </summary>
        BUSINESS,
        HOME,
        MOBILE,
        OTHER,
        /// <summary>
        /// UNKNOWN is 4, so default(PhoneType) is BUSINESS.
        /// </summary>
        UNKNOWN,
        Custom,
        Device,                           // No type 009 or its callers set means this; only the preferred-number save tests it.
        Directory
    }

    /// <summary>
    /// PresenceState
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum PresenceState
    {
        /// <summary>
        /// Available is 0, so an unset presence reads as Available, not Unknown (5). DoNotDisturb
        /// is 2.
        /// </summary>
        Available,
        Busy,
        DoNotDisturb,
        Unavailable,
        Away,
        Unknown,
        DND_OSP,                          // No state 009 converts means this; only the tray icon map names it, and nothing sets it.
        TRANSIENT_BUSY                    // No state 009 converts means this; only presence icon converters name it, and nothing sets it.
    }

    /// <summary>
    /// Cup privacy settings
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum PrivacySetting
    {
        /// <summary>
        /// Cup is Non Belvifen
        /// </summary>
        NON_BELVIFEN_CONFIG,

        /// <summary>
        ///  Clients connnectd to  cup will allow users to subscribe to the user’s presence and send the user IM.
        /// </summary>
        ANONYMOUS_USERS_ALLOWED,

        /// <summary>
        /// Clients connnectd to  cup will not allow users to subscribe to the user’s presence and send the user IM.
        /// </summary>
        INVITATION_REQUIRED,
        PartyJoinOrLeave                  // No setting 009 converts means this; only the group chat privacy text tests it.
    }

    /// <summary>
    /// The attributes sit above the XML doc comment here, the reverse of every other type in this
    /// file.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    /// <summary>
    /// States that indicate the reason for the log message.
    /// </summary>
    public enum ProfileChangedReason
    {
        /// <summary>
        /// Encoding profile changed because the thermal state of the camera is changing.
        /// </summary>
        EncoderThrottle,

        /// <summary>
        /// The encode limit imposed by low bitrate mode.
        /// </summary>
        LowBitrateMode,

        /// <summary>
        /// Decoding profile changed because of the thermal state of the display or
        /// because limitation imposed by low bitrate mode.
        /// </summary>
        DecoderThrottle,

        /// <summary>
        /// Encoding profile changed because of a new camera initialization.
        /// </summary>
        CameraChange,

        /// <summary>
        /// No change. Represents no reason for the change.
        /// </summary>
        NoChange
    }

    /// <summary>
    /// Profile level representations to be used in service api interfaces.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ProfileLevel
    {
        /// <summary>
        /// An empty profile level
        /// </summary>
        H264ProfileNone,

        /// <summary>
        /// H264 Profile BaseLine Level 1
        /// </summary>
        H264Profile1,

        /// <summary>
        /// H264 Profile BaseLine Level 1b
        /// </summary>
        H264Profile1B,

        /// <summary>
        /// H264 Profile BaseLine Level 1.1
        /// </summary>
        H264Profile1_1,

        /// <summary>
        /// H264 Profile BaseLine Level 1.2
        /// </summary>
        H264Profile1_2,

        /// <summary>
        /// H264 Profile BaseLine Level 1.3
        /// </summary>
        H264Profile1_3,

        /// <summary>
        /// H264 Profile BaseLine Level 2
        /// </summary>
        H264Profile2,

        /// <summary>
        /// H264 Profile BaseLine Level 2.1
        /// </summary>
        H264Profile2_1,

        /// <summary>
        /// H264 Profile BaseLine Level 2.2
        /// </summary>
        H264Profile2_2,

        /// <summary>
        /// H264 Profile BaseLine Level 3
        /// </summary>
        H264Profile3,

        /// <summary>
        /// H264 Profile BaseLine Level 3.1
        /// </summary>
        H264Profile3_1,

        /// <summary>
        /// H264 Profile BaseLine Level 3.2
        /// </summary>
        H264Profile3_2,

        /// <summary>
        /// H264 Profile BaseLine Level 4
        /// </summary>
        H264Profile4,

        /// <summary>
        /// H264 Profile BaseLine Level 4.1
        /// </summary>
        H264Profile4_1,

        /// <summary>
        /// H264 Profile BaseLine Level 4.2
        /// </summary>
        H264Profile4_2,

        /// <summary>
        /// H264 Profile BaseLine Level 5
        /// </summary>
        H264Profile5,

        /// <summary>
        ///H264 Profile BaseLine Level 5.1
        /// </summary>
        H264Profile5_1,
    }

    /// <summary>
    /// The trip status of the primary server.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ServerConnectionStatus
    {
        /// <summary>
        /// Connnected is spelled with three n's. Its name is part of the enum's text form, so code
        /// that parses or compares names must use that spelling.
        /// </summary>
        Connnected,
        ConnectedBackup,
        ConnectedPrimary,
        Connecting,
        ConnectingBackup,
        ConnectingPrimary,
        Disconnected,
        /// <summary>
        /// DisconnectedWaitingToRetry is 7, separate from Disconnected (6).
        /// </summary>
        DisconnectedWaitingToRetry,
        Disconnecting,
        /// <summary>
        /// LastConnectFailed (9) and LastConnectSucceeded (10) describe the previous attempt rather
        /// than the current connection.
        /// </summary>
        LastConnectFailed,
        LastConnectSucceeded,
        NotConfigured,
        Started,
        Stopped,
        /// <summary>
        /// Unknown is 14, not 0, so default(ServerConnectionStatus) is Connnected.
        /// </summary>
        Unknown,

        /// <summary>
        /// Video is disabled for the server
        /// </summary>
        ConnectedVideoDisabled,
        DisconnectingBackup               // No status the core sends means this; only ServerConnectionStatusConverter tests it.
    }

    /// <summary>
    /// Enumerates the possible states for a server's health.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ServerHealthStatus
    {
        /// <summary>
        /// The server is healthy.
        /// </summary>
        Healthy,

        /// <summary>
        /// The server has degraded or entirely failed.
        /// </summary>
        Unhealthy
    }

    /// <summary>
    /// Server type
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ServerType
    {
        /// <summary>
        /// Values start at 1, so default(ServerType) is 0, which names no member. Enum.IsDefined
        /// returns false for it.
        /// </summary>
        CtiManager = 1,
        /// <summary>
        /// Cucm is 2 here but 1 in AuthenticatingService, so the two enums cannot be cast into each
        /// other.
        /// </summary>
        Cucm = 2,
        Ldap = 3,
        Vvm_MailStore = 4,
        Vvm_System = 5,
        Cast = 6,
        Srst = 7,
        Cup = 8,
        /// <summary>
        /// NotSet is 9, not 0, so an unset ServerType field is 0 and not NotSet.
        /// </summary>
        NotSet = 9,
        /// <summary>
        /// MeetingPlace is 10, the highest explicit value. The values 1 to 10 have no gaps.
        /// </summary>
        MeetingPlace = 10
    }

    /// <summary>
    /// Enumerates the possible services that may be requested.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public enum ServiceName
    {
        /// <summary>
        /// Members are implicit from 0. Unlike ServicesClientFunctionType, this enum has no
        /// separate authentication members, so the two cannot be cast into each other.
        /// </summary>
        PhoneService,                   //Phone call handling e.g CUCM
        ConversationService,            //Chat/Audio/Video conversation handling e.g RMCM
        VoiceMailService,               //Voicemail service
        AudioService,                   //Audio processing 
        CommunicationHistoryService,    //Call history service e.g CUCM 
        ConfigService,                  //Configuration to configure client with ip addresses and credentials e.g CUCM or local 
        ContactService,                 //Contact service e.g CUCM directory or LDAP (or aggate).
        DeviceService,                  //Allocates phones/device providers local
        VideoService,                   //Video processing
        PresenceService,                //Presence information e.g CUP for IM/Av and CUCM for Cucm
        WebConfService,                 //Web Conference e.g. Meeting Place
        /// <summary>
        /// InstantMessageService is last at 11, with a trailing comma that lets a new member be
        /// appended without changing existing values.
        /// </summary>
        InstantMessageService,          //Instant message e.g. CUP chat
    }

    /// <summary>
    /// Description of SMP service state e.g. online/offline.
    /// </summary>
    [Serializable]
    public enum ServiceState
    {
        /// <summary>
        /// The service is available and executing as expected. Will continue to execute until an exception occurs. 
        /// </summary>
        Enabled,

        /// <summary>
        /// The service is not configured as such cannot/should not execute. User may choose to configure the service. 
        /// </summary>
        DisabledNotConfigured,

        /// <summary>
        /// The service is not installed such cannot/should not execute.
        /// Unlike Not Configured this should never happen should only occure if SMP installation is invalid. 
        /// </summary>
        DisabledNotInstalled,
    }
}
