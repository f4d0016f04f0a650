/*
 * Models one entry of the user's privacy list: an allow or block flag applied either to a contact
 * or to a whole domain. Items are built by callers from a contact, a domain or an address string,
 * or filled from presence service callback entries through Update. ConvertToAdaptorType turns them
 * back into service-client entries. Type decides which of Contact and Domain is meaningful.
 * Deriving from Freezable lets WPF clone items, which relies on CreateInstanceCore.
 */
using System;
using System.Windows;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents a single privacy list item.  IM Service uses this class to inform subscribers that an item in the user's privacy list was changed.
    /// </summary>
    public class PrivacyListItem : Freezable
    {
        #region Enums
        /// <summary>
        /// Privacy list item types.
        /// </summary>
        public enum PrivacyItemType
        {
            /// <summary>
            /// Item type is a contact.
            /// </summary>
            Contact,
            /// <summary>
            /// Item type is a domain.
            /// </summary>
            Domain,
        }
        #endregion Enums

        #region Props
        /// <summary>
        /// True when the entry allows the contact or domain, false when it blocks it; defaults to
        /// false.
        /// </summary>
        public Boolean Allow
        {
            get { return (Boolean)GetValue(AllowProperty); }
            private set { SetValue(AllowPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey AllowPropertyKey =
                    DependencyProperty.RegisterReadOnly("Allow", typeof(Boolean), typeof(PrivacyListItem),
                        new UIPropertyMetadata(false));
        public static readonly DependencyProperty AllowProperty = AllowPropertyKey.DependencyProperty;

        public String Domain
        {
            get { return (String)GetValue(DomainProperty); }
            private set { SetValue(DomainPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey DomainPropertyKey =
                    DependencyProperty.RegisterReadOnly("Domain", typeof(String), typeof(PrivacyListItem),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty DomainProperty = DomainPropertyKey.DependencyProperty;

        public PrivacyItemType Type
        {
            get { return (PrivacyItemType)GetValue(TypeProperty); }
            private set { SetValue(TypePropertyKey, value); }
        }
        /// <summary>
        /// The default metadata value is PrivacyItemType.Contact, the enum's zero value.
        /// </summary>
        private static readonly DependencyPropertyKey TypePropertyKey =
                    DependencyProperty.RegisterReadOnly("Type", typeof(PrivacyItemType), typeof(PrivacyListItem),
                        new UIPropertyMetadata(PrivacyItemType.Contact));
        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;

        public Contact Contact
        {
            get { return (Contact)GetValue(ContactProperty); }
            private set { SetValue(ContactPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey ContactPropertyKey =
                    DependencyProperty.RegisterReadOnly("Contact", typeof(Contact), typeof(PrivacyListItem),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty ContactProperty = ContactPropertyKey.DependencyProperty;

        #endregion

        #region Constructors

        /// <summary>
        /// For a contact the address is treated as a URI: a known contact with that URI is reused,
        /// otherwise a new Contact for the client is made holding only the URI. For a domain the
        /// address is stored as is. client must be non-null for contact items, since its
        /// ContactManager is read.
        /// </summary>
        public PrivacyListItem(Boolean allow, String address, PrivacyItemType type, ServicesClient client)
        {
            Allow = allow;
            Type = type;

            if (Type == PrivacyItemType.Contact)
            {
                Contact = client.ContactManager.GetContactByUri(address);
                if (Contact == null)
                {
                    Contact = new Contact(client);
                    Contact.Uri = address;
                }
            }
            else if (Type == PrivacyItemType.Domain)
            {
                Domain = address;
            }
        }

        /// <summary>
        /// Initializes a new instance of privacy list domain item.
        /// </summary>
        public PrivacyListItem(Boolean allow, String domain, ServicesClient client)
        {
            Allow = allow;
            Type = PrivacyItemType.Domain;
            Domain = domain;
        }

        /// <summary>
        /// Initializes a new instance of privacy list contact item.
        /// </summary>
        public PrivacyListItem(Boolean allow, Contact contact, ServicesClient client)
        {
            Allow = allow;
            Type = PrivacyItemType.Contact;
            Contact = contact;
        }

        /// <summary>
        /// Leaves every property at its default: Contact type, not allowed, no contact or domain.
        /// Used by CreateInstanceCore.
        /// </summary>
        internal PrivacyListItem()
        {
        }

        #endregion Constructors

        #region Internal constructors
        internal PrivacyListItem(Adaptor.CallbackListeners.PresenceService.PrivacyEntry adaptorItem, ServicesClient client)
        {
            Update(adaptorItem, client);
        }
        #endregion

        #region Internal conversion and updating

        /// <summary>
        /// Allow is set first, then the type; an unknown entry type makes Convert throw, leaving
        /// Allow already updated. value is read as a contact id or a domain name, and the property
        /// of the other type is not cleared.
        /// </summary>
        internal void Update(Adaptor.CallbackListeners.PresenceService.PrivacyEntry adaptorItem, ServicesClient client)
        {
            Allow = adaptorItem.allowed;
            Type = Convert(adaptorItem.privacyEntryType);

            if (Type == PrivacyItemType.Contact)
            {
                // Unlike the address constructor, this looks the contact up by contact id and
                // creates no new Contact.
                Contact = client.ContactManager.GetContactByContactId(adaptorItem.value);
            }
            else if (Type == PrivacyItemType.Domain)
            {
                Domain = adaptorItem.value;
            }
        }

        /// <summary>
        /// Any value besides CONTACT_ID and DOMAIN raises ArgumentException.
        /// </summary>
        internal static PrivacyItemType Convert(Adaptor.CallbackListeners.PresenceService.PrivacyEntryType adaptorType)
        {
            switch (adaptorType)
            {
                case Adaptor.CallbackListeners.PresenceService.PrivacyEntryType.CONTACT_ID:
                    return PrivacyItemType.Contact;

                case Adaptor.CallbackListeners.PresenceService.PrivacyEntryType.DOMAIN:
                    return PrivacyItemType.Domain;

                default:
                    throw new ArgumentException("Unexpected privacy type");
            }
        }

        /// <summary>
        /// The reverse mapping, to the separate service-client enum used when sending entries.
        /// </summary>
        internal static Adaptor.ServiceClients.PresenceService.PrivacyEntryType Convert(PrivacyItemType type)
        {
            switch (type)
            {
                case PrivacyItemType.Contact:
                    return Adaptor.ServiceClients.PresenceService.PrivacyEntryType.CONTACT_ID;
                case PrivacyItemType.Domain:
                    return Adaptor.ServiceClients.PresenceService.PrivacyEntryType.DOMAIN;
                default:
                    throw new ArgumentException("Unexpected privacy type");
            }
        }
        /// <summary>
        /// For a contact item Contact must be non-null, because its ContactId becomes the entry
        /// value; a domain item sends the domain string.
        /// </summary>
        internal Adaptor.ServiceClients.PresenceService.PrivacyEntry ConvertToAdaptorType()
        {
            Adaptor.ServiceClients.PresenceService.PrivacyEntry entry = new Adaptor.ServiceClients.PresenceService.PrivacyEntry();
            entry.allowed = Allow;
            if (Type == PrivacyItemType.Contact)
            {
                entry.value = Contact.ContactId;
            }
            else if (Type == PrivacyItemType.Domain)
            {
                entry.value = Domain;
            }
            entry.privacyEntryType = Convert(Type);
            return entry;
        }

        /// <summary>
        /// Keeps order and length, so entries[i] always corresponds to items[i]; an empty array
        /// gives an empty array.
        /// </summary>
        internal static Adaptor.ServiceClients.PresenceService.PrivacyEntry[] ConvertToAdaptorType(PrivacyListItem[] items)
        {
            Adaptor.ServiceClients.PresenceService.PrivacyEntry[] entries = new Adaptor.ServiceClients.PresenceService.PrivacyEntry[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                entries[i] = items[i].ConvertToAdaptorType();
            }
            return entries;
        }
        #endregion Internal conversion and updating

        #region Internal operations

        /// <summary>
        /// Saves a contact that reports IsCopy and replaces Contact with the object Save returns;
        /// domain items and items without a contact stay unchanged.
        /// </summary>
        internal void CommitContact()
        {
            if (Type == PrivacyItemType.Contact && Contact != null && Contact.IsCopy)
            {
                Contact = Contact.Save();
            }
        }

        #endregion Internal operations

        #region Overriden methods

        /// <summary>
        /// Freezable calls this for a blank object when cloning, then copies the property values
        /// into it.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new PrivacyListItem();
        }

        #endregion
    }
}
