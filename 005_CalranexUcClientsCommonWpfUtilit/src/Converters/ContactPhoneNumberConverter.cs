/*
 * Builds a wrapping TextBlock showing one phone number of a contact, with the part that matches
 * the search input highlighted. Convert asks the standard phone number matching method which of
 * the business, mobile and home numbers matches the input. If none does, it falls back to the
 * first non-empty one. HighlightPhoneNumber then turns the chosen number into inlines through the
 * base class's HighlightText.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Search;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Replaces the target textbox that has corresponding contact phone numbers 
    /// with a new textbox with results highlighted according to the highlight item, which can be 
    /// a single value or multiple values.
    /// </summary>
    public class ContactPhoneNumberConverter : HighlightedTextConverter
    {
        public override object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // These are direct casts, so values[0] must be a Contact or null and values[1] a
            // string or null; any other type throws InvalidCastException out of the binding.
            Contact contact = (Contact)values[0];
            string input = (string)values[1];

            string phoneNumber = null;
            if (contact != null)
            {
                phoneNumber = ContactSearchMatchingMethod.StandardPhoneNumberMatchingMethod.GetFirstMatchingField(
                    input,
                    contact.BusinessPhone,
                    contact.MobilePhone,
                    contact.HomePhone);

                // When no field matched the input, the fallback order is business, mobile, then
                // home. With none set, an empty string is used, so a non-null contact never passes
                // null on to the highlighter from here.
                if (phoneNumber == null)
                {
                    if (contact.BusinessPhone != null && contact.BusinessPhone.Length > 0)
                    {
                        phoneNumber = contact.BusinessPhone;
                    }
                    else if (contact.MobilePhone != null && contact.MobilePhone.Length > 0)
                    {
                        phoneNumber = contact.MobilePhone;
                    }
                    else if (contact.HomePhone != null && contact.HomePhone.Length > 0)
                    {
                        phoneNumber = contact.HomePhone;
                    }
                    else
                    {
                        phoneNumber = string.Empty;
                    }
                }
            }
            else
            {
                // A null contact still produces a TextBlock, just with empty text.
                phoneNumber = string.Empty;
            }

            TextBlock tb = new TextBlock();
            tb.TextWrapping = TextWrapping.Wrap;
            tb.Inlines.AddRange(HighlightPhoneNumber(phoneNumber, input));
            return tb;
        }
        
        public override object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the phone matching method's ignorable characters and case rule, so highlighting
        /// follows the same rules that chose the number. It runs in FirstOccurrence mode, whereas
        /// names use StartingOccurrence.
        /// </summary>
        protected static List<Inline> HighlightPhoneNumber(string text, string highlight)
        {
            return HighlightText(
                text,
                highlight,
                ContactSearchMatchingMethod.StandardPhoneNumberMatchingMethod.IgnorableChars,
                HighlightMode.FirstOccurrence,
                ContactSearchMatchingMethod.StandardPhoneNumberMatchingMethod.CaseSensitive);
        }
    }
}
