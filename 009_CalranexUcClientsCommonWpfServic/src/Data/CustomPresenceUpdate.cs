/*
 * Holds one snapshot of a contact's presence: the overall and instant-messaging states, a custom
 * message, meeting and idle flags, and phone do-not-disturb and call state. Both constructors fill
 * every field directly, and the shorter one passes IsManual as true to the longer one.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data {
    public class CustomPresenceUpdate {
        public PresenceState State;
        public IMState InstantMessagingState;
        public string CustomMessage;
        public bool InMeeting;
        public bool Idle;
        public DoNotDisturbState PhoneDoNotDisturbState;
        public PhoneState PhoneState;
        public bool HasPhone;
        public bool SubscriptionPending;
        /// <summary>
        /// True unless false is given to the nine-argument constructor. The eight-argument overload
        /// always yields true.
        /// </summary>
        public bool IsManual;

        /// <summary>
        /// Use this overload for updates that count as manual. A caller that needs IsManual false
        /// must call the nine-argument constructor.
        /// </summary>
        public CustomPresenceUpdate(PresenceState State,
                                    IMState InstantMessagingState,
                                    string CustomMessage,
                                    bool InMeeting,
                                    bool Idle,
                                    DoNotDisturbState phoneDndState,
                                    PhoneState phoneState,
                                    bool HasPhone)
            : this(State, InstantMessagingState, CustomMessage, InMeeting, Idle, phoneDndState, phoneState, HasPhone, true) {
        }

        /// <summary>
        /// SubscriptionPending is not a parameter. It starts false whichever constructor is used,
        /// and whatever holds the update must set it afterwards.
        /// </summary>
        public CustomPresenceUpdate(PresenceState State,
                                    IMState InstantMessagingState,
                                    string CustomMessage,
                                    bool InMeeting,
                                    bool Idle,
                                    DoNotDisturbState phoneDndState,
                                    PhoneState phoneState,
                                    bool HasPhone,
                                    bool IsManual) {
            this.State = State;
            this.InstantMessagingState = InstantMessagingState;
            this.CustomMessage = CustomMessage;
            this.InMeeting = InMeeting;
            this.Idle = Idle;
            this.PhoneDoNotDisturbState = phoneDndState;
            this.PhoneState = phoneState;
            this.HasPhone = HasPhone;
            this.IsManual = IsManual;
            this.SubscriptionPending = false; // Request is complete, the container class should be managing this state
        }
    }
}
