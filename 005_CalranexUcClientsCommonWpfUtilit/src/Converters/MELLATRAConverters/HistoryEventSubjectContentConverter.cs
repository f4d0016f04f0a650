/*
 * Produces the subject line shown for a history entry: the event's trimmed Subject, or the
 * localized NoSubject text when there is no event or its subject is null or empty.
 */
using System;
using System.Windows.Data;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:HistoryEventSubjectContentConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:HistoryEventSubjectContentConverter")]
    class HistoryEventSubjectContentConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if ((value == DependencyProperty.UnsetValue) ||
                (value == null))
            { 
                // The NoSubject resource must exist, because its lookup result is dereferenced
                // with ToString.
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.NoSubject").ToString().Trim();
            }

            // A bound value that is not a CommunicationEvent makes this cast throw
            // InvalidCastException.
            CommunicationEvent commEvent = (CommunicationEvent)value;

            if (string.IsNullOrEmpty(commEvent.Subject))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Subject.NoSubject").ToString().Trim();
            }

            // A subject of only spaces passes the check above and comes back as an empty string.
            return commEvent.Subject.Trim();
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
