/*
 * Turns a contact reference string into a Contact or ContactImpl from the services client's
 * contact manager. A reference with "=" after its first character is cut to the text after its
 * last "=" and found by search. Otherwise ResolveContact looks the whole string up by URI or
 * email. Each lookup runs inside the contact manager dispatcher's RunWithAccess call and hands its
 * result back through a captured local variable. The ContactImpl variants call the Contact
 * resolvers and then convert, returning null when conversion throws a NullReferenceException.
 */
using Calranex.Uc.CUCExtensionProvider.LocalServer.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System;
using System.Collections.Generic;

using log4net;

using Calranex.Uc.Clients.Common.WpfUtilities;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer
{
    public class ContactResolutionManager
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(ContactResolutionManager));

        /// <summary>
        /// searchInCacheOnly is passed to the contact manager unchanged. A null contactReference
        /// throws at LastIndexOf before any lookup.
        /// </summary>
        public static Contact ResolveContact(String contactReference, bool searchInCacheOnly)
        {
            logger.Debug("Received request for contact " + contactReference);
            bool searchByUsername = false;
            Contact contact = null;
            int separatorIndex = contactReference.LastIndexOf("=");
            String reference = null;
            // A separator at index 0 counts as none, so "=abc" is looked up whole, while "id=abc"
            // gives separatorIndex 2 and reference "abc".
            if (separatorIndex <= 0)
            {
                reference = String.Copy(contactReference);
            }
            else
            {
                searchByUsername = true;
                reference = contactReference.Substring(separatorIndex + 1);
            }

            // The delegate assigns the captured contact, and the value is read only after
            // RunWithAccess returns, so the result depends on the delegate having run by then.
            ServicesClient.Instance.ContactManager.Dispatcher.RunWithAccess(true, delegate
            {
                if (searchByUsername == true)
                {
                    List<Contact> contacts = ServicesClient.Instance.ContactManager.SearchContacts(reference, 1, searchInCacheOnly);
                    // Only a list of exactly one contact is taken; an empty list or several
                    // matches leave contact null.
                    if ((contacts == null) || (contacts.Count != 1))
                    {
                        logger.Debug("Contact " + contactReference + " not found");
                    }
                    else
                    {
                        logger.Debug("Found contact by uri/email " + contact);
                        contact = contacts[0];
                    }
                }
                else
                {
                    contact = ServicesClient.Instance.ContactManager.GetContactByUriOrEmail(reference, searchInCacheOnly);
                }
                if (contact != null)
                {
                    logger.Debug("Found contact by uri/email " + contact);
                    return;
                }
                logger.Debug("Contact " + contactReference + " not found");
                return;
            });

            return contact;
        }

        /// <summary>
        /// Unlike the search in ResolveContact, the first entry of any non-empty result list is
        /// accepted, so a search with several matches still yields a contact.
        /// </summary>
        public static Contact ResolveContactByUserId(String contactReference, bool searchInCacheOnly)
        {
            logger.Debug("Received request for contact " + contactReference);
            Contact contact = null;
            ServicesClient.Instance.ContactManager.Dispatcher.RunWithAccess(true, delegate
            {
                List<Contact> contacts = ServicesClient.Instance.ContactManager.SearchContacts(contactReference, 1, searchInCacheOnly);
                if ((contacts != null) && (contacts.Count > 0))
                {
                    logger.Debug("Found contact by uri/email " + contact);
                    contact = contacts[0];
                    return;
                }
                logger.Debug("Contact " + contactReference + " not found");
                return;
            });
            return contact;
        }

        public static ContactImpl ResolveContactImpl(String contactReference, bool searchInCacheOnly)
        {
            logger.Debug("Received request for contact " + contactReference);
            Contact contact = null;
            int separatorIndex = contactReference.LastIndexOf("=");
            String reference = null;
            // Without a usable separator this goes through ResolveContact, which parses the string
            // again and looks it up by URI or email; with one, the text after the last "=" is
            // searched by ResolveContactByUserId.
            if (separatorIndex <= 0)
            {
                contact = ResolveContact(contactReference, searchInCacheOnly);
            }
            else
            {
                reference = contactReference.Substring(separatorIndex + 1);
                contact = ResolveContactByUserId(reference, searchInCacheOnly);
            }
            // Returning here keeps a failed lookup from reaching the conversion.
            if (contact == null)
            {
                return null;
            }
            ContactImpl cim = null;
            try
            {
                cim = ContactImpl.Convert(contact);
            }
            catch (NullReferenceException)
            {
                logger.Warn("Could not convert contact " + contactReference);
            }
            return cim;
        }

        public static ContactImpl ResolveContactImplByUserId(String contactReference, bool searchInCacheOnly)
        {
            logger.Debug("Received request for contact " + contactReference);
            Contact contact = null;
            int separatorIndex = contactReference.LastIndexOf("=");
            String reference = null;
            // Both branches search by user id; the branch only decides whether the text after the
            // last "=" is used instead of the whole string.
            if (separatorIndex <= 0)
            {
                contact = ResolveContactByUserId(contactReference, searchInCacheOnly);
            }
            else
            {
                reference = contactReference.Substring(separatorIndex + 1);
                contact = ResolveContactByUserId(reference, searchInCacheOnly);
            }
            // Here a null contact is still handed to Convert; a NullReferenceException from it is
            // logged as a warning and null is returned.
            ContactImpl cim = null;
            try
            {
                cim = ContactImpl.Convert(contact);
            }
            catch (NullReferenceException)
            {
                logger.Warn("Could not convert contact " + contactReference);
            }
            return cim;
        }

        /// <summary>
        /// Always searches beyond the cache and, like ResolveContact, accepts only a single match.
        /// </summary>
        public static Contact SearchForContact(String reference)
        {
            logger.Debug("Received request for contact " + reference);
            Contact contact = null;
            ServicesClient.Instance.ContactManager.Dispatcher.RunWithAccess(true, delegate
            {
                List<Contact> contacts = ServicesClient.Instance.ContactManager.SearchContacts(reference, 1, false);
                if ((contacts == null) || (contacts.Count != 1))
                {
                    logger.Debug("Contact " + reference + " not found");
                    return;
                }
                logger.Debug("Found contact by uri/email " + contact);
                contact = contacts[0];
                return;
            });
            return contact;
        }

        public static ContactImpl SearchForContactImpl(String reference)
        {
            logger.Debug("Received request for contact " + reference);
            // The reference is passed as given, with no "=" stripping.
            Contact contact = SearchForContact(reference);
            ContactImpl cim = null;
            try
            {
                cim = ContactImpl.Convert(contact);
            }
            catch (NullReferenceException)
            {
                logger.Warn("Could not convert contact " + reference);
            }
            return cim;
        }
    }
}
