/*
 * Turns a communication event's time into text for history bindings. Convert formats the event's
 * Time with the current culture's "G" pattern, which is a short date followed by a long time.
 * GetFormattedTime is a separate static helper. It switches the calling thread's culture and
 * produces "Today" or "Yesterday" labels for recent times.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Threading;
using log4net;
using System.Reflection;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class CommunicationEventTimeConverter : IMultiValueConverter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region MultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the CommunicationEvent we're binding to
            CommunicationEvent communicationEvent = (CommunicationEvent)values[0];

            DateTime time = communicationEvent.Time;

            string formattedDate = communicationEvent.Time.ToString("G", CultureInfo.CurrentCulture);
                 
            return (formattedDate);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way converter; writing back from the target throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Compares only the date part of time with DateTime.Now. The same date gives the Today
        /// label plus the short time, the previous date gives the Yesterday label, and any other
        /// date gives the short date and short time joined by ", ". A label resource that is
        /// missing or not a string becomes null, leaving just ", " and the time.
        /// </summary>
        public static string GetFormattedTime(DateTime time,CultureInfo currentCulture)
        {
            string formattedDate;
            try
            {
                // The thread's culture stays changed after the method returns, so later formatting
                // on this thread also uses currentCulture. A null culture throws
                // ArgumentNullException and an unsupported one throws NotSupportedException; both
                // are caught below.
                Thread.CurrentThread.CurrentCulture = currentCulture;
                if (DateTime.Now.Date.Equals(time.Date))
                {
                    formattedDate = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Date.Today") as string) + ", " + time.ToShortTimeString();
                }
                else if (DateTime.Now.Date.AddDays(-1).Date.Equals(time.Date))
                {
                    formattedDate = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Date.Yesterday") as string) + ", " + time.ToShortTimeString();
                }
                else
                {
                    formattedDate = time.ToShortDateString() + ", " + time.ToShortTimeString();
                }
            }
            catch (NotSupportedException nex)
            {
                log.Warn("Exception when setting thread's culture - NotSupportedException: " + nex.Message);
                // This fallback uses the "g" pattern (short date and short time) of the thread's
                // culture at this point, without the Today or Yesterday labels.
                formattedDate = time.ToString("g", CultureInfo.CurrentCulture);
            }
            catch (ArgumentNullException anex)
            {
                log.Warn("Exception when setting thread's culture - ArgumentNullException: " + anex.Message);
                formattedDate = time.ToString("g", CultureInfo.CurrentCulture);
            }
            return formattedDate;
        }
        #endregion
    }
}
