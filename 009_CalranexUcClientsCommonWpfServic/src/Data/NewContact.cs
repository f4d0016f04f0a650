namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Text;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;

    /// <summary>
    /// This contact represents the new contact to be created in directory
    /// </summary>
    public class NewContact
    {
        /// <summary>
        /// Gets or sets the Alias, which is sent as the nickname.
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the businessPhone
        /// </summary>
        public string BusinessPhone { get; set; }
        /// <summary>
        /// Gets or sets the homePhone
        /// </summary>
        public string HomePhone { get; set; }
        /// <summary>
        /// Gets or sets the mobilePhone
        /// </summary>
        public string MobilePhone { get; set; }
        /// <summary>
        /// Gets or sets the otherPhone
        /// </summary>
        public string OtherPhone { get; set; }
        /// <summary>
        /// Gets or sets the photoUri
        /// </summary>
        public string PhotoUri { get; set; }
        /// <summary>
        /// Gets or sets the personal photo uri.
        /// </summary>
        public string PersonalPhotoUri { get; set; }
        /// <summary>
        /// Gets or sets the emailAddress
        /// </summary>
        public string EmailAddress { get; set; }
        /// <summary>
        /// Gets or sets the sip Uri.
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// Gets or sets the streetAddress
        /// </summary>
        public string StreetAddress { get; set; }
        /// <summary>
        /// Gets or sets the location
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the state
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the postalCode
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the country
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the firstName
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the lastName
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the companyName
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the displayName
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the middle name.
        /// </summary>
        /// <value>The middle name.</value>
        public string MiddleName { get; set; }
        /// <summary>
        /// Gets the additonal phone numbers.
        /// </summary>
        /// <value>The additional phone numbers.</value>
        public ReadOnlyCollection<KeyValuePair<string, string>> AdditionalPhoneNumbers
        {
            // This wrapper is a live view over additionalPhoneNumbers, so numbers added later
            // appear in it without creating a new wrapper.
            get { return readonlyAdditionalPhoneNumbers; }
        }

        /// <summary>
        /// Payload for additional phone numbers.
        /// </summary>
        protected List<KeyValuePair<string, string>> additionalPhoneNumbers = new List<KeyValuePair<string, string>>();
        private ReadOnlyCollection<KeyValuePair<string, string>> readonlyAdditionalPhoneNumbers;

        public NewContact()
        {
            // The wrapper is built once over the field's list. Replacing additionalPhoneNumbers
            // with a new list in a derived class would leave this view pointing at the old one.
            this.readonlyAdditionalPhoneNumbers = new ReadOnlyCollection<KeyValuePair<string, string>>(this.additionalPhoneNumbers);
        }

        /// <summary>
        /// Converts to the Adaptor's new contact data.
        /// </summary>
        /// <returns>The adaptor's new contact data.</returns>
        internal ServiceAdaptors.ServiceClients.ContactService.NewContact ConvertToAdaptorNewContact()
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact adaptorContact = new Calranex.
                Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact();

            adaptorContact.businessPhone = this.BusinessPhone;
            adaptorContact.companyName = this.CompanyName;
            adaptorContact.displayName = this.DisplayName;
            adaptorContact.emailAddress = this.EmailAddress;
            adaptorContact.firstName = this.FirstName;
            adaptorContact.homePhone = this.HomePhone;
            adaptorContact.lastName = this.LastName;
            adaptorContact.mobilePhone = this.MobilePhone;
            adaptorContact.otherPhone = this.OtherPhone;
            adaptorContact.streetAddress = this.StreetAddress;
            adaptorContact.location = this.Location;
            adaptorContact.state = this.State;
            adaptorContact.postalCode = this.PostalCode;
            adaptorContact.country = this.Country;
            adaptorContact.photoUri = this.PhotoUri;
            adaptorContact.title = this.Title;
            adaptorContact.sipUri = this.Uri;

            // A new AdditionalPersonalData is always created, even with no extra numbers. The
            // service then gets an empty phones array instead of null.
            adaptorContact.additionalPersonalData = new ServiceAdaptors.ServiceClients.ContactService.AdditionalPersonalData();

            // Alias goes out as the nickname, and PersonalPhotoUri goes out as the personal photo,
            // separate from photoUri.
            adaptorContact.nickname = this.Alias;
            adaptorContact.additionalPersonalData.photoUri = this.PersonalPhotoUri;
            // Labels and numbers are copied in insertion order, duplicates included. Nothing is
            // trimmed or checked.
            List<PhoneInfo> adaptorphones = new List<PhoneInfo>(this.additionalPhoneNumbers.Count);

            PhoneInfo info = null;
            foreach (KeyValuePair<string, string> pair in this.additionalPhoneNumbers)
            {
                info = new PhoneInfo();
                info.label = pair.Key;
                info.number = pair.Value;
                adaptorphones.Add(info);
            }

            adaptorContact.additionalPersonalData.phones = adaptorphones.ToArray();

            return adaptorContact;
        }

        /// <summary>
        /// Adds an additional phone number.
        /// </summary>
        /// <param name="label">The additional phone number's label (description).</param>
        /// <param name="number">The phone number.</param>
        public void AddAdditionalPhoneNumber(string label, string number)
        {
            // No check for duplicates or null is made. Adding the same label and number twice
            // stores two entries, and Equals then needs both on the other side.
            this.additionalPhoneNumbers.Add(new KeyValuePair<string, string>(label, number));
        }

        /// <summary>
        /// Determines whether the given label/number pair is among the additional phone numbers.
        /// </summary>
        /// <param name="label">The phone number's label.</param>
        /// <param name="number">The phone number.</param>
        /// <returns>True if the pair is present; otherwise false.</returns>
        public bool ContainsAdditionalPhoneNumber(string label, string number)
        {
            // This is an exact, case-sensitive match on both label and number. Unlike Differ, it
            // does no trimming, case folding or null-to-empty equivalence.
            foreach (KeyValuePair<string, string> pair in this.additionalPhoneNumbers)
            {
                if (pair.Key == label && pair.Value == number)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Converts to NewContact adaptor data.
        /// </summary>
        /// <param name="newContacts">The new contacts to convert.</param>
        /// <returns>The converted adaptor contacts.</returns>
        public static ServiceAdaptors.ServiceClients.ContactService.NewContact[] Convert(NewContact[] newContacts)
        {
            // The result has the same length and order as the input. A null array, or a null
            // element, throws.
            ServiceAdaptors.ServiceClients.ContactService.NewContact[] adaptorContacts = new ServiceAdaptors.ServiceClients.ContactService.NewContact[
                newContacts.Length];

            for (int i = 0; i < newContacts.Length; i++)
            {
                adaptorContacts[i] = newContacts[i].ConvertToAdaptorNewContact();
            }

            return adaptorContacts;
        }

        /// <summary>
        /// Gets a value indicating whether any business, mobile, other or home phone number is set.
        /// </summary>
        public bool HasPhoneNumber
        {
            get
            {
                // Only these four fixed phone fields count. A contact with only additional phone
                // numbers reports false.
                if (!string.IsNullOrEmpty(this.BusinessPhone))
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(this.MobilePhone))
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(this.OtherPhone))
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(this.HomePhone))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
            // Alias, MiddleName, PersonalPhotoUri and the additional phone numbers are not
            // included in this text.
            StringBuilder sb = new StringBuilder();
            sb.Append("DisplayName:" + this.DisplayName + Environment.NewLine);
            sb.Append("CompanyName:" + this.CompanyName + Environment.NewLine);
            sb.Append("Title:" + this.Title + Environment.NewLine);
            sb.Append("FirstName:" + this.FirstName + Environment.NewLine);
            sb.Append("LastName:" + this.LastName + Environment.NewLine);
            sb.Append("BusinessPhone:" + this.BusinessPhone + Environment.NewLine);
            sb.Append("HomePhone:" + this.HomePhone + Environment.NewLine);
            sb.Append("MobilePhone:" + this.MobilePhone + Environment.NewLine);
            sb.Append("OtherPhone:" + this.OtherPhone + Environment.NewLine);
            sb.Append("PhotoUri:" + this.PhotoUri + Environment.NewLine);
            sb.Append("EmailAddress:" + this.EmailAddress + Environment.NewLine);
            sb.Append("StreetAddress:" + this.StreetAddress + Environment.NewLine);
            sb.Append("Location:" + this.Location + Environment.NewLine);
            sb.Append("State:" + this.State + Environment.NewLine);
            sb.Append("PostalCode:" + this.PostalCode + Environment.NewLine);
            sb.Append("Country:" + this.Country + Environment.NewLine);
            sb.Append("Uri:" + this.Uri + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Indicates Adaptor contact and current contact are the same.
        /// </summary>
        /// <param name="adaptorContact">Contact being compared.</param>
        /// <returns>True if the contacts match; otherwise false.</returns>
        public bool Equals(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact)
        {
            // The comparison covers the fixed name, phone, email, photo, address and company
            // fields, plus the additional numbers. Alias, Uri, MiddleName and PersonalPhotoUri are
            // not compared.
            if (adaptorContact == null)
            {
                return false;
            }

            // Each field uses Differ, so null and empty are equal, and case and surrounding spaces
            // are ignored. For example, " +1 555 " matches "+1 555".
            if (Differ(adaptorContact.businessPhone, this.BusinessPhone))
            {
                return false;
            }

            if (Differ(adaptorContact.homePhone, this.HomePhone))
            {
                return false;
            }

            if (Differ(adaptorContact.mobilePhone, this.MobilePhone))
            {
                return false;
            }

            if (Differ(adaptorContact.otherPhone, this.OtherPhone))
            {
                return false;
            }

            if (Differ(adaptorContact.displayName, this.DisplayName))
            {
                return false;
            }

            if (Differ(adaptorContact.title, this.Title))
            {
                return false;
            }

            if (Differ(adaptorContact.firstName, this.FirstName))
            {
                return false;
            }

            if (Differ(adaptorContact.lastName, this.LastName))
            {
                return false;
            }

            if (Differ(adaptorContact.emailAddress, this.EmailAddress))
            {
                return false;
            }

            if (Differ(adaptorContact.photoUri, this.PhotoUri))
            {
                return false;
            }

            if (Differ(adaptorContact.location, this.Location))
            {
                return false;
            }

            if (Differ(adaptorContact.streetAddress, this.StreetAddress))
            {
                return false;
            }

            if (Differ(adaptorContact.postalCode, this.PostalCode))
            {
                return false;
            }

            if (Differ(adaptorContact.state, this.State))
            {
                return false;
            }

            if (Differ(adaptorContact.country, this.Country))
            {
                return false;
            }

            if (Differ(adaptorContact.companyName, this.CompanyName))
            {
                return false;
            }

            // When this contact has extra numbers, the other side must have a phones array, or the
            // contacts differ.
            if (this.additionalPhoneNumbers.Count > 0)
            {
                // list not empty, make sure the other is not empty first
                if (adaptorContact.additionalPersonalData == null
                    || adaptorContact.additionalPersonalData.phones == null)
                { return false; }
            }

            // Reaching here with no phones array means this list is empty, so both sides count as
            // having no extra numbers.
            if (adaptorContact.additionalPersonalData == null || adaptorContact.additionalPersonalData.phones == null)
            {
                // both are empty/null lists, return true
                return true;
            }

            // The counts must be equal. An empty local list against an empty array passes here and
            // returns true below.
            if (this.additionalPhoneNumbers.Count != adaptorContact.additionalPersonalData.phones.Length)
            {
                return false;
            }

            // Each local pair may satisfy only one adaptor entry. This makes the match behave like
            // a multiset comparison, so duplicates must appear equally often on both sides.
            List<KeyValuePair<string, string>> usedpairs = new List<KeyValuePair<string, string>>();

            bool found;
            // all of the existing additional numbers must be in the new set
            foreach (PhoneInfo info in adaptorContact.additionalPersonalData.phones)
            {
                found = false;

                foreach (KeyValuePair<string, string> pair in this.additionalPhoneNumbers)
                {
                    // Label and number use exact, case-sensitive equality here, unlike the
                    // trimmed, case-insensitive Differ used for the fixed fields.
                    if (pair.Key == info.label && pair.Value == info.number && !usedpairs.Contains(pair))
                    {
                        // The loop keeps scanning after a match. If the list holds duplicate
                        // pairs, usedpairs.Contains matches by value, so every equal pair gets
                        // marked at once. For example, local [A, A] against adaptor [A, A] marks
                        // both on the first entry, and the second entry is then not found.
                        found = true;
                        usedpairs.Add(pair);
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            // The counts are equal and every adaptor entry found a distinct local pair, so the two
            // sets hold the same entries.
            return true;
        }
        #region PrivateMethods

        /// <summary>
        /// Method for comparing two strings for equals.
        /// </summary>
        /// <param name="value1">First value of type <see cref="string"/>.</param>
        /// <param name="value2">Second value of type <see cref="string"/>.</param>
        /// <returns>The bool.</returns>
        private static bool Differ(string value1, string value2)
        {
            //// Check if both are null
            if (value1 == value2)
            {
                // This covers the same reference, both null, and identical content before any
                // trimming work.
                return false;
            }

            //// Check if both are null or empty
            if (string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2))
            {
                // Null and empty are treated as the same value, so a field missing on one side
                // matches an empty one on the other.
                return false;
            }

            //// check for null and empty
            if (string.IsNullOrEmpty(value1) && !string.IsNullOrEmpty(value2))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(value1) && string.IsNullOrEmpty(value2))
            {
                return true;
            }

            //// Items are not null, trim and compare the strings
            if (!value1.Trim().ToLower().Equals(value2.Trim().ToLower()))
            {
                // The comparison ignores surrounding whitespace and case, using the current
                // culture's ToLower. For example, "Sales " and "sales" do not differ.
                return true;
            }

            return false;
        }
        #endregion
    }
}
