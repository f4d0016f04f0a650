/*
 * Checks that phone numbers compare equal despite formatting and a leading country code, and which
 * dial strings count as valid.
 */
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Tests
{
    /// <summary>
    /// Phone number comparison and dial-string validation, which call forwarding, the calls
    /// options and participant matching rest on.
    /// </summary>
    [TestFixture]
    public class StringExtensionsTests
    {
        /// <summary>
        /// Spaces, brackets, hyphens and plus are ignored, and a number matches its form without
        /// country code in either order; null, empty or punctuation-only input never matches.
        /// </summary>
        [TestCase("+1 (555) 123-4567", "15551234567", ExpectedResult = true)]
        [TestCase("+44 20 7946 0018", "2079460018", ExpectedResult = true)]
        [TestCase("2079460018", "+44 20 7946 0018", ExpectedResult = true)]
        [TestCase("555-123-4567", "555-123-4568", ExpectedResult = false)]
        [TestCase("5551234567", null, ExpectedResult = false)]
        [TestCase("", "5551234567", ExpectedResult = false)]
        [TestCase("5551234567", " +(-) ", ExpectedResult = false)]
        public bool CompareWithPhoneNumber(string compareTo, string compareWith)
        {
            return compareTo.CompareWithPhoneNumber(compareWith);
        }

        /// <summary>
        /// Digits with star, hash, spaces, hyphens and plus pass; letters fail, and so does a
        /// string of separators alone.
        /// </summary>
        [TestCase("+1 555-123 4567", ExpectedResult = true)]
        [TestCase("*86#", ExpectedResult = true)]
        [TestCase("555-CALL", ExpectedResult = false)]
        [TestCase(" - - ", ExpectedResult = false)]
        public bool CheckIfValidPhoneNumber(string text)
        {
            return text.CheckIfValidPhoneNumber();
        }
    }
}
