/*
 * Wraps the communication history service for the client as one shared adaptor that owns a proxy
 * for calling the service and a callback listener for receiving its notifications. StartProxyAsync
 * and StartCallbackAsync each open one side and then park their thread on proxyStartedEvent or
 * callbackStartedEvent. Stop closes both sides, sets those events to release the parked threads,
 * and then aborts the threads. Between Start and Stop, the public service methods forward requests
 * to historyProxyService.Proxy with the current ContextManager client id and turn WCF failures
 * into CommunicationHistoryAdaptorException. The Raise methods hand server notifications to event
 * subscribers, or push a message to AdaptorManager's back bridge when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;


namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    /// <summary>
    /// This acts as a middle level between the Service domain and callback/proxies
    /// </summary>
    public class CommunicationHistoryAdaptor : Adaptor
    {        
        //Singleton Instance
        private static CommunicationHistoryAdaptor instance = null;
        
        //Service callback and proxies
        private CommunicationHistoryCallbackService historyCallbackService = null;
        /// <summary>
        /// Created once in the constructor and not reassigned anywhere in this class. The null
        /// checks in the service methods below therefore guard the same wrapper that
        /// StartProxyAsync opens and Stop closes. Its Proxy member is the object each service call
        /// goes through.
        /// </summary>
        private ProxyService<CommunicationHistoryServiceClient> historyProxyService = null;

        #region Constructor

        /// <summary>
        /// Private, so instances come only from Instance. It takes the shared callback service
        /// singleton and builds a fresh proxy wrapper. Opening is requested later, by
        /// StartCallbackService and StartProxyService on the start threads.
        /// </summary>
        private CommunicationHistoryAdaptor()
        {
            //Intializing start
            historyCallbackService = CommunicationHistoryCallbackService.Instance;
            historyProxyService = new ProxyService<CommunicationHistoryServiceClient>();
        }

        #endregion

        #region Singleton Instance

        /// <summary>
        /// Creates the adaptor on first read and returns that same object on later reads. The proxy
        /// and callback fields are therefore shared by every caller that goes through Instance.
        /// </summary>
        public static CommunicationHistoryAdaptor Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommunicationHistoryAdaptor();
                }
                return instance;
            }
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Starts both halves through base.Start. If that raises AdaptorException, Stop runs first,
        /// so whichever side did come up is closed and any parked start thread is released. The
        /// failure is then logged with the inner exception's type and rethrown to the caller.
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting CommunicationHistory Adaptor.");

            try
            {
                // Whether both sides actually came up is read later from AdaptorStarted, which
                // queries the host and proxy state directly rather than relying on this call
                // returning.
                base.Start(); //Spawn a new proxy thread and callback thread
            }
            catch (AdaptorException e)
            {
                //Exception occured while starting up the thread, shutitdown
                Stop();

                log.Error("AdaptorException Occured when bringing up CommunicationHistory Service. InnerException = " + e.InnerException.GetType());
                throw e;                
            }
            log.Info("CommunicationHistory Adaptor started.");
        }

        /// <summary>
        /// Runs on the callback thread. It opens the listener, then blocks on callbackStartedEvent,
        /// which keeps the thread alive while the listener is up. Stop sets that event after
        /// closing the listener, which lets this call return. Unlike StartProxyAsync, failures here
        /// are logged and swallowed: the method returns, the thread ends, and the started state is
        /// left for AdaptorStarted to report.
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            log.Info("Starting Communication History Callback Listener");
            try
            {
                // Must succeed before the wait below. If it throws, the thread never blocks and
                // the failure is logged.
                historyCallbackService.StartCallbackService();
                log.Info("Communication History Callback Listener started.");

                // This is where the thread parks. It is released by the callbackStartedEvent.Set
                // in Stop's finally block. WaitOne has no timeout, so without that Set the thread
                // stays blocked here.
                callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException ane)
            {
                // ArgumentNullException, InvalidOperationException,
                // CommunicationObjectFaultedException and TimeoutException all end the method the
                // same way: an error log, then a return. Exception types not listed here are not
                // caught and leave the thread.
                log.Error("ArgumentNullException - Communication History Service Callback could not be started. [Message = " + ane.Message + "]");
                return;
            }
            catch (InvalidOperationException ioe)
            {
                log.Error("InvalidOperationException - Communication History Service Callback could not be started. [Message = " + ioe.Message + "]");
                return;
            }
            catch (CommunicationObjectFaultedException cofe)
            {
                log.Error("CommunicationObjectFaultedException - Communication History Service Callback could not be started. [Message = " + cofe.Message + "]");
                return;
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException - Communication History Service Callback could not be started. [Message = " + te.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Proxy-side twin of StartCallbackAsync: it opens the proxy, then parks the thread on
        /// proxyStartedEvent until Stop sets it. Failures are handled differently from the callback
        /// side. They are logged and rethrown as CommunicationHistoryAdaptorException, with the
        /// original as inner exception, so the failure leaves this thread instead of being
        /// swallowed.
        /// </summary>
        internal override void StartProxyAsync(object state)
        {
            log.Info("Starting Communication History Proxy");

            try
            {
                // If StartProxyService throws one of the types caught below, the wait is never
                // reached and the thread leaves through the rethrow.
                historyProxyService.StartProxyService();
                log.Info("Communication History Proxy Started.");

                // Released by proxyStartedEvent.Set in Stop. That Set sits in a finally block, so
                // the wait ends even when closing the proxy failed.
                proxyStartedEvent.WaitOne();
            }
            catch (ArgumentException ae)
            {
                // This catch also takes ArgumentNullException and ArgumentOutOfRangeException,
                // since both derive from ArgumentException.
                log.Error("ArguementException - Communication History Service Proxy could not be started. [Message = " + ae.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", ae);
            }
            catch (NotSupportedException nse)
            {
                log.Error("NotSupportedException - Communication History Service Proxy could not be started. [Message = " + nse.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", nse);
            }
            catch (System.Reflection.TargetInvocationException tie)
            {
                log.Error("TargetInvocationException - Communication History Service Proxy could not be started. [Message = " + tie.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", tie);
            }
            catch (System.MethodAccessException mae)
            {
                // MethodAccessException derives from MemberAccessException, so it has to be caught
                // first. Placing the MemberAccessException block above it would make this block
                // unreachable, and the compiler rejects that.
                log.Error("MethodAccessException - Communication History Service Proxy could not be started. [Message = " + mae.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", mae);
            }
            catch (System.MemberAccessException mme)
            {
                log.Error("MemberAccessException - Communication History Service Proxy could not be started. [Message = " + mme.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", mme);
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException icoe)
            {
                log.Error("InvalidComObjectException - Communication History Service Proxy could not be started. [Message = " + icoe.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", icoe);
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                log.Error("COMException - Communication History Service Proxy could not be started. [Message = " + ce.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", ce);
            }
            catch (System.TypeLoadException tle)
            {
                log.Error("TypeLoadException - Communication History Service Proxy could not be started. [Message = " + tle.Message + "]");
                throw new CommunicationHistoryAdaptorException("Communication History Proxy could not be started", tle);
            }
        }

        /// <summary>
        /// Stop the proxy and the callback listener, then abort the threads hosting them
        /// </summary>
        internal override void Stop()
        {
            // Order matters here. The proxy and the callback are closed before their threads are
            // touched. Each started event is set in a finally block, so the parked start thread is
            // released whether or not the close succeeded. A proxy-close failure is held and
            // thrown last, so the callback close and the thread aborts still run. A callback-close
            // failure, by contrast, throws straight out after its finally, which skips both thread
            // aborts.
            log.Info("Stopping Communication History Adaptor");

            // Holds the wrapped proxy-close failure until the end of Stop. Null means the proxy
            // closed without one of the caught errors.
            CommunicationHistoryAdaptorException proxyStopException = null;

            try
            {
                //Close the proxy first
                try
                {                    
                    // If this throws, the wrapped exception is kept and thrown once the callback
                    // close and thread aborts below have run.
                    historyProxyService.StopProxyService();
                }
                catch (CommunicationObjectFaultedException cofe)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the Communication History Proxy.");
                    proxyStopException = new CommunicationHistoryAdaptorException("Could Not Stop the Communication History Proxy.", cofe);
                }
                catch (TimeoutException te)
                {
                    log.Error("TimeoutException - Could Not Stop the Communication History Proxy.");
                    proxyStopException = new CommunicationHistoryAdaptorException("Could Not Stop the Communication History Proxy.", te);
                }
            }
            finally
            {
                //regardless of what happens we need to set the event
                proxyStartedEvent.Set();
            }

            try
            {
                //Close the callback(EventHost)
                try
                {                    
                    // Callback close errors are not deferred like the proxy's. The catch blocks
                    // below throw at once, the finally still sets callbackStartedEvent, and the
                    // thread-abort steps after this block do not run.
                    historyCallbackService.StopCallbackService();
                }
                catch (CommunicationObjectFaultedException cofe)
                {
                    log.Error("CommunicationObjectFaultedException - Could Not Stop the Communication History Callback Listener.");
                    throw new CommunicationHistoryAdaptorException("Could Not Stop the Communication History Callback Listener.", cofe);
                }
                catch (TimeoutException te)
                {
                    log.Error("TimeoutException - Could Not Stop the Communication History Callback Listener.");
                    throw new CommunicationHistoryAdaptorException("Could Not Stop the Communication History Callback Listener.", te);
                }    
            }
            finally
            {
                //regardless of what happens we need to set the event
                callbackStartedEvent.Set();
            }

            //Once the Service and the Callback references are closed then stop the thread
            try
            {
                // Per the warning text, callbackThread can be null when the background thread was
                // not available in time. That case is logged and skipped rather than treated as an
                // error.
                if (callbackThread != null)
                {
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Communication History Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException se)
            {
                // SecurityException and ThreadStateException from Abort are wrapped and rethrown
                // at once. That also skips the proxy thread abort and leaves any held
                // proxyStopException unthrown.
                throw new CommunicationHistoryAdaptorException("Could not abort thread used to host Communication History Callback Listener.", se);
            }
            catch (System.Threading.ThreadStateException tse)
            {
                throw new CommunicationHistoryAdaptorException("Could not abort thread used to host Communication History Callback Listener.", tse);
            }
            catch (System.Threading.ThreadAbortException)
            {
                callbackThread.Join();
                callbackThread = null;
            }

            try
            {
                // Same handling as the callback thread, applied to the thread parked in
                // StartProxyAsync.
                if (proxyThread != null)
                {
                    proxyThread.Abort();
                }
                else
                {
                    log.Warn("The Communication History Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (System.Security.SecurityException se)
            {
                throw new CommunicationHistoryAdaptorException("Could not abort thread used to host Communication History Proxy.", se);
            }
            catch (System.Threading.ThreadStateException tse)
            {
                throw new CommunicationHistoryAdaptorException("Could not abort thread used to host Communication History Proxy.", tse);
            }
            catch (System.Threading.ThreadAbortException)
            {
                proxyThread.Join();
                proxyThread = null;
            }

            // Thrown only after both close attempts and both abort steps have run, so the caller
            // still learns that the proxy did not stop cleanly. When it is thrown, the final
            // "Stopped" log line is not written.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Communication History Adaptor Stopped.");
        }

        internal override bool AdaptorStarted
        {
            // Uses the non-short-circuit & so IsHostStarted and IsProxyStarted are both read on
            // each access. The result is stored in the inherited adaptorStarted field before
            // base.AdaptorStarted is read, so the base getter sees a value refreshed from the live
            // host and proxy. Example: host started and proxy not started gives true & false,
            // which is false.
            get
            {
                //Overriding property reference.
                adaptorStarted = historyCallbackService.IsHostStarted &
                                 historyProxyService.IsProxyStarted;

                return base.AdaptorStarted;
            }
        }
        #endregion
        #region CommunicationHistory Service API
        /// <summary>
        /// The client subscribes to communication history notifications.
        /// </summary>
        public override void Subscribe()
        {
            log.Info("Entering CommunicationHistoryAdaptor.Subscribe");

            // Guard shared by the service methods. A null proxy wrapper becomes a
            // CommunicationHistoryAdaptorException whose inner exception is a new
            // NullReferenceException. It is logged first, with the client id passed through
            // PrintoutHelper.PrintSecuredClientId.
            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // serviceSubscribed is set only after subscribe returns, so a failed call leaves
                // the flag as it was. RaiseOnCapabilitiesUpdated checks this flag and drops
                // capability updates while it is false.
                historyProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
                serviceSubscribed = true;
            }
            catch (FaultException fe)
            {
                //An error occured in the subscribe method
                string message = "CommunicationHistoryAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                // FaultException derives from CommunicationException, so its catch must come
                // before the CommunicationException one. TimeoutException and
                // ObjectDisposedException are not CommunicationExceptions and get their own
                // blocks. Each path builds a message and LogAndThrowException throws, so the exit
                // log below is reached only on success.
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.Subscribe");
        }

        /// <summary>
        /// Unsubscribe the client for communication history notifications.
        /// </summary>
        public override void Unsubscribe()
        {
            log.Info("Entering CommunicationHistoryAdaptor.Unsubscribe");

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The service call comes first. If it throws, neither the capability reset nor the
                // flag change below happens, and the adaptor still counts as subscribed.
                historyProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);

                log.Info("Resetting the Communication History Service Capabilities");
                // An empty capability array tells listeners there are none left. It must be raised
                // while serviceSubscribed is still true, because RaiseOnCapabilitiesUpdated
                // suppresses the event once the flag is false. Clearing the flag first would drop
                // this reset with only a warning.
                this.RaiseOnCapabilitiesUpdated(new CommunicationHistoryCapabilitiesUpdatedEventArgs(new CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability[0])); //No Capabilities

                serviceSubscribed = false;
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.Unsubscribe");
        }

        /// <summary>
        /// Mark communication history events as read, for the array of event id's passed in
        /// </summary>
        /// <param name="eventIds"></param>
        public void MarkEventsRead(string[] eventIds)
        {
            log.Info("Entering CommunicationHistory.MarkEventsRead");

            // The joined string is used only in log and exception messages; the service receives
            // the original array. Example: {"e1","e2","e3"} builds "e1,e2,e3," and the trailing
            // comma is removed to give "e1,e2,e3". An empty array leaves the builder empty and the
            // string becomes "". The array has to be non-null, because the foreach reads it
            // directly. A null element adds just a comma, because concatenating null yields an
            // empty string.
            StringBuilder joinedEventIds = new StringBuilder();
            foreach (string eventId in eventIds)
            {
                joinedEventIds.Append(eventId + ",");
            }
            if (joinedEventIds.Length > 0)
            {
                // Drops the single trailing comma. The length test is needed because Remove(-1, 1)
                // on an empty builder throws ArgumentOutOfRangeException.
                joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
            }
            string joinedEventIdsString = joinedEventIds.ToString();

            // The proxy check runs after the join so that the NullReferenceException message can
            // list the IDs involved.
            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.MarkEventsRead - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // eventIds goes to the service unchanged along with the current client id. Order
                // and duplicates are whatever the caller supplied.
                historyProxyService.Proxy.markEventsRead(ContextManager.Instance.ClientId, eventIds);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsRead - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsRead - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsRead - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsRead - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ode);
            }


            log.Info("Exiting CommunicationHistoryAdaptor.MarkEventsRead");
            
        }

        /// <summary>
        /// Mark communication history events as unread, for the array of event id's passed in
        /// </summary>
        /// <param name="eventIds"></param>
        public void MarkEventsUnread(string[] eventIds)
        {
            log.Info("Entering CommunicationHistory.MarkEventsUnread");

            // Same join and error handling as MarkEventsRead, with the same need for a non-null
            // eventIds array. Only the proxy operation called differs.
            StringBuilder joinedEventIds = new StringBuilder();
            foreach (string eventId in eventIds)
            {
                joinedEventIds.Append(eventId + ",");
            }
            if (joinedEventIds.Length > 0)
            {
                joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
            }
            string joinedEventIdsString = joinedEventIds.ToString();

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.MarkEventsUnread - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Failures reach the caller as CommunicationHistoryAdaptorException from
                // LogAndThrowException, with the WCF exception kept as inner exception.
                historyProxyService.Proxy.markEventsUnread(ContextManager.Instance.ClientId, eventIds);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsUnread - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsUnread - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsUnread - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.MarkEventsUnread - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.MarkEventsUnread");
        }


        /// <summary>
        /// Delete communication history events  for the array of event id's passed in
        /// </summary>
        /// <param name="eventIds"></param>
        public void DeleteEvents(string[] eventIds)
        {
            log.Info("Entering CommunicationHistoryAdaptor.DelelteEvents");

            StringBuilder joinedEventIds = new StringBuilder();
            // Starts empty, so a null eventIds still yields a usable log string. The join below
            // runs only when the array exists.
            string joinedEventIdsString = "";

            if (eventIds != null)
            {
                foreach (string eventId in eventIds)
                {
                    joinedEventIds.Append(eventId + ",");
                }
                if (joinedEventIds.Length > 0)
                {
                    joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
                }
                joinedEventIdsString = joinedEventIds.ToString();
            }

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.DeleteEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // A null eventIds is not rejected by the adaptor here. It reaches deleteEvents as
                // null, and any error message shows "EventIDs = ()".
                historyProxyService.Proxy.deleteEvents(ContextManager.Instance.ClientId, eventIds);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.DeleteEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.DeleteEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.DeleteEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.DeleteEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ode);
            }


            log.Info("Exiting CommunicationHistoryAdaptor.DeleteEvents");
        }

        /// <summary>
        /// Purge communication history events  for the array of event id's passed in
        /// </summary>
        /// <param name="eventIds"></param>
        public void PurgeEvents(string[] eventIds)
        {
            log.Info("Entering CommunicationHistoryAdaptor.PurgeEvents");

            StringBuilder joinedEventIds = new StringBuilder();
            string joinedEventIdsString = "";

            // Null-tolerant join as in DeleteEvents. For example, null gives "EventIds = ()" and
            // {"x","y"} gives "EventIds = (x,y)".
            if (eventIds != null)
            {
                foreach (string eventId in eventIds)
                {
                    joinedEventIds.Append(eventId + ",");
                }
                if (joinedEventIds.Length > 0)
                {
                    joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
                }
                joinedEventIdsString = joinedEventIds.ToString();
            }

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.PurgeEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIds = (" + joinedEventIdsString + ")]";
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Names specific events by ID, unlike PurgeDeletedEvents, which takes no list, and
                // PurgeDeletedEventsByType, which narrows by type.
                historyProxyService.Proxy.purgeEvents(ContextManager.Instance.ClientId, eventIds);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.PurgeEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIds = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.PurgeEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIds = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.PurgeEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIds = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.PurgeEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIds = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ode);
            }


            log.Info("Exiting CommunicationHistoryAdaptor.PurgeEvents");
        }

        /// <summary>
        /// Retrieve all events between the offset and '''maxRecords'''
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="maxRecords"></param>
        /// <returns>CommunicationHistoryService.Event Objects for the requested range</returns>
        public Event[] GetEvents(int offset, int maxRecords)
        {
            log.Info("Entering CommunicationHistoryAdaptor.GetEvents");

            // The message is assembled with StringBuilder so that offset and maxRecords are
            // appended as numbers. For offset 20 the text contains "/Offset = 20".
            if (historyProxyService == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords");
                sb.Append(maxRecords);
                sb.Append("]");

                log.Error(sb.ToString());
                throw new CommunicationHistoryAdaptorException(sb.ToString(), new NullReferenceException());
            }

            // Stays null only if the proxy call itself returns null. Each failure path throws
            // through LogAndThrowException, so a failed call never reaches the return below.
            Event[] events = null;
            try
            {
                // offset and maxRecords go to the service unchecked. Negative or zero values are
                // passed as given, and what they select is decided by the service.
                events = historyProxyService.Proxy.getEvents(ContextManager.Instance.ClientId, offset, maxRecords);
            }
            catch (FaultException fe)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords");
                sb.Append(maxRecords);
                sb.Append("]");
                string message = sb.ToString();
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.getEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords");
                sb.Append(maxRecords);
                sb.Append("]");
                string message = sb.ToString();
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords");
                sb.Append(maxRecords);
                sb.Append("]");
                string message = sb.ToString();
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords");
                sb.Append(maxRecords);
                sb.Append("]");
                string message = sb.ToString();
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.getEvents");

            return events;            
        }

        /// <summary>
        /// Populate the model with the communication history items
        /// </summary>
        public void Initialize()
        {
            log.Info("Entering CommunicationHistoryAdaptor.Initialize");

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.Initialize - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";

                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg.ToString(), new NullReferenceException());
            }

            try
            {
                // No data comes back to this method. For the caller the outcome is either a normal
                // return or a CommunicationHistoryAdaptorException.
                historyProxyService.Proxy.initialize(ContextManager.Instance.ClientId);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.Initialize - Fault Exception [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.Initialize");

            return;
            
        }

        /// <summary>
        /// Retrieve all events of a given type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="offset"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public Event[] GetEventsByType(EventType type, int offset, int maxRecords)
        {
            log.Info("Entering CommunicationHistory.GetEventsByType");

            if (historyProxyService == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEventsByType - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");

                string msg = sb.ToString();
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            Event[] events = null;

            try
            {
                // Same paging values as GetEvents plus a type filter. type is appended to messages
                // through StringBuilder.Append(object), so the log shows its ToString() text.
                events = historyProxyService.Proxy.getEventsByType(ContextManager.Instance.ClientId, type, offset, maxRecords);
            }
            catch (FaultException fe)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEventsByType - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEventsByType - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEventsByType - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.GetEventsByType - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("/Offset = ");
                sb.Append(offset);
                sb.Append("/MaxRecords");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.GetEventsByType");

            // Null here means the service returned null. Failures never reach this line, because
            // LogAndThrowException throws.
            return events;
        }

        /// <summary>
        /// Request the current counts of communication history items in the system.
        /// </summary>
        /// <returns></returns>
        public EventCounts GetEventCounts()
        {
            log.Info("Entering CommunicationHistory.GetEventCounts");

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.GetEventCounts - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            EventCounts eventCounts = null;
            try
            {
                // The proxy's result is handed back as is. The adaptor keeps no copy of the
                // counts.
                eventCounts = historyProxyService.Proxy.getEventCounts(ContextManager.Instance.ClientId);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.GetEventCounts - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.GetEventCounts - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.GetEventCounts - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.GetEventCounts - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.GetEventCounts");

            return eventCounts;

        }


        /// <summary>
        /// Purge all events that have been marked deleted
        /// </summary>
        public void PurgeDeletedEvents()
        {
            log.Info("Entering CommunicationHistory.PurgeDeletedEvents");

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.PurgeDeletedEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Takes no ID list and no type, so the request covers the client's events as the
                // service defines them.
                historyProxyService.Proxy.purgeDeletedEvents(ContextManager.Instance.ClientId);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.PurgeDeletedEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.PurgeDeletedEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.PurgeDeletedEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.PurgeDeletedEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.PurgeDeletedEvents");
        }

        /// <summary>
        /// Undelete the events
        /// </summary>
        /// <param name="eventIds"></param>
        public void UndeleteEvents(string[] eventIds)
        {
            log.Info("Entering CommunicationHistory.UndeleteEvents");

            StringBuilder joinedEventIds = new StringBuilder();
            // Like MarkEventsRead, the join runs before the proxy check and reads the array
            // directly, so eventIds is expected to be non-null. An empty array logs as "EventIDs =
            // ()".
            foreach (string eventId in eventIds)
            {
                joinedEventIds.Append(eventId + ",");
            }
            if (joinedEventIds.Length > 0)
            {
                joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
            }
            string joinedEventIdsString = joinedEventIds.ToString();

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.UndeleteEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                historyProxyService.Proxy.undeleteEvents(ContextManager.Instance.ClientId, eventIds);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.UndeleteEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.UndeleteEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.UndeleteEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.UndeleteEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventIDs = (" + joinedEventIdsString + ")]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.UndeleteEvents");
        }


        /// <summary>
        /// Get InstantMessage transcript data for an event one by one
        /// </summary>
        /// <param name="eventId"></param>
        public void GetInstantMessageTranscriptsByEventId(string eventId)
        {
            log.Info("Entering CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId");

            if (historyProxyService == null)
            {
                string msg = "CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventId = " + eventId + "]";
                
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg.ToString(), new NullReferenceException());
            }

            try
            {
                // This method returns void and keeps no result from the proxy call. Transcript
                // data in this class is published by RaiseOnIMTranscriptRetrived through
                // OnIMTranscriptRetrieved, with an EventId alongside the transcripts.
                historyProxyService.Proxy.getInstantMessageTranscriptsByEventId(ContextManager.Instance.ClientId, eventId);
            }
            catch (FaultException fe)
            {
                string message = "CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventId = " + eventId + "]";
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                string message = "CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventId = " + eventId + "]";
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                string message = "CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventId = " + eventId + "]";
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                string message = "CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventId = " + eventId + "]";
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.GetInstantMessageTranscriptsByEventId");
        }

        /// <summary>
        /// Purge deleted events of a given type
        /// </summary>
        /// <param name="type"></param>
        public void PurgeDeletedEventsByType(EventType type)
        {
            log.Info("Entering CommunicationHistory.PurgeDeletedEventsByType");

            if (historyProxyService == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.PurgeDeletedEventsByType - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("]");
                
                string msg = sb.ToString();
                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // The type value goes to the service as given. In messages it appears as
                // "/EventType = " followed by its ToString() text.
                historyProxyService.Proxy.purgeDeletedEventsByType(ContextManager.Instance.ClientId, type);
            }
            catch (FaultException fe)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.PurgeDeletedEventsByType - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.PurgeDeletedEventsByType - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.PurgeDeletedEventsByType - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.PurgeDeletedEventsByType - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EventType = ");
                sb.Append(type);
                sb.Append("]");
                
                string message = sb.ToString();
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.PurgeDeletedEventsByType");
        }

        /// <summary>
        /// Set the max number of communication history events that will be fetched by the service at any given time.
        /// </summary>
        /// <param name="maxRecords"></param>
        public void SetMaxEvents(int maxRecords)
        {
            log.Info("Entering CommunicationHistory.SetMaxEvents");
                        
            if (historyProxyService == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.SetMaxEvents - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");
                
                string msg = sb.ToString();

                log.Error(msg);
                throw new CommunicationHistoryAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                // Sets a value on the service for the current client id. The adaptor keeps no copy
                // of maxRecords, so GetEvents and GetEventsByType still send their own maxRecords
                // argument.
                historyProxyService.Proxy.setMaxEvents(ContextManager.Instance.ClientId, maxRecords);
            }
            catch (FaultException fe)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.SetMaxEvents - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, fe);
            }
            catch (TimeoutException te)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.SetMaxEvents - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, te);
            }
            catch (CommunicationException ce)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.SetMaxEvents - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, ce);
            }
            catch (ObjectDisposedException ode)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("CommunicationHistoryAdaptor.SetMaxEvents - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/MaxRecords = ");
                sb.Append(maxRecords);
                sb.Append("]");

                string message = sb.ToString();
                LogAndThrowException(message, ode);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.SetMaxEvents");
        }

        #endregion
        #region CommunicationHistory Service Callback API

        /// <summary>
        /// Handle's the error callback
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;

        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering CommunicationHistoryAdaptor.RaiseOnError");

            // The handler list is read into a local before the null test. A handler removed on
            // another thread between the test and the call therefore cannot turn s into null.
            // Delegates are immutable, so s keeps the list as it was when read.
            EventHandler<ErrorEventArgs> s = OnError;
            if (s != null)
            {
                // Handlers run synchronously on the calling thread before the debug line. An
                // exception from a handler stops any later handlers and propagates out of this
                // method.
                s(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("CommunicationHistoryAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                // With no subscriber the error is still reported: the message, including the error
                // code, is pushed to AdaptorManager's back bridge and logged as a warning.
                string msg = "Cannot publish event for CommunicationHistoryAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
                
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.RaiseOnError");
        }

        /// <summary>
        /// Invoked when communication history events are added from the server
        /// </summary>
        public event EventHandler<CommunicationHistoryEventsAddedEventArgs> OnEventsAdded;

        internal void RaiseOnEventsAdded(CommunicationHistoryEventsAddedEventArgs eventArgs)
        {
            log.Info("Entering CommunicationHistoryAdaptor.RaiseOnEventsAdded");

            EventHandler<CommunicationHistoryEventsAddedEventArgs> s = OnEventsAdded;
            if (s != null)
            {
                s(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The IDs are joined only when debug logging is on, so the loop over
                    // HistoryEvents costs nothing otherwise. Example: events with eventId "7" and
                    // "9" log as "[Events = 7,9]" once the trailing comma is removed.
                    StringBuilder joinedEventIds = new StringBuilder();
                    foreach (CallbackListeners.CommunicationHistoryService.Event eventt in eventArgs.HistoryEvents)
                    {
                        joinedEventIds.Append(eventt.eventId + ",");
                    }
                    if (joinedEventIds.Length > 0)
                    {
                        joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
                    }
                    log.Debug("CommunicationHistoryAdaptor.RaiseOnEventsAdded. [Events = " + joinedEventIds.ToString() + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for CommunicationHistoryAdaptor.OnEventsAdded, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.RaiseOnEventsAdded");
        }

        /// <summary>
        /// Invoked when communication history events are modified from the server
        /// </summary>
        public event EventHandler<CommunicationHistoryEventsModifiedEventArgs> OnEventsModified;

        internal void RaiseOnEventsModified(CommunicationHistoryEventsModifiedEventArgs eventArgs)
        {
            log.Info("Entering CommunicationHistoryAdaptor.RaiseOnEventsModified");

            EventHandler<CommunicationHistoryEventsModifiedEventArgs> s = OnEventsModified;
            if (s != null)
            {
                s(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Same debug join as RaiseOnEventsAdded, reading eventId from each modified
                    // event. An empty HistoryEvents array logs "[Events = ]".
                    StringBuilder joinedEventIds = new StringBuilder();
                    foreach (CallbackListeners.CommunicationHistoryService.Event eventt in eventArgs.HistoryEvents)
                    {
                        joinedEventIds.Append(eventt.eventId + ",");
                    }
                    if (joinedEventIds.Length > 0)
                    {
                        joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
                    }
                    log.Debug("CommunicationHistoryAdaptor.RaiseOnEventsModified. [Events = " + joinedEventIds.ToString() + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for CommunicationHistoryAdaptor.OnEventsModified, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.RaiseOnEventsModified");
        }

        /// <summary>
        /// Invoked when communication history events are purged from the server
        /// </summary>
        public event EventHandler<CommunicationHistoryEventsPurgedEventArgs> OnEventsPurged;

        internal void RaiseOnEventsPurged(CommunicationHistoryEventsPurgedEventArgs eventArgs)
        {
            log.Info("Entering CommunicationHistoryAdaptor.RaiseOnEventsPurged");

            EventHandler<CommunicationHistoryEventsPurgedEventArgs> s = OnEventsPurged;
            if (s != null)
            {
                s(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder joinedEventIds = new StringBuilder();
                    // Purge notifications carry plain ID strings in EventIds rather than Event
                    // objects, so the strings are joined directly.
                    foreach (string eventt in eventArgs.EventIds)
                    {
                        joinedEventIds.Append(eventt + ",");
                    }
                    if (joinedEventIds.Length > 0)
                    {
                        joinedEventIds.Remove(joinedEventIds.Length - 1, 1);
                    }
                    log.Debug("CommunicationHistoryAdaptor.RaiseOnEventsPurged. [Events = " + joinedEventIds.ToString() + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for CommunicationHistoryAdaptor.OnEventsPurged, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.RaiseOnEventsPurged");
        }

        /// <summary>
        /// Upon a call to setCapabilities, capabilitiesUpdated will be called with an array of capabilities
        /// </summary>
        public event EventHandler<CommunicationHistoryCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        internal void RaiseOnCapabilitiesUpdated(CommunicationHistoryCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering CommunicationHistoryAdaptor.RaiseOnCapabilitiesUpdated");

            // Gate on serviceSubscribed. While unsubscribed, the event is dropped with a warning,
            // and neither handlers nor the back bridge receive it. Unsubscribe relies on this by
            // raising its empty-capabilities reset before clearing the flag.
            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else
            {
                EventHandler<CommunicationHistoryCapabilitiesUpdatedEventArgs> s = OnCapabilitiesUpdated;
                if (s != null)
                {
                    s(this, eventArgs);

                    if (log.IsDebugEnabled)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("CommunicationHistoryAdaptor.RaiseOnCapabilitiesUpdated. [Capabilities = ");
                        foreach (CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability capability in eventArgs.Capabilities)
                        {
                            // No trailing comma is trimmed here. Capabilities A and B log as
                            // "[Capabilities = A,B,]", and an empty array logs as "[Capabilities =
                            // ]".
                            sb.Append(capability + ",");
                        }
                        sb.Append("]");
                        log.Debug(sb.ToString());
                    }
                }
                else
                {
                    string msg = "Cannot publish event for CommunicationHistoryAdaptor.OnCapabilitiesUpdated, no Handler set up to receive event. ";

                    AdaptorManager.Instance.PushMessageToBackBridge(msg);
                    log.Warn(msg);
                }
            }

            log.Info("Exiting CommunicationHistoryAdaptor.RaiseOnCapabilitiesUpdated");
        }

        /// <summary>
        /// Invoked when a snapshot of the communication history counts and capabilities is received
        /// </summary>
        public event EventHandler<CommunicationHistorySnapShotEventArgs> OnCommunicationHistorySnapShot;

        internal void RaiseOnCommunicationHistorySnapShot(CommunicationHistorySnapShotEventArgs eventArgs)
        {
            log.Info("Entering CommunicationHistoryAdaptor.RaiseOnCommunicationHistorySnapShot");

            EventHandler<CommunicationHistorySnapShotEventArgs> s = OnCommunicationHistorySnapShot;
            if (s != null)
            {
                s(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    // The debug text reads eventArgs.EventCounts.conversationTotal, so EventCounts
                    // has to be non-null whenever debug logging is enabled. It is not read
                    // otherwise. Capabilities follow with a trailing comma, as in
                    // RaiseOnCapabilitiesUpdated.
                    sb.Append("CommunicationHistoryAdaptor.RaiseOnCommunicationHistorySnapShot. [ConversationTotal = " + eventArgs.EventCounts.conversationTotal + "/Capabilities = ");
                    foreach (CallbackListeners.CommunicationHistoryService.CommunicationHistoryCapability capability in eventArgs.Capabilities)
                    {
                        sb.Append(capability + ",");
                    }
                    sb.Append("]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for CommunicationHistoryAdaptor.OnCommunicationHistorySanpShot, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.RaiseOnCommunicationHistorySnapShot");
        }

        /// <summary>
        /// Invoked when the instant message transcripts of an event have been retrieved
        /// </summary>
        public event EventHandler<InstantMessageTranscriptsRetrievedEventArgs> OnIMTranscriptRetrieved;

        internal void RaiseOnIMTranscriptRetrived(InstantMessageTranscriptsRetrievedEventArgs eventArgs)
        {
            log.Info("Entering CommunicationHistoryAdaptor.RaiseOnIMTranscriptRetrived");

            EventHandler<InstantMessageTranscriptsRetrievedEventArgs> s = OnIMTranscriptRetrieved;
            if (s != null)
            {
                s(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("CommunicationHistoryAdaptor.RaiseOnIMTranscriptRetrived. [EventId = " + eventArgs.EventId + "/Transcripts = (");
                    foreach (CallbackListeners.CommunicationHistoryService.InstantMessageData transcript in eventArgs.InstantMessageTranscripts)
                    {
                        // Only datetime and participantId are logged for each transcript entry,
                        // joined by a dash. Two entries log as "T1-P1,T2-P2," inside the
                        // parentheses.
                        sb.Append(transcript.datetime + "-" + transcript.participantId + ",");
                    }
                    sb.Append(")]");
                    log.Debug(sb.ToString());
                }
            }
            else
            {
                string msg = "Cannot publish event for CommunicationHistoryAdaptor.OnIMTranscriptRetrieved, no Handler set up to receive event.";

                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting CommunicationHistoryAdaptor.RaiseOnIMTranscriptRetrived");
        }

        #endregion
        #region Private Section


        /// <summary>
        /// Shared failure path for the service methods. It throws in all cases, which is why
        /// callers can leave result variables null after a catch: the return is reached only on
        /// success. The error is logged with its exception only when debug logging is enabled.
        /// Otherwise the message travels only inside the thrown exception.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }
            // The original exception becomes the inner exception, so the FaultException,
            // TimeoutException, CommunicationException or ObjectDisposedException stays reachable
            // through InnerException.
            throw new CommunicationHistoryAdaptorException(msg, e);
        }

        #endregion
    }
}
