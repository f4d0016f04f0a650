/*
 * View model of a window that adds one voice participant to an existing conversation. The action
 * button builds the participant from the first selected search result, or else from a typed phone
 * number. It hands the participant to ConversationHelper and then closes the window through the
 * window manager. While the window is open it also watches the conversation's State property and
 * closes the window on any change, so StopListening must be called when the window closes to
 * detach that handler.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

    /// <summary>
    /// View model of the select contact window that adds one participant (a selected contact or a
    /// typed number) to a call, making it a conference.
    /// </summary>
    internal class AddSingleParticipantWindowViewModel : BaseSelectContactViewModel
    {
        private Conversation conversation;

        /// <summary>
        /// Descriptor of Conversation.StateProperty, kept so StopListening can remove the
        /// value-changed handler from the same conversation.
        /// </summary>
        private DependencyPropertyDescriptor dpd;

        public AddSingleParticipantWindowViewModel(Conversation conversation)
        {
            this.WindowTitle = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddSingleParticipantWindow.Title");
            this.ActionButtonName = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddSingleParticipantWindow.Add");
            this.conversation = conversation;

            // As in the transfer window, a change of the call's state closes the window; StopListening
            // removes the handler when the window closes.
            this.dpd = DependencyPropertyDescriptor.FromProperty(Conversation.StateProperty, typeof(Conversation));
            this.dpd.AddValueChanged(conversation, new EventHandler(this.HandleCallStateChanged));
        }

        public ICommand ActionButtonCommand
        {
            get
            {
                // Each read wraps AddParticipant in a new command; AddParticipant does not use the
                // command parameter.
                return this.CreateCommand(new Action<object>(this.AddParticipant));
            }
        }

        private void AddParticipant(object parameter)
        {
            Participant participant = null;
            // A selected search result wins over typed text, and only the first selection is used.
            // If the contact has a default phone number, the voice media is aimed at that number;
            // otherwise it carries only the contact.
            if (this.SelectedSearchResults.Count > 0)
            {
                Contact selectedContact = this.SelectedSearchResults[0] as Contact;
                participant = selectedContact.DefaultPhoneNumber == null
                    ? new Participant(selectedContact, new Media(MediaType.Voice))
                    : new Participant(selectedContact, new Media(MediaType.Voice, selectedContact.DefaultPhoneNumber.Number));
            }
            else if (!this.DirectorySearchTerm.Equals(string.Empty) && this.IsPhoneNumberValid(this.DirectorySearchTerm))
            {
                // With nothing selected, a non-empty term that passes IsPhoneNumberValid becomes a
                // participant with no contact and the typed text as its voice number.
                participant = new Participant(null, new Media(MediaType.Voice, this.DirectorySearchTerm));
            }

            // Reached with no selection and an empty or invalid term: a message is shown and the
            // window stays open so the entry can be corrected.
            if (participant == null)
            {
                PresenterBase.ShowDefaultMessageWindow(
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessageTitle"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessage2"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessage3"),
                    null,
                    false);
                return;
            }

            // Contacts with no phone are filtered out (with a warning) by the helper.
            ConversationHelper.StartOrAddContactsToVoiceConversation(new Participant[] { participant }, this.conversation);
            ServiceLocator.Instance.WindowManager.CloseAddSingleParticipantWindow();
        }

        private void HandleCallStateChanged(object sender, EventArgs e)
        {
            ServiceLocator.Instance.WindowManager.CloseAddSingleParticipantWindow();
        }

        public void StopListening()
        {
            // A new delegate for the same method and instance compares equal to the one added in
            // the constructor, so this removes that handler.
            this.dpd.RemoveValueChanged(this.conversation, new EventHandler(this.HandleCallStateChanged));
        }
    }
}
