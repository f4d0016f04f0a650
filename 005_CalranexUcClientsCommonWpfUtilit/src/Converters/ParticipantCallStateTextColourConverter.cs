namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System; 
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Contains a converter that will retrieve colour for participant call state text
    /// </summary>
    public class ParticipantCallStateTextColourConverter : IValueConverter
    {
        /// <summary>
        /// Converts the media state of a participant to a colour 
        /// </summary>
        /// <param name="value">The media state</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Unused parameter</param>
        /// <param name="culture">Culture information</param>
        /// <returns>Returns a Solid color brush based on the media state
        /// - green if media state is Active
        /// - red if media state is Inactive
        /// - green if media state is Hold
        /// - empty string if media state is undefined
        /// - otherwise light gray
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            MediaState mediaState = MediaState.Unknown;

            // Anything that is not a MediaState, including null, is treated as Unknown.
            if (value != null && value is MediaState)
            {
                mediaState = (MediaState)value;
            }

            switch (mediaState)
            {
                case MediaState.Active:
                    return new SolidColorBrush(Colors.Green);
                    
                case MediaState.Inactive:
                    return new SolidColorBrush(Colors.Red);
                    
                case MediaState.Hold:
                    return new SolidColorBrush(Colors.Green);
                    
                case MediaState.Unknown:
                    // Unknown returns an empty string rather than a brush, so the binding gets
                    // no usable colour for that state.
                    return string.Empty;
                    
                // Any state besides Active, Inactive, Hold and Unknown is shown in light gray.
                default:
                    return new SolidColorBrush(Colors.LightGray);
            }
        }

        /// <summary>
        /// Converting back is not supported and wil always throw an exception
        /// </summary>
        /// <param name="value">Value to convert back</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Null</returns>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
