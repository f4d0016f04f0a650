using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// The view model of a group chat tab: the IM conversation of the base class, its room subject and
    /// its participant list.
    /// </summary>
    public class GroupChatControlViewModel : ConversationControlViewModel
    {
        public static readonly DependencyProperty RoomSubjectProperty =
            DependencyProperty.Register("RoomSubject", typeof(string), typeof(GroupChatControlViewModel));

        public GroupChatControlViewModel(Conversation conversation)
            : base(conversation)
        {
            this.RoomSubject = conversation.Config.IMConfig.Subject;

            // Joined participants first, then by display name; the view follows the conversation's
            // participant collection until UnregisterForParticipantCollectionChanged.
            this.Participants = new CustomListCollectionView<Participant>(
                conversation.AllParticipants,
                new ComparerWrapper<Participant>(new GroupChatParticipantListComparer()),
                ListSortDirection.Ascending,
                "IsJoinedToIMGroupChat",
                "Contact.DisplayName");
        }

        /// <summary>
        /// The participants of the room, sorted for the participant list.
        /// </summary>
        public CustomListCollectionView<Participant> Participants { get; private set; }

        /// <summary>
        /// The subject as edited in the subject box.
        /// </summary>
        public string RoomSubject
        {
            get { return (string)GetValue(RoomSubjectProperty); }
            set { SetValue(RoomSubjectProperty, value); }
        }

        /// <summary>
        /// Sends the edited subject to the room when it differs from the room's subject.
        /// </summary>
        public void SetRoomSubject()
        {
            if (this.RoomSubject != this.Conversation.Config.IMConfig.Subject)
            {
                this.Conversation.Config.IMConfig.Subject = this.RoomSubject;
            }
        }

        /// <summary>
        /// Creates the room with the name, subject and invite setting entered in the participant list.
        /// </summary>
        public ICommand CreateChatRoomCommand
        {
            get { return this.CreateCommand(parameter => this.Conversation.CreateChatRoom()); }
        }

        /// <summary>
        /// Ends the group chat whose room was not created.
        /// </summary>
        public ICommand CancelChatRoomCommand
        {
            get { return this.CreateCommand(parameter => this.Conversation.End()); }
        }

        /// <summary>
        /// Whether dropping the dragged contacts adds anyone: false when all of them are in the room
        /// already, as when participants are dragged within the list.
        /// </summary>
        public bool CheckDragAndDropContext(ContactDragDropData dragData)
        {
            List<Contact> participantContacts = this.Conversation.AllParticipants.Select(participant => participant.Contact).ToList();
            return dragData.GetUniqueContactsFromDragDropData().Any(contact => !participantContacts.Contains(contact));
        }

        /// <summary>
        /// Invites the dropped contacts to the room.
        /// </summary>
        public void AddParticipantsFromDragAndDrop(ContactDragDropData dragData)
        {
            ConversationHelper.AddContactsToImConversation(this.Conversation, dragData.GetUniqueContactsFromDragDropData(), null);
        }

        /// <summary>
        /// Stops following the conversation's participants (the tab is closing).
        /// </summary>
        public void UnregisterForParticipantCollectionChanged()
        {
            this.Participants.StopListeningForChanges();
        }
    }
}
