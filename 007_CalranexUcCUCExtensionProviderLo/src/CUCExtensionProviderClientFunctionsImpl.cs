/*
 * Bridges the local services client to the extension-provider interface, so callers outside the
 * client can ask for contacts, groups and presence and can start calls, video calls and
 * instant-message sessions. Most requests run a delegate through
 * DispatcherExtensions.RunWithAccess on a ServicesClient dispatcher. The delegate writes its
 * result into a captured local, which the method reads once RunWithAccess returns. Each new
 * conversation id is registered with ConversationManager.Instance for an integer key and wrapped
 * in a ConversationImpl. The Notify methods hook client collections and presence events, and the
 * handlers turn them into the public events through the Invoke methods. The matching Remove
 * methods unhook the same delegates.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;

using log4net;
using ICUCExtensionProviderLib;
using ILog = log4net.ILog;

using Calranex.Uc.CUCExtensionProvider.LocalServer.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;


namespace Calranex.Uc.CUCExtensionProvider.LocalServer
{
    /// <summary>
    /// Adapter between the services client data types and the Impl types handed to
    /// extension-provider callers. Methods are virtual so a hosting client can override them, and
    /// several are empty defaults for that reason. Instance state is limited to the logger, the
    /// presence-option descriptor and the three stored handler delegates, so one instance should
    /// both add and remove its own subscriptions.
    /// </summary>
    public class CUCExtensionProviderClientFunctionsImpl : CUCExtensionProviderClientFunctions
    {
        #region Class Behaviour

        /**
        * Contains the math to check if the suppliued string is a valid uri
        */
        public static bool isValidUri(string uri)
        {
            // The pattern is anchored, so it must cover the whole string, and the lookahead
            // rejects an empty string. A null uri makes IsMatch throw ArgumentNullException.
            string reg = @"^(?=.)(([a-zA-Z][0-9a-zA-Z+\\-\\.]*:)?/{0,2}[0-9a-zA-Z;/?:@&=+$\\.\\-_!~*'()%]+)?(#[0-9a-zA-Z;/?:@&=+$\\.\\-_!~*'()%]+)?$";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(reg, System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return r.IsMatch(uri);
        }

        private ILog logger = LogManager.GetLogger(typeof(CUCExtensionProviderClientFunctionsImpl));

        /**
         * Singleton instance of the PresenceStateImpl
         */
        private static PresenceStateImpl PRESENCE_UNKNOWN = new PresenceStateImpl();
        
        //used to detect when the current presence option is being changed
        private DependencyPropertyDescriptor currentPresenceOptionNotifier = DependencyPropertyDescriptor.FromProperty(ContactManager.CurrentPresenceOptionProperty, typeof(PresenceOption));
        
        /// <summary>
        /// Destructor - unhooks event handlers we hooked up to
        /// </summary>
        ~CUCExtensionProviderClientFunctionsImpl()
        {
            // Runs on the finalizer thread when the instance is collected. It detaches the
            // contact-presence, conversations and contact-groups handlers stored in the fields
            // below. A field that was never assigned holds null, and removing a null delegate from
            // an event does nothing.
            logger.Debug("Destructing CUCExtensionProviderClientFunctionsImpl");
            
            // Every exception is swallowed, because an exception that escapes a finalizer ends the
            // process. The services client objects may already be disposed by the time this runs.
            try
            {
                //unhook IM and presence handler
                if ((ServicesClient.Instance != null) && (ServicesClient.Instance.ContactManager != null))
                {
                    // Removal works only because the exact delegate instance added in
                    // NotifyIMAndPresenceChanges was kept in a field. A newly built delegate for
                    // the same method would also match, but the field keeps add and remove
                    // symmetric.
                    ServicesClient.Instance.ContactManager.ContactPresencesUpdated -= ContactPresenceUpdatedHandler;


                    ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.Conversations).CollectionChanged -= ConversationsCollectionChangedEventHandler;

                    ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged -= ContactGroupsCollectionChangedEventHandler;
                }
            }
            catch (Exception)
            {
                //something bad happened - probably an object disposed exception
                //ignoring
            }
        }

        #endregion //Class Behaviour

        #region CUCExtensionProvider methods implementation
        
        /// <summary>
        /// These fields keep the delegate instances that were subscribed, so the Remove methods and
        /// the finalizer can unsubscribe them. They stay null until the matching Notify method has
        /// run.
        /// </summary>
        NotifyCollectionChangedEventHandler ContactGroupsCollectionChangedEventHandler;
        NotifyCollectionChangedEventHandler ConversationsCollectionChangedEventHandler;
        EventHandler<ContactPresencesUpdatedEventArgs> ContactPresenceUpdatedHandler;
        /// <summary>
        /// Subscribes to three sources: per-contact presence updates, changes to the contact-group
        /// collection, and changes to the ContactManager's current presence option. Call it before
        /// RemoveNotifyIMAndPresenceChanges. Calling it twice replaces the stored delegates.
        /// </summary>
        public virtual void NotifyIMAndPresenceChanges()
        {
            //add presence and IM event handler
            ContactPresenceUpdatedHandler = new EventHandler<ContactPresencesUpdatedEventArgs>(OnContactPresenceUpdated);
            // OnContactPresenceUpdated converts the services contact and raises
            // ContactPresenceUpdated for each update.
            ServicesClient.Instance.ContactManager.ContactPresencesUpdated += ContactPresenceUpdatedHandler;

            // ContactGroups is cast to INotifyCollectionChanged to reach its CollectionChanged
            // event. The cast throws InvalidCastException if the collection does not implement
            // that interface.
            ContactGroupsCollectionChangedEventHandler = new NotifyCollectionChangedEventHandler(OnContactGroupsChanged);
            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged += ContactGroupsCollectionChangedEventHandler;

            /**
            * Callback whenever client user changed it's presence state
            */
            currentPresenceOptionNotifier.AddValueChanged(ServicesClient.Instance.ContactManager, CurrentPresenceOptionChangeHandler);

            logger.Debug("Added appropriate IMAndPresence handlers");
        }

        /**
         * Remove events handlers that were added when NotifyIMAndPresenceChanges was called
         */
        public virtual void RemoveNotifyIMAndPresenceChanges()
        {
            // Detaches the delegates stored by NotifyIMAndPresenceChanges. Calling this first is
            // harmless, because the fields are null and removing null is a no-op.
            ServicesClient.Instance.ContactManager.ContactPresencesUpdated -= ContactPresenceUpdatedHandler;
            ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.ContactGroups).CollectionChanged -= ContactGroupsCollectionChangedEventHandler;
            
            // The method group builds a new delegate here. Delegate equality compares target and
            // method, so this still matches the one added earlier on the same ContactManager
            // instance.
            currentPresenceOptionNotifier.RemoveValueChanged(ServicesClient.Instance.ContactManager, CurrentPresenceOptionChangeHandler);
            logger.Debug("Removed IMAndPresence handlers");
            
        }

        /// <summary>
        /// Hooks the conversations collection, so each added or removed conversation raises
        /// ConversationAdded or ConversationRemoved through OnConversationsChanged.
        /// </summary>
        public virtual void NotifyConversationChanges()
        {
            // Stored in a field so RemoveNotifyConversationChanges and the finalizer can detach
            // this same delegate.
            ConversationsCollectionChangedEventHandler = new NotifyCollectionChangedEventHandler(OnConversationsChanged);
            ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.Conversations).CollectionChanged += ConversationsCollectionChangedEventHandler;
            logger.Debug("Added appropriate conversation handlers");
        }

        /// <summary>
        /// Counterpart of NotifyConversationChanges. It uses the stored delegate, so it detaches
        /// nothing if NotifyConversationChanges was never called.
        /// </summary>
        public virtual void RemoveNotifyConversationChanges()
        {
            ((INotifyCollectionChanged)ServicesClient.Instance.ConversationManager.Conversations).CollectionChanged -= ConversationsCollectionChangedEventHandler;
            logger.Debug("Removed conversation handlers");
        }

        /// <summary>
        /// No provider-management source is hooked here, so this method and its Remove counterpart
        /// are empty defaults for overriding.
        /// </summary>
        public virtual void NotifyProviderManagementChanges()
        {
        }

        public virtual void RemoveNotifyProviderManagementChanges()
        {
        }

        /// <summary>
        /// Maps a numeric level onto log4net: 1 is Debug, 2 Info, 3 Warn, 4 Error and 5 Fatal. For
        /// example, logMessage(3, "x") writes "x" at Warn.
        /// </summary>
        public virtual void logMessage(int i, string s)
        {
            switch (i)
            {
                case 5:
                    logger.Fatal(s);
                    break;
                case 4:
                    logger.Error(s);
                    break;
                case 3:
                    logger.Warn(s);
                    break;
                case 2:
                    logger.Info(s);
                    break;
                case 1:
                    logger.Debug(s);
                    break;
                default:
                    // Out-of-range levels are not dropped. logMessage(0, "x") or logMessage(6,
                    // "x") logs at Error with the bad level and the text embedded in the message.
                    logger.Error("Invalid log message level - " + i + " - for log message - " + s);
                    break;
            }
        }

        /// <summary>
        /// Resolves by user id instead of by address. It passes the same true flag that GetContact
        /// and GetPresenceForContact pass, while ResolveContact passes false.
        /// </summary>
        public ContactImpl GetContactByUserId(string contactRef)
        {
            logger.Debug("Received request for contact by user id " + contactRef);

            return ContactResolutionManager.ResolveContactImplByUserId(contactRef, true);
        }

        public virtual ContactImpl GetContact(string contactRef)
        {
            logger.Debug("Received request for contact " + contactRef);

            return ContactResolutionManager.ResolveContactImpl(contactRef, true);
        }

        /// <summary>
        /// Returns the contacts of the first group whose name matches groupName, ignoring case
        /// under the current culture. For example, "friends" matches a group named "Friends". The
        /// method returns null when no group matches or when enumeration throws.
        /// </summary>
        public virtual ContactsImpl GetContactsForGroup(string groupName)
        {
            ContactsImpl contacts = null;

            logger.Debug("Received request for all contacts");

            // The groups are enumerated inside the ContactManager dispatcher delegate. The result
            // is passed out through the captured contacts local.
            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.ContactManager.Dispatcher, true, new ThreadStart(
                delegate
                {
                    try
                    {
                        /* Find the group with the specified name */
                        foreach (Calranex.Uc.Clients.Common.WpfServicesClient.Data.ContactGroup group in ServicesClient.Instance.ContactManager.ContactGroups)
                        {
                            // Null groups and groups without a name are skipped instead of
                            // throwing, so one malformed group does not stop the search.
                            if ((group != null) && (group.Name != null) && group.Name.Equals(groupName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The break keeps the first match. Later groups with the same name
                                // are ignored.
                                contacts = new ContactsImpl(group.Contacts);
                                break;
                            }
                        }

                        logger.Debug("Returning " + ((contacts == null) ? 0 : contacts.Count) + " contacts");
                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                    }

                }));

            // Still null if no group matched or if an exception was caught and logged inside the
            // delegate.
            return contacts;
        }

        
        /// <summary>
        /// Resolves asynchronously from the caller's view. Nothing is returned, and a resolved
        /// contact is delivered through the ContactResolved event. If the contact is not resolved
        /// or nobody subscribed, nothing is raised.
        /// </summary>
        public virtual void ResolveContact(string address)
        {
            logger.Debug("Received request for contact " + address);

            ContactImpl contact = null;

            
            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                delegate
                {

                    // Keeps only the text after the last colon, so "sip:name" becomes "name". With
                    // no colon, LastIndexOf returns -1, so the start index is 0 and the whole
                    // address is used.
                    string contactRef = address.Substring(address.LastIndexOf(":") + 1);

                    // The false flag here differs from the true used by GetContact.
                    contact = ContactResolutionManager.ResolveContactImpl(contactRef, false);

                if (contact == null)
                {
                    logMessage(1, "ResolveContact - could not resolve contact, returning");
                    return;
                }
            }));


            // Checked after the dispatcher delegate has run. The early return inside the delegate
            // only skips the rest of that delegate, so the null case ends up in the else branch
            // below.
            if ((contact != null) && (ContactResolved != null))
            {
                logger.Debug("Calling ContactResolved");
                ContactResolved(contact);
            }
            else
            {
                logger.Debug("Contact is null or no handler for ContactResolved");
            }
        }
        
        /// <summary>
        /// Lets other code raise ContactResolved for a contact it already holds. Nothing happens if
        /// there are no subscribers.
        /// </summary>
        public virtual void InvokeContactResolved(ContactImpl contact)
        {
            if (ContactResolved != null)
            {
                logger.Debug("Calling ContactResolved");
                ContactResolved(contact);
            }
        }

        /// <summary>
        /// Signed in while the services client has a client user.
        /// </summary>
        public virtual bool IsSignedIn()
        {
            return GetLoggedInUser() != null;
        }

        /// <summary>
        /// Signing in and out, adding a contact and showing the dialpad or the failure dialog need
        /// the hosting client's session and windows, so these do nothing here and the client
        /// overrides them.
        /// </summary>
        public virtual void Signin()
        {
        }

        public virtual void Signout()
        {
        }

        public virtual void AddContact(string contact)
        {
        }

        public virtual void ShowDialpad()
        {
        }

        public virtual void ShowStartConversationFailureDialog()
        {
        }

        /// <summary>
        /// Converts the services client's current client user to a ContactImpl on the
        /// ContactManager dispatcher. It returns null when there is no client user, which is what
        /// IsSignedIn tests.
        /// </summary>
        public virtual ContactImpl GetLoggedInUser()
        {
            ContactImpl sender = null;
            // ClientUser is read inside the delegate, so the check and the conversion both happen
            // within the same dispatcher call.
            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.ContactManager.Dispatcher, true, new ThreadStart(
                delegate
                {
                    if (ServicesClient.Instance.ClientUser != null)
                    {
                        sender = ContactImpl.Convert(ServicesClient.Instance.ClientUser);
                    }
            }));


            logger.Debug("Returning logged in user -" + ((sender == null) ? "null" : sender.SigninName));
            return sender;
        }

        #endregion


        #region notification methods

        /// <summary>
        /// The Invoke methods share one pattern: each raises its event only when at least one
        /// handler is attached, so an event with no subscribers is skipped.
        /// </summary>
        public virtual void InvokeSignedOut()
        {
            if (SignedOut != null)
            {
                logger.Debug("Calling SignedOut");
                SignedOut();
            }
        }

        public virtual void InvokeSignedIn()
        {
            if (SignedIn != null)
            {
                logger.Debug("Calling SignedIn");
                SignedIn();
            }
        }


        public virtual void InvokeApplicationExited()
        {
            if (ApplicationExited != null)
            {
                logger.Debug("Calling ApplicationExited");
                ApplicationExited();
            }
        }

        /*
         * The following events are only 'partially' handled
         */

        public virtual void InvokeMyPresenceStateChanged(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Presence presence)
        {
            // Raised from CurrentPresenceOptionChangeHandler. The presence is converted to a
            // PresenceStateImpl only when someone listens.
            if (MyPresenceStateChanged != null)
            {
                PresenceStateImpl presenceState = PresenceStateImpl.Convert(presence);
                MyPresenceStateChanged(presenceState);
            }
        }

        /// <summary>
        /// Each added group is wrapped in a new ContactGroupImpl, so subscribers receive a fresh
        /// wrapper each time rather than a shared one.
        /// </summary>
        public virtual void InvokeContactGroupAdded(Calranex.Uc.Clients.Common.WpfServicesClient.Data.ContactGroup group)
        {
            if (ContactGroupAdded != null)
            {
                ContactGroupImpl grp = new ContactGroupImpl(group);
                ContactGroupAdded(grp);
            }
        }

        public virtual void InvokeContactGroupRemoved(Calranex.Uc.Clients.Common.WpfServicesClient.Data.ContactGroup group)
        {
            if (ContactGroupRemoved != null)
            {
                ContactGroupImpl grp = new ContactGroupImpl(group);
                ContactGroupRemoved(grp);
            }
        }

        public virtual void InvokeConversationAdded(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Conversation conversation)
        {
            if (ConversationAdded != null)
            {
                // The conversation is registered with ConversationManager.Instance, which gives it
                // an integer key, only when ConversationAdded has subscribers. With no listener,
                // the id is not registered by this path.
                int key = ConversationManager.Instance.AddConversation(conversation.ConversationId);
                ConversationImpl impl = new ConversationImpl(conversation.ConversationId, key);
                ConversationAdded(impl);
            }
        }

        public virtual void InvokeConversationRemoved(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Conversation conversation)
        {
            if (ConversationRemoved != null)
            {
                // Removal also asks ConversationManager.Instance for the key.
                int key = ConversationManager.Instance.RemoveConversation(conversation.ConversationId);
                // A returned key of 0 suppresses the event. Only a nonzero key leads to a
                // ConversationImpl being raised.
                if (key != 0)
                {
                    ConversationImpl impl = new ConversationImpl(conversation.ConversationId, key);
                    ConversationRemoved(impl);
                }
            }
        }
        
        #endregion

        #region client events

        public event Action SignedOut;
        public event Action SignedIn;
        public event Action ApplicationExited;

        public event Action<PresenceStateImpl> MyPresenceStateChanged;
        public event Action<ContactGroupImpl> ContactGroupAdded;
        public event Action<ContactGroupImpl> ContactGroupRemoved;
        public event Action<ConversationImpl> ConversationAdded;
        public event Action<ConversationImpl> ConversationRemoved;

        public event Action<ContactImpl, PresenceStateImpl> ContactPresenceUpdated;
        public event Action<ContactImpl> ContactResolved;


        /// <summary>
        /// Translates collection changes on ContactGroups into group events. Every item in NewItems
        /// raises ContactGroupAdded and every item in OldItems raises ContactGroupRemoved. The cast
        /// throws InvalidCastException if an item is not a services ContactGroup.
        /// </summary>
        private void OnContactGroupsChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (Object item in e.NewItems)
                    {
                        InvokeContactGroupAdded((Calranex.Uc.Clients.Common.WpfServicesClient.Data.ContactGroup)item);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (Object item in e.OldItems)
                    {
                        InvokeContactGroupRemoved((Calranex.Uc.Clients.Common.WpfServicesClient.Data.ContactGroup)item);
                    }
                    break;
                // Replace, Move and Reset raise nothing. A Reset that clears every group therefore
                // produces no ContactGroupRemoved events.
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same translation as OnContactGroupsChanged, applied to the conversations collection. The
        /// work is done in InvokeConversationAdded and InvokeConversationRemoved, which also update
        /// ConversationManager.Instance.
        /// </summary>
        private void OnConversationsChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (Object item in e.NewItems)
                    {
                        InvokeConversationAdded((Calranex.Uc.Clients.Common.WpfServicesClient.Data.Conversation)item);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (Object item in e.OldItems)
                    {
                        InvokeConversationRemoved((Calranex.Uc.Clients.Common.WpfServicesClient.Data.Conversation)item);
                    }
                    break;
                // As with groups, Replace, Move and Reset are ignored, so a Reset of the
                // conversations collection produces no ConversationRemoved events.
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Converts the updated services contact to a ContactImpl and reads its PresenceProperties
        /// as a PresenceStateImpl before raising ContactPresenceUpdated.
        /// </summary>
        private void OnContactPresenceUpdated(object sender, ContactPresencesUpdatedEventArgs e)
        {
            //this probably means the contact does not have a valid SIP address - discard 
            try
            {
                // The conversion happens even when ContactPresenceUpdated has no subscribers. That
                // keeps the failure path below reachable regardless of listeners.
                ContactImpl impl = ContactImpl.Convert(e.Contact);
                PresenceStateImpl presence =  (PresenceStateImpl)impl.PresenceProperties;

                if (ContactPresenceUpdated != null)
                {
                    ContactPresenceUpdated(impl, presence);
                }
            }
            catch (NullReferenceException)
            {
                // Only NullReferenceException is caught here. The update for that contact is
                // dropped with a warning, and any other exception type propagates to the event
                // source.
                logger.Warn("Cannot send presence update - contact ould not be created");
            }
            

        }

        /// <summary>
        /// The EventArgs carry no value, so the new state is read from the client user's Presence
        /// at the time the change is reported.
        /// </summary>
        private void CurrentPresenceOptionChangeHandler(object sender, EventArgs eventArgs)
        {
            InvokeMyPresenceStateChanged(ServicesClient.Instance.ClientUser.Presence);
        }

        #endregion // client events

        #region Address Book Methods Implementation

        /// <summary>
        /// Wraps the ContactManager's full contact list in a ContactsImpl on its dispatcher. It
        /// returns null if building the list throws, because the exception is only logged.
        /// </summary>
        public virtual ContactsImpl GetContacts()
        {
            ContactsImpl contacts = null;

            logger.Debug("Received request for all contacts ");

            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.ContactManager.Dispatcher, true, new ThreadStart(
                delegate
                {
                    try
                    {
                        // getContactsList is called inside the dispatcher delegate.
                        contacts = new ContactsImpl(ServicesClient.Instance.ContactManager.getContactsList());

                        logger.Debug("Returning "
                            + ((contacts == null) ? 0 : contacts.Count)
                            + " contacts");
                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                    }
                }));

            return contacts;
        }

        /// <summary>
        /// Wraps all contact groups in a ContactGroupsImpl. As with GetContacts, an exception
        /// inside the delegate is logged and null is returned.
        /// </summary>
        public virtual ContactGroupsImpl GetContactGroups()
        {
            ContactGroupsImpl contactGroups = null;

            logger.Debug("Received request for all contacts ");

            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.ContactManager.Dispatcher, true, new ThreadStart(
                delegate
                {
                    try
                    {

                        // ContactGroups is passed as-is to ContactGroupsImpl.
                        contactGroups = new ContactGroupsImpl(ServicesClient.Instance.ContactManager.ContactGroups);

                        logger.Debug("Returning "
                            + ((contactGroups == null) ? 0 : contactGroups.Count)
                            + " contact groups");
                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                    }
                }));

            return contactGroups;
        }

        /// <summary>
        /// Requests creation of a group and returns a wrapper built from the name and the id
        /// reported by AsyncAddGroup. A null name throws NullReferenceException at Trim.
        /// </summary>
        public ContactGroupImpl AddContactGroup(string contactGroupName)
        {
            logger.Debug("Received request to add group " + contactGroupName);
            
            // The name is checked after trimming but passed on untrimmed. For example, "  Team "
            // is accepted and sent as "  Team ", while "   " is rejected.
            if (contactGroupName.Trim().Length > 0)
            {
                string contactGroupId = null;
      
                DispatcherExtensions.RunWithAccess(ServicesClient.Instance.ContactManager.Dispatcher, true, new ThreadStart(
                    delegate
                    {
                        try
                        {
                            // If this call throws, the error is logged and contactGroupId stays
                            // null, yet a ContactGroupImpl is still returned below.
                            contactGroupId = ServicesClient.Instance.ContactManager.AsyncAddGroup(contactGroupName);

                            logger.Debug("Added " + contactGroupName + "as contact group");
                        }
                        catch (Exception e)
                        {
                            logger.Error(e);
                        }
                    }));

                // Built from the caller's name, not from a group read back from ContactManager.
                return new ContactGroupImpl(contactGroupName, contactGroupId);
            }
            else
            {
                // Reached for empty or whitespace-only names.
                throw new ArgumentException("Cannot add contact group whose name contains only spaces");
            }
        }

        /// <summary>
        /// Never throws and never returns null. Every failure path, whether an unresolved contact,
        /// missing presence or any exception, yields the static PRESENCE_UNKNOWN.
        /// </summary>
        public virtual PresenceStateImpl GetPresenceForContact(String contactAddress)
        {
            logger.Debug("Received request to get presence for contact " + contactAddress);

            PresenceStateImpl presence;

            try
            {
                // An unresolved address gives null here and falls through to the unknown presence.
                ContactImpl contact = ContactResolutionManager.ResolveContactImpl(contactAddress, true);
                if ((contact != null))
                {
                    if (contact.PresenceProperties != null)
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Returning contact presence object - PresenceState: " + ((PresenceStateImpl)contact.PresenceProperties).PresenceState);
                        }

                        presence = (PresenceStateImpl)contact.PresenceProperties;
                    }
                    else
                    {
                        logger.Debug("Contact presence is null - returning new 'Unknown' presence object");

                        // PRESENCE_UNKNOWN is a single static instance, so all callers that get
                        // the unknown result share the same object.
                        presence = PRESENCE_UNKNOWN;
                    }
                }
                else
                {
                    logger.Debug("Contact is null - returning new 'Unknown' presence object");

                    presence = PRESENCE_UNKNOWN;
                }
            }
            catch (Exception)
            {
                logger.Debug("Exception - returning new 'Unknown' presence object");

                presence = PRESENCE_UNKNOWN;
            }

            return presence;
        }
        #endregion

        #region Conversation Methods Implementation

        /// <summary>
        /// Both StartVoiceCall and StartVideoCall delegate to StartCall, which decides between a
        /// contact address and a raw phone number.
        /// </summary>
        public virtual object StartVoiceCall(string address)
        {
            logger.Debug("Start voice call");

            return StartCall(address, MediaType.Voice);
        }

        public virtual object StartVideoCall(string address)
        {
            logger.Debug("Start video call");

            return StartCall(address, MediaType.Video);
        }

        /// <summary>
        /// Builds one participant and starts a synchronous conversation on the ServicesClient
        /// dispatcher. It then registers the returned id through AddConversation.
        /// </summary>
        private object StartCall(string address, MediaType mediaType)
        {
            //this should be invoked on the appropriate thread
            logger.Debug("Start call -" + address + "," + mediaType);

            string conversationId = null;

            String errorMessage = null;

            // Any address containing "@" or "/=" is resolved as a contact, and anything else is
            // dialled as given. For example, "a@b" is resolved, while "5551234" is sent straight
            // to the voice media.
            if (address.Contains("@") || address.Contains("/="))
            {
                DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                    delegate
                    {
                        Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact contact = ContactResolutionManager.ResolveContact(address, false);

                        if (contact == null)
                        {
                            logger.Error("No contact found for " + address + ", cannot start call");

                            // Thrown inside the dispatcher delegate when resolution fails, before
                            // any conversation is started.
                            throw new ArgumentException("Cannot resolve contact");
                        }

                        Participant party = null;

                        // A video participant carries two media: voice to the contact's default
                        // phone number, and video with no address.
                        if (mediaType == MediaType.Video)
                        {
                            //initiate a video call
                            party = new Participant(contact, new Media[]{
                                new Media(MediaType.Voice, contact.DefaultPhoneNumber.Number),
                                new Media(MediaType.Video, null)});
                        }
                        else
                        {
                            // For voice, the contact's DefaultPhoneNumber is dereferenced without
                            // a null check, so a contact with no default number throws here.
                            party = new Participant(contact, new Media(mediaType, contact.DefaultPhoneNumber.Number));
                        }

                        conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(new Participant[] { party });
                    }));
            }
            else
            {
                // Non-contact branch: the raw address becomes the dialled voice target, again with
                // a video media added for video calls.
                DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                    delegate
                    {
                        logger.Debug("Assuming address " + address + " is a phone number");

                        Participant party = null;
                        if (mediaType == MediaType.Video)
                        {
                            party = new Participant(null, new Media[]{
                                new Media(MediaType.Voice, address),
                                new Media(MediaType.Video, null)});
                        }
                        else
                        {
                            party = new Participant(null, new Media(mediaType, address));
                        }

                        conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(new Participant[] { party });
                    }));
            }

            if (errorMessage != null)
            {
                throw new ArgumentException(errorMessage);
            }

            // conversationId is whatever StartSyncConversation wrote inside the delegate.
            return AddConversation(conversationId);
        }

       
        /// <summary>
        /// Starts a one-party instant-message session to a raw address. No contact is attached to
        /// the participant.
        /// </summary>
        public virtual object StartInstantMessage(string address)
        {
            logger.Debug("Start instant message to address " + address);

            string conversationId = null;

            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                delegate
                {
                    // The address is copied into the IM media rather than shared with the caller's
                    // string.
                    Participant party = new Participant(null, new Media(
                        MediaType.IM,
                        string.Copy(address)));

                    conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(new Participant[] { party });
                }));


            // A copy of the returned id is registered and wrapped.
            return AddConversation(string.Copy(conversationId));
        }

        /// <summary>
        /// The object argument is cast to IContact and converted to a services contact outside the
        /// dispatcher. A non-IContact argument throws InvalidCastException before anything starts.
        /// </summary>
        public virtual object StartInstantMessageWithContact(object contact)
        {
            logger.Debug("Start instant message with contact");
            string conversationId = null;

            // The IM media is addressed to this converted contact's Uri inside the delegate.
            Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact servicesClientContact = ContactImpl.Convert((IContact)contact);
            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                delegate
                {
                    Participant party = new Participant(servicesClientContact, new Media(
                        MediaType.IM,
                        servicesClientContact.Uri));

                    conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(new Participant[] { party });
                }));
            return AddConversation(conversationId);
        }

        /// <summary>
        /// The ref parameter must hold an object[] whose elements are strings or ContactImpl
        /// instances. Strings are looked up by URI and ContactImpl values are converted. One
        /// conversation with all of them is then started with an explicit IM configuration.
        /// </summary>
        public virtual object StartInstantMessageConference(ref object contacts)
        {
            logger.Debug("Start instant message conference");
            string conversationId = null;

            string errorMessage = null;

            // A null contacts value or a non-array value fails at this cast.
            object[] castContacts = (object[])contacts;

            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                delegate
                {
                    // Sized to the input length, with one slot per element, because every accepted
                    // element fills exactly one slot.
                    Participant[] partys = new Participant[castContacts.Length];

                    int i = 0;

                    foreach (object obj in castContacts)
                    {
                        Participant party = null;

                        // For a string element, GetContactByUri may find a contact. The
                        // participant is built either way, with the string as its IM address.
                        if (obj is string)
                        {
                            string addr = (String)obj;
                            Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact resolvedContact = ServicesClient.Instance.ContactManager.GetContactByUri(addr);

                            party = new Participant(resolvedContact, new Media(MediaType.IM, addr));

                        }
                        else if (obj is ContactImpl)
                        {
                            Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact resolvedContact = ContactImpl.Convert((IContact)obj);

                            party = new Participant(resolvedContact, new Media(MediaType.IM, resolvedContact.Uri));
                        }
                        else
                        {
                            //error handling - invalid argument
                            errorMessage = "Argument is of unknown type";

                            logger.Error(errorMessage);
                            // This returns from the dispatcher delegate only, so no conversation
                            // is started. The errorMessage set above then makes the method throw
                            // ArgumentException after RunWithAccess.
                            return;
                        }

                        partys[i] = party;

                        ++i;
                    }

                    // The second flag is true whenever at least one participant slot exists. The
                    // other arguments are fixed for every IM conference.
                    Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationIMConfig imConfig = new Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationIMConfig(false, (partys.Length > 0), true, false, null, null, null);
                    conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(new Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationConfig(imConfig), partys);
                }));

            // Set only by the unknown-element branch, so mixed string and ContactImpl arrays pass.
            if (errorMessage != null)
            {
                throw new ArgumentException(errorMessage);
            }

            return AddConversation(conversationId);
        }

        /// <summary>
        /// Voice call to an IContact. Conversion and conversation start share one dispatcher call.
        /// The contact's default phone number is used without a null check, so a contact without
        /// one throws.
        /// </summary>
        public virtual object StartCallWithContact(IContact contact)
        {
            logger.Debug("StartCallWithContact " + contact.FriendlyName);

            //don't want to have to switch from dispacher thread to others mutiple times
            string conversationId = null;

            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                delegate
                {
                    Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact servicesContact = ContactImpl.Convert(contact);
                    // A single voice media aimed at the default number. Compare
                    // StartVideoCallWithContact, which adds a video media with no address.
                    Participant party = new Participant(servicesContact, new Media(MediaType.Voice, servicesContact.DefaultPhoneNumber.Number));

                    conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(new Participant[] { party });
                }));

            return AddConversation(conversationId);
        }

        /// <summary>
        /// Same flow as StartCallWithContact, but the participant carries voice to the default
        /// number plus an unaddressed video media.
        /// </summary>
        public virtual object StartVideoCallWithContact(IContact contact)
        {
            logger.Debug("StartVideoCallWithContact " + contact.FriendlyName);

            //don't want to have to switch from dispacher thread to others mutiple times
            string conversationId = null;

            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                delegate
                {
                    Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact servicesContact = ContactImpl.Convert(contact);
                    Participant party = new Participant(servicesContact, new Media[]{
                        new Media(MediaType.Voice, servicesContact.DefaultPhoneNumber.Number),
                        new Media(MediaType.Video, null)});

                    conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(new Participant[] { party });
                }));

            return AddConversation(conversationId);
        }

        /// <summary>
        /// Builds a voice conference from an object[] of addresses. Entries that cannot be used are
        /// skipped with a warning rather than failing the whole call. It throws only if none
        /// remain.
        /// </summary>
        public virtual object StartPhoneConference(ref object contacts)
        {
            logger.Debug("StartPhoneConference");

            string conversationId = null;
            string errorMessage = null;

            // A null argument returns null with a warning instead of throwing, unlike
            // StartInstantMessageConference.
            if (contacts == null)
            {
                logger.Warn("Could not start a phone conference - parameter is null");
                return null;
            }

            // Non-string elements become null through the as-cast below and are skipped, so only
            // strings take part.
            object[] castContacts = (object[])contacts;

            DispatcherExtensions.RunWithAccess(ServicesClient.Instance.Dispatcher, true, new ThreadStart(
                delegate
                {
                    Participant[] partys = new Participant[castContacts.Length];

                    int i = 0;

                    // i counts participants actually added, while it walks the input. For example,
                    // for ["a@b", null, "5551234"] where "a@b" has no phone number, only "5551234"
                    // is added, leaving i at 1.
                    for (int it = 0; it < castContacts.Length; it++)
                    {
                        string str = castContacts[it] as string;

                        Participant party = null;

                        if (str != null)
                        {
                            // Same rule as StartCall: "@" or "/=" means a contact address, and
                            // anything else is dialled directly.
                            if (str.Contains("@") || str.Contains("/="))
                            {
                                Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact contact = ContactResolutionManager.ResolveContact(str, false);

                                try
                                {
                                    if ((contact != null) && (contact.DefaultPhoneNumber != null))
                                    {
                                        party = new Participant(contact, new Media(MediaType.Voice, contact.DefaultPhoneNumber.Number));
                                        partys[i] = party;
                                        ++i;
                                    }
                                    else
                                    {
                                        // Reached when the contact is unresolved or has no default
                                        // phone number. The slot stays empty and i does not
                                        // advance.
                                        logger.Warn("Cannot find contact for " + str +
                                            " or contact does not have a phone number, cannot add this person to the phone conference");
                                    }
                                }
                                catch (Exception e)
                                {
                                    logger.Warn(e);
                                }
                            }
                            else
                            {
                                //we are just going to assume its a phone number
                                logger.Debug("Adding string to list - its a dialable number");
                                // Any string without "@" or "/=" is accepted as dialable without
                                // validation.
                                party = new Participant(null, new Media(MediaType.Voice, str));
                                partys[i] = party;
                                ++i;
                            }

                        }
                        else
                        {
                            logger.Warn("Contact address is null - cannot add to conference list");
                        }
                    }

                    // Zero means every entry was skipped. No conversation is started, and the
                    // error is raised after leaving the dispatcher.
                    if (i > 0)
                    {
                        //need to trim the length of ret
                        Participant[] ret = new Participant[i];
                        // Copies the first i filled slots into an exact-size array, so no null
                        // participant reaches StartSyncConversation. With i of 1 from the earlier
                        // example, ret holds one participant.
                        Array.Copy(partys, ret, i);

                        logger.Info("Start phone conference");

                        conversationId = ServicesClient.Instance.ConversationManager.StartSyncConversation(ret);
                    }
                    else
                    {
                        //this is an error - cannot start a conversation with zero contacts
                        errorMessage = "Cannot resolve any of the addresses, cannot start conference call";

                        logger.Warn(errorMessage);
                    }
                }));

            if (errorMessage != null)
            {
                // The thrown message is shorter than the logged one, but both come from the
                // zero-participant case.
                throw new ArgumentException("Cannot resolve any of the addresses");
            }

            return AddConversation(conversationId);
        }

        /// <summary>
        /// Common tail of every Start method. It registers the id with ConversationManager.Instance
        /// and returns the wrapper typed as object for the provider interface.
        /// </summary>
        protected object AddConversation(string conversationId)
        {
            // The key returned here identifies the conversation in ConversationManager.Instance.
            // InvokeConversationRemoved later asks the same manager for the key when the
            // conversation goes away.
            int key = ConversationManager.Instance.AddConversation(conversationId);

			return new ConversationImpl(conversationId, key);
        }

        #endregion

	}
}
