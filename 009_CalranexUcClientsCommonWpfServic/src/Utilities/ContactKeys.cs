using System;
using System.Collections.Generic;
using System.Linq;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Methods to easily build and update a Contact
    /// </summary>
    public class ContactKeys
    {
        /// <summary>
        /// Logging instance.  This should always be Type-specific, not the base class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ContactKeys));

        #region Private Members

        private Uri uri;
        private string belvifenContactId;
        private string businessPhone;
        private string mobilePhone;
        private string homePhone;
        private string otherPhone;
        private string name;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Read-only; it can only be changed through SetUri, which logs the value.
        /// </summary>
        public Uri Uri { get { return uri; } }
        public string BelvifenContactId { get { return belvifenContactId; } set { belvifenContactId = value; } }
        public string BusinessPhone { get { return businessPhone; } set { businessPhone = value; } }
        public string MobilePhone { get { return mobilePhone; } set { mobilePhone = value; } }
        public string HomePhone { get { return homePhone; } set { homePhone = value; } }
        public string OtherPhone { get { return otherPhone; } set { otherPhone = value; } }
        public string Name { get { return name; } set { name = value; } }

        #endregion Public Properties

        #region Constructors
        public ContactKeys()
        { }

        public ContactKeys(NewContact newContact)
        {
            // Unlike the Contact constructor there is no null check here, so SetUri(Uri) logs the
            // null and stores it.
            SetUri(newContact.Uri);
            BusinessPhone = newContact.BusinessPhone;
            MobilePhone = newContact.MobilePhone;
            HomePhone = newContact.HomePhone;
            OtherPhone = newContact.OtherPhone;
            Name = newContact.DisplayName;
        }

        public ContactKeys(Contact contact)
        {
            if (contact.Uri != null)
            {
                SetUri(contact.Uri);
            }
            BelvifenContactId = contact.ContactId;
            BusinessPhone = contact.BusinessPhone;
            MobilePhone = contact.MobilePhone;
            HomePhone = contact.HomePhone;
            OtherPhone = contact.OtherPhone;
            Name = contact.DisplayName;
            
        }
        #endregion Constructors

        public override string ToString()
        {
            // BelvifenContactId is not included in this text.
            return string.Format(
                "ContactKeys Uri={0} BusinessPhone={1} MobilePhone={2} HomePhone={3} OtherPhone={4} Name={5}",
                this.Uri, this.BusinessPhone, this.MobilePhone, this.HomePhone, this.OtherPhone, this.Name
            );
        }

        /// <summary>
        /// Return all non-empty keys as a list of strings.
        /// </summary>
        /// <returns></returns>
        public Queue<String> ToSearchStrings()
        {
            Queue<string> strings = new Queue<string>();

            // The fixed order sets the queue order: Name first, then the phones. The Uri and
            // BelvifenContactId are never search strings.
            string[] array = new string[] { Name, BusinessPhone, MobilePhone, HomePhone, OtherPhone };

            foreach (string key in array)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    strings.Enqueue(key);
                }
            }
            return strings;
        }


        /// <summary>
        /// Sets the URI, logging whether it is well formed.
        /// <param name="uri">the Uri to set</param>
        /// </summary>
        public void SetUri(Uri uri)
        {
            if ((uri!=null) && (uri.IsWellFormedOriginalString()))
            {
                log.Debug("Set Uri starting with well formed Uri["+uri+"]");
            }
            else
            {
                log.Debug("Setting Uri - Uri is not well Formed or is null ");
                if (uri == null)
                {
                    log.Debug("Uri is null");
                }
                else if (!uri.IsWellFormedOriginalString())
                {
                    log.Debug("Setting Uri - Uri is not well Formed [" + uri.ToString() + "]");
                }
            }
                // The Uri is stored even when null or not well formed; the checks above only log.
                this.uri = uri ;
        }
        
        /// <summary>
        /// Tries to create a URI from a uriString and if successful sets the URI, otherwise does not.
        /// <param name="uriStr">the uriString to set</param>
        /// </summary>
        public void SetUri(string uriStr)
        {
            try
            {
                if (!string.IsNullOrEmpty(uriStr))
                {
                    log.Debug("Set Uri starting with uriStr =[" + uriStr + "]");
                }

                else
                {
                    log.Debug("Setting Uri starting with a null or empty uriStr");
                }
                try
                {
                    log.Debug("Setting Uri starting");
                    // A null uriStr throws NullReferenceException here, which the outer catch
                    // logs, leaving the current uri unchanged. A string starting with "+" becomes
                    // tel:, and any other string without a scheme gets sip:.
                    if (uriStr.StartsWith("sip:") || uriStr.StartsWith("tel:"))
                    {
                        this.uri = new Uri(uriStr);
                    }
                    else if (uriStr.StartsWith("+"))
                    {
                        this.uri = new Uri("tel:" + uriStr);
                    }
                    else
                    {
                        this.uri = new Uri("sip:" + uriStr);
                    }
                }
                catch (UriFormatException)
                {
                    log.Warn("Invalid URI found in SetUri, cannot set URI to " + uriStr);

                    log.Debug("Setting URI with sip prefix in SetUri [sip:" + uriStr + "]");
                    // Retries with a sip: prefix even if sip: was already tried. A second
                    // UriFormatException is logged by the outer catch and leaves the uri
                    // unchanged.
                    this.uri = new Uri("sip:" + uriStr);
                    log.Debug("Set Uri with sip prefix");
                }
            }
            catch(Exception e)
            {
                log.Error("cannot set URI", e);
            }
        }

        /// <summary>
        /// Convenience call to get whether we have a URI and/or any phone (contacts always have this)
        /// </summary>
        public bool IsEmpty
        {
            // BelvifenContactId is ignored, so keys holding only an id count as empty.
            get
            {
                if (!(string.IsNullOrEmpty(businessPhone)))
                {
                    return false;
                }
                if (!(string.IsNullOrEmpty(homePhone)))
                {
                    return false;
                }
                if (!(string.IsNullOrEmpty(mobilePhone)))
                {
                    return false;
                }
                if (!(string.IsNullOrEmpty(name)))
                {
                    return false;
                }
                if (!(string.IsNullOrEmpty(otherPhone)))
                {
                    return false;
                }
                if (!(uri == null ))
                {
                    return false;
                }
                
                return true;
            }
        }

    }
}
