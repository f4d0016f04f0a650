/*
 * Exercises the local contact search's matching rules on the standard name and phone-number
 * methods, plus an exact-comparison instance. It covers true and false matches, field selection
 * and the end index of a match.
 */
using System;
using NUnit.Framework;
using Calranex.Uc.Clients.Common.WpfServicesClient.Search;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Tests
{
    /// <summary>
    /// Matching rules of the local contact search (names by token prefix, numbers ignoring formatting).
    /// </summary>
    [TestFixture]
    public class ContactSearchMatchingMethodTests
    {
        /// <summary>
        /// Both standard methods are static, shared instances reused by every case.
        /// </summary>
        private static readonly ContactSearchMatchingMethod Names = ContactSearchMatchingMethod.StandardNameMatchingMethod;
        private static readonly ContactSearchMatchingMethod Numbers = ContactSearchMatchingMethod.StandardPhoneNumberMatchingMethod;

        [TestCase("smi", "Smith, Andy", ExpectedResult = true)]
        [TestCase("andys", "Smith, Andy", ExpectedResult = true)]
        [TestCase("an sm", "Smith, Andy", ExpectedResult = true)]
        [TestCase("ndy", "Smith, Andy", ExpectedResult = false)]
        [TestCase(" , ", "Smith, Andy", ExpectedResult = false)]
        public bool NameMatching(string term, string field)
        {
            return Names.Matches(term, field);
        }

        /// <summary>
        /// Only digits are compared, so "5551234" is found inside "15551234567", and not just at
        /// its start.
        /// </summary>
        [TestCase("5551234", "+1 555.123.4567", ExpectedResult = true)]
        [TestCase("123-45", "+1 555 123 4567", ExpectedResult = true)]
        [TestCase("5559", "+1 555 123 4567", ExpectedResult = false)]
        public bool NumberMatching(string term, string field)
        {
            return Numbers.Matches(term, field);
        }

        [Test]
        public void ExactComparisonNeedsTheWholePreparedText()
        {
            var exact = new ContactSearchMatchingMethod(null, null, false, true, ContactSearchMatchingComparison.Exact);

            // Exact comparison still ignores surrounding spaces and case, yet "jdo" fails because
            // the whole prepared text must equal.
            Assert.IsTrue(exact.Matches("jdoe", " JDoe "));
            Assert.IsFalse(exact.Matches("jdo", "jdoe"));
            // The field returned is the first one that exactly matches the first argument after
            // case folding; "jd" is skipped.
            Assert.AreEqual("jdoe@example.test", exact.GetFirstMatchingField("JDOE@example.test", "jd", "jdoe@example.test"));
        }

        [Test]
        public void MatchEndIndexSkipsIgnorableCharacters()
        {
            // "smitha" covers S-m-i-t-h (0–4), skips ", " (5–6) and takes "A" at 7, so the end
            // index is 8.
            Assert.AreEqual(8, Names.GetMatchEndIndex("Smith, Andy", "smitha"));
            Assert.AreEqual(0, Names.GetMatchEndIndex("Smith, Andy", "jones"));
            // The phone-number method throws instead of returning an index.
            Assert.Throws<InvalidOperationException>(() => Numbers.GetMatchEndIndex("555", "5"));
        }
    }
}
