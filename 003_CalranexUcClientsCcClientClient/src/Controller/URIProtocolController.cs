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
    /// Contoller that services URI Protool Requests such as im:, mailto:, tel:, etc... 
    /// </summary>
    public sealed class URIProtocolController : DependencyObject, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static URIProtocolController instance = null;
        private Boolean isServiceRunning = false;
        private ObservableCollection<URIProtocolRequest> ProtocolRequestQueue = new ObservableCollection<URIProtocolRequest>();
        /// <summary>
        /// The queue holds at most this many requests. When it is full, the oldest request is
        /// removed before a new one is added.
        /// </summary>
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
                // Locks on the type object so that concurrent first calls create only one
                // instance.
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
                // Queued requests are discarded on logout, so a link opened before a logout is
                // never acted on by the next session.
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
                // The string is parsed before queueing. If the service is running, the request is
                // processed immediately and the queue is emptied, so the queue only holds requests
                // that arrived while signed out.
                wasAdded = this.AddRequest(new URIProtocolRequest(request));
                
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
                                // This check uses equality, which relies on the queue never
                                // growing past the limit. Every add goes through this locked
                                // block, which keeps that true.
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

            if (this.isServiceRunning && (ProtocolRequestQueue != null)) 
            {
                // Iterates without taking the queue lock, then clears the whole queue. Every
                // queued request gets exactly one processing attempt whether it succeeds or not.
                foreach (URIProtocolRequest request in this.ProtocolRequestQueue)
                {
                    if (request != null)
                    {
                        this.ProcessQueueRequest(request);
                    }
                }
                
                //Now, clear the Queue out...
                this.ProtocolRequestQueue.Clear();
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
                    // Validity and age are checked again here because a request may have sat in
                    // the queue past the age limit.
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

            if (ServiceLocator.Instance.SessionService != null)
            {
                // Login is checked separately from isServiceRunning, so a request can still be
                // refused here after startup completed.
                if (ServiceLocator.Instance.SessionService.IsUserLoggedIn())
                {
                    if (request != null)
                    {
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
                        // More than one address means a group chat and one address means a
                        // person-to-person chat. A missing capability is only logged. It does not
                        // block the action.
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
                    // Availability depends only on a ConversationManager existing, whatever the
                    // capabilities are.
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
            if (ServiceLocator.Instance.SessionService != null)
            {
                // These mirror the subscriptions made in Start. Without them, the session service
                // keeps this singleton reachable and keeps calling its handlers.
                ServiceLocator.Instance.SessionService.ServiceStartupCompleted -= OnServiceStartupCompleted;
                ServiceLocator.Instance.SessionService.LoggedOut -= OnLoggedOut;
            }
        }
        #endregion IDisposable Members
    }
}
