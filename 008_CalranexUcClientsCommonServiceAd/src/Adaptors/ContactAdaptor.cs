/*
 * Wraps a remote contact service behind a single shared adaptor. Outgoing requests go through a
 * proxy that ProxyService owns. A shared callback listener is brought up alongside it, and the
 * internal Raise methods hand notification data to .NET event subscribers. StartProxyAsync and
 * StartCallbackAsync each start their side and then park their thread on a wait handle until Stop
 * sets that handle. Every request method has the same shape: refuse a null proxy, call the service
 * with the client id from ContextManager, and turn WCF, timeout and disposal failures into
 * ContactAdaptorException through LogAndThrowException. The serviceSubscribed flag, set by
 * Subscribe and cleared by Unsubscribe, decides whether capability updates reach listeners.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using System.Threading;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
  /// <summary>
  /// Derives from Adaptor and uses members that are not declared in this class: the static log,
  /// proxyStartedEvent, callbackStartedEvent, callbackThread, proxyThread, adaptorStarted and
  /// serviceSubscribed. It overrides the lifecycle members Start, Stop, the two start methods,
  /// AdaptorStarted, Subscribe and Unsubscribe.
  /// </summary>
  public class ContactAdaptor : Adaptor
  {
    /// <summary>
    /// Set on the first read of Instance and returned by every later read. The constructor is
    /// private, so other code cannot create more adaptors with new.
    /// </summary>
    private static ContactAdaptor instance;
    /// <summary>
    /// Obtained from ContactCallbackService.Instance rather than created here. Its IsHostStarted
    /// state is therefore whatever that shared object reports, and StartCallbackService and
    /// StopCallbackService act on that shared object.
    /// </summary>
    private ContactCallbackService contactCallbackService;
    /// <summary>
    /// Owned by this adaptor. Every request method reads its Proxy property and throws
    /// ContactAdaptorException wrapping a new NullReferenceException when Proxy is null, so
    /// requests depend on StartProxyService having produced a proxy.
    /// </summary>
    private ProxyService<ContactServiceClient> contactProxyService;
    /// <summary>
    /// Backing delegates for the public events declared further down. The synchronized add and
    /// remove accessors combine handlers into these fields, and the matching Raise method invokes
    /// them. A null field means no handler is attached, and the Raise method then reports to the
    /// back bridge instead.
    /// </summary>
    private EventHandler<ErrorEventArgs> onError;
    private EventHandler<ContactUpdatedEventArgs> onContactUpdated;
    private EventHandler<ContactCapabilitiesUpdatedEventArgs> onCapabilitiesUpdated;
    private EventHandler<ContactSnapShotEventArgs> onContactSnapshot;
    private EventHandler<ContactGroupsAddedEventArgs> onGroupsAdded;
    private EventHandler<ContactGroupRemovedEventArgs> onGroupRemoved;
    private EventHandler<ContactsAddedToGroupEventArgs> onContactsAddedToGroup;
    private EventHandler<ContactsUpdatedEventArgs> onContactsUpdated;
    private EventHandler<ContactPresenceUpdatedEventArgs> onPresenceUpdated;
    private EventHandler<ContactsRemovedFromGroupEventArgs> onContactsRemovedFromGroup;
    private EventHandler<ContactsRemovedFromCacheEventArgs> onContactsRemovedFromCache;
    private EventHandler<ContactsBlockedEventArgs> onContactsBlocked;
    private EventHandler<ContactsAllowedEventArgs> onContactsAllowed;
    /// <summary>
    /// Only gathers the two services. Nothing is started here; the listener and the proxy come up
    /// later in StartCallbackAsync and StartProxyAsync.
    /// </summary>
    private ContactAdaptor()
    {
      this.contactCallbackService = ContactCallbackService.Instance;
      this.contactProxyService = new ProxyService<ContactServiceClient>();
    }
    /// <summary>
    /// Lazily creates the single adaptor. The first read runs the private constructor, and later
    /// reads return the stored object.
    /// </summary>
    public static ContactAdaptor Instance
    {
      get
      {
        // Only the first access finds the field null, so the constructor normally runs once per
        // process.
        if (ContactAdaptor.instance == null)
        {
          ContactAdaptor.instance = new ContactAdaptor();
        }
        return ContactAdaptor.instance;
      }
    }
    /// <summary>
    /// Defers the actual bring-up to the base class. If that fails with an AdaptorException, Stop
    /// runs first to set both wait handles and abort any hosting threads, then the failure is
    /// logged and thrown again to the caller. Exceptions of other types from base.Start pass
    /// through without the cleanup.
    /// </summary>
    internal override void Start()
    {
      ContactAdaptor.log.Info("Starting Contact Adaptor");
      try
      {
        // Any exception other than AdaptorException leaves Start here without running Stop and
        // without the success log.
        base.Start();
      }
      catch (AdaptorException ex)
      {
        // Stop runs before the error is logged. If Stop itself throws a ContactAdaptorException,
        // that exception leaves Start in place of the AdaptorException, and the log line below is
        // skipped.
        this.Stop();
        // Only the type of the inner exception is logged, not its message.
        ContactAdaptor.log.Error("AdaptorException Occured when bringing up Contact Service. InnerException = " + ex.InnerException.GetType());
        throw ex;
      }
      // Reached only when base.Start returned normally.
      ContactAdaptor.log.Info("Contact Adaptor Started.");
    }
    /// <summary>
    /// Shuts down in a fixed order: proxy, then callback listener, then the listener thread, then
    /// the proxy thread. A proxy stop failure is thrown as a ContactAdaptorException once the other
    /// steps have run; any other failure throws one, and the steps after it do not run.
    /// </summary>
    internal override void Stop()
    {
      ContactAdaptor.log.Info("Stopping Contact Adaptor");
      // Holds a proxy stop failure so the listener shutdown and both thread aborts still run. The
      // exception is thrown only after they finish. It stays null when StopProxyService succeeds.
      ContactAdaptorException proxyStopException = null;
      try
      {
        // Only CommunicationObjectFaultedException and TimeoutException are deferred. Any other
        // exception from StopProxyService leaves Stop right after the finally block, so the later
        // steps are skipped.
        try
        {
          this.contactProxyService.StopProxyService();
        }
        catch (CommunicationObjectFaultedException ex)
        {
          ContactAdaptor.log.Error("CommunicationObjectFaultedException - Could Not Stop the Contact Proxy.");
          proxyStopException = new ContactAdaptorException("Could Not Stop the Contact Proxy.", ex);
        }
        catch (TimeoutException ex)
        {
          ContactAdaptor.log.Error("TimeoutException - Could Not Stop the Contact Proxy.");
          proxyStopException = new ContactAdaptorException("Could Not Stop the Contact Proxy.", ex);
        }
      }
      finally
      {
        // Setting proxyStartedEvent releases the WaitOne in StartProxyAsync so the proxy hosting
        // thread can return. It is in a finally block so the release happens even when
        // StopProxyService throws a type that is not caught.
        this.proxyStartedEvent.Set();
      }
      try
      {
        try
        {
          // Listener stop failures are thrown at once, unlike proxy failures. In that case the
          // thread aborts below do not run, and a proxyStopException recorded earlier is not
          // thrown.
          this.contactCallbackService.StopCallbackService();
        }
        catch (CommunicationObjectFaultedException ex)
        {
          ContactAdaptor.log.Error("CommunicationObjectFaultedException - Could Not Stop the Contact Callback Listener.");
          throw new ContactAdaptorException("Could Not Stop the Contact Callback Listener.", ex);
        }
        catch (TimeoutException ex)
        {
          ContactAdaptor.log.Error("TimeoutException - Could Not Stop the Contact Callback Listener.");
          throw new ContactAdaptorException("Could Not Stop the Contact Callback Listener.", ex);
        }
      }
      finally
      {
        // Releases the WaitOne in StartCallbackAsync, which otherwise blocks that thread with no
        // timeout. It runs even when StopCallbackService throws.
        this.callbackStartedEvent.Set();
      }
      try
      {
        // The hosting thread may never have been assigned, for example when no background thread
        // was available. A null thread only produces a warning and the shutdown carries on.
        if (this.callbackThread != null)
        {
          // Thread.Abort raises ThreadAbortException inside the target thread. After a normal
          // abort the callbackThread field keeps its reference; only the ThreadAbortException
          // branch below clears it.
          this.callbackThread.Abort();
        }
        else
        {
          ContactAdaptor.log.Warn("The Contact Callback Listener thread is null - this can occur when background threads were not available in time");
        }
      }
      catch (SecurityException ex)
      {
        // SecurityException and ThreadStateException from Abort become ContactAdaptorException,
        // and the proxy thread abort is then skipped.
        throw new ContactAdaptorException("Could not abort thread used to host Contact Callback Listener.", ex);
      }
      catch (ThreadStateException ex)
      {
        throw new ContactAdaptorException("Could not abort thread used to host Contact Callback Listener.", ex);
      }
      catch (ThreadAbortException)
      {
        // This branch is entered only when Abort raises ThreadAbortException in the calling thread
        // itself, which happens when that thread is the one being aborted. It waits for the thread
        // and clears the field. Under .NET Framework rules the abort is raised again at the end of
        // a catch block unless ResetAbort is called.
        this.callbackThread.Join();
        this.callbackThread = null;
      }
      try
      {
        // Same handling as for the callback thread, applied to the thread that hosts the proxy.
        // Like the callback thread, the field keeps its reference after a normal abort.
        if (this.proxyThread != null)
        {
          this.proxyThread.Abort();
        }
        else
        {
          ContactAdaptor.log.Warn("The Contact Proxy thread is null - this can occur when background threads were not available in time");
        }
      }
      catch (SecurityException ex)
      {
        // A failure here surfaces as ContactAdaptorException, and a deferred proxyStopException is
        // then not thrown.
        throw new ContactAdaptorException("Could not abort thread used to host Contact Proxy.", ex);
      }
      catch (ThreadStateException ex)
      {
        throw new ContactAdaptorException("Could not abort thread used to host Contact Proxy.", ex);
      }
      catch (ThreadAbortException)
      {
        this.proxyThread.Join();
        this.proxyThread = null;
      }
      // The deferred proxy failure surfaces only after both wait handles are set and both threads
      // are handled. Example: StopProxyService times out and every other step succeeds. Both
      // events are set, both threads are aborted, then a ContactAdaptorException with the
      // TimeoutException inside is thrown, and the "Stopped" log line is not written.
      if (proxyStopException != null)
      {
        throw proxyStopException;
      }

      ContactAdaptor.log.Info("Contact Adaptor Stopped.");
    }
    /// <summary>
    /// Runs on the callback hosting thread. After the listener starts, the thread blocks on
    /// callbackStartedEvent until Stop sets that event. Start failures are logged and end the
    /// thread.
    /// </summary>
    internal override void StartCallbackAsync(object state)
    {
      ContactAdaptor.log.Info("Starting Contact Callback Listener");
      try
      {
        // If StartCallbackService throws one of the four types caught below, the thread returns
        // without ever waiting.
        this.contactCallbackService.StartCallbackService();
        ContactAdaptor.log.Info("Contact Callback Listener started.");
        // WaitOne has no timeout. It keeps this thread alive for as long as the listener runs and
        // returns only after Stop sets callbackStartedEvent, after which the method returns and
        // the thread ends.
        this.callbackStartedEvent.WaitOne();
      }
      catch (ArgumentNullException ex)
      {
        // The four caught types are logged with their message and then swallowed. No exception
        // leaves this method for them, unlike the proxy path. Exception types not listed here
        // propagate out of the method unchanged.
        ContactAdaptor.log.Error("ArgumentNullException - Contact Service Callback could not be started. [Message = " + ex.Message + "]");
        return;
      }
      catch (InvalidOperationException ex)
      {
        ContactAdaptor.log.Error("InvalidOperationException - Contact Service Callback could not be started. [Message = " + ex.Message + "]");
        return;
      }
      catch (CommunicationObjectFaultedException ex)
      {
        ContactAdaptor.log.Error("CommunicationObjectFaultedException - Contact Service Callback could not be started. [Message = " + ex.Message + "]");
        return;
      }
      catch (TimeoutException ex)
      {
        ContactAdaptor.log.Error("TimeoutException - Contact Service Callback could not be started. [Message = " + ex.Message + "]");
        return;
      }
    }
    /// <summary>
    /// Runs the proxy side of start-up and parks on proxyStartedEvent until Stop sets it, just as
    /// StartCallbackAsync does for the listener. Start failures of the eight listed types are
    /// logged, wrapped in ContactAdaptorException with the original kept as inner exception, and
    /// rethrown.
    /// </summary>
    internal override void StartProxyAsync(object state)
    {
      ContactAdaptor.log.Info("Starting Contact Proxy");
      try
      {
        // Until this call succeeds, contactProxyService.Proxy is what every request method checks
        // before calling the service.
        this.contactProxyService.StartProxyService();
        ContactAdaptor.log.Info("Contact Proxy Started.");
        // Blocks with no timeout. Stop's finally block sets proxyStartedEvent, which lets this
        // method return normally and ends the hosting thread.
        this.proxyStartedEvent.WaitOne();
      }
      catch (ArgumentException ex)
      {
        ContactAdaptor.log.Error("ArguementException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        // Every catch below builds the same outer message. Only the log line and the inner
        // exception tell the cases apart.
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
      catch (NotSupportedException ex)
      {
        ContactAdaptor.log.Error("NotSupportedException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
      catch (TargetInvocationException ex)
      {
        ContactAdaptor.log.Error("TargetInvocationException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
      catch (MethodAccessException ex)
      {
        // MethodAccessException derives from MemberAccessException, so its catch must come before
        // the MemberAccessException catch. In the other order the C# compiler rejects the later
        // clause as unreachable.
        ContactAdaptor.log.Error("MethodAccessException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
      catch (MemberAccessException ex)
      {
        // Catches MemberAccessException and the other subclasses of it besides
        // MethodAccessException, which the clause above has already taken.
        ContactAdaptor.log.Error("MemberAccessException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
      catch (InvalidComObjectException ex)
      {
        // InvalidComObjectException is not a COMException, so the two need separate clauses.
        ContactAdaptor.log.Error("InvalidComObjectException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
      catch (COMException ex)
      {
        ContactAdaptor.log.Error("COMException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
      catch (TypeLoadException ex)
      {
        // Exceptions of any other type are not caught here and leave the method unwrapped.
        ContactAdaptor.log.Error("TypeLoadException - Contact Service Proxy could not be started. [Message = " + ex.Message + "]");
        throw new ContactAdaptorException("Contact Proxy could not be started", ex);
      }
    }
    /// <summary>
    /// Recomputes the started state on every read instead of trusting a stored value. It then
    /// defers to the base getter, which reads the adaptorStarted field written here.
    /// </summary>
    internal override bool AdaptorStarted
    {
      get
      {
        // The non-short-circuit & evaluates both properties on every read, even when the first is
        // false. Example: listener host started (true) and proxy not started (false) gives false,
        // so the adaptor counts as started only when both sides report started.
        this.adaptorStarted = this.contactCallbackService.IsHostStarted & this.contactProxyService.IsProxyStarted;
        return base.AdaptorStarted;
      }
    }
    /// <summary>
    /// Registers this client with the contact service and marks the adaptor as subscribed. The mark
    /// matters because RaiseOnContactCapabilitiesUpdated drops capability updates while
    /// serviceSubscribed is false.
    /// </summary>
    public override void Subscribe()
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.Subscribe");
      // This guard is repeated at the top of every request method. A missing proxy is reported as
      // a ContactAdaptorException instead of letting the call fail with a raw
      // NullReferenceException.
      if (this.contactProxyService.Proxy == null)
      {
        // Messages show the client id through PrintoutHelper.PrintSecuredClientId rather than as
        // the raw value from ContextManager.
        string message = "ContactAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        ContactAdaptor.log.Error(message);
        // The NullReferenceException is only constructed, never thrown; it serves as the inner
        // exception that tells callers why the request failed.
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);
        // The flag is set only after subscribe returns. If the call throws, serviceSubscribed
        // keeps its previous value.
        this.serviceSubscribed = true;
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        // FaultException derives from CommunicationException, so its catch must come first for
        // fault replies to get their own message. LogAndThrowException always throws, so control
        // never falls through to the exit log from a catch.
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        // TimeoutException is not a CommunicationException, so it needs its own clause.
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        // ObjectDisposedException covers calls on a proxy that has already been disposed.
        this.LogAndThrowException(message, ex);
      }
      // Written only when subscribe succeeded, because every catch above leaves by throwing.
      ContactAdaptor.log.Info("Exiting ContactAdaptor.Subscribe");
    }
    /// <summary>
    /// Unregisters this client, clears the capabilities seen by listeners, and then marks the
    /// adaptor unsubscribed.
    /// </summary>
    public override void Unsubscribe()
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.Unsubscribe");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        // If unsubscribe throws, the capability reset and the flag change below are skipped, and
        // the adaptor stays marked as subscribed.
        this.contactProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);
        ContactAdaptor.log.Info("Resetting the Contact Service Capabilities");
        // Raises a capabilities update with an empty array so listeners drop any capabilities they
        // hold. This must come before serviceSubscribed is cleared, because
        // RaiseOnContactCapabilitiesUpdated suppresses the event once the flag is false. If this
        // handler throws, the flag stays true.
        this.RaiseOnContactCapabilitiesUpdated(new ContactCapabilitiesUpdatedEventArgs(new CallbackListeners.ContactService.ContactServiceCapability[0]));
        // From here on, capability updates are logged as suppressed until Subscribe runs again.
        this.serviceSubscribed = false;
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.Unsubscribe");
    }
    /// <summary>
    /// Looks up one contact by id. The result is returned exactly as the proxy produced it; this
    /// method does no conversion and no null check on it.
    /// </summary>
    public Contact GetContactById(string contactId)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.GetContactById");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.GetContactById - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactID = " + contactId + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      // Starts as null only to satisfy definite assignment. The compiler cannot tell that the
      // catch blocks always throw, so the variable is returned only after a successful call.
      Contact contact = null;
      try
      {
        // The client id is read from ContextManager on each call. Every request therefore uses the
        // id current at call time rather than one captured when the adaptor was built.
        contact = this.contactProxyService.Proxy.getContactById(ContextManager.Instance.ClientId, contactId);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.GetContactById - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactID = " + contactId + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.GetContactById - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactID = " + contactId + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.GetContactById - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactID = " + contactId + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.GetContactById - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactID = " + contactId + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.GetContactById");
      return contact;
    }
    /// <summary>
    /// Like GetContactById, but keyed by URI. searchInCacheOnly is passed straight to the service,
    /// and this method does not interpret it.
    /// </summary>
    public Contact GetContactByUri(string contactUri, bool searchInCacheOnly)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.GetContactByUri");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.GetContactByUri - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactUri = " + contactUri + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      Contact contact = null;
      try
      {
        // The error messages below record the URI but not the searchInCacheOnly flag.
        contact = this.contactProxyService.Proxy.getContactByUri(ContextManager.Instance.ClientId, contactUri, searchInCacheOnly);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.GetContactByUri - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactURI = " + contactUri + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.GetContactByUri - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactURI = " + contactUri + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.GetContactByUri - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactURI = " + contactUri + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.GetContactByUri - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactURI = " + contactUri + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.GetContactByUri");
      return contact;
    }
    /// <summary>
    /// Returns the array produced by the service for a phone number. This method does no filtering
    /// and no null handling on it.
    /// </summary>
    public Contact[] GetContactsByPhoneNumber(string phoneNumber, bool searchInCacheOnly)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.GetContactsByPhoneNumber");
      if (this.contactProxyService.Proxy == null)
      {
        // A bool concatenated into a string shows as "True" or "False", so the messages carry the
        // flag as text.
        string message = "ContactAdaptor.GetContactsByPhoneNumber - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneNumber = " + phoneNumber + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      Contact[] contactArray = null;
      try
      {
        contactArray = this.contactProxyService.Proxy.getContactsByPhoneNumber(ContextManager.Instance.ClientId, phoneNumber, searchInCacheOnly);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.GetContactsByPhoneNumber - Fault Exception [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneNumber = " + phoneNumber + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.GetContactsByPhoneNumber - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneNumber = " + phoneNumber + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.GetContactsByPhoneNumber - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneNumber = " + phoneNumber + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.GetContactsByPhoneNumber - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PhoneNumber = " + phoneNumber + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.GetContactsByPhoneNumber");
      return contactArray;
    }
    /// <summary>
    /// Single-contact lookup by display name. The cache-only flag is passed through but not logged.
    /// </summary>
    public Contact GetContactByDisplayName(string contactDisplayName, bool searchInCacheOnly)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.GetContactByDisplayName");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.GetContactByDisplayName - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactDisplayName = " + contactDisplayName + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      Contact contact = null;
      try
      {
        contact = this.contactProxyService.Proxy.getContactByDisplayName(ContextManager.Instance.ClientId, contactDisplayName, searchInCacheOnly);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.GetContactByDisplayName - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactDisplayName = " + contactDisplayName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.GetContactByDisplayName - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactDisplayName = " + contactDisplayName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.GetContactByDisplayName - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactDisplayName = " + contactDisplayName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.GetContactByDisplayName - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactDisplayName = " + contactDisplayName + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.GetContactByDisplayName");
      return contact;
    }
    /// <summary>
    /// Fetches the current client's own contact record. The client id from ContextManager is the
    /// only input.
    /// </summary>
    public Contact GetMyContactDetails()
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.GetMyContactDetails");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.GetMyContactDetails - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      Contact contact = null;
      try
      {
        contact = this.contactProxyService.Proxy.getMyContactDetails(ContextManager.Instance.ClientId);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.GetMyContactDetails - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.GetMyContactDetails - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.GetMyContactDetails - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.GetMyContactDetails - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.GetMyContactDetails");
      return contact;
    }
    /// <summary>
    /// Passes the search string, upperLimit and cache flag to the service unchanged. This method
    /// does no range check on upperLimit and no trimming of the search string.
    /// </summary>
    public ContactSearchResults SearchContacts(string searchString, int upperLimit, bool searchInCacheOnly)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.SearchContacts");
      if (this.contactProxyService.Proxy == null)
      {
        // Every message for this method repeats all three inputs, so failing searches can be
        // matched to their parameters in the log.
        string message = "ContactAdaptor.SearchContacts - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SearchString = " + searchString + "/UpperLimit = " + upperLimit + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      ContactSearchResults contactSearchResults = null;
      try
      {
        contactSearchResults = this.contactProxyService.Proxy.searchContacts(ContextManager.Instance.ClientId, searchString, upperLimit, searchInCacheOnly);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.SearchContacts - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SearchString = " + searchString + "/UpperLimit = " + upperLimit + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.SearchContacts - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SearchString = " + searchString + "/UpperLimit = " + upperLimit + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.SearchContacts - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SearchString = " + searchString + "/UpperLimit = " + upperLimit + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.SearchContacts - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/SearchString = " + searchString + "/UpperLimit = " + upperLimit + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.SearchContacts");
      return contactSearchResults;
    }
    /// <summary>
    /// Sends the contacts to the service in batches of ten, one cacheContacts call per batch, in
    /// input order. Batches sent before a failure are not undone; the failure is thrown after them
    /// as ContactAdaptorException. A null array makes contacts.Length throw a
    /// NullReferenceException that is not among the caught types.
    /// </summary>
    public void CacheContacts(NewContact[] contacts)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.CacheContacts");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.CacheContacts - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        // Working batch of fixed size ten. Slot index % 10 receives each contact.
        NewContact[] batch = new NewContact[10];
        // Example with 23 contacts: indexes 9 and 19 each send a full batch of ten (0-9, then
        // 10-19). Indexes 20-22 land in slots 0-2 of a fresh batch, which the remainder step sends
        // as an array of three. An empty array makes no service call.
        for (int index = 0; index < contacts.Length; ++index)
        {
          batch[index % 10] = contacts[index];
          // Index 9, 19, 29 and so on is the tenth element of its batch, so the batch is full and
          // is sent.
          if (index % 10 == 9)
          {
            this.contactProxyService.Proxy.cacheContacts(ContextManager.Instance.ClientId, batch);
            // A new array replaces the one just sent instead of being cleared. The array handed to
            // the proxy is therefore not overwritten by later contacts.
            batch = new NewContact[10];
          }
        }
        // A remainder exists only when the count is not a multiple of ten. Example: 20 contacts
        // give 20 % 10 = 0, so the two full batches were the only calls.
        if (contacts.Length % 10 > 0)
        {
          // The trailing batch is copied into an array of exactly the remaining size, so the
          // service never receives the unused null slots of the ten-element buffer.
          NewContact[] lastBatch = new NewContact[contacts.Length % 10];
          for (int index = 0; index < contacts.Length % 10; ++index)
            lastBatch[index] = batch[index];
          this.contactProxyService.Proxy.cacheContacts(ContextManager.Instance.ClientId, lastBatch);
        }
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.CacheContacts - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.CacheContacts - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.CacheContacts - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.CacheContacts - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.CacheContacts");
    }
    /// <summary>
    /// Caches one contact and returns the string id the service hands back. Error messages include
    /// the contact's display name and business phone for diagnosis.
    /// </summary>
    public string CacheContact(NewContact contact)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.CacheContact");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.CacheContact - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactName = " + contact.displayName + "/BusinessNumber = " + contact.businessPhone + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      // Null-initialised for definite assignment only; it is returned only after cacheContact
      // succeeds.
      string contactId = null;
      try
      {
        contactId = this.contactProxyService.Proxy.cacheContact(ContextManager.Instance.ClientId, contact);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.CacheContact - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactName = " + contact.displayName + "/BusinessNumber = " + contact.businessPhone + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.CacheContact - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactName = " + contact.displayName + "/BusinessNumber = " + contact.businessPhone + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.CacheContact - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactName = " + contact.displayName + "/BusinessNumber = " + contact.businessPhone + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.CacheContact - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactName = " + contact.displayName + "/BusinessNumber = " + contact.businessPhone + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.CacheContact");
      return contactId;
    }
    /// <summary>
    /// Asks the service to initialize for this client. There is no return value, and the only input
    /// is the client id.
    /// </summary>
    public void Initialize()
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.Initialize");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.Initialize - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.initialize(ContextManager.Instance.ClientId);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.Initialize - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.Initialize");
    }
    /// <summary>
    /// Lookup by e-mail address that may return several contacts. The array comes back unchanged
    /// from the service, and both the address and the cache flag appear in every message.
    /// </summary>
    public Contact[] GetContactsByEmailAddress(string emailAddress, bool searchInCacheOnly)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.GetContactsByEmailAddress");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.GetContactsByEmailAddress - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EmailAddress = " + emailAddress + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      Contact[] contactArray = null;
      try
      {
        contactArray = this.contactProxyService.Proxy.getContactsByEmailAddress(ContextManager.Instance.ClientId, emailAddress, searchInCacheOnly);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.GetContactsByEmailAddress - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EmailAddress = " + emailAddress + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.GetContactsByEmailAddress - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EmailAddress = " + emailAddress + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.GetContactsByEmailAddress - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EmailAddress = " + emailAddress + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.GetContactsByEmailAddress - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/EmailAddress = " + emailAddress + "/SearchInCacheOnly = " + searchInCacheOnly + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.GetContactsByEmailAddress");
      return contactArray;
    }
    /// <summary>
    /// Creates a contact and returns the id string from the service. Unlike CacheContact, the
    /// messages carry only the client id, not any contact fields.
    /// </summary>
    public string CreateNewContact(NewContact contact)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.CreateNewContact");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.CreateNewContact - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      string contactId = null;
      try
      {
        contactId = this.contactProxyService.Proxy.createNewContact(ContextManager.Instance.ClientId, contact);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.CreateNewContact - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.CreateNewContact - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.CreateNewContact - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.CreateNewContact - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.CreateNewContact");
      return contactId;
    }
    /// <summary>
    /// Sends a full replacement of the contact's data under the given id. The messages record the
    /// id in parentheses.
    /// </summary>
    public void EditContact(string contactId, NewContact contact)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.EditContact");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.EditContact - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.editContact(ContextManager.Instance.ClientId, contactId, contact);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.EditContact - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.EditContact - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.EditContact - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.EditContact - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.EditContact");
    }
    /// <summary>
    /// Same shape as EditContact but calls the editContactPhoneNumbers operation. The contactId and
    /// NewContact are passed the same way, and the service decides which parts of the NewContact it
    /// reads.
    /// </summary>
    public void EditContactPhoneNumbers(string contactId, NewContact contact)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.EditContactPhoneNumbers");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.EditContactPhoneNumbers - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.editContactPhoneNumbers(ContextManager.Instance.ClientId, contactId, contact);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.EditContactPhoneNumbers - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.EditContactPhoneNumbers - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.EditContactPhoneNumbers - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.EditContactPhoneNumbers - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = (" + contactId + ")]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.EditContactPhoneNumbers");
    }
    /// <summary>
    /// Creates a group and returns the id string the service assigns to it.
    /// </summary>
    public string AddGroup(string groupName)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.AddGroup");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.AddGroup - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupName = " + groupName + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      string groupId = null;
      try
      {
        groupId = this.contactProxyService.Proxy.addGroup(ContextManager.Instance.ClientId, groupName);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.AddGroup - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.AddGroup - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.AddGroup - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.AddGroup - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.AddGroup");
      return groupId;
    }
    /// <summary>
    /// Passes contactId and groupName to the service as given. This method does not look up the
    /// group first.
    /// </summary>
    public void AddExistingContactToGroup(string contactId, string groupName)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.AddExistingContactToGroup");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.AddExistingContactToGroup - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/GroupName = " + groupName + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.addExistingContactToGroup(ContextManager.Instance.ClientId, contactId, groupName);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.AddExistingContactToGroup - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.AddExistingContactToGroup - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.AddExistingContactToGroup - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.AddExistingContactToGroup - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactId = " + contactId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.AddExistingContactToGroup");
    }
    /// <summary>
    /// Removes contact and group pairs in one service call. The readable summary of the pairs is
    /// built before the proxy check, so it is ready for every error message.
    /// </summary>
    public void RemoveContactsFromContactGroups(ContactListItem[] contactListItems)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RemoveContactsFromContactGroups");
      // Each item is written as "#" + groupId + "-" + contactId and the items are joined with
      // commas. Example: items (g1, c1) and (g2, c2) give "#g1-c1,#g2-c2". An empty array gives an
      // empty string, and a null array throws NullReferenceException here, before the proxy check.
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
      for (int index = 0; index < contactListItems.Length; ++index)
      {
        if (index > 0)
        {
          stringBuilder.Append(",");
        }
        stringBuilder.Append("#" + contactListItems[index].groupId + "-" + contactListItems[index].contactId);
      }
      string contactListItemsText = stringBuilder.ToString();
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.RemoveContactsFromContactGroups - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactListItems = (" + contactListItemsText + ")]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        // The original array is sent to the service; the text built above is used only for
        // messages.
        this.contactProxyService.Proxy.removeContactsFromContactGroups(ContextManager.Instance.ClientId, contactListItems);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromContactGroups - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactListItems = (" + contactListItemsText + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromContactGroups - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactListItems = (" + contactListItemsText + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromContactGroups - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactListItems = (" + contactListItemsText + ")]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromContactGroups - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ContactListItems = (" + contactListItemsText + ")]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RemoveContactsFromContactGroups");
    }
    /// <summary>
    /// Renames the group with the given id. Both the id and the new name appear in every message.
    /// </summary>
    public void RenameGroup(string groupId, string groupName)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RenameGroup");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.RenameGroup - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "/GroupName = " + groupName + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.renameGroup(ContextManager.Instance.ClientId, groupId, groupName);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.RenameGroup - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.RenameGroup - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.RenameGroup - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.RenameGroup - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "/GroupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RenameGroup");
    }
    /// <summary>
    /// Deletes the group with the given id. The only data sent besides the client id is that id.
    /// </summary>
    public void RemoveGroup(string groupId)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RemoveGroup");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.RemoveGroup - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.removeGroup(ContextManager.Instance.ClientId, groupId);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.RemoveGroup - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.RemoveGroup - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.RemoveGroup - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.RemoveGroup - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/GroupId = " + groupId + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RemoveGroup");
    }
    /// <summary>
    /// Sends the preferred number type for this client. Concatenating the enum into the message
    /// uses its ToString, so the log shows the member name.
    /// </summary>
    public void SetPreferredNumberType(PreferredNumberType preferredNumberType)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.SetPreferredNumberType");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.SetPreferredNumberType - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PreferredNumberType = " + preferredNumberType + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.setPreferredNumberType(ContextManager.Instance.ClientId, preferredNumberType);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.SetPreferredNumberType - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PreferredNumberType = " + preferredNumberType + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.SetPreferredNumberType - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PreferredNumberType = " + preferredNumberType + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.SetPreferredNumberType - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PreferredNumberType = " + preferredNumberType + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.SetPreferredNumberType - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/PreferredNumberType = " + preferredNumberType + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.SetPreferredNumberType");
    }
    /// <summary>
    /// Toggles presence for search results for this client. The flag is logged as "True" or
    /// "False".
    /// </summary>
    public void EnablePresenceForSearchResults(bool enable)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.EnablePresenceForSearchResults");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.EnablePresenceForSearchResults - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/enabled = " + enable + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.enablePresenceForSearchResults(ContextManager.Instance.ClientId, enable);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.EnablePresenceForSearchResults - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/enabled = " + enable + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.EnablePresenceForSearchResults - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/enabled = " + enable + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.EnablePresenceForSearchResults - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/enabled = " + enable + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.EnablePresenceForSearchResults - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/enabled = " + enable + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.EnablePresenceForSearchResults");
    }
    /// <summary>
    /// Asks the service to drop the given ids from its cache. The array is passed through
    /// unchanged.
    /// </summary>
    public void RemoveContactsFromCache(string[] contactIds)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RemoveContactsFromCache");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.RemoveContactsFromCache - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.removeContactsFromCache(ContextManager.Instance.ClientId, contactIds);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromCache - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromCache - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromCache - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.RemoveContactsFromCache - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RemoveContactsFromCache");
    }
    /// <summary>
    /// One call covers all ids, and the single blocked flag applies to every id in the array.
    /// Despite the singular method name, the proxy operation called is blockContacts.
    /// </summary>
    public void BlockContact(string[] contactIds, bool blocked)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.BlockContact");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.BlockContact - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "/blocked = " + blocked + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.blockContacts(ContextManager.Instance.ClientId, contactIds, blocked);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.BlockContact - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "/blocked = " + blocked + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.BlockContact - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "/blocked = " + blocked + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.BlockContact - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "/blocked = " + blocked + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.BlockContact - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/contactIds = " + contactIds + "/blocked = " + blocked + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.BlockContact");
    }
    /// <summary>
    /// Sends the preferred default group name for this client. The name is passed as given and
    /// logged in every message.
    /// </summary>
    public void SetPreferredDefaultGroupName(string groupName)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.SetPreferredDefaultGroupName");
      if (this.contactProxyService.Proxy == null)
      {
        string message = "ContactAdaptor.SetPreferredDefaultGroupName - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/groupName = " + groupName + "]";
        ContactAdaptor.log.Error(message);
        throw new ContactAdaptorException(message, new NullReferenceException());
      }
      try
      {
        this.contactProxyService.Proxy.setPreferredDefaultGroupName(ContextManager.Instance.ClientId, groupName);
      }
      catch (FaultException ex)
      {
        string message = "ContactAdaptor.SetPreferredDefaultGroupName - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/groupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (TimeoutException ex)
      {
        string message = "ContactAdaptor.SetPreferredDefaultGroupName - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/groupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (CommunicationException ex)
      {
        string message = "ContactAdaptor.SetPreferredDefaultGroupName - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/groupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      catch (ObjectDisposedException ex)
      {
        string message = "ContactAdaptor.SetPreferredDefaultGroupName - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/groupName = " + groupName + "]";
        this.LogAndThrowException(message, ex);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.SetPreferredDefaultGroupName");
    }
    /// <summary>
    /// Synchronized accessors on an instance member lock on the adaptor object itself. Adds and
    /// removes for all of these events therefore take the same lock. The Raise methods read the
    /// backing fields without taking it.
    /// </summary>
    public event EventHandler<ErrorEventArgs> OnError
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onError += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onError -= value;
      }
    }
    public event EventHandler<ContactUpdatedEventArgs> OnContactUpdated
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactUpdated += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactUpdated -= value;
      }
    }
    /// <summary>
    /// Listeners to this event get nothing while serviceSubscribed is false, because
    /// RaiseOnContactCapabilitiesUpdated suppresses it in that state.
    /// </summary>
    public event EventHandler<ContactCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onCapabilitiesUpdated += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onCapabilitiesUpdated -= value;
      }
    }
    /// <summary>
    /// Snapshot notifications are raised without the subscription check that capability updates go
    /// through.
    /// </summary>
    public event EventHandler<ContactSnapShotEventArgs> OnContactSnapshot
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactSnapshot += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactSnapshot -= value;
      }
    }
    public event EventHandler<ContactGroupsAddedEventArgs> OnGroupsAdded
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onGroupsAdded += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onGroupsAdded -= value;
      }
    }
    public event EventHandler<ContactGroupRemovedEventArgs> OnGroupRemoved
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onGroupRemoved += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onGroupRemoved -= value;
      }
    }
    public event EventHandler<ContactsAddedToGroupEventArgs> OnContactsAddedToGroup
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactsAddedToGroup += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactsAddedToGroup -= value;
      }
    }
    public event EventHandler<ContactsUpdatedEventArgs> OnContactsUpdated
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactsUpdated += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactsUpdated -= value;
      }
    }
    public event EventHandler<ContactPresenceUpdatedEventArgs> OnPresenceUpdated
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onPresenceUpdated += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onPresenceUpdated -= value;
      }
    }
    public event EventHandler<ContactsRemovedFromGroupEventArgs> OnContactsRemovedFromGroup
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactsRemovedFromGroup += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactsRemovedFromGroup -= value;
      }
    }
    public event EventHandler<ContactsRemovedFromCacheEventArgs> OnContactsRemovedFromCache
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactsRemovedFromCache += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactsRemovedFromCache -= value;
      }
    }
    public event EventHandler<ContactsBlockedEventArgs> OnContactsBlocked
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactsBlocked += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactsBlocked -= value;
      }
    }
    public event EventHandler<ContactsAllowedEventArgs> OnContactsAllowed
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.onContactsAllowed += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.onContactsAllowed -= value;
      }
    }
    /// <summary>
    /// Each Raise method follows the same pattern. Handlers run synchronously on the calling thread
    /// with this adaptor as sender, then an optional debug line follows. With no handler attached,
    /// the message goes to AdaptorManager's back bridge and to the warning log. An exception from a
    /// handler skips the debug and exit log lines and propagates to the caller.
    /// </summary>
    internal void RaiseOnError(ErrorEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnError");
      if (this.onError != null)
      {
        this.onError(this, eventArgs);
        // The debug text is built only when debug logging is enabled, so the string work costs
        // nothing in normal runs.
        if (ContactAdaptor.log.IsDebugEnabled)
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
        // This is the only channel that reports an undeliverable event outside the log.
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnError");
    }
    /// <summary>
    /// Publishes a single updated contact. eventArgs.Contact is dereferenced in both branches, so a
    /// missing Contact in the arguments throws whether or not a handler is attached.
    /// </summary>
    internal void RaiseOnContactUpdated(ContactUpdatedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactUpdated");
      if (this.onContactUpdated != null)
      {
        this.onContactUpdated(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactUpdated. ContactId = " + eventArgs.Contact.contactId);
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnContactUpdated, no Handler set up to receive event. [ContactId = " + eventArgs.Contact.contactId + "]";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactUpdated");
    }
    /// <summary>
    /// The only Raise method gated on serviceSubscribed. While unsubscribed it just logs a warning,
    /// and unlike the no-handler branch it pushes nothing to the back bridge. Unsubscribe relies on
    /// this order, raising the empty reset while the flag is still true.
    /// </summary>
    internal void RaiseOnContactCapabilitiesUpdated(ContactCapabilitiesUpdatedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactCapabilitiesUpdated");
      if (!this.serviceSubscribed)
      {
        ContactAdaptor.log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
      }
      else if (this.onCapabilitiesUpdated != null)
      {
        this.onCapabilitiesUpdated(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          // Lists the capabilities comma-separated using each element's ToString. Example: two
          // elements A and B give "[Capabilities = (A,B)]", and an empty array gives
          // "[Capabilities = ()]".
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          stringBuilder.Append("ContactAdaptor.RaiseOnContactCapabilitiesUpdated. ");
          stringBuilder.Append("[Capabilities = (");
          CallbackListeners.ContactService.ContactServiceCapability[] capabilities = eventArgs.Capabilities;
          for (int index = 0; index < capabilities.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(capabilities[index].ToString());
          }
          stringBuilder.Append(")]");
          ContactAdaptor.log.Debug(stringBuilder.ToString());
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnContactCapabilitiesUpdated, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactCapabilitiesUpdated");
    }
    /// <summary>
    /// Snapshot arguments carry a Capabilities array. The debug line lists only those capabilities,
    /// formatted the same way as in RaiseOnContactCapabilitiesUpdated.
    /// </summary>
    internal void RaiseOnContactSnapshot(ContactSnapShotEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactSnapshot");
      if (this.onContactSnapshot != null)
      {
        this.onContactSnapshot(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          // The capabilities text is assembled only inside the debug check, after the handlers
          // have run.
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          stringBuilder.Append("ContactAdaptor.RaiseOnContactSnapshot. ");
          stringBuilder.Append("[Capabilities = (");
          CallbackListeners.ContactService.ContactServiceCapability[] capabilities = eventArgs.Capabilities;
          for (int index = 0; index < capabilities.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(capabilities[index].ToString());
          }
          stringBuilder.Append(")]");
          ContactAdaptor.log.Debug(stringBuilder.ToString());
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnContactSnapshot, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactSnapshot");
    }
    /// <summary>
    /// Publishes newly added groups. The debug line lists each group as "groupId-name", joined with
    /// commas.
    /// </summary>
    internal void RaiseOnGroupsAdded(ContactGroupsAddedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnGroupsAdded");
      if (this.onGroupsAdded != null)
      {
        this.onGroupsAdded(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          // Example: groups (1, Friends) and (2, Work) log as "1-Friends,2-Work".
          CallbackListeners.ContactService.GroupSummary[] groupSummary = eventArgs.GroupSummary;
          for (int index = 0; index < groupSummary.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(groupSummary[index].groupId + "-" + groupSummary[index].name);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnGroupsAdded. [GroupSummary = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnGroupsAdded, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnGroupsAdded");
    }
    /// <summary>
    /// Publishes the id of a removed group. Only the GroupId is logged, and the no-handler message
    /// does not include it.
    /// </summary>
    internal void RaiseOnGroupRemoved(ContactGroupRemovedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnGroupRemoved");
      if (this.onGroupRemoved != null)
      {
        this.onGroupRemoved(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnGroupRemoved. [GroupId = " + eventArgs.GroupId + "]");
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.RaiseOnGroupRemoved, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnGroupRemoved");
    }
    /// <summary>
    /// Publishes contacts added to one group. The debug line shows GroupId followed by
    /// "contactId-name" for each summary.
    /// </summary>
    internal void RaiseOnContactsAddedToGroup(ContactsAddedToGroupEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactsAddedToGroup");
      if (this.onContactsAddedToGroup != null)
      {
        this.onContactsAddedToGroup(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          CallbackListeners.ContactService.ContactSummary[] contactSummaries = eventArgs.ContactSummaries;
          for (int index = 0; index < contactSummaries.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(contactSummaries[index].contactId + "-" + contactSummaries[index].name);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactsAddedToGroup. [GroupId = " + eventArgs.GroupId + "/ContactSummaries = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnContactsAddedToGroup, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactsAddedToGroup");
    }
    /// <summary>
    /// Publishes a batch of changed contacts. The array holds the
    /// CallbackListeners.ContactService.Contact type, named with its namespace, and is logged as
    /// "contactId-displayName" pairs.
    /// </summary>
    internal void RaiseOnContactsUpdated(ContactsUpdatedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactsUpdated");
      if (this.onContactsUpdated != null)
      {
        this.onContactsUpdated(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          CallbackListeners.ContactService.Contact[] contacts = eventArgs.Contacts;
          for (int index = 0; index < contacts.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(contacts[index].contactId + "-" + contacts[index].displayName);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactsUpdated. [Contacts = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnContactsUpdated, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactsUpdated");
    }
    /// <summary>
    /// Publishes presence changes as an array of ContactPresence entries. Each one is logged as
    /// contactId followed by its presence value's string form.
    /// </summary>
    internal void RaiseOnContactPresenceUpdated(ContactPresenceUpdatedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactPresenceUpdated");
      if (this.onPresenceUpdated != null)
      {
        this.onPresenceUpdated(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          CallbackListeners.ContactService.ContactPresence[] contactPresences = eventArgs.ContactPresences;
          for (int index = 0; index < contactPresences.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            // The presence value is appended through string concatenation, so its ToString
            // determines what the log shows.
            stringBuilder.Append(contactPresences[index].contactId + "-" + contactPresences[index].presence);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactPresenceUpdated. [ContactPresences = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnPresenceUpdated, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactPresenceUpdated");
    }
    /// <summary>
    /// Publishes ids removed from one group. The debug line shows the group id and the removed
    /// contact ids, comma-separated.
    /// </summary>
    internal void RaiseOnContactsRemovedFromGroup(ContactsRemovedFromGroupEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactsRemovedFromGroup");
      if (this.onContactsRemovedFromGroup != null)
      {
        this.onContactsRemovedFromGroup(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          string[] contactIds = eventArgs.ContactIds;
          for (int index = 0; index < contactIds.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(contactIds[index]);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactsRemovedFromGroup. [GroupId = " + eventArgs.GroupId + "/ContactIds = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnContactsRemovedFromGroup, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactsRemovedFromGroup");
    }
    /// <summary>
    /// Publishes ids dropped from the cache. Only the ids are listed, comma-separated.
    /// </summary>
    internal void RaiseOnContactsRemovedFromCache(ContactsRemovedFromCacheEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactsRemovedFromCache");
      if (this.onContactsRemovedFromCache != null)
      {
        this.onContactsRemovedFromCache(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          string[] contactIds = eventArgs.ContactIds;
          for (int index = 0; index < contactIds.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(contactIds[index]);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactsRemovedFromCache. [ContactIds = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.OnContactsRemovedFromGroup, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactsRemovedFromGroup");
    }
    /// <summary>
    /// Publishes blocked contact ids. The arguments carry only ids, so the debug line shows just
    /// those.
    /// </summary>
    internal void RaiseOnContactsBlocked(ContactsBlockedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactsBlocked");
      if (this.onContactsBlocked != null)
      {
        this.onContactsBlocked(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          string[] contactIds = eventArgs.ContactIds;
          for (int index = 0; index < contactIds.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(contactIds[index]);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactsBlocked. [ContactIds = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.RaiseOnContactsBlocked, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactsRemovedFromGroup");
    }
    /// <summary>
    /// Publishes ids that are allowed again, using the same id-only argument shape and logging as
    /// RaiseOnContactsBlocked.
    /// </summary>
    internal void RaiseOnContactsAllowed(ContactsAllowedEventArgs eventArgs)
    {
      ContactAdaptor.log.Info("Entering ContactAdaptor.RaiseOnContactsAllowed");
      if (this.onContactsAllowed != null)
      {
        this.onContactsAllowed(this, eventArgs);
        if (ContactAdaptor.log.IsDebugEnabled)
        {
          System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
          string[] contactIds = eventArgs.ContactIds;
          for (int index = 0; index < contactIds.Length; ++index)
          {
            if (index != 0)
            {
              stringBuilder.Append(",");
            }
            stringBuilder.Append(contactIds[index]);
          }
          ContactAdaptor.log.Debug("ContactAdaptor.RaiseOnContactsAllowed. [ContactIds = (" + stringBuilder.ToString() + ")]");
        }
      }
      else
      {
        string message = "Cannot publish event for ContactAdaptor.RaiseOnContactsAllowed, no Handler set up to receive event. ";
        AdaptorManager.Instance.PushMessageToBackBridge(message);
        ContactAdaptor.log.Warn(message);
      }
      ContactAdaptor.log.Info("Exiting ContactAdaptor.RaiseOnContactsRemovedFromGroup");
    }
    /// <summary>
    /// Shared exit path for every catch block in the request methods. It always throws a
    /// ContactAdaptorException that keeps the original exception as inner, and the callers rely on
    /// it never returning.
    /// </summary>
    private void LogAndThrowException(string msg, Exception e)
    {
      // The message and stack trace are written here only when debug logging is enabled. With
      // debug off, the failure leaves this adaptor without being logged here, and the thrown
      // exception is the only record.
      if (ContactAdaptor.log.IsDebugEnabled)
        ContactAdaptor.log.Error(msg, e);
      throw new ContactAdaptorException(msg, e);
    }
  }
}
