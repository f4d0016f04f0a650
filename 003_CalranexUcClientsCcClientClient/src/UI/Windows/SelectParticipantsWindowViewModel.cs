namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities;

    /// <summary>
    /// Represents the view model for viewing group members of a group
    /// </summary>
    internal class SelectParticipantsWindowViewModel : ViewModel
    {
        #region public fields

        /// <summary>
        /// Property indicate if we can input a invite message, which is used when adding to a group chat or
        /// persistent room
        /// </summary>
        public static DependencyProperty CanAddInviteMessageProperty = DependencyProperty.Register(
               "CanAddInviteMessage", 
               typeof(bool),
               typeof(SelectParticipantsWindowViewModel),
               new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Property for invite message
        /// </summary>
        public static DependencyProperty InviteMessageProperty = DependencyProperty.Register(
               "InviteMessage",
               typeof(string),
               typeof(SelectParticipantsWindowViewModel),
               new FrameworkPropertyMetadata(null));

        #endregion

        /// <summary>
        /// The delegate used to close the parent window.
        /// </summary>
        private CloseDelegate closeParent;

        /// <summary>
        /// The dependency property descriptor for listening conversation state change
        /// </summary>
        private DependencyPropertyDescriptor dpd;

        /// <summary>
        /// The type of conversation to initiate it its a new one
        /// </summary>
        private MediaType mediaType;

        /// <summary>
        /// The initiate conversation command
        /// </summary>
        private CommandImpl initiateConversationCommand;

        /// <summary>
        /// Delegate to close the parent window
        /// </summary>
        public delegate void CloseDelegate();

        /// <summary>
        /// Conversation of contact needed in case of adding to existing conversation
        /// </summary>
        public Conversation Conversation { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether we can input invite message
        /// </summary>
        public bool CanAddInviteMessage
        {
            // This is true only for a group chat whose room already exists; it is set in
            // SetConversation.
            get { return (bool)this.GetValue(CanAddInviteMessageProperty); }
            set { this.SetValue(CanAddInviteMessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value for invite message
        /// </summary>
        public string InviteMessage
        {
            get { return (string)this.GetValue(InviteMessageProperty); }
            set { this.SetValue(InviteMessageProperty, value); }
        }

        /// <summary>
        /// Gets the select participants view model
        /// </summary>
        public SelectParticipantsViewModel SelectParticipantsViewModel { get; private set; }

        #region constructors
        /// <summary>
        /// Initializes a new instance of the SelectParticipantsWindowViewModel class.
        /// </summary>
        /// <param name="closeDelegate">The close delegate</param>
        private SelectParticipantsWindowViewModel(CloseDelegate closeDelegate)
        {
            this.closeParent = closeDelegate;
            // The command is created before the child view model because the child needs it to
            // raise NotifyCanExecuteChanged when contacts are added or removed.
            this.initiateConversationCommand = this.CreateCommand(this.InitiateConversation, this.CanInitiateConversationCommand);
            this.SelectParticipantsViewModel = new SelectParticipantsViewModel(this.initiateConversationCommand);
        }

        /// <summary>
        /// Initializes a new instance of the SelectParticipantsWindowViewModel class.
        /// </summary>
        /// <param name="closeDelegate">The close delegate</param>
        /// <param name="mediaType">The media type to be used when starting a conversation</param>
        public SelectParticipantsWindowViewModel(CloseDelegate closeDelegate, MediaType mediaType)
                        : this(closeDelegate)
        {
            // This is the constructor for a new conversation. Conversation stays null, so
            // InitiateConversation calls StartNewConversation.
            this.mediaType = mediaType;
        }

        /// <summary>
        /// Initializes a new instance of the SelectParticipantsWindowViewModel class.
        /// </summary>
        /// <param name="closeDelegate">The close delegate</param>
        /// <param name="conversation">The conversation to which participants are to be added</param>
        public SelectParticipantsWindowViewModel(CloseDelegate closeDelegate, Conversation conversation)
                : this(closeDelegate)
        {
            // In the add-to-conversation case a close delegate is required, because the window
            // must close if the conversation ends while the user is choosing.
            Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Assertion.Assert(this.closeParent != null, "Require a delegate");
            this.SetConversation(conversation);
        }
        #endregion

        #region set conversation
        /// <summary>
        /// Sets the conversation for the View Model.
        /// </summary>
        /// <param name="conversation">The conversation to check</param>
        public void SetConversation(Conversation conversation)
        {
            // The watcher is moved only when the conversation actually changes. Calling this again
            // with the same conversation adds no second handler.
            if (this.Conversation != conversation)
            {
                //// Stopping listening of the old conversation state
                this.StopListening();

                this.Conversation = conversation;
                // The descriptor is stored so StopListening can remove the same handler later. A
                // null conversation here would fail in AddValueChanged.
                this.dpd = DependencyPropertyDescriptor.FromProperty(Conversation.StateProperty, typeof(Conversation));
                this.dpd.AddValueChanged(conversation, this.HandleConversationEndedBeforeInvitingParticipants);
            }

            // The invite flag is worked out again on every call, even when the conversation is
            // unchanged. The room might have been created since the previous call.
            this.CanAddInviteMessage = ConversationHelper.IsGroupChat(Conversation) && Conversation.ChatRoomCreated;
            if (this.CanAddInviteMessage)
            {
                // This fills in the default localized text. It overwrites anything the user typed
                // when SetConversation runs again.
                this.InviteMessage = CreateInviteMessageToDisplay(this.Conversation);
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// Gets the initiate conversation command
        /// </summary>
        public ICommand InitiateConversationCommand
        {
            get
            {
                return this.initiateConversationCommand;
            }
        }

        /// <summary>
        /// Determine if InitiateConversationCommand is executable
        /// </summary>
        /// <param name="parameter">Parameter is done data</param>
        /// <returns>True if the can execute, else false</returns>
        public bool CanInitiateConversationCommand(object parameter)
        {
            // The command is enabled only when at least one contact is on the participant list. A
            // null list counts as empty.
            if (this.SelectParticipantsViewModel.Contacts == null || this.SelectParticipantsViewModel.Contacts.Count <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Initiates a conversation
        /// </summary>
        /// <param name="parameter">Parameter is done data</param>
        private void InitiateConversation(object parameter)
        {
            if (this.Conversation != null)
            {
                // A non-null Conversation means participants are being added to an existing call
                // or chat, never a new one.
                this.AddToConversation();
            }
            else
            {
                this.StartNewConversation();
            }

            // Contacts are released after the start or add call. The window may already have been
            // closed by then, because both paths call closeParent first.
            this.ReleaseContacts();
        }

        /// <summary>
        /// Initiates a new conversation
        /// </summary>
        private void StartNewConversation()
        {
            Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Assertion.Assert(this.SelectParticipantsViewModel.Contacts.Count > 0, "Selected participants must not be 0 to initiate conversation");

            switch (this.mediaType)
            {
                // Voice, IM and Web start a conversation with that single media type (Web creates a web
                // conference with the contacts as invitees). A video conversation is always started with
                // voice as well.
                case MediaType.Voice:
                case MediaType.IM:
                case MediaType.Web:
                    ConversationHelper.StartConversation(new MediaType[] { this.mediaType }, this.SelectParticipantsViewModel.Contacts.ToArray());
                    break;

                case MediaType.Video:
                    ConversationHelper.StartConversation(new MediaType[] { MediaType.Voice, MediaType.Video }, this.SelectParticipantsViewModel.Contacts.ToArray());
                    break;

                // For any other media type nothing is started, but the window still closes below.
                default:
                    break;
            }

            if (this.closeParent != null)
            {
                this.closeParent();
            }
        }
        #endregion

        #region Cancel Command
        /// <summary>
        /// Gets the cancel command
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.CreateCommand(this.CancelAddParticipant);
            }
        }

        /// <summary>
        /// Cancel the add participant
        /// </summary>
        /// <param name="parameter">Parameter is done data</param>
        private void CancelAddParticipant(object parameter)
        {
            ////Cancel the add participants
            ////Release the known contacts reference
            this.ReleaseContacts();

            if (this.closeParent != null)
            {
                this.closeParent();
            }
        }
        #endregion

        #region Etc
        /// <summary>
        /// Event handler when conversation ended during the invite
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event handler</param>
        private void HandleConversationEndedBeforeInvitingParticipants(object sender, EventArgs e)
        {
            Conversation conversation = sender as Conversation;

            if (conversation != null && conversation.State == ConversationState.Ended)
            {
                if (this.closeParent != null)
                {
                    this.closeParent();
                }
            }
        }

        /// <summary>
        /// Clean up any listenning
        /// </summary>
        public void StopListening()
        {
            // dpd is set only when a conversation is set, so the null check also keeps this from
            // touching a null descriptor.
            if (Conversation != null)
            {
                this.dpd.RemoveValueChanged(Conversation, this.HandleConversationEndedBeforeInvitingParticipants);
            }
        }

        /// <summary>
        /// Release the contact when complete
        /// </summary>
        public void ReleaseContacts()
        {
            // Each contact was retained once when it was added to the list. This releases that one
            // reference each, and it does not clear the list.
            foreach (Contact contact in this.SelectParticipantsViewModel.Contacts)
            {
                contact.Release();
            }
        }

        /// <summary>
        /// Construct the message to add to a group chat talk
        /// </summary>
        /// <param name="conversation">the group chat conversation</param>
        /// <param name="inviteMessage">invite message provided at add participant window</param>
        /// <returns>the message to use</returns>
        private static string CreateInviteMessage(Conversation conversation, string inviteMessage)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string subject = conversation.Config.IMConfig.Subject;
            if (!string.IsNullOrEmpty(subject))
            {
                // The subject line comes first, on its own line, so an empty subject leaves just
                // the user's message. With no subject and no message the result is an empty
                // string.
                stringBuilder.AppendLine(ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.SubjectTitle", new string[] { "@SUBJECT@" }, new string[] { subject }));
            }

            if (!string.IsNullOrEmpty(inviteMessage))
            {
                stringBuilder.Append(inviteMessage);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Construct the message to display for group chat invite message
        /// </summary>
        /// <param name="conversation">the conversation need to join</param>
        /// <returns>the invite message to display</returns>
        private static string CreateInviteMessageToDisplay(Conversation conversation)
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Persistent rooms and ad hoc group chats get different default invitation text.
            bool persistRoom = conversation.Config.IMConfig.PersistRoom;
            if (persistRoom)
            {
                stringBuilder.Append(ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToPersistentRoom.MessageToNewParticipants"));
            }
            else
            {
                stringBuilder.Append(ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.MessageToNewParticipants"));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Add the new contact to the conversation
        /// </summary>
        private void AddToConversation()
        {
            // For IM, every selected contact is passed along with the invitation. For voice, only
            // contacts not already in the conversation are added.
            if (ConversationHelper.IsIMConversation(this.Conversation))
            {
                //// If this is an IM conversation the contacts are added to the IM
                ConversationHelper.AddContactsToImConversation(
                                        this.Conversation,
                                        this.SelectParticipantsViewModel.Contacts.ToList(),
                                        CreateInviteMessage(this.Conversation, this.InviteMessage));
            }
            else
            {
                Participant[] newParticpants = ConversationHelper.GetUniqueParticipants(this.SelectParticipantsViewModel.Contacts.ToList(), this.Conversation).ToArray();
                ConversationHelper.StartOrAddContactsToVoiceConversation(newParticpants, this.Conversation);
            }

            if (this.closeParent != null)
            {
                this.closeParent();
            }
        }

        #endregion
    }
}
