/*
 * Formats each log4net event as one text line: a zero-padded timestamp, a level label, the thread
 * name in brackets, the logger name in brackets, a constant class/method field, and then the
 * message. Format builds the line in a StringBuilder, calling AppendDate and GetLevelString for
 * the first two parts, and then writes it with a single WriteLine.
 */
using System;
using log4net.Core;
using log4net.Layout;
using System.Text;
using System.IO;
namespace Calranex.Uc.Clients.Common.WpfUtilities.Logging
{
    public class BelvifenParserLayout : LayoutSkeleton
    {
        /// <summary>
        /// Nothing to prepare, because the layout has no configurable options.
        /// </summary>
        public override void ActivateOptions()
        {
        }
        /// <summary>
        /// Exception details carried by the event are not written; the line ends with the text from
        /// the message object's ToString.
        /// </summary>
        public override void Format(TextWriter writer, LoggingEvent loggingEvent)
        {
            StringBuilder stringBuilder = new StringBuilder();
            BelvifenParserLayout.AppendDate(loggingEvent.TimeStamp, stringBuilder);
            stringBuilder.Append(" ");
            stringBuilder.Append(BelvifenParserLayout.GetLevelString(loggingEvent.Level));
            stringBuilder.Append(" [");
            // A one-character thread name gets a leading space so it lines up with two-character
            // names: "5" becomes "[ 5]" and "12" stays "[12]".
            if (loggingEvent.ThreadName.Length < 2)
            {
                stringBuilder.Append(" ");
            }
            stringBuilder.Append(loggingEvent.ThreadName);
            stringBuilder.Append("] [");
            stringBuilder.Append(loggingEvent.LoggerName);
            // The class/method field is constant text; no location information is read from the
            // event.
            stringBuilder.Append("] [Class.Method(0)] - ");
            stringBuilder.Append(loggingEvent.MessageObject.ToString());
            writer.WriteLine(stringBuilder.ToString());
        }
        /// <summary>
        /// Pads each part by choosing its separator: month 3 gives "-03" and hour 7 gives " 07".
        /// </summary>
        private static void AppendDate(DateTime date, StringBuilder stringBuilder)
        {
            stringBuilder.Append(date.Year);
            stringBuilder.Append(date.Month < 10 ? "-0" : "-");
            stringBuilder.Append(date.Month);
            stringBuilder.Append(date.Day < 10 ? "-0" : "-");
            stringBuilder.Append(date.Day);
            stringBuilder.Append(date.Hour < 10 ? " 0" : " ");
            stringBuilder.Append(date.Hour);
            stringBuilder.Append(date.Minute < 10 ? ":0" : ":");
            stringBuilder.Append(date.Minute);
            stringBuilder.Append(date.Second < 10 ? ":0" : ":");
            stringBuilder.Append(date.Second);
            // Pads milliseconds to three digits: 7 gives ",007", 45 gives ",045" and 123 gives
            // ",123".
            stringBuilder.Append(date.Millisecond < 10 ? ",00" : date.Millisecond < 100 ? ",0" : ",");
            stringBuilder.Append(date.Millisecond);
        }
        /// <summary>
        /// Returns the label of the first level in this chain that compares equal to logLevel, or
        /// "?????" if none matches; several labels end in spaces to fill five characters.
        /// </summary>
        private static string GetLevelString(Level logLevel)
        {
            if (logLevel == Level.Warn)
            {
                return "WARN ";
            }
            if (logLevel == Level.Verbose)
            {
                return "VERBOSE";
            }
            if (logLevel == Level.Trace)
            {
                return "TRACE";
            }
            if (logLevel == Level.Severe)
            {
                return "SEVERE";
            }
            if (logLevel == Level.Off)
            {
                return "OFF  ";
            }
            if (logLevel == Level.Notice)
            {
                return "NOTICE";
            }
            if (logLevel == Level.Info)
            {
                return "INFO ";
            }
            if (logLevel == Level.Finest)
            {
                return "FINEST";
            }
            if (logLevel == Level.Finer)
            {
                return "FINER";
            }
            if (logLevel == Level.Fine)
            {
                return "FINE ";
            }
            if (logLevel == Level.Fatal)
            {
                return "FATAL";
            }
            if (logLevel == Level.Error)
            {
                return "ERROR";
            }
            if (logLevel == Level.Emergency)
            {
                return "EMERGENCY";
            }
            if (logLevel == Level.Debug)
            {
                return "DEBUG";
            }
            if (logLevel == Level.Critical)
            {
                return "CRITICAL";
            }
            if (logLevel == Level.All)
            {
                return "ALL  ";
            }
            if (logLevel == Level.Alert)
            {
                return "ALERT";
            }
            return "?????";
        }
    }
}
