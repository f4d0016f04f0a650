/*
 * Builds the header text for a "place call" menu item from a participant. It starts from the
 * generic Place Call text, or Place Video Call when the converter parameter is "VideoCall". If the
 * participant's voice media address ends with one of the contact's phone numbers, it switches to
 * the work, home, mobile or other variant. The single-value and multi-value Convert methods run
 * the same matching, and the multi-value one reads only the first binding value. Every text comes
 * from Application.Current.TryFindResource, so a key that is missing or not a string gives a null
 * header instead of an exception.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Converter related to the voice media address menu
    /// </summary>
    public class ParticipantVoiceMediaAddressMenuTextConverter : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Converts the participant to a corresponding header text if a voice address is found
        /// </summary>
        /// <param name="value">The participant being converted</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The paramteter to change the header text</param>
        /// <param name="culture">Culture information</param>
        /// <returns>The menu header text</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Remembers the parameter so that each phone match below picks the video variant of
            // its header instead of the plain call variant.
            bool isVideoCall = false;
            // This default is returned unchanged when nothing matches: a non-Participant value, no
            // media, an empty address, no contact, or no phone number that the address ends with.
            string menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCall") as string;
            // The parameter is an object, so only a string equal to "VideoCall" turns on video
            // mode; any other value, or null, keeps the plain call texts.
            if (parameter != null && parameter.Equals("VideoCall"))
            {
                isVideoCall = true;
                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCall") as string;
            }

            // A null value or any value of another type fails the cast and falls through to the
            // default header.
            Participant participant = value as Participant;
            if (participant != null)
            {
                string callAddress = string.Empty;
                // The voice address is read only when the participant has at least one media
                // entry; otherwise callAddress stays empty and matching is skipped.
                if (participant.Media.Count > 0)
                {
                    callAddress = participant.GetVoiceMediaAddress();
                }

                // Guards the EndsWith calls below, which need a non-null address to run on.
                if (!string.IsNullOrEmpty(callAddress))
                {
                    if (participant.Contact != null)
                    {
                        // Each phone field is checked for empty first because EndsWith with an
                        // empty string is always true, and an empty field would otherwise claim
                        // every address. Matching is by suffix and ignores case, so an address
                        // "tel:1234" matches a business phone "1234". The order business, home,
                        // mobile, other decides ties: if business and home hold the same number,
                        // the work header wins.
                        if (!string.IsNullOrEmpty(participant.Contact.BusinessPhone) && callAddress.EndsWith(participant.Contact.BusinessPhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallWork") as string;
                            }
                            else
                            {
                                // The video variant of the work header; it replaces the Place
                                // Video Call default set above.
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallWork") as string;
                            }
                        }
                        else if (!string.IsNullOrEmpty(participant.Contact.HomePhone) && callAddress.EndsWith(participant.Contact.HomePhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Reached only when the business phone is empty or is not a suffix of
                            // the address.
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallHome") as string;
                            }
                            else
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallHome") as string;
                            }
                        }
                        else if (!string.IsNullOrEmpty(participant.Contact.MobilePhone) && callAddress.EndsWith(participant.Contact.MobilePhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Mobile is tried only after business and home have both failed to
                            // match.
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallMobile") as string;
                            }
                            else
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallMobile") as string;
                            }
                        }
                        else if (!string.IsNullOrEmpty(participant.Contact.OtherPhone) && callAddress.EndsWith(participant.Contact.OtherPhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Other is the last field tried; if it also fails, the header set
                            // before the matching stays.
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallOther") as string;
                            }
                            else
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallOther") as string;
                            }
                        }
                    }
                }
            }

            // May return null when the chosen resource key is not found.
            return menuHeader;
        }

        /// <summary>
        /// Converts back not supported
        /// </summary>
        /// <param name="value">The value being converted</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">Culture information</param>
        /// <returns>The converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This binding only goes one way; writing a value back from the target throws.
            throw new NotSupportedException();
        }

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts the participant to a corresponding header text if a voice address is found
        /// </summary>
        /// <param name="values">Values representing the participant</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The paramteter to change the header text</param>
        /// <param name="culture">Culture information</param>
        /// <returns>The menu header text</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Same steps as the single-value Convert, so a change to the header choice has to be
            // made in both methods.
            bool isVideoCall = false;
            string menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCall") as string;
            if (parameter != null && parameter.Equals("VideoCall"))
            {
                isVideoCall = true;
                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCall") as string;
            }

            // Only the first binding value is used and any further elements are ignored; an empty
            // array makes this index throw.
            Participant participant = values[0] as Participant;
            if (participant != null)
            {
                // Unlike the single-value version, the contact is checked before the media list is
                // read, so a participant without a contact never has its voice address looked up.
                if (participant.Contact != null)
                {
                    // Starts as null rather than empty; IsNullOrEmpty below treats the two the
                    // same way.
                    string callAddress = null;
                    if (participant.Media.Count > 0)
                    {
                        callAddress = participant.GetVoiceMediaAddress();
                    }

                    if (!string.IsNullOrEmpty(callAddress))
                    {
                        // Same suffix test and field order as in the single-value method:
                        // business, home, mobile, then other, with empty fields skipped.
                        if (!string.IsNullOrEmpty(participant.Contact.BusinessPhone) && callAddress.EndsWith(participant.Contact.BusinessPhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallWork") as string;
                            }
                            else
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallWork") as string;
                            }
                        }
                        else if (!string.IsNullOrEmpty(participant.Contact.HomePhone) && callAddress.EndsWith(participant.Contact.HomePhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Picks the plain or video home text according to the parameter read
                            // at the start.
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallHome") as string;
                            }
                            else
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallHome") as string;
                            }
                        }
                        else if (!string.IsNullOrEmpty(participant.Contact.MobilePhone) && callAddress.EndsWith(participant.Contact.MobilePhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The mobile field is tried only after business and home have not
                            // matched.
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallMobile") as string;
                            }
                            else
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallMobile") as string;
                            }
                        }
                        else if (!string.IsNullOrEmpty(participant.Contact.OtherPhone) && callAddress.EndsWith(participant.Contact.OtherPhone, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The other field is the final one tried; if none match, the generic
                            // header stays.
                            if (!isVideoCall)
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCallOther") as string;
                            }
                            else
                            {
                                menuHeader = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCallOther") as string;
                            }
                        }
                    }
                }
            }

            // As in the single-value path, a missing resource gives a null header.
            return menuHeader; 
        }

        /// <summary>
        /// Converts back not supported
        /// </summary>
        /// <param name="value">The value to convert back</param>
        /// <param name="targetTypes">The target types</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">Culture information</param>
        /// <returns>Currently not implemented</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // This throws NotImplementedException, while the single-value ConvertBack throws
            // NotSupportedException, so code that catches one of them will not catch the other.
            throw new NotImplementedException();
        }
        #endregion
    }
}
