/*
 * Checks that BelvifenParserLayout writes a single parser line. The line holds the timestamp, the
 * level padded to five characters, the thread name padded to two in brackets, the logger, a fixed
 * location and the message. Longer levels and thread names are kept whole.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Calranex.Uc.Clients.Common.WpfUtilities.Logging;
using log4net.Core;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Tests
{
    [TestFixture]
    public class BelvifenParserLayoutTests
    {
        // Logs an event on a thread of the given name and returns the line the layout writes and the line expected.
        private static string[] Format(Level level, string threadName, string levelText, string threadText)
        {
            string[] result = new string[2];
            // The layout reads the current thread's name, so each event is created and formatted
            // on a new thread named as required.
            var thread = new Thread(() =>
            {
                var loggingEvent = new LoggingEvent(typeof(BelvifenParserLayoutTests), null, "Calranex.Test", level, "hello", null);
                var writer = new StringWriter();
                new BelvifenParserLayout().Format(writer, loggingEvent);
                result[0] = writer.ToString();
                // The timestamp uses a comma before milliseconds and the invariant culture, so the
                // expected line does not depend on the machine's locale.
                result[1] = loggingEvent.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss,fff", CultureInfo.InvariantCulture)
                    + " " + levelText + " [" + threadText + "] [Calranex.Test] [Class.Method(0)] - hello" + Environment.NewLine;
            });
            thread.Name = threadName;
            thread.Start();
            thread.Join();
            return result;
        }

        [Test]
        public void FormatWritesTheParserLine()
        {
            // "WARN" is padded on the right to "WARN " and thread "7" on the left to " 7".
            string[] line = Format(Level.Warn, "7", "WARN ", " 7");

            Assert.AreEqual(line[1], line[0]);
        }

        [Test]
        public void LongThreadNamesAndLevelsAreNotPaddedOrCut()
        {
            // "EMERGENCY" is over five characters and "12" already fills two, so neither is padded
            // or cut.
            string[] line = Format(Level.Emergency, "12", "EMERGENCY", "12");

            Assert.AreEqual(line[1], line[0]);
        }
    }
}
