/*
 * Picks a history list icon for a communication event from a multi-binding of the item's
 * foreground brush and the event itself. The brush decides between dark and white icon variants,
 * and the event's runtime type and chat flags decide which icon. Presence subscription events,
 * group chats and one-to-one IM chats get icons, and anything else returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CommunicationEv" +
    "entHistoryEimTypeIconConverter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:CommunicationEv" +
    "entHistoryEimTypeIconConverter")]
    public class CommunicationEventHistoryEimTypeIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // True only when the item's foreground is the active list item brush; an unset or null
            // first value leaves it false and so picks the dark icon.
            bool isActiveItem = false;
            if (values[0] != DependencyProperty.UnsetValue)
            {
                if (values[0] != null)
                {
                    var brush = values[0] as Brush;
                    // Brush does not overload ==, so this is a reference comparison: the bound
                    // foreground must be the very brush instance held in resources, not merely one
                    // of equal color.
                    if (brush ==
                        (Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ListBoxItem.ActiveForegroundBrush") as
                        Brush))
                    {
                        isActiveItem = true;
                    }
                }
            }

            var communicationEvent = values[1] as CommunicationEvent;
            Assertion.Assert(communicationEvent != null, "Require a communication event to convert");

            // IsAssignableFrom is called on the event's runtime type, so this branch matches when
            // that type is IncomingPresenceSubscriptionEvent itself or a base of it.
            if (communicationEvent.GetType().IsAssignableFrom(typeof(IncomingPresenceSubscriptionEvent)))
            {
                if (!isActiveItem)
                {
                    return
                        Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.IncomingPresenceSubscriptionDark");
                }
                else
                {
                    return
                        Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.IncomingPresenceSubscriptionWhite");
                }
            }
            // Tested the same way as above, and only after the presence check, so an event
            // matching both takes the presence subscription icon.
            if (communicationEvent.GetType().IsAssignableFrom(typeof(ConversationHistoryEvent)))
            {
                // The as cast can still give null when the runtime type is only a base of
                // ConversationHistoryEvent, hence the null check. IM events split into group and
                // one-to-one chat icons, and other conversation events fall through to null.
                var imEvent = communicationEvent as ConversationHistoryEvent;
                if (imEvent != null && imEvent.IsIMEvent())
                {
                    if (imEvent.IsGroupChat)
                    {
                        if (!isActiveItem)
                        {
                            return
                                Application.Current.TryFindResource(
                                    "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.GroupChatDark");
                        }
                        else
                        {
                            return
                                Application.Current.TryFindResource(
                                    "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.GroupChatWhite");
                        }
                    }
                    else
                    {
                        if (!isActiveItem)
                        {
                            return
                                Application.Current.TryFindResource(
                                    "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.P2PChatDark");
                        }
                        else
                        {
                            return
                                Application.Current.TryFindResource(
                                    "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.History.P2PChatWhite");
                        }
                    }
                }
            }
            // Reached for any event type or conversation kind not handled above.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
