namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows;
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Class to control the view of the delete group chat window
    /// </summary>
    public class DeleteGroupChatViewModel : ViewModel
    {
        /// <summary>
        /// Construtor for the delete group chat window
        /// </summary>
        public DeleteGroupChatViewModel(ChatRoomBookmark bookmark, CloseDelegate closeParent)
        {
            // The bookmark and delegate are stored as given; Delete and Cancel dereference or call
            // them without a null check.
            this.bookmark = bookmark;
            this.closeParent = closeParent;
        }

        /// <summary>
        /// Gets the command to delete a group chat room
        /// </summary>
        public ICommand DeleteCommand
        {
            get { return this.CreateCommand(this.Delete); }
        }

        /// <summary>
        /// Gets the command to cancel deletion
        /// </summary>
        public ICommand CancelCommand
        {
            get { return this.CreateCommand(this.Cancel); }
        }

        /// <summary>
        /// Gets "Are you sure, you want to delete?" message
        /// </summary>
        public string AreYouSureMessage
        {
            get
            {
                // The room name is passed to GetRoomName together with -1 and replaces
                // @CHAT_ROOM_NAME@ in the localized prompt.
                return ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Client.UI.Windows.DeleteGroupChat.AreYouSure", new string[] { "@CHAT_ROOM_NAME@" }, new string[] { GroupChatRoomNameHelper.GetRoomName(this.bookmark.Nickname, -1) });
            }
        }

        /// <summary>
        /// Gets or set the reason to delete group chat
        /// </summary>
        public string ReasonForDeletion
        {
            get
            {
                return (string)GetValue(ReasonForDeletionProperty);
            }

            set
            {
                SetValue(ReasonForDeletionProperty, value);
            }
        }

        // Bind to the reason textbox
        public static readonly DependencyProperty ReasonForDeletionProperty =
            DependencyProperty.Register("ReasonForDeletion", typeof(string), typeof(DeleteGroupChatViewModel));

        public delegate void CloseDelegate();

        /// <summary>
        /// Delete the chat room and close the parent window
        /// </summary>
        /// <param name="parameter">Not used</param>
        private void Delete(object parameter)
        {
            // The bookmark is removed before the room is destroyed, and the window closes only
            // after both calls return.
            this.bookmark.Remove();
            // ReasonForDeletion is null if the user never typed in the reason box, since the
            // property is registered without a default value.
            this.bookmark.DestroyChatRoom(this.ReasonForDeletion); 
            closeParent();
        }

        /// <summary>
        /// Close the parent window
        /// </summary>
        /// <param name="parameter">Not used</param>
        private void Cancel(object parameter)
        {
            closeParent();
        }

        /// <summary>
        /// This delegate is provided by the parent window to close it
        /// </summary>
        CloseDelegate closeParent;

        /// <summary>
        /// current bookmark we are deleting
        /// </summary>
        ChatRoomBookmark bookmark;
    }
}
