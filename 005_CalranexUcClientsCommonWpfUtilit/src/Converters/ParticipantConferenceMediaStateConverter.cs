namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Windows.Data;
    using WPF = System.Windows;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// ParticipantConferenceMediaStateConverter is the Converter class for switching the state.
    /// </summary>
    internal class ParticipantConferenceMediaStateConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converting values to the display the state text for the participant
        /// </summary>
        /// <param name="values">its the media</param>
        /// <param name="parameter">Not in Use</param>
        /// <returns>Returning the text</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Six values are expected: media, unused, isMe, isLastMe, isCanceling, isWaitingToAdd.
            // An unset or wrongly typed flag throws InvalidCastException and yields the Unknown
            // text.
            try
            {
                bool isMe = (bool)values[2];
                Media media = values[0] as Media;
                Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaState mediaState;
                bool isLastMe = (bool)values[3];
                // isCanceling is read but has no effect on the result; it still must be a bool or
                // the cast fails.
                bool isCanceling = (bool)values[4];
                bool isWaitingToAdd = (bool)values[5];

                if (null == media)
                {
                    // A participant with no media yet is treated as Originating, so for isMe it
                    // shows Calling.
                    mediaState = Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaState.Originating;
                }
                else
                {
                    mediaState = media.State;
                }

                // Waiting comes first, ahead of every media state and the isMe flag.
                if (isWaitingToAdd || isLastMe)
                {
                    return WPF.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Waiting.Title") as string;
                }
                else
                {
                    // Per-state text only applies to isMe. Every other participant, and any isMe
                    // state not listed, shows the in-conference title.
                    if (isMe)
                    {
                        switch (mediaState)
                        {
                            case Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaState.Active:
                                return WPF.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Connected.Title") as string;
                            case Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaState.Originating:
                                return WPF.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Calling.Title") as string;
                            case Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaState.Proceeding:
                                return WPF.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Connecting.Title") as string;
                            case Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaState.Pending:
                                return WPF.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Unknown") as string;
                        }
                    }

                    return WPF.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.InConference.Title") as string;
                }
            }
            catch (InvalidCastException)
            {
            }

            // Reached only after a failed cast.
            return WPF.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Unknown") as string;
        }

        /// <summary>
        /// Calculate the back of convert
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetTypes">The array of types to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. </returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
