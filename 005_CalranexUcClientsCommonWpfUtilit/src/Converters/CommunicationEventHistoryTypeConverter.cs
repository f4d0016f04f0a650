namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Class contains converter that help to determine history item type
    // </summary>
    public class CommunicationEventHistoryTypeConverter : System.Windows.Data.IMultiValueConverter, System.Windows.Data.IValueConverter
    {
        // <summary>
        /// Convert security, sensitivity and read state of a communication event to its type description
        /// </summary>
        // <param name="values">Message data values that are to be converted</param>
        /// <param name="targetType">calculated true or false type</param>
        /// <param name="parameter">The value to be read</param>
        /// <param name="culture">Info of the culture used for conversion</param>
        /// <returns>The converted data</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The four values are voicemail secure flags, sensitivity and read state, in that
            // order; an unset or wrong-typed value is caught and gives Unknown.
            try
            {
                // Either of the two flags marks the event as secure.
                bool isEventSecure = (bool)values[0] || (bool)values[1];                
                // Private and Personal sensitivity are both treated as private.
                bool isEventPrivate = (((Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity)values[2] == Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity.Private) || ((Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity)values[2] == Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity.Private));
                bool isRead = (bool)values[3];

                // If the comm event is not secure, not private, and is Read - show the regular icon
                if (isRead && (!isEventSecure && !isEventPrivate))
                {
                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Read") as string;
                }

                // If the comm event is not secure, not private, and is Unread - show the regular bold blue icon
                if (!isRead && (!isEventSecure && !isEventPrivate))
                {
                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Unread") as string;
                }

                if (isRead == true)
                {
                    // If the comm event is secure, not private, and is Read - show the secure icon
                    if (isEventSecure && !isEventPrivate)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.SecureRead") as string;
                    }
                }

                if (isRead == false)
                {
                    // If the comm event is secure, not private, but is Unread - show the secure icon in blue bold text
                    if (isEventSecure && !isEventPrivate)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.SecureUnread") as string;
                    }
                }

                if (isRead == true && !isEventSecure)
                {
                    // If the comm event is private, not secure, and is Read - show the private icon
                    if (isEventPrivate)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.PrivateRead") as string;
                    }
                }

                if (isRead == false && !isEventSecure)
                {
                    // If the comm event is private, not secure, but is Unread - show the private icon in blue bold text
                    if (isEventPrivate)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.PrivateUnread") as string;
                    }
                }

                if (isRead == true && isEventSecure == true)
                {
                    // If the comm event is private, secure, and is Read - show the secure and private icon
                    if (isEventPrivate)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.SecureAndPrivateRead") as string;
                    }
                }
                

                if (isRead == false && isEventSecure == true)
                {
                    // If the comm event is private, secure, but is Unread - show the secure and private icon in blue bold text
                    if (isEventPrivate)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.SecureAndPrivateUnread") as string;
                    }
                }
            }
            catch (System.InvalidCastException)
            {
            }
            catch (System.NullReferenceException)
            {
            }

            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Unknown") as string;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Message data values that are to be converted</param>
        /// <param name="targetTypes">calculated true or false type</param>
        /// <param name="parameter">The value to be read</param>
        /// <param name="culture">Info of the culture used for conversion</param>
        /// <returns>Never returns; always throws</returns>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
        
        // <summary>
        /// Convert a communication event or its activity type to its type description
        /// </summary>
        // <param name="value">Message data values that are to be converted</param>
        /// <param name="targetType">calculated true or false type</param>
        /// <param name="parameter">The value to be read</param>
        /// <param name="culture">Info of the culture used for conversion</param>
        /// <returns>The converted data</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A whole event maps to its conversation kind; any other value is treated as a
            // CommunicationEventActivity.
            if (value is Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent)
            {
                return this.ConvertToEventDescription((Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent)value);
            }
            
            try
            {
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEventActivity activity = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEventActivity)value;
                // The enum member name is matched as text, so renaming a member without updating
                // these case labels gives Unknown.
                string display = activity.ToString().Trim();

                switch (display)
                {
                    case "Received": return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Received") as string;
                    case "Missed": return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Missed") as string;
                    case "Placed": return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Placed") as string;
                }

                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Unknown") as string;
            }
            catch (System.InvalidCastException)
            {
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Unknown") as string;
            }
            catch (System.NullReferenceException)
            {
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.Unknown") as string;
            }
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Value being converted</param>
        /// <param name="targetType">Target type for the conversion</param>
        /// <param name="parameter">Parameter for the conversion</param>
        /// <param name="culture">Culture used in the conversion</param>
        /// <returns>Never returns; always throws</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Convert the Conversation Type to Converastion Type description
        /// </summary>
        /// <param name="commEvent">current history event</param>
        /// <returns>internal communication event type</returns>
        private string ConvertToEventDescription(Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent commEvent)
        {
            // IsAssignableFrom on the runtime type matches only the exact type or its base types,
            // so subclasses of these event types fall through.
            if (commEvent.GetType().IsAssignableFrom(typeof(Calranex.Uc.Clients.Common.WpfServicesClient.Data.IncomingPresenceSubscriptionEvent)))
            {
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.IncomingPresenceSubscription") as string;
            }

            if (commEvent.GetType().IsAssignableFrom(typeof(Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationHistoryEvent)))
            {
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationHistoryEvent conversationEvent = commEvent as Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationHistoryEvent;

                // Only IM conversations get a description; a persistent room outranks plain group
                // chat, and a one-to-one chat is the default.
                if (conversationEvent != null && conversationEvent.IsIMEvent())
                {
                    if (conversationEvent.IsGroupChat)
                    {
                        if (conversationEvent.PersistentRoom)
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.ChatRoom") as string;
                        }
                        else
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.GroupChat") as string;
                        }
                    }
                    else
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Eventype.P2PChat") as string;
                    }
                }
            }

            // Non-IM and other event types get an empty string rather than Unknown.
            return string.Empty;
        }
    }
}
