/*
 * Builds the text that describes a participant's voice address: a label for which of the contact's
 * phones it matches, or a Withheld or Unknown text from application resources. GetMediaDescription
 * matches phones by suffix and is shared by both Convert methods. The single-value Convert strips
 * spaces from the address and wraps the result in parentheses, or returns the bare address for a
 * ToolTip. The multi-value Convert picks its format from the ConverterParameter: roster labels, a
 * call prefix, or bracketed toast text. Both return early with the plain address or Withheld when
 * the contact has no usable display name.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    using WPF = System.Windows;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// ParticipantMediaTextConverter is the Converter class for switching text.
    /// </summary>
    public class ParticipantMediaTextConverter : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Unknown
        /// </summary>
        public const string UNKNOWN = "Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownName";

        /// <summary>
        /// "Withheld"
        /// </summary>
        public const string WITHHELD = "Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.Withheld";    

        /// <summary>
        /// "Business"
        /// </summary>
        public const string BUSINESS = "Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.Business";    

        /// <summary>
        /// "Home"
        /// </summary>
        public const string HOME = "Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.Home";    

        /// <summary>
        /// "Mobile"
        /// </summary>
        public const string MOBILE = "Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.Mobile";
        /// <summary>
        /// The constants are resource keys, not display text. Each is resolved through
        /// Application.Current.TryFindResource when a label is needed.
        /// </summary>
        public const string OTHER = "Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.Other";
        public const string CALL = "Calranex.Uc.Clients.Common.WpfUtilities.ConversationControl.Call";
        /// <summary>
        /// The Roster keys serve only the multi-value Convert, for its "Roster" and "Call:" modes.
        /// </summary>
        public const string ROSTER_BUSINESS = "Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Business";
        public const string ROSTER_HOME = "Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Home";
        public const string ROSTER_MOBILE = "Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Mobile";
        public const string ROSTER_OTHER = "Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Other";

        /// <summary>
        /// Checks the contact's Business, Home, Mobile and Other phones in that order, and the
        /// first phone the address ends with wins. Example: address "+15551234" with BusinessPhone
        /// "5551234" gives the Business label. Without a contact or a match, the address comes back
        /// unchanged. Empty phones are skipped. mediaAddress must not be null, and participant must
        /// not be null because Contact is read on it.
        /// </summary>
        public static String GetMediaDescription(String mediaAddress, Participant participant)
        {
            if (participant.Contact != null)
            {
                if (!String.IsNullOrEmpty(participant.Contact.BusinessPhone) && mediaAddress.EndsWith(participant.Contact.BusinessPhone))
                {
                    return WPF::Application.Current.TryFindResource(BUSINESS) as string;
                }
                else if (!String.IsNullOrEmpty(participant.Contact.HomePhone) && mediaAddress.EndsWith(participant.Contact.HomePhone))
                {
                    return WPF::Application.Current.TryFindResource(HOME) as string;
                }
                else if (!String.IsNullOrEmpty(participant.Contact.MobilePhone) && mediaAddress.EndsWith(participant.Contact.MobilePhone))
                {
                    return WPF::Application.Current.TryFindResource(MOBILE) as string;
                }
                else if (!String.IsNullOrEmpty(participant.Contact.OtherPhone) && mediaAddress.EndsWith(participant.Contact.OtherPhone))
                {
                    return WPF::Application.Current.TryFindResource(OTHER) as string;
                }
            }
            return mediaAddress;
        }

        /// <summary>
        /// Convert value to the display text for the participant
        /// </summary>
        /// <param name="value">value is the participant</param>
        /// <param name="targetType">Not in Use</param>
        /// <param name="parameter">Not in Use</param>
        /// <param name="culture">Not in Use</param>
        /// <returns>Returning the text</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Text starts as the Unknown label. If the value is not a Participant it stays so and
            // is turned into an empty string further down.
            String text = WPF::Application.Current.TryFindResource(UNKNOWN) as String;
            String mediaAddress = null;

            Participant participant = value as Participant;
            if (null != participant)
            {
              
                // Spaces are stripped before the suffix matching, so "555 1234" is compared as
                // "5551234". A null address is left as null.
                mediaAddress = participant.GetVoiceMediaAddress();
                if (mediaAddress != null) mediaAddress = mediaAddress.Replace(" ", "");
                // An address that is empty after stripping, or holds only other whitespace, is
                // shown as Withheld.
                if (mediaAddress != null && mediaAddress.Trim().Length > 0)
                {
                     text = mediaAddress;              
                }
                else
                {
                    text = WPF::Application.Current.TryFindResource(WITHHELD) as String;
                }

                // Without a contact or a display name, or when the name starts with the Unknown
                // label, the address or Withheld text is returned bare, without parentheses.
                if (participant.Contact == null ||
                    String.IsNullOrEmpty(participant.Contact.DisplayName) ||
                    participant.Contact.DisplayName.StartsWith(WPF::Application.Current.TryFindResource(UNKNOWN) as String))
                {
                    return text;
                }

                if (mediaAddress != null)
                {
                    // A matched phone replaces the address with its label; otherwise text keeps
                    // the address.
                    text = ParticipantMediaTextConverter.GetMediaDescription(mediaAddress, participant);
                }
            }

            // Text still equal to the Unknown label, as when no participant was supplied, yields
            // an empty string.
            if(text.Equals(WPF::Application.Current.TryFindResource(UNKNOWN)))
            {
                return string.Empty;
            }

            // With the "ToolTip" parameter and a non-empty address, the address alone is returned
            // instead of a bracketed label.
            if (parameter != null && (parameter as String).Equals("ToolTip") && !String.IsNullOrEmpty(mediaAddress))
            {
                return mediaAddress;
            }

            if (!String.IsNullOrEmpty(mediaAddress))
            {
                // Example: the Mobile label and address "5551234" give "(<Mobile label> :
                // 5551234)".
                return "(" + text + " : " + mediaAddress + ")";
            }
              
            // Reached when the address is null, so a participant with a named contact and no
            // address shows the Withheld text in parentheses.
            return "(" + text + ")";
        }

        /// <summary>
        /// Calculate the back of convert
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetType">The parameter type passed into the converter</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Convert Values to the display text for the participant
        /// </summary>
        /// <param name="values">values[0] is the participant and values[1] is the mediaType data type of participant </param>
        /// <param name="targetType">Not in Use</param>
        /// <param name="parameter">Not in Use</param>
        /// <param name="culture">Not in Use</param>
        /// <returns>Returning the text</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Withheld is the default, so a first value that is not a Participant returns it
            // unchanged. Only values[0] is read.
            String text = WPF::Application.Current.TryFindResource(WITHHELD) as String;
            if (values[0] is Participant)
            {
                Participant participant = values[0] as Participant;

                String mediaAddress = null;
                {                   
                    mediaAddress = participant.GetVoiceMediaAddress();
                    // Unlike the single-value Convert, spaces are kept here. An empty or
                    // whitespace address returns Withheld at once, so past this point mediaAddress
                    // has content.
                    if (mediaAddress != null && mediaAddress.Trim().Length > 0)
                    {
                        text = mediaAddress;                               
                    }
                    else
                    {
                        text = WPF::Application.Current.TryFindResource(WITHHELD) as String;
                        return text;
                    }

                    // The same display-name test as in the single-value Convert returns the plain
                    // address without any label.
                    if (participant.Contact == null ||
                        String.IsNullOrEmpty(participant.Contact.DisplayName) ||
                        participant.Contact.DisplayName.StartsWith(WPF::Application.Current.TryFindResource(UNKNOWN) as String))
                    {
                        return text;
                    }

                    // A parameter that is not a string counts as empty and takes the
                    // GetMediaDescription path below.
                    String convertType = parameter as String;

                    if (!String.IsNullOrEmpty(convertType) && !convertType.Equals("Toast"))
                    {

                        // Uses the same phone order as GetMediaDescription, but with the Roster
                        // labels. If no phone matches, text keeps the address. A non-empty
                        // parameter other than "Roster", "Call:" or "Toast" leaves the address as
                        // the text.
                        if (convertType.Equals("Roster"))
                        {
                            if (!String.IsNullOrEmpty(participant.Contact.BusinessPhone) && mediaAddress.EndsWith(participant.Contact.BusinessPhone))
                            {
                                text = WPF::Application.Current.TryFindResource(ROSTER_BUSINESS) as String;
                            }
                            else if (!String.IsNullOrEmpty(participant.Contact.HomePhone) && mediaAddress.EndsWith(participant.Contact.HomePhone))
                            {
                                text = WPF::Application.Current.TryFindResource(ROSTER_HOME) as String;
                            }
                            else if (!String.IsNullOrEmpty(participant.Contact.MobilePhone) && mediaAddress.EndsWith(participant.Contact.MobilePhone))
                            {
                                text = WPF::Application.Current.TryFindResource(ROSTER_MOBILE) as String;
                            }
                            else if (!String.IsNullOrEmpty(participant.Contact.OtherPhone) && mediaAddress.EndsWith(participant.Contact.OtherPhone))
                            {
                                text = WPF::Application.Current.TryFindResource(ROSTER_OTHER) as String;
                            }
                        }
                        else if (convertType.Equals("Call:"))
                        {
                            // The Call label, a space and the matching Roster label are joined. A
                            // resource that is not found adds nothing, since concatenating null
                            // gives an empty string.
                            if (!String.IsNullOrEmpty(participant.Contact.BusinessPhone) && mediaAddress.EndsWith(participant.Contact.BusinessPhone))
                            {
                                text = (WPF::Application.Current.TryFindResource(CALL) as String) + " " + WPF::Application.Current.TryFindResource(ROSTER_BUSINESS);
                            }
                            else if (!String.IsNullOrEmpty(participant.Contact.HomePhone) && mediaAddress.EndsWith(participant.Contact.HomePhone))
                            {
                                text = (WPF::Application.Current.TryFindResource(CALL) as String) + " " + WPF::Application.Current.TryFindResource(ROSTER_HOME);
                            }
                            else if (!String.IsNullOrEmpty(participant.Contact.MobilePhone) && mediaAddress.EndsWith(participant.Contact.MobilePhone))
                            {
                                text = (WPF::Application.Current.TryFindResource(CALL) as String) + " " + WPF::Application.Current.TryFindResource(ROSTER_MOBILE);
                            }
                            else if (!String.IsNullOrEmpty(participant.Contact.OtherPhone) && mediaAddress.EndsWith(participant.Contact.OtherPhone))
                            {
                                text = (WPF::Application.Current.TryFindResource(CALL) as String) + " " + WPF::Application.Current.TryFindResource(ROSTER_OTHER);
                            }
                        }  
                    }
                    else
                    {
                        if (mediaAddress != null)
                        {
                            // Null, empty and "Toast" parameters use the IncomingCallWindow labels
                            // from GetMediaDescription.
                            text = ParticipantMediaTextConverter.GetMediaDescription(mediaAddress, participant);
                        }
                    }

                    // Toast output is bracketed. Example: with a Home match and address "5551234",
                    // the result is "(<Home label> : 5551234)".
                    if (!String.IsNullOrEmpty(convertType) && convertType.Equals("Toast"))
                    {
                        if (!String.IsNullOrEmpty(mediaAddress))
                        {
                            // When no phone matched, text equals the address, so it is shown once
                            // as "(5551234)" instead of being repeated.
                            if (text.Equals(mediaAddress))
                            {
                                return "(" + mediaAddress + ")";
                            }
                            return "(" + text + " : " + mediaAddress + ")";
                        }
                        else
                        {
                           return "(" + text + ")";
                        }
                    }
                }         
            }

            // Other modes return the label or the address without brackets.
            return text;
        }

        /// <summary>
        /// Calculate the back of convert
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetTypes">The array of types to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. </returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
