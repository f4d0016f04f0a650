namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows.Input;
    using log4net;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// View model for the group chat configuration window
    /// </summary>
    public class GroupChatConfigurationWindowViewModel : ViewModel
    {
        /// <summary>
        /// Log4net object 
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(GroupChatConfigurationWindowViewModel));

        /// <summary>
        ///  close delegate for encapsulate close parent window
        /// </summary>
        public delegate void CloseDelegate();

        /// <summary>
        /// Set once in the constructor and invoked by both save and cancel.
        /// </summary>
        protected GroupChatConfigurationWindowViewModel.CloseDelegate closeParent;

        /// <summary>
        /// Initializes a new instance of the GroupChatConfigurationWindowViewModel class
        /// </summary>
        public GroupChatConfigurationWindowViewModel(Conversation conversation, GroupChatConfigurationWindowViewModel.CloseDelegate closeDelegate)
        {
            Assertion.Assert(conversation != null, "Require a valid conversation");
            // Checked here because the constructor reads IMConfig straight away to build the local
            // copy, and saving later writes back into it.
            Assertion.Assert(conversation.Config.IMConfig != null, "Require a valid IM Configuration");
            // Both save and cancel invoke this delegate with no null check, so it must be set
            // before either command runs.
            Assertion.Assert(closeDelegate != null, "This delegate must refer to a valid method.");
            this.Conversation = conversation;
            this.closeParent = closeDelegate;

            // create local copy
            var config = this.Conversation.Config.IMConfig;
            // Bindings edit this copy, not the live IMConfig, so cancelling or closing without
            // saving leaves the conversation unchanged.
            this.Config = new ConversationIMConfig
                {
                    AllowParticipantsToInviteOthers = config.AllowParticipantsToInviteOthers,
                    PersistRoom = config.PersistRoom,
                    Subject = config.Subject
                };

            // Once a persistent room exists its persistence is fixed; a room not yet created, or
            // created non-persistent, stays editable. Example: ChatRoomCreated true and
            // PersistRoom true gives false, any other pair gives true.
            this.CanChangePersistRoomValue = conversation.ChatRoomCreated && this.Config.PersistRoom ? false : true;
        }

        public Conversation Conversation { get; private set; }    

        /// <summary>
        /// Gets the collection of configuration items
        /// </summary>
        public ConversationIMConfig Config { get; private set; }

        /// <summary>
        /// Gets a value indicating whether PersistRoom can be editied.
        /// </summary>
        public bool CanChangePersistRoomValue { get; private set; }

        /// <summary>
        /// Gets the save room configuration command.
        /// </summary>
        public ICommand SaveRoomConfigurationCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return this.CreateCommand(this.SaveRoomConfiguration);
            }
        }

        /// <summary>
        /// Gets the cancel room configuration command.
        /// </summary>
        public ICommand CancelRoomConfigurationCommand
        {
            get
            {
                return this.CreateCommand(this.CancelRoomConfiguration);
            }
        }

        /// <summary>
        /// Save the room configuration.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        private void SaveRoomConfiguration(object parameter)
        {
            Assertion.Assert(this.Conversation != null, "Invalid conversation, is null");

            // copy local data back to config
            var config = this.Conversation.Config.IMConfig;
            // Only these three fields are copied back, matching the ones copied into the local
            // copy in the constructor.
            config.AllowParticipantsToInviteOthers = this.Config.AllowParticipantsToInviteOthers;
            config.Subject = this.Config.Subject;
            config.PersistRoom = this.Config.PersistRoom;

            // Closing happens only after the values are written, so the window never closes with
            // the edit half applied.
            this.CloseParent();
        }

        /// <summary>
        /// Cancels the room configuration.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        private void CancelRoomConfiguration(object parameter)
        {
            this.CloseParent();
        }

        /// <summary>
        /// Invoke the close parent delegate
        /// </summary>
        private void CloseParent()
        {
            closeParent();
        }
    }
}
