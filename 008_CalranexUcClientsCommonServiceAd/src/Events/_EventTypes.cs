namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Contient les types des évènements 
    /// </summary>
    internal static class _EventTypes
    {
#region AUDIO_EVENTS

        /// <summary>
        /// AUDIO_ERROR
        /// </summary>
        internal const string AUDIO_ERROR = "AUDIO_ERROR";

        /// <summary>
        /// AUDIO_SNAPSHOT
        /// </summary>
        internal const string AUDIO_SNAPSHOT = "AUDIO_SNAPSHOT";

        /// <summary>
        /// AUDIO_SOURCE_VOLUME_CHANGED
        /// </summary>
        internal const string AUDIO_SOURCE_VOLUME_CHANGED = "AUDIO_SOURCE_VOLUME_CHANGED";

        /// <summary>
        /// AUDIO_SINK_VOLUME_CHANGED
        /// </summary>
        internal const string AUDIO_SINK_VOLUME_CHANGED = "AUDIO_SINK_VOLUME_CHANGED";

        /// <summary>
        /// AUDIO_MUTED
        /// </summary>
        internal const string AUDIO_MUTED = "AUDIO_MUTED";

        /// <summary>
        /// AUDIO_CURRENT_INPUT_VOLUME_CHANGED
        /// </summary>
        internal const string AUDIO_CURRENT_INPUT_VOLUME_CHANGED = "AUDIO_CURRENT_INPUT_VOLUME_CHANGED";

        /// <summary>
        /// AUDIO_DEFAULT_INPUT_VOLUME_CHANGED
        /// </summary>
        internal const string AUDIO_DEFAULT_INPUT_VOLUME_CHANGED = "AUDIO_DEFAULT_INPUT_VOLUME_CHANGED";

        /// <summary>
        /// AUDIO_CURRENT_OUTPUT_VOLUME_CHANGED
        /// </summary>
        internal const string AUDIO_CURRENT_OUTPUT_VOLUME_CHANGED = "AUDIO_CURRENT_OUTPUT_VOLUME_CHANGED";

        /// <summary>
        /// AUDIO_DEFAULT_OUTPUT_VOLUME_CHANGED
        /// </summary>
        internal const string AUDIO_DEFAULT_OUTPUT_VOLUME_CHANGED = "AUDIO_DEFAULT_OUTPUT_VOLUME_CHANGED";

        /// <summary>
        /// AUDIO_RINGER_VOLUME_CHANGED
        /// </summary>
        internal const string AUDIO_RINGER_VOLUME_CHANGED = "AUDIO_RINGER_VOLUME_CHANGED";

        /// <summary>
        /// AUDIO_INPUT_DEVICE_CHANGED
        /// </summary>
        internal const string AUDIO_INPUT_DEVICE_CHANGED = "AUDIO_INPUT_DEVICE_CHANGED";

        /// <summary>
        /// AUDIO_OUTPUT_DEVICE_CHANGED
        /// </summary>
        internal const string AUDIO_OUTPUT_DEVICE_CHANGED = "AUDIO_OUTPUT_DEVICE_CHANGED";

        /// <summary>
        /// AUDIO_RINGER_DEVICE_CHANGED
        /// </summary>
        internal const string AUDIO_RINGER_DEVICE_CHANGED = "AUDIO_RINGER_DEVICE_CHANGED";

        /// <summary>
        /// AUDIO_CAPABILITIES_UPDATED
        /// </summary>
        internal const string AUDIO_CAPABILITIES_UPDATED = "AUDIO_CAPABILITIES_UPDATED";

        /// <summary>
        /// AUDIO_DEVICE_PLUGGED_IN
        /// </summary>
        internal const string AUDIO_DEVICE_PLUGGED_IN = "AUDIO_DEVICE_PLUGGED_IN";

        /// <summary>
        /// AUDIO_DEVICE_UN_PLUGGED
        /// </summary>
        internal const string AUDIO_DEVICE_UN_PLUGGED = "AUDIO_DEVICE_UN_PLUGGED";

        /// <summary>
        /// ADUIO_INPUT_DEVICE_REMOVED
        /// </summary>
        internal const string AUDIO_INPUT_DEVICE_REMOVED = "ADUIO_INPUT_DEVICE_REMOVED";

        /// <summary>
        /// ADUIO_OUTPUT_DEVICE_REMOVED
        /// </summary>
        internal const string AUDIO_OUTPUT_DEVICE_REMOVED = "ADUIO_OUTPUT_DEVICE_REMOVED";

        /// <summary>
        /// AUDIO_DEAD_CONNECTION_STATE_UPDATED
        /// </summary>
        internal const string AUDIO_DEAD_CONNECTION_STATE_UPDATED = "AUDIO_DEAD_CONNECTION_STATE_UPDATED";

#endregion

#region callHistory

        /// <summary>
        /// HISTORY_ERROR
        /// </summary>
        internal const string HISTORY_ERROR = "HISTORY_ERROR";

        /// <summary>
        /// HISTORY_EVENT_ADDED
        /// </summary>
        internal const string HISTORY_EVENTS_ADDED = "HISTORY_EVENT_ADDED";

        /// <summary>
        /// HISTORY_EVENT_MODIFIED
        /// </summary>
        internal const string HISTORY_EVENTS_MODIFIED = "HISTORY_EVENT_MODIFIED";

        /// <summary>
        /// HISTORT_EVENT_DELETED
        /// </summary>
        internal const string HISTORY_EVENT_DELETED = "HISTORT_EVENT_DELETED";

        /// <summary>
        /// HISTORY_EVENT_PURGED
        /// </summary>
        internal const string HISTORY_EVENTS_PURGED = "HISTORY_EVENT_PURGED";

        /// <summary>
        /// HISTORY_CAPABILITIES_UPDATED
        /// </summary>
        internal const string HISTORY_CAPABILITIES_UPDATED = "HISTORY_CAPABILITIES_UPDATED";

        /// <summary>
        /// HISTORY_SNAP_SHOT
        /// </summary>
        internal const string HISTORY_SNAP_SHOT = "HISTORY_SNAP_SHOT";

        /// <summary>
        /// HISTORY_IM_TRNSCRIPTS_RETRIEVED
        /// </summary>
        internal const string HISTORY_IM_TRNSCRIPTS_RETRIEVED = "HISTORY_IM_TRNSCRIPTS_RETRIEVED";

#endregion

#region config

        /// <summary>
        /// CONFIG_DATA_CREATED
        /// </summary>
        internal const string CONFIG_DATA_CREATED = "CONFIG_DATA_CREATED";

        /// <summary>
        /// CONFIG_DATA_DELETED
        /// </summary>
        internal const string CONFIG_DATA_DELETED = "CONFIG_DATA_DELETED";

        /// <summary>
        /// CONFIG_DATA_UPDATED
        /// </summary>
        internal const string CONFIG_DATA_UPDATED = "CONFIG_DATA_UPDATED";

        /// <summary>
        /// CONFIG_SNAP_SHOT
        /// </summary>
        internal const string CONFIG_SNAP_SHOT = "CONFIG_SNAP_SHOT";

        /// <summary>
        /// CONFIG_ERROR
        /// </summary>
        internal const string CONFIG_ERROR = "CONFIG_ERROR";

        /// <summary>
        /// CONFIG_CAPABILITIES_UPDATED
        /// </summary>
        internal const string CONFIG_CAPABILITIES_UPDATED = "CONFIG_CAPABILITIES_UPDATED";

#endregion

#region CONTACT_EVENTS

        /// <summary>
        /// CONTACT_ERROR
        /// </summary>
        internal const string CONTACT_ERROR = "CONTACT_ERROR";

        /// <summary>
        /// CONTACT_UPDATED
        /// </summary>
        internal const string CONTACT_UPDATED = "CONTACT_UPDATED";

        /// <summary>
        /// CONTACT_CAPABILITIES_UPDATED
        /// </summary>
        internal const string CONTACT_CAPABILITIES_UPDATED = "CONTACT_CAPABILITIES_UPDATED";

        /// <summary>
        /// CONTACT_SNAPSHOT
        /// </summary>
        internal const string CONTACT_SNAPSHOT = "CONTACT_SNAPSHOT";

        /// <summary>
        /// CONTACT_GROUPS_ADDED
        /// </summary>
        internal const string CONTACT_GROUPS_ADDED = "CONTACT_GROUPS_ADDED";

        /// <summary>
        /// CONTACT_CONTACTS_ADDED_TO_GROUP
        /// </summary>
        internal const string CONTACT_CONTACTS_ADDED_TO_GROUP = "CONTACT_CONTACTS_ADDED_TO_GROUP";

        /// <summary>
        /// CONTACT_CONTACTS_UPDATED
        /// </summary>
        internal const string CONTACT_CONTACTS_UPDATED = "CONTACT_CONTACTS_UPDATED";

        /// <summary>
        /// CONTACT_PRESENCE_UPDATED
        /// </summary>
        internal const string CONTACT_PRESENCE_UPDATED = "CONTACT_PRESENCE_UPDATED";

        /// <summary>
        /// CONTACT_CONTACTS_REMOVED_FROM_GROUP
        /// </summary>
        internal const string CONTACT_CONTACTS_REMOVED_FROM_GROUP = "CONTACT_CONTACTS_REMOVED_FROM_GROUP";

        /// <summary>
        /// CONTACT_ON_GROUP_REMOVED
        /// </summary>
        internal const string CONTACT_ON_GROUP_REMOVED = "CONTACT_ON_GROUP_REMOVED";

        /// <summary>
        /// CONTACTS_REMOVED_FROM_CACHE
        /// </summary>
        internal const string CONTACTS_REMOVED_FROM_CACHE = "CONTACTS_REMOVED_FROM_CACHE";

        /// <summary>
        /// CONTACTS_BLOCKED
        /// </summary>
        internal const string CONTACTS_BLOCKED = "CONTACTS_BLOCKED";

        /// <summary>
        /// CONTACTS_ALLOWED
        /// </summary>
        internal const string CONTACTS_ALLOWED = "CONTACTS_ALLOWED";
#endregion

#region CONVERSATION_EVENTS

        /// <summary>
        /// CONVERSATION_ERROR
        /// </summary>
        internal const string CONVERSATION_ERROR = "CONVERSATION_ERROR";

        /// <summary>
        /// CONVERSATION_STARTED
        /// </summary>
        internal const string CONVERSATION_STARTED = "CONVERSATION_STARTED";

        /// <summary>
        /// CONVERSATION_ENDED
        /// </summary>
        internal const string CONVERSATION_ENDED = "CONVERSATION_ENDED";

        /// <summary>
        /// CONVERSATION_SNAPSHOT
        /// </summary>
        internal const string CONVERSATION_SNAPSHOT = "CONVERSATION_SNAPSHOT";

        /// <summary>
        /// CONVERSATION_PARTICIPANT_JOINED
        /// </summary>
        internal const string CONVERSATION_PARTICIPANT_JOINED = "CONVERSATION_PARTICIPANT_JOINED";

        /// <summary>
        /// CONVERSATION_PARTICIPANT_REMOVED
        /// </summary>
        internal const string CONVERSATION_PARTICIPANT_REMOVED = "CONVERSATION_PARTICIPANT_REMOVED";

        /// <summary>
        /// CONVERSATION_MEDIA_DATA_UPDATED
        /// </summary>
        internal const string CONVERSATION_MEDIA_DATA_UPDATED = "CONVERSATION_MEDIA_DATA_UPDATED";

        /// <summary>
        /// CONVERSATION_PARTICIPANT_CHANGED
        /// </summary>
        internal const string CONVERSATION_PARTICIPANT_CHANGED = "CONVERSATION_PARTICIPANT_CHANGED";

        /// <summary>
        /// CONVERSATION_SERVICE_CAPABILITIES_UPDATED
        /// </summary>
        internal const string CONVERSATION_SERVICE_CAPABILITIES_UPDATED = "CONVERSATION_SERVICE_CAPABILITIES_UPDATED";

        /// <summary>
        /// CONVERSATION_CAPABILITIES_UPDATED
        /// </summary>
        internal const string CONVERSATION_CAPABILITIES_UPDATED = "CONVERSATION_CAPABILITIES_UPDATED";

        /// <summary>
        /// CONVERSATION_REMOTE_MEDIA_OFFERED
        /// </summary>
        internal const string CONVERSATION_REMOTE_MEDIA_OFFERED = "CONVERSATION_REMOTE_MEDIA_OFFERED";

        /// <summary>
        /// CONVERSATION_CONFIG_UPDATED
        /// </summary>
        internal const string CONVERSATION_CONFIG_UPDATED = "CONVERSATION_CONFIG_UPDATED";

#endregion

#region DEVICE_EVENTS

        /// <summary>
        /// DEVICE_ERROR
        /// </summary>
        internal const string DEVICE_ERROR = "DEVICE_ERROR";

        /// <summary>
        /// DEVICE_SNAPSHOT
        /// </summary>
        internal const string DEVICE_SNAPSHOT = "DEVICE_SNAPSHOT";

        /// <summary>
        /// DEVICE_UPDATED
        /// </summary>
        internal const string DEVICE_UPDATED = "DEVICE_UPDATED";

        /// <summary>
        /// DEVICE_SELECTED
        /// </summary>
        internal const string DEVICE_SELECTED = "DEVICE_SELECTED";

        /// <summary>
        /// DEVICE_REMOVED
        /// </summary>
        internal const string DEVICE_REMOVED = "DEVICE_REMOVED";

        /// <summary>
        /// DEVICE_CAPABILITIES_UPDATED
        /// </summary>
        internal const string DEVICE_CAPABILITIES_UPDATED = "DEVICE_CAPABILITIES_UPDATED";

        /// <summary>
        /// DEVICE_PHONE_MODE_UPDATED
        /// </summary>
        internal const string DEVICE_PHONE_MODE_UPDATED = "DEVICE_PHONE_MODE_UPDATED";

        /// <summary>
        /// DEVICE_ADDED
        /// </summary>
        internal const string DEVICE_ADDED = "DEVICE_ADDED";

#endregion

#region IM_EVENTS

        /// <summary>
        /// INSTANT_MESSAGE_ERROR
        /// </summary>
        internal const string INSTANT_MESSAGE_ERROR = "INSTANT_MESSAGE_ERROR";

        /// <summary>
        /// INSTANT_MESSAGE_SNAP_SHOT
        /// </summary>
        internal const string INSTANT_MESSAGE_SNAP_SHOT = "INSTANT_MESSAGE_SNAP_SHOT";

        /// <summary>
        /// INSTANT_MESSAGE_CAPABILITIES_UPDATED
        /// </summary>
        internal const string INSTANT_MESSAGE_CAPABILITIES_UPDATED = "INSTANT_MESSAGE_CAPABILITIES_UPDATED";

        /// <summary>
        /// INSTANT_MESSAGE_ADDED
        /// </summary>
        internal const string INSTANT_MESSAGES_ADDED = "INSTANT_MESSAGE_ADDED";

        /// <summary>
        /// INSTANT_MESSAGE_IS_TYPING
        /// </summary>
        internal const string INSTANT_MESSAGE_IS_TYPING = "INSTANT_MESSAGE_IS_TYPING";

        /// <summary>
        /// INSTANT_MESSAGE_CHAT_BOOKMARKS_ADDED
        /// </summary>
        internal const string INSTANT_MESSAGE_CHAT_BOOKMARKS_ADDED = "INSTANT_MESSAGE_CHAT_BOOKMARKS_ADDED";

        /// <summary>
        /// INSTANT_MESSAGE_CHAT_BOOKMARKS_REMOVED
        /// </summary>
        internal const string INSTANT_MESSAGE_CHAT_BOOKMARK_REMOVED = "INSTANT_MESSAGE_CHAT_BOOKMARKS_REMOVED";

        /// <summary>
        /// INSTANT_MESSAGE_MAX_MESSAGE_SIZE_UPDATED
        /// </summary>
        internal const string INSTANT_MESSAGE_MAX_MESSAGE_SIZE_UPDATED = "INSTANT_MESSAGE_MAX_MESSAGE_SIZE_UPDATED";

        /// <summary>
        /// INSTANT_MESSAGE_IS_COPY_PASTE_ENABLED
        /// </summary>
        internal const string INSTANT_MESSAGE_IS_COPY_PASTE_ENABLED = "INSTANT_MESSAGE_IS_COPY_PASTE_ENABLED";

        /// <summary>
        /// INSTANT_MESSAGE_ON_DND_ENABLED
        /// </summary>
        internal const string INSTANT_MESSAGE_ON_DND_ENABLED = "INSTANT_MESSAGE_ON_DND_ENABLED";

#endregion

#region PHONE_EVENTS

        /// <summary>
        /// PHONE_ERROR
        /// </summary>
        internal const string PHONE_ERROR = "PHONE_ERROR";

        /// <summary>
        /// PHONE_PARTICIPANT_UPDATED
        /// </summary>
        internal const string PHONE_PARTICIPANT_UPDATED = "PHONE_PARTICIPANT_UPDATED";

        /// <summary>
        /// PHONE_LINE_STATE_UPDATED
        /// </summary>
        internal const string PHONE_LINE_STATE_UPDATED = "PHONE_LINE_STATE_UPDATED";

        /// <summary>
        /// PHONE_SNAPSHOT
        /// </summary>
        internal const string PHONE_SNAPSHOT = "PHONE_SNAPSHOT";

        /// <summary>
        /// PHONE_LINE_STATE_REMOVED
        /// </summary>
        internal const string PHONE_LINE_STATE_REMOVED = "PHONE_LINE_STATE_REMOVED";

        /// <summary>
        /// PHONE_DO_NOT_DISTURB_FEATURE_STATE_UPDATED
        /// </summary>
        internal const string PHONE_DO_NOT_DISTURB_FEATURE_STATE_UPDATED = "PHONE_DO_NOT_DISTURB_FEATURE_STATE_UPDATED";

        /// <summary>
        /// PHONE_DEFAULT_LINE_UPDATED
        /// </summary>
        internal const string PHONE_DEFAULT_LINE_UPDATED = "PHONE_DEFAULT_LINE_UPDATED";

        /// <summary>
        /// PHONE_RESET
        /// </summary>
        internal const string PHONE_RESET = "PHONE_RESET";

        /// <summary>
        /// PHONE_CALL_PARKED
        /// </summary>
        internal const string PHONE_CALL_PARKED = "PHONE_CALL_PARKED";

        /// <summary>
        /// PHONE_CAPABILITIES_UPDATED
        /// </summary>
        internal const string PHONE_CAPABILITIES_UPDATED = "PHONE_CAPABILITIES_UPDATED";

        /// <summary>
        /// PHONE_AUTHORIZATION_CODE_EXPECTED
        /// </summary>
        internal const string PHONE_AUTHORIZATION_CODE_EXPECTED = "PHONE_AUTHORIZATION_CODE_EXPECTED";

#endregion

#region PRESENCE_EVENTS

        /// <summary>
        /// PRESENCE_ERROR
        /// </summary>
        internal const string PRESENCE_ERROR = "PRESENCE_ERROR";

        /// <summary>
        /// PRESENCE_SNAOP_SHOT
        /// </summary>
        internal const string PRESENCE_SNAOP_SHOT = "PRESENCE_SNAOP_SHOT";

        /// <summary>
        /// PRESENCE_CAPABILITIES_UPDATED
        /// </summary>
        internal const string PRESENCE_CAPABILITIES_UPDATED = "PRESENCE_CAPABILITIES_UPDATED";

        /// <summary>
        /// PRESENCE_CUSTOM_PRESENCE_STATE_UPDATED
        /// </summary>
        internal const string PRESENCE_CUSTOM_PRESENCE_STATE_UPDATED =
            "PRESENCE_CUSTOM_PRESENCE_STATE_UPDATED";

        /// <summary>
        /// PRESENCE_DIRIVED_PRESENCE_UPDATED
        /// </summary>
        internal const string PRESENCE_DERIVED_PRESENCE_UPDATED = "PRESENCE_DIRIVED_PRESENCE_UPDATED";

        /// <summary>
        /// PRESENCE_PRIVACY_LIST_UPDATED
        /// </summary>
        internal const string PRESENCE_PRIVACY_LIST_UPDATED = "PRESENCE_PRIVACY_LIST_UPDATED";

        /// <summary>
        /// PRESENCE_SUBSCRIPTION_REQUEST
        /// </summary>
        internal const string PRESENCE_SUBSCRIPTION_REQUEST = "PRESENCE_SUBSCRIPTION_REQUEST";

        /// <summary>
        /// PRESENCE_CALENDAR_INTEGRATION_UPDATED_REQUEST
        /// </summary>
        internal const string PRESENCE_CALENDAR_INTEGRATION_UPDATED_REQUEST =
            "PRESENCE_CALENDAR_INTEGRATION_UPDATED_REQUEST";

        /// <summary>
        /// PRESENCE_PHONE_STATUS_INTEGRATION_UPDATED_REQUEST
        /// </summary>
        internal const string PRESENCE_PHONE_PRESENCE_OPTION_UPDATED_REQUEST =
            "PRESENCE_PHONE_STATUS_INTEGRATION_UPDATED_REQUEST";

        /// <summary>
        /// PRESENCE_OUT_OF_OFFICE_UPDATED_REQUEST
        /// </summary>
        internal const string PRESENCE_OUT_OF_OFFICE_UPDATED_REQUEST = "PRESENCE_OUT_OF_OFFICE_UPDATED_REQUEST";

        /// <summary>
        /// PRESENCE_OTHER_CLIENT_LOGIN_DETECTED
        /// </summary>
        internal const string PRESENCE_OTHER_CLIENT_LOGIN_DETECTED = "PRESENCE_OTHER_CLIENT_LOGIN_DETECTED";

        #endregion 

#region SYSTEM_EVENTS

        /// <summary>
        /// SYSTEM_ERROR
        /// </summary>
        internal const string SYSTEM_ERROR = "SYSTEM_ERROR";

        /// <summary>
        /// SYSTEM_CAPABILITIES_UPDATED
        /// </summary>
        internal const string SYSTEM_CAPABILITIES_UPDATED = "SYSTEM_CAPABILITIES_UPDATED";

        /// <summary>
        /// SYSTEM_SNAP_SHOT
        /// </summary>
        internal const string SYSTEM_SNAP_SHOT = "SYSTEM_SNAP_SHOT";

        /// <summary>
        /// SYSTEM_SERVER_HEALTH_INFORMATION
        /// </summary>
        internal const string SYSTEM_SERVER_HEALTH_INFORMATION = "SYSTEM_SERVER_HEALTH_INFORMATION";

        /// <summary>
        /// SYSTEM_SERVICE_INFORMATION_UPDATED
        /// </summary>
        internal const string SYSTEM_SERVICE_INFORMATION_UPDATED = "SYSTEM_SERVICE_INFORMATION_UPDATED";

#endregion

#region VIDEO_EVENTS

        /// <summary>
        /// VIDEO_ERROR
        /// </summary>
        internal const string VIDEO_ERROR = "VIDEO_ERROR";

        /// <summary>
        /// VIDEO_SNAP_SHOT
        /// </summary>
        internal const string VIDEO_SNAP_SHOT = "VIDEO_SNAP_SHOT";

        /// <summary>
        /// VIDEO_CAPABILITIES_UPDATED
        /// </summary>
        internal const string VIDEO_CAPABILITIES_UPDATED = "VIDEO_CAPABILITIES_UPDATED";

        /// <summary>
        /// VIDEO_DISABLE_STATE_CHANGED
        /// </summary>
        internal const string VIDEO_DISABLE_STATE_CHANGED = "VIDEO_DISABLE_STATE_CHANGED";

        /// <summary>
        /// VIDEO_MUTE_VIDEO_ON_AUDIO_MUTE_CHANGED
        /// </summary>
        internal const string VIDEO_MUTE_VIDEO_ON_AUDIO_MUTE_CHANGED = "VIDEO_MUTE_VIDEO_ON_AUDIO_MUTE_CHANGED";

        /// <summary>
        /// VIDEO_MUTE_VIDEO_ON_HP_CALL
        /// </summary>
        internal const string VIDEO_MUTE_VIDEO_ON_ESCALATION_CHANGED = "VIDEO_MUTE_VIDEO_ON_HP_CALL";

        /// <summary>
        /// VIDEO_PAUSE_VIDEO_STATE_CHANGED
        /// </summary>
        internal const string VIDEO_PAUSE_VIDEO_STATE_CHANGED = "VIDEO_PAUSE_VIDEO_STATE_CHANGED";

        /// <summary>
        /// VIDEO_DEVICE_SELECTED
        /// </summary>
        internal const string VIDEO_DEVICE_SELECTED = "VIDEO_DEVICE_SELECTED";

        /// <summary>
        /// VIDEO_DEVICE_ADDED
        /// </summary>
        internal const string VIDEO_DEVICE_ADDED = "VIDEO_DEVICE_ADDED";

        /// <summary>
        /// VIDEO_DEVICE_REMOVED
        /// </summary>
        internal const string VIDEO_DEVICE_REMOVED = "VIDEO_DEVICE_REMOVED";

        /// <summary>
        /// VIDEO_ATTEMPT_WITH_HANDSET_CALLS_CHANGED
        /// </summary>
        internal const string VIDEO_ATTEMPT_WITH_HANDSET_CALLS_CHANGED = "VIDEO_ATTEMPT_WITH_HANDSET_CALLS_CHANGED";

        /// <summary>
        /// VIDEO_RENDER_FULLSCREEN_EXITED
        /// </summary>
        internal const string VIDEO_RENDER_FULLSCREEN_EXITED = "VIDEO_RENDER_FULLSCREEN_EXITED";

        /// <summary>
        /// VIDEO_MUTE_ON_ALL_NEW_CALLS_CHANGED
        /// </summary>
        internal const string VIDEO_MUTE_ON_ALL_NEW_CALLS_CHANGED = "VIDEO_MUTE_ON_ALL_NEW_CALLS_CHANGED";

        /// <summary>
        /// VIDEO_MUTE_ON_ALL_RESUMED_CALLS_CHANGED
        /// </summary>
        internal const string VIDEO_MUTE_ON_ALL_RESUMED_CALLS_CHANGED = "VIDEO_MUTE_ON_ALL_RESUMED_CALLS_CHANGED";

        /// <summary>
        /// VIDEO_LOW_BIT_RATE_LEVEL_CHANGED
        /// </summary>
        internal const string VIDEO_LOW_BIT_RATE_LEVEL_CHANGED = "VIDEO_SET_MAX_VIDEO_BIT_RATE";

        /// <summary>
        /// VIDEO_DEVICE_IN_USE
        /// </summary>
        internal const string VIDEO_DEVICE_IN_USE = "VIDEO_DEVICE_IN_USE";

        /// <summary>
        /// VIDEO_STATIC_THROTTLING_ENABLED
        /// </summary>
        internal const string VIDEO_STATIC_THROTTLING_ENABLED = "VIDEO_STATIC_THROTTLING_ENABLED";

        /// <summary>
        /// VIDEO_DYNAMIC_THROTTLING_ENABLED
        /// </summary>
        internal const string VIDEO_DYNAMIC_THROTTLING_ENABLED = "VIDEO_DYNAMIC_THROTTLING_ENABLED";

        /// <summary>
        /// VIDEO_THROTTLING_ENCODE_CAP_CHANGED
        /// </summary>
        internal const string VIDEO_THROTTLE_ENCODE_CAP_CHANGED = "VIDEO_THROTTLING_ENCODE_CAP_CHANGED";

        /// <summary>
        /// VIDEO_THROTTLING_DECODE_CAP_CHANGED
        /// </summary>
        internal const string VIDEO_THROTTLE_DECODE_CAP_CHANGED = "VIDEO_THROTTLING_DECODE_CAP_CHANGED";

#endregion

#region VOICE_MAIL_EVENTS

        /// <summary>
        /// VOICEMAIL_ERROR
        /// </summary>
        internal const string VOICEMAIL_ERROR = "VOICEMAIL_ERROR";

        /// <summary>
        /// VOICEMAIL_CAPABILITIES_UPDATED
        /// </summary>
        internal const string VOICEMAIL_CAPABILITIES_UPDATED = "VOICEMAIL_CAPABILITIES_UPDATED";

        /// <summary>
        /// VOICEMAIL_MESSAGE_PLAYER_EVENT
        /// </summary>
        internal const string VOICEMAIL_MESSAGE_PLAYER_EVENT = "VOICEMAIL_MESSAGE_PLAYER_EVENT";

        /// <summary>
        /// VOICEMAIL_SNAP_SHOT
        /// </summary>
        internal const string VOICEMAIL_SNAP_SHOT = "VOICEMAIL_SNAP_SHOT";

        /// <summary>
        /// VOICEMAIL_MESSAGE_PLAYER_VOLUME_UPDATED
        /// </summary>
        internal const string VOICEMAIL_MESSAGE_PLAYER_VOLUME_UPDATED = "VOICEMAIL_MESSAGE_PLAYER_VOLUME_UPDATED";

#endregion

#region WEBCONFERENCE_EVENTS

        /// <summary>
        /// WEBCONF_ERROR
        /// </summary>
        internal const string WEBCONF_ERROR = "WEBCONF_ERROR";

        /// <summary>
        /// WEBCONF_SNAP_SHOT
        /// </summary>
        internal const string WEBCONF_SNAP_SHOT = "WEBCONF_SNAP_SHOT";

        /// <summary>
        /// WEBCONF_CAPABILITIES_UPDATED
        /// </summary>
        internal const string WEBCONF_CAPABILITIES_UPDATED = "WEBCONF_CAPABILITIES_UPDATED";

        /// <summary>
        /// WEBCONF_CONF_CREATED
        /// </summary>
        internal const string WEBCONF_CONF_CREATED = "WEBCONF_CONF_CREATED";

#endregion
    }
}
