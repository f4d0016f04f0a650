/*
 * Holds one contact's presence as read-only WPF dependency properties that bindings can observe.
 * The values come from three sources: a client-side CustomPresenceUpdate copied as is, a
 * contact-service Presence converted field by field, or presence-service details merged with the
 * phone, IM and do-not-disturb values of an earlier Presence. The static Convert overloads
 * translate each adaptor enum to the matching client enum, and one client enum back, throwing
 * ArgumentException on any value their switch does not list. PresenceStateCompareTo orders two
 * presence states by a fixed rank table.
 */
using System;
using System.Windows;
using log4net;
using System.Collections.Generic;
using System.Reflection;

using ContactService = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;
using PresenceService = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class Presence : DependencyObject
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Rank table for PresenceStateCompareTo, where lower numbers come first. Busy and Away
        /// share rank 2, and Unavailable and Unknown share rank 4, so each of those pairs compares
        /// as equal.
        /// </summary>
        private static Dictionary<PresenceState, int> PresenceStateDictionary = new Dictionary<PresenceState, int>()
         {
    	      {PresenceState.Available, 1},
    	      {PresenceState.Busy, 2},
    	      {PresenceState.Away, 2},
    	      {PresenceState.DoNotDisturb, 3},
    	      {PresenceState.Unavailable, 4},
    	      {PresenceState.Unknown, 4}
         };

        #region Public Dependency Properties
        /// <summary>
        /// Every property in this region follows one pattern. RegisterReadOnly returns a key, and
        /// only code holding that key can call SetValue, which is why each setter is non-public and
        /// writes through the key. The metadata value, here Unknown, is what a Presence reports
        /// before any Update runs.
        /// </summary>
        static readonly DependencyPropertyKey StatePropertyKey = DependencyProperty.RegisterReadOnly(
                                                                       "State",
                                                                       typeof(PresenceState),
                                                                       typeof(Presence),
                                                                       new UIPropertyMetadata(PresenceState.Unknown));
        /// <summary>
        /// Bindings and GetValue use this public identifier; SetValue rejects it because the
        /// property was registered read-only, so writes must use the private key.
        /// </summary>
        public static readonly DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;
        public PresenceState State
        {
            get { return (PresenceState)GetValue(StateProperty); }
            // Presence is a DependencyObject, so SetValue must run on the thread that created the
            // instance or it throws InvalidOperationException. Each set raises change
            // notifications for any bindings.
            internal set { SetValue(StatePropertyKey, value); }
        }

        static readonly DependencyPropertyKey InstantMessagingStatePropertyKey = DependencyProperty.RegisterReadOnly(
                                                                                     "InstantMessagingState",
                                                                                     typeof(IMState),
                                                                                     typeof(Presence),
                                                                                     new UIPropertyMetadata(IMState.Unknown));
        public static readonly DependencyProperty InstantMessagingStateProperty = InstantMessagingStatePropertyKey.DependencyProperty;
        public IMState InstantMessagingState
        {
            get { return (IMState)GetValue(InstantMessagingStateProperty); }
            internal set { SetValue(InstantMessagingStatePropertyKey, value); }
        }

        /// <summary>
        /// The default is null, so a Presence that was never updated has no message, unlike the
        /// enum properties which start at Unknown.
        /// </summary>
        static readonly DependencyPropertyKey CustomMessagePropertyKey = DependencyProperty.RegisterReadOnly(
                                                                             "CustomMessage",
                                                                             typeof(string),
                                                                             typeof(Presence),
                                                                             new UIPropertyMetadata(null));
        public static readonly DependencyProperty CustomMessageProperty = CustomMessagePropertyKey.DependencyProperty;
        public string CustomMessage
        {
            get { return (string)GetValue(CustomMessageProperty); }
            internal set { SetValue(CustomMessagePropertyKey, value); }
        }

        static readonly DependencyPropertyKey InMeetingPropertyKey = DependencyProperty.RegisterReadOnly(
                                                                         "InMeeting",
                                                                         typeof(bool),
                                                                         typeof(Presence),
                                                                         new UIPropertyMetadata(false));
        public static readonly DependencyProperty InMeetingProperty = InMeetingPropertyKey.DependencyProperty;
        public bool InMeeting
        {
            get { return (bool)GetValue(InMeetingProperty); }
            internal set { SetValue(InMeetingPropertyKey, value); }
        }

        /// <summary>
        /// Idle is set only by the CustomPresenceUpdate overload of Update. The other two overloads
        /// leave it as it was, and the presence-details constructor leaves it at false.
        /// </summary>
        static readonly DependencyPropertyKey IdlePropertyKey = DependencyProperty.RegisterReadOnly(
                                                                    "Idle",
                                                                    typeof(bool),
                                                                    typeof(Presence),
                                                                    new UIPropertyMetadata(false));
        public static readonly DependencyProperty IdleProperty = IdlePropertyKey.DependencyProperty;
        public bool Idle
        {
            get { return (bool)GetValue(IdleProperty); }
            internal set { SetValue(IdlePropertyKey, value); }
        }

        static readonly DependencyPropertyKey PhoneDoNotDisturbStatePropertyKey = DependencyProperty.RegisterReadOnly(
                                                                             "PhoneDoNotDisturbState",
                                                                             typeof(DoNotDisturbState),
                                                                             typeof(Presence),
                                                                             new UIPropertyMetadata(DoNotDisturbState.Unknown));
        public static readonly DependencyProperty PhoneDoNotDisturbStateProperty = PhoneDoNotDisturbStatePropertyKey.DependencyProperty;
        public DoNotDisturbState PhoneDoNotDisturbState
        {
            get { return (DoNotDisturbState)GetValue(PhoneDoNotDisturbStateProperty); }
            internal set { SetValue(PhoneDoNotDisturbStatePropertyKey, value); }
        }

        static readonly DependencyPropertyKey PhoneStatePropertyKey = DependencyProperty.RegisterReadOnly(
                                                                          "PhoneState",
                                                                          typeof(PhoneState),
                                                                          typeof(Presence),
                                                                          new UIPropertyMetadata(PhoneState.Unknown));
        public static readonly DependencyProperty PhoneStateProperty = PhoneStatePropertyKey.DependencyProperty;
        public PhoneState PhoneState
        {
            get { return (PhoneState)GetValue(PhoneStateProperty); }
            internal set { SetValue(PhoneStatePropertyKey, value); }
        }

        /// <summary>
        /// Starts false, and the presence-details Update sets it back to false when no earlier
        /// Presence is passed.
        /// </summary>
        static readonly DependencyPropertyKey HasPhonePropertyKey = DependencyProperty.RegisterReadOnly(
                                                                        "HasPhone",
                                                                        typeof(bool),
                                                                        typeof(Presence),
                                                                        new UIPropertyMetadata(false));
        public static readonly DependencyProperty HasPhoneProperty = HasPhonePropertyKey.DependencyProperty;
	    public bool HasPhone
	    {
		    get { return (bool)GetValue(HasPhoneProperty); }
		    internal set { SetValue(HasPhonePropertyKey, value); }
	    }

	    /// <summary>
	    /// The setter of this property is private, so only Update methods here change it. The
	    /// CustomPresenceUpdate and contact-service overloads copy it, while the presence-details
	    /// overload leaves it unchanged.
	    /// </summary>
	    static readonly DependencyPropertyKey SubscriptionPendingPropertyKey = DependencyProperty.RegisterReadOnly(
                                                                        "SubscriptionPending",
                                                                        typeof(bool),
                                                                        typeof(Presence),
                                                                        new UIPropertyMetadata(false));
        public static readonly DependencyProperty SubscriptionPendingProperty = SubscriptionPendingPropertyKey.DependencyProperty;
        public bool SubscriptionPending
        {
            get { return (bool)GetValue(SubscriptionPendingProperty); }
            private set { SetValue(SubscriptionPendingPropertyKey, value); }
        }

        static readonly DependencyPropertyKey IsManualPropertyKey = DependencyProperty.RegisterReadOnly(
                                                                        "IsManual",
                                                                        typeof(bool),
                                                                        typeof(Presence),
                                                                        new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsManualProperty = IsManualPropertyKey.DependencyProperty;
        public bool IsManual
        {
            get { return (bool)GetValue(IsManualProperty); }
            internal set { SetValue(IsManualPropertyKey, value); }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every property at its registered default (Unknown states, null message, false
        /// flags) until an Update is called.
        /// </summary>
        internal Presence()
        {
        }

        /// <summary>
        /// An unlisted enum value in the record makes Update throw ArgumentException, which
        /// propagates out of the constructor.
        /// </summary>
        internal Presence(ContactService.Presence adaptorPresence)
        {
            Update(adaptorPresence);
        }

        /// <summary>
        /// The presence argument may be null, in which case phone, IM and do-not-disturb fall back
        /// to their defaults. Idle and SubscriptionPending stay false because this path never sets
        /// them.
        /// </summary>
        internal Presence(PresenceService.PresenceDetails adaptorPresenceDetails, Presence presence)
        {
            Update(adaptorPresenceDetails, presence);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Copies every field, including Idle, without conversion, since CustomPresenceUpdate
        /// already carries the client enums. Each assignment notifies bindings on its own, so a
        /// listener can see some fields updated before the rest.
        /// </summary>
        internal void Update(CustomPresenceUpdate customPresenceUpdate)
        {
            HasPhone = customPresenceUpdate.HasPhone;
            InstantMessagingState = customPresenceUpdate.InstantMessagingState;
            PhoneDoNotDisturbState = customPresenceUpdate.PhoneDoNotDisturbState;
            Idle = customPresenceUpdate.Idle;
            InMeeting = customPresenceUpdate.InMeeting;
            PhoneState = customPresenceUpdate.PhoneState;
            CustomMessage = customPresenceUpdate.CustomMessage;
            State = customPresenceUpdate.State;
            IsManual = customPresenceUpdate.IsManual;

            SubscriptionPending = customPresenceUpdate.SubscriptionPending;
        }

        /// <summary>
        /// Translates a contact-service record through the Convert overloads. Values are assigned
        /// in order, so a throwing Convert leaves a partial update. For example, an unlisted
        /// phoneDndState leaves HasPhone and InstantMessagingState already changed, while
        /// InMeeting, PhoneState and State keep their old values. Idle is not touched.
        /// </summary>
        internal void Update(ContactService.Presence adaptorPresence)
        {
            HasPhone = adaptorPresence.hasPhone;
            InstantMessagingState = Convert(adaptorPresence.instantMessagingState);
            PhoneDoNotDisturbState = Convert(adaptorPresence.phoneDndState);
            InMeeting = adaptorPresence.presenceDetails.inMeeting;
            PhoneState = Convert(adaptorPresence.presenceDetails.onThePhone);
            State = Convert(adaptorPresence.presenceDetails.presenceState);
            State = Convert(adaptorPresence.presenceDetails.presenceState);

            SubscriptionPending = adaptorPresence.subscriptionPending;
            IsManual = adaptorPresence.presenceDetails.isManual;
            CustomMessage = adaptorPresence.presenceDetails.message;
        }

        /// <summary>
        /// This overload takes HasPhone, InstantMessagingState and PhoneDoNotDisturbState from the
        /// earlier Presence rather than from the details.
        /// </summary>
        internal void Update(PresenceService.PresenceDetails adaptorPresenceDetails, Presence presence)
        {
            // A null presence resets those three to false and Unknown instead of keeping this
            // instance's current values.
            if (presence != null)
            {
                HasPhone = presence.HasPhone;
                InstantMessagingState = presence.InstantMessagingState;
                PhoneDoNotDisturbState = presence.PhoneDoNotDisturbState;
            }
            else
            {
                HasPhone = false;
                InstantMessagingState = IMState.Unknown;
                PhoneDoNotDisturbState = DoNotDisturbState.Unknown;
            }

            // Only these five values come from the details, and Idle and SubscriptionPending keep
            // whatever this instance held.
            InMeeting = adaptorPresenceDetails.inMeeting;
            PhoneState = Convert(adaptorPresenceDetails.onThePhone);
            State = Convert(adaptorPresenceDetails.presenceState);

            IsManual = adaptorPresenceDetails.isManual;
            CustomMessage = adaptorPresenceDetails.message;
        }

        /// <summary>
        /// Maps the adaptor IM state to the client enum. NONE maps to IMState.None, not to
        /// Online. Any value not listed throws ArgumentException, so a new adaptor value must be
        /// added here before the service sends it.
        /// </summary>
        internal static IMState Convert(ContactService.IMState adaptorIMState)
        {
            switch (adaptorIMState)
            {
                case ContactService.IMState.NONE:
                    return IMState.None;
                case ContactService.IMState.OFFLINE:
                    return IMState.Offline;
                case ContactService.IMState.ONLINE:
                    return IMState.Online;
                case ContactService.IMState.UNKNOWN:
                    return IMState.Unknown;
                default:
                    throw new ArgumentException("Unsupported IM State");
            }
        }

        /// <summary>
        /// The adaptor's UNAVAILABLE becomes
        /// Unavailable.
        /// </summary>
        internal static PresenceState Convert(ContactService.PresenceState adaptorPresenceState)
        {
            switch (adaptorPresenceState)
            {
                case ContactService.PresenceState.AVAILABLE:
                    return PresenceState.Available;
                case ContactService.PresenceState.BUSY:
                    return PresenceState.Busy;
                case ContactService.PresenceState.DND:
                    return PresenceState.DoNotDisturb;
                case ContactService.PresenceState.UNAVAILABLE:
                    return PresenceState.Unavailable;
                case ContactService.PresenceState.AWAY:
                    return PresenceState.Away;
                case ContactService.PresenceState.UNKNOWN:
                    return PresenceState.Unknown;
                // Throwing instead of returning Unknown makes an unlisted adaptor state abort the
                // calling Update or constructor part way through.
                default:
                    throw new ArgumentException("Unsupported Presence State");
            }
        }

        /// <summary>
        /// Used for PhoneDoNotDisturbState in the contact-service Update. The presence-details path
        /// never calls it and copies that value from an earlier Presence instead.
        /// </summary>
        internal static DoNotDisturbState Convert(ContactService.DNDState adaptorDndState)
        {
            switch (adaptorDndState)
            {
                case ContactService.DNDState.DISABLED:
                    return DoNotDisturbState.Disabled;
                case ContactService.DNDState.ENABLED:
                    return DoNotDisturbState.Enabled;
                case ContactService.DNDState.UNKNOWN:
                    return DoNotDisturbState.Unknown;
                default:
                    throw new ArgumentException("Unsupported Dnd State");
            }
        }

        /// <summary>
        /// Receives presenceDetails.onThePhone from the contact-service record. A separate overload
        /// below handles the presence-service phone enum, and C# picks between them by the
        /// argument's enum type.
        /// </summary>
        internal static PhoneState Convert(ContactService.PhoneState adaptorPhoneState)
        {
            switch (adaptorPhoneState)
            {
                case ContactService.PhoneState.OFF_HOOK:
                    return PhoneState.OffHook;
                case ContactService.PhoneState.ON_HOOK:
                    return PhoneState.OnHook;
                case ContactService.PhoneState.UNKNOWN:
                    return PhoneState.Unknown;
                default:
                    throw new ArgumentException("Unsupported Presence State");
            }
        }

        /// <summary>
        /// Same mapping as the contact-service overload, but for the callback-listener
        /// presence-service enum. The presence-details Update uses it for State.
        /// </summary>
        internal static PresenceState Convert(PresenceService.PresenceState adaptorPresenceState)
        {
            switch (adaptorPresenceState)
            {
                case PresenceService.PresenceState.AVAILABLE:
                    return PresenceState.Available;
                case PresenceService.PresenceState.BUSY:
                    return PresenceState.Busy;
                case PresenceService.PresenceState.DND:
                    return PresenceState.DoNotDisturb;
                case PresenceService.PresenceState.UNAVAILABLE:
                    return PresenceState.Unavailable;
                case PresenceService.PresenceState.AWAY:
                    return PresenceState.Away;
                case PresenceService.PresenceState.UNKNOWN:
                    return PresenceState.Unknown;
                default:
                    throw new ArgumentException("Unsupported Presence State");
            }
        }

        /// <summary>
        /// Reverse mapping for sending a state to the presence service client. Unavailable goes
        /// back as UNAVAILABLE, so converting a state there and back gives the same value.
        /// </summary>
        internal static ServiceAdaptors.ServiceClients.PresenceService.PresenceState Convert(Data.PresenceState presenceState)
        {
            // The target enum lives in the service-client namespace, not the callback-listener
            // PresenceService alias that the overload above reads.
            switch (presenceState)
            {
                case PresenceState.Available:
                    return ServiceAdaptors.ServiceClients.PresenceService.PresenceState.AVAILABLE;
                case PresenceState.Busy:
                    return ServiceAdaptors.ServiceClients.PresenceService.PresenceState.BUSY;
                case PresenceState.DoNotDisturb:
                    return ServiceAdaptors.ServiceClients.PresenceService.PresenceState.DND;
                case PresenceState.Unavailable:
                    return ServiceAdaptors.ServiceClients.PresenceService.PresenceState.UNAVAILABLE;
                case PresenceState.Away:
                    return ServiceAdaptors.ServiceClients.PresenceService.PresenceState.AWAY;
                case PresenceState.Unknown:
                    return ServiceAdaptors.ServiceClients.PresenceService.PresenceState.UNKNOWN;
                default:
                    throw new ArgumentException("Unsupported Presence State");
            }
        }

        /// <summary>
        /// Used by the presence-details Update for PhoneState. Unlisted values throw
        /// ArgumentException like the other overloads.
        /// </summary>
        internal static PhoneState Convert(PresenceService.PhoneState adaptorPhoneState)
        {
            switch (adaptorPhoneState)
            {
                case PresenceService.PhoneState.OFF_HOOK:
                    return PhoneState.OffHook;
                case PresenceService.PhoneState.ON_HOOK:
                    return PhoneState.OnHook;
                case PresenceService.PhoneState.UNKNOWN:
                    return PhoneState.Unknown;
                default:
                    throw new ArgumentException("Unsupported Presence State");
            }
        }
        #endregion

        /// <summary>
        /// Returns negative, zero or positive as this instance's State ranks before, equal to or
        /// after value in the rank table. For example, Available against DoNotDisturb compares 1
        /// with 3 and gives a negative result, and Busy against Away compares 2 with 2 and gives 0.
        /// A state missing from the table makes the indexer throw KeyNotFoundException.
        /// </summary>
        public int PresenceStateCompareTo(PresenceState value)
        {
            return PresenceStateDictionary[State].CompareTo(PresenceStateDictionary[value]);
        }
    }
}
