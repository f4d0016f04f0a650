/*
 * A view model for transferring an active call. The constructor keeps the conversation and watches
 * its State dependency property, so that any change of that value closes the transfer window
 * through the window manager. The action button runs TransferCall, which sends an attended
 * transfer to the first selected contact's default phone number, or else to the typed search term
 * if it is a valid phone number; otherwise it shows an error and the window stays open.
 * StopListening detaches the State watcher and is the only place it is removed.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// This Class provides the Transfer Call Window view model 
    /// </summary>
    internal class TransferCallWindowViewModel : BaseSelectContactViewModel
    {
        /// <summary>
        /// Data store for the property conversation.
        /// </summary>
        private Conversation conversation;

        /// <summary>
        /// The dependency property descriptor for monitoring
        /// changes to the call state
        /// </summary>
        private DependencyPropertyDescriptor dpd;

        /// <summary>
        /// Initializes a new instance of the TransferCallWindowViewModel class.
        /// </summary>
        /// <param name="conversation">The conversation to transfer</param>
        public TransferCallWindowViewModel(Conversation conversation)
        {
            this.WindowTitle = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.TransferCallWindow.TransferCall");
            this.ActionButtonName = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.InitiateGroupComm.StartVoiceChat");
            this.conversation = conversation;

            // The descriptor hooks value changes of State on this single conversation instance;
            // the handler is removed in StopListening.
            this.dpd = DependencyPropertyDescriptor.FromProperty(Conversation.StateProperty, typeof(Conversation));
            this.dpd.AddValueChanged(
                conversation,
                new EventHandler(this.HandleCallEndedBeforeTransfer));
        }

        /// <summary>
        /// Gets the Action Button Command
        /// </summary>
        public ICommand ActionButtonCommand
        {
            get
            {
                // Each read of the property builds a new command through CreateCommand, wrapping
                // TransferCall.
                return this.CreateCommand(new Action<object>(this.TransferCall));
            }
        }

        /// <summary>
        /// Transfer the call to the chosen contact.
        /// </summary>
        /// <param name="parameter">n/a</param>
        private void TransferCall(object parameter)
        {
            // A selected search result takes priority over anything typed in the search box, and
            // only the first selection is used.
            if (this.SelectedSearchResults.Count > 0)
            {
                Contact selectedContact = this.SelectedSearchResults[0] as Contact;
                // A contact with no default phone number cannot be transferred to, so the user is
                // told why and the window stays open for another choice.
                if (selectedContact.DefaultPhoneNumber == null)
                {
                    PresenterBase.ShowDefaultMessageWindow(
                        ServiceLocator.Instance.Localization.GetString(
                                    "Calranex.Uc.Clients.CcClient.Client.UI.Windows.TransferCallWindow.NoPhoneNumberMessageTitle"),
                        ServiceLocator.Instance.Localization.GetString(
                                    "Calranex.Uc.Clients.CcClient.Client.UI.Windows.TransferCallWindow.NoPhoneNumberMessage1").ToString(),
                        ServiceLocator.Instance.Localization.GetString(
                                    "Calranex.Uc.Clients.CcClient.Client.UI.Windows.TransferCallWindow.NoPhoneNumberMessage2").ToString(),
                        ServiceLocator.Instance.Localization.GetString(
                                    "Calranex.Uc.Clients.CcClient.Client.UI.Windows.TransferCallWindow.NoPhoneNumberMessage3").ToString(),
                        false);
                    return;
                }
                else
                {
                    // The transfer goes to the contact's number string, and the window is then
                    // closed through the window manager rather than directly.
                    conversation.AttendedTransfer(selectedContact.DefaultPhoneNumber.Number);
                    ServiceLocator.Instance.WindowManager.CloseTransferCallWindow();
                    return;
                }
            }
            else if (!this.DirectorySearchTerm.Equals(string.Empty) && this.IsPhoneNumberValid(this.DirectorySearchTerm))
            {
                // The empty check runs first, so an empty search term never reaches
                // IsPhoneNumberValid; a valid typed number is transferred to as-is.
                conversation.AttendedTransfer(this.DirectorySearchTerm);
                ServiceLocator.Instance.WindowManager.CloseTransferCallWindow();
                return;
            }

            // Reached when nothing is selected and the search term is empty or not a valid phone
            // number; the window stays open.
            PresenterBase.ShowDefaultMessageWindow(
                ServiceLocator.Instance.Localization.GetString(
                             "Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessageTitle"),
                ServiceLocator.Instance.Localization.GetString(
                             "Calranex.Uc.Clients.CcClient.Client.UI.Windows.TransferCallWindow.InvalidPhoneNumberMessage1"),
                ServiceLocator.Instance.Localization.GetString(
                             "Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessage2"),
                ServiceLocator.Instance.Localization.GetString(
                             "Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessage3"),
                false);
        }

        /// <summary>
        /// If another party ends the call before it is transferred,
        /// close the transfer window
        /// </summary>
        /// <param name="sender">The sender of the state change change event</param>
        /// <param name="e">Any event arguments</param>
        private void HandleCallEndedBeforeTransfer(object sender, EventArgs e)
        {
            // Runs on any change of the conversation's State value, not only when the call ends,
            // and closes the window each time.
            ServiceLocator.Instance.WindowManager.CloseTransferCallWindow();
        }

        /// <summary>
        /// Stop monitoring for events
        /// </summary>
        public void StopListening()
        {
            // A new delegate for the same method on the same instance compares equal to the one
            // added in the constructor, so this removes that handler; until then the descriptor
            // keeps this view model reachable.
            this.dpd.RemoveValueChanged(conversation, new EventHandler(this.HandleCallEndedBeforeTransfer));
        }
    }
}
