/*
 * A single search condition holds one term, one ContactSearchMatchingMethod and one field group,
 * and tests them against a contact. Matches hands the term and the contact's four name fields or
 * four phone fields to the matching method, which succeeds if any one of them matches.
 */
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Search
{
    public class ContactSearchCriterion : IContactSearchCriterion
    {
        public string SearchTerm;
        public ContactSearchMatchingMethod MatchingMethod;
        public ContactSearchFieldType FieldType;

        public ContactSearchCriterion(string searchTerm, ContactSearchMatchingMethod matchingMethod, ContactSearchFieldType fieldType)
        {
            this.SearchTerm = searchTerm;
            this.MatchingMethod = matchingMethod;
            this.FieldType = fieldType;
        }

        #region IContactSearchCriterion Members

        /// <summary>
        /// A null contact, or a FieldType other than Names or PhoneNumbers, yields false. Null or
        /// empty contact fields are rejected inside the matching method rather than here.
        /// </summary>
        public bool Matches(Contact contact)
        {
            if(contact != null)
            {

                switch(FieldType)
                {
                    case ContactSearchFieldType.Names:
                    {
                        if (MatchingMethod.Matches(SearchTerm, contact.DisplayName,  contact.Alias,contact.FirstName,contact.LastName))
                        {
                            return true;
                        }
                        break;
                    }
                    case ContactSearchFieldType.PhoneNumbers:
                    {
                        if (MatchingMethod.Matches(SearchTerm, contact.MobilePhone, contact.HomePhone, contact.BusinessPhone, contact.OtherPhone))
                        {
                            return true;
                        }
                        break;
                    }

                }

            }

            return false;
        }

        #endregion

        #region Object Member overrides and helpers

        public override string ToString()
        {
            // ContactSearchCriteria.ToString and its debug logging use this text, e.g. Names
            // StartsWith "ann".
            return FieldType + " " + MatchingMethod.Comparison + " \"" + SearchTerm + "\"";
        }

        #endregion

        #region Static Helper Methods

        /// <summary>
        /// The criterion shares the single StandardNameMatchingMethod instance with every other
        /// criterion built this way.
        /// </summary>
        public static ContactSearchCriterion StandardNameCriterion(string searchTerm)
        {
            return new ContactSearchCriterion(searchTerm, ContactSearchMatchingMethod.StandardNameMatchingMethod, ContactSearchFieldType.Names);
        }

        public static ContactSearchCriterion StandardPhoneNumberCriterion(string searchTerm)
        {
            return new ContactSearchCriterion(searchTerm, ContactSearchMatchingMethod.StandardPhoneNumberMatchingMethod, ContactSearchFieldType.PhoneNumbers);
        }

        #endregion
    }
}
