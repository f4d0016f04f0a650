/*
 * Produces a wrapping TextBlock in which the parts of a text matching a search string are shown in
 * the system highlight colours. Convert takes the text from values[0] and the search string from
 * values[1]. It calls HighlightText case-insensitively, with no ignorable characters, highlighting
 * every occurrence. HighlightText walks the text once and, at each position, asks GetMatchLength
 * for the longest match of any search string. It then emits alternating plain and highlighted Run
 * inlines. IsCharIgnoreable lets callers skip chosen characters on both sides of the comparison.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Globalization;
using System.Collections.Generic;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;


namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class HighlightedTextConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string originalText = (string)values[0];
            string highlightText = (string)values[1];

            TextBlock returnTextBlock = new TextBlock();
            returnTextBlock.TextWrapping = TextWrapping.Wrap;
            // A new TextBlock is built on every conversion, so each change of text or search
            // string yields a fresh element.
            returnTextBlock.Inlines.AddRange(HighlightText(originalText, highlightText, new char[] { }, HighlightMode.AllOccurrences, false));
            return returnTextBlock;
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// StartingOccurrence highlights only a match that starts at the beginning of the text,
        /// after any leading ignorable characters. FirstOccurrence highlights only the first match.
        /// AllOccurrences highlights every non-overlapping match from left to right.
        /// </summary>
        protected enum HighlightMode
        {
            StartingOccurrence,
            FirstOccurrence,
            AllOccurrences
        }

        protected static List<Inline> HighlightText(string text, string highlight, char[] ignoreableChars, HighlightMode mode, bool caseSensitive)
        {
            return HighlightText(text, new string[] { highlight }, ignoreableChars, mode, caseSensitive);
        }

        /// <summary>
        /// Example with AllOccurrences: text "Hello" and highlight "l" give plain "He", highlighted
        /// "l", highlighted "l" and plain "o"; adjacent matches produce separate highlighted Runs.
        /// An empty text gives an empty list, and an empty highlight string always has match length
        /// 0, so it never highlights anything.
        /// </summary>
        protected static List<Inline> HighlightText(string text, string[] highlights, char[] ignoreableChars, HighlightMode mode, bool caseSensitive)
        {
            List<Inline> inlines = new List<Inline>();
            char[] textArray = text.ToCharArray();

            bool alreadyHighlighted = false;
            bool startingOccur = true;
            int nextStartIndex = 0;

            for (int textIndex = 0; textIndex < textArray.Length; textIndex++)
            {
                // Let's figure out the longest match we can with the highlights passed in
                int matchLength = 0;
                foreach (string highlight in highlights)
                {
                    // With several highlight strings, the longest match at this position wins.
                    int curLength = GetMatchLength(textArray, textIndex, highlight.ToCharArray(), ignoreableChars, caseSensitive);
                    if (curLength > matchLength)
                    {
                        matchLength = curLength;
                    }
                }

                // alreadyHighlighted blocks later matches except in AllOccurrences. startingOccur
                // blocks matches once a non-ignorable character has been passed, but only in
                // StartingOccurrence.
                if (matchLength > 0 && (!alreadyHighlighted || mode == HighlightMode.AllOccurrences) && (startingOccur || mode != HighlightMode.StartingOccurrence))
                {
                    alreadyHighlighted = true;
                    startingOccur = false;

                    // nextStartIndex marks the first character not yet emitted, so this Run covers
                    // the unmatched text since the previous match.
                    string plainRun = text.Substring(nextStartIndex, textIndex - (nextStartIndex));
                    if (plainRun.Length > 0)
                    {
                        Run run = new Run(plainRun);
                        inlines.Add(run);
                    }

                    string boldRun = text.Substring(textIndex, matchLength);
                    if (boldRun.Length > 0)
                    {
                        Run run = new Run(text.Substring(textIndex, matchLength));
                        inlines.Add(run);
                        run.Background = SystemColors.HighlightBrush;
                        run.Foreground = SystemColors.HighlightTextBrush;
                    }
                    // Moves to the last character of the match; the loop's own increment then moves
                    // to the character right after it, which is tested as the start of another match.
                    textIndex = textIndex + matchLength - 1;
                    nextStartIndex = textIndex + 1;
                }

                // The remaining plain tail is only added when the loop reaches the last index; a
                // match ending exactly at the end leaves an empty tail, and no trailing Run is added.
                if (textIndex == textArray.Length - 1)
                {
                    string lastRun = text.Substring(nextStartIndex, textIndex - nextStartIndex + 1);
                    if (lastRun.Length > 0)
                    {
                        Run run = new Run(lastRun);
                        inlines.Add(run);
                    }
                }

                // This runs after the match test for the same index, so a match at index 0 still
                // counts as a starting occurrence. Any non-ignorable character then closes the
                // starting window.
                if (startingOccur && !IsCharIgnoreable(textArray[textIndex], ignoreableChars, caseSensitive))
                {
                    startingOccur = false;
                }
            }

            return inlines;
        }

        // Returns the length of match attained from the sourceText
        private static int GetMatchLength(char[] sourceText, int startIndex, char[] searchText, char[] ignoreableChars, bool caseSensitive)
        {
            // Returns how many source characters a match of searchText starting at startIndex
            // spans, or 0 when there is no match. Ignorable characters in the source are skipped
            // only after the first character, so a match never begins on one. Ignorable characters
            // in the search text are always skipped. Example with '-' ignorable: source "a-b" and
            // search "ab" match over all three characters, giving 3.
            int searchTextIdx = 0;
            int sourceTextIdx = startIndex;
            while (searchTextIdx != searchText.Length)
            {
                if (sourceTextIdx == sourceText.Length)
                {
                    bool foundCharacter = false;
                    // Before we return that we didn't find a match, we need to check that there weren't a bunch of ignoreable characters at the end 
                    // and it we ran out at the end of these ignoreable characters.
                    for (int i = searchTextIdx; i < searchText.Length; i++)
                    {
                        if (!IsCharIgnoreable(searchText[i], ignoreableChars, caseSensitive))
                        {
                            foundCharacter = true;
                        }
                    }
                    if (foundCharacter)
                    {
                        return 0;
                    }
                    else
                    {
                        // Running out of source with only ignorable search characters left still
                        // counts as a match, spanning the characters consumed so far.
                        return sourceTextIdx - startIndex;
                    }
                }

                char sourceTextChar;
                char searchTextChar;

                if (caseSensitive)
                {
                    sourceTextChar = sourceText[sourceTextIdx];
                    searchTextChar = searchText[searchTextIdx];
                }
                else
                {
                    // The case-insensitive comparison lowercases both characters using the current
                    // culture.
                    sourceTextChar = char.ToLower(sourceText[sourceTextIdx]);
                    searchTextChar = char.ToLower(searchText[searchTextIdx]);
                }

                if (IsCharIgnoreable(sourceTextChar, ignoreableChars, caseSensitive) && sourceTextIdx > startIndex) sourceTextIdx++;
                else if (IsCharIgnoreable(searchTextChar, ignoreableChars, caseSensitive)) searchTextIdx++;
                else if (sourceTextChar.Equals(searchTextChar))
                {
                    sourceTextIdx++;
                    searchTextIdx++;
                }
                else
                {
                    return 0;
                }
            }

            return sourceTextIdx - startIndex;
        }

        /// <summary>
        /// True when ch equals any entry of ignoreableChars, either exactly or, when caseSensitive
        /// is false, after lowercasing both. An empty array makes every character non-ignorable.
        /// </summary>
        protected static bool IsCharIgnoreable(char ch, char[] ignoreableChars, bool caseSensitive)
        {
            foreach (char ignoreableChar in ignoreableChars)
            {
                if (caseSensitive && ignoreableChar.Equals(ch))
                {
                    return true;
                }
                else if (!caseSensitive && char.ToLower(ignoreableChar).Equals(char.ToLower(ch)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
