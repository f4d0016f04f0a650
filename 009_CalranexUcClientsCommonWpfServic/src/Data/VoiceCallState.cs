namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Current states for VoiceCall.
    /// </summary>
    public enum VoiceCallState
    {
        /// <summary>The user's current call state is currently unknown.</summary>
        Unknown,

        /// <summary>The user is on a call from an off-hook device.</summary>
        OffHook,

        /// <summary>A call has been created in the idle state.</summary>
        Created,

        /// <summary>The call is dialing.</summary>
        Dialing,

        /// <summary>The call is progressing.</summary>
        Progressing,

        /// <summary>The call is in an alerting state.</summary>
        Alerting,

        /// <summary>The call is connected.</summary>
        Connected,

        /// <summary>The call is on hold.</summary>
        Held,

        /// <summary>The call has been disconnected.</summary>
        Disconnected,

        /// <summary>The call has failed.</summary>
        Failed,

        /// <summary>The user is off a call from an on-hook device.</summary>
        OnHook,

        /// <summary>The other party is busy on a call.</summary>
        Busy,

        /// <summary>The other party has originated a call.</summary>
        RemoteOrigination,

        /// <summary>One of the phone's lines has become unavailable.</summary>
        SharedLine
    };
}
