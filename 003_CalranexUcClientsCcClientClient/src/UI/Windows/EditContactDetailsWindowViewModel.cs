/*
 * Backs the edit-contact window with an editable copy of a stored contact, looked up by id. The
 * constructor counts the non-empty phone fields, then builds display strings in which the default
 * number may carry a localized preferred label, and finally fills the base class's UI properties.
 * Saving is allowed only for a logged-in user with the contact-management capability. It copies UI
 * values back, drops unset numbers, saves and closes the window, while cancel just closes it.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    public class EditContactDetailsWindowViewModel : BaseContactDetailsViewModel
    {
        /// <summary>
        /// Number of non-empty phone fields. It must be counted before the display strings are
        /// built, because GetDescriptiveStringForDisplay requires more than one.
        /// </summary>
        private int nrActivePhones;

        private DelegateCommand saveContactDetailsCommand;

        public EditContactDetailsWindowViewModel(Contact contact)
        {
            // Edits the object returned by GetCopyForEditing on the managed contact with the same
            // id, not the passed instance.
            Contact = ServicesClient.Instance.ContactManager.GetContactByContactId(contact.ContactId).GetCopyForEditing();

            CustomPhoneNumberLabels =
				new ObservableCollection<string>
				{
					ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone1"),
					ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone2"),
					ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone3"),
					ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone4")
				};

            if (!string.IsNullOrEmpty(Contact.BusinessPhone))
            {
                nrActivePhones++;
            }

            if (!string.IsNullOrEmpty(Contact.MobilePhone))
            {
                nrActivePhones++;
            }

            if (!string.IsNullOrEmpty(Contact.HomePhone))
            {
                nrActivePhones++;
            }

            if (!string.IsNullOrEmpty(Contact.OtherPhone))
            {
                nrActivePhones++;
            }

            WorkPhone = this.GetDescriptiveStringForDisplay(Contact.BusinessPhone);
            MobilePhone = this.GetDescriptiveStringForDisplay(Contact.MobilePhone);
            HomePhone = this.GetDescriptiveStringForDisplay(Contact.HomePhone);
            OtherPhone = this.GetDescriptiveStringForDisplay(Contact.OtherPhone);

            SetUIPropertiesBasedOnPhoneNumberData(false);
        }

        public ICommand SaveContactDetailsCommand
        {
            get
            {
                // Created once on first access and reused after that.
                if (saveContactDetailsCommand == null)
                    saveContactDetailsCommand = new DelegateCommand(this.OnExecuteSaveContactDetails, this.OnCanExecuteSaveContactDetails);

                return saveContactDetailsCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                // Unlike the save command, a new command is created on every read.
                return this.CreateCommand(CancelNewContact);
            }
        }

        public string WorkPhone { get; private set; }

        public string MobilePhone { get; private set; }

        public string HomePhone { get; private set; }

        public string OtherPhone { get; private set; }

        private string GetDescriptiveStringForDisplay(string phoneNo)
        {
			if (!string.IsNullOrEmpty(phoneNo))
			{
				// Example: business and mobile are set, the default is the business number, and
				// advanced presence is on. The count is 2, so the business number is shown inside
				// the Preferred text with @NUMBER@ replaced. With only one phone set, the plain
				// number is shown.
				if (Contact.DefaultPhoneNumber.Number.Equals(phoneNo) && nrActivePhones > 1 && ServicesClient.Instance.ContactManager.Capabilities.AdvancedPresence)
                {
                    return ServiceLocator.Instance.Localization.GetStringWithReplace(
                        "Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.Preferred",
                        new[] { "@NUMBER@" },
                        new[] { phoneNo });
				}
				else
                {
                    return phoneNo;
				}
			}
			else
			{
				return string.Empty;
			}
        }

        private bool OnCanExecuteSaveContactDetails()
        {
            if (ServiceLocator.Instance.SessionService.IsUserLoggedIn() &&
                ServicesClient.Instance.ContactManager.Capabilities.ContactManagement)
                return true;
            else
                return false;
        }

        private void OnExecuteSaveContactDetails()
        {
            // Rechecks the guard so that a direct call cannot save when the user is logged out or
            // lacks the capability.
            if (OnCanExecuteSaveContactDetails())
            {
                SetPhoneNumberDataBasedOnUIProperties(false);

                RemoveUnsetPhoneNumbers();

                // UI values are copied back and unset numbers removed before saving. Contact is
                // then replaced with the object that Save returns.
                Contact = Contact.Save();
                ServiceLocator.Instance.WindowManager.CloseEditContactDetailsWindow();
            }
        }

        private void CancelNewContact(object parameter)
        {
            ServiceLocator.Instance.WindowManager.CloseEditContactDetailsWindow();
        }
    }
}
