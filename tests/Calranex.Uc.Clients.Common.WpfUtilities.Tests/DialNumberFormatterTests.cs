/*
 * Pins down the static helpers of DialNumberFormatter through NUnit cases. FormatToValidString
 * turns pasted text into a dial string, IsValidDialString judges a dial string, and
 * ConvertCharToDtmfCharacter maps one character to a DtmfCharacter.
 */
using System;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Tests
{
    [TestFixture]
    public class DialNumberFormatterTests
    {
        // A number copied from elsewhere becomes a dialable string.
        [TestCase("+44 (0)20 7946-0018", "+442079460018")]   // with '+', the braced trunk zero goes
        [TestCase("(0)20 7946.0018", "02079460018")]         // without '+', only the braces go
        [TestCase("Tel: 1-800-FLOWERS", "18003569377")]      // prefix removed, letters on the keypad
        [TestCase("123%20456", "123456")]                    // URL escape removed
        public void FormatToValidStringMakesNumberDialable(string copied, string dialable)
        {
            Assert.AreEqual(dialable, DialNumberFormatter.FormatToValidString(copied));
        }

        /// <summary>
        /// '+4420123' and '*86#' pass, while '++1', a letter and a 33-character string fail. The
        /// length limit is therefore 32, and letters are rejected here rather than converted as
        /// FormatToValidString converts them.
        /// </summary>
        [TestCase("+4420123", true)]
        [TestCase("*86#", true)]
        [TestCase("++1", false)]
        [TestCase("12a", false)]
        [TestCase("123456789012345678901234567890123", false)]   // 33 characters
        public void IsValidDialStringAcceptsOnlyDigitsUpTo32Chars(string dialString, bool valid)
        {
            Assert.AreEqual(valid, DialNumberFormatter.IsValidDialString(dialString));
        }

        [Test]
        public void ConvertCharToDtmfCharacterMapsKeypadAndRejectsOthers()
        {
            Assert.AreEqual(DtmfCharacter.Seven, DialNumberFormatter.ConvertCharToDtmfCharacter('7'));
            Assert.AreEqual(DtmfCharacter.Pound, DialNumberFormatter.ConvertCharToDtmfCharacter('#'));
            // Letters map through the phone keypad, so 'w' gives Nine rather than being rejected;
            // '+' has no key and throws ArgumentException.
            Assert.AreEqual(DtmfCharacter.Nine, DialNumberFormatter.ConvertCharToDtmfCharacter('w'));
            Assert.Throws<ArgumentException>(() => DialNumberFormatter.ConvertCharToDtmfCharacter('+'));
        }
    }
}
