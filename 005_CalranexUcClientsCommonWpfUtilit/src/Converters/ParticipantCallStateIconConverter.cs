namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Convert ParticipantCallState enum value to the icon.
    /// </summary>
    public class ParticipantCallStateIconConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        /// <summary>
        /// Convert ParticipantCallState enum value to the icon.
        /// </summary>
        /// <param name="values">values[0]: VideoCallState
        ///                      values[1]: ConversationState
        ///                      values[2]: isCallOnHold flag
        ///                      values[3]: isSecure flag
        ///                      values[4]: ConversationState used for the parked check
        ///                      values[5]: park address</param>
        /// <param name="targetType">None</param>
        /// <param name="parameter">Specify the returned type</param>
        /// <param name="culture">None</param>
        /// <returns>The icon resource matching the call state.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any missing binding leaves the checks below unmet and falls through to the
            // Disconnected icon at the end. A bad cast or null does the same through the catch
            // blocks.
            try
            {
                if (parameter != null && parameter != DependencyProperty.UnsetValue)
                {
                    String targetName = parameter as String;
                    // The parked check runs only for the "Image" parameter and wins over hold and
                    // voice state. It needs both an Ended state (a parked call ends and
                    // keeps its park number) and a park address that is not blank.
                    if ("Image".Equals(targetName))
                    {
                        if ((values[4] != null) && (values[4] != DependencyProperty.UnsetValue) &&
                            (values[5] != null) && (values[5] != DependencyProperty.UnsetValue))
                        {
                            WpfServicesClient.Data.ConversationState conversationState = (WpfServicesClient.Data.ConversationState)values[4];
                            System.String parkAddress = values[5] as System.String;

                            if ((conversationState == WpfServicesClient.Data.ConversationState.Ended) &&
                                (parkAddress != null) && (parkAddress.Trim().Length > 0)) 
                            {
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Parked");
                            }
                        }
                    }

                    // All four of the first values must be set. One unset value skips the whole
                    // block and gives the Disconnected icon.
                    if ((values[0] != null) && (values[0] != DependencyProperty.UnsetValue) &&
                    (values[1] != null) && (values[1] != DependencyProperty.UnsetValue) &&
                    (values[2] != null) && (values[2] != DependencyProperty.UnsetValue) &&
                    (values[3] != null) && (values[3] != DependencyProperty.UnsetValue))
                    {
                        bool isCallOnHoldFlag = (bool)values[2];
                        bool isSecure = (bool)values[3];

                        // Hold takes priority over the voice call state and the secure flag.
                        if (isCallOnHoldFlag)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.OnHold");
                        }
                        else
                        {
                            WpfServicesClient.Data.VoiceCallState voiceCallState = (WpfServicesClient.Data.VoiceCallState)values[0];
                            switch (voiceCallState)
                            {
                                // Disconnected, Held, Unknown and Failed all share the
                                // Disconnected icon. Only the other states reach the secure and
                                // connected choice.
                                case WpfServicesClient.Data.VoiceCallState.Disconnected:
                                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Disconnected");
                                case WpfServicesClient.Data.VoiceCallState.Held:
                                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Disconnected");
                                case WpfServicesClient.Data.VoiceCallState.Unknown:
                                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Disconnected");
                                case WpfServicesClient.Data.VoiceCallState.Failed:
                                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Disconnected");
                                default:
                                    // The secure flag only changes the icon for a live call state.
                                    if (isSecure)
                                    {
                                        return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Secure");
                                    }
                                    else
                                    {
                                        return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Connected");
                                    }

                            }

                        }
                    }

                }
            }
            catch (InvalidCastException )
            {
                 return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Disconnected");
            } 
            catch(NullReferenceException)
            {
                 return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Disconnected");
            }
            // Fallback for a null or unset parameter, for missing values, and for a non-"Image"
            // parameter with missing state values.
            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.Disconnected");
        }

        /// <summary>
        /// Do Nothing.
        /// </summary>
        /// <param name="value">Do Nothing</param>
        /// <param name="targetTypes">Do Nothing</param>
        /// <param name="parameter">Do Nothing</param>
        /// <param name="culture">Do Nothing</param>
        /// <returns>Do Nothing</returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
