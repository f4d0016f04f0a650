namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Converter for the history window
    // </summary>
    public class CommunicationEventHistoryTypeIconConverter : System.Windows.Data.IMultiValueConverter
    {
        // <summary>
        // Convert communication event type from comm event to comm event type icons
        // </summary>
        // <param name="values">Message data values that are to be converted</param>
        /// <param name="targetType">calculated true or false type</param>
        /// <param name="parameter">The value to be read</param>
        /// <param name="culture">Info of the culture used for conversion</param>
        /// <returns>The converted data</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter parameter selects the icon set: "Conversation" or "Voicemail"; any
            // other value gives no icon.
            string type = string.Empty;
            if (parameter is string)
            {
                type = parameter as string;
            }

            bool isHistoryItemSelected = false;
            // values[0] is always the item's foreground brush and the remaining values depend on
            // the parameter, so bindings for both modes must keep that order.
            if (values[0] != System.Windows.DependencyProperty.UnsetValue && values[0] != null)
            {
                System.Windows.Media.Brush effectiveForeground = values[0] as System.Windows.Media.Brush;
                System.Windows.Media.Brush selectedForeground = System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ListBoxItem.ActiveForegroundBrush") as System.Windows.Media.Brush;

                if (effectiveForeground == selectedForeground)
                {
                    isHistoryItemSelected = true;
                }
            }

            if ("Conversation".Equals(type))
            {
                try
                {
                    // For calls, values[1] is the activity; an unset or wrong type is caught and
                    // shows no icon.
                    Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEventActivity activity = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEventActivity)values[1];
                    string display = activity.ToString().Trim();

                    switch (display)
                    {
                        case "Received":
                            {
                                // If the History Item is not Selected, show the Dark Grey Incoming icon
                                // If the History Item is Selected, show the White Incoming icon
                                if (!isHistoryItemSelected)
                                {
                                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IncomingCallDark");
                                }
                                else
                                {
                                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IncomingCallWhite");
                                }
                            }

                        case "Missed":
                            {
                                // If the History Item is not Selected, show the Red Missed icon
                                // If the History Item is Selected, show the White Missed icon
                                if (!isHistoryItemSelected)
                                {
                                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.MissedCall");
                                }
                                else
                                {
                                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.MissedCallWhite");
                                }
                            }

                        case "Placed":
                            {
                                // If the History Item is not Selected, show the Dark Grey Outgoing icon
                                // If the History Item is Selected, show the White Outgoing icon
                                if (!isHistoryItemSelected)
                                {
                                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.OutgoingCallsDark");
                                }
                                else
                                {
                                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.OutgoingCallsWhite");
                                }
                            }
                    }

                    return null;
                }
                catch (System.InvalidCastException)
                {
                    return null;
                }
            }
            else if ("Voicemail".Equals(type))
            {
                bool isEventSecure = false;
                bool isEventPrivate = false;

                try
                {
                    // For voicemail, values[1] and values[2] are the secure flags and values[3] is
                    // the sensitivity; a failed cast keeps whatever was already assigned, so
                    // isEventSecure may already be set when the sensitivity cast fails.
                    isEventSecure = (bool)values[1] || (bool)values[2];
                    isEventPrivate = (((Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity)values[3] == Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity.Private) || ((Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity)values[3] == Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailSensitivity.Private));
                }
                catch (System.InvalidCastException)
                {
                }

                // Secure-and-private is tested first, because the secure-only and private-only
                // branches below would otherwise match it.
                if (isEventSecure == true && isEventPrivate == true)
                {
                    // If the History Item is not Selected, show the Navy SecureAndPrivateVM icon
                    // If the History Item is Selected, show the White SecureAndPrivateVM icon
                    if (!isHistoryItemSelected)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.SecureAndPrivateVoicemailInlineNormal");
                    }
                    else
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.SecureAndPrivateVoicemailInlineSelected");
                    }
                }
                else if (isEventSecure == true)
                {
                    // If the History Item is not Selected, show the Navy SecureVM icon
                    // If the History Item is Selected, show the White SecureVM icon
                    if (!isHistoryItemSelected)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.SecureVoicemailInlineNormal");
                    }
                    else
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.SecureVoicemailInlineSelected");
                    }
                }
                else if (isEventPrivate == true)
                {
                    // If the History Item is not Selected, show the Navy PrivateVM icon
                    // If the History Item is Selected, show the White PrivateVM icon
                    if (!isHistoryItemSelected)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PrivateVoicemailInlineNormal");
                    }
                    else
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PrivateVoicemailInlineSelected");
                    }
                }

                // A voicemail that is neither secure nor private shows no inline icon.
                return null;
            }

            return null;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Value being converted</param>
        /// <param name="targetTypes">Target type for the conversion</param>
        /// <param name="parameter">Object passed to the converter when being invoked</param>
        /// <param name="culture">Culture used in the conversion</param>
        /// <returns>Never returns; always throws</returns>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
