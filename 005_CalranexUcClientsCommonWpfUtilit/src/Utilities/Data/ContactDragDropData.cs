/*
 * Carries the items of a contact drag-and-drop operation and reduces them to distinct contacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
    public class ContactDragDropData : DependencyObject
    {
        public IList<object> Items { get; private set; }

        /// <summary>
        /// A null contact yields an empty Items list rather than a null one.
        /// </summary>
        public ContactDragDropData(Contact contact)
        {
            Items = new List<object>();

            if (contact != null)
            {
                Items.Add(contact);
            }
        }

        /// <summary>
        /// Keeps a reference to the given list, so later changes to that list show up in Items.
        /// </summary>
        public ContactDragDropData(IList<object> items)
        {
            Items = items;
        }

        /// <summary>
        /// Keys contacts by ContactId. A contact or list item overwrites any earlier entry with the
        /// same id, while a group member is added only if its id is not yet present. Other item
        /// types are ignored. Example: a group holding A and B followed by a dragged A yields A and
        /// B once each, with A taken from the dragged item.
        /// </summary>
        public List<Contact> GetUniqueContactsFromDragDropData()
        {
            Dictionary<string, Contact> uniqueContacts = new Dictionary<string, Contact>();
            foreach (object draggedItem in Items)
            {
                if (draggedItem is Contact)
                {
                    Contact contact = draggedItem as Contact;
                    uniqueContacts[contact.ContactId] = contact;
                }
                else if (draggedItem is ContactListItem)
                {
                    ContactListItem contactListItem = draggedItem as ContactListItem;
                    uniqueContacts[contactListItem.Contact.ContactId] = contactListItem.Contact;
                }
                else if (draggedItem is ContactGroup)
                {
                    ContactGroup contactGroup = draggedItem as ContactGroup;
                    foreach (Contact contact in contactGroup.Contacts)
                    {
                        if (!uniqueContacts.Keys.Contains(contact.ContactId))
                        {
                            uniqueContacts[contact.ContactId] = contact;
                        }
                    }
                }
            }

            return uniqueContacts.Values.ToList();
        }
    }
}
