/*
 * Builds the accessible text for an incoming-call toast from a bound Conversation. The text starts
 * with the localized incoming-call title and adds the first remote participant's display name. If
 * there is no name it adds that participant's voice address, and if there is no address either it
 * adds the unknown-contact text. A value that is not a Conversation, or a conversation with no
 * first participant, yields the title alone.
 */
using System;
using System.Windows.Data;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class ToastAccessTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Conversation conversation = value as Conversation;
            // If the title resource is missing this is null, and C# string concatenation treats
            // null as empty, so a name "Ann" would produce " Ann".
            string returnValue = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.Title") as string;
            // RemoteParticipants[0] is read only when the list is present and not empty.
            if (conversation != null && conversation.RemoteParticipants != null && conversation.RemoteParticipants.Count > 0 && conversation.RemoteParticipants[0] != null)
            {
                // An empty or null name here moves the result on to the voice address branch.
                string displayName = ContactDisplayNameSelector.GetDisplayName(conversation.RemoteParticipants[0].Contact, false);
                if (!string.IsNullOrEmpty(displayName))
                {
                    returnValue += " " + displayName;
                }
                else if ((conversation.RemoteParticipants[0].VoiceMedia != null) && !string.IsNullOrEmpty(conversation.RemoteParticipants[0].VoiceMedia.Address))
                {
                    returnValue += " " + conversation.RemoteParticipants[0].VoiceMedia.Address;
                }
                else
                {
                    // This text is appended directly after the title, with no separating space,
                    // unlike the two branches above.
                    returnValue += Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownContactName") as string;
                }
            }

            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The toast text is one-way only, so converting back throws NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
