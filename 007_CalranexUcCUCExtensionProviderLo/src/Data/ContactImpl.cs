/*
 * Holds one contact as extension-provider clients see it and converts contacts in both directions
 * with the wpf services Contact. Convert(Contact) reads the source inside the ServicesClient
 * dispatcher's RunWithAccess delegate, rejects contacts that have neither an email address nor a
 * uri, picks a sign-in name from those two, and converts presence through PresenceStateImpl.
 * Convert(IContact) builds a new services Contact and puts the sign-in name into its Uri. The
 * internal ContactId is set only by Convert(Contact), and ContactGroupImpl uses it to find the
 * live contact.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Data {
    using System;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using log4net;

    public class ContactImpl : ICUCExtensionProviderLib.IContact
    {

        private static ILog logger = LogManager.GetLogger(typeof(ContactImpl));
        
        /// <summary>
        /// Null for contacts made by either constructor, because only Convert(Contact) fills it;
        /// group add or remove calls need it to locate the live contact.
        /// </summary>
        internal String ContactId {
            get;
            set;
        }

        public String FriendlyName {
            get;
            set;
        }

        public String HomeNumber {
            get;
            set;
        }

        public String MobileNumber {
            get;
            set;
        }        

        public String OtherNumber {
            get;
            set;
        }

        public object PresenceProperties {
            get;
            set;
        }                

        public String SigninName {
            get;
            set;
        }        

        public String WorkNumber {
            get;
            set;
        }
        
        #region constructors
        /// <summary>
        /// Constructor for a contact that is creatable in VDI
        /// </summary>
        public ContactImpl(){            
        }

        /// <summary>
        /// Copies every public value from the interface object but leaves ContactId null.
        /// </summary>
        public ContactImpl(ICUCExtensionProviderLib.IContact iContact){
            FriendlyName = iContact.FriendlyName;
            HomeNumber = iContact.HomeNumber;
            MobileNumber = iContact.MobileNumber;
            OtherNumber = iContact.OtherNumber;
            PresenceProperties = iContact.PresenceProperties;
            SigninName = iContact.SigninName;
            WorkNumber = iContact.WorkNumber;
        }
        #endregion

        /// <summary>
        /// Converts from wpf Services contact to extension provider contact
        /// </summary>
        /// <param name="contact">The contact to convert</param>
        /// <returns>Returns the representation of the extension provider convert</returns>
        public static ContactImpl Convert(Contact contact)
        {
            // A null contact converts to null rather than throwing.
            if (contact == null)
            {
                return null;
            }

            try
            {
                logger.Info("Converting contact");
                ContactImpl extensionProviderContact = new ContactImpl();
                // The delegate fills the instance created above, which is returned after
                // RunWithAccess finishes.
                ServicesClient.Instance.Dispatcher.RunWithAccess(true, delegate()
                    {
                        // check to make sure that we have data in the contacts we want
                        if (string.IsNullOrEmpty(contact.EmailAddress) && string.IsNullOrEmpty(contact.Uri))
                        {
                            logger.Debug("Contact URI and EmailAddress are both null cannot convert - contact display name is " + contact.DisplayName);
                            // ContactsImpl catches NullReferenceException from this method and
                            // skips the contact, so this exception type is how a contact without
                            // email or uri is dropped from a list.
                            throw new NullReferenceException("Cannot convert - both URI and Email are null");
                        }

                        extensionProviderContact.ContactId = contact.ContactId;
                        extensionProviderContact.FriendlyName = contact.DisplayName;
                        extensionProviderContact.HomeNumber = contact.HomePhone;
                        extensionProviderContact.MobileNumber = contact.MobilePhone;
                        extensionProviderContact.OtherNumber = contact.OtherPhone;

                        if (string.IsNullOrEmpty(contact.EmailAddress))
                        {
                            logger.Debug("Contact email address is null - setting signin name to uri " + contact.Uri);
                            extensionProviderContact.SigninName = contact.Uri;
                        }
                        else
                            if (string.IsNullOrEmpty(contact.Uri))
                            {
                                logger.Debug("Contact uri is null - setting signin name to email address " + contact.EmailAddress);
                                extensionProviderContact.SigninName = contact.EmailAddress;
                            }
                            else
                                if (!string.IsNullOrEmpty(contact.EmailAddress) && !string.IsNullOrEmpty(contact.Uri))
                                {
                                    logger.Debug("Both URI and Email have values - doing comparison of " + contact.Uri + " and " + contact.EmailAddress);
                                    // Upper-casing both sides makes the comparison ignore case.
                                    if (contact.Uri.ToUpper().CompareTo(contact.EmailAddress.ToUpper()) != 0)
                                    {
                                        logger.Debug("uri and email are different - using email address");
                                        extensionProviderContact.SigninName = contact.EmailAddress;
                                    }
                                    else
                                    {
                                        logger.Debug("uri and email are the same - using uri");
                                        extensionProviderContact.SigninName = contact.Uri;
                                    }
                                }

                        extensionProviderContact.WorkNumber = contact.BusinessPhone;
                        // PresenceStateImpl.Convert reads presence.CustomMessage at once, so a
                        // contact whose Presence is null fails here.
                        extensionProviderContact.PresenceProperties = PresenceStateImpl.Convert(contact.Presence);
                    });                
                logger.Info("Returning converted contact");
                return extensionProviderContact;
            }catch (Exception e){
                logger.Info("Contact.convert exception", e);
                // Conversion failures are logged at Info level and then passed on to the caller.
                throw e;                
            }
        }

        /// <summary>
        /// Converts from extension provider contact to wpf Service contact
        /// </summary>
        /// <param name="interopContact">the contact to convert</param>
        /// <returns>the contact that represents the wpf Services contact</returns>
        public static Contact Convert(ICUCExtensionProviderLib.IContact interopContact){
            try {
                logger.Info("Converting contact");

                // Only the display name, phone numbers, sign-in name (as Uri) and work number are
                // carried across; presence and ContactId are not set on the new Contact.
                Contact contact = new Contact(ServicesClient.Instance);
                contact.DisplayName = interopContact.FriendlyName;
                contact.HomePhone = interopContact.HomeNumber;
                contact.MobilePhone = interopContact.MobileNumber;
                contact.OtherPhone = interopContact.OtherNumber;                
                contact.Uri = interopContact.SigninName;
                contact.BusinessPhone = interopContact.WorkNumber;             

                logger.Info("Returning converted contact");
                return contact;
            }catch(Exception e) {
                logger.Info("Contact.convert exception", e);                
                throw e;
            }         
        }
    }
}
