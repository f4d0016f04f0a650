namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Converter for the history window
    // </summary>
    internal class CommunicationEventHistoryPriorityConverter : System.Windows.Data.IValueConverter
    {
        // <summary>
        // Convert communication event data to importance of the V-Mail which communication event data 
        // High, Normal, Low
        // </summary>
        // <param name="value">which the communication event data</param>
        // <param name="targetType">calculated true or false</param>
        // <param name="parameter">converter parameter</param>
        // <param name="culture">culture info</param>
        // <returns>The converted value</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or unset input shows the localized Unknown priority.
            if (value == System.Windows.DependencyProperty.UnsetValue || value == null)
            {
                // convert value is null then dispaly unknown
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Priority.Unknown").ToString();
            }

            Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent commEvent = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.CommunicationEvent)value;

            // IsAssignableFrom is tested on the runtime type, so this branch is taken when
            // VoiceMailEvent is the event's own type or derives from it, not when the event is a
            // subclass of VoiceMailEvent.
            if (commEvent.GetType().IsAssignableFrom(typeof(Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent)))
            {
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent vmEvent = commEvent as Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent;
                // An importance value outside Normal, Low and High falls out of the switch to
                // Unknown.
                switch (vmEvent.Importance)
                {
                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailImportance.Normal:
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Priority.Normal") as string;
                        }

                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailImportance.Low:
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Priority.Low") as string;
                        }

                    case Calranex.Uc.Clients.Common.WpfServicesClient.Data.VoiceMailEvent.VoiceMailImportance.High:
                        {
                            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Priority.High") as string;
                        }
                }
            }

            // return unknown string if no data found
            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.Priority.Unknown").ToString();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Property value.</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The current culture</param>
        /// <returns>Never returns; always throws</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
