/*
 * Forwards the user's calls using a contact selection or a typed number in the select-contact
 * window. A selected contact takes priority: its default phone number is used, and a message
 * explains when it has none. With no selection, a non-empty search term that passes
 * IsPhoneNumberValid is used as the target as typed. Any other case shows an invalid-number
 * message. Only a successful forward closes the window; a message leaves it open so the user can
 * change their choice.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfUtilities.Windows;

    /// <summary>
    /// Represents the view model for the forward call window
    /// </summary>
    internal class ForwardCallWindowViewModel : BaseSelectContactViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ForwardCallWindowViewModel class
        /// </summary>
        public ForwardCallWindowViewModel()
        {
            // Both labels come from localisation, so the shared select-contact window shows
            // forwarding wording.
            WindowTitle = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ForwardCallWindow.ForwardCall");
            ActionButtonName = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ForwardCallWindow.Forward");
        }

        /// <summary>
        /// Gets the action button command
        /// </summary>
        public ICommand ActionButtonCommand
        {
            get
            {
                // The command runs ForwardCall with whatever parameter is passed, which
                // ForwardCall ignores.
                return CreateCommand(ForwardCall);
            }
        }

        /// <summary>
        /// Forwards the user's calls to a selected contact
        /// </summary>
        /// <param name="parameter">Command parameter</param>
        private void ForwardCall(object parameter)
        {
            // Only the first selected result is used, even when several are selected.
            if (SelectedSearchResults.Count > 0)
            {
                Contact selectedContact = SelectedSearchResults[0] as Contact;
                // A contact without a default number cannot be a forwarding target. The message is
                // shown, and the window stays open for another choice.
                if (selectedContact.DefaultPhoneNumber == null)
                {
                    PresenterBase.ShowDefaultMessageWindow(
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ForwardCallWindow.NoPhoneNumberMessageTitle"),
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ForwardCallWindow.NoPhoneNumberMessage1"),
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ForwardCallWindow.NoPhoneNumberMessage2"),
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ForwardCallWindow.NoPhoneNumberMessage3"),
                        false);
                }
                else
                {
                    // The default number's Number string goes to the line through
                    // CallForwardSetter's shared instance, and the window is then closed.
                    CallForwardSetter.Instance.Line.ForwardCallsToNumber(selectedContact.DefaultPhoneNumber.Number);
                    ServiceLocator.Instance.WindowManager.CloseForwardCallWindow();
                }
            }
            else if (!this.DirectorySearchTerm.Equals(string.Empty) && IsPhoneNumberValid(this.DirectorySearchTerm))
            {
                // Reached only when nothing is selected and the search term is non-empty and
                // valid. The term is passed unchanged as the forwarding number.
                CallForwardSetter.Instance.Line.ForwardCallsToNumber(this.DirectorySearchTerm);
                ServiceLocator.Instance.WindowManager.CloseForwardCallWindow();
            }
            else
            {
                // An empty term or one that fails validation ends here. The title and two of the
                // message lines come from the select-contact keys, and the first line comes from
                // the forward-call keys.
                PresenterBase.ShowDefaultMessageWindow(
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessageTitle"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.ForwardCallWindow.InvalidPhoneNumberMessage1"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessage2"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SelectContactWindow.InvalidPhoneNumberMessage3"),
                    false);
            }
        }
    }
}
