/*
 * Picks the history-list icon for a communication event from application resources, using a
 * two-value binding with a foreground brush first and the event second. The brush decides the
 * shade: the white image is returned only when the brush is the very ActiveForegroundBrush
 * resource, otherwise the dark one. The event decides the picture: presence subscription requests
 * get one icon, instant-message conversation events get a group or person-to-person chat icon, and
 * every other event gets null.
 */
using System;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:CommunicationEventHistoryEimTypeIconConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:CommunicationEventHistoryEimTypeIconConverter")]
    public class CommunicationEventHistoryEimTypeIconConverter : IMultiValueConverter
    {
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Stays false when the brush is unset, null or a different brush, which selects the
            // dark images below.
            bool bounded = false;
            if ((values[0] != DependencyProperty.UnsetValue) && (values[0] != null))
            {
                Brush brush = values[0] as Brush;
                // Brush has no equality operator, so this is a reference comparison: only the
                // exact object stored under that resource key counts, not another brush of the
                // same colour.
                if (brush == (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ListBoxItem.ActiveForegroundBrush") as Brush))
                    bounded = true;
            }

            CommunicationEvent commEvent = values[1] as CommunicationEvent;
            Assertion.Assert(commEvent != null, "Require a communication event to convert");
            // IsAssignableFrom is called on the event's runtime type, so this branch is taken when
            // that type is IncomingPresenceSubscriptionEvent itself or a type it derives from.
            if (commEvent.GetType().IsAssignableFrom(typeof(IncomingPresenceSubscriptionEvent)))
            {
                if (!bounded)
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.IncomingPresenceSubscriptionDark");

                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.IncomingPresenceSubscriptionWhite");
            }
            if (commEvent.GetType().IsAssignableFrom(typeof(ConversationHistoryEvent)))
            {
                ConversationHistoryEvent convCommEvent = commEvent as ConversationHistoryEvent;
                // Conversation events for which IsIMEvent is false skip both chat icons and reach
                // the null result at the end.
                if (convCommEvent != null && convCommEvent.IsIMEvent())
                {
                    if (convCommEvent.IsGroupChat)
                    {
                        if (!bounded)
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.GroupChatDark");

                        return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.GroupChatWhite");
                    }
                    else
                    {
                        if (!bounded)
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.P2PChatDark");

                        return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.P2PChatWhite");
                    }
                }
            }

            // Null leaves the image empty for any event matched by neither branch.
            return null;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
