/*
 * Splits a resource string on @MARKER@ tokens and interleaves the text pieces with the UI elements
 * those markers stand for, giving an array that Add can pour into a TextBlock's inlines.
 * DeriveInLines runs one regex for matches and for split text. It looks up each matched marker's
 * position in the marker array with IndexOfSearchString and takes the element at that same
 * position, so the marker and element arrays must be in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    internal class ResourceStringInLinesExtracter
    {
        // Supports multiple inline objects.
        //
        // inlineObjectMarkers[i] will be replaced, at the appropriate positions in resourceString, with inlineElements[i].
        //
        // Each inlineObjectMarkers must match regular expression: @[A-Z_]+@.
        internal static object[] DeriveInLines(String resourceString, String[] inlineObjectMarkers, FrameworkElement[] inlineElements)
        {
            // The same pattern drives both Matches and Split, so text piece k is always followed
            // by match k.
            var regularExpression = new Regex(@"@[A-Z_]+@");
            MatchCollection matchCollection = regularExpression.Matches(resourceString);

            String[] parsedResourceString = regularExpression.Split(resourceString);

            // For example, "Click @LINK@ now" with one element splits into "Click " and " now",
            // giving 2 + 1 = 3 slots.
            object[] inLines =
                new object[(parsedResourceString.Count()) + inlineElements.Count()];

            int count = 0, i = 0;
            foreach (String elem in parsedResourceString)
            {
                // Add string
                inLines[count] = elem;

                count++;

                // In the example, " now" fills slot 2 and count reaches 3, so no element follows
                // it; the result is "Click ", element, " now".
                if (count < inLines.Count())
                {
                    // Add element
                    var position = IndexOfSearchString(inlineObjectMarkers.GetEnumerator(), matchCollection[i].Value);

                    i++;
                    inLines[count] = inlineElements[position];

                    count++;
                }
            }

            return inLines;
        }

        // Convenience method to add text and/or controls to text box.
        internal static void Add(TextBlock textBlock, object o)
        {
            if (o is String)
            {
                textBlock.Inlines.Add((String)o);
            }
            else if (o is FrameworkElement)
            {
                textBlock.Inlines.Add((UIElement)o);
            }
            else
            {
                throw new ArgumentException("Object must be a String or FrameworkElement");
            }
        }

        private static int IndexOfSearchString(IEnumerator enumerator, String searchString)
        {
            int index = 0;
            int position = -1;

            while (enumerator.MoveNext())
            {
                if (searchString.Equals(enumerator.Current.ToString()))
                {
                    position = index;
                    break;
                }

                index++;
            }

            // Returns -1 when the matched text is not one of the markers.
            return position;
        }
    }
}
