/*
 * Exposes the instant message service through one shared adaptor: a WCF proxy carries requests
 * out, and internal Raise methods publish incoming notifications through public events. Start and
 * Stop bring the proxy and callback listener up and down; each start method blocks its thread on a
 * started event that Stop sets before aborting the hosting threads. Every request method checks
 * the proxy wrapper, builds a request stamped with ContextManager.Instance.ClientId, calls the
 * proxy and rethrows caught WCF failures as InstantMessageAdaptorException. Subscribe and
 * Unsubscribe toggle serviceSubscribed, which gates capability updates. A Raise method with no
 * handler attached reports the lost event through AdaptorManager and a warning.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ServiceModel;
using System.Text;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using ServiceClient = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService;
using CallbackListener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageCapability;
using CallbackChatRoomBookmark = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark;
using ChatRoomBookmark = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark;
using InstantMessageContent = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageContent;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
	/// <summary>
	/// State used below but not declared here, such as log, the two started events, callbackThread,
	/// proxyThread, adaptorStarted and serviceSubscribed, is inherited from Adaptor. This class
	/// adds the instant message specific start, stop, request and event logic on top of that shared
	/// state, and the rules for it are set by the order in which these methods touch those
	/// inherited members.
	/// </summary>
	public class InstantMessageAdaptor : Adaptor
    {
        /// <summary>
        /// Holds the one adaptor handed out by Instance; it stays null until the first read of that
        /// property and is never reset afterwards in this class.
        /// </summary>
        private static InstantMessageAdaptor instance;

        /// <summary>
        /// Listener for incoming service notifications. It is the object
        /// InstantMessageCallbackService.Instance returned when this adaptor was built, so stopping
        /// it in Stop acts on that same object; AdaptorStarted reads its IsHostStarted flag.
        /// </summary>
        private InstantMessageCallbackService instantMessageCallbackService = null;

        /// <summary>
        /// Wrapper around the generated InstantMessageServiceClient. Every request method reaches
        /// the service through its Proxy property, StartProxyAsync and Stop open and close it, and
        /// AdaptorStarted reads its IsProxyStarted flag.
        /// </summary>
        private ProxyService<ServiceClient.InstantMessageServiceClient> instantMessageProxyService = null;

        /// <summary>
        /// Raised by RaiseOnError; if no handler is attached, the error code goes to
        /// AdaptorManager.Instance.PushMessageToBackBridge and a warning instead of being dropped.
        /// </summary>
        public event EventHandler<ErrorEventArgs> OnError;

        /// <summary>
        /// Raised by RaiseOnIMCapabilitiesUpdated only while serviceSubscribed is true. Unsubscribe
        /// raises it once with an empty capability array as a reset, just before it clears that
        /// flag.
        /// </summary>
        public event EventHandler<InstantMessageCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated;

        /// <summary>
        /// Raised by RaiseOnIMSnapshotUpdated, which, unlike the capabilities event, is not gated
        /// on serviceSubscribed.
        /// </summary>
        public event EventHandler<InstantMessageSnapshotEventArgs> OnIMSnapshot;

        /// <summary>
        /// Raised by RaiseOnInstantMessagesAdded with a conversation id and the batch of messages
        /// that arrived for it.
        /// </summary>
        public event EventHandler<InstantMessagesAddedEventArgs> OnInstantMessagesAdded;

        /// <summary>
        /// Raised by RaiseOnIsTypingIndicator with the conversation, the participant and that
        /// participant's typing state.
        /// </summary>
        public event EventHandler<InstantMessageIsTypingIndicatorEventArgs> OnIsTypingIndicator;

        /// <summary>
        /// Raised by RaiseOnChatRoomBookmarksAdded, which fires whether or not the adaptor is
        /// subscribed.
        /// </summary>
        public event EventHandler<InstantMessageOnChatRoomBookmarksAddedEventArgs> OnChatRoomBookmarksAdded;

        /// <summary>
        /// Raised by RaiseOnChatRoomBookmarkRemoved and carries a single bookmark, not an array
        /// like the added event.
        /// </summary>
        public event EventHandler<InstantMessageOnChatRoomBookmarkRemovedEventArgs> OnChatRoomBookmarkRemoved;

        /// <summary>
        /// Raised by RaiseOnMaxMessageSizeUpdated with the new size value in its event args.
        /// </summary>
        public event EventHandler<InstantMessageMaxMessageSizeUpdatedEventArgs> OnMaxMessageSizeUpdated;

        /// <summary>
        /// Despite its name this is an event, not a flag: RaiseIsCopyPasteEnabled fires it and the
        /// enabled state travels in the event args. IMRecordAvoidanceEnabled below works the same
        /// way through RaiseIMRecordAvoidanceEnabled.
        /// </summary>
        public event EventHandler<InstantMessageOnIsCopyPasteEnabledEventArgs> IsCopyPasteEnabled;

        public event EventHandler<InstantMessageOnIMRecordAvoidanceEnabledEventArgs> IMRecordAvoidanceEnabled;

        /// <summary>
        /// Raised by RaiseOnDNDEnabled; SetDND sends a setting to the service but does not raise
        /// this event itself.
        /// </summary>
        public event EventHandler<InstantMessageOnDNDEnabledEventArgs> OnDNDEnabled;

		/// <summary>
		/// Constructor - CTor is a singleton
		/// </summary>
		private InstantMessageAdaptor()
		{
            // The private constructor only wires up the two service objects and opens nothing. The
            // listener is taken from its own singleton rather than created here, while the proxy
            // wrapper is new to this adaptor.
            instantMessageCallbackService = InstantMessageCallbackService.Instance;
            // Built closed: StartProxyAsync opens it and Stop closes it, so requests sent before
            // StartProxyAsync has run reach a wrapper that has not been opened by this class.
            instantMessageProxyService = new ProxyService<ServiceClient.InstantMessageServiceClient>();
		}
		
		/// <summary>
		/// Builds the adaptor on first access, which runs the private constructor and so fetches
		/// the callback service and creates the proxy wrapper; every later read returns that same
		/// object.
		/// </summary>
		public static InstantMessageAdaptor Instance
		{
			get 
			{
				if (instance == null)
				{
					instance = new InstantMessageAdaptor();
				}
				return instance;
			}
		}	
		
		/// <summary>
		/// The actual start-up is done by base.Start. If it fails with AdaptorException, Stop runs
		/// first to close whatever had already been opened and abort its threads, then the original
		/// exception is rethrown to the caller. Should Stop itself throw, its
		/// InstantMessageAdaptorException propagates in place of the original one.
		/// </summary>
		internal override void Start()
		{
			log.Info("Starting InstantMessage Adaptor.");

            try
            {
                base.Start();
            }
            catch (AdaptorException ae)
            {
                Stop();
                log.Error("AdaptorException Occured when bringing up InstantMessage Service. InnerException = " + ae.InnerException.GetType());
                throw ae;
            }
			
			log.Info("InstantMessage Adaptor started.");			
		}		
		
		/// <summary>
		/// Order matters: close the proxy, then the callback listener, then abort the two hosting
		/// threads. Each close signals its started event in a finally block, so a blocked hosting
		/// thread is released whether or not the close succeeded. Any close or abort failure is
		/// rethrown as InstantMessageAdaptorException. A proxy close failure is thrown once the
		/// later steps have run; after any other failure the steps after it are skipped.
		/// </summary>
		internal override void Stop()
		{
			log.Info("Stopping InstantMessage Adaptor");
			InstantMessageAdaptorException proxyStopException = null;
			
			//Stop the proxy
            try
            {
                // Only CommunicationObjectFaultedException and TimeoutException are caught and
                // deferred here; any other exception from StopProxyService leaves Stop at once,
                // after the finally block below has still set proxyStartedEvent.
                instantMessageProxyService.StopProxyService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the InstantMessage Proxy.");
                proxyStopException = new InstantMessageAdaptorException("Could Not Stop the InstantMessage Proxy.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the InstantMessage Proxy.");
                proxyStopException = new InstantMessageAdaptorException("Could Not Stop the InstantMessage Proxy.", e);
            }
            finally
            {
                // proxyStartedEvent is the event StartProxyAsync waits on after opening the proxy,
                // so setting it lets that method return and its thread move on.
                proxyStartedEvent.Set();
            }
			
			//Stop the callback listener
            try
            {
                instantMessageCallbackService.StopCallbackService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the InstantMessage Callback Listener.");
                throw new InstantMessageAdaptorException("Could Not Stop the InstantMessage Callback Listener.", e);
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - Could Not Stop the InstantMessage Callback Listener.");
                throw new InstantMessageAdaptorException("Could Not Stop the InstantMessage Callback Listener.", e);
            }
            finally
            {
                // callbackStartedEvent is the event StartCallbackAsync blocks on after opening the
                // listener; setting it lets that method return.
                callbackStartedEvent.Set();
            }

            try
            {
                // Runs only after both started events have been set above. A null thread is logged
                // as a warning and does not stop the proxy thread step or the deferred proxy
                // exception check that follow.
                if (callbackThread != null) { callbackThread.Abort(); } else { log.Warn("The InstantMessage Callback Listener thread is null - this can occur when background threads were not available in time"); }
			}
            catch (System.Security.SecurityException e)
            {
                throw new InstantMessageAdaptorException("Could not abort thread used to host InstantMessage Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new InstantMessageAdaptorException("Could not abort thread used to host InstantMessage Callback Listener.", e);
            }
			catch (System.Threading.ThreadAbortException)
			{
                callbackThread.Join();
                callbackThread = null;
			}

            try
            {
                // The proxy's hosting thread is handled last, after the listener thread;
                // SecurityException and ThreadStateException from the abort are wrapped the same
                // way as for the listener thread.
                if (proxyThread != null) { proxyThread.Abort(); } else { log.Warn("The InstantMessage Proxy thread is null - this can occur when background threads were not available in time"); }
			}
            catch (System.Security.SecurityException e)
            {
                throw new InstantMessageAdaptorException("Could not abort thread used to host InstantMessage Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new InstantMessageAdaptorException("Could not abort thread used to host InstantMessage Proxy.", e);
            }
			catch (System.Threading.ThreadAbortException)
			{
                proxyThread.Join();
                proxyThread = null;
			}			
			
			if (proxyStopException != null)
			{
				// A proxy close failure recorded at the start surfaces only here, so the final
				// stopped message is logged only when every step got through.
				throw proxyStopException;
			}

            log.Info("InstantMessage Adaptor stopped.");	
		}		
		
		/// <param name="state"> The state </param>
		internal override void StartCallbackAsync(object state)
		{
			// Opens the callback service and then blocks the calling thread on
			// callbackStartedEvent until Stop sets it, so that thread stays occupied for as long
			// as the listener is up. The state argument is not used. The four caught failures are
			// logged and the method returns without throwing, unlike StartProxyAsync, which wraps
			// and rethrows its failures.
			log.Info("Starting InstantMessage Callback Listener");

            try
            {
                instantMessageCallbackService.StartCallbackService();

                log.Info("InstantMessage Callback Listener started.");

                // Reached only after a successful open. Stop sets this event in the finally around
                // StopCallbackService, whether or not that close succeeded, which releases this
                // wait.
                callbackStartedEvent.WaitOne();
            }
            catch (ArgumentNullException e)
            {
                log.Error("ArgumentNullException - InstantMessage Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException - InstantMessage Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - InstantMessage Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException - InstantMessage Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
		}
		
		/// <param name="state"> The state </param>
		internal override void StartProxyAsync(object state)
		{			
			// Opens the proxy and then blocks on proxyStartedEvent until Stop sets it, keeping the
			// calling thread occupied while the proxy is up. The state argument is not used. Each
			// caught start-up failure is logged with its type and rethrown as
			// InstantMessageAdaptorException with the original as inner exception; exception types
			// not listed here propagate unwrapped.
			log.Info("Starting InstantMessage Proxy");
			
			try
			{
                instantMessageProxyService.StartProxyService();
				
				log.Info("InstantMessage Proxy Started.");
				
				// Blocks after a successful open; Stop releases this wait by setting
				// proxyStartedEvent in the finally around StopProxyService.
				proxyStartedEvent.WaitOne();
			}
            catch (ArgumentException e)
            {
                log.Error("ArguementException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
            catch (NotSupportedException e)
            {
                log.Error("NotSupportedException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                log.Error("TargetInvocationException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
            catch (System.MethodAccessException e)
            {
                log.Error("MethodAccessException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
            catch (System.MemberAccessException e)
            {
                log.Error("MemberAccessException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException e)
            {
                log.Error("InvalidComObjectException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Error("COMException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
            catch (TypeLoadException e)
            {
                log.Error("TypeLoadException - InstantMessage Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new InstantMessageAdaptorException("InstantMessage Proxy could not be started", e);
            }
		}
		
		/// <summary>
		/// Recomputes the inherited adaptorStarted flag from both service objects on every read,
		/// then returns the base property. The non-short-circuit &amp; reads both properties even
		/// when the first is false. Example: listener up and proxy not yet opened gives true &amp;
		/// false, so the adaptor reports not started.
		/// </summary>
		internal override bool AdaptorStarted
		{
			get 
			{
				adaptorStarted = instantMessageCallbackService.IsHostStarted 
					& instantMessageProxyService.IsProxyStarted;
				
				return base.AdaptorStarted;
			}
		}
		
		/// <summary>
		/// Registers ContextManager.Instance.ClientId with the service. Only a successful call sets
		/// serviceSubscribed, which RaiseOnIMCapabilitiesUpdated checks before forwarding
		/// capability updates; each caught failure is rethrown through LogAndThrowException, so on
		/// failure the flag keeps whatever value it had before.
		/// </summary>
		public override void Subscribe()
		{
            log.Info("Entering InstantMessageAdaptor.Subscribe");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				// A missing proxy wrapper becomes InstantMessageAdaptorException with a fresh
				// NullReferenceException as inner exception, the same outer type callers get for
				// service failures. Every request method below opens with this same check and
				// message format.
				string msg = "InstantMessageAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
                // The client id is passed as a bare argument here, while most calls below wrap it
                // in a request object.
                instantMessageProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
				
				// only set this after we have successfully subscribed to the service
				serviceSubscribed = true;
			}
			catch (FaultException e)
			{
				// FaultException derives from CommunicationException, so it must be caught before
				// it to get its own message. Each request method repeats this catch order, and
				// since LogAndThrowException always throws, no catch block falls through to the
				// code after it.
				string msg = "InstantMessageAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			
			log.Info("Exiting InstantMessageAdaptor.Subscribe");
		}
		
		/// <summary>
		/// Reverses Subscribe for ContextManager.Instance.ClientId. On success it publishes an
		/// empty capability set and then clears serviceSubscribed; on any caught failure both steps
		/// are skipped and the flag stays true.
		/// </summary>
		public override void Unsubscribe()
		{
			log.Info("Entering InstantMessageAdaptor.Unsubscribe");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
                string msg = "InstantMessageAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
                instantMessageProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);
				
				// Adaptor and IM Service has been unsubscribed, so we will reset the Capabilities as well.
				log.Info("Resetting the Instant Message Service Capabilities");
				
				// This reset has to come before serviceSubscribed is cleared:
				// RaiseOnIMCapabilitiesUpdated suppresses the event once the flag is false, so
				// swapping the two steps would drop the empty update and listeners would keep the
				// old capabilities.
				RaiseOnIMCapabilitiesUpdated(new InstantMessageCapabilitiesUpdatedEventArgs(new CallbackListener[] { }));
				
				// only set this after we have successfully unsubscribed to the service
				serviceSubscribed = false;
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			
			log.Info("Exiting InstantMessageAdaptor.Unsubscribe");
		}
		
		/// <returns> The initialize response </returns>
		public initializeResponse Initialize()
		{
			// Sends an initialize request carrying the client id and returns the service's reply
			// unchanged. Each caught failure is rethrown, so a returned value always comes from
			// the proxy call itself.
			log.Info("Entering InstantMessageAdaptor.Initialize");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.Initialize - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			// The null start value is needed for definite assignment: the compiler does not know
			// that LogAndThrowException always throws, so to it the catch blocks seem to fall
			// through to the return.
			initializeResponse response = null;
			
			try
			{
                initialize request = new initialize();
                request.clientId = ContextManager.Instance.ClientId;
                response = instantMessageProxyService.Proxy.initialize(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.Initialize - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.Initialize");
            return response;
		}
		
		/// <param name="conversationId"> The conversation id </param>
		/// <param name="instantMessageContent"> The instant message content </param>
		/// <returns> The send instant message response </returns>
		public sendInstantMessageResponse SendInstantMessage(string conversationId, InstantMessageContent instantMessageContent)
		{
			// Forwards the content for one conversation unchanged and returns the service's reply.
			// The conversation id appears as is in failure messages, while the client id goes
			// through PrintoutHelper.PrintSecuredClientId.
			log.Info("Entering InstantMessageAdaptor.SendInstantMessage");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
                string msg = "InstantMessageAdaptor.SendInstantMessage - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
            sendInstantMessageResponse response = null;
			
			try
			{
                sendInstantMessage request = new sendInstantMessage();
                request.clientId = ContextManager.Instance.ClientId;
                request.conversationId = conversationId;
                request.instantMessageContent = instantMessageContent;
                response = instantMessageProxyService.Proxy.sendInstantMessage(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.SendInstantMessage - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.SendInstantMessage - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.SendInstantMessage - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.SendInstantMessage - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.SendInstantMessage");
            return response;
		}
		
		/// <param name="conversationId"> The conversation id </param>
		/// <returns> The mark conversation read response </returns>
		public markConversationReadResponse MarkConversationRead(string conversationId)
		{
			// Sends the client id and conversation id and returns the service's reply; nothing is
			// kept locally about which conversations were marked read.
			log.Info("Entering InstantMessageAdaptor.MarkConversationRead");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.MarkConversationRead - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());				
			}
			
            markConversationReadResponse response = null;
			
			try
			{			
                markConversationRead request = new markConversationRead();
                request.clientId = ContextManager.Instance.ClientId;
                request.conversationId = conversationId;
                response = instantMessageProxyService.Proxy.markConversationRead(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.MarkConversationRead - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.MarkConversationRead - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.MarkConversationRead - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.MarkConversationRead - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.MarkConversationRead");
            return response;
		}
		
		/// <param name="conversationId"> The conversation id </param>
		public void CreateChatRoom(string conversationId)
		{
			// Asks the service to create a room for conversationId. No reply is kept, so success
			// shows only as the absence of an exception.
			log.Info("Entering InstantMessageAdaptor.CreateChatRoom");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
                string msg = "InstantMessageAdaptor.CreateChatRoom - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
                createChatRoom request = new createChatRoom();
                request.clientId = ContextManager.Instance.ClientId;
                request.conversationId = conversationId;
                instantMessageProxyService.Proxy.createChatRoom(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.CreateChatRoom - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.CreateChatRoom - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.CreateChatRoom - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.CreateChatRoom - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.CreateChatRoom");
		}
		
		/// <param name="roomUri"> The room uri </param>
		/// <param name="reason"> The reason </param>
		public void DestroyChatRoom(string roomUri, string reason)
		{
			// Sends roomUri and reason to the service, and both appear as is in failure messages.
			// This method does not call IsDestroyChatRoomAllowed first; callers that want that
			// check make it themselves.
			log.Info("Entering InstantMessageAdaptor.DestroyChatRoom");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
                string msg = "InstantMessageAdaptor.DestroyChatRoom - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomUri = " + roomUri + "/Reason = " + reason + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
				destroyChatRoom request = new destroyChatRoom();
                request.clientId = ContextManager.Instance.ClientId;
                request.roomUri = roomUri;
                request.reason = reason;
                instantMessageProxyService.Proxy.destroyChatRoom(request);
			}
			catch (FaultException e)
			{
                string msg = "InstantMessageAdaptor.DestroyChatRoom - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomUri = " + roomUri + "/Reason = " + reason + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
                string msg = "InstantMessageAdaptor.DestroyChatRoom - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomUri = " + roomUri + "/Reason = " + reason + "]";		
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
                string msg = "InstantMessageAdaptor.DestroyChatRoom - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomUri = " + roomUri + "/Reason = " + reason + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.DestroyChatRoom - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomUri = " + roomUri + "/Reason = " + reason + "]";
				LogAndThrowException(msg, e);
			}
			
            log.Info("Exiting InstantMessageAdaptor.DestroyChatRoom");
		}
		
		/// <param name="conversationId"> The conversation id </param>
		/// <param name="isTyping"> The is typing </param>
		/// <returns> The set is typing indicator response </returns>
		public setIsTypingIndicatorResponse SetIsTypingIndicator(string conversationId, bool isTyping)
		{
			// Sends the typing state for one conversation and returns the reply; isTyping is
			// written into failure messages as True or False by string concatenation.
			log.Info("Entering InstantMessageAdaptor.SetIsTypingIndicator");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.SetIsTypingIndicator - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/IsTyping = " + isTyping + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			setIsTypingIndicatorResponse response = null;
			
			try
			{
                setIsTypingIndicator request = new setIsTypingIndicator();
                request.clientId = ContextManager.Instance.ClientId;
                request.conversationId = conversationId;
                request.isTyping = isTyping;
                response = instantMessageProxyService.Proxy.setIsTypingIndicator(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.SetIsTypingIndicator - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/IsTyping = " + isTyping + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.SetIsTypingIndicator - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/IsTyping = " + isTyping + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.SetIsTypingIndicator - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/IsTyping = " + isTyping + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.SetIsTypingIndicator - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ConversationId = " + conversationId + "/IsTyping = " + isTyping + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.SetIsTypingIndicator");
            return response;
		}
		
		/// <param name="plainTextOnly"> The plain text only </param>
		/// <returns> The set incoming payload plaintext only response </returns>
		public setIncomingPayloadPlaintextOnlyResponse SetIncomingPayloadPlaintextOnly(bool plainTextOnly)
		{
			// Sends the plain-text-only setting with the client id and returns the reply; the
			// setting applies to this client as a whole rather than to one conversation.
			log.Info("Entering InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly");

			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/IsTyping = " + plainTextOnly + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			setIncomingPayloadPlaintextOnlyResponse response = null;
			
			try
			{
                setIncomingPayloadPlaintextOnly request = new setIncomingPayloadPlaintextOnly();
                request.clientId = ContextManager.Instance.ClientId;
                request.plainTextOnly = plainTextOnly;
                response = instantMessageProxyService.Proxy.setIncomingPayloadPlaintextOnly(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PlainTextOnly = " + plainTextOnly + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PlainTextOnly = " + plainTextOnly + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PlainTextOnly = " + plainTextOnly + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PlainTextOnly = " + plainTextOnly + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly");
            return response;
		}
		
		/// <param name="roomUri"> The room uri </param>
		/// <param name="password"> The password </param>
		/// <returns> The join chat room response </returns>
		public joinChatRoomResponse JoinChatRoom(string roomUri, string password)
		{
			// Sends room, password and client id and returns the reply. The password is written
			// into the request as given but is always shown as **** in log and exception messages.
			log.Info("Entering InstantMessageAdaptor.JoinChatRoom");
						
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.JoinChatRoom - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Password = ****]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			joinChatRoomResponse response = null;
			
			try
			{
                joinChatRoom request = new joinChatRoom();
                request.clientId = ContextManager.Instance.ClientId;
                request.roomUri = roomUri;
                request.password = password;
                response = instantMessageProxyService.Proxy.joinChatRoom(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.JoinChatRoom - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Password = ****]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.JoinChatRoom - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Password = ****]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.JoinChatRoom - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Password = ****]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.JoinChatRoom - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Password = ****]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.JoinChatRoom");
            return response;
		}

        /// <summary>
        /// Sends all room URIs in one request and returns the string array from the proxy call
        /// unchanged, with no filtering or checks on it here.
        /// </summary>
        public string[] DoesChatRoomExist(string[] roomUris)
        {
            log.Info("Entering InstantMessageAdaptor.DoesChatRoomExist");

            // The bracketed list is built only when info logging is on, so roomUris must be
            // non-null in that case. Example: { "a", "b" } gives "(a)(b)"; with info logging off
            // the failure messages show an empty list.
            string roomUrisInString = "";
            if (log.IsInfoEnabled)
            {
                foreach (string roomUri in roomUris)
                {
                    roomUrisInString += "(" + roomUri + ")";
                }
            }

			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
                string msg = "InstantMessageAdaptor.DoesChatRoomExist - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURIs = " + roomUrisInString + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
            // Stays null only on the exception paths, all of which rethrow, so the value returned
            // is always the one the proxy returned.
            string[] chatRoomExist = null;
            try
			{
                doesChatRoomExist request = new doesChatRoomExist();
                request.clientId = ContextManager.Instance.ClientId;
                request.roomUris = roomUris;
                chatRoomExist = instantMessageProxyService.Proxy.doesChatRoomExist(request);
			}
			catch (FaultException e)
			{
                string msg = "InstantMessageAdaptor.DoesChatRoomExist - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURIs = " + roomUrisInString + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
                string msg = "InstantMessageAdaptor.DoesChatRoomExist - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURIs = " + roomUrisInString + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
                string msg = "InstantMessageAdaptor.DoesChatRoomExist - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURIs = " + roomUrisInString + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
                string msg = "InstantMessageAdaptor.DoesChatRoomExist - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURIs = " + roomUrisInString + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.DoesChatRoomExist");
            return chatRoomExist;
        }
		
		/// <param name="chatRoomBookmark"> The chat room bookmark </param>
		public void AddChatRoomBookmark(ChatRoomBookmark chatRoomBookmark)
		{
			// Hands the bookmark to the service as given. The failure messages read its nickname
			// and uri, so the bookmark must be non-null even on the path where the proxy wrapper
			// is missing.
			log.Info("Entering InstantMessageAdaptor.AddChatRoomBookmark");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.AddChatRoomBookmark - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
                // Client id and bookmark are passed as two arguments instead of a request object.
                instantMessageProxyService.Proxy.addChatRoomBookmark(ContextManager.Instance.ClientId, chatRoomBookmark);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.AddChatRoomBookmark - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.AddChatRoomBookmark - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.AddChatRoomBookmark - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.AddChatRoomBookmark - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.AddChatRoomBookmark");
		}
		
		/// <param name="chatRoomBookmark"> The chat room bookmark </param>
		public void RemoveChatRoomBookmark(ChatRoomBookmark chatRoomBookmark)
		{
            // Mirrors AddChatRoomBookmark: the bookmark goes to the service unchanged and must be
            // non-null, since every failure message reads its nickname and uri.
            log.Info("Entering InstantMessageAdaptor.RemoveChatRoomBookmark");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.RemoveChatRoomBookmark - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
                instantMessageProxyService.Proxy.removeChatRoomBookmark(ContextManager.Instance.ClientId, chatRoomBookmark);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.RemoveChatRoomBookmark - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.RemoveChatRoomBookmark - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.RemoveChatRoomBookmark - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.RemoveChatRoomBookmark - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Nickname = " + chatRoomBookmark.nickname + "/URI = " + chatRoomBookmark.uri + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.RemoveChatRoomBookmark");
		}
		
		/// <param name="instantMessageContent"> The instant message content </param>
		/// <param name="participantsURIs"> The participants  u r is </param>
		public void SendWebConferenceInvites(InstantMessageContent instantMessageContent, string[] participantsURIs)
		{
            // Sends one invite message to every URI in participantsURIs in a single request.
            // Failure messages carry only the client id, not the participants or the content.
            log.Info("Entering InstantMessageAdaptor.SendWebConferenceInvites");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.SendWebConferenceInvites - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
                sendWebConferenceInvites request = new sendWebConferenceInvites();
                request.clientId = ContextManager.Instance.ClientId;
                request.inviteMessage = instantMessageContent;
                request.participantUris = participantsURIs;
                instantMessageProxyService.Proxy.sendWebConferenceInvites(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.SendWebConferenceInvites - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.SendWebConferenceInvites - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.SendWebConferenceInvites - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.SendWebConferenceInvites - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.SendWebConferenceInvites");
		}
		
		/// <param name="enabled"> The enabled </param>
		public void SetDND(bool enabled)
		{
            // Sends the enabled flag through the service's setDNDNoNotifyEnabled operation and
            // keeps no reply; the OnDNDEnabled event is raised separately by RaiseOnDNDEnabled.
            log.Info("Entering InstantMessageAdaptor.SetDND");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.SetDND - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
			try
			{
                setDNDNoNotifyEnabled request = new setDNDNoNotifyEnabled();
                request.clientId = ContextManager.Instance.ClientId;
                request.enabled = enabled;

                instantMessageProxyService.Proxy.setDNDNoNotifyEnabled(request);
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.SetDND - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.SetDND - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";				
				LogAndThrowException(msg, e);
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.SetDND - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.SetDND - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
				LogAndThrowException(msg, e);
			}
            log.Info("Exiting InstantMessageAdaptor.SetDND");
		}
		
		/// <param name="roomUri"> The room uri </param>
		/// <returns> True if the method succeeds, false if it fails. </returns>
		public bool IsDestroyChatRoomAllowed(string roomUri)
		{
            // Asks the service whether roomUri may be destroyed and returns only the allowed field
            // of its reply. Each caught failure is rethrown as InstantMessageAdaptorException by
            // LogAndThrowException.
            log.Info("Entering InstantMessageAdaptor.isDestroyChatRoomAllowed");
			
			// Check that InstantMessage Proxy has been instantiated.
			if (instantMessageProxyService == null)
			{
				string msg = "InstantMessageAdaptor.isDestroyChatRoomAllowed - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "]";
				log.Error(msg);
				throw new InstantMessageAdaptorException(msg, new NullReferenceException());
			}
			
            // Left unassigned; every catch block ends in a return, so the final return only ever
            // sees a value set by the proxy call.
            bool returnValue;
			
			try
			{
                isDestroyChatRoomAllowed request = new isDestroyChatRoomAllowed();
                request.clientId = ContextManager.Instance.ClientId;
                request.roomUri = roomUri;
                // The reply's allowed field is read on the same line as the call, so only the bool
                // leaves this method, not the reply object.
                returnValue = instantMessageProxyService.Proxy.isDestroyChatRoomAllowed(request).allowed;
			}
			catch (FaultException e)
			{
				string msg = "InstantMessageAdaptor.isDestroyChatRoomAllowed - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "]";
				LogAndThrowException(msg, e);
                log.Info("Exiting InstantMessageAdaptor.isDestroyChatRoomAllowed");
				return false;
			}
			catch (TimeoutException e)
			{
				string msg = "InstantMessageAdaptor.isDestroyChatRoomAllowed - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "]";				
				LogAndThrowException(msg, e);
                log.Info("Exiting InstantMessageAdaptor.isDestroyChatRoomAllowed");
				return false;
			}
			catch (CommunicationException e)
			{
				string msg = "InstantMessageAdaptor.isDestroyChatRoomAllowed - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "]";
				LogAndThrowException(msg, e);
                log.Info("Exiting InstantMessageAdaptor.isDestroyChatRoomAllowed");
				return false;
			}
			catch (ObjectDisposedException e)
			{
				string msg = "InstantMessageAdaptor.isDestroyChatRoomAllowed - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "]";
				LogAndThrowException(msg, e);
                log.Info("Exiting InstantMessageAdaptor.isDestroyChatRoomAllowed");
				return false;
			}
            
			// this code path is invoked if no exceptions are thrown.
			return returnValue;
		}

        /// <param name="roomUri">The room uri</param>
        /// <param name="reason">The reason</param>
        public void RejectChatRoomInvite(string roomUri, string reason)
        {
            // Sends roomUri and reason for declining an invite; there is no reply to return, so
            // success shows only as the absence of an exception.
            log.Info("Entering InstantMessageAdaptor.RejectChatRoomInvite");

            // Check that InstantMessage Proxy has been instantiated.
            if (instantMessageProxyService == null)
            {
                string msg = "InstantMessageAdaptor.RejectChatRoomInvite - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Reason = " + reason + "]";
                log.Error(msg);
                throw new InstantMessageAdaptorException(msg, new NullReferenceException());
            }

            try
            {
                rejectChatRoomInvite request = new rejectChatRoomInvite();
                request.clientId = ContextManager.Instance.ClientId;
                request.roomUri = roomUri;
                request.reason = reason;
                instantMessageProxyService.Proxy.rejectChatRoomInvite(request);
            }
            catch (FaultException e)
            {
                string msg = "InstantMessageAdaptor.RejectChatRoomInvite - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Reason = " + reason + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "InstantMessageAdaptor.RejectChatRoomInvite - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Reason = " + reason + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "InstantMessageAdaptor.RejectChatRoomInvite - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Reason = " + reason + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "InstantMessageAdaptor.RejectChatRoomInvite - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/RoomURI = " + roomUri + "/Reason = " + reason + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting InstantMessageAdaptor.RejectChatRoomInvite");
        }

		/// <param name="eventArgs"> The event args </param>
		internal void RaiseOnError(ErrorEventArgs eventArgs)
		{
            // Invokes OnError synchronously on the caller's thread, so an exception from a handler
            // propagates out of this method and skips the debug line. With no handler the error
            // code is still reported. Each Raise method below follows this same shape.
            log.Info("Entering InstantMessageAdaptor.RaiseOnError");

			if (OnError != null)
			{
				OnError(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
			}
			else
			{
				// Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
				AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);
				
                log.Warn(errorMessage);
			}
			
            log.Info("Exiting InstantMessageAdaptor.RaiseOnError");
		}
		
		/// <param name="eventArgs"> The event args </param>
		internal void RaiseOnIMCapabilitiesUpdated(InstantMessageCapabilitiesUpdatedEventArgs eventArgs)
		{
            // Forwards capability updates to OnCapabilitiesUpdated, but only while
            // serviceSubscribed is true; the debug line lists the capabilities joined by commas.
            log.Info("Entering InstantMessageAdaptor.RaiseOnIMCapabilitiesUpdated");

			// The subscription check comes before the handler check, so while unsubscribed nothing
			// is sent to AdaptorManager either; only a warning is logged.
			if (!serviceSubscribed)
			{
				log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
			}
			else if (OnCapabilitiesUpdated != null)
			{
				OnCapabilitiesUpdated(this, eventArgs);
				
				if (log.IsDebugEnabled)
				{
					// Builds a comma list and trims the trailing comma. Example: capabilities A
					// and B give "A,B," and then "A,B"; an empty array leaves the builder empty,
					// so nothing is removed and the log shows "()".
					StringBuilder sb = new StringBuilder();
					foreach (CallbackListener elem	in eventArgs.Capabilities)
					{
						sb.Append(elem.ToString() + ",");
					}
					if (sb.Length > 0)
					{
						sb.Remove(sb.Length - 1, 1);
					}
					log.Debug("InstantMessageAdaptor.RaiseOnIMCapabilitiesUpdated. [Capabilities = (" + sb.ToString() + ")]");
				}
			}
			else
			{
				// Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.OnCapabilitiesUpdated, no Handler set up to receive event. ";
				AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);
				
				log.Warn(errorMessage);
			}


			log.Info("Exiting InstantMessageAdaptor.RaiseOnIMCapabilitiesUpdated");			
		}
		
		/// <param name="eventArgs"> The event args </param>
		internal void RaiseOnIMSnapshotUpdated(InstantMessageSnapshotEventArgs eventArgs)
		{
			// Publishes a snapshot to OnIMSnapshot whether or not the service is subscribed; the
			// debug line lists its capabilities the same way the capabilities update does.
			log.Info("Entering InstantMessageAdaptor.RaiseOnIMSnapshotUpdated");
			
			if (OnIMSnapshot != null)
			{
                OnIMSnapshot(this, eventArgs);
				
				if (log.IsDebugEnabled)
				{
					StringBuilder sb = new StringBuilder();
					// Reads eventArgs.Capabilities, so the snapshot args must carry a non-null
					// capability array whenever debug logging is on.
					foreach (CallbackListener elem	in eventArgs.Capabilities)
					{
						sb.Append(elem.ToString() + ",");
					}
					if (sb.Length > 0)
					{
						sb.Remove(sb.Length - 1, 1);
					}
					log.Debug("InstantMessageAdaptor.RaiseOnIMSnapshotUpdated. [Capabilities = (" + sb.ToString() + ")]");
				}

			}
			else
			{
				// Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.OnIMSnapshot, no Handler set up to receive event. ";
				AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);
				
				log.Warn(errorMessage);
			}
			
			log.Info("Exiting InstantMessageAdaptor.RaiseOnIMSnapshotUpdated");			
		}
		
		/// <param name="eventArgs"> The event args </param>
		internal void RaiseOnInstantMessagesAdded(InstantMessagesAddedEventArgs eventArgs)
		{
			// Publishes newly arrived messages to OnInstantMessagesAdded; the debug line logs the
			// conversation id and the message count, not the message contents.
			log.Info("Entering InstantMessageAdaptor.RaiseOnInstantMessageAdded");
			
            if (OnInstantMessagesAdded != null)
            {
                OnInstantMessagesAdded(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Reads InstantMessages.Length, so the messages array must be non-null
                    // whenever debug logging is on.
                    log.Debug("InstantMessageAdaptor.RaiseOnInstantMessageAdded. [ConvesationId = " + eventArgs.ConversationId + "/NumOfMessages = " + eventArgs.InstantMessages.Length + "]");
                }

            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.OnInstantMessageAdded, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }
			
			log.Info("Exiting InstantMessageAdaptor.RaiseOnInstantMessageAdded");			
		}
		
		/// <param name="eventArgs"> The event args </param>
		internal void RaiseOnIsTypingIndicator(InstantMessageIsTypingIndicatorEventArgs eventArgs)
		{
            // Publishes a typing change to OnIsTypingIndicator; the debug line records
            // conversation, participant and state.
            log.Info("Entering InstantMessageAdaptor.RaiseOnIsTypingIndicator");
			
            if (OnIsTypingIndicator != null)
            {
                OnIsTypingIndicator(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageAdaptor.RaiseOnIsTypingIndicator. [ConvesationId = " + eventArgs.ConversationId + "/ParticipantId = " + eventArgs.ParticipantId + "/IsTyping = " + eventArgs.IsTyping + "]");
                }
            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.OnIsTypingIndicator, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }
			
            log.Info("Exiting InstantMessageAdaptor.RaiseOnIsTypingIndicator");			
		}
		
		/// <param name="eventArgs"> The event args </param>
		internal void RaiseOnChatRoomBookmarksAdded(InstantMessageOnChatRoomBookmarksAddedEventArgs eventArgs)
		{
            // Publishes added bookmarks to OnChatRoomBookmarksAdded without checking
            // serviceSubscribed, unlike RaiseOnIMCapabilitiesUpdated.
            log.Info("Entering InstantMessageAdaptor.RaiseOnChatRoomBookmarksAdded");

            // Still raise the event, even if we're not subscribed, so the big-bridge
            // can respond to the ChatRoomOn/ChatRoomOff events (Device Initialized)
			
            if (OnChatRoomBookmarksAdded != null)
            {
                OnChatRoomBookmarksAdded(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Appends one entry per bookmark, each followed by a space. Example: one
                    // bookmark with nickname n and uri u gives "(Nickname = n/Uri = u )".
                    string chatBoomkarksString = "(";
                    foreach (CallbackChatRoomBookmark bookmark in eventArgs.ChatRoomBookmarks)
                        chatBoomkarksString += "Nickname = " + bookmark.nickname + "/Uri = " + bookmark.uri + " ";
                    chatBoomkarksString += ")";
                    log.Debug("InstantMessageAdaptor.RaiseOnChatRoomBookmarksAdded. [ChatBookmarks = " + chatBoomkarksString + "]");
                }

            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.RaiseOnChatRoomBookmarksAdded, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }
			
            log.Info("Exiting InstantMessageAdaptor.RaiseOnChatRoomBookmarksAdded");			
		}
		
		/// <param name="eventArgs"> The event args </param>
		internal void RaiseOnChatRoomBookmarkRemoved(InstantMessageOnChatRoomBookmarkRemovedEventArgs eventArgs)
		{
            // Publishes a single removed bookmark to OnChatRoomBookmarkRemoved.
            log.Info("Entering InstantMessageAdaptor.RaiseOnChatRoomBookmarkRemoved");
			
            if (OnChatRoomBookmarkRemoved != null)
            {
                OnChatRoomBookmarkRemoved(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Reads ChatRoomBookmark.nickname and uri, so the bookmark in the args must be
                    // non-null whenever debug logging is on.
                    log.Debug("InstantMessageAdaptor.RaiseOnChatRoomBookmarkRemoved. [Nickname = " + eventArgs.ChatRoomBookmark.nickname + "/URI = " + eventArgs.ChatRoomBookmark.uri + "]");
                }
            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.RaiseOnChatRoomBookmarkRemoved, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }
			
            log.Info("Exiting InstantMessageAdaptor.RaiseOnChatRoomBookmarkRemoved");			
		}
		
		/// <param name="eventArgs"> The event args </param>
        internal void RaiseOnMaxMessageSizeUpdated(InstantMessageMaxMessageSizeUpdatedEventArgs eventArgs)
		{
            // Publishes a new maximum message size to OnMaxMessageSizeUpdated; this class does not
            // store the value itself.
            log.Info("Entering InstantMessageAdaptor.RaiseOnMaxMessageSizeUpdated");
			
            if (OnMaxMessageSizeUpdated != null)
            {
                OnMaxMessageSizeUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageAdaptor.RaiseOnMaxMessageSizeUpdated. [MaxMessageSize = " + eventArgs.MaxMessageSize + "]");
                }
            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.RaiseOnMaxMessageSizeUpdated, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }
			
            log.Info("Exiting InstantMessageAdaptor.RaiseOnMaxMessageSizeUpdated");			
		}
		
		/// <param name="eventArgs"> The event args </param>
        internal void RaiseIsCopyPasteEnabled(InstantMessageOnIsCopyPasteEnabledEventArgs eventArgs)
		{
            // Fires the IsCopyPasteEnabled event with the enabled state carried in
            // eventArgs.IsEnabled; no flag is kept on the adaptor.
            log.Info("Entering InstantMessageAdaptor.RaiseIsCopyPasteEnabled");
			
            if (IsCopyPasteEnabled != null)
            {
                IsCopyPasteEnabled(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageAdaptor.RaiseIsCopyPasteEnabled. [IsEnabled = " + eventArgs.IsEnabled + "]");
                }
            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.RaiseIsCopyPasteEnabled, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }
			
            log.Info("Exiting InstantMessageAdaptor.RaiseIsCopyPasteEnabled");			
		}
		
		/// <param name="eventArgs"> The event args </param>
        internal void RaiseIMRecordAvoidanceEnabled(InstantMessageOnIMRecordAvoidanceEnabledEventArgs eventArgs)
		{
            // Fires the IMRecordAvoidanceEnabled event with the state in eventArgs.IsEnabled; like
            // the copy-paste event, the name reads as a flag but it is only an event.
            log.Info("Entering InstantMessageAdaptor.RaiseIMRecordAvoidanceEnabled");
			
            if (IMRecordAvoidanceEnabled != null)
            {
                IMRecordAvoidanceEnabled(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageAdaptor.RaiseIMRecordAvoidanceEnabled. [IsEnabled = " + eventArgs.IsEnabled + "]");
                }
            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.RaiseIMRecordAvoidanceEnabled, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }

			
            log.Info("Exiting InstantMessageAdaptor.RaiseIMRecordAvoidanceEnabled");			
		}
		
		/// <param name="eventArgs"> The event args </param>
        internal void RaiseOnDNDEnabled(InstantMessageOnDNDEnabledEventArgs eventArgs)
		{
            // Publishes the DND state to OnDNDEnabled; this is independent of SetDND, which only
            // sends a setting to the service.
            log.Info("Entering InstantMessageAdaptor.RaiseOnDNDEnabled");
			
            if (OnDNDEnabled != null)
            {
                OnDNDEnabled(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("InstantMessageAdaptor.RaiseOnDNDEnabled. [Enabled = " + eventArgs.Enabled + "]");
                }
            }
            else
            {
                // Could not publish this event - push this message back to the browser to ensure that it is logged
                string errorMessage = "Cannot publish event for InstantMessageAdaptor.RaiseOnDNDEnabled, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(errorMessage);

                log.Warn(errorMessage);
            }

            log.Info("Exiting InstantMessageAdaptor.RaiseOnDNDEnabled");			
		}

        /// <summary>
        /// Shared exit for every caught service failure in the request methods: optionally logs,
        /// then wraps the exception so callers only need to catch InstantMessageAdaptorException.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            // The error entry, with the exception attached, is written only when debug logging is
            // on; otherwise the message reaches callers only through the thrown exception.
            if (log.IsDebugEnabled)
            {
                log.Error(msg, e);
            }
            // Always throws, with the original exception kept as inner exception, so control never
            // returns to the catch block that called it.
            throw new InstantMessageAdaptorException(msg, e);
        }
    }
}
