using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// Base DepedencyObject for contact details
    /// </summary>
    public class BaseContactDetailsViewModel : BaseAddContactViewModel
    {
        // maximum number of phone fields that can be shown on the UI
        protected int maxNewPhones;

        /// <summary>
        /// labels for phone number descriptions on the UI
        /// </summary>
        public ObservableCollection<string> ContactPhoneNumberLabels
        {
            get { return (ObservableCollection<string>)GetValue(ContactPhoneNumberLabelsProperty); }
            private set { SetValue(ContactPhoneNumberLabelsProperty, value); }
        }

        /// <summary>
        /// phone number values on the UI
        /// </summary>
        public ObservableCollection<string> ContactPhoneNumbers
        {
            get { return (ObservableCollection<string>)GetValue(ContactPhoneNumbersProperty); }
            private set { SetValue(ContactPhoneNumbersProperty, value); }
        }

        /// <summary>
        ///  command to add new phone number fields on the UI
        /// </summary>
        public ICommand AddPhoneFieldCommand
        {
            get
            {
                return CreateCommand(AddPhoneField);
            }
        }

        /// <summary>
        /// Contact to add to contact source
        /// </summary>
        public Contact Contact
        {
            get { return (Contact)GetValue(ContactProperty); }
            set { SetValue(ContactProperty, value); }
        }

        /// <summary>
        /// Apply button text
        /// </summary>
        public string ButtonText { get; protected set; }

        /// <summary>
        /// visibility settings for phone fields which aren't shown.
        /// There are 6 fields because up to 6 phone fields can be seen on the UI
        /// </summary>
        public ObservableCollection<Visibility> PhoneFieldVisibility
        {
            get;
            protected set;
        }

        /// <summary>
        /// labels of all the possible custom phone fields
        /// </summary>
        public ObservableCollection<string> CustomPhoneNumberLabels
        {
            get { return (ObservableCollection<string>)GetValue(CustomPhoneNumberLabelsProperty); }
            set { SetValue(CustomPhoneNumberLabelsProperty, value); }
        }

        /// <summary>
        /// visibility settings for the add phone button.
        /// </summary>
        public Visibility AddPhoneButtonVisibility
        {
            get { return (Visibility)GetValue(AddPhoneButtonVisibilityProperty); }
            set { SetValue(AddPhoneButtonVisibilityProperty, value); }
        }
        
        // used to update the labels and the values for the phone number labels and values
        public bool UpdateTrigger
        {
            get { return (bool)GetValue(UpdateTriggerProperty); }
            set { SetValue(UpdateTriggerProperty, value); }
        }

        // used to track if we are in the process of saving a contact
        // this can happen if we are using the add/update contact dialog
        // or the add/update custom contact dialog (which is used within the add/update contact dialog)
        public bool SaveInProgress
        {
            get { return (bool)GetValue(SaveInProgressProperty); }
            set { SetValue(SaveInProgressProperty, value); }
        }

        // labels of the custom phone numbers as stored in the belvifen data
        private readonly List<string> BELVIFENCustomPhoneNumberLabels = new List<string>
        {
            "Work2",
            "Mobile2",
            "Home2",
            "Other2"
        };

        public static readonly DependencyProperty ContactPhoneNumberLabelsProperty = DependencyProperty.Register("ContactPhoneNumberLabels", typeof(ObservableCollection<string>), typeof(BaseContactDetailsViewModel));

        public static readonly DependencyProperty ContactPhoneNumbersProperty = DependencyProperty.Register("ContactPhoneNumbers", typeof(ObservableCollection<string>), typeof(BaseContactDetailsViewModel));

        public static readonly DependencyProperty ContactProperty = DependencyProperty.Register("Contact", typeof(Contact), typeof(BaseContactDetailsViewModel));

        /// <summary>
        /// Registered without default metadata, so this is null until a caller assigns it, and
        /// AddPhoneField, AddNumber and both mapping methods index or search it. For federated
        /// contacts its first four entries must be the work, mobile, home and other labels,
        /// followed by the four custom labels in the same order as BELVIFENCustomPhoneNumberLabels.
        /// </summary>
        public static readonly DependencyProperty CustomPhoneNumberLabelsProperty = DependencyProperty.Register("CustomPhoneNumberLabels", typeof(ObservableCollection<string>), typeof(BaseContactDetailsViewModel));

        /// <summary>
        /// No default metadata, so this starts as Visibility.Visible, the enum's zero value; only
        /// AddNumber changes it, and only to Collapsed.
        /// </summary>
        public static readonly DependencyProperty AddPhoneButtonVisibilityProperty = DependencyProperty.Register("AddPhoneButtonVisibility", typeof(Visibility), typeof(BaseContactDetailsViewModel));

        /// <summary>
        /// Toggled rather than set to true, because a dependency property only raises a change when
        /// the value differs, so flipping it signals every edit.
        /// </summary>
        public static readonly DependencyProperty UpdateTriggerProperty = DependencyProperty.Register("UpdateTrigger", typeof(bool), typeof(BaseContactDetailsViewModel));

        public static readonly DependencyProperty SaveInProgressProperty = DependencyProperty.Register("SaveInProgress", typeof(bool), typeof(BaseContactDetailsViewModel));

        /// <summary>
        /// processes the changes to the phone labels that the user selected in the UI
        /// </summary>
        /// <param name="selectedComboBoxItem">selection from the combo box</param>
        /// <param name="index">phone number list index</param>
        public void ProcessSelectedItem(string selectedComboBoxItem, int index)
        {
            // index must be an existing row in ContactPhoneNumberLabels. The trigger flips only
            // when the label really changes, so reselecting the same entry causes no refresh.
            if (ContactPhoneNumberLabels[index] != selectedComboBoxItem)
            {
                ContactPhoneNumberLabels[index] = selectedComboBoxItem;
                UpdateTrigger = !UpdateTrigger;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseContactDetailsViewModel()
        {
            // Created per instance rather than as a registered default value, because a
            // reference-type default in property metadata would be one collection shared by every
            // instance. AddNumber is the only place that appends to either list, keeping them the
            // same length.
            ContactPhoneNumberLabels = new ObservableCollection<string>();
            ContactPhoneNumbers = new ObservableCollection<string>();
        }

        #region Protected Members

        /// <summary>
        /// function to add a new phone field on the UI
        /// </summary>
        /// <param name="parameter">ICommand parameter</param>
        protected void AddPhoneField(object parameter)
        {
            // maxNewPhones is 0 until SetUIPropertiesBasedOnPhoneNumberData runs, so the command
            // adds nothing before then.
            if (ContactPhoneNumberLabels.Count < maxNewPhones)
            {
                int numberLabelAvailableIndex, existingPhoneNumberIndex = 0;
                
                // Picks the first entry of CustomPhoneNumberLabels that no existing row uses, so a
                // new row never repeats a label already on screen. Example: rows labelled with
                // entries 0 and 2 give entry 1.
                for (
                        numberLabelAvailableIndex = 0;
                        numberLabelAvailableIndex < CustomPhoneNumberLabels.Count;
                        numberLabelAvailableIndex++
                    )
                {
                    for (existingPhoneNumberIndex = 0; existingPhoneNumberIndex < ContactPhoneNumberLabels.Count; existingPhoneNumberIndex++)
                    {
                        if (CustomPhoneNumberLabels[numberLabelAvailableIndex].Equals(ContactPhoneNumberLabels[existingPhoneNumberIndex]))
                        {
                            break;
                        }
                    }
                    // this means that we found a label that we could use
                    if (existingPhoneNumberIndex == ContactPhoneNumberLabels.Count)
                    {
                        break;
                    }
                }
            
                // The new row starts with an empty number; on save an empty custom row is skipped.
                AddNumber(CustomPhoneNumberLabels[numberLabelAvailableIndex], "");
                // toggle update trigger to indicate to the trigger phone/fax number added
                UpdateTrigger = !UpdateTrigger;
            }
        }

        protected void RemoveUnsetPhoneNumbers()
        {
            for (int i = 0; i < Contact.CustomPhoneNumbers.Count; i++)
            {
                if(Contact.CustomPhoneNumbers[i] == null )
                {
                    Contact.CustomPhoneNumbers[i].DeleteCustomPhoneNumber();
                }
            }
        }

        /// <summary>
        /// Sets up the phone number data to be saved to the contact sources
        /// </summary>
        /// <param name="federatedContact">bool for federated vs non fed</param>
        protected void SetPhoneNumberDataBasedOnUIProperties(bool federatedContact)
        {
            SaveInProgress = true;

            // remove the phone data read from the belvifen/xml file
            // this means that all the phone data must be populated on the UI
            // so the function below has to be run before this function
            // because when the UI is populated the data from the xml/belvifen file/server is read and placed on the UI
            for (int j = Contact.CustomPhoneNumbers.Count - 1; j >= 0; j--)
            {
                // Walking from the last index keeps the indices still to visit valid if deleting
                // removes the entry from CustomPhoneNumbers.
                Contact.CustomPhoneNumbers[j].DeleteCustomPhoneNumber();
            }

            // if we don't support editing contact then we should not save the other phone numbers as well
            if (ServicesClient.Instance.ContactManager.Capabilities.EditAllContactFields)
            {
                // first wipe out all the phone numbers and repopulate them 
                // based on the UI combo box selections
                if (federatedContact)
                {
                    // Cleared first so a standard field whose row was removed or relabelled ends
                    // up empty. Non-federated contacts keep these fields, because every one of
                    // their rows is routed to custom numbers.
                    Contact.BusinessPhone = "";
                    Contact.MobilePhone = "";
                    Contact.HomePhone = "";
                    Contact.OtherPhone = "";
                }

                // Rows pair by index with ContactPhoneNumberLabels, which AddNumber keeps the same
                // length. When two rows carry the same standard label, the later row's number
                // wins.
                for (int j = 0; j < ContactPhoneNumbers.Count; j++)
                {
                    if (ContactPhoneNumberLabels[j] != null)
                    {
                        PhoneType phoneType = DerivePhoneTypeFromUILabel(ContactPhoneNumberLabels[j], federatedContact);
                        // we can't set this to default because if it is a work phone we will map it to the base business phone column
                        if (phoneType == PhoneType.BUSINESS)
                        {
                            Contact.BusinessPhone = ContactPhoneNumbers[j];
                        }
                        else if (phoneType == PhoneType.MOBILE)
                        {
                            Contact.MobilePhone = ContactPhoneNumbers[j];
                        }
                        else if (phoneType == PhoneType.HOME)
                        {
                            Contact.HomePhone = ContactPhoneNumbers[j];
                        }
                        else if (phoneType == PhoneType.OTHER)
                        {
                            Contact.OtherPhone = ContactPhoneNumbers[j];
                        }
                        else
                        {
                            string belvifenLabel = ConvertUILabelToBELVIFENData(ContactPhoneNumberLabels[j], federatedContact);
                            // Empty custom rows are dropped, whereas an empty standard row above
                            // stores an empty string in its field.
                            if (!string.IsNullOrEmpty(ContactPhoneNumbers[j]))
                            {
                                Contact.AddCustomPhoneNumber(belvifenLabel, ContactPhoneNumbers[j]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts UI label to values on the belvifen file
        /// This is done because work2 and mobile2 have different names on the belvifen file/BELVIFEN
        /// Also Work3 and Mobile3 map to the same label as Work2 and Mobile2 on the belvifen file
        /// </summary>
        /// <param name="uiLabel">label on the UI</param>
        /// <param name="federatedContact">bool to determine if it is fed</param>
        /// <returns>string label to save on belvifen</returns>
        private string ConvertUILabelToBELVIFENData(string uiLabel, bool federatedContact)
        {
            string label;
            // the index of the UI label in the labels for the UI to display
            int uiIndex = CustomPhoneNumberLabels.IndexOf(uiLabel);

            // if we are doing fed, we have to subtract 4 so that we don't get out of bounds, we want to use the label that was in the original BELVIFEN file
            int indexOffset = federatedContact ? 4 : 0;

            // Labels outside CustomPhoneNumberLabels, such as user-typed ones, are saved
            // unchanged.
            if (uiIndex == -1)
            {
                label = uiLabel;
            }
            else
            {
                // Example: federated, UI index 5 gives belvifenIndex 1, saved as "Mobile2";
                // non-federated, UI index 1 gives the same label. For federated contacts only
                // indices 4 to 7 are in range here, since 0 to 3 are stored as standard fields.
                int belvifenIndex = uiIndex - indexOffset;
                Assertion.Assert(belvifenIndex >= 0 && belvifenIndex < BELVIFENCustomPhoneNumberLabels.Count, "labelIndex out of bounds on ConvertUILabelToBELVIFENData" + belvifenIndex);
                label = BELVIFENCustomPhoneNumberLabels[belvifenIndex];
            }
            return label;
        }

        /// <summary>
        /// Determines what type of phone number a given
        /// label refers to
        /// we do it this way because we can have duplicate types and names for the phone labels
        /// </summary>
        /// <param name="label">UI label string to derive type of phone from</param>
        /// <param name="federatedContact">bool to specify the type of contact this is</param>
        /// <returns>The type of phone</returns>
        private PhoneType DerivePhoneTypeFromUILabel(string label, bool federatedContact)
        {
            // Non-federated contacts have no standard-field rows, so every label is stored as a
            // custom number.
            if (!federatedContact)
            { // the visibility of the phone type labels only occurs for fed contacs
                return PhoneType.Custom;
            }

            // find the index from the resources
            int index = CustomPhoneNumberLabels.IndexOf(label);

            // Position in CustomPhoneNumberLabels, not the label text, decides the field; any
            // label outside the first four, including one not found, is custom.
            switch (index)
            {
                case 0: return PhoneType.BUSINESS;
                case 1: return PhoneType.MOBILE;
                case 2: return PhoneType.HOME;
                case 3: return PhoneType.OTHER;
                default: return PhoneType.Custom;
            }
        }

        /// <summary>
        /// Sets up the UI so that the phone numbers are finished before data is passed in
        /// This is acplished by setting the business, mobile and home phone first then
        /// adding all the custom phone numbers to the page. 
        /// </summary>
        /// <param name="federatedContact">bool to indicate if it is federated or not</param>
        protected void SetUIPropertiesBasedOnPhoneNumberData(bool federatedContact)
        {

            // Six slots, one per possible row. AddNumber indexes this by row, so maxNewPhones must
            // not exceed six. Only the first field shows until rows are added.
            var visibilitySettings = new[] {
                    Visibility.Visible,
                    Visibility.Collapsed,
                    Visibility.Collapsed,
                    Visibility.Collapsed,
                    Visibility.Collapsed,
                    Visibility.Collapsed
                };
            PhoneFieldVisibility = new ObservableCollection<Visibility>(visibilitySettings);

            // if this a federated contact we can add up to 6 phone number fields otherwise only add up to 2
            maxNewPhones = federatedContact ? 6 : 2;

            // need to set these default properties manually first because the UI is used like this. 
            // for non-federated the first business phone field is already added.
            if (federatedContact)
            {
                // Standard fields fill the first rows in work, mobile, home, other order, and
                // empty ones get no row, so row positions vary with which fields are set.
                if (!string.IsNullOrEmpty(Contact.BusinessPhone))
                {
                    AddNumber(CustomPhoneNumberLabels[0], Contact.BusinessPhone);
                }

                if (!string.IsNullOrEmpty(Contact.MobilePhone))
                {
                    AddNumber(CustomPhoneNumberLabels[1], Contact.MobilePhone);
                }

                if (!string.IsNullOrEmpty(Contact.HomePhone))
                {
                    AddNumber(CustomPhoneNumberLabels[2], Contact.HomePhone);
                }

                if (!string.IsNullOrEmpty(Contact.OtherPhone))
                {
                    AddNumber(CustomPhoneNumberLabels[3], Contact.OtherPhone);
                }
            }

            int offset = 0;
            if (federatedContact)
            {
                offset = 4; // this is because custom phone numbers for fed start at the 4th index of UI labels
            }
            else
            {
                offset = 0; // this is because the custom phone numbers for non fed start at the 0th index of the UI labels
            }

            // Appends after any rows already present, so the UI lists are expected to be empty on
            // entry; calling this twice duplicates rows. Example: federated, stored label "Home2"
            // is BELVIFEN index 2 and is shown as UI label 6; non-federated it is UI label 2.
            for (int d = 0; d < Contact.CustomPhoneNumbers.Count; d++)
            {
                PhoneNumber number = Contact.CustomPhoneNumbers[d];

                // look in the BELVIFEN list because this is what is being passed in and it can be work3/mobile3. if work3/3 is passed in, we 
                // want to convert it to Work2/2 since that is the value on the UI.  if find index on UI is -1 that means we can't find
                // it in the list, i.e. it is not work3 or mobile3.
                int labelIndex = BELVIFENCustomPhoneNumberLabels.IndexOf(number.Label);
                if (labelIndex == -1)
                {
                    // protect the work3 and mobile3 by not converting their value just in the else case
                    labelIndex = CustomPhoneNumberLabels.IndexOf(number.Label);
                    if (labelIndex != -1)
                    {
                        // already a UI index, so remove the offset that is added back below
                        labelIndex -= offset;
                    }
                }
                string label = "";
                if (labelIndex == -1)
                {
                    // the label is not in the known list so just set it.
                    // we want user input here too
                    label = number.Label;
                }
                else
                {
                    // labelIndex returns a 0 based number like work is 0 mobile is 1, home 2, other is 3
                    // what we want to do is convert this into the UI labels by adding the offset
                    int uiIndex = labelIndex + offset;
                    Assertion.Assert(uiIndex >= 0 && uiIndex < CustomPhoneNumberLabels.Count, "labelIndex out of bounds on DataToUI" + uiIndex);
                    label = CustomPhoneNumberLabels[uiIndex];
                }

                // add the number to the UI
                AddNumber(label, number.Number);
            }

            // An empty contact still gets one blank row with the first label, so the dialog always
            // shows a field.
            if (ContactPhoneNumberLabels.Count == 0)
            {
                AddNumber(CustomPhoneNumberLabels[0], "");
            }
        }

        /// <summary>
        /// adds values to the UI
        /// </summary>
        /// <param name="label">label for the UI</param>
        /// <param name="number">number for the UI</param>
        protected void AddNumber(string label, string number)
        {
            // Label and number are appended together so both lists stay aligned by row index.
            ContactPhoneNumberLabels.Add(label);
            ContactPhoneNumbers.Add(number);

            // this should never happen, we should only allow the add contact view to add allowed # of fields
            Assertion.Assert(ContactPhoneNumberLabels.Count - 1 < maxNewPhones, "Number of phone numbers exceeds max allowed");

            // if this is an add new number, there should be a label for it
            if (ContactPhoneNumberLabels.Count - 1 < maxNewPhones)
            {
                if (CustomPhoneNumberLabels.IndexOf(label) == -1)
                {
                    // Hidden keeps the element's layout space, unlike Collapsed.
                    PhoneFieldVisibility[ContactPhoneNumberLabels.Count - 1] = Visibility.Hidden;
                }
                else
                {
                    PhoneFieldVisibility[ContactPhoneNumberLabels.Count - 1] = Visibility.Visible;
                }

                // now collapse the + button if the last field is not an unused label
                if (ContactPhoneNumberLabels.Count == maxNewPhones)
                {
                    AddPhoneButtonVisibility = Visibility.Collapsed;
                }
            }
        }
        #endregion
    }
}
