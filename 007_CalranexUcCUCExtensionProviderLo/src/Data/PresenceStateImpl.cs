/*
 * Holds one presence snapshot for extension-provider clients and converts services Presence data
 * into it. The constructor fills defaults, Convert(Presence) overwrites every value from a
 * services Presence, and the two other Convert overloads map the services PresenceState enum to
 * and from the integer codes 1 to 6. The integer PresenceState and the enum Presence are both
 * filled from the same source state but by different mappings. Booleans are stored as ints through
 * CUCExtensionProvider.BoolToInt.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Data
{
    using System;
    using System.Resources;
    using ICUCExtensionProviderLib;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities;    
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    public class PresenceStateImpl : IPresenceState
    {

        public string CustomMessage {
            get;
            set;
        }
        public int HasPhone {
            get;
            set;
        }
        public int IMState {
            get;
            set;
        }
        public int Idle {
            get;
            set;
        }
        public int InMeeting {
            get;
            set;
        }
        public int PhoneState {
            get;
            set;
        }
        public PRESENCE_STATE Presence
        {
            get;
            set;
        }
        public int PresenceState
        {
            get;
            set;
        }
        public int SubscriptionPending
        {
            get;
            set;
        }

        /// <summary>
        /// All flags default to BoolToInt(false), and the default PresenceState of 6 is the code
        /// the overloads below use for Unknown, matching the PRESENCE_STATE_UNKNOWN default for
        /// Presence.
        /// </summary>
        public PresenceStateImpl()
        {
            CustomMessage = null;
            HasPhone = CUCExtensionProvider.BoolToInt(false);
            IMState = 13; //default
            Idle = CUCExtensionProvider.BoolToInt(false);
            InMeeting = CUCExtensionProvider.BoolToInt(false);
            PhoneState = 9; //default            
            PresenceState = 6; //default
            Presence = PRESENCE_STATE.PRESENCE_STATE_UNKNOWN;
            SubscriptionPending = CUCExtensionProvider.BoolToInt(false);
        }

        public static PresenceStateImpl Convert(Clients.Common.WpfServicesClient.Data.Presence presence)
        {
            PresenceStateImpl presenceState = new PresenceStateImpl();            
            // An empty or null custom message is replaced by the localised text for the presence,
            // so CustomMessage is never left empty by this path.
            if (string.IsNullOrEmpty(presence.CustomMessage))
            {
                presenceState.CustomMessage = PresenceExtensions.GetLocalisedPresenceText(presence);
            }
            else
            {
                presenceState.CustomMessage = presence.CustomMessage;
            }
            presenceState.HasPhone = CUCExtensionProvider.BoolToInt(presence.HasPhone);
            // The enum values are cast straight to int, so these codes follow the services enums'
            // own numbering rather than the 1 to 6 table used for PresenceState.
            presenceState.IMState = (int) presence.InstantMessagingState;
            presenceState.Idle = CUCExtensionProvider.BoolToInt(presence.Idle);
            presenceState.InMeeting = CUCExtensionProvider.BoolToInt(presence.InMeeting);
            presenceState.PhoneState = (int) presence.PhoneState;
            // For example, Busy gives 2; a state outside the six handled cases throws
            // ArgumentException here.
            presenceState.PresenceState = Convert(presence.State);
            // Mapped by name: the codes of the overload below put Unavailable and Away the other way
            // round from PRESENCE_STATE.
            presenceState.Presence = (PRESENCE_STATE)Enum.Parse(typeof(PRESENCE_STATE), "PRESENCE_STATE_" + presence.State, true);
            presenceState.SubscriptionPending =
                CUCExtensionProvider.BoolToInt(presence.SubscriptionPending);
            return presenceState;
        }

        /// <summary>
        /// Maps Available 1, Busy 2, DoNotDisturb 3, Unavailable 4, Away 5 and Unknown 6; any other
        /// value throws, and the overload below reverses this mapping exactly.
        /// </summary>
        public static int Convert(Clients.Common.WpfServicesClient.Data.PresenceState presenceState)
        {
            switch (presenceState)
            {
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Available:
                    return 1;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Unavailable:
                    return 4;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Busy:
                    return 2;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.DoNotDisturb:
                    return 3;
                case Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Away:
                    return 5;
                case Clients.Common.WpfServicesClient.Data.PresenceState.Unknown:
                    return 6;
                default:
                    throw new ArgumentException("Cannot convert unknown PresenceState");

            }
        }

        /// <summary>
        /// The inverse of the mapping above: 4 gives Unavailable and 5 gives Away, while 0, 7 or
        /// any other code throws ArgumentException.
        /// </summary>
        public static Clients.Common.WpfServicesClient.Data.PresenceState Convert(int presenceState)
        {
            switch (presenceState)
            {
                case 1:
                    return Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Available;
                case 4:
                    return Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Unavailable;
                case 2:
                    return Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Busy;
                case 3:
                    return Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.DoNotDisturb;
                case 5:
                    return Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Away;
                case 6:
                    return Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState.Unknown;
                default:
                    throw new ArgumentException("Cannot convert unknown PresenceState");                    
            }
        }
    }
}
