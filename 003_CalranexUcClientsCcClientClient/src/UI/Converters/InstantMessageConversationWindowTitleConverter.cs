using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converts a collection of conversations to appropriate Instant Message Conversation Window title bar text
    /// </summary>
    /// <remarks>
    /// If there are no conversations, the default chats title is returned
    /// If there is a single conversation:
    ///     - If the conversation is a peer to peer conversation, display the name of the remote participant in the title bar
    ///     - If the conversation is a group chat, display the group chat name in the title bar
    /// If there are multiple conversations:
    ///     - If the first conversation is a group chat, the group chats title is returned
    ///     - Otherwise the chats title is returned
    /// </remarks>
    public class InstantMessageConversationWindowTitleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Shared instance used only to format the display name of the remote participant.
        /// </summary>
        private static ContactDisplayNameConverter contactDisplayNameConverter = new ContactDisplayNameConverter();

        /// <summary>
        /// Convert method
        /// </summary>
        /// <param name="values">The values to convert</param>
        /// <param name="targetType">The destination type</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>Appropriate Instant Message Conversation Window Title</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string title = string.Empty;
            // Anything other than an ObservableCollection<Conversation> is treated the same as
            // having no conversations.
            var conversations = values[0] as ObservableCollection<Conversation>;

            if ((conversations == null) || conversations.Count == 0)
            {
                // no current conversations, display the default title
                title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.Chats");
            }
            else if (conversations.Count == 1)
            {
                // only 1 conversation available, title should be set appropriately
                if (FirstConversationIsGroupChat(conversations))
                {
                    title = GetGroupChatNameFromFirstConversation(conversations);
                }
                else
                {
                    title = GetNameOfUserFromFirstConversation(conversations);
                }
            }
            else // conversations.Count > 1
            {
                // if first conversation is a group chat then return group chats
                // otherwise return chats
                if (FirstConversationIsGroupChat(conversations))
                {
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.GroupChats");
                }
                else
                {
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.Chats");
                }
            }

            return title;
        }

        /// <summary>
        /// Returns true if the first conversation within the collection is a group chat
        /// </summary>
        /// <param name="conversations"><see cref="System.Collections.ObjectModel.ObservableCollection<Conversation>"/> of conversations</param>
        /// <returns>True or False (if conversation is a GroupChat)</returns>
        private bool FirstConversationIsGroupChat(ObservableCollection<Conversation> conversations)
        {
            // Callers only reach this with at least one conversation, so index 0 exists.
            return conversations[0].Config.IMConfig.GroupChat;
        }

        /// <summary>
        /// Gets the first participant
        /// </summary>
        /// <param name="conversations"><see cref="System.Collections.ObjectModel.ObservableCollection<Conversation>"/> of conversations</param>
        /// <returns>the first participant of the first conversation</returns>
        private string GetNameOfUserFromFirstConversation(ObservableCollection<Conversation> conversations)
        {
            // Assumes a peer to peer conversation has at least one remote participant and uses the
            // first one.
            return contactDisplayNameConverter.Convert(conversations[0].RemoteParticipants[0].Contact, null, null, null) as string;
        }

        /// <summary>
        /// Returns the group chat name without demonstrated prefix
        /// </summary>
        /// <param name="conversations"><see cref="System.Collections.ObjectModel.ObservableCollection<Conversation>"/> of conversations</param>
        /// <returns>the group chat name without demonstrated prefix</returns>
        private string GetGroupChatNameFromFirstConversation(ObservableCollection<Conversation> conversations)
        {
            // The room name alone is not enough, so persistence, URI, external domain and
            // identifier number are all passed in to build the display name.
            return GroupChatRoomNameHelper.GetRoomDisplayNameFromRoomName(
                conversations[0].Config.IMConfig.PersistRoom,
                conversations[0].Config.IMConfig.RoomName,
                conversations[0].Config.IMConfig.RoomUri,
                conversations[0].Config.PrivacyConfig.ExternalDomain,
                conversations[0].Config.IMConfig.RoomIdentifierNumber);
        }

        /// <summary>
        /// This is not supported so will always throw a NotImplementedException
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
