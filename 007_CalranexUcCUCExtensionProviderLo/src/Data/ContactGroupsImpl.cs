/*
 * Serves a list of ContactGroupImpl objects through the IContactGroups interface. It is built
 * either by converting every live ContactGroup or by wrapping an existing list. Item reads by
 * position, and NewEnum returns a new wrapper around the same list object.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Data {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using log4net;

    public class ContactGroupsImpl : ICUCExtensionProviderLib.IContactGroups
    {

        private static ILog logger = LogManager.GetLogger(typeof(ContactGroupsImpl));

        private IList<ContactGroupImpl> m_ContactGroups;         

        public IList<ContactGroupImpl> ContactGroups {
            get { return m_ContactGroups; }
        }

        public ContactGroupsImpl(ReadOnlyObservableCollection<ContactGroup> contactGroups) {            
            // Capacity matches the source count, and every source group yields one entry, since
            // the ContactGroupImpl constructor logs failures instead of throwing.
            m_ContactGroups = new List<ContactGroupImpl>(contactGroups.Count());
            IEnumerator<ContactGroup> enumerator = contactGroups.GetEnumerator();                                           
                while (enumerator.MoveNext()) {
                    m_ContactGroups.Add(new ContactGroupImpl(enumerator.Current));                    
                }          
        }

        public ContactGroupsImpl(IList<ContactGroupImpl> contactGroups) {
            // The list is stored as given, not copied, so NewEnum's result and this object share
            // one list and see each other's changes.
            m_ContactGroups = contactGroups;
        }

        public int Count
        {
            get { return m_ContactGroups.Count; }
        }

        public object Item(int index)
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            return m_ContactGroups.ElementAt(index);
        }
        
        public object NewEnum
        {
            get {
                return new ContactGroupsImpl(m_ContactGroups);            
            }
        }
    }
}
