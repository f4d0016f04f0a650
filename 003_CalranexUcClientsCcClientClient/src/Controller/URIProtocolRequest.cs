using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;

namespace Calranex.Uc.Clients.CcClient.Client.Controller
{
    /// <summary>
    /// Contains the request specified in a URI Protocol Request...
    /// </summary>
    public class URIProtocolRequest : DependencyObject
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Uri origUri = null;
        private URISchemeType schemeType = URISchemeType.Unknown;
        private DateTime requestTimestamp;
        /// <summary>
        /// Addresses that fail the JID check are kept here instead of being dropped, so callers can
        /// report them through InvalidURIAddresses.
        /// </summary>
        private Collection<string> validJIDAddress = new Collection<string>();
        private Collection<string> invalidAddresses = new Collection<string>();
        private Dictionary<string, string> queryParts = new Dictionary<string, string>();
        private ReadOnlyCollection<string> jidAddressList = null;
        private ReadOnlyCollection<string> invalidAddressList = null;
        private URIRequestValidity requestValidity = URIRequestValidity.Undetermined;
        /// <summary>
        /// Age limit in minutes. A request older than this is treated as expired, both when it is
        /// queued and again when it is processed.
        /// </summary>
        private const double cMaxRequestAge = 2;

        #region Public Properties
        /// <summary>
        /// The  URI Protocol String
        /// </summary>
        public Uri OrigUri
        {
            get { return origUri; }
            set { origUri = value; }
        }

        /// <summary>
        /// The Type of Request
        /// </summary>
        internal URISchemeType SchemeType
        {
            get { return schemeType; }
        }

        /// <summary>
        /// The Timestamp for the Request
        /// </summary>
        public DateTime RequestTimestamp
        {
            get { return requestTimestamp; }
        }

        /// <summary>
        /// List of valid addresses (users) for the request...
        /// </summary>
        public ReadOnlyCollection<string> JidAddressList
        {
            get
            {
                // The wrapper is built once and then reused. It is a live view over
                // validJIDAddress, so later changes to that collection still show through it.
                if ((jidAddressList == null) && (validJIDAddress != null))
                {
                    jidAddressList= new ReadOnlyCollection<string>(validJIDAddress);
                }

                return jidAddressList;
            }
        }

        /// <summary>
        /// List of invalid addresses (users) for the request...
        /// </summary>
        public ReadOnlyCollection<string> InvalidURIAddresses
        {
            get
            {
                if ((invalidAddressList == null) && (invalidAddresses != null))
                {
                    invalidAddressList = new ReadOnlyCollection<string>(invalidAddresses);
                }
                return invalidAddressList;
            }
        }

        /// <summary>
        /// List of query parts for the request...
        /// </summary>
        public IDictionary<string, string> QueryParts
        {
            get { return queryParts; }
        }

        

        /// <summary>
        /// The Validity of the request...
        /// </summary>
        public URIRequestValidity RequestValidity
        {
            get { return requestValidity; }
            set 
            { 
                requestValidity = value; 
            }
        }

        /// <summary>
        /// Indicates if the request is valid or not...
        /// </summary>
        public Boolean IsValid
        {
            get { return (requestValidity == URIRequestValidity.Valid); }
        }

        /// <summary>
        /// True if the request has expired; otherwise false...
        /// </summary>
        public Boolean IsExpired
        {
            get
            {
                // Starts as expired, so the request only counts as fresh when its age is strictly
                // below the limit. With a 2 minute limit, a request made 1:59 ago is fresh and one
                // made exactly 2:00 ago has expired.
                Boolean isExpired = true;

                TimeSpan expireTimeSpan = TimeSpan.FromMinutes(cMaxRequestAge);
                // Uses local time on both sides, so a change to the system clock can make a
                // request look older or younger than it really is.
                TimeSpan requestlifeTimeSpan = DateTime.Now - requestTimestamp;

                if (requestlifeTimeSpan < expireTimeSpan)
                {
                    isExpired = false;
                }

                return isExpired;
            }
        }
        #endregion Public Properties

        /// <summary>
        /// Normalize the URI String
        /// </summary>
        /// <param name="uriProtocol">URI Protocol String to Normalize</param>
        /// <returns>The Normalized URI</returns>
        private static string NormalizeProtocol(string uriProtocol)
        {
            string normalizedProtocol = String.Empty;
            if (!String.IsNullOrEmpty(uriProtocol))
            {
                normalizedProtocol = uriProtocol;

                // Double quotes, spaces and single quotes are trimmed because a link passed in on
                // a command line may arrive wrapped in quotes. Unescaping comes after trimming, so
                // escaped quotes inside the string are kept.
                char[] trimChars = new char[] { '"', ' ', '\'' };
                normalizedProtocol = normalizedProtocol.Trim(trimChars);
                normalizedProtocol = Uri.UnescapeDataString(normalizedProtocol);
            }
            return normalizedProtocol;
        }

        /// <summary>
        /// Parse the URI sent from Windows...
        /// </summary>
        /// <param name="uriProtocol">Sting containing the URI...</param>
        public URIProtocolRequest(string uriProtocol)
        {
            try
            {
                // The string is already unescaped before Uri sees it, and the parse steps unescape
                // the path and query again. A literal '%' in the input can therefore be decoded
                // twice.
                this.origUri = new Uri(NormalizeProtocol(uriProtocol));
                this.ParseUri();
            }
            catch (ArgumentNullException)
            {
                //There is no string, so we just have a null Uri....
            }
            catch (UriFormatException)
            {
                this.requestValidity = URIRequestValidity.InvalidFormat;
            }

            // The timestamp is set after parsing and on every path, including failed parses, so
            // the expiry check always has a time to compare against.
            this.requestTimestamp = DateTime.Now;
        }

        /// <summary>
        /// Return a String[] containing the JID Addresses for the request...
        /// </summary>
        /// <returns></returns>
        public string[] GetJidAddresses()
        {
            // Returns a copy, so callers cannot change the stored addresses. The result is an
            // empty array, not null, when there are no addresses.
            string[] addresses = null;

            if (validJIDAddress != null)
            {
                addresses = new string[validJIDAddress.Count];
                validJIDAddress.CopyTo(addresses, 0);
            }
            return addresses;
        }

        /// <summary>
        /// Parse the Uri Scheme
        /// </summary>
        private void ParseUriScheme()
        {
            if (origUri != null)
            {
                switch (origUri.Scheme)
                {
                    case "im":
                        {
                            this.schemeType = URISchemeType.im;
                            break;
                        }
                    // tel and mailto are recognised but rejected. The scheme type stays Unknown,
                    // and the validity set here stops any further parsing.
                    case "tel":
                    case "mailto":
                        {
                            this.requestValidity = URIRequestValidity.UnsupportedProtocol;
                            break;
                        }
                    default:
                        {
                            this.schemeType = URISchemeType.Unknown;
                            this.requestValidity = URIRequestValidity.UnknownProtocol;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Parse the Addresses...
        /// </summary>
        private void ParseAddresses()
        {
            if (origUri != null)
            {
                if (this.validJIDAddress == null)
                {
                    this.validJIDAddress = new Collection<string>();
                }
                this.validJIDAddress.Clear();

                // The path holds the address list, separated by commas. For example, "im:a@x,b@y"
                // gives "a@x" and "b@y". Blank entries are skipped, and entries that fail
                // validation go to invalidAddresses.
                String addresses = Uri.UnescapeDataString(origUri.AbsolutePath);
                addresses = addresses.Trim();
                if (!String.IsNullOrEmpty(addresses))
                {
                    String[] addressList = addresses.Split(',');
                    if (addressList != null)
                    {
                        foreach (string address in addressList)
                        {
                            string jidAddress = address.Trim();
                            if (!String.IsNullOrEmpty(jidAddress))
                            {
                                if (VerifyAddressIsValid(jidAddress))
                                {
                                    this.validJIDAddress.Add(jidAddress);
                                }
                                else if (this.invalidAddresses != null)
                                {
                                    this.invalidAddresses.Add(jidAddress);
                                }
                            }
                        }

                        if (this.validJIDAddress.Count > 0)
                        {
                            log.InfoFormat("The specified URI protocol string contains {0} valid addresses...", this.validJIDAddress.Count);
                        }
                        else
                        {
                            log.Error("The specified URI protocol string contains NO valid addresses...");
                            // A request counts as valid if at least one address passes. Invalid
                            // addresses are only logged and do not reject the request.
                            requestValidity = URIRequestValidity.NoAddresses;
                        }

                        if ((this.invalidAddresses != null) && (this.invalidAddresses.Count > 0))
                        {
                            log.WarnFormat("The specified URI protocol string contains {0} invalid addresses...", this.invalidAddresses.Count);
                        }
                    }
                    else
                    {
                        log.Error("No Addresses found in the specified URI protocol string...");
                        requestValidity = URIRequestValidity.NoAddresses;
                    }
                }
                else
                {
                    log.Error("No Addresses found in the specified URI protocol string...");
                    requestValidity = URIRequestValidity.NoAddresses;
                }
            }
        }
        
        /// <summary>
        /// Validate the JID Address...
        /// </summary>
        /// <param name="address">The Address to Validate</param>
        /// <returns>True if the address is valid; otherwise false</returns>
        private static bool VerifyAddressIsValid(string address)
        {
            Boolean isValid = false;
            if (!String.IsNullOrEmpty(address))
            {
                isValid = JidVerifier.check(address);
            }
            return isValid;
        }

        /// <summary>
        /// Parse the Query Parts...
        /// </summary>
        private void ParseQueryParts()
        {
            if (origUri != null)
            {
                if (this.queryParts == null)
                {
                    this.queryParts = new Dictionary<string, string>();
                }

                this.queryParts.Clear();

                String queriesStr = Uri.UnescapeDataString(origUri.Query);
                queriesStr = queriesStr.Trim();
                if (!String.IsNullOrEmpty(queriesStr))
                {
                    // The leading '?' of Query yields an empty first part, which ParseHeader
                    // rejects. Both '?' and '&' separate pairs.
                    String[] queries = queriesStr.Split('?', '&');
                    if (queries != null)
                    {
                        foreach (string query in queries)
                        {
                            string header = String.Empty;
                            string value = String.Empty;
                            if (ParseHeader(query, out header, out value))
                            {
                                // Add throws if the same key appears twice, such as
                                // "?body=a&body=b". ParseUri does not catch that exception, so it
                                // escapes the constructor.
                                this.queryParts.Add(header, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parse a Header part of a URI String...
        /// </summary>
        /// <param name="headerStr">String to parse</param>
        /// <param name="key">Key for the string</param>
        /// <param name="value">Value for the Key</param>
        /// <returns>True if succeeded; otherwise false</returns>
        private static Boolean ParseHeader(string headerStr, out string key, out string value)
        {
            Boolean success = false;
            key = String.Empty;
            value = String.Empty;

            if (!String.IsNullOrEmpty(headerStr))
            {
                // Splits at the first '=' only, so "body=a=b" gives the key "body" with the value
                // "a=b". A part with no '=' or an empty key is ignored.
                int indx = headerStr.IndexOf('=');
                if (indx >= 0)
                {
                    key = headerStr.Substring(0, indx);
                    // Keys are lowercased so that SubjectQueryPart and BodyQueryPart match
                    // "Subject" or "BODY". Values keep their case.
                    key = key.ToLowerInvariant();
                    value = headerStr.Substring(indx + 1);
                }

                if (!String.IsNullOrEmpty(key))
                {
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// The Subject Query Part
        /// </summary>
        public string SubjectQueryPart
        {
            get
            {
                string subject = null;
                if ((queryParts != null) && (queryParts.Count > 0))
                {
                    queryParts.TryGetValue("subject", out subject);
                }
                return subject;
            }
        }

        /// <summary>
        /// The Body Query Part
        /// </summary>
        public string BodyQueryPart
        {
            get
            {
                string body = null;
                if ((queryParts != null) && (queryParts.Count > 0))
                {
                    queryParts.TryGetValue("body", out body);
                }
                return body;
            }
        }

        /// <summary>
        /// Parse the URI String
        /// </summary>
        private void ParseUri()
        {
            // Each step runs only while the request is still Valid, and each failing step sets a
            // specific reason. The order is scheme, then addresses, then query.
            requestValidity = URIRequestValidity.Valid;

            if (requestValidity == URIRequestValidity.Valid)
            {
                this.ParseUriScheme();
            }

            if (requestValidity == URIRequestValidity.Valid)
            {
                this.ParseAddresses();
            }

            if (requestValidity == URIRequestValidity.Valid)
            {
                this.ParseQueryParts();
            }
        }
        
        /// <summary>
        /// URI as a string...
        /// </summary>
        /// <returns>URI as a string</returns>
        public override string ToString()
        {
            string uriStr = String.Empty;
            if (origUri != null)
            {
                uriStr = System.Uri.UnescapeDataString(origUri.AbsoluteUri);
            }
            return uriStr;
        }
    }
}
