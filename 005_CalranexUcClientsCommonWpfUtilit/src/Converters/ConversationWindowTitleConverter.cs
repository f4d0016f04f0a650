/*
 * Produces the conversation window title from three bound values: the number of open
 * conversations, the current Conversation and an optional name string. More than one conversation,
 * or no Conversation, gives the generic title, and a conversation with several remote participants
 * gives the conference title. Otherwise a single-call template is loaded and its "$1" placeholder
 * is filled with the best name found for the one remote participant. The fallbacks are the voice
 * media address, then a localized Unknown text. An input cast failure returns the generic title.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // Converts the conversation count and the current Conversation into the title of the Conversation Window.
    public class ConversationWindowTitleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Token in the localized single-call title that is replaced by the remote party's name.
        /// </summary>
        public const string NAME_PLACEHOLDER = "$1";

        #region IMultiValueConverter methods implementation

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Unboxing throws InvalidCastException when the count is not an int, for example
                // when it is unset; the catch below then returns the generic title.
                int conversationCount = (int)values[0];
                Conversation conv = values[1] as Conversation;

                if (conversationCount > 1 || conv == null)
                {
                    return Application.Current.TryFindResource(
                        "Calranex.Uc.Clients.Common.WpfUtilities.MultipleConversationWindow.Title") as string;
                }
                else
                {
                    if (conv.RemoteParticipants.Count > 1)
                    {
                        return Application.Current.TryFindResource(
                            "Calranex.Uc.Clients.Common.WpfUtilities.MultipleConversationWindow.TitleConference") as string;
                    }
                    else
                    {
                        // A missing template resource makes the StringBuilder start empty, so the
                        // title would be empty.
                        StringBuilder title = new StringBuilder(Application.Current.TryFindResource(
                                "Calranex.Uc.Clients.Common.WpfUtilities.MultipleConversationWindow.TitleSingle") as string);
                        String activeSpeaker = String.Empty;

                        // Well known active remote participant will be the only one in remote participant list in 1:1 call scenario.
                        if (conv.RemoteParticipants.Count == 1)
                        {
                            // Name priority: a non-empty contact alias, then the contact display
                            // name. With no contact, a non-empty third bound string is used, then
                            // the voice media display name.
                            if (conv.RemoteParticipants[0].Contact != null)
                            {
                                if (conv.RemoteParticipants[0].Contact.Alias != null
                                    && conv.RemoteParticipants[0].Contact.Alias.Length > 0)
                                {
                                    activeSpeaker = conv.RemoteParticipants[0].Contact.Alias;
                                }
                                else
                                {
                                    activeSpeaker = conv.RemoteParticipants[0].Contact.DisplayName;
                                }
                            }
                            else
                            {
                                if (values[2] is string && (string)values[2] != string.Empty)
                                    activeSpeaker = (string)values[2];
                                else
                                    activeSpeaker = conv.RemoteParticipants[0].GetMedia(MediaType.Voice) != null ?
                                        conv.RemoteParticipants[0].GetMedia(MediaType.Voice).DisplayName : String.Empty;
                            }
                        }

                        // If we couldn't find the speaker name, fallback to "Unknown" or remote address.

                        if (!string.IsNullOrEmpty(activeSpeaker))
                        {
                            title.Replace("$1", activeSpeaker);
                        }
                        else
                        {
                            // Reached with an empty name or with no remote participants. For
                            // example, a participant with no contact, no name string and a voice
                            // media without a display name shows that media's address; with no
                            // voice media, the Unknown text is used.
                            title.Replace(NAME_PLACEHOLDER, (conv.RemoteParticipants.Count > 0 && conv.RemoteParticipants[0] != null 
                                && conv.RemoteParticipants[0].GetMedia( MediaType.Voice ) != null ?
                            conv.RemoteParticipants[0].GetMedia( MediaType.Voice ).Address :
                            Application.Current.TryFindResource( "Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Unknown" ) as string ) );
                        }

                        return title.ToString();
                    }
                }
            }
            catch (InvalidCastException)
            {
            }

            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MultipleConversationWindow.Title") as string;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
