/*
 * Decides whether a named toolbar button in the conversation window is visible, using the voice
 * call state, the conversation association type and an optional video flag from a multi-binding.
 * The converter parameter names the button. The call counts as busy when its state is Busy, and as
 * an association during an attended transfer in either direction. An unset or null state or
 * association, or an unrecognised button name, collapses the button.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // Converts Call State and Association into a Visibility property used for buttons in the Conversation Window
    public class ConversationWindowToolBarButtonVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter methods implementation

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string buttonname = string.Empty;
            bool enablevideo = false;

            if (parameter != null)
            {
                // A non-string parameter becomes null and matches no button name.
                buttonname = parameter as string;
            }

            // The video flag is optional: it is read only when exactly three values are bound, and
            // stays false otherwise.
            if (values.Length == 3 && values[2] != null && values[2] != DependencyProperty.UnsetValue)
            {
                // position: 2
                enablevideo = (bool)values[2];
            }

            if (values[0] != null && values[0] != DependencyProperty.UnsetValue &&
                values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                // position: 0
                VoiceCallState state = (VoiceCallState)values[0];

                // position: 1
                ConversationAssociationType association = (ConversationAssociationType)values[1];
                bool isAssociation = false;

                // Only the two attended-transfer types count; every other association type is
                // treated as no association.
                if (association == ConversationAssociationType.AttendedTransferFrom
                    || association == ConversationAssociationType.AttendedTransferTo)
                {
                    isAssociation = true;
                }

                bool isBusy = state == VoiceCallState.Busy;

                if ("CompleteTransferButton".Equals(buttonname))
                {
                    // Show complete transfer button only in an association and not in a busy state.
                    return isAssociation && !isBusy ? Visibility.Visible : Visibility.Collapsed;
                }
                else if ("BusyButton".Equals(buttonname))
                {
                    // Show busy button only in a busy state.
                    return isBusy ? Visibility.Visible : Visibility.Collapsed;
                }
                else if ("VideoButton".Equals(buttonname))
                {
                    // Video, volume and mute share one rule: hidden when busy or when the video
                    // flag is set. For example, state Busy with the flag false collapses all
                    // three.
                    return isBusy || enablevideo ? Visibility.Collapsed : Visibility.Visible;
                }
                else if ("VolumeButton".Equals(buttonname))
                {
                    return isBusy || enablevideo ? Visibility.Collapsed : Visibility.Visible;
                }
                else if ("MuteButton".Equals(buttonname))
                {
                    return isBusy || enablevideo ? Visibility.Collapsed : Visibility.Visible;
                }
                else if ("DialPadButton".Equals(buttonname))
                {
                    // Hide DialPad button when in an association or busy state
                    return isAssociation || isBusy ? Visibility.Collapsed : Visibility.Visible;
                }
                else if ("HoldResumeButton".Equals(buttonname))
                {
                    // Hide HoldResume button when in Busy state
                    return isBusy ? Visibility.Collapsed : Visibility.Visible;
                }
            }

            // Default for unset inputs and for parameters not matched above, including a null
            // parameter.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
