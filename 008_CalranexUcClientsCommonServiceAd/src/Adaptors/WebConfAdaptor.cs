using System;
using System.Reflection;
using System.Threading;
using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using MeetingInfo = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingInfo;
using MeetingSummary = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingSummary;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    /// <summary>
    /// This class creates a callback listener for the web conference services and a proxy service reference
    /// to talk to the web conference service
    /// </summary>
    public class WebConfAdaptor : Adaptor
    {
        // This instance field holds the singleton instance for the WebConf adaptor
        private static WebConfAdaptor instance;
        
        private WebConfCallbackService webConfCallbackService;
        private ProxyService<WebConfServiceClient> webConfProxyService;

        #region Instance Creation Functions

        /// <summary>
        /// Construct the Callback and Proxy Service
        /// </summary>
        private WebConfAdaptor()
        {
            // The callback service is a shared instance, while each adaptor gets its own proxy
            // wrapper; the proxy is not connected until StartProxyAsync runs.
            webConfCallbackService = WebConfCallbackService.Instance;
            webConfProxyService = new ProxyService<WebConfServiceClient>();
        }

        /// <summary>
        /// Singleton-pattern accessor to get instance of the service adaptor
        /// </summary>
        public static WebConfAdaptor Instance
        {
            get
            {
                // The adaptor is created on first access and that one instance is returned on
                // every later call.
                if (instance == null)
                {
                    instance = new WebConfAdaptor();
                }
                return instance;
            }
        }
        #endregion Instance Creation Functions

        #region Adaptor functions

        /// <summary>
        /// This function starts the WebConf Callback Listener and Proxy thread
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting WebConf Adaptor.");

            try
            {
                // Start the proxy and callback listener 
                base.Start();
            }
            catch (AdaptorException e)
            {
                // Stop is called before rethrowing so that a partial start does not leave a
                // listener, a proxy or a hosting thread running.
                Stop();
                log.Error("AdaptorException Occured when bringing up WebConf Service. InnerException = " +
                          e.InnerException.GetType());
                // The caught AdaptorException is rethrown to the caller after cleanup, so a failed
                // start still surfaces as a failure.
                throw e;
            }

            log.Info("WebConf Adaptor started.");
        }
        

        /// <summary>
        /// This function stops the WebConf Callback Listener and Proxy thread
        /// </summary>
        internal override void Stop()
        {
            // Shutdown order: stop the proxy, stop the callback listener, then abort the proxy and
            // listener hosting threads.
            log.Info("Stopping WebConf Adaptor");
            WebConfAdaptorException proxyStopException = null;

            try
            {
                try
                {
                    webConfProxyService.StopProxyService();
                }
                catch (CommunicationObjectFaultedException e)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the WebConf Proxy.");
                    proxyStopException = new WebConfAdaptorException("Could Not Stop the WebConf Proxy.", e);
                }
                catch (TimeoutException te)
                {
                    log.Error("TimeoutException - Could Not Stop the WebConf Proxy.");
                    proxyStopException = new WebConfAdaptorException("Could Not Stop the WebConf Proxy.", te);
                }
            }
            finally
            {
                // The proxy start event is set in a finally block so the thread blocked in
                // StartProxyAsync is released even when stopping the proxy throws.
                proxyStartedEvent.Set();
            }

            try
            {
                // This step is reached only if stopping the proxy did not throw; an exception
                // there leaves this method before the listener is stopped.
                webConfCallbackService.StopCallbackService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the WebConf Callback Listener.");
                throw new WebConfAdaptorException("Could Not Stop the WebConf Callback Listener.", e);
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException - Could Not Stop the WebConf Callback Listener.");
                throw new WebConfAdaptorException("Could Not Stop the WebConf Callback Listener.", te);
            }
            finally
            {
                // Setting the callback start event releases the thread blocked in
                // StartCallbackAsync, whether or not the listener stopped cleanly.
                callbackStartedEvent.Set();
            }

            try
            {
                // The hosting thread can be null if it was never created; that case is only
                // logged.
                if (callbackThread != null)
                {
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn(
                        "The WebConf Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (SecurityException e)
            {
                throw new WebConfAdaptorException("Could not abort thread used to host WebConf Callback Listener.", e);
            }
            catch (ThreadStateException e)
            {
                throw new WebConfAdaptorException("Could not abort thread used to host WebConf Callback Listener.", e);
            }
            catch (ThreadAbortException)
            {
                // On a thread abort here, the method waits for the hosting thread to finish and
                // drops the reference so a later Stop sees null.
                callbackThread.Join ();
                callbackThread = null;
            }

            try
            {
                // The proxy thread is handled the same way as the callback thread, with the same
                // null and abort cases.
                if (proxyThread != null)
                {
                    proxyThread.Abort();
                }
                else
                {
                    log.Warn(
                        "The WebConf Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (SecurityException e)
            {
                throw new WebConfAdaptorException("Could not abort thread used to host WebConf Proxy.", e);
            }
            catch (ThreadStateException e)
            {
                throw new WebConfAdaptorException("Could not abort thread used to host WebConf Proxy.", e);
            }
            catch (ThreadAbortException)
            {
                // The method waits for the proxy hosting thread to end before clearing the
                // reference.
                proxyThread.Join ();
                proxyThread = null;
            }
            
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("WebConf Adaptor stopped.");
        }

        /// <summary>
        /// This function is executed on a separate thread which starts the WebConf Callback Listener
        /// <seealso cref="WebConfCallbackService"/>
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            // This runs on the callback hosting thread and keeps that thread alive for as long as
            // the listener runs.
            log.Info("Starting WebConf Callback Listener");
            try
            {
                // Each known start failure is logged and ends the thread.
                webConfCallbackService.StartCallbackService();
                log.Info("WebConf Callback Listener started.");

                // Wait until we have been signaled to terminate the thread - if not we will become a zombie Callback thread
                callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                log.Error("ArgumentNullException - WebConf Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - WebConf Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - WebConf Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - WebConf Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
        }

        /// <summary>
        /// This function is executed on a separate thread which starts the WebConf Proxy
        /// </summary>
        internal override void StartProxyAsync(object state)
        {
            // This runs on the proxy hosting thread and blocks after a successful start until Stop
            // sets the proxy start event.
            log.Info("Starting WebConf Proxy");
            try
            {
                // The catch list covers reflection, COM and type-load failures raised while the
                // proxy client is built; each one is logged and wrapped in the same adaptor
                // exception.
                webConfProxyService.StartProxyService();
                log.Info("WebConf Proxy Started.");

                // Wait until we have been signaled to terminate the thread - if not we will become a zombie Proxy thread
                proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException e)
            {
                log.Error("ArguementException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
            catch (TargetInvocationException e)
            {
                log.Error("TargetInvocationException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
            catch (MethodAccessException e)
            {
                log.Error("MethodAccessException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
            catch (MemberAccessException e)
            {
                log.Error("MemberAccessException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
            catch (InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
            catch (COMException e)
            {
                log.Error("COMException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                log.Error("TypeLoadException - WebConf Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new WebConfAdaptorException("WebConf Proxy could not be started", e);
            }
        }

        /// <summary>
        /// Used to determine the status of this adaptor.  It is started when the proxy and callback listeners are both started.
        /// </summary>
        internal override bool AdaptorStarted
        {
            get
            {
                // The non-short-circuit & queries both the listener and the proxy every time, and
                // the adaptor counts as started only when both report true.
                adaptorStarted = webConfCallbackService.IsHostStarted & webConfProxyService.IsProxyStarted;
                return base.AdaptorStarted;
            }
        }
        #endregion Adaptor functions

        #region Call Control functions

        /// <summary>
        /// <c>WebConfAdaptor.Subscribe()</c> subscribes this client to web conference events
        /// </summary>
        /// <exception cref="WebConfAdaptorException"> Thrown when failed to register to the server or 
        /// couldn't communicate with the server </exception>
        public override void Subscribe()
        {
            log.Info("Entering WebConfAdaptor.Subscribe");

            // Every server call first checks for the proxy wrapper and throws a
            // WebConfAdaptorException when it is null.
            CheckAvailabilityOfProxyService();

            try
            {
                // serviceSubscribed becomes true only when subscribe returns without an exception;
                // it gates capability events.
                webConfProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                serviceSubscribed = true;
            }
            catch (FaultException e)
            {
                string msg = "WebConfAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "WebConfAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "WebConfAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "WebConfAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting WebConfAdaptor.Subscribe");
        }

        /// <summary>
        /// <c>WebConfAdaptor.Unsubscribe()</c> unsubscribes this adapter from the web conference events. 
        /// </summary>
        /// <exception cref="WebConfAdaptorException"> Thrown when failed to unregister from the server or 
        /// couldn't communicate with the server </exception>
        public override void Unsubscribe()
        {
            log.Info("Entering WebConfAdaptor.Unsubscribe");

            CheckAvailabilityOfProxyService();

            try
            {
                webConfProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);

                log.Info("Resetting the WebConf Service Capabilities");
                // The empty capability update must be raised before serviceSubscribed is cleared,
                // because RaiseOnWebConfCapabilitiesUpdated suppresses events once the flag is
                // false.
                RaiseOnWebConfCapabilitiesUpdated(new WebConfCapabilitiesUpdatedEventArgs(new WebConfCapability[] { }));

                // If unsubscribe or raising the reset event throws, the flag keeps its old value.
                serviceSubscribed = false;
            }
            catch (FaultException e)
            {
                string msg = "WebConfAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "WebConfAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "WebConfAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "WebConfAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            log.Info("Exiting WebConfAdaptor.Unsubscribe");
        }

        /// <summary>
        /// <c>WebConfAdaptor.Initialize()</c> initializes web conf services.
        /// </summary>
        /// <returns> 
        /// Returns a <c>initializeResponse</c> object if successful
        /// </returns>
        /// <exception cref="WebConfAdaptorException"> Thrown when WCF gets a FaultException, TimeoutException or CommunicationException </exception>
        public initializeResponse Initialize()
        {
            log.Info("Entering WebConfAdaptor.Initialize");

            CheckAvailabilityOfProxyService();

            // The response is returned only on success; every catch path throws, so callers never
            // receive the null initial value.
            initializeResponse response = null;
            try
            {
                initialize request = new initialize();
                request.clientId = ContextManager.Instance.ClientId;
                response = webConfProxyService.Proxy.initialize(request);
            }
            catch (FaultException e)
            {
                string msg = "WebConfAdaptor.Initialize - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "WebConfAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "WebConfAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "WebConfAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting WebConfAdaptor.Initialize");
            return response;
        }

        /// <summary>
        ///  <c>WebConfAdaptor.CreateWebConference()</c> Creates a web conference with the given parameters
        /// </summary>
        /// <param name="numParticipants"> Number of Participants</param>
        /// <param name="duration"> Meeting duration</param>

        /// <returns> 
        /// Returns a <c>createWebConferenceResponse</c> object if successful
        /// </returns>
        /// <exception cref="WebConfAdaptorException"> Thrown when WCF gets a FaultException, TimeoutException or CommunicationException </exception>      
        public createWebConferenceResponse CreateWebConference(ushort numParticipants, int duration, string meetingPassword, string preferredMeetingId, string meetingTitle)
        {
            log.Info("Entering WebConfAdaptor.CreateWebConference");

            CheckAvailabilityOfProxyService();

            createWebConferenceResponse response = null;
            try
            {
                createWebConference request = new createWebConference();
                request.clientId = ContextManager.Instance.ClientId;
                // numParticipants is a ushort, so values are limited to 0 through 65535.
                request.numParticipants = numParticipants;
                request.duration = duration;
                request.meetingPassword = meetingPassword;
                request.preferredMeetingId = preferredMeetingId;
                request.meetingTitle = meetingTitle;

                response = webConfProxyService.Proxy.createWebConference(request);
            }
            catch (FaultException e)
            {
                // The client id goes through PrintSecuredClientId in log messages, while the other
                // request fields are written as they stand; the password and title are not
                // included.
                string msg = "WebConfAdaptor.CreateWebConference - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/NumParticipants = " + numParticipants + "/duration = " + duration + "/preferredMeetingId = "+ preferredMeetingId +"]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "WebConfAdaptor.CreateWebConference - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/NumParticipants = " + numParticipants + "/duration = " + duration + "/preferredMeetingId = " + preferredMeetingId +"]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "WebConfAdaptor.CreateWebConference - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/NumParticipants = " + numParticipants + "/duration = " + duration + "/preferredMeetingId = " + preferredMeetingId +"]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "WebConfAdaptor.CreateWebConference - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/NumParticipants = " + numParticipants + "/duration = " + duration + "/preferredMeetingId = " + preferredMeetingId +"]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting WebConfAdaptor.CreateWebConference");
            return response;
        }

        /// <summary>
        ///  <c>WebConfAdaptor.GetCurrentHostedMeeting()</c> Retrieves all the hosted and started meetings by the user
        /// </summary>   
        ///
        /// <returns> 
        /// Returns a <c>MeetingInfo[]</c> if successful
        /// </returns>
        /// <exception cref="WebConfAdaptorException"> Thrown when WCF gets a FaultException, TimeoutException or CommunicationException </exception>     
        public MeetingInfo[] GetCurrentHostedMeeting()
        {
            log.Info("Entering WebConfAdaptor.GetCurrentHostedMeeting");

            // This method performs its own null check instead of calling
            // CheckAvailabilityOfProxyService, and its message names this method.
            if (webConfProxyService == null)
            {
                string msg = "WebConfAdaptor.GetCurrentHostedMeeting - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId);
                log.Error(msg);
                throw new WebConfAdaptorException(msg, new NullReferenceException());
            }
            try
            {
                // The server array is returned as it is, so an empty or null result reaches the
                // caller unchanged.
                return webConfProxyService.Proxy.getCurrentHostedMeeting(ContextManager.Instance.ClientId);
            }

            catch (FaultException e)
            {
                string msg = "WebConfAdaptor.GetCurrentHostedMeeting - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "WebConfAdaptor.GetCurrentHostedMeeting - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "WebConfAdaptor.GetCurrentHostedMeeting - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "WebConfAdaptor.GetCurrentHostedMeeting - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting WebConfAdaptor.GetCurrentHostedMeeting");
            return null;
        }

        /// <summary>
        /// <c>WebConfAdaptor.StartOrJoinScheduledMeeting()</c> Retrieves the meeting URL for the scheduled meeting for given meeting Id.
        /// When startScheduledMeeting is set to true the meeting is requested as host.         
        /// </summary>       
        /// <param name="meetingId"> The meeting Id of a scheduled meeting in Meeting Scheduler</param>
        /// <param name="startScheduledMeeting"> If true the meeting URL is requested as host</param>
        ///
        /// <returns> 
        /// Returns a <c>getMeetingURLResponse</c> object if successful
        /// </returns>
        /// <exception cref="WebConfAdaptorException"> Thrown when WCF gets a FaultException, TimeoutException or CommunicationException </exception>     
        public getMeetingURLResponse StartOrJoinScheduledMeeting(string meetingId, bool startScheduledMeeting)
        {
            log.Info("Entering WebConfAdaptor.StartOrJoinScheduledMeeting");

            getMeetingURLResponse response = null;
            CheckAvailabilityOfProxyService();

            try
            {
                getMeetingURL request = new getMeetingURL();
                request.clientId = ContextManager.Instance.ClientId;
                request.meetingKey = meetingId;
                // The flag is sent as isHost: true requests the meeting URL as host, false
                // requests it to join.
                request.isHost = startScheduledMeeting;
                response = webConfProxyService.Proxy.getMeetingURL(request);
            }
            catch (FaultException e)
            {
                string msg = "WebConfAdaptor.StartOrJoinScheduledMeeting - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "WebConfAdaptor.StartOrJoinScheduledMeeting - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "WebConfAdaptor.StartOrJoinScheduledMeeting - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "WebConfAdaptor.StartOrJoinScheduledMeeting - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting WebConfAdaptor.StartOrJoinScheduledMeeting");
            return response;
        }

        /// <summary>
        /// <c>WebConfAdaptor.GetMeetingList()</c> Retrieves the list of meetings for a given time interval
        /// </summary>   
        /// <param name="startDateTime"> The start time in epoch time format. A meeting with the start time later than or the same as the startDateTime is returned.</param>
        /// <param name="endDateTime"> The end time in epoch time format. A meeting with the start time earlier than the endDateTime is returned</param>
        ///
        /// <returns> 
        /// Returns a <c>MeetingSummary[]</c> object if successful
        /// </returns>
        /// <exception cref="WebConfAdaptorException"> Thrown when WCF gets a FaultException, TimeoutException or CommunicationException </exception>  
        public MeetingSummary[] GetMeetingList(long startDateTime, long endDateTime)
        {
            log.Info("Entering WebConfAdaptor.GetMeetingList");
            MeetingSummary[] response = null;
            CheckAvailabilityOfProxyService();

            try
            {
                // Both bounds are epoch times; per the parameter docs, a meeting is included when
                // its start is at or after startDateTime and before endDateTime.
                response = webConfProxyService.Proxy.getMeetingList(ContextManager.Instance.ClientId, startDateTime, endDateTime);
            }
            catch (FaultException e)
            {
                string msg = "WebConfAdaptor.GetMeetingList - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StartDateTime = " + startDateTime + "/EndDateTime = " + endDateTime + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "WebConfAdaptor.GetMeetingList - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StartDateTime = " + startDateTime + "/EndDateTime = " + endDateTime + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "WebConfAdaptor.GetMeetingList - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StartDateTime = " + startDateTime + "/EndDateTime = " + endDateTime + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "WebConfAdaptor.GetMeetingList - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StartDateTime = " + startDateTime + "/EndDateTime = " + endDateTime + "]";
                LogAndThrowException(msg, e);
            }
            log.Info("Exiting WebConfAdaptor.GetMeetingList");
            // A null result from the server becomes an empty array, so callers can iterate without
            // a null check.
            if (response == null)
            {
                return new MeetingSummary[] { };
            }
            return response;
        }
        #endregion Call Control functions

        #region Event Declarations

        /// <summary>
        /// Event that's raised by the WebConfAdaptor when it encounters a problem with some functionality when communicating with the server
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// Event that is raised when a web conference snapshot is received
        /// </summary>
        public event EventHandler<WebConfSnapshotEventArgs> OnWebConfSnapshot;

        /// <summary>
        /// Event that is raised when the web conference service capabilities have been updated
        /// </summary>
        public event EventHandler<WebConfCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        /// <summary>
        /// Event that is raised when the a web conference was created
        /// </summary>
        public event EventHandler<WebConferenceCreatedEventArgs> OnWebConferenceCreated;

        /// <summary>
        /// Event that is raised when the server alerts the client about a meeting
        /// </summary>
        public event EventHandler<MeetingAlertEventArgs> OnMeetingAlert;

        #endregion Event Declarations

        #region Event Raising
        /// <summary>
        /// This method is called when a error is reported by the server
        /// </summary>
        /// <param name="eventArgs"> The <c>ErrorEventArgs</c> has the error code object associated with the error event</param>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering WebConfAdaptor.RaiseOnError");
            // Handlers are invoked synchronously on the caller's thread, and the debug log is
            // written only after all handlers return.
            if (OnError != null)
            {
                OnError(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    log.Debug("WebConfAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                string msg = "Cannot publish event for WebConfAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
                // When no handler is attached, the event is not lost silently: a message is pushed
                // to the back bridge and a warning is logged.
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting WebConfAdaptor.RaiseOnError");
        }

        /// <summary>
        /// This method is called when a web conference snapshot with the service's capabilities is received
        /// </summary>
        internal void RaiseOnWebConfSnapshot(WebConfSnapshotEventArgs eventArgs)
        {
            log.Info("Entering WebConfAdaptor.RaiseOnWebConfSnapshot");
            if (OnWebConfSnapshot != null)
            {
                OnWebConfSnapshot(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Capabilities are joined with commas and the trailing comma is removed. For
                    // example, A and B produce "A,B," which becomes "A,B". An empty list yields
                    // "()".
                    StringBuilder sb = new StringBuilder();
                    foreach (WebConfCapability capability in eventArgs.Capabilities)
                    {
                        sb.Append(capability + ",");
                    }
                    if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
                    log.Debug("WebConfAdaptor.RaiseOnWebConfSnapshot. [Capabilities = (" + sb.ToString() + ")]");
                }
            }
            else
            {
                string msg = "Cannot publish event for WebConfAdaptor.OnWebConfSnapshot, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting WebConfAdaptor.RaiseOnWebConfSnapshot");
        }

        /// <summary>
        /// This method is called when the service's capabailities has been updated
        /// </summary>
        internal void RaiseOnWebConfCapabilitiesUpdated(WebConfCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering WebConfAdaptor.RaiseOnWebConfCapabilitiesUpdated");
            // Capability updates are dropped while the service is not subscribed, including
            // updates arriving before Subscribe succeeds or after Unsubscribe.
            if (serviceSubscribed == false)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
                log.Info("Exiting WebConfAdaptor.RaiseOnWebConfCapabilitiesUpdated");
                return;
            }

            if (OnCapabilitiesUpdated != null)
            {
                OnCapabilitiesUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (WebConfCapability capability in eventArgs.Capabilities)
                    {
                        sb.Append(capability + ",");
                    }
                    if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
                    log.Debug("WebConfAdaptor.RaiseOnWebConfCapabilitiesUpdated. [Capabilities = (" + sb.ToString() + ")]");
                }
            }
            else
            {
                string msg = "Cannot publish event for WebConfAdaptor.OnCapabilitiesUpdated, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting WebConfAdaptor.RaiseOnWebConfCapabilitiesUpdated");
        }

        /// <summary>
        /// This method is called when a web conference was created
        /// </summary>
        internal void RaiseOnWebConferenceCreated(WebConferenceCreatedEventArgs eventArgs)
        {
            log.Info("Entering WebConfAdaptor.RaiseOnWebConferenceCreated");
            if(OnWebConferenceCreated != null)
            {
                OnWebConferenceCreated(this, eventArgs);
                if (log.IsDebugEnabled)
                {
                    // The debug line reads MeetingInfo fields, so it expects eventArgs.MeetingInfo
                    // to be set whenever debug logging is on.
                    log.Debug("WebConfAdaptor.RaiseOnWebConferenceCreated. [Handle = " + eventArgs.Handle + "/MeetingId = " + eventArgs.MeetingInfo.meetingId + "/InitiatorAttendURL = " + eventArgs.MeetingInfo.initiatorAttendURL + "/AttendURL = " + eventArgs.MeetingInfo.attendURL + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for WebConfAdaptor.OnWebConferenceCreated, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting WebConfAdaptor.RaiseOnWebConferenceCreated");
        }

        /// <summary>
        /// This method is called when the server alerts the client about a meeting
        /// </summary>
        internal void RaiseOnMeetingAlert(MeetingAlertEventArgs eventArgs)
        {
            log.Info("Entering WebConfAdaptor.RaiseOnMeetingAlert");
            if (OnMeetingAlert != null)
            {
                OnMeetingAlert(this, eventArgs);
            }
            else
            {
                string msg = "Cannot publish event for WebConfAdaptor.OnMeetingAlert, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }
            log.Info("Exiting WebConfAdaptor.RaiseOnMeetingAlert");
        }
        #endregion Event Raising

        #region Utility

        /// <summary>
        /// This method logs and throws any exceptions that occur for <c>WebConfAdaptor</c>
        /// </summary>
        /// <exception cref="WebConfAdaptorException"> Thrown after logging errors from WCF </exception>
        private void LogAndThrowException(string msg, Exception e)
        {
            // The error and its exception are logged only when debug logging is enabled; the throw
            // below happens either way.
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }
            // Wrap any exceptions thrown by our WCF plumbing in our own exception - this makes the exception handling more consistent for the server and for any
            // client application
            throw new WebConfAdaptorException(msg, e);
        }

        /// <summary>
        /// Checks if the proxy service is available, throws an <c>AdaptorException</c> if not
        /// </summary>
        ///<exception cref="WebConfAdaptorException"> Thrown when Proxy service is null </exception>
        private void CheckAvailabilityOfProxyService()
        {
            if (webConfProxyService == null)
            {
                // The message always names Subscribe, whichever public method made the check.
                string msg = "WebConfAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new WebConfAdaptorException(msg, new NullReferenceException());
            }
        }
        #endregion Utility
    }
}
