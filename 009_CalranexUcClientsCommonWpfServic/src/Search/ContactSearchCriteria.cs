/*
 * Combines several contact criteria under one And or Or operand and filters contact collections
 * with the result. Because the class itself implements IContactSearchCriterion, a criteria object
 * can sit in another's CriterionList, so Matches recurses through nested groups down to
 * ContactSearchCriterion leaves. Both GetMatchingContacts overloads call Matches for each contact
 * and merge the hits into one collection without duplicates. The capped overload runs the plain
 * one on each collection separately and limits how many new contacts each collection contributes.
 * The static helpers build Or groups from the standard name and phone criteria.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Search
{
    public class ContactSearchCriteria : IContactSearchCriterion
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Child criteria are evaluated in array order by Matches, and any child may itself be a
        /// ContactSearchCriteria.
        /// </summary>
        public IContactSearchCriterion[] CriterionList;
        public ContactSearchOperand Operand;

        /// <summary>
        /// The params array is stored as given, not copied, so later changes the caller makes to
        /// that array show up in the search.
        /// </summary>
        public ContactSearchCriteria(ContactSearchOperand operand, params IContactSearchCriterion[] criterionList)
        {
            this.CriterionList = criterionList;
            this.Operand = operand;
        }

        /// <summary>
        /// Each collection is searched on its own and adds at most maxResultsPerCollection contacts
        /// that are not already in results. Zero or a negative value means no cap. Results keep the
        /// order they come back in, collection by collection.
        /// </summary>
        public ObservableCollection<Contact> GetMatchingContacts(int maxResultsPerCollection, params ObservableCollection<Contact>[] contactCollections)
        {
            ObservableCollection<Contact> results = new ObservableCollection<Contact>();

            // This holds the size of results before the current collection's matches were added,
            // so the cap counts only new contacts. Example: with a cap of 2, the first collection
            // adds 2 (count 2), then the second may bring the count to 4.
            int resultCountBeforeFetch = 0;
            
            foreach (ObservableCollection<Contact> contacts in contactCollections)
            {
                ObservableCollection<Contact> matches = GetMatchingContacts(contacts);

                foreach (Contact contact in matches)
                {
                    // Contacts already taken from an earlier collection are skipped and do not
                    // count toward this collection's cap.
                    if (!results.Contains(contact))
                    {
                        results.Add(contact);

                        if (maxResultsPerCollection > 0)
                        {
                            if (results.Count == resultCountBeforeFetch + maxResultsPerCollection)
                            {
                                // This leaves only the inner loop, so the next collection still
                                // gets its own quota.
                                break;  
                            }
                        }
                    }
                }

                resultCountBeforeFetch = results.Count;
            }

            log.Debug("Cropping and Merging yielded " + results.Count + " results");
            foreach (Contact result in results)
            {
                log.Debug(result.ToShortString());
            }

            return results;
        }

        /// <summary>
        /// Keeps every contact across all collections that Matches accepts, in first-seen order. A
        /// contact that appears in several collections is added once, judged by Contact's equality.
        /// </summary>
        public ObservableCollection<Contact> GetMatchingContacts(params ObservableCollection<Contact>[] contactCollections)
        {
            ObservableCollection<Contact> results = new ObservableCollection<Contact>();

            foreach (ObservableCollection<Contact> contacts in contactCollections)
            {
                foreach (Contact contact in contacts)
                {
                    // Checking membership first also avoids re-evaluating the criteria for a
                    // duplicate.
                    if (!results.Contains(contact))
                    {

                        if (Matches(contact))
                        {
                            results.Add(contact);
                        }
                    }
                }
            }

            log.Debug("Search Criteria : " + this + " yielded " + results.Count + " results");
            foreach (Contact result in results)
            {
                log.Debug(result.ToShortString());
            }

            return results;
        }

        #region IContactSearchCriterion Members

        /// <summary>
        /// Or returns true at the first child that matches, and And returns false at the first
        /// child that fails, so later children are not evaluated. With an empty CriterionList, Or
        /// yields false and And yields true. Any other operand value yields false.
        /// </summary>
        public bool Matches(Contact contact)
        {
            if(Operand == ContactSearchOperand.Or)
            {
                foreach (IContactSearchCriterion criterion in CriterionList)
                {
                    if(criterion.Matches(contact))
                    {
                        return true;
                    }
                }
                return false;
            }
            else if (Operand == ContactSearchOperand.And)
            {
                foreach (IContactSearchCriterion criterion in CriterionList)
                {
                    if(!criterion.Matches(contact))
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        #endregion

        #region Object member overrides

        /// <summary>
        /// Each child is wrapped in parentheses and the children are joined with the operand only
        /// when there are two or more; a single child is shown bare. Example: two children give
        /// (Names StartsWith "ab") Or (PhoneNumbers Contains "ab").
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < CriterionList.Length; i++)
            {
                if(CriterionList.Length > 1)
                {
                    sb.Append("(");        
                }

                sb.Append(CriterionList[i]);

                if (CriterionList.Length > 1)
                {
                    sb.Append(")");

                    if (i != CriterionList.Length - 1)
                    {
                        sb.Append(" " + Operand + " ");
                    }

                }
            }
        
            return sb.ToString();
        }

        #endregion

        #region Static Helper Methods

        public static ContactSearchCriteria StandardNameCriteria(string searchTerm)
        {
            ContactSearchCriterion criterion = ContactSearchCriterion.StandardNameCriterion(searchTerm);
            return new ContactSearchCriteria(ContactSearchOperand.Or, new IContactSearchCriterion[] { criterion });
        }

        public static ContactSearchCriteria StandardPhoneNumberCriteria(string searchTerm)
        {
            ContactSearchCriterion criterion = ContactSearchCriterion.StandardPhoneNumberCriterion(searchTerm);
            return new ContactSearchCriteria(ContactSearchOperand.Or, new IContactSearchCriterion[] { criterion });
        }

        /// <summary>
        /// The same term is tried as a name prefix and as a phone-number substring, and either one
        /// is enough.
        /// </summary>
        public static ContactSearchCriteria StandardNameAndPhoneNumberCriteria(string searchTerm)
        {
            ContactSearchCriterion nameCriterion = ContactSearchCriterion.StandardNameCriterion(searchTerm);
            ContactSearchCriterion phoneCriterion = ContactSearchCriterion.StandardPhoneNumberCriterion(searchTerm);
            return new ContactSearchCriteria(ContactSearchOperand.Or, new IContactSearchCriterion[] { nameCriterion, phoneCriterion });
        }

        #endregion
    }
}
