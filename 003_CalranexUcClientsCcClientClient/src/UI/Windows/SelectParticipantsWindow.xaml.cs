using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.Util;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

    /// <summary>
    /// Interaction logic for SelectParticipantsWindow.xaml
    /// </summary>
    public partial class SelectParticipantsWindow : CustomWindow
    {
        /// <summary>
        /// Initializes a new instance of the SelectParticipantsWindow class.
        /// </summary>
        /// <param name="mediaType">Media Type for the window</param>
        public SelectParticipantsWindow(MediaType mediaType)
        {
            // The view model is set before InitializeComponent so bindings in the XAML resolve
            // against it on first load; Close is passed so the view model can dismiss this window.
            this.DataContext = new SelectParticipantsWindowViewModel(this.Close, mediaType);
            this.Closed += new System.EventHandler(this.SelectParticipantsWindow_Closed);
            this.InitializeComponent();
            // Only audio, web conference and video get a custom title and start button text; any
            // other media type keeps the defaults from the XAML.
            switch (mediaType)
            {
                case MediaType.Voice:
                    this.Title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.InitiateGroupComm.TitleVoiceParticipantSelector");
                    this.InitiateConversation.Content = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.InitiateGroupComm.StartVoiceChat");
                    break;
                case MediaType.Web:
                    this.Title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.InitiateGroupComm.TitleWebConfParticipantSelector");
                    this.InitiateConversation.Content = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.InitiateGroupComm.StartWebConference");
                    break;
                case MediaType.Video:
                    this.Title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.InitiateGroupComm.TitleVideoParticipantSelector");
                    this.InitiateConversation.Content = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.InitiateGroupComm.StartVideoChat");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SelectParticipantsWindow class.
        /// </summary>
        /// <param name="conversation">The conversation to add persons to.</param>
        public SelectParticipantsWindow(Conversation conversation)
        {
            this.DataContext = new SelectParticipantsWindowViewModel(this.Close, conversation);

            // Closed is subscribed so the window stops listening and releases contacts when it closes.
            this.Closed += new System.EventHandler(this.SelectParticipantsWindow_Closed);

            this.InitializeComponent();

            // This runs after InitializeComponent because it writes to the InitiateConversation
            // button, which exists only once the XAML is loaded.
            this.SetConversation(conversation);
        }

        /// <summary>
        /// Sets the conversation in the SelectParticipantsWindow view, 
        /// along with any required changes to the button text
        /// </summary>
        public void SetConversation(Conversation conversation)
        {
            // The button reads "Add" unless the conversation is a group chat whose chat room
            // already exists; in that one case the XAML text is kept.
            if (!ConversationHelper.IsGroupChat(conversation) || !conversation.ChatRoomCreated)
            {
                this.InitiateConversation.Content = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.Add");
            }

            ((SelectParticipantsWindowViewModel)this.DataContext).SetConversation(conversation);
        }

        /// <summary>
        /// Stops listening and releases the contacts when the window is closed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Unused</param>
        private void SelectParticipantsWindow_Closed(object sender, System.EventArgs e)
        {
            ((SelectParticipantsWindowViewModel)this.DataContext).StopListening();
            ((SelectParticipantsWindowViewModel)this.DataContext).ReleaseContacts();
        }
    }
}
