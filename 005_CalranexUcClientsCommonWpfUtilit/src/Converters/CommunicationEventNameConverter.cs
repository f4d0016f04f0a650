/*
 * Builds the display text for a communication event's remote participants, for history views and
 * their tooltips. Convert stores the binding's ConverterParameter in a static field and then calls
 * GetName on the event. With several participants, that field decides between a joined list of
 * names and one localized conference label. Each participant's text comes from
 * GetName(HistoricalParticipant). It prefers a contact display name and otherwise combines a name,
 * a phone number and a localized phone-type label from GetPhoneType and GetParticipantDisplayName.
 * Localized strings are looked up in application resources at call time.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class CommunicationEventNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Holds the parameter of the most recent Convert call. Because it is static, every
        /// instance and every binding shares it, and the static GetName(CommunicationEvent) reads
        /// whatever value was last stored, even when called outside Convert.
        /// </summary>
        private static string tooltipparam = string.Empty;

        #region MultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the CommunicationEvent we're binding to
            tooltipparam = parameter as string;
            CommunicationEvent communicationEvent = (CommunicationEvent)values[0];
            // GetName reads the parameter from the static field set just above, so the store must
            // come first. A parameter that is not a string is stored as null, which selects the
            // conference label for multi-party events.
            return GetName(communicationEvent);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The converter is one-way; any attempt to write back from the target throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Chooses by remote participant count. One participant gives that participant's own text.
        /// More than one gives a "; "-joined list when the stored parameter is exactly "Tooltip",
        /// and the trimmed conference resource otherwise. Zero gives an empty string.
        /// </summary>
        public static string GetName(CommunicationEvent commEvent)
        {
            if (commEvent.RemoteParticipants.Count == 1)
            {
                return GetName(commEvent.RemoteParticipants[0]);
            }
            else if (commEvent.RemoteParticipants.Count > 1)
            {
                if (tooltipparam != null && tooltipparam.Equals("Tooltip"))
                {
                    //for tooltip, get all participants information
                    string displayName = string.Empty;
                    foreach (HistoricalParticipant hp in commEvent.RemoteParticipants)
                    {
                        displayName += GetName(hp) + "; ";
                    }
                    // Every name, including the last, is followed by "; ", so removing the final
                    // two characters drops the trailing separator: names "A" and "B" give "A; B; "
                    // and then "A; B". A participant whose GetName returns null adds only the
                    // separator.
                    if (displayName.Length > 2)
                    {
                        displayName = displayName.Remove(displayName.Length - 2).Trim();
                    }
                    return displayName;
                }
                else
                {
                    // ToString is called directly on the lookup result, so the conference resource
                    // must be defined.
                    return (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Conference").ToString()).Trim();
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// An IM participant with a contact returns the selector's display name unchanged.
        /// Otherwise the name comes from the selector called with false, or else from
        /// GetParticipantDisplayName, and is decorated with phone details. With no name at all, the
        /// trimmed voice address is returned, or null when it is blank.
        /// </summary>
        public static string GetName(HistoricalParticipant participant)
        {
            // First we'll try and see if we can get the Contact's display name
            if (participant != null && participant.Contact != null && participant.IsIMParticipant())
            {
                return ContactDisplayNameSelector.GetDisplayName(participant.Contact);
            }
            else
            {
                string initiatorPhoneNumber = participant.GetVoiceMediaAddress();
                // GetPhoneType returns the trimmed number itself when it matches none of the
                // contact's phones. The equality test below relies on this to tell "no label"
                // apart from a labelled number.
                string phoneType = GetPhoneType(participant, initiatorPhoneNumber);
                string initiatorName = string.Empty;
                if (participant != null && participant.Contact != null)
                {
                    initiatorName = ContactDisplayNameSelector.GetDisplayName(participant.Contact, false);
                }
                if (participant != null && string.IsNullOrEmpty(initiatorName))
                {
                    initiatorName = GetParticipantDisplayName(participant);
                }
                if (!string.IsNullOrEmpty(initiatorName))
                {
                    // The unknown-contact placeholder name is followed by the trimmed number in
                    // parentheses, e.g. "<unknown> (123)". This case takes precedence over any
                    // phone-type label.
                    if (initiatorName.Equals((Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownContactName")).ToString().Trim()) && initiatorPhoneNumber != null && initiatorPhoneNumber.Trim().Length > 0)
                    {
                        return initiatorName + " (" + initiatorPhoneNumber.Trim() + ")";
                    }
                    else if (!string.IsNullOrEmpty(phoneType))
                    {
                        // A phoneType equal to the number means no contact phone matched, giving
                        // "Name (123)". A matched label gives "Name (Mobile : 123)", with the
                        // label's localized text.
                        if (phoneType.Equals(initiatorPhoneNumber))
                        {
                            return initiatorName + " (" + phoneType + ")";
                        }
                        else
                        {
                            return initiatorName + " (" + phoneType + " : " + initiatorPhoneNumber + ")";
                        }
                    }
                    else
                    {
                        return initiatorName;
                    }
                }
                else
                {
                    // We don't have a display name, so try and get some other information we know about the other participants
                    if (initiatorPhoneNumber != null && initiatorPhoneNumber.Trim().Length > 0)
                    {
                        return initiatorPhoneNumber.Trim();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null or blank number. Otherwise it compares the trimmed number with
        /// the contact's trimmed Business, Home, Mobile and Other phones, in that order. It returns
        /// the trimmed localized label of the first match, or the trimmed number when there is no
        /// contact or no match.
        /// </summary>
        public static string GetPhoneType(HistoricalParticipant participant, string initiatorPhoneNumber)
        {
            if (initiatorPhoneNumber != null && initiatorPhoneNumber.Trim().Length > 0)
            {
                string phoneType = initiatorPhoneNumber.Trim();
                if (participant != null && participant.Contact != null)
                {
                    if (!string.IsNullOrEmpty(participant.Contact.BusinessPhone) && participant.Contact.BusinessPhone.Trim().Equals(phoneType))
                    {
                        phoneType = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Business")).ToString().Trim();
                    }
                    else if (!string.IsNullOrEmpty(participant.Contact.HomePhone) && participant.Contact.HomePhone.Trim().Equals(phoneType))
                    {
                        phoneType = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Home")).ToString().Trim();
                    }
                    else if (!string.IsNullOrEmpty(participant.Contact.MobilePhone) && participant.Contact.MobilePhone.Trim().Equals(phoneType))
                    {
                        phoneType = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Mobile")).ToString().Trim();
                    }
                    else if (!string.IsNullOrEmpty(participant.Contact.OtherPhone) && participant.Contact.OtherPhone.Trim().Equals(phoneType))
                    {
                        phoneType = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Other")).ToString().Trim();
                    }
                }
                return phoneType;
            }
            return null;
        }

        /// <summary>
        /// Uses the contact's DisplayName when it is not blank, otherwise the voice media's
        /// DisplayName, and returns null when neither has one. The result is always trimmed.
        /// </summary>
        public static string GetParticipantDisplayName(HistoricalParticipant participant)
        {
            if (participant.Contact != null && participant.Contact.DisplayName != null && participant.Contact.DisplayName.Trim().Length > 0)
            {
                string displayName = string.Empty;
                if (participant.Contact.DisplayName.Contains("_"))
                {
                    // Each underscore is doubled because WPF treats a single underscore in
                    // access-key text as the access-key marker. "a_b" becomes "a__b" and shows as
                    // "a_b".
                    displayName = participant.Contact.DisplayName.Replace("_", "__");
                    return displayName.Trim();
                }
                return participant.Contact.DisplayName.Trim();
            }
            else if (participant.GetVoiceMedia() != null && participant.GetVoiceMedia().DisplayName != null && participant.GetVoiceMedia().DisplayName.Trim().Length > 0)
            {
                string displayName = string.Empty;
                if (participant.GetVoiceMedia().DisplayName.Contains("_"))
                {
                    displayName = participant.GetVoiceMedia().DisplayName.Replace("_", "__");
                    return displayName.Trim();
                }
                return participant.GetVoiceMedia().DisplayName.Trim();
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
