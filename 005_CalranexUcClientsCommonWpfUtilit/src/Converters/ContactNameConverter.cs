using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Search;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Replaces the target textbox that has corresponding contact names 
    /// with a new textbox with results highlighted according to the highlight item, which can be 
    /// a single value or multiple values.
    /// </summary>
    public class ContactNameConverter : HighlightedTextConverter
    {
        const string commaSeparator = ", ";
        const string spaceSeparator = " ";

        /// <summary>
        /// values[0] is the contact, values[1] the optional search input and values[2] the optional
        /// reverse-order flag. Anything other than a Contact in values[0] gives an empty TextBlock.
        /// </summary>
        public override object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (values[0] is Contact)
            {
                Contact contact = values[0] as Contact;

                //If there's an input string, then highlight any matching occurrences
                string input = string.Empty;
                // The input and the flag are both optional, so shorter value arrays keep the
                // defaults of an empty input and no reversal.
                if (values.Length > 1)
                {
                    input = values[1] as string ?? string.Empty;
                }

                bool reverseSwap = false;
                if (values.Length > 2)
                {
                    reverseSwap = values[2] is bool && (bool)values[2];
                }

                string name1 = string.Empty;
                string name2 = string.Empty;

                string formattedName;
                if (contact != null)
                {
                    formattedName = ContactSearchMatchingMethod.StandardNameMatchingMethod.GetFirstMatchingField(
                        input,
                        contact.DisplayName);
                }
                else
                {
                    formattedName = contact.Uri.ToString().Substring(0, contact.Uri.ToString().IndexOf("."));
                }

                // When no field matched the input, the full display name is still shown, just
                // without highlights.
                if (formattedName == null && contact.DisplayName != null && contact.DisplayName.Length > 0)
                {
                    formattedName = contact.DisplayName;
                }

                // Tokenise the formatted name that matched.
                string[] formattedTokens = ContactSearchMatchingMethod.StandardNameMatchingMethod.Tokenise(formattedName);

                // Use the first two tokens as the two parts of the name.
                if (formattedTokens.Length > 0)
                {
                    name1 = formattedTokens[0];
                }

                if (formattedTokens.Length > 1)
                {
                    name2 = formattedTokens[1];
                }

                // Merge the highlights with the input string tokens - so that the correct input text will be highlighted
                List<string> highlightingItems = new List<string>();
                // Each token of the input and the whole input are all used as highlights, so
                // single words and the full phrase can both match.
                highlightingItems.AddRange(ContactSearchMatchingMethod.StandardNameMatchingMethod.Tokenise(input));
                highlightingItems.Add(input);
                string[] tokens = highlightingItems.ToArray();

                TextBlock tb = new TextBlock();
                tb.TextWrapping = TextWrapping.Wrap;

                List<Inline> inlines = new List<Inline>();
                // Reversed order puts the second token first with a comma, e.g. tokens "Ann" and
                // "Smith" show as "Smith, Ann" instead of "Ann Smith".
                if (reverseSwap)
                {
                    inlines = HighlightName(name2, name1, commaSeparator, tokens);
                }
                else
                {
                    inlines = HighlightName(name1, name2, spaceSeparator, tokens);
                }

                tb.Inlines.AddRange(inlines);

                return tb;
            }
            else
            {
                return new TextBlock();
            }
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
        /// Highlight the given name with the highlight text.
        /// </summary>
        /// <param name="name1">Forename.</param>
        /// <param name="name2">Surname.</param>
        /// <param name="separator">Separator for the ",".</param>
        /// <param name="highlights">Search string(s).</param>
        /// <returns>A collection of inlines, each of which is often a Run.</returns>
        protected static List<Inline> HighlightName(string name1, string name2,  string separator, string[] highlights)
        {
            List<Inline> inlines = new List<Inline>();
            
            // The same Run instance is added and later located with IndexOf, so it must be created
            // once here and not rebuilt.
            Run separatorRun = new Run(separator);

            inlines.AddRange(HighlightText(
                name1,
                highlights,
                ContactSearchMatchingMethod.StandardNameMatchingMethod.IgnorableChars,
                HighlightMode.StartingOccurrence,
                ContactSearchMatchingMethod.StandardNameMatchingMethod.CaseSensitive));

            // With one part empty no separator is added, so a lone name never gets a stray comma
            // or space.
            if (name1.Length > 0 && name2.Length > 0)
            {
                inlines.Add(separatorRun);
            }

            inlines.AddRange(HighlightText(
                name2,
                highlights,
                ContactSearchMatchingMethod.StandardNameMatchingMethod.IgnorableChars,
                HighlightMode.StartingOccurrence,
                ContactSearchMatchingMethod.StandardNameMatchingMethod.CaseSensitive));

            // Same condition as above, which guarantees the separator run is in the list before
            // its neighbours are read.
            if (name1.Length > 0 && name2.Length > 0)
            {
                int separatorRunIndex = inlines.IndexOf(separatorRun);
                if (separatorRunIndex - 1 >= 0 && separatorRunIndex + 1 < inlines.Count)
                {
                    Inline inlineBeforeSepRun = inlines[separatorRunIndex - 1];
                    // Set the background of this run as the surrounding ones
                    Inline inlineAfterSepRun = inlines[separatorRunIndex + 1];
                    // The separator takes the neighbours' colours only when both sides share a
                    // background. A highlight spanning both name parts then reads as one block,
                    // while a highlight on one side leaves the separator plain.
                    if (inlineAfterSepRun.Background == inlineBeforeSepRun.Background)
                    {
                        separatorRun.Background = inlineBeforeSepRun.Background;
                        separatorRun.Foreground = inlineBeforeSepRun.Foreground;
                    }
                }
            }

            return inlines;
        }
    }
}
