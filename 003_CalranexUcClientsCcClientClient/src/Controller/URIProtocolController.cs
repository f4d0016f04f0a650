/*
 * Parses URI protocol requests handed to the client, such as an im: link naming one or more chat
 * addresses, and starts an instant message conversation with those addresses once the user's
 * session is running. URIProtocolRequest normalizes the string, builds a Uri, and then reads the
 * scheme, the addresses and the query parts in turn, stopping at the first step that marks the
 * request not valid. URIProtocolController keeps a queue of up to five valid, unexpired requests.
 * Requests that arrive before the session service reports startup wait in that queue, run in
 * arrival order once startup completes, and are discarded on logout. Start must be called for the
 * session events to drive this, and Dispose unhooks them.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using System.Collections.ObjectModel;

namespace Calranex.Uc.Clients.CcClient.Client.Controller
{

    /// <summary>
    /// Contains the request specified in a URI Protocol Request...
    /// </summary>
    public class URIProtocolRequest : DependencyObject
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stays null when the string could not be turned into a Uri, and each parse step and
        /// ToString checks for that before using it.
        /// </summary>
        private Uri origUri = null;
        /// <summary>
        /// Set to im only for an im: URI; tel:, mailto: and every other scheme leave it Unknown, so
        /// ExecuteURIProtocolAction takes no action for them.
        /// </summary>
        private URISchemeType schemeType = URISchemeType.Unknown;
        /// <summary>
        /// Set at the end of the constructor, after parsing, and IsExpired measures the request's
        /// age from this moment.
        /// </summary>
        private DateTime requestTimestamp;
        /// <summary>
        /// Holds the addresses that passed VerifyAddressIsValid, in the order they appear in the
        /// URI.
        /// </summary>
        private Collection<string> validJIDAddress = new Collection<string>();
        /// <summary>
        /// Holds the addresses that failed the check. They are used only for logging and
        /// InvalidURIAddresses, and they affect validity only when no valid address remains.
        /// </summary>
        private Collection<string> invalidAddresses = new Collection<string>();
        /// <summary>
        /// Maps lower-case header names from the URI query to their values.
        /// </summary>
        private Dictionary<string, string> queryParts = new Dictionary<string, string>();
        /// <summary>
        /// These wrappers are created on the first read of the list properties and then reused.
        /// </summary>
        private ReadOnlyCollection<string> jidAddressList = null;
        private ReadOnlyCollection<string> invalidAddressList = null;
        /// <summary>
        /// If no parse step runs, this stays Undetermined. Only Valid counts as valid, so such a
        /// request is never queued.
        /// </summary>
        private URIRequestValidity requestValidity = URIRequestValidity.Undetermined;
        /// <summary>
        /// The largest age, in minutes, that a request may reach before IsExpired reports it as
        /// expired.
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
                // The wrapper is built once and is a live view over the list, so addresses added
                // by a later ParseAddresses call still show through it.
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
            // Returns the live dictionary, not a copy, so changes made by a caller alter the
            // parsed parts.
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
            // Every state other than Valid, Undetermined included, counts as not valid.
            get { return (requestValidity == URIRequestValidity.Valid); }
        }

        /// <summary>
        /// True if the request has expired; otherwise false...
        /// </summary>
        public Boolean IsExpired
        {
            get
            {
                Boolean isExpired = true;

                TimeSpan expireTimeSpan = TimeSpan.FromMinutes(cMaxRequestAge);
                TimeSpan requestlifeTimeSpan = DateTime.Now - requestTimestamp;

                // The comparison is strictly less-than, so with the two-minute limit a request 119
                // seconds old is not expired, while one exactly 120 seconds old is.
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
            // Null or empty input produces an empty string, which the Uri constructor rejects with
            // UriFormatException, so the request ends up InvalidFormat.
            string normalizedProtocol = String.Empty;
            if (!String.IsNullOrEmpty(uriProtocol))
            {
                normalizedProtocol = uriProtocol;

                // Only leading and trailing double quotes, spaces and single quotes are stripped,
                // so a quoted argument like "im:user@host" becomes im:user@host.
                char[] trimChars = new char[] { '"', ' ', '\'' };
                normalizedProtocol = normalizedProtocol.Trim(trimChars);
                // The whole string is unescaped before it goes to Uri, so %20 turns into a space;
                // the later parse steps unescape the Uri parts a second time.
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
                // ParseUri runs only if the Uri was built. A format error skips all parsing and
                // leaves the scheme, addresses and query parts empty.
                this.origUri = new Uri(NormalizeProtocol(uriProtocol));
                this.ParseUri();
            }
            catch (ArgumentNullException)
            {
                //There is no string, so we just have a null Uri....
            }
            catch (UriFormatException)
            {
                // InvalidFormat makes IsValid false, so AddRequest refuses the request and logs it
                // as invalid.
                this.requestValidity = URIRequestValidity.InvalidFormat;
            }

            // The timestamp is taken even when parsing failed, so every request has one for
            // IsExpired.
            this.requestTimestamp = DateTime.Now;
        }

        /// <summary>
        /// Return a String[] containing the JID Addresses for the request...
        /// </summary>
        /// <returns></returns>
        public string[] GetJidAddresses()
        {
            // Returns a fresh copy, so a caller can change the array without affecting the
            // request's address list.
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
                // Uri.Scheme is always lower-case, so IM: and im: both match the first case.
                switch (origUri.Scheme)
                {
                    case "im":
                        {
                            this.schemeType = URISchemeType.im;
                            break;
                        }
                    case "tel":
                    case "mailto":
                        {
                            // These schemes are recognized but not handled; marking them here
                            // stops ParseUri before it reads any addresses.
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
                // Cleared first so that a repeated parse starts from an empty set of valid
                // addresses.
                this.validJIDAddress.Clear();

                // For an im: URI the path holds the address part, so im:a@x,b@y gives a@x,b@y,
                // which is then split on the commas.
                String addresses = Uri.UnescapeDataString(origUri.AbsolutePath);
                addresses = addresses.Trim();
                if (!String.IsNullOrEmpty(addresses))
                {
                    String[] addressList = addresses.Split(',');
                    if (addressList != null)
                    {
                        foreach (string address in addressList)
                        {
                            // Each entry is trimmed and empty entries are skipped, so "a@x, ,b@y"
                            // yields a@x and b@y, and each of those is checked.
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
                            // With no valid address the request becomes NoAddresses even when
                            // invalid ones were found, and ParseUri then skips ParseQueryParts.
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
                // JidVerifier.check alone decides whether an address is valid; null or empty input
                // never reaches it.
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

                // Uri.Query keeps its leading '?', so splitting on '?' and '&' gives an empty
                // first entry, which ParseHeader rejects. For ?subject=Hi&body=Yo the entries are
                // "", "subject=Hi" and "body=Yo". Unescaping happens before the split, so an
                // encoded & inside a value also acts as a separator.
                String queriesStr = Uri.UnescapeDataString(origUri.Query);
                queriesStr = queriesStr.Trim();
                if (!String.IsNullOrEmpty(queriesStr))
                {
                    String[] queries = queriesStr.Split('?', '&');
                    if (queries != null)
                    {
                        foreach (string query in queries)
                        {
                            string header = String.Empty;
                            string value = String.Empty;
                            if (ParseHeader(query, out header, out value))
                            {
                                // If the same key appears twice, such as "?body=a&body=b", the
                                // last value is kept.
                                this.queryParts[header] = value;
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
                // The string is split at the first '=' only, so "Body=a=b" gives the key body and
                // the value a=b. A part with no '=', or one that starts with '=', has an empty key
                // and is rejected.
                int indx = headerStr.IndexOf('=');
                if (indx >= 0)
                {
                    key = headerStr.Substring(0, indx);
                    // Keys are lower-cased so that SubjectQueryPart and BodyQueryPart find them
                    // whatever case the URI used; values keep their original case.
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
                // Returns null when there is no subject part, and an empty string when the part
                // was written as "subject=".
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
            // Starting from Valid lets each step run only while no earlier step has marked the
            // request otherwise, so the state set by the first failing step is the one kept.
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
                // Unescaped so that log lines show readable addresses; the result is empty when no
                // Uri was built.
                uriStr = System.Uri.UnescapeDataString(origUri.AbsoluteUri);
            }
            return uriStr;
        }
    }

    /// <summary>
    /// Contoller that services URI Protool Requests such as im:, mailto:, tel:, etc... 
    /// </summary>
    public sealed class URIProtocolController : DependencyObject, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static URIProtocolController instance = null;
        /// <summary>
        /// False until the session service reports startup, and false again after logout. While it
        /// is false, requests are queued instead of run.
        /// </summary>
        private Boolean isServiceRunning = false;
        /// <summary>
        /// Holds valid, unexpired requests in arrival order. It never grows past
        /// cMaxQueuedRequests, because AddRequest drops the oldest entry before adding a new one.
        /// </summary>
        private ObservableCollection<URIProtocolRequest> ProtocolRequestQueue = new ObservableCollection<URIProtocolRequest>();
        private const int cMaxQueuedRequests = 5;

        /// <summary>
        /// Indicate if the service is running or not...
        /// </summary>
        public Boolean IsServiceRunning
        {
            get
            {
                return isServiceRunning;
            }

            set
            {
                // Setting this from outside changes whether AddRequest and
                // ProcessAllRequestsInQueue run requests, without any session event taking place.
                isServiceRunning = value;
            }
        }

        /// <summary>
        /// Return the Singleton instance for the controller...
        /// </summary>
        public static URIProtocolController Instance
        {
            get
            {
                lock (typeof(URIProtocolController))
                {
                    if (instance == null)
                    {
                        instance = new URIProtocolController();
                    }
                    return instance;
                }
            }
        }
        #region Constructor(s)
        /// <summary>
        /// Private Constructor for the Singleton Instance of the Controller...
        /// </summary>
        private URIProtocolController()
        {
        }

        /// <summary>
        /// Start the Controller...
        /// </summary>
        public void Start()
        {
            //Register for the Services started event...
            if (ServiceLocator.Instance.SessionService != null)
            {
                // Unless these handlers are attached, isServiceRunning stays false and queued
                // requests never run. If the session service is null here, nothing is attached.
                ServiceLocator.Instance.SessionService.ServiceStartupCompleted += new Action(OnServiceStartupCompleted);
                ServiceLocator.Instance.SessionService.LoggedOut += new Action<bool>(OnLoggedOut);
            }
        }       
        #endregion Constructor(s)
        #region Event Handlers
        /// <summary>
        /// Event handler for OnServiceStartupCompleted
        /// </summary>
        private void OnServiceStartupCompleted()
        {
            //Indicate that the service is running...
            this.isServiceRunning = true;

            //Check the requests...
            if ((this.ProtocolRequestQueue != null) && (this.ProtocolRequestQueue.Count > 0))
            {
                // Requests queued while the service was down run now, in arrival order. Any that
                // have passed two minutes by this point are dropped with a log line.
                log.InfoFormat("The URL Protocol Handler Queue contains {0} offline requests... Processing those requests now...", this.ProtocolRequestQueue.Count);
                ProcessAllRequestsInQueue();
            }
        }

        /// <summary>
        /// Event handler for OnLoggedOut
        /// </summary>
        /// <param name="logoutWasAutomatic">Indicates that the user has logged out..</param>
        private void OnLoggedOut(bool logoutWasAutomatic)
        {
            //Indicate that the service is not running...
            this.isServiceRunning = false;

            //Check the requests...
            if ((this.ProtocolRequestQueue != null) && (this.ProtocolRequestQueue.Count > 0))
            {
                log.InfoFormat("The URL Protocol Handler Queue is being shutdown... The remaining [{0}] queued requests will be removed...", this.ProtocolRequestQueue.Count);
                // Requests left over from before logout are discarded rather than run after the
                // next login.
                lock (ProtocolRequestQueue)
                {
                    ProtocolRequestQueue.Clear();
                }
            }
        }         
        #endregion Event Handlers
        #region Request Processing
        /// <summary>
        /// Add the Request to the Queue
        /// </summary>
        /// <param name="request">Request to Add</param>
        /// <returns>True if the Request is added to the Queue; otherwise false</returns>
        public Boolean AddRequest(string request)
        {
            Boolean wasAdded = false;

            if (!String.IsNullOrEmpty(request))
            {
                // The string is parsed here, so a malformed, unsupported or address-less request
                // is rejected at once and never queued.
                wasAdded = this.AddRequest(new URIProtocolRequest(request));
                
                // When the service is running, the whole queue runs immediately, this request
                // included; otherwise the request waits for OnServiceStartupCompleted.
                if (wasAdded && this.IsServiceRunning)
                {
                    //We were able to ad the request to the queue, and the ServiceLocator IS running... So Process the items...
                    this.ProcessAllRequestsInQueue();
                }
            }
            else
            {
                log.Warn("Failed to Add URI Request to Queue... The request specified was empty...");
            }

            return wasAdded;
        }

        /// <summary>
        /// Add the Request to the Queue
        /// </summary>
        /// <param name="request">Request to Add</param>
        /// <returns>True if the Request is added to the Queue; otherwise false</returns>
        public Boolean AddRequest(URIProtocolRequest request)
        {
            Boolean wasAdded = false;

            if (request != null)
            {
                if (request.IsValid)
                {
                    if (!request.IsExpired)
                    {
                        if (this.ProtocolRequestQueue != null)
                        {
                            lock (ProtocolRequestQueue)
                            {
                                // With five requests already queued, a sixth removes the oldest at
                                // index 0 and is then appended, so the queue still holds five.
                                if (this.ProtocolRequestQueue.Count == cMaxQueuedRequests)
                                {
                                    this.ProtocolRequestQueue.RemoveAt(0);
                                }

                                this.ProtocolRequestQueue.Add(request);
                            }

                            log.InfoFormat("The URI Protocol Request [{0}] was added to the URI Protocol Queue...", request.ToString());
                            wasAdded = true;                            
                        }
                    }
                    else
                    {
                        log.WarnFormat("Failed to Add URI Request to Queue... The request [{0}] has expired...", request.ToString());
                    }
                }
                else
                {
                    log.WarnFormat("Failed to Add URI Request to Queue... The request [{0}] is invalid...", request.ToString());
                }
            }
            else
            {
                log.Warn("Failed to Add URI Request to Queue... The request specified was null...");
            }

            return wasAdded;
        }

        /// <summary>
        /// Log the reason why the URI Protocol Request is being dropped...
        /// </summary>
        /// <param name="request">URI Protocol Request</param>
        private static void LogDropRequestReason(URIProtocolRequest request)
        {
            // Expiry is checked first, so a request that is both expired and invalid is logged as
            // expired.
            if (request != null)
            {
                //Check if the request expired...
                if (request.IsExpired)
                {
                    URIProtocolController.log.InfoFormat("URIProtocol Request [{0}] was dropped because it has expired...", request.ToString());
                    return;
                }
                else if (!request.IsValid)
                {
                    switch (request.RequestValidity)
                    {
                        case URIRequestValidity.InvalidFormat:
                            {
                                URIProtocolController.log.InfoFormat("URIProtocol Request [{0}] was dropped because it had an invalid format...", request.ToString());
                                break;
                            }
                        case URIRequestValidity.UnsupportedProtocol:
                        case URIRequestValidity.UnknownProtocol:
                            {
                                URIProtocolController.log.InfoFormat("URIProtocol Request [{0}] was dropped because it contained an unknown or unsupported protocol...", request.ToString());
                                break;
                            }
                        case URIRequestValidity.NoAddresses:
                            {
                                URIProtocolController.log.InfoFormat("URIProtocol Request [{0}] was dropped because it did not contain any valid addresses...", request.ToString());
                                break;
                            }
                        default:
                            {
                                URIProtocolController.log.InfoFormat("URIProtocol Request [{0}] was dropped for an undetermined reason....", request.ToString());
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Process All Requests in the Queue
        /// </summary>
        public Boolean ProcessAllRequestsInQueue()
        {
            Boolean successfullyProcessedAll = false;

            // When the service is not running, nothing is processed, the queue is left intact and
            // the method returns false.
            if (this.isServiceRunning && (ProtocolRequestQueue != null)) 
            {
                foreach (URIProtocolRequest request in this.ProtocolRequestQueue)
                {
                    if (request != null)
                    {
                        this.ProcessQueueRequest(request);
                    }
                }
                
                //Now, clear the Queue out...
                this.ProtocolRequestQueue.Clear();
                // The queue is cleared after the loop, so each queued request has been passed to
                // ProcessQueueRequest exactly once.
                successfullyProcessedAll = true;
            }

            return successfullyProcessedAll;
        }

        /// <summary>
        /// Process the request...
        /// </summary>
        /// <param name="request">URI Protocol Request to Queue</param>
        /// <returns>True if successfully Queued; otherwise false</returns>
        public Boolean ProcessQueueRequest(URIProtocolRequest request)
        {
            Boolean success = true;

            if (this.isServiceRunning)
            {
                if (request != null)
                {
                    // Expiry is checked again because a request may have passed two minutes while
                    // it waited in the queue.
                    if (request.IsValid && !request.IsExpired)
                    {
                        ExecuteURIProtocolAction(request);
                    }
                    else
                    {
                        URIProtocolController.LogDropRequestReason(request);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Execute the Specified Actioin...
        /// </summary>
        /// <param name="request">URI Protocol Request to Execute...</param>
        /// <returns>True if the request was processed; otherwise false</returns>
        private static Boolean ExecuteURIProtocolAction(URIProtocolRequest request)
        {
            Boolean processed = false;

            // The request runs only when a session service exists and the user is logged in;
            // otherwise it is logged and not retried.
            if (ServiceLocator.Instance.SessionService != null)
            {
                if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
                {
                    if (request != null)
                    {
                        // Only im: requests lead to an action; every other scheme falls through
                        // and nothing is done.
                        switch (request.SchemeType)
                        {
                            case URISchemeType.im:
                                {
                                    URIProtocolController.ExecuteInstantMessageAction(request);
                                    break;
                                }
                            default:
                            case URISchemeType.Unknown:
                                {
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    log.WarnFormat("Unable to process URI Protocol request [{0}]... User is not current logged in...", request.ToString());
                }
            }
            else
            {
                log.WarnFormat("Unable to process URI Protocol request [{0}]... Session Service is not available...", request.ToString());
            }

            return processed;
        }

        /// <summary>
        /// Check if Instant Messaging is Available for the specified URI Protocol Request...
        /// </summary>
        /// <param name="request">URI Protocol Request to Check</param>
        /// <returns>True if Instant Messaging is Available; otherwise false...</returns>
        public static Boolean IsInstantMessagingAvailable(URIProtocolRequest request)
        {
            Boolean success = false;

            if ((request != null) && (request.SchemeType == URISchemeType.im))
            {
                if (ServicesClient.Instance.ConversationManager != null)
                {
                    if (ServicesClient.Instance.ConversationManager.Capabilities != null)
                    {
                        // More than one address calls for ad hoc group chat, while a single
                        // address calls for person-to-person messaging.
                        if (request.JidAddressList.Count > 1)
                        {
                            if (!ServicesClient.Instance.ConversationManager.Capabilities.AdHocGroupChat)
                            {
                                URIProtocolController.log.WarnFormat("Group Chat Capabilities were not available while process URI Protocol request [{0}]", request.ToString());
                            }
                        }
                        else
                        {
                            if (!ServicesClient.Instance.ConversationManager.Capabilities.P2PInstantMessaging)
                            {
                                URIProtocolController.log.WarnFormat("Instant Message Chat Capabilities were not available while process URI Protocol request [{0}]", request.ToString());
                            }
                        }
                    }
                    // Missing capabilities only add a warning. Any im request with a conversation
                    // manager gets true, and when the capabilities object is null no capability
                    // check runs at all.
                    success = true;
                }
            }

            return success; 
        }

        /// <summary>
        /// Process the IM URI Protocol Request
        /// </summary>
        /// <param name="request">URI Protocol Request to Process</param>
        /// <returns>True if the request was executed; otherwise false</returns>
        private static Boolean ExecuteInstantMessageAction(URIProtocolRequest request)
        {
            Boolean processed = false;

            if (URIProtocolController.IsInstantMessagingAvailable(request))
            {
                //Check the number of users...
                string[] addresses = request.GetJidAddresses();
                // An empty address list starts nothing. Otherwise the copied address array is
                // passed to ConversationHelper.StartSyncIMConversation through the services
                // client's dispatcher, whether the conversation has one address or several.
                if ((addresses != null) && (addresses.Length > 0))
                {
                    if (addresses.Length == 1)
                    {
                        log.Info("Attempting to start a person to person chat as specified in the IM URIProtocol Request...");
                    }
                    else
                    {
                        log.Info("Attempting to start a group chat as specified in the IM URIProtocol Request...");
                    }

                    //Check if we are on the UI Thread... 
                    ServicesClient.Instance.Dispatcher.RunWithAccess(true,
                        () => ConversationHelper.StartSyncIMConversation(addresses, true));
                }
            }

            return processed;
        }
        #endregion Request Processing
        #region IDisposable Members
        /// <summary>
        /// Dispose of the Event Handlers on Shutdown...
        /// </summary>
        public void Dispose()
        {
            // Detaches the handlers that Start attached. The queue and the running flag keep their
            // current values.
            if (ServiceLocator.Instance.SessionService != null)
            {
                ServiceLocator.Instance.SessionService.ServiceStartupCompleted -= OnServiceStartupCompleted;
                ServiceLocator.Instance.SessionService.LoggedOut -= OnLoggedOut;
            }
        }
        #endregion IDisposable Members
    }
}
