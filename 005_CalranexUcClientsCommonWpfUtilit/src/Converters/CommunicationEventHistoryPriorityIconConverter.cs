namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Converter for the history window
    // </summary>
    internal class CommunicationEventHistoryPriorityIconConverter : System.Windows.Data.IMultiValueConverter
    {
        // <summary>
        // Convert communication event data to importance image source of the V-Mail or IM which communication event data 
        // High, Normal, Low
        // </summary>
        // <param name="values">which the communication event data</param>
        // <param name="targetType">calculated true or false</param>
        // <param name="parameter">converter parameter</param>
        // <param name="culture">culture info</param>
        // <returns>The converted value</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //// on each title line in history window
            //// 1. If history item is a VM with High priority and the item is not selected - show the Urgent IndicatorInlineNormal
            //// 2. If history item is a IM Message with High priority and the item is not selected - show the UrgentIndicator
            //// 3. If history item is a VM with High priority and the item is selected - show the Urgent IndicatorInlineSelected
            //// 4. If history item is a IM Message with High priority and the item is selected - show the UrgentIndicatorWhite

            if (values[0] == System.Windows.DependencyProperty.UnsetValue || values[0] == null)
            {
                // Returning null leaves the bound image empty when no event is bound.
                return null;
            }

            Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent commEvent = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent)values[0];

            bool isHistoryItemSelected = false;
            if (values[1] != System.Windows.DependencyProperty.UnsetValue && values[1] != null)
            {
                System.Windows.Media.Brush effectiveForeground = values[1] as System.Windows.Media.Brush;
                // Selection is inferred by comparing the item's foreground brush with the shared
                // selected-item brush by reference; a different brush instance with the same
                // colour counts as not selected.
                System.Windows.Media.Brush selectedForeground = System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ListBoxItem.ActiveForegroundBrush") as System.Windows.Media.Brush;

                if (effectiveForeground == selectedForeground)
                {
                    isHistoryItemSelected = true;
                }
            }
            
            // Voicemail and IM events get different icon sets; only High priority shows an icon,
            // and Normal or Low show none.
            if (commEvent.GetType().IsAssignableFrom(typeof(Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent)))
            {
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent vmEvent = commEvent as Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent;
                switch (vmEvent.Importance)
                {
                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailImportance.High:
                        {
                            // This is setting the High Priority V-Mail Urgency icons.
                            // If the History Item is not Selected, show the Normal blue Urgent icon
                            // If the History Item is Selected, show the the White Urgent icon for VMs
                            if (!isHistoryItemSelected)
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.UrgentIndicatorInlineNormal");
                            }
                            else
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.UrgentIndicatorInlineSelected");
                            }
                        }

                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailImportance.Normal:
                        {
                            return null;
                        }

                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailImportance.Low:
                        {
                            return null;
                        }
                }
            }
            else if (commEvent.GetType().IsAssignableFrom(typeof(Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationHistoryEvent)))
            {
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationHistoryEvent imEvent = commEvent as Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationHistoryEvent;
                switch (imEvent.InstantMessagePriority)
                {
                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.InstantMessagePriority.High:
                        {
                            // This is setting the High Priority IM Urgency icons.
                            // If the History Item is not Selected, show the Normal blue Urgent icon
                            // If the History Item is Selected, show the the White Urgent icon foer IMs
                            if (!isHistoryItemSelected)
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.UrgentIndicator");
                            }
                            else
                            {
                                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.UrgentIndicatorWhite");
                            }
                        }

                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.InstantMessagePriority.Low:
                        {
                            return null;
                        }

                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.InstantMessagePriority.Normal:
                        {
                            return null;
                        }
                }
            }

            // Any other event type, or an unlisted priority value, shows no icon.
            return null;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Message Data</param>
        /// <param name="targetTypes">Target type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">The current culture</param>
        /// <returns>Never returns; always throws</returns>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
