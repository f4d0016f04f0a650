/*
 * Converts the core's millisecond timestamps since 1970 into DateTime ticks and back.
 */
using System;
using NUnit.Framework;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Tests
{
    /// <summary>
    /// Conversion of the core's millisecond timestamps (since 1970) to DateTime ticks and back.
    /// </summary>
    [TestFixture]
    public class DateTimeHelperTests
    {
        [Test]
        public void MillisecondTimestampsBecomeDatesAndBack()
        {
            // 86400000 ms is one day, so adding 1500 ms gives 1970-01-02 00:00:01.500.
            long ticks = DateTimeHelper.ConvertMillisecondTimestampToTicks(86400000L + 1500);

            Assert.AreEqual(new DateTime(1970, 1, 2, 0, 0, 1, 500), new DateTime(ticks));
            Assert.AreEqual(86401500L, DateTimeHelper.ConvertTicksTimestampToMilliseconds(ticks));
            // Adding up to one tick short of a millisecond still yields 86401500, so the
            // conversion back truncates rather than rounds.
            Assert.AreEqual(86401500L, DateTimeHelper.ConvertTicksTimestampToMilliseconds(ticks + TimeSpan.TicksPerMillisecond - 1));
        }
    }
}
