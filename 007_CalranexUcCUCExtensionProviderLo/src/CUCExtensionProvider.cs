/*
 * Exposes a COM-registered provider that lets an outside COM client read contacts, presence and
 * sign-in state, start instant messages and calls, and subscribe to events from the desktop
 * client. Each interface method hands its work to one clientFunctions object, and most paths turn
 * a caught exception into an E_FAIL COMException for the caller. Three listener lists decide when
 * the provider hooks clientFunctions events: adding the first listener to a list turns its
 * notifications on, and removing the last listener turns them off. Contact additions are picked up
 * separately by hooking the collection-changed events of ServicesClient contact groups, and are
 * reported to listeners as contacts added to a null group. Choosing between a video and an audio
 * call reads ServicesClient state and capabilities inside Dispatcher.RunWithAccess callbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Threading;
using Calranex.Uc.CUCExtensionProvider.LocalServer.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer
{
    /// <summary>
    /// COM clients use the fixed Guid and ProgId to find and create this class, so changing either
    /// breaks existing registrations. ClassInterfaceType.None means callers reach the object only
    /// through the listed ICUCExtensionProviderLib interfaces, never through a generated class
    /// interface.
    /// </summary>
    [Guid("360F247A-4948-4AB0-B739-02E0BE555AAA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Calranex.Uc.CUCExtensionProvider.LocalServer.CUCExtensionProvider")]
    public class CUCExtensionProvider : ICUCExtensionProviderLib.IIMAndPresence,
                                         ICUCExtensionProviderLib.ILog,
                                         ICUCExtensionProviderLib.IProviderManagement,
                                         ICUCExtensionProviderLib.IPhone,
                                         ICUCExtensionProviderLib.IEventListenerManager
    {
        /// <summary>
        /// Every interface call, log line and event subscription goes through this object. It is
        /// set once in the constructor and is never replaced afterwards, so the finalizer can
        /// detach from the same instance that the handlers were attached to.
        /// </summary>
        private readonly CUCExtensionProviderClientFunctions clientFunctions;
        private ContactGroup currentDefaultContactGroup;
        /// <summary>
        /// InitializeContactEvents sets this flag and RemoveContactEvents checks it. It ensures the
        /// group and contact collection hooks made on the GetContacts path are added at most once.
        /// </summary>
        private bool contactEventsInitialized;
        /// <summary>
        /// Each listener list is also the lock object for its own Add and Remove methods. The Add
        /// methods skip nulls and duplicates, so Count is the number of distinct registered
        /// callbacks. A Count change between zero and one decides whether clientFunctions events
        /// are hooked.
        /// </summary>
        private List<ICUCExtensionProviderLib._IProviderManagementEvents> providerManagementEventListeners = new List<ICUCExtensionProviderLib._IProviderManagementEvents>();
        private List<ICUCExtensionProviderLib._IIMAndPresenceEvents> imAndPresenceEventListeners = new List<ICUCExtensionProviderLib._IIMAndPresenceEvents>();
        private List<ICUCExtensionProviderLib._IConversationEvents> conversationEventListeners = new List<ICUCExtensionProviderLib._IConversationEvents>();
        /// <summary>
        /// These delegate fields are reassigned to a new instance before each subscribe or
        /// unsubscribe. Unsubscribing with a fresh instance still works, because C# delegates with
        /// the same target and method compare equal.
        /// </summary>
        private NotifyCollectionChangedEventHandler ContactsChangedEventHandler;
        private NotifyCollectionChangedEventHandler ContactGroupsChangedEventHandler;

        /// <summary>
        /// COM activation creates the object through this parameterless constructor. It first
        /// chains to the other constructor with the default
        /// CUCExtensionProviderClientFunctionsImpl, so clientFunctions is already set when the log
        /// call in this body runs.
        /// </summary>
        public CUCExtensionProvider() : this(new CUCExtensionProviderClientFunctionsImpl()) { clientFunctions.logMessage(1, "CUCExtensionProvider constructor 1."); }   
        /// <summary>
        /// Because the client functions arrive as a parameter, the provider can run against any
        /// CUCExtensionProviderClientFunctions implementation. Besides storing it, this constructor
        /// hooks the contact group collections that already exist.
        /// </summary>
        public CUCExtensionProvider(CUCExtensionProviderClientFunctions clientFunctions)
        {
            this.clientFunctions = clientFunctions;

            // The group-list handler is built before the subscription below, so the constructor
            // and RemoveContactEvents both work with a delegate for the same method and target.
            ContactGroupsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactGroupsChanged);
            // Both ContactManager and its ContactGroups are checked before the cast. With either
            // one missing there is nothing to hook, and the constructor still finishes and logs.
            if (ServicesClient.Instance.ContactManager != null && ServicesClient.Instance.ContactManager.ContactGroups != null)
            {
                ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged += ContactGroupsChangedEventHandler;

                // Each existing group's Contacts collection is hooked so that contacts added to it
                // reach OnContactsChanged. Groups created later are hooked by
                // OnContactGroupsChanged through the group-list subscription made just above.
                foreach (var group in ServicesClient.Instance.ContactManager.ContactGroups)
                {
                    // A group whose Contacts is null makes the subscribe throw
                    // NullReferenceException. Catching it inside the loop logs the group and lets
                    // the remaining groups still be hooked.
                    try
                    {
                        ContactsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactsChanged);
                        ((INotifyCollectionChanged)group.Contacts).CollectionChanged += ContactsChangedEventHandler;
                    }
                    catch (NullReferenceException)
                    {
                        clientFunctions.logMessage(1, "Cannot create a listner for contactgroups");
                    }
                }
            }
            clientFunctions.logMessage(1, "CUCExtensionProvider constructor 2.");
        }
    
        /// <summary>
        /// The finalizer runs on the garbage collector's thread once the object is unreachable. It
        /// detaches the handlers from the clientFunctions events and from each group's Contacts
        /// collection, so those sources stop calling into this instance.
        /// </summary>
        ~CUCExtensionProvider()
        {
            clientFunctions.logMessage(1, "CCUCExtensionProvider destructor.");
           
            clientFunctions.ConversationAdded -= ConversationAddedHandler;
            clientFunctions.ConversationRemoved -= ConversationRemovedHandler;
            clientFunctions.MyPresenceStateChanged -= MyPresenceStateChangedHandler;
            clientFunctions.ContactGroupAdded -= GroupAddedHandler;
            clientFunctions.ContactGroupRemoved -= GroupRemovedHandler;
            clientFunctions.ContactPresenceUpdated -= ContactPresenceChangedHandler;
            clientFunctions.SignedOut -= SignoutHandler;
            clientFunctions.SignedIn -= SigninHandler;
            clientFunctions.ContactResolved -= ContactResolvedHandler;
   
            if (ServicesClient.Instance.ContactManager != null)
            {
                foreach (var group in ServicesClient.Instance.ContactManager.ContactGroups)
                {
                    // A group with null Contacts throws NullReferenceException while being
                    // unhooked. The exception is logged inside the loop, so the remaining groups
                    // are still processed.
                    try
                    {
                        ContactsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactsChanged);
                        ((INotifyCollectionChanged)group.Contacts).CollectionChanged -= ContactsChangedEventHandler;
                    }
                    catch (NullReferenceException)
                    {
                        clientFunctions.logMessage(1, "Cannot remove a listner for contactgroups");
                    }
                }
            }
        }

        #region ICUCExtensionProviderLib.ILog methods

        /// <summary>
        /// The level and text go straight to clientFunctions. If the logger itself fails, the COM
        /// caller gets E_FAIL rather than the original exception.
        /// </summary>
        public void LogMessage(int i, String s)
        {
            try
            {
                clientFunctions.logMessage(i, s);
            }
            catch (Exception)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
            }
        }

        #endregion

        #region ICUCExtensionProviderLib.IIMAndPresence methods

        /// <summary>
        /// String.Copy makes a new string instance for the lookup. It runs before the try, so a
        /// null userId throws ArgumentNullException straight to the caller and is not converted to
        /// E_FAIL.
        /// </summary>
        public object GetContactByUserId(String userId)
        {
            String innerVal = String.Copy(userId);

            try
            {
                // The log line uses the caller's string and the lookup uses the copy. Both hold
                // the same text.
                clientFunctions.logMessage(5, "CUCExtensionProvider.GetContact(" + userId + ")");
                // The contact object built by clientFunctions goes back to the COM caller as it
                // is; this method does not wrap or check it.
                return clientFunctions.GetContactByUserId(innerVal);
            }
            catch (Exception e)
            {
                // ThrowExceptionForHR raises a COMException carrying E_FAIL. The caller sees only
                // a generic failure code, not the original exception type or message.
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.GetContact(" + userId + "), exception - " + e.ToString());
                return null;
            }
        }
    
        /// <summary>
        /// This follows the same pattern as GetContactByUserId but looks the contact up by a
        /// reference string. A null contactRef again fails inside String.Copy, before the try can
        /// convert it.
        /// </summary>
        public object GetContact(String contactRef)
        {
            String innerVal = String.Copy(contactRef);

            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.GetContact(" + innerVal + ")");
                return clientFunctions.GetContact(innerVal);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.GetContact(" + innerVal + "), exception - " + e.ToString());
                return null;
            }
        }
    
        /// <summary>
        /// Returns the full contact list. On the first call only, it also hooks the contact group
        /// collections, so contacts added later are pushed to IM and presence listeners.
        /// </summary>
        public object GetContacts()
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.GetContacts()");

                // Hooking happens before the fetch, so contacts added after this call raise
                // OnContactAddedToGroup even though they are missing from the returned list. The
                // flag inside InitializeContactEvents keeps repeated GetContacts calls from
                // hooking a second time.
                InitializeContactEvents();

                return clientFunctions.GetContacts();
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.GetContacts(), exception - " + e.ToString());
                return null;
            }
        }
        
        /// <summary>
        /// Returns the groups object built by clientFunctions unchanged. Any exception from
        /// building it reaches the COM caller as E_FAIL.
        /// </summary>
        public object GetContactGroups()
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.GetContactGroups()");
                return clientFunctions.GetContactGroups();
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.GetContactGroups(), exception - " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Looks the group up by name through clientFunctions. What an unknown name returns is
        /// decided by that call; only an exception becomes E_FAIL here.
        /// </summary>
        public object GetContactsForGroup(String groupName)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.GetContactGroups()");
                return clientFunctions.GetContactsForGroup(groupName);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.GetContactGroups(), exception - " + e.ToString());
                return null;
            }
        }
    
        /// <summary>
        /// Adds a contact described by the given string. Nothing is returned, so a COM caller
        /// learns of a failure only through the E_FAIL HRESULT.
        /// </summary>
        public void AddContact(String contact)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.AddContact()");
                clientFunctions.AddContact(contact);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.AddContact(), exception - " + e.ToString());
            }
        }
        
        /// <summary>
        /// Starts an IM session from the given string and returns whatever conversation object
        /// clientFunctions produces. A failure gives E_FAIL with a null result.
        /// </summary>
        public object StartInstantMessage(String im)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.StartInstantMessage()");
                return clientFunctions.StartInstantMessage(im);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.StartInstantMessage(), exception - " + e.ToString());
                return null;
            }
        }
    
        /// <summary>
        /// The contact object is passed through without any type check. A type problem surfaces
        /// inside clientFunctions and comes back to the caller as E_FAIL.
        /// </summary>
        public object StartInstantMessageWithContact(Object contact)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.StartInstantMessageWithContact()");
                return clientFunctions.StartInstantMessageWithContact(contact);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.StartInstantMessageWithContact(), exception - " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns nothing to the caller. Only an exception from clientFunctions is reported, as
        /// E_FAIL.
        /// </summary>
        public void ResolveContact(String contact)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.ResolveContact - resolving contact " + contact);
                clientFunctions.ResolveContact(contact);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.ResolveContact(), exception - " + e.ToString());
            }
        }

        /// <summary>
        /// Every call fails with E_NOTIMPL, raised as a COMException, and the group name passed by
        /// ref is left as it was.
        /// </summary>
        public void RemoveContactGroup(ref String contactGroup)
        {
            Marshal.ThrowExceptionForHR(NativeConstants.E_NOTIMPL);
            clientFunctions.logMessage(3, "CUCExtensionProvider.RemoveContactGroup() invoked - returning E_NOTIMPL");
        }

        /// <summary>
        /// Every call fails with E_NOTIMPL, so contacts cannot be removed through this provider.
        /// </summary>
        public void RemoveContact(Object contact)
        {
            Marshal.ThrowExceptionForHR(NativeConstants.E_NOTIMPL);
            clientFunctions.logMessage(3, "CUCExtensionProvider.RemoveContact() invoked - returning E_NOTIMPL");
        }
    
        public object AddContactGroup(String contactGroup)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.AddContactGroup()");
                return clientFunctions.AddContactGroup(contactGroup);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.AddContactGroup(), exception - " + e.ToString());
                return null;
            }
        }
        
        /// <summary>
        /// Every call fails with E_NOTIMPL, so COM callers cannot query IM capability through this
        /// member.
        /// </summary>
        public IntPtr IsInstantMessagingCapable()
        {
            Marshal.ThrowExceptionForHR(NativeConstants.E_NOTIMPL);
            clientFunctions.logMessage(3, "CUCExtensionProvider.IsInstantMessagingCapable() invoked - returning E_NOTIMPL");
            return default(IntPtr);
        }
    
        /// <summary>
        /// The contacts argument is forwarded by ref. If clientFunctions replaces the reference,
        /// the COM caller receives the new value when the call returns.
        /// </summary>
        public object StartInstantMessageConference(ref Object contacts)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.StartInstantMessageConference()");
                return clientFunctions.StartInstantMessageConference(ref contacts);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.StartInstantMessageConference(), exception - " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the presence object for one contact address. Lookup failures become E_FAIL with
        /// a null result.
        /// </summary>
        public Object GetPresenceForContact(String contactAddress)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.GetPresenceForContact()");
                return clientFunctions.GetPresenceForContact(contactAddress);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.GetPresenceForContact(), exception - " + e.ToString());
                return null;
            }
        }

        #endregion

        #region Event Handling - IIMAndPresence

        /// <summary>
        /// The event handlers in this region forward a client event to every IM and presence
        /// listener. A COMException from one listener is logged and the loop goes on, so listeners
        /// later in the list still get that event. Other exception types are not caught here.
        /// </summary>
        private void ContactResolvedHandler(ContactImpl contact)
        {
            // With no listeners registered, the handler returns at once. An event raised while the
            // list is empty is dropped, not queued for listeners added later.
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }
            
            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    // The log line comes after the callback, so it is written only when that
                    // listener accepted the event without throwing.
                    listener.OnContactResolved(contact);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ContactResolved(), notified listener - contact resolved");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Forwards a change in the user's own presence. Listeners always receive the constant 0 as
        /// the first argument and the new state object as the second.
        /// </summary>
        private void MyPresenceStateChangedHandler(PresenceStateImpl newPresenceState)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    listener.OnMyPresenceStateChanged(0, newPresenceState);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.MyPresenceStateChangedHandler(), notified listener of presence state change");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Passes the phone type and the new number unchanged to each listener's OnMyPhoneChange.
        /// </summary>
        private void MyPhoneChangedHandler(int phoneType, String newPhoneNumber)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    listener.OnMyPhoneChange(phoneType, newPhoneNumber);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.MyPhoneChangedHandler(), notified listener of phone change");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Reports a new group to each listener, with a leading 0 argument in the same form that
        /// GroupRemovedHandler uses.
        /// </summary>
        private void GroupAddedHandler(ContactGroupImpl newGroup)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    listener.OnGroupAdded(0, newGroup);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.GroupAddedHandler(), notified listener of group added");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Reports the group passed in to each listener's OnGroupRemoved, with the same leading 0
        /// argument as GroupAddedHandler.
        /// </summary>
        private void GroupRemovedHandler(ContactGroupImpl newGroup)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    listener.OnGroupRemoved(0, newGroup);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.GroupRemovedHandler(), notified listener of group removed");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// OnContactsChanged also calls this handler, passing a null group whenever a contact
        /// appears in any watched group's Contacts collection. Listeners must therefore accept a
        /// null group here.
        /// </summary>
        private void ContactAddedToGroupHandler(ContactGroupImpl group, ContactImpl contact)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    listener.OnContactAddedToGroup(0, group, contact);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ContactAddedToGroupHandler(), notified listener of contact added to group");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Mirrors ContactAddedToGroupHandler for removals: each listener gets 0, the group and the
        /// contact, in that order.
        /// </summary>
        private void ContactRemovedFromGroupHandler(ContactGroupImpl group, ContactImpl contact)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    listener.OnContactRemovedFromGroup(0, group, contact);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ContactRemovedFromGroupHandler(), notified listener of contact removed from group");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Unlike the other handlers, each listener's try catches any exception, so one failing
        /// on a presence update does not stop the remaining listeners from being notified. The
        /// outer COMException catch is then reached only for failures outside a single callback.
        /// </summary>
        private void ContactPresenceChangedHandler(ContactImpl contact, PresenceStateImpl presenceState)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            try
            {
                foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
                {
                    try
                    {
                        listener.OnContactPresenceChanged(contact, presenceState);
                        clientFunctions.logMessage(5, "CUCExtensionProvider.ContactPresenceChangedHandler(), notified listener of contact presence changed");
                    }
                    catch (Exception e)
                    {
                        clientFunctions.logMessage(5, "CUCExtensionProvider.ContactPresenceChangedHandler(), exception call IMAndPresenceEvents.OnContactPresenceChanged");
                        clientFunctions.logMessage(5, e.StackTrace);
                    }
                }
            }
            catch (COMException ce)
            {
                clientFunctions.logMessage(2, ce.ToString());
            }
        }
        #endregion

        #region ICUCExtensionProviderLib.IProviderManagement methods

        /// <summary>
        /// As an explicit interface implementation, this is callable only through
        /// IProviderManagement. It returns the user object from clientFunctions, or raises E_FAIL.
        /// </summary>
        object ICUCExtensionProviderLib.IProviderManagement.GetLoggedInUser()
        {
            try
            {
                return clientFunctions.GetLoggedInUser();
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.GetLoggedInUser(), exception - " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// COM callers receive the sign-in state as an int. BoolToInt maps true to 1 and false to
        /// 0, so a signed-in client yields 1.
        /// </summary>
        int ICUCExtensionProviderLib.IProviderManagement.SignedIn
        {
            get
            {
                try
                {
                    return BoolToInt(clientFunctions.IsSignedIn());
                }
                catch (Exception e)
                {
                    Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                    clientFunctions.logMessage(2, "CUCExtensionProvider.SignedIn, exception - " + e.ToString());
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns nothing. Listeners registered through AddProviderManagementListener hear about
        /// sign-in through SigninHandler when clientFunctions raises SignedIn.
        /// </summary>
        void ICUCExtensionProviderLib.IProviderManagement.Signin()
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.Signin()");
                clientFunctions.Signin();
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.Signin(), exception - " + e.ToString());
            }
        }

        /// <summary>
        /// Same shape as Signin. Listeners hear about sign-out through SignoutHandler when
        /// clientFunctions raises SignedOut.
        /// </summary>
        void ICUCExtensionProviderLib.IProviderManagement.Signout()
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.Signout()");
                clientFunctions.Signout();
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.Signout(), exception - " + e.ToString());
            }
        }
        #endregion 

        #region Event Handling - IProviderManagement

        /// <summary>
        /// The provider management handlers follow the same pattern: an early return with no
        /// listeners, and a COMException from one listener logged without ending the loop.
        /// </summary>
        private void ApplicationExitedHandler()
        {
            if (this.providerManagementEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IProviderManagementEvents listener in providerManagementEventListeners)
            {
                try
                {
                    listener.OnApplicationExited();
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ApplicationExitedHandler(), notified listener of application exit");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Forwards clientFunctions.SignedOut to every provider management listener.
        /// AddProviderManagementListener attaches it and RemoveProviderManagementListener detaches
        /// it.
        /// </summary>
        private void SignoutHandler()
        {
            if (this.providerManagementEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IProviderManagementEvents listener in providerManagementEventListeners)
            {
                try
                {
                    listener.OnSignout();
                    clientFunctions.logMessage(5, "CUCExtensionProvider.SignoutHandler(), notified listener of signout");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// Forwards clientFunctions.SignedIn in the same way as SignoutHandler, through each
        /// listener's OnSignin.
        /// </summary>
        private void SigninHandler()
        {
            if (this.providerManagementEventListeners.Count < 1)
            {
                return;
            }
            foreach (ICUCExtensionProviderLib._IProviderManagementEvents listener in providerManagementEventListeners)
            {
                try
                {
                    listener.OnSignin();
                    clientFunctions.logMessage(5, "CUCExtensionProvider.SigninHandler(), notified listener of signin");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        #endregion 
        
        #region ICUCExtensionProviderLib.IPhone methods

        /// <summary>
        /// Chooses between a video and an audio call. Video is chosen only when ServicesClient is
        /// Started, its conversation capabilities allow starting video, and the
        /// OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO setting equals "True". Any other outcome,
        /// including an exception during the check, gives an audio call. For example, a started,
        /// video-capable client with the setting "False" places a voice call.
        /// </summary>
        object ICUCExtensionProviderLib.IPhone.StartCall([MarshalAs(UnmanagedType.BStr)] string address)
        {
            clientFunctions.logMessage(5, "Recieved a request to start a call based on the users preference.");

            // Starts as false, so a check that is skipped or fails falls back to audio.
            bool video = false;
            try
            {
                // The capability and preference checks run inside Dispatcher.RunWithAccess. The
                // lambda writes the captured video flag, which is read after RunWithAccess
                // returns, so the choice reflects only what the lambda had set by that point.
                ServicesClient.Instance.Dispatcher.RunWithAccess(true, new System.Threading.ThreadStart(() =>
                    {
                        // Some of the details might have changed while the dispatcher was trying to execute
                        // this operation. Please be sure to verify them again
                        clientFunctions.logMessage(5, "About to check if Services Client is started...");
                        if (ServicesClient.Instance.State == ServicesClientState.Started)
                        {
                            clientFunctions.logMessage(5, "Services Client is started, about to check the video capability...");
                            if (ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation)
                            {
                                clientFunctions.logMessage(5, "The client has the ability to make a video call, checking the preferences...");
                                if (ConfigHelper.Instance.ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
                                {
                                    clientFunctions.logMessage(5, "Preferences have video as default.");
                                    video = true;
                                }
                                else
                                    clientFunctions.logMessage(5, "Preferences have audio as default.");
                            }
                            else
                                clientFunctions.logMessage(5, "The client does not have video capability.");
                        }
                        else
                            clientFunctions.logMessage(5, "Services Client is not started.");
                    }));
            }
            catch (Exception e)
            {
                clientFunctions.logMessage(2, "An exception occurred while checking the preferences: " + e.ToString());

            }
            // StartVideoCall and StartVoiceCall are called outside the try, so their exceptions
            // reach the COM caller as they are, not converted to E_FAIL.
            if (video)
            {
                clientFunctions.logMessage(5, "Making a video call.");
                return clientFunctions.StartVideoCall(address);
            }
            else
            {
                clientFunctions.logMessage(5, "Making an audio call.");
                return clientFunctions.StartVoiceCall(address);
            }
        }
    
        /// <summary>
        /// The cast to IContact happens inside the try. An object of another type raises
        /// InvalidCastException, and the caller gets E_FAIL.
        /// </summary>
        object ICUCExtensionProviderLib.IPhone.StartCallWithContact(object pContact)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.StartCallWithContact()");
                return clientFunctions.StartCallWithContact((ICUCExtensionProviderLib.IContact)pContact);
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.StartCallWithContact(), exception - " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// The variant must hold an object array. Two or more entries start a conference with the
        /// whole array. Exactly one entry is cast to string and dialled as a voice call, so
        /// {"1001"} calls "1001". A null variant returns null without placing any call.
        /// </summary>
        object ICUCExtensionProviderLib.IPhone.StartPhoneConference(ref Object vContacts)
        {
            try
            {
                // If a single phone number was passed in as an array, then place a phone call.
                // Otherwise, create a conversation.
                if (vContacts != null)
                {
                    // A variant that is not an object array throws InvalidCastException here, and
                    // the general catch turns it into E_FAIL.
                    Object[] contacts = (Object[])vContacts;
                    // An empty array takes the else branch, where contacts[0] throws
                    // IndexOutOfRangeException, which is also reported as E_FAIL. A single entry
                    // that is not a string fails the cast with the same result.
                    if (contacts.Length > 1)
                    {
                        clientFunctions.logMessage(5, "CUCExtensionProvider.StartPhoneConference()");
                        return clientFunctions.StartPhoneConference(ref vContacts);
                    }
                    else
                    {
                        clientFunctions.logMessage(5, "CUCExtensionProvider.StartVoiceCall()");
                        return clientFunctions.StartVoiceCall((string)contacts[0]);
                    }
                }
                else
                {
                    clientFunctions.logMessage(5, "CUCExtensionProvider.StartPhoneConference() - vContacts is NULL, cannot start call");
                    return null;
                }
            }
            catch (ArgumentException)
            {
                // An ArgumentException, or any exception derived from it, is handled by showing
                // the user a failure dialog and returning null. The COM caller sees a successful
                // call with no conversation object.
                clientFunctions.ShowStartConversationFailureDialog();
                return null;
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.StartPhoneConference(), exception - " + e.ToString());
                return null;
            }
        }
        
        /// <summary>
        /// The requested video call falls back to voice when ServicesClient is not Started, lacks
        /// video capability, or the check throws. Unlike StartCall, this path does not consult the
        /// user preference.
        /// </summary>
        object ICUCExtensionProviderLib.IPhone.StartVideoCall(string address)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.StartVideoCall()");

                // Uses the same captured-flag pattern as StartCall: the flag stays false unless
                // the dispatcher lambda sets it.
                bool isVideoCapable = false;
                try
                {
                    clientFunctions.logMessage(5, "Determining if the client can send video...");
                    ServicesClient.Instance.Dispatcher.RunWithAccess(true, new System.Threading.ThreadStart(() =>
                    {
                        // Some of the details might have changed while the dispatcher was trying to execute
                        // this operation. Please be sure to verify them again
                        if (ServicesClient.Instance.State == ServicesClientState.Started)
                        {
                            if (ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation)
                            {
                                clientFunctions.logMessage(5, "Client has video capabilities.");
                                isVideoCapable = true;
                            }
                            else
                                clientFunctions.logMessage(5, "Client does not have video capabilities.");
                        }
                    }));
                }
                catch (Exception e)
                {
                    clientFunctions.logMessage(2, "An exception occurred while checking Services Client for video capabilities: " + e.ToString());
                }

                // Exceptions from starting the call are caught by the outer handler and become
                // E_FAIL. This path has no ArgumentException case, so no failure dialog is shown.
                if (isVideoCapable)
                {
                    return clientFunctions.StartVideoCall(address);
                }
                else
                {
                    return clientFunctions.StartVoiceCall(address);
                }
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.StartVideoCall(), exception - " + e.ToString());
                return null;
            }
        }
    
        /// <summary>
        /// Every call fails with E_NOTIMPL.
        /// </summary>
        object ICUCExtensionProviderLib.IPhone.StartVideoCallWithContact(object pContact)
        {
            Marshal.ThrowExceptionForHR(NativeConstants.E_NOTIMPL);
            clientFunctions.logMessage(3, "CUCExtensionProvider.StartVideoCallWithContact() invoked - returning E_NOTIMPL");
            return null;
        }

        /// <summary>
        /// A bad-argument failure is handled in the UI, with a dialog and a null result instead of
        /// an error code. Any other failure becomes E_FAIL.
        /// </summary>
        object ICUCExtensionProviderLib.IPhone.StartVoiceCall([MarshalAs(UnmanagedType.BStr)] string address)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.StartVoiceCall()");
                return clientFunctions.StartVoiceCall(address);
            }
            catch (ArgumentException)
            {
                clientFunctions.ShowStartConversationFailureDialog();
                return null;
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.StartVoiceCall(), exception - " + e.ToString());
                return null;
            }
        }
    
        /// <summary>
        /// The address is not used; the dial pad opens for the user to enter a number. There is no
        /// try block, so a failure reaches the COM caller without conversion to E_FAIL.
        /// </summary>
        void ICUCExtensionProviderLib.IPhone.EditAndCall(string address)
        {
            clientFunctions.logMessage(2, "CUCExtensionProvider.ShowDialpad()");
            clientFunctions.ShowDialpad();
        }
    
        /// <summary>
        /// Only number affects the call; numberType and contactName are ignored. The conversation
        /// object returned by StartVoiceCall is dropped, because this method returns nothing.
        /// </summary>
        void ICUCExtensionProviderLib.IPhone.CallContactWithNumberType(string number, string numberType, string contactName)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.CallContactWithNumberType()");
                clientFunctions.StartVoiceCall(number);
            }
            catch (ArgumentException)
            {
                clientFunctions.ShowStartConversationFailureDialog();
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.CallContactWithNumberType(), exception - " + e.ToString());
            }
        }
        
        /// <summary>
        /// Runs the same dispatcher capability check as StartVideoCall. It places a video call to
        /// number when possible and a voice call otherwise. numberType and contactName are unused,
        /// and the call results are dropped.
        /// </summary>
        void ICUCExtensionProviderLib.IPhone.VideoCallContactWithNumberType(string number, string numberType, string contactName)
        {
            try
            {
                clientFunctions.logMessage(5, "CUCExtensionProvider.CallContactWithNumberType()");

                // Starts as false, so a failed or skipped capability check sends the number to
                // StartVoiceCall.
                bool isVideoCapable = false;
                try
                {
                    clientFunctions.logMessage(5, "Determining if the client can send video...");
                    ServicesClient.Instance.Dispatcher.RunWithAccess(true, new System.Threading.ThreadStart(() =>
                    {
                        // Some of the details might have changed while the dispatcher was trying to execute
                        // this operation. Please be sure to verify them again
                        if (ServicesClient.Instance.State == ServicesClientState.Started)
                        {
                            if (ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation)
                            {
                                clientFunctions.logMessage(5, "Client has video capabilities.");
                                isVideoCapable = true;
                            }
                            else
                                clientFunctions.logMessage(5, "Client does not have video capabilities.");
                        }
                    }));
                }
                catch (Exception e)
                {
                    clientFunctions.logMessage(2, "An exception occurred while checking Services Client for video capabilities: " + e.ToString());
                }

                if (isVideoCapable)
                {
                    clientFunctions.StartVideoCall(number);
                }
                else
                {
                    clientFunctions.StartVoiceCall(number);
                }
            }
            catch (ArgumentException)
            {
                clientFunctions.ShowStartConversationFailureDialog();
            }
            catch (Exception e)
            {
                Marshal.ThrowExceptionForHR(NativeConstants.E_FAIL);
                clientFunctions.logMessage(2, "CUCExtensionProvider.VideoCallContactWithNumberType(), exception - " + e.ToString());
            }
        }
            
        /// <summary>
        /// Returns 1 only when the dispatcher lambda finds ServicesClient Started with video
        /// capability. A stopped client, a missing capability or an exception gives 0, and the
        /// value is logged before it is returned.
        /// </summary>
        int ICUCExtensionProviderLib.IPhone.IsVideoCapable()
        {
            int isVideoCapable = 0;
            
            try
            {
                clientFunctions.logMessage(5, "Recieved a request to determine if this client can send video");
                ServicesClient.Instance.Dispatcher.RunWithAccess(true, new System.Threading.ThreadStart(() =>
                {
                    // Some of the details might have changed while the dispatcher was trying to execute
                    // this operation. Please be sure to verify them again
                    if (ServicesClient.Instance.State == ServicesClientState.Started)
                    {
                        if (ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation)
                        {
                            isVideoCapable = 1;
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                clientFunctions.logMessage(2, "An exception occurred while checking Services Client: " + e.ToString());
            }
            clientFunctions.logMessage(5, "Clients video capability: " + isVideoCapable.ToString());
            return  isVideoCapable;
        }

        /// <summary>
        /// Reports only the user preference, as 1 or 0, without checking capability, so a client
        /// unable to send video can still answer 1. A failure reading the configuration is logged
        /// and gives 0.
        /// </summary>
        int ICUCExtensionProviderLib.IPhone.VideoByDefault()
        {
            try
            {
                clientFunctions.logMessage(5, "Recieved a request to determine if starting a call with video is the default.");
                if (ConfigHelper.Instance.ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
                {
                    clientFunctions.logMessage(5, "Preference is to create a call with video.");
                    return 1;
                }
            }
            catch (Exception e)
            {
                clientFunctions.logMessage(2, "An exception occurred while checking the preferences: " + e.ToString());
            }
            clientFunctions.logMessage(5, "Preference is to create a call with audio.");
            return 0;
        }
        #endregion

        #region Event Handling - IPhone

        /// <summary>
        /// The conversation handlers follow the same shape as the IM ones: no work without
        /// listeners, and a COMException from one listener does not stop delivery to the rest.
        /// </summary>
        private void ConversationAddedHandler(ConversationImpl newConversation)
        {
            if (this.conversationEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IConversationEvents listener in conversationEventListeners)
            {
                try
                {
                    // Tells each conversation listener that a conversation started, passing the
                    // added ConversationImpl unchanged.
                    listener.OnConversationStarted(newConversation);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ConversationAddedHandler(), notified listener of conversation added");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }

        /// <summary>
        /// Converts the platform Contact with ContactImpl.Convert and reports it to IM listeners as
        /// added to a null group. This is the same shape OnContactsChanged produces.
        /// </summary>
        private void ContactAddedToDefaultGroupHandler(Contact newContact)
        {
            if (this.imAndPresenceEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IIMAndPresenceEvents listener in imAndPresenceEventListeners)
            {
                try
                {
                    listener.OnContactAddedToGroup(0, null, ContactImpl.Convert(newContact));
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ContactAddedToDefaultGroupHandler(), notified listener of contact added");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }

        /// <summary>
        /// Tells each conversation listener that the given conversation ended.
        /// </summary>
        private void ConversationRemovedHandler(ConversationImpl oldConversation)
        {
            if (this.conversationEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IConversationEvents listener in conversationEventListeners)
            {
                try
                {
                    listener.OnConversationEnded(oldConversation);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ConversationRemovedHandler(), notified listener of conversation removed");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// OnConversationContactAdded takes the conversation first and the contact second, which is
        /// the reverse of this handler's parameter order.
        /// </summary>
        private void ConversationContactAddedHandler(ContactImpl newContact, ConversationImpl conversation)
        {
            if (this.conversationEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IConversationEvents listener in conversationEventListeners)
            {
                try
                {
                    listener.OnConversationContactAdded(conversation, newContact);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ConversationContactAddedHandler(), notified listener of conversation contact added");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        
        /// <summary>
        /// As in the added case, the listener receives the conversation before the contact.
        /// </summary>
        private void ConversationContactRemovedHandler(ContactImpl oldContact, ConversationImpl conversation)
        {
            if (this.conversationEventListeners.Count < 1)
            {
                return;
            }

            foreach (ICUCExtensionProviderLib._IConversationEvents listener in conversationEventListeners)
            {
                try
                {
                    listener.OnConversationContactRemoved(conversation, oldContact);
                    clientFunctions.logMessage(5, "CUCExtensionProvider.ConversationContactRemovedHandler(), notified listener of conversation contact removed");
                }
                catch (COMException ce)
                {
                    clientFunctions.logMessage(2, ce.ToString());
                }
            }
        }
        #endregion
        
        #region ICUCExtensionProviderLib.IEventListenerManager methods

        /// <summary>
        /// A null listener is ignored. Under the list's monitor, a new listener is added once. When
        /// it is the first, clientFunctions is asked to start conversation notifications and the
        /// added and removed handlers are attached. Holding the lock across that step stops two
        /// concurrent first registrations from both attaching handlers.
        /// </summary>
        public void AddConversationEventListener(ICUCExtensionProviderLib._IConversationEvents pConversationEventListener)
        {
            if (pConversationEventListener != null)
            {
                try
                {
                    // The list itself is the lock, shared with RemoveConversationEventListener, so
                    // additions and removals cannot interleave.
                    Monitor.Enter(conversationEventListeners);
                    if (!conversationEventListeners.Contains(pConversationEventListener))
                    {
                        conversationEventListeners.Add(pConversationEventListener);
                        clientFunctions.logMessage(1, "CUCExtensionProvider.AddConversationEventListener(), added listener");
                        // For example, the first listener brings Count to 1 and triggers the
                        // hooks. A second distinct listener brings Count to 2 and does nothing
                        // more. Adding the first listener again is rejected by Contains, so Count
                        // stays 1 and the handlers are not attached twice.
                        if (conversationEventListeners.Count == 1) // we have gone from zero to one listener so need to initialize notifications
                        {
                            // Notifications are requested from clientFunctions before the local
                            // handlers are attached.
                            clientFunctions.NotifyConversationChanges();
                            clientFunctions.ConversationAdded += ConversationAddedHandler;
                            clientFunctions.ConversationRemoved += ConversationRemovedHandler;
                            clientFunctions.logMessage(1, "CUCExtensionProvider.AddConversationEventListener(), added relevant handlers");
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(conversationEventListeners);
                }
            }
        }
    
        /// <summary>
        /// Follows the same zero-to-one pattern for IM and presence. The first listener starts IM
        /// and presence notifications and hooks the own-presence, group added, group removed,
        /// contact presence and contact resolved events.
        /// </summary>
        public void AddIMAndPresenceEventListener(ICUCExtensionProviderLib._IIMAndPresenceEvents pIMAndPresenceEventListener)
        {
            if (pIMAndPresenceEventListener != null)
            {
                try
                {
                    Monitor.Enter(imAndPresenceEventListeners);
                    if (!imAndPresenceEventListeners.Contains(pIMAndPresenceEventListener))
                    {
                        imAndPresenceEventListeners.Add(pIMAndPresenceEventListener);
                        clientFunctions.logMessage(1, "CUCExtensionProvider.AddIMAndPresenceEventListener(), added listener");
                        if (imAndPresenceEventListeners.Count == 1) // we have gone from zero to one listener so need to initialize notifications
                        {
                            clientFunctions.NotifyIMAndPresenceChanges();
                            clientFunctions.MyPresenceStateChanged += MyPresenceStateChangedHandler;
                            clientFunctions.ContactGroupAdded += GroupAddedHandler;
                            clientFunctions.ContactGroupRemoved += GroupRemovedHandler;
                            clientFunctions.ContactPresenceUpdated += ContactPresenceChangedHandler;
                            clientFunctions.ContactResolved += ContactResolvedHandler;
                            
                            clientFunctions.logMessage(1, "CUCExtensionProvider.AddIMAndPresenceEventListener(), added relevant handlers");
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(imAndPresenceEventListeners);
                }
            }
        }
    
        /// <summary>
        /// Follows the same zero-to-one pattern for provider management, starting those
        /// notifications and hooking SignedOut and SignedIn.
        /// </summary>
        public void AddProviderManagementListener(ICUCExtensionProviderLib._IProviderManagementEvents pProviderManagementEventListener)
        {
            if (pProviderManagementEventListener != null)
            {
                try
                {
                    Monitor.Enter(providerManagementEventListeners);
                    if (!providerManagementEventListeners.Contains(pProviderManagementEventListener))
                    {
                        providerManagementEventListeners.Add(pProviderManagementEventListener);
                        clientFunctions.logMessage(1, "CUCExtensionProvider.AddProviderManagementListener(), added listener");
                        if (providerManagementEventListeners.Count == 1) // we have gone from zero to one listener so need to initialize notifications
                        {
                            clientFunctions.NotifyProviderManagementChanges();
                            clientFunctions.SignedOut += SignoutHandler;
                            clientFunctions.SignedIn += SigninHandler;
                            
                            clientFunctions.logMessage(1, "CUCExtensionProvider.AddProviderManagementListener(), added relevant handlers");
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(providerManagementEventListeners);
                }
            }
        }
    
        /// <summary>
        /// Removes the listener under the same lock, then releases this process's runtime callable
        /// wrapper reference to it with Marshal.ReleaseComObject. When the list becomes empty,
        /// conversation notifications are stopped and both handlers are detached, mirroring the
        /// first-listener step in AddConversationEventListener.
        /// </summary>
        public void RemoveConversationEventListener(ICUCExtensionProviderLib._IConversationEvents pConversationEventListener)
        {
            if (pConversationEventListener != null)
            {
                try
                {
                    Monitor.Enter(conversationEventListeners);

                    conversationEventListeners.Remove(pConversationEventListener);
                    clientFunctions.logMessage(1, "CUCExtensionProvider.RemoveConversationEventListener(), removed listener");
                    Marshal.ReleaseComObject(pConversationEventListener);
                    
                    // The zero check runs after every removal, including removal of a listener
                    // that was never in the list.
                    if (conversationEventListeners.Count == 0) // we have gone from one to zero listeners so need to stop notifications
                    {
                        clientFunctions.RemoveNotifyConversationChanges();
                        clientFunctions.ConversationAdded -= ConversationAddedHandler;
                        clientFunctions.ConversationRemoved -= ConversationRemovedHandler;
                        clientFunctions.logMessage(1, "CUCExtensionProvider.RemoveConversationEventListener(), removed relevant handlers");
                    }
                }
                finally
                {
                    Monitor.Exit(conversationEventListeners);
                }
            }
        }

        /// <summary>
        /// Works like RemoveConversationEventListener, but also calls RemoveContactEvents on every
        /// call, however many IM listeners remain. That call detaches the contact collection hooks
        /// made by InitializeContactEvents.
        /// </summary>
        public void RemoveIMAndPresenceEventListener(ICUCExtensionProviderLib._IIMAndPresenceEvents pIMAndPresenceEventListener)
        {
            if (pIMAndPresenceEventListener != null)
            {
                try
                {
                    Monitor.Enter(imAndPresenceEventListeners);
                    imAndPresenceEventListeners.Remove(pIMAndPresenceEventListener);
                    clientFunctions.logMessage(1, "CUCExtensionProvider.RemoveIMAndPresenceEventListener(), removed listener");
                    Marshal.ReleaseComObject(pIMAndPresenceEventListener);
                    
                    // When the last IM listener leaves, the same five events hooked by
                    // AddIMAndPresenceEventListener are detached.
                    if (imAndPresenceEventListeners.Count == 0) // we have gone from one to zero listeners so need to stop notifications
                    {
                        clientFunctions.RemoveNotifyIMAndPresenceChanges();
                        clientFunctions.MyPresenceStateChanged -= MyPresenceStateChangedHandler;
                        clientFunctions.ContactGroupAdded -= GroupAddedHandler;
                        clientFunctions.ContactGroupRemoved -= GroupRemovedHandler;
                        clientFunctions.ContactPresenceUpdated -= ContactPresenceChangedHandler;
                        clientFunctions.ContactResolved -= ContactResolvedHandler;
                        
                        clientFunctions.logMessage(1, "CUCExtensionProvider.RemoveIMAndPresenceEventListener(), removed relevant handlers");
                    }
           
                    RemoveContactEvents();
                }
                finally
                {
                    Monitor.Exit(imAndPresenceEventListeners);
                }
            }
        }
    
        /// <summary>
        /// Unlike the other Remove methods, this one takes the lock and runs the empty-list check
        /// even for a null argument. A null call while no listeners remain still stops
        /// notifications and detaches SignedOut and SignedIn.
        /// </summary>
        public void RemoveProviderManagementListener(ICUCExtensionProviderLib._IProviderManagementEvents pProviderManagmentEventListener)
        {
            try
            {
                Monitor.Enter(providerManagementEventListeners);
                if (pProviderManagmentEventListener != null)
                {
                    providerManagementEventListeners.Remove(pProviderManagmentEventListener);
                    clientFunctions.logMessage(1, "CUCExtensionProvider.RemoveProviderManagementListener(), removed listener");
                    Marshal.ReleaseComObject(pProviderManagmentEventListener);
                }
                
                if (providerManagementEventListeners.Count == 0) // we have gone from one to zero listeners so need to stop notifications
                {
                    clientFunctions.RemoveNotifyProviderManagementChanges();
                    clientFunctions.SignedOut -= SignoutHandler;
                    clientFunctions.SignedIn -= SigninHandler;
                    
                    clientFunctions.logMessage(1, "CUCExtensionProvider.RemoveProviderManagementListener(), removed relevant handlers");
                }
            }
            finally
            {
                Monitor.Exit(providerManagementEventListeners);
            }
        }
        #endregion
        /// <summary>
        /// The COM interfaces here carry flags as int values: true becomes 1 and false becomes 0.
        /// </summary>
        public static int BoolToInt(bool theBool)
        {
            return theBool ? 1 : 0;
        }
        
        /// <summary>
        /// Any nonzero value counts as true. For example, 1 and -1 both give true, and only 0 gives
        /// false.
        /// </summary>
        public static bool IntToBool(int theInt)
        {
            return (theInt != 0);
        }

        /// <summary>
        /// Keeps the contact hooks in step with the group list. Each added group gets its Contacts
        /// collection hooked, and each removed group gets it unhooked. Other actions such as Reset,
        /// Replace and Move are not handled, so their groups keep or miss hooks exactly as before.
        /// </summary>
        private void OnContactGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (ContactGroup group in e.NewItems)
                    {
                        // A null entry in the changed items is skipped.
                        if (group != null)
                        {
                            try
                            {
                                ContactsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactsChanged);
                                // Checking Contacts before the cast means a group without a
                                // contacts collection is skipped quietly, rather than through the
                                // NullReferenceException catch.
                                if (group != null && group.Contacts != null)
                                {
                                    ((INotifyCollectionChanged)group.Contacts).CollectionChanged += ContactsChangedEventHandler;
                                }
                            }
                            catch (NullReferenceException)
                            {
                                clientFunctions.logMessage(1, "Cannot create a listner for contactgroups");
                            }
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    // Removed groups come from OldItems, and their Contacts collections are
                    // unhooked with a fresh delegate that compares equal to the one attached.
                    foreach (ContactGroup group in e.OldItems)
                    {
                        if (group != null)
                        {
                            try
                            {
                                ContactsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactsChanged);
                                if (group != null && group.Contacts != null)
                                {
                                    ((INotifyCollectionChanged)group.Contacts).CollectionChanged -= ContactsChangedEventHandler;
                                }
                            }
                            catch (NullReferenceException)
                            {
                                clientFunctions.logMessage(1, "Cannot create a listner for contactgroups");
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Only Add is handled. Each new contact is converted and reported through
        /// ContactAddedToGroupHandler with a null group. Removals, replacements and resets raise no
        /// event. The sender is not used, so listeners cannot tell which group changed.
        /// </summary>
        private void OnContactsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (Contact contact in e.NewItems)
		            {
                        try
                        {
                            // Convert may return null, in which case no event is sent. A
                            // NullReferenceException during conversion skips only this contact,
                            // and the loop goes on with the next one.
                            ContactImpl newContact = ContactImpl.Convert(contact);
                            if (newContact != null)
                            {
                                ContactAddedToGroupHandler(null, newContact);
                            }
                        }
                        catch (NullReferenceException)
                        {
                            clientFunctions.logMessage(1, "Cannot send OnContactsChanged - could not convert contact");
                        }
		            }
                    break;
            }
        }

        /// <summary>
        /// Hooks the group list and each group's Contacts collection once per object. The flag is
        /// set whether or not ContactManager was available, so a later call does not try again.
        /// </summary>
        private void InitializeContactEvents()
        {
            if (!contactEventsInitialized)
            {
                ContactGroupsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactGroupsChanged);
                if (ServicesClient.Instance.ContactManager != null && ServicesClient.Instance.ContactManager.ContactGroups != null)
                {
                    ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged += ContactGroupsChangedEventHandler;

                    // Each existing group is hooked just as the constructor does, but null groups
                    // and null Contacts collections are skipped before the cast.
                    foreach (var group in ServicesClient.Instance.ContactManager.ContactGroups)
                    {
                        if (group != null)
                        {
                            try
                            {
                                ContactsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactsChanged);
                                if (group != null && group.Contacts != null)
                                {
                                    ((INotifyCollectionChanged)group.Contacts).CollectionChanged += ContactsChangedEventHandler;
                                }
                            }
                            catch (NullReferenceException)
                            {
                                clientFunctions.logMessage(1, "Cannot create a listner for contactgroups");
                            }
                        }
                    }
                }
                contactEventsInitialized = true;
            }
        }

        /// <summary>
        /// Undoes InitializeContactEvents, using fresh delegates that compare equal to the ones
        /// attached. It does nothing unless initialization has run.
        /// </summary>
        private void RemoveContactEvents()
        {
            if (contactEventsInitialized)
            {
                ContactGroupsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactGroupsChanged);
                if (ServicesClient.Instance.ContactManager != null && ServicesClient.Instance.ContactManager.ContactGroups != null)
                {
                    ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged -= ContactGroupsChangedEventHandler;

                    // Each group's Contacts collection is unhooked. The same null checks as in
                    // InitializeContactEvents keep a group without contacts from raising an
                    // exception.
                    foreach (var group in ServicesClient.Instance.ContactManager.ContactGroups)
                    {
                        if (group != null)
                        {
                            try
                            {
                                ContactsChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactsChanged);
                                if (group != null && group.Contacts != null)
                                {
                                    ((INotifyCollectionChanged)group.Contacts).CollectionChanged -= ContactsChangedEventHandler;
                                }
                            }
                            catch (NullReferenceException)
                            {
                                clientFunctions.logMessage(1, "Cannot create a listner for contactgroups");
                            }
                        }
                    }
                }
            }
        }
    }
}
