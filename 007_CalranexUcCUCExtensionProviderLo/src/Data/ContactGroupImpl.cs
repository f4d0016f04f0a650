/*
 * Presents one contact group to extension-provider clients, holding its name, group id and a
 * ContactsImpl built once when the group is constructed. Calls that change the group (AddContact,
 * RemoveContact and the Name setter) do not edit this object. They look up the live group by
 * m_groupId through ContactManager inside a delegate run by its dispatcher's RunWithAccess.
 * Failures in those calls are thrown only so that the catch around them can log them, so callers
 * never see an exception from them. The stored contacts snapshot is not refreshed by any of these
 * calls.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Data {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using log4net;

    public class ContactGroupImpl : ICUCExtensionProviderLib.IContactGroup {

        private static ILog logger = LogManager.GetLogger(typeof(ContactGroupImpl));

        private String m_name;
        private String m_groupId;
        private ContactsImpl m_Contacts;

        public ContactsImpl Contacts {
            get{ return m_Contacts;}
        }

        /// <summary>
        /// A contact group that is creatable in VDI
        /// </summary>
        /// <param name="groupName">Name of the group</param>
        /// <param name="groupId">Id of the group</param>
        public ContactGroupImpl(string groupName, string groupId)
        {
            m_name = groupName;
            m_groupId = groupId;
            // A group made through this constructor starts with an empty contact list and no tie
            // to a live group beyond the id given.
            m_Contacts = new ContactsImpl(new List<Contact>());
        }
        
        /// <summary>
        /// Constructor for converting a wpf service contact group to an extension provider contact group
        /// </summary>
        /// <param name="contactGroup">the contact group we will convert</param>
        public ContactGroupImpl(ContactGroup contactGroup) {
            // If reading the source group throws, for example because contactGroup is null, the
            // error is only logged and the object is still built, with any unset fields, including
            // m_Contacts, left null.
            try {
                m_name = contactGroup.Name;
                m_groupId = contactGroup.ContactGroupId;
                m_Contacts = new ContactsImpl(contactGroup.Contacts);
            }catch(Exception e) {
                logger.Error(e);
            }
        }

        public void AddContact(object contact) {
            
            // All lookups and the change run inside this delegate, and its own try/catch turns
            // every failure into a log entry rather than an exception for the caller.
            ServicesClient.Instance.ContactManager.Dispatcher.RunWithAccess(true, delegate() {
                try {
                    //get the group
                    ContactGroup theGroup = ServicesClient.Instance.ContactManager.GetGroupByGroupId( m_groupId );
                    if (theGroup != null) {
                        //get the contact
                        Contact theContact = ServicesClient.Instance.ContactManager.GetContactByContactId( ((ContactImpl)contact).ContactId );
                        if (theContact != null) {
                            //add the contact
                            ServicesClient.Instance.ContactManager.AddContactToGroup(theGroup, theContact);
                        }
                        else {
                            // A missing contact and a missing group both raise this same message,
                            // so the log does not tell the two cases apart.
                            throw new Exception("Failed to add contact to " + m_name);
                        }
                    }
                    else {
                        throw new Exception("Failed to add contact to " + m_name);
                    }                    
                }
                catch (Exception e) {
                    logger.Error(e);
                }
            });
        }

        /// <summary>
        /// Returns the snapshot taken at construction, so contacts added or removed through this
        /// object are not reflected here.
        /// </summary>
        public object GetContacts() {
            return m_Contacts;
        }

        public string Name {
            get { return m_name; }
            set { 
                // The setter renames the live group found by id, and like the other changing calls
                // it only logs when the group cannot be found.
                ServicesClient.Instance.ContactManager.Dispatcher.RunWithAccess(true, delegate() {
                    try {
                        logger.Info("Received request for all contacts ");
                        ContactGroup theGroup = ServicesClient.Instance.ContactManager.GetGroupByGroupId( m_groupId );
                        if (theGroup != null) {
                            theGroup.Name = value;                            
                        }else {
                            throw new Exception("Failed to rename group " + m_name + " to " + value + ", group not found");
                        }                                                                        
                    }
                    catch (Exception e) {
                        logger.Error(e);                        
                    }
                });              
            }
        }

        public void RemoveContact(object contact) {
            
            ServicesClient.Instance.ContactManager.Dispatcher.RunWithAccess(true, delegate() {
                try {
                    //get the group
                    ContactGroup theGroup = ServicesClient.Instance.ContactManager.GetGroupByGroupId(m_groupId);
                    if (theGroup != null) {
                        //get the contact
                        Contact theContact = ServicesClient.Instance.ContactManager.GetContactByContactId( ((ContactImpl)contact).ContactId);
                        if (theContact != null) {
                            //remove the contact
                            List<ContactListItem> contactList = new List<ContactListItem>(1);
                            contactList.Add(new ContactListItem(theGroup, theContact));
                            ServicesClient.Instance.ContactManager.RemoveContactsFromGroups(contactList);
                        }
                        else {
                            throw new Exception("Failed to remove contact from " + m_name);
                        }
                    }
                    else {
                        throw new Exception("Failed to remove contact from " + m_name);
                    }
                }
                catch (Exception e) {
                    logger.Error(e);
                }
            });
        }
    }
}
