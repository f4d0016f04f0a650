using System;
using System.Reflection;
using log4net;

/// <summary>
/// Class with helper methods for strings.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Logger for this class
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Method that compares two numbers after stripping away country code, extension, etc specific characters.
    /// </summary>
    /// <param name="compareTo">CompareTo object.</param>
    /// <param name="compareWith">CompareWith object.</param>
    /// <returns>True if both telephone numbers are equal.</returns>
    public static bool CompareWithPhoneNumber(this string compareTo, string compareWith)
    {
        try
        {
            // Formatting characters are removed first, so "+1 (555) 123-4567" and "15551234567"
            // compare equal.
            char[] luPhoneCharsToRemove = new char[] { ' ', '+', '(', ')', '-' };
            for (int index = 0; index < luPhoneCharsToRemove.Length; ++index)
            {
                compareTo = compareTo.Replace(luPhoneCharsToRemove[index].ToString(), "");
                compareWith = compareWith.Replace(luPhoneCharsToRemove[index].ToString(), "");
            }

            // Suffix matching lets a number with a country code match the same number without it.
            // An empty string, such as one that held only formatting, matches only another empty one.
            if ((compareTo.Length == 0) != (compareWith.Length == 0))
            {
                return false;
            }

            if (compareTo.EndsWith(compareWith))
            {
                return true;
            }

            if (compareWith.EndsWith(compareTo))
            {
                return true;
            }
        }
        catch (NullReferenceException)
        {
            log.Debug("Comparing two numbers, although one is null, returning false.");
        }
       
        return false;
    }

    /// <summary>
    /// Method to check and return a string if the passed string is a valid dial string.
    /// </summary>
    /// <param name="textToCheck">The string to be validated as a valid dial string.</param>
    /// <returns>True if the string is a valid dial string.</returns>
    public static bool CheckIfValidPhoneNumber(this string textToCheck)
    {
        log.Info("Entering CheckIfValidPhoneNumber");
        log.Debug("Start checking text for valid dial string");
        string trimmedNumber;
        try
        {
            // Only dashes and spaces are removed before checking. Parentheses and letters make the
            // number invalid, and a string made only of dashes and spaces counts as empty.
            trimmedNumber = textToCheck.Replace("-", "");
            trimmedNumber = trimmedNumber.Replace(" ", "");
            if (trimmedNumber.Length > 0)
            {
                log.Debug("There is text present [" + trimmedNumber + "]");
                bool isValid = true;
                foreach (char c in trimmedNumber)
                {
                    // Allowed characters are digits, whitespace, '+', '#' and '*'. Char.IsDigit
                    // also accepts Unicode digits from other scripts, not just 0 to 9.
                    if (!(Char.IsDigit(c) || Char.IsWhiteSpace(c)))
                    {
                        if (!('+'.Equals(c)))
                        {
                            if (!('#'.Equals(c)))
                            {
                                if (!('*'.Equals(c)))
                                {
                                    isValid = false;
                                }
                            }
                        }
                    }
                }

                if (!isValid)
                {
                    log.Debug("Not a valid Dial String [" + trimmedNumber + "].");
                    log.Info("Exiting CheckIfValidPhoneNumber");
                    return false;
                }
                log.Debug("Valid Dial String [" + trimmedNumber + "].");
                log.Info("Exiting CheckIfValidPhoneNumber");
                return true;
            }
            log.Debug("There is no text.");
            log.Info("Exiting CheckIfValidPhoneNumber");
            return false;
        }
        catch (ArgumentException ex)
        {
            log.Debug("ArgumentException occured while checking Dial String.", ex);
            log.Info("Exiting CheckIfValidPhoneNumber");
            return false;
        }
    }
}
