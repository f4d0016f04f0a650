namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Input;
    using log4net;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// DialNumberFormatter class
    /// Responsible for formatting the dial string.
    /// </summary>
    public class DialNumberFormatter
    {
        /// <summary>
        /// LOG4NET logger instance to log details.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Strings to be removed from the above
        /// CommonStringsToRemove.
        /// </summary>
        private static string[] CommonStringsToRemove = { "phone:", "Phone:", "phone", "Phone", "Telephone", "telephone", "Tel", "tel" };

        /// <summary>
        /// Holds the number formatter instance.
        /// </summary>
        private static DialNumberFormatter NumberFormatter;

        /// <summary>
        /// Gets the number formatter instance.
        /// </summary>
        public static DialNumberFormatter GetInstance
        {
            get
            {
                // Created on first read and reused afterwards; every member is static, so the
                // instance carries no state of its own.
                if (NumberFormatter == null)
                {
                    NumberFormatter = new DialNumberFormatter();
                }

                return NumberFormatter;
            }
        }

        /// <summary>
        /// Format the given dial string.
        /// </summary>
        /// <param name="dialString">Dial string to format</param>
        /// <returns>Formatted dial string</returns>
        public static string FormatToValidString(string dialString)
        {
            // Null and empty input come back unchanged, so callers must still handle a null
            // result.
            if (string.IsNullOrEmpty(dialString))
            {
                return dialString;
            }

            // If a step throws ArgumentException, the value last assigned to dialString is
            // returned. A failure in the builder stages therefore returns the input unchanged.
            try
            {
                StringBuilder builder = new StringBuilder(dialString);

                // Braced zeros are dropped only when the number has a '+'. This must run before
                // RemoveBraces, which would otherwise leave the zero behind. For example, "+44
                // (0)20" becomes "+44 20", then "+4420".
                int plusIndex = dialString.IndexOf("+");
                if (plusIndex >= 0)
                {
                    builder = RemoveBracedZeros(builder);
                }

                // This must run before StripString. StripString would remove only the '%' and
                // leave the two following characters in the number.
                builder = RemoveHexCharacters(builder);
                builder = RemoveBraces(builder);
                builder = RemoveHyphens(builder);
                builder = RemovePoints(builder);
                builder = RemoveUnderScores(builder);
                builder = RemoveQuotes(builder);
                // Spaces go before the prefix check so the prefix sits at the start of the string.
                // For example, " Tel 123" becomes "Tel123" and then "123".
                builder = RemoveSpaces(builder);

                // Prefixes are removed while they are still letters. After the keypad conversion,
                // "Tel" would already be "835" and would no longer match.
                dialString = RemoveUndialableStrings(builder.ToString());

                // This drops anything left that is not a letter, digit, '#', '*' or '+', such as
                // the ':' left over after "Tel" is removed from "Tel:123".
                dialString = StripString(dialString);

                // To convert ALPHA numbers to Numeric
                dialString = ConvertAlphaNumberToNumerc(dialString);
            }
            catch (System.ArgumentException ex)
            {
                log.Debug("Exception occured while formatting dial string  [Message = " + ex.Message + "]");
            }

            return dialString;
        }

        /// <summary>
        /// Validate the given numbers - allowed only numeric upto 32 chars
        /// </summary>
        /// <param name="dialString">given number as string</param>
        /// <returns>True, if dial string is valid.
        /// False, if dial string is invalid.
        /// </returns>
        public static bool IsValidDialString(string dialString)
        {
            // A null string throws NullReferenceException in the length check rather than
            // returning false. An empty string passes both checks.
            return IsStringlessThan32Chars(dialString) && IsStringAllNumeric(dialString);
        }

        /// <summary>
        /// To check wether the given string is less than 32 Chars or not
        /// </summary>
        /// <param name="dialString">string to check.</param>
        /// <returns>True, if the dial string is less than 32 chars.
        /// False, if the dial string more than 32 chars.
        /// </returns>
        private static bool IsStringlessThan32Chars(string dialString)
        {
            // The limit is inclusive, so exactly 32 characters passes.
            return dialString.Length <= 32;
        }

        /// <summary>
        /// To check wethere the given string is all numeric or not
        /// </summary>
        /// <param name="dialString">string to check.</param>
        /// <returns>True, if the dial string is all numberic.
        /// False, if the dial string other than numbers.
        /// </returns>
        public static bool IsStringAllNumeric(string dialString)
        {
            // Only the first '+' is removed, wherever it sits. So "12+3" passes while "++1" fails.
            int plusIndex = dialString.IndexOf("+");
            if (plusIndex >= 0)
            {
                dialString = dialString.Remove(plusIndex, 1);
            }

            // Only digits, '*' and '#' match, so letters must be converted beforehand. The '*'
            // quantifier also matches an empty string.
            return System.Text.RegularExpressions.Regex.IsMatch(dialString, @"^[0-9#*]*$");
        }

        /// <summary>
        /// Strips off the uneccessary chars inbetween the dialstring
        /// without changing the string.If the target string is "abc",
        /// "abc" will be returned
        /// </summary>
        /// <param name="targetString">Target string to convert.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static string StripString(string targetString)
        {
            // Letters survive so ConvertAlphaDialStringToNumeric can map them. '+', '#' and '*'
            // are kept as dialable. Both classes are ASCII ranges, so non-ASCII letters and digits
            // are removed.
            return System.Text.RegularExpressions.Regex.Replace(targetString, @"[^A-Za-z0-9#*+]", string.Empty);
        }

        /// <summary>
        /// To check wethere the string is alphanumeric or not..
        /// </summary>
        /// <param name="targetString"></param>
        /// <returns>flag to indicate wether the string is alpha or not..</returns>
        private static bool IsStringAlphaNumeric(string targetString)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(targetString, @"^\w*$");
        }

        /// <summary>
        /// Removes all the HEX Characters from the given TargetString.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemoveHexCharacters(StringBuilder targetString)
        {
            try
            {
                // A match is '%' followed by two characters whose codes are at or below 'F'. That
                // covers digits, 'A' to 'F' and most punctuation, but not lowercase letters. Each
                // match removes every occurrence of that three-character sequence from the
                // builder, so "1%2B2" becomes "12".
                char[] charArray = targetString.ToString().ToCharArray();

                // The loop stops two short of the end so i + 2 stays in range. A '%' in the last
                // two positions is left as is.
                for (int i = 0; i < charArray.Length - 2; i++)
                {
                    if ((charArray[i].CompareTo('%') == 0) && (charArray[i + 1] <= 'F') && (charArray[i + 2] <= 'F'))
                    {
                        string toRemove = "%" + charArray[i + 1].ToString() + charArray[i + 2].ToString();
                        targetString.Replace(toRemove, string.Empty);
                    }
                }
            }
            catch (System.ArgumentException ex)
            {
                log.Debug("Exception occured in RemoveHexCharacters  [Message = " + ex.Message + "]");
            }

            return targetString;
        }

        /// <summary>
        /// To remove the brackets around zeros.
        /// 
        /// Used to handle options in dialstring in such a way that
        /// if we are using leading plus, the braces need to be removed
        /// around the zeros.
        /// </summary>
        /// <param name="targetString">target string.</param>
        /// <returns>modified string</returns>
        private static StringBuilder RemoveBracedZeros(StringBuilder targetString)
        {
            try
            {
                // Only the exact sequences "(0)" and "(0" are removed. A brace next to any other
                // digit is left for RemoveBraces.
                targetString.Replace("(0)", "");
                targetString.Replace("(0", "");
            }
            catch (System.ArgumentException ex)
            {
                log.Debug("Exception occured in RemoveBracedZeros  [Message = " + ex.Message + "]");
            }

            return targetString;
        }

        /// <summary>
        /// To remove all the braces present in the number.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemoveBraces(StringBuilder targetString)
        {
            targetString.Replace("(", "");
            targetString.Replace(")", "");
            return targetString;
        }

        /// <summary>
        /// To remove all the Hyphens present in the number.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemoveHyphens(StringBuilder targetString)
        {
            return targetString.Replace("-", "");
        }

        /// <summary>
        /// To remove all the Quotes present in the numbers
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemoveQuotes(StringBuilder targetString)
        {
            return targetString.Replace("\"", "");
        }

        /// <summary>
        /// To remove all UnderScores found in the number.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemoveUnderScores(StringBuilder targetString)
        {
            return targetString.Replace("_", "");
        }

        /// <summary>
        /// To remove all "." (dots) from the number.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemovePoints(StringBuilder targetString)
        {
            return targetString.Replace(".", "");
        }

        /// <summary>
        /// To remove all "," (commas) found in the number.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemoveCommas(StringBuilder targetString)
        {
            return targetString.Replace(",", "");
        }

        /// <summary>
        /// to remove the spaces when we are coping the number from outside of the CUCPC.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static StringBuilder RemoveSpaces(StringBuilder targetString)
        {
            // Only the ordinary space character is removed here. Tabs and other whitespace are
            // dropped later by StripString.
            return targetString.Replace(" ", "");
        }

        /// <summary>
        /// To remove all the strings from the given string which needs 
        /// to be removed.Incase if it was found.Else keeps on processing.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <returns>returns the converted version of the string.</returns>
        public static string RemoveUndialableStrings(string targetString)
        {
            // Each prefix is tried once, in array order, against the result of the previous
            // attempt. Longer forms such as "phone:" and "Telephone" must therefore stay ahead of
            // the shorter forms they begin with.
            foreach (string toRemove in CommonStringsToRemove)
            {
                targetString = RemoveStartString(targetString, toRemove);
            }

            return targetString;
        }

        /// <summary>
        /// Removes the start string from the given target string.
        /// if it exits in the beginning of the string.
        /// </summary>
        /// <param name="targetString">Target string to remove.</param>
        /// <param name="removeString">string to be removed.</param>
        /// <returns>returns the converted version of the string.</returns>
        private static string RemoveStartString(string targetString, string removeString)
        {
            // StartsWith(string) compares case-sensitively under the current culture, which is why
            // both capitalisations are listed in CommonStringsToRemove.
            if (targetString.StartsWith(removeString))
            {
                return targetString.Remove(0, removeString.Length);
            }

            return targetString;
        }

        /// <summary>
        /// Convert alpha numbers to numeric
        /// </summary>
        /// <param name="DialString">Dial string</param>
        /// <returns>Numeric number</returns>
        private static string ConvertAlphaNumberToNumerc(string DialString)
        {
            return ConvertAlphaDialStringToNumeric(DialString);
        }

        /// <summary>
        /// TO convert Alpha dialstring to Numeric dialstring.
        /// </summary>
        /// <param name="dialString"></param>
        /// <returns></returns>
        public static string ConvertAlphaDialStringToNumeric(string dialString)
        {
            // Null or empty input is returned as is.
            if (dialString == null || dialString.Length == 0)
            {
                return dialString;
            }

            // This uses the standard keypad grouping, with PQRS on 7 and WXYZ on 9. For example,
            // "1800FLOWERS" becomes "18003569377".
            char[] NumericDialString = dialString.ToCharArray();

            for (int i = 0; i < NumericDialString.Length; i++)
            {
                // Characters other than ASCII letters, including digits, '+', '#' and '*', match
                // no case and pass through unchanged.
                switch (NumericDialString[i])
                {
                    case 'A':
                    case 'B':
                    case 'C':
                    case 'a':
                    case 'b':
                    case 'c':
                        NumericDialString[i] = '2';
                        continue;
                    case 'D':
                    case 'E':
                    case 'F':
                    case 'd':
                    case 'e':
                    case 'f':
                        NumericDialString[i] = '3';
                        continue;
                    case 'G':
                    case 'H':
                    case 'I':
                    case 'g':
                    case 'h':
                    case 'i':
                        NumericDialString[i] = '4';
                        continue;
                    case 'J':
                    case 'K':
                    case 'L':
                    case 'j':
                    case 'k':
                    case 'l':
                        NumericDialString[i] = '5';
                        continue;
                    case 'M':
                    case 'N':
                    case 'O':
                    case 'm':
                    case 'n':
                    case 'o':
                        NumericDialString[i] = '6';
                        continue;
                    case 'P':
                    case 'Q':
                    case 'R':
                    case 'S':
                    case 'p':
                    case 'q':
                    case 'r':
                    case 's':
                        NumericDialString[i] = '7';
                        continue;
                    case 'T':
                    case 'U':
                    case 'V':
                    case 't':
                    case 'u':
                    case 'v':
                        NumericDialString[i] = '8';
                        continue;
                    case 'W':
                    case 'X':
                    case 'Y':
                    case 'Z':
                    case 'w':
                    case 'x':
                    case 'y':
                    case 'z':
                        NumericDialString[i] = '9';
                        continue;
                }
            }

            return new string(NumericDialString);
        }

        /// <summary>
        /// Converts from key down event to string.
        /// </summary>
        /// <param name="keyToConvert"></param>
        /// <returns></returns>
        public static string ConvertKeyToString(Key keyToConvert)
        {
            // Unmapped keys, including Key.System, return an empty string rather than throwing, so
            // the result can be appended directly.
            switch (keyToConvert)
            {
                case Key.NumPad0:  
                    return "0"; 
                case Key.NumPad1:   
                    return "1"; 
                case Key.NumPad2:   
                    return "2"; 
                case Key.NumPad3:   
                    return "3"; 
                case Key.NumPad4:   
                    return "4"; 
                case Key.NumPad5:   
                    return "5";  
                case Key.NumPad6:   
                    return "6";  
                case Key.NumPad7:   
                    return "7"; 
                case Key.NumPad8:   
                    return "8"; 
                case Key.NumPad9: 
                    return "9";
                case Key.Multiply: 
                    return "*";
                // Oem7 is the only key mapped to '#'. The character printed on that key depends on
                // the keyboard layout.
                case Key.Oem7: 
                    return "#";
                case Key.D0: 
                    return "0";
                case Key.D1: 
                    return "1";
                case Key.D2: 
                    return "2";
                case Key.D3: 
                    return "3";
                case Key.D4: 
                    return "4";
                case Key.D5: 
                    return "5";
                case Key.D6: 
                    return "6";
                case Key.D7: 
                    return "7";
                case Key.D8: 
                    return "8";
                case Key.D9: 
                    return "9";
                case Key.A: 
                    return "2";
                case Key.B: 
                    return "2";
                case Key.C: 
                    return "2";
                case Key.D: 
                    return "3";
                case Key.E: 
                    return "3";
                case Key.F: 
                    return "3";
                case Key.G: 
                    return "4";
                case Key.H: 
                    return "4";
                case Key.I: 
                    return "4";
                case Key.J: 
                    return "5";
                case Key.K: 
                    return "5";
                case Key.L: 
                    return "5";
                case Key.M: 
                    return "6";
                case Key.N: 
                    return "6";
                case Key.O: 
                    return "6";
                case Key.P: 
                    return "7";
                case Key.Q: 
                    return "7";
                case Key.R: 
                    return "7";
                case Key.S: 
                    return "7";
                case Key.T: 
                    return "8";
                case Key.U: 
                    return "8";
                case Key.V: 
                    return "8";
                case Key.W: 
                    return "9";
                case Key.X: 
                    return "9";
                case Key.Y: 
                    return "9";
                case Key.Z: 
                    return "9";
                case Key.System:
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Converts from key press event to DtmfTone
        /// </summary>
        /// <param name="keyToConvert">Key to convert to Dmtf tone</param>
        /// <returns>Dtmf tone</returns>
        public static DtmfCharacter ConvertKeyToDtmfCharacter(Key keyToConvert)
        {
            // Unlike ConvertKeyToString, an unmapped key throws ArgumentException here, so callers
            // must filter keys first or catch. The key-to-digit mapping should stay in step with
            // ConvertKeyToString.
            switch (keyToConvert)
            {
                case Key.NumPad0:
                    return DtmfCharacter.Zero;
                case Key.NumPad1:
                    return DtmfCharacter.One;
                case Key.NumPad2:
                    return DtmfCharacter.Two;
                case Key.NumPad3:
                    return DtmfCharacter.Three;
                case Key.NumPad4:
                    return DtmfCharacter.Four;
                case Key.NumPad5:
                    return DtmfCharacter.Five;
                case Key.NumPad6:
                    return DtmfCharacter.Six;
                case Key.NumPad7:
                    return DtmfCharacter.Seven;
                case Key.NumPad8:
                    return DtmfCharacter.Eight;
                case Key.NumPad9:
                    return DtmfCharacter.Nine;
                case Key.Multiply:
                    return DtmfCharacter.Star;
                case Key.Oem7:
                    return DtmfCharacter.Pound;
                case Key.D0:
                    return DtmfCharacter.Zero;
                case Key.D1:
                    return DtmfCharacter.One;
                case Key.D2:
                    return DtmfCharacter.Two;
                case Key.D3:
                    return DtmfCharacter.Three;
                case Key.D4:
                    return DtmfCharacter.Four;
                case Key.D5:
                    return DtmfCharacter.Five;
                case Key.D6:
                    return DtmfCharacter.Six;
                case Key.D7:
                    return DtmfCharacter.Seven;
                case Key.D8:
                    return DtmfCharacter.Eight;
                case Key.D9:
                    return DtmfCharacter.Nine;
                case Key.A:
                    return DtmfCharacter.Two;
                case Key.B:
                    return DtmfCharacter.Two;
                case Key.C:
                    return DtmfCharacter.Two;
                case Key.D:
                    return DtmfCharacter.Three;
                case Key.E:
                    return DtmfCharacter.Three;
                case Key.F:
                    return DtmfCharacter.Three;
                case Key.G:
                    return DtmfCharacter.Four;
                case Key.H:
                    return DtmfCharacter.Four;
                case Key.I:
                    return DtmfCharacter.Four;
                case Key.J:
                    return DtmfCharacter.Five;
                case Key.K:
                    return DtmfCharacter.Five;
                case Key.L:
                    return DtmfCharacter.Five;
                case Key.M:
                    return DtmfCharacter.Six;
                case Key.N:
                    return DtmfCharacter.Six;
                case Key.O:
                    return DtmfCharacter.Six;
                case Key.P:
                    return DtmfCharacter.Seven;
                case Key.Q:
                    return DtmfCharacter.Seven;
                case Key.R:
                    return DtmfCharacter.Seven;
                case Key.S:
                    return DtmfCharacter.Seven;
                case Key.T:
                    return DtmfCharacter.Eight;
                case Key.U:
                    return DtmfCharacter.Eight;
                case Key.V:
                    return DtmfCharacter.Eight;
                case Key.W:
                    return DtmfCharacter.Nine;
                case Key.X:
                    return DtmfCharacter.Nine;
                case Key.Y:
                    return DtmfCharacter.Nine;
                case Key.Z:
                    return DtmfCharacter.Nine;
                default:
                    throw new ArgumentException("Invalid Character");
            }
        }

        /// <summary>
        /// Converts string to DtmfCharacter
        /// </summary>
        /// <param name="charToConvert">String to convert to Dmtf tone</param>
        /// <returns>Dtmf tone</returns>
        public static DtmfCharacter ConvertCharToDtmfCharacter(char charToConvert)
        {
            // Letters use the same keypad grouping as ConvertAlphaDialStringToNumeric. '+' has no
            // case and throws ArgumentException like any other unlisted character.
            switch (charToConvert)
            {
                case '0':
                    return DtmfCharacter.Zero;
                case '1':
                    return DtmfCharacter.One;
                case '2':
                    return DtmfCharacter.Two;
                case '3':
                    return DtmfCharacter.Three;
                case '4':
                    return DtmfCharacter.Four;
                case '5':
                    return DtmfCharacter.Five;
                case '6':
                    return DtmfCharacter.Six;
                case '7':
                    return DtmfCharacter.Seven;
                case '8':
                    return DtmfCharacter.Eight;
                case '9':
                    return DtmfCharacter.Nine;
                case '*':
                    return DtmfCharacter.Star;
                case '#':
                    return DtmfCharacter.Pound;
                case 'A':
                    return DtmfCharacter.Two;
                case 'B':
                    return DtmfCharacter.Two;
                case 'C':
                    return DtmfCharacter.Two;
                case 'a':
                    return DtmfCharacter.Two;
                case 'b':
                    return DtmfCharacter.Two;
                case 'c':
                    return DtmfCharacter.Two;
                case 'D':
                    return DtmfCharacter.Three;
                case 'E':
                    return DtmfCharacter.Three;
                case 'F':
                    return DtmfCharacter.Three;
                case 'd':
                    return DtmfCharacter.Three;
                case 'e':
                    return DtmfCharacter.Three;
                case 'f':
                    return DtmfCharacter.Three;
                case 'G':
                    return DtmfCharacter.Four;
                case 'H':
                    return DtmfCharacter.Four;
                case 'I':
                    return DtmfCharacter.Four;
                case 'g':
                    return DtmfCharacter.Four;
                case 'h':
                    return DtmfCharacter.Four;
                case 'i':
                    return DtmfCharacter.Four;
                case 'J':
                    return DtmfCharacter.Five;
                case 'K':
                    return DtmfCharacter.Five;
                case 'L':
                    return DtmfCharacter.Five;
                case 'j':
                    return DtmfCharacter.Five;
                case 'k':
                    return DtmfCharacter.Five;
                case 'l':
                    return DtmfCharacter.Five;
                case 'M':
                    return DtmfCharacter.Six;
                case 'N':
                    return DtmfCharacter.Six;
                case 'O':
                    return DtmfCharacter.Six;
                case 'm':
                    return DtmfCharacter.Six;
                case 'n':
                    return DtmfCharacter.Six;
                case 'o':
                    return DtmfCharacter.Six;
                case 'P':
                    return DtmfCharacter.Seven;
                case 'Q':
                    return DtmfCharacter.Seven;
                case 'R':
                    return DtmfCharacter.Seven;
                case 'S':
                    return DtmfCharacter.Seven;
                case 'p':
                    return DtmfCharacter.Seven;
                case 'q':
                    return DtmfCharacter.Seven;
                case 'r':
                    return DtmfCharacter.Seven;
                case 's':
                    return DtmfCharacter.Seven;
                case 'T':
                    return DtmfCharacter.Eight;
                case 'U':
                    return DtmfCharacter.Eight;
                case 'V':
                    return DtmfCharacter.Eight;
                case 't':
                    return DtmfCharacter.Eight;
                case 'u':
                    return DtmfCharacter.Eight;
                case 'v':
                    return DtmfCharacter.Eight;
                case 'W':
                    return DtmfCharacter.Nine;
                case 'X':
                    return DtmfCharacter.Nine;
                case 'Y':
                    return DtmfCharacter.Nine;
                case 'Z':
                    return DtmfCharacter.Nine;
                case 'w':
                    return DtmfCharacter.Nine;
                case 'x':
                    return DtmfCharacter.Nine;
                case 'y':
                    return DtmfCharacter.Nine;
                case 'z':
                    return DtmfCharacter.Nine;
                default:
                    throw new ArgumentException("Invalid Character");
            }
        }
    }
}
