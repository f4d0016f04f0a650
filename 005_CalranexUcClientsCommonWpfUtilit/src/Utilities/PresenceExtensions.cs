using System;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// This class defines extention methods to assist in Presence manipulation.
    /// </summary>
    public static class PresenceExtensions
    {
        /// <summary>
        /// Static initializers run on the first use of this class, so Application.Current must
        /// already exist with these resources loaded. A missing key makes FindResource throw, and a
        /// non-string resource becomes null.
        /// </summary>
        private static string AvailableMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.Available") as String;
        private static string AwayMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.Away") as String;
        private static string BusyMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.Busy") as String;
        private static string DNDMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.DoNotDisturb") as String;
        private static string UnavailableMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.Unavailable") as String;
        /// <summary>
        /// Returned for Unknown and for any state the switch does not recognise.
        /// </summary>
        private static string UnknownMessage = String.Empty;
        private static string SubscriptionPendingMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.SubscriptionPending") as String;
        private static string OnThePhoneMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.OnThePhone") as String;
        private static string InMeetingMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.InMeeting") as String;
        private static string OfflineMessage = Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.Offline") as String;
        /// <summary>
        /// Field initializers run in textual order, so OfflineMessage and OnThePhoneMessage must
        /// stay declared above this line. For example, "$1 ($2)" becomes "Offline (On the phone)".
        /// The direct cast throws if the resource is not a string.
        /// </summary>
        private static string OfflineOnThePhoneMessage = ((String)Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.OfflineOnThePhone")).Replace("$1", OfflineMessage).Replace("$2", OnThePhoneMessage);
        private static string OfflineInMeetingMessage = ((String)Application.Current.FindResource("Calranex.Uc.Clients.Common.WpfUtilities.PresenceText.OfflineInMeeting")).Replace("$1", OfflineMessage).Replace("$2", InMeetingMessage);

        /// <summary>
        /// Gets the localised text.
        /// </summary>
        /// <returns>
        /// localised text representing the presence
        /// </returns>
        public static String GetLocalisedPresenceText(this Presence presence)
        {
            // A pending subscription takes priority over every other text here.
            return GetLocalisedPresenceText(presence, false);
        }

        /// <summary>
        /// Gets the localised text from a Presence object.
        /// </summary>
        /// <returns>
        /// localised text representing the presence
        /// </returns>
        public static String GetLocalisedPresenceText(this Presence presence, bool ignoreSubscriptionPending)
        {
            String text = GetPresenceText(presence, ignoreSubscriptionPending);

            // default to a language translated version of the state
            if (String.IsNullOrEmpty(text))
            {
                // Null or empty override text falls back to the state text. For Unknown this is
                // still empty.
                text = GetLocalisedPresenceText(presence.State);
            }

            return text;
        }

        /// <summary>
        /// Gets the presence text from a Presence object.
        /// </summary>
        /// <returns>
        /// text representing the presence
        /// </returns>
        private static String GetPresenceText(this Presence presence, bool ignoreSubscriptionPending)
        {
            String text = null;

            // Order sets priority: pending subscription, then meeting, then phone, then custom
            // message. A manually set presence, or Away, suppresses the automatic meeting and
            // phone text.
            if ((presence.SubscriptionPending == true) && (ignoreSubscriptionPending == false))
            {
                text = SubscriptionPendingMessage;
            }
            else if ((presence.IsManual == false) && (presence.InMeeting == true) && (presence.State != PresenceState.Away))
            {
                // Any IM state other than Available shows the combined offline text.
                if (presence.InstantMessagingState == IMState.Online)
                {
                    text = InMeetingMessage;
                }
                else
                {
                    text = OfflineInMeetingMessage;
                }
            }
            else if ((presence.IsManual == false) && presence.PhoneState == PhoneState.OffHook && (presence.State != PresenceState.Away))
            {
                if (presence.InstantMessagingState == IMState.Online)
                {
                    text = OnThePhoneMessage;
                }
                else
                {
                    text = OfflineOnThePhoneMessage;
                }
            }
            else if (String.IsNullOrEmpty(presence.CustomMessage) == false)
            {
                text = presence.CustomMessage;
            }

            return text;
        }

        /// <summary>
        /// Determines the visibility state of the presence in TextBlock objects.
        /// </summary>
        /// <returns>
        /// new visibility state of the presence
        /// </returns>
        public static Visibility GetLocalisedPresenceTextVisibility(this Presence presence, bool ignoreSubscriptionPending)
        {
            String text = GetPresenceText(presence, ignoreSubscriptionPending);

            if (String.IsNullOrEmpty(text))
            {
                // With no override text, only Available and Unavailable (offline) are collapsed.
                // Every other state stays visible.
                if (presence.State == PresenceState.Available ||
                    presence.State == PresenceState.Unavailable)
                {
                    return Visibility.Collapsed;
                }
            }

            return Visibility.Visible;
        }

        /// <summary>
        /// Gets the localised text.
        /// </summary>
        /// <returns>
        /// localised text representing the presence
        /// </returns>
        public static String GetLocalisedPresenceText(this PresenceState state)
        {
            String text = UnknownMessage;

            switch (state)
            {
                case PresenceState.Available:
                    text = AvailableMessage;
                    break;
                case PresenceState.Away:
                    text = AwayMessage;
                    break;
                case PresenceState.Busy:
                    text = BusyMessage;
                    break;
                case PresenceState.DoNotDisturb:
                    text = DNDMessage;
                    break;
                case PresenceState.Unavailable:
                    text = UnavailableMessage;
                    break;
                default:
                    // Once the assertion has run, an unrecognised state still returns
                    // UnknownMessage.
                    Assertion.Assert(false, "Presence state out of range");
                    break;
            }

            return text;
        }  
    }
}
