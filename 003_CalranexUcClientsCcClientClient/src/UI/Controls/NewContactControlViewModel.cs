/*
 * View model behind the contact form, used both to add a contact and to edit an existing one; the
 * constructor chosen sets IsAddContactWindow, and that flag steers saving, cancelling and window
 * placement. Adding starts from a blank Contact and a target group, while editing looks the
 * contact up again by id and joins its street, state and country into one multi-line Address. The
 * save command checks required fields and formats, raising one of three error flags and stopping
 * if any is set. Otherwise it pulls phone data from the UI, drops unset numbers and splits Address
 * back into its parts before saving. When the user asks for a new group, this method only requests
 * the group, and the save path for that case is AddContactToSelectedGroup.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Microsoft.Win32;

    /// <summary>
    /// class NewContactControlViewModel
    /// </summary>
    public class NewContactControlViewModel : BaseContactDetailsViewModel
    {
        /// <summary>
        /// These are dependency properties so the XAML can bind to them; the last three are the
        /// error flags that the save command sets.
        /// </summary>
        public static readonly DependencyProperty AddressProperty = DependencyProperty.Register("Address", typeof(string), typeof(NewContactControlViewModel));
        public static readonly DependencyProperty IMAddressIsInvalidProperty = DependencyProperty.Register("IMAddressIsInvalid", typeof(bool), typeof(NewContactControlViewModel));
        public static readonly DependencyProperty FieldIncorrectProperty = DependencyProperty.Register("FieldIncorrect", typeof(bool), typeof(NewContactControlViewModel));
        public static readonly DependencyProperty RequiredFieldEmptyProperty = DependencyProperty.Register("RequiredFieldEmpty", typeof(bool), typeof(NewContactControlViewModel));

        /// <summary>
        /// Initializes a new instance of the <see cref="NewContactControlViewModel" /> class.
        /// </summary>
        public NewContactControlViewModel(ContactGroup selectedGroup)
        {
            // A fresh Contact tied to the services client; nothing is stored until Save is called
            // in AddNewContactOrEditContact.
            this.Contact = new Contact(ServicesClient.Instance);
            // The group the new contact joins when the user has not chosen to create a new group.
            this.SelectedGroup = selectedGroup;
            this.IMAddressIsInvalid = false;
            this.RequiredFieldEmpty = false;
            this.FieldIncorrect = false;
            this.IsAddContactWindow = true;
            this.ButtonText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.Add");
            this.GroupViewModel = new GroupManagerWindowViewModel();
            // Both constructors end with this call, so the phone labels and phone UI state are
            // prepared the same way in add and edit mode.
            this.PhoneFieldInit();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewContactControlViewModel" /> class.
        /// </summary>
        public NewContactControlViewModel(Contact contact)
        {
            // The contact is fetched again by ContactId instead of using the passed object, and
            // the form edits whatever GetCopyForEditing returns.
            this.Contact = ServicesClient.Instance.ContactManager.GetContactByContactId(contact.ContactId).GetCopyForEditing();

            if (this.Contact.StreetAddress != null && this.Contact.StreetAddress != string.Empty)
            {
                // Lines are street, state, country in the order AddAddressDetails reads them back;
                // for example "1 Main St", "Ohio", "USA" become "1 Main St\r\nOhio\r\nUSA", and a
                // null State leaves an empty middle line.
                this.Address = this.Contact.StreetAddress + "\r\n" + this.Contact.State + "\r\n" + this.Contact.Country;
            }
            else
            {
                this.Address = string.Empty;
            }

            this.IMAddressIsInvalid = false;
            this.RequiredFieldEmpty = false;
            this.FieldIncorrect = false;
            this.IsAddContactWindow = false;
            this.ButtonText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.Save");
            this.GroupViewModel = new GroupManagerWindowViewModel();
            this.PhoneFieldInit();
        }

        private void PhoneFieldInit()
        {
            // Eight localized labels: the four standard phone labels first, then the four custom
            // ones.
            this.CustomPhoneNumberLabels = new System.Collections.ObjectModel.ObservableCollection<string>()
            {
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.Phone1"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.Phone2"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.Phone3"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.Phone4"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone1"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone2"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone3"),
                ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.EditContactDetails.CustomPhone4")
            };

            this.SetUIPropertiesBasedOnPhoneNumberData(true);
        }

        /// <summary>
        /// Gets AddPhotoCommand.
        /// </summary>
        public ICommand AddPhotoCommand
        {
            get
            {
                // Each read of the property asks CreateCommand for a command again, wrapping the
                // private method.
                return this.CreateCommand(this.AddPhoto);
            }
        }

        /// <summary>
        /// Gets DeletePhotoCommand.
        /// </summary>
        public ICommand DeletePhotoCommand
        {
            get
            {
                return this.CreateCommand(this.DeletePhoto);
            }
        }

        /// <summary>
        /// Gets AddNewContactOrEditContactCommand.
        /// </summary>
        public ICommand AddNewContactOrEditContactCommand
        {
            get
            {
                return this.CreateCommand(this.AddNewContactOrEditContact);
            }
        }

        /// <summary>
        /// Gets CancelCommand.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.CreateCommand(this.CancelNewContact);
            }
        }

        /// <summary>
        /// Gets a value indicating whether Is Add Contact Window.
        /// </summary>
        public bool IsAddContactWindow { get; private set; }

        /// <summary>
        /// Gets or sets Address.
        /// </summary>
        public string Address
        {
            get { return (string)this.GetValue(AddressProperty); }
            set { this.SetValue(AddressProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the IM address is invalid.
        /// </summary>
        public bool IMAddressIsInvalid
        {
            get
            {
                return (bool)this.GetValue(IMAddressIsInvalidProperty);
            }

            set
            {
                this.SetValue(IMAddressIsInvalidProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a field has an incorrect format.
        /// </summary>
        public bool FieldIncorrect
        {
            get
            {
                return (bool)this.GetValue(FieldIncorrectProperty);
            }

            set
            {
                this.SetValue(FieldIncorrectProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a required field is empty.
        /// </summary>
        public bool RequiredFieldEmpty
        {
            get
            {
                return (bool)this.GetValue(RequiredFieldEmptyProperty);
            }

            set
            {
                this.SetValue(RequiredFieldEmptyProperty, value);
            }
        }

        /// <summary>
        /// process photo change
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void AddPhoto(object parameter)
        {
            Microsoft.Win32.OpenFileDialog dialog = new OpenFileDialog();

            string filter = "*.JPG;*.JPEG;*.JPE;*.PNG;*.BMP;*.GIF";
            // The same pattern string is used as the dialog's description and as its file pattern,
            // and is kept to test the extension below.
            dialog.Filter = filter + "|" + filter;

            if (dialog.ShowDialog() == true)
            {
                // inspect the chosen file to see if it is a picture
                FileInfo fileInfo = new FileInfo(dialog.FileName);
                // Upper-casing makes the test case-insensitive, so ".png" becomes ".PNG" and is
                // found in the filter.
                string fileExtension = fileInfo.Extension.ToUpperInvariant().ToString();
                bool invalidPictureFormat = true;

                // check whether this is a valid picture
                if (fileInfo.Length > 0 && filter.Contains(fileExtension))
                {
                    // Only the file path is stored; the picture reaches the stored contact only
                    // when the contact is saved.
                    this.Contact.PersonalPhotoUri = dialog.FileName;
                    invalidPictureFormat = false;
                }

                // invalid chose warning
                if (invalidPictureFormat)
                {
                    // A zero-length file or an extension not found in the filter ends here, and
                    // the current photo stays as it was.
                    PresenterBase.ShowDefaultMessageWindow(
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.ErrorPopup.WindowTitle"),
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.InvalidPhotoErrorMessage1"),
                        ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.NewContactControl.InvalidPhotoErrorMessage2"),
                        null,
                        false);
                }
            }
        }

        /// <summary>
        /// remove the photo
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void DeletePhoto(object parameter)
        {
            // Clearing the URI removes the photo from the form; the stored contact changes only on
            // save.
            this.Contact.PersonalPhotoUri = null;
        }

        private static bool IsEmptyString(string name)
        {
            // Whitespace-only text counts as empty, e.g. "   " trims to length 0.
            return string.IsNullOrEmpty(name) || name.Trim().Length < 1;
        }

        /// <summary>
        /// Passes only if at least one of first name, last name or alias is present, and in
        /// addition either an IM URI or a visible non-empty phone number; e.g. alias "Bo" with only
        /// a hidden phone filled in fails.
        /// </summary>
        private bool IsNameAndIMOrPhoneSupplied()
        {
            if (IsEmptyString(Contact.FirstName) && IsEmptyString(Contact.LastName) && IsEmptyString(Contact.Alias))
            {
                return false;
            }

            if (!IsEmptyString(Contact.Uri))
            {
                return true;
            }

            for (int i = 0; i < ContactPhoneNumbers.Count; i++)
            {
                // Hidden phone fields are ignored even when they hold text, and
                // PhoneFieldVisibility must have at least as many entries as ContactPhoneNumbers.
                if (PhoneFieldVisibility[i] == Visibility.Visible && !IsEmptyString(ContactPhoneNumbers[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// process add contact
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void AddNewContactOrEditContact(object parameter)
        {
            // check mandatory fields
            if (!IsNameAndIMOrPhoneSupplied())
            {
                // Only the missing-field error shows: the format errors and any group-name message
                // are cleared so that two banners never appear together.
                this.RequiredFieldEmpty = true;
                this.FieldIncorrect = false;
                this.IMAddressIsInvalid = false;
                this.GroupViewModel.HideErrorMessage();
                return;
            }
            else
            {
                this.RequiredFieldEmpty = false;
            }

            // An empty IM URI is allowed; only a non-empty one is run through JidVerifier.
            this.IMAddressIsInvalid = !string.IsNullOrEmpty(this.Contact.Uri) && !JidVerifier.check(this.Contact.Uri);

            // group name settings invalid info show
            bool groupNameIsInvalid = this.IsAddContactWindow && this.NewGroupSelected && !this.GroupViewModel.IsGroupNameValid(this.NewGroupName);

            // check for fields with incorrect format, if any return
            this.FieldIncorrect = this.IMAddressIsInvalid ? true : groupNameIsInvalid;

            if (this.FieldIncorrect)
            {
                // Returning leaves the window open and nothing saved, so the user can correct the
                // field.
                return;
            }

            // Phone data is taken from the UI first, then unset numbers are removed, then the
            // address is split, all before any Save below, so the saved contact holds these
            // changes.
            this.SetPhoneNumberDataBasedOnUIProperties(true);

            this.RemoveUnsetPhoneNumbers();

            this.AddAddressDetails();

            // do save contact via contact service contact save
            if (this.IsAddContactWindow)
            {
                if (!this.NewGroupSelected)
                {
                    // Save may return null; then the contact is not added to any list, but the
                    // window still closes.
                    Contact contact = this.Contact.Save();
                    if (contact != null)
                    {
                        ContactUtils.AddToContactList(this.SelectedGroup, contact);
                    }

                    ServiceLocator.Instance.WindowManager.CloseAddContactWindow();
                }
                else
                {
                    // In this branch nothing is saved and the window stays open; handlers are set
                    // up before the group is requested, and saving in this case is done in
                    // AddContactToSelectedGroup.
                    this.InitEventHandler();
                    ServicesClient.Instance.ContactManager.AddGroup(this.NewGroupName);
                }
            }
            else
            {
                // In edit mode Contact is replaced by the object Save returns before the window
                // closes.
                this.Contact = this.Contact.Save();
                ServiceLocator.Instance.WindowManager.CloseEditFederatedContactDetailsWindow();
            }
        }

        private void AddAddressDetails()
        {
            // An empty box that showed no address (no street) leaves any stored state and country.
            if (this.Address != null && (this.Address.Length > 0 || !string.IsNullOrEmpty(this.Contact.StreetAddress)))
            {
                // Splitting on CRLF keeps blank lines, so a blank middle line stays in State.
                // A limit of 4 keeps any fourth-and-later text in an unused element.
                string[] split = this.Address.Split(new string[] { "\r\n" }, 4, StringSplitOptions.None);

                // Fields with no matching line are cleared, so deleting the whole address in
                // edit mode clears the stored parts.
                this.Contact.StreetAddress = split.Length > 0 ? split[0] : string.Empty;
                // For example "A\r\nB" gives street "A", state "B" and a cleared country, while
                // "A\r\nB\r\nC\r\nD" leaves "D" in the unused fourth element.
                this.Contact.State = split.Length > 1 ? split[1] : string.Empty;
                this.Contact.Country = split.Length > 2 ? split[2] : string.Empty;
            }
        }

        /// <summary>
        /// Add new contact to Selected Group
        /// </summary>
        /// <param name="group"> Subscribers' Group </param>
        protected override void AddContactToSelectedGroup(ContactGroup group)
        {
            // Runs for the new-group case, which AddNewContactOrEditContact leaves unsaved; the
            // steps before saving have already been applied there.
            Contact contact = this.Contact.Save();
            // The contact goes into the group passed in, not SelectedGroup, and the handlers set
            // up by InitEventHandler are removed here.
            AddContactAndRemoveEventHandlers(group, contact);
            ServiceLocator.Instance.WindowManager.CloseAddContactWindow();
        }

        /// <summary>
        /// cancel adding new contact
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void CancelNewContact(object parameter)
        {
            // Cancel closes the window that matches the mode and saves nothing.
            if (this.IsAddContactWindow)
            {
                ServiceLocator.Instance.WindowManager.CloseAddContactWindow();
            }
            else
            {
                ServiceLocator.Instance.WindowManager.CloseEditFederatedContactDetailsWindow();
            }
        }

        /// <summary>
        /// Called from the control's Loaded handler; only the add window is placed on screen, and
        /// the edit window is left where it is.
        /// </summary>
        internal void RepositionWindowIfAdd()
        {
            if (this.IsAddContactWindow)
            {
                ServiceLocator.Instance.WindowManager.PlaceAddContactWindowOnScreen();
            }
        }
    }
}
