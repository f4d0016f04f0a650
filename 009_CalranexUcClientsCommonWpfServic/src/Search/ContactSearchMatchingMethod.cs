/*
 * Decides whether a search term matches a text field under configurable rules: trimming, removal
 * of ignorable characters, case folding, and an Exact, Contains or StartsWith comparison. Both
 * texts go through PrepareTextForMatching before they are compared. If the whole prepared texts
 * fail and token delimiters are set, both are split into tokens, and every search token must match
 * a different field token. GetFirstMatchingField and the params Matches overload apply this test
 * to several fields. GetMatchEndIndex maps a StartsWith match back to a position in the unprepared
 * display text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Search
{
    public class ContactSearchMatchingMethod
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These characters split text into tokens; null or empty turns off the token pass in
        /// Matches.
        /// </summary>
        public char[] TokenDelimiters;
        /// <summary>
        /// These characters are dropped from both texts before comparing, and they are compared
        /// case-insensitively when CaseSensitive is false.
        /// </summary>
        public char[] IgnorableChars;

        public bool CaseSensitive;
        public bool IgnoreEnclosingWhitespace;
        public ContactSearchMatchingComparison Comparison;

        //The most common ignorable chars per criterion type   
        public static readonly char[] IgnorablePhoneNumberChars = new char[] { ' ', ',', '.', '-', '+' };
        /// <summary>
        /// Names use the same characters as delimiters and as ignorable characters. Tokens
        /// therefore hold no spaces or commas, and the whole-text pass compares names with those
        /// characters squeezed out.
        /// </summary>
        public static readonly char[] IgnorableNameChars = new char[] { ' ', ',' };

        //The most common matching methods per criterion type
        public static readonly ContactSearchMatchingMethod StandardNameMatchingMethod = new ContactSearchMatchingMethod(IgnorableNameChars, IgnorableNameChars,
                                                                                        false, true, ContactSearchMatchingComparison.StartsWith);
        /// <summary>
        /// Phone numbers have no delimiters, so only the whole-text Contains pass runs. Example:
        /// the term 12-34 becomes 1234, and the field (0) 1234 56 becomes (0)123456, which contains
        /// it. These shared instances have public fields, so changing one affects every criterion
        /// that uses it.
        /// </summary>
        public static readonly ContactSearchMatchingMethod StandardPhoneNumberMatchingMethod = new ContactSearchMatchingMethod(null, IgnorablePhoneNumberChars,
                                                                                        false, true, ContactSearchMatchingComparison.Contains);

        public ContactSearchMatchingMethod(char[] tokenDelimiters, char[] ignorableChars ,bool caseSensitive,
            bool ignoreEnclosingWhitespace, ContactSearchMatchingComparison comparison)
        {
            this.TokenDelimiters = tokenDelimiters;
            this.IgnorableChars = ignorableChars;
            this.CaseSensitive = caseSensitive;
            this.IgnoreEnclosingWhitespace = ignoreEnclosingWhitespace;
            this.Comparison = comparison;
        }

        public bool Matches(string searchTerm, params string[] fields)
        {
            foreach (string field in fields)
            {
                if (Matches(searchTerm, field))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike the params Matches overload, this returns the field itself: the first one in
        /// order that matches. It returns null when none matches or when the term is null or empty.
        /// </summary>
        public string GetFirstMatchingField(string searchTerm, params string[] fields)
        {
            if (searchTerm != null && searchTerm.Length > 0)
            {
                foreach (string field in fields)
                {

                    if (Matches(searchTerm, field))
                    {
                        return field;
                    }
                }      
            }

            return null;
        }

        /// <summary>
        /// A null or empty term or field never matches. Name example: the term andy sm against the
        /// field Smith, Andy prepares to andysm and smithandy, which fails StartsWith, so the token
        /// pass runs.
        /// </summary>
        public bool Matches(string searchTerm, string field)
        {
            if (searchTerm != null && searchTerm.Length > 0 && field != null && field.Length > 0)
            {
                if (MatchesPreparedText(PrepareTextForMatching(searchTerm), PrepareTextForMatching(field)))
                {
                    return true;
                }
                else if(TokenDelimiters != null && TokenDelimiters.Length>0)
                {
                    List<string> searchTerms = PrepareTextTokensForMatching(searchTerm);
                    List<string> fields = PrepareTextTokensForMatching(field);

                    //The last token followed by all the others (i.e. "Smith, Andy" -> "AndySmith")
                    if(fields.Count>1)
                    {

                        StringBuilder sb = new StringBuilder();
                        // Continuing the example, the field tokens smith and andy gain andysmith
                        // and, from the whole field, smithandy. The search token andy takes andy
                        // and sm takes smith, so the match succeeds.
                        sb.Append(fields[fields.Count-1]);
                        for(int i =0; i < fields.Count-1;i++)
                        {
                            sb.Append(fields[i]);
                        }

                        fields.Add(PrepareTextForMatching(sb.ToString()));
                        fields.Add(PrepareTextForMatching(field));

                    }


                    if(MatchesPreparedText(searchTerms, fields))
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Each search token must match a different field token. Tokens are tried in list order and
        /// the first field that fits is consumed, so the result can depend on that order.
        /// </summary>
        private bool MatchesPreparedText(List<string> searchTerms, List<string> fields)
        {
            if (searchTerms.Count == 0 || fields.Count == 0)
            {
                return false;
            }      

            foreach (string searchTerm in searchTerms)
            {
                bool matchedAtLeastOne = false;

                foreach (string field in fields)
                {
                    if (MatchesPreparedText(searchTerm, field))
                    {
                        //You can only have one match per, so once it matches then remove it 
                        fields.Remove(field);
                        matchedAtLeastOne = true;
                        // Breaking right after Remove also ends the foreach before it would move
                        // on over the modified list.
                        break;
                    }
                }

                if (!matchedAtLeastOne)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Empty strings never match, which matters after preparation: a term made only of
        /// ignorable characters becomes empty and matches nothing. Equals and Contains compare
        /// ordinally here, while string.StartsWith(string) uses the current culture.
        /// </summary>
        private bool MatchesPreparedText(string searchTerm, string field)
        {
            if (searchTerm.Length == 0 || field.Length == 0)
            {
                return false;
            }
                    
            switch(Comparison)
            {
                case ContactSearchMatchingComparison.Exact:
                {  
                    return field.Equals(searchTerm);
                }
                case ContactSearchMatchingComparison.Contains:
                {    
                    return field.Contains(searchTerm);
                }
                case ContactSearchMatchingComparison.StartsWith:
                {   
                    return field.StartsWith(searchTerm);
                }
            }
            return false;
        }

        /// <summary>
        /// Each token is prepared separately; with no delimiters, the whole text becomes the single
        /// entry.
        /// </summary>
        private List<string> PrepareTextTokensForMatching(string text)
        {
            List<String> results = new List<string>();
            if(TokenDelimiters != null && TokenDelimiters.Length>0)
            {
                string[] tokens = Tokenise(text);
                foreach(string token in tokens)
                {
                    results.Add(PrepareTextForMatching(token));
                }
            }
            else
            {
                results.Add(PrepareTextForMatching(text));
            }

            return results;
        }

        public string[] Tokenise(string text)
        {
            if(text != null)
            {
                // Empty pieces from adjacent delimiters are dropped, so Smith, Andy gives two
                // tokens, not three.
                return text.Split(TokenDelimiters, StringSplitOptions.RemoveEmptyEntries);
            }

            return new string[0];
        }

        /// <summary>
        /// The steps run in this order: trim, strip ignorable characters, then lower-case. The text
        /// must not be null, and callers in this class pass only non-null text.
        /// </summary>
        public string PrepareTextForMatching(string text)
        {
            if (IgnoreEnclosingWhitespace)
            {
                text = text.Trim();
            }

            if (IgnorableChars != null && IgnorableChars.Length > 0)
            {
                text = RemoveIgnorableChars(text);
            }

            if (!CaseSensitive)
            {
                text = text.ToLower();
            }

            return text;
        }

        private string RemoveIgnorableChars(string text)
        {
            StringBuilder results = new StringBuilder();

            for (int i = 0; i < text.Length; i++)
            {
                if (!IsCharIgnorable(text[i]))
                {
                    results.Append(text[i]);
                }
            }
           
            return results.ToString();
        }

        /// <summary>
        /// With CaseSensitive false both sides are lower-cased, so a letter listed as ignorable
        /// removes both of its cases.
        /// </summary>
        private bool IsCharIgnorable(char ch)
        {
            foreach (char ignoreChar in IgnorableChars)
            {
                if (CaseSensitive && ignoreChar.Equals(ch) ||
                   !CaseSensitive && Char.ToLower(ignoreChar).Equals(Char.ToLower(ch)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only valid for StartsWith; any other comparison throws InvalidOperationException.
        /// Ignorable characters in displayText are skipped, while matchingText is consumed one
        /// character at a time with nothing skipped. Example with the name method: display Smith,
        /// Andy and matching smitha match S, m, i, t, h, skip the comma and space, match A, and
        /// return 8, the length of Smith, A. A mismatch stops the walk and returns the end of the
        /// last matched character.
        /// </summary>
        public int GetMatchEndIndex(string displayText, string matchingText)
        {
            if(!ContactSearchMatchingComparison.StartsWith.Equals(Comparison))
            {
                throw new InvalidOperationException("This method cannot be called while the comparison field is set to something other than StartsWith.");
            }

            int result = 0; //Index after truecharmatches

            int nominalDisplayTextIndex = 0; //Index of hypothetical truedisplaytext without any ignorable chars in it

            // result advances only on a matched character, so ignorable characters that follow the
            // match are not included in the returned index.
            for(int displayTextIndex=0; displayTextIndex < displayText.Length; displayTextIndex++)
            {
                if(nominalDisplayTextIndex >= matchingText.Length)
                {
                    break;
                }

                char displayChar = displayText[displayTextIndex];
                char mathcingChar = matchingText[nominalDisplayTextIndex];

                if (!IsCharIgnorable(displayChar))
                {
                    if (CaseSensitive && !displayChar.Equals(mathcingChar) ||
                        !CaseSensitive && !Char.ToLower(displayChar).Equals(Char.ToLower(mathcingChar)) )
                    {
                        break;
                    }

                    nominalDisplayTextIndex++;
                    result = displayTextIndex + 1;
                }
            }
            return result;
        }
    }
}
