/*
 * Builds a list of converted contacts for the IContacts interface from a list of services
 * contacts. Null entries and contacts that ContactImpl.Convert rejects with NullReferenceException
 * are left out. Count and Item read the result by position, and Remove changes only this list, not
 * the live contacts.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Data {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using log4net;

    public class ContactsImpl : ICUCExtensionProviderLib.IContacts
    {

        private static ILog logger = LogManager.GetLogger(typeof(ContactsImpl));
        
        private IList<ContactImpl> m_Contacts;

        public IList<ContactImpl> Contacts {
            get { return m_Contacts; }
        }

        /// <summary>
        /// A list of contacts
        /// </summary>
        /// <param name="contacts">List of contacts wpf services contacts that will be converted to extension provider contacts</param>
        public ContactsImpl(IList<Contact> contacts) {
            
            IEnumerator<Contact> enumerator = contacts.GetEnumerator();
            // The capacity equals the source count, but skipped contacts can make the final list
            // shorter.
            m_Contacts = new List<ContactImpl>( contacts.Count );
            while (enumerator.MoveNext()) {
                if (enumerator.Current !=  null) {
                    try {
                    ContactImpl contact = ContactImpl.Convert(enumerator.Current);
                    m_Contacts.Add(contact);
                    }
                    catch (NullReferenceException) {
                        logger.Warn("Not adding contact - got a NullReferenceException - email/uri both null");
                    }
                }                
            }                                                
        }


        public int Count {
            get { return m_Contacts.Count; }
        }      

        public object Item(int index) {
            logger.Info("Getting contact number " + index);
            ContactImpl contact = null;            
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            contact = m_Contacts[index];
            return contact;
        }

        public void Remove(object pContact) {
            // Any non-ContactImpl argument throws InvalidCastException. ContactImpl defines no
            // Equals, so only the same object instance is removed, and removing an object not in
            // the list does nothing.
            m_Contacts.Remove((ContactImpl)pContact);
        }      
    }
}
