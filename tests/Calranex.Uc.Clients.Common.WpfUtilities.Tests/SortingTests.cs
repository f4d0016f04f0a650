/*
 * Covers two parts of the list-sorting support. A SortSetting is stored through XmlSerializer
 * inside a SettingsList and read back, and NestedComparer chains comparers so that each later one
 * is consulted only on a tie. The serialization tests round-trip in memory through StringWriter
 * and StringReader rather than through a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Tests
{
    [TestFixture]
    public class SortingTests
    {
        // The history list's sort choice is kept in UIPrefs.xml as a SettingsList and read back.
        [Test]
        public void SortSettingSurvivesTheSettingsFile()
        {
            var settings = new Dictionary<string, AbstractSetting>();
            settings.Add("CallHistorySort", new SortSetting(null, new CustomSortDescription(SortType.SortByDuration, ListSortDirection.Descending)));
            var serializer = new XmlSerializer(typeof(SettingsList));
            var writer = new StringWriter();
            // SettingsList is built from the dictionary, and the entry read back exposes the
            // dictionary key as Key, so the key survives alongside the sort type and direction.
            serializer.Serialize(writer, new SettingsList(settings));

            var read = (SettingsList)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.AreEqual(1, read.Settings.Count);
            var sort = (SortSetting)read.Settings[0];
            Assert.AreEqual("CallHistorySort", sort.Key);
            Assert.AreEqual(SortType.SortByDuration, sort.Type);
            Assert.AreEqual(ListSortDirection.Descending, sort.Direction);
        }

        [Test]
        public void SettingsFileEntryOfAnotherTypeIsRejected()
        {
            // The SettingListItem's type attribute names System.String instead of a setting type.
            // XmlSerializer wraps the failure, so the InvalidCastException is checked as the inner
            // exception.
            string xml = "<SettingsList><ListItems><SettingListItem type=\"System.String\"><string>x</string></SettingListItem></ListItems></SettingsList>";

            var ex = Assert.Catch(() => new XmlSerializer(typeof(SettingsList)).Deserialize(new StringReader(xml)));

            Assert.IsInstanceOf<InvalidCastException>(ex.InnerException);
        }

        [Test]
        public void NestedComparerLetsLaterComparersBreakTiesOnly()
        {
            var nested = new NestedComparer<string>();
            nested.AddComparer(new LengthComparer());
            nested.AddComparer(StringComparer.Ordinal);

            Assert.Less(nested.Compare("b", "aa"), 0);   // length decides
            Assert.Less(nested.Compare("ab", "ba"), 0);  // equal length: the second comparer decides
            // With no comparers added, every pair compares equal.
            Assert.AreEqual(0, new NestedComparer<string>().Compare("a", "b"));
        }

        private class LengthComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                return x.Length.CompareTo(y.Length);
            }
        }
    }
}
