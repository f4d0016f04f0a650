/*
 * Keeps a WPF-bindable model of the user's contacts, contact groups, presence options and privacy
 * settings in step with the contact and presence adaptors reached through client.host. Initialise
 * subscribes handlers that marshal adaptor events through RunWithAccess, and those handlers update
 * contactsCache, the observable collections and the dependency properties; Destroy detaches them.
 * Changes flow the other way through property-changed callbacks, which act only when
 * client.LocalUpdate is set, pass captured values to the adaptor inside RunWithoutAccess, and on
 * AdaptorException restore the old value. Lookups try contactsCache first, then the adaptor, and
 * store results through the CacheContact overloads, while searches and id fetches run as
 * background workers coordinated by activeQueries and contactFetchQueue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Contact = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact;
using NewContact = Calranex.Uc.Clients.Common.WpfServicesClient.Data.NewContact;
using ContactListItem = Calranex.Uc.Clients.Common.WpfServicesClient.Data.ContactListItem;
using Presence = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Presence;
using Error = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error;
using PresenceDetails = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceDetails;
using CustomPresenceState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.CustomPresenceState;
using GroupSummary = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.GroupSummary;
using ContactPresence = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactPresence;
using PhoneInfo = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.PhoneInfo;
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Derives from DependencyObject so its settings can be data-bound and get change and coerce
    /// callbacks. That also ties property reads and writes to the thread that created the instance,
    /// which is why the callbacks below copy property values into locals before handing work to
    /// RunWithoutAccess.
    /// </summary>
    public class ContactManager : DependencyObject, IServicesClientUtility
    {
        /// <summary>
        /// Maps a contact id to the single Contact object that bindings hold. Each CacheContact
        /// overload adds to this map and to contacts together, and each removal path in this class
        /// drops an entry from both, so the two stay in step. Lookup by id is a key lookup, while
        /// lookups by URI, email or phone scan every value.
        /// </summary>
        private readonly Dictionary<string, Contact> contactsCache = new Dictionary<string, Contact>();
        private ServicesClient client;
        /// <summary>
        /// Holds the latest query for each result collection that has a background search running.
        /// An entry exists from the first SearchContacts call for a collection until its worker
        /// finishes. A later call for the same collection only replaces the value, and the running
        /// worker notices the change and searches again.
        /// </summary>
        private Dictionary<ObservableCollection<Contact>, ContactSearchQuery> activeQueries = new Dictionary<ObservableCollection<Contact>, ContactSearchQuery>();
        /// <summary>
        /// Contact ids waiting for a background GetContactById. The head stays queued while it is
        /// being fetched and is dequeued afterwards, so a non-empty queue means a fetch worker is
        /// active. Every access in this class is under a lock on the queue itself because callers
        /// and the worker run on different threads.
        /// </summary>
        private Queue<string> contactFetchQueue = new Queue<string>();
        /// <summary>
        /// Presence derived for the user by the presence adaptor, fed into
        /// CreateAllPresenceStateOptions; null when none has been reported or after null details
        /// arrive.
        /// </summary>
        private Calranex.Uc.Clients.Common.WpfServicesClient.Data.Presence derivedPresence;
        /// <summary>
        /// Derived presence details that arrived while client.ClientUser was still null;
        /// UpdateDerivedPresence parks them here and clears the field once details are applied with
        /// a known user.
        /// </summary>
        internal PresenceDetails prematureDerivedPresence;
        /// <summary>
        /// Custom states from the latest presence snapshot or custom-states event, used whenever
        /// the option list is rebuilt.
        /// </summary>
        private CustomPresenceState[] customPresenceStates;
        /// <summary>
        /// Set by whichever snapshot first calls InitialiseContactCache, so only that first
        /// snapshot empties the cached contacts and groups.
        /// </summary>
        internal bool contactCacheInitialised;
        /// <summary>
        /// Backing store behind Contacts, changed together with contactsCache.
        /// </summary>
        internal ObservableCollection<Contact> contacts = new ObservableCollection<Contact>();
        /// <summary>
        /// These stores are internal so other code in the assembly can reach them, while outside
        /// callers only get the read-only wrappers exposed by the properties below.
        /// </summary>
        internal ObservableCollection<ContactGroup> contactGroups = new ObservableCollection<ContactGroup>();
        internal ObservableCollection<PresenceOption> presenceOptions = new ObservableCollection<PresenceOption>();
        internal ObservableCollection<PrivacyListItem> privacyList = new ObservableCollection<PrivacyListItem>();
        /// <summary>
        /// Each adaptor handler is created once and kept in a field so that Destroy removes exactly
        /// the delegate instance Initialise added.
        /// </summary>
        private EventHandler<ErrorEventArgs> ContactAdaptorErrorEventHandler;
        private EventHandler<ContactUpdatedEventArgs> ContactAdaptorContactUpdatedEventHandler;
        private EventHandler<ContactCapabilitiesUpdatedEventArgs> ContactAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<ContactSnapShotEventArgs> ContactAdaptorSnapshotEventHandler;
        private EventHandler<ContactGroupsAddedEventArgs> ContactAdaptorGroupsAddedEventHandler;
        private EventHandler<ContactGroupRemovedEventArgs> ContactAdaptorGroupRemovedEventHandler;
        private EventHandler<ContactsAddedToGroupEventArgs> ContactAdaptorContactsAddedToGroupEventHandler;
        private EventHandler<ContactsRemovedFromGroupEventArgs> ContactAdaptorContactsRemovedFromGroupEventHandler;
        private EventHandler<ContactsUpdatedEventArgs> ContactAdaptorContactsUpdatedEventHandler;
        private EventHandler<ContactPresenceUpdatedEventArgs> ContactAdaptorContactPresenceUpdatedEventHandler;
        private EventHandler<ContactsRemovedFromCacheEventArgs> ContactAdaptorContactRemovedFromCacheEventHandler;
        private EventHandler<ContactsAllowedEventArgs> ContactAdaptorContactsAllowedEventHandler;
        private EventHandler<ContactsBlockedEventArgs> ContactAdaptorContactsBlockedEventHandler;
        private EventHandler<PresenceCapabilitiesUpdatedEventArgs> PresenceAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<PresenceSnapshotEventArgs> PresenceAdaptorSnapshotEventHandler;
        private EventHandler<DerivedPresenceUpdatedEventArgs> PresenceAdaptorDerivedPresenceUpdatedEventHandler;
        private EventHandler<CustomPresenceStatesUpdatedEventArgs> PresenceAdaptorCustomPresenceStatesUpdatedEventHandler;
        private EventHandler<ErrorEventArgs> PresenceAdaptorErrorEventHandler;
        private EventHandler<PresenceSubscriptionRequestEventArgs> PresenceAdaptorSubscriptionRequestEventHandler;
        private EventHandler<PresencePrivacyListUpdatedEventArgs> PresenceAdaptorPrivacyListUpdatedEventHandler;
        private EventHandler<CalendarIntegrationUpdatedEventArgs> PresenceAdaptorCalendarIntegrationUpdateEventHandler;
        private EventHandler<PhonePresenceOptionUpdatedEventArgs> PresenceAdaptorPhonePresenceOptionUpdatedEventHandler;
        private EventHandler<PresenceOnOutOfOfficeUpdatedEventArgs> PresenceAdaptorOutOfOfficeUpdatedEventHandler;
        private EventHandler<PresenceOnOtherClientLoginDetectedEventArgs> PresenceAdaptorOnOtherClientLoginDetectedEventHandler;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Registered read-only so only code holding the key can replace the Capabilities object.
        /// The constructor sets it once, and the adaptor snapshot and capability events then call
        /// Update on that same instance.
        /// </summary>
        private static readonly DependencyPropertyKey CapabilitiesPropertyKey =
DependencyProperty.RegisterReadOnly("Capabilities", typeof(ContactManagerCapabilities), typeof(ContactManager),
new UIPropertyMetadata(null));
        public static readonly DependencyProperty CapabilitiesProperty =
CapabilitiesPropertyKey.DependencyProperty;
        /// <summary>
        /// The key is internal, so code elsewhere in the assembly can set DefaultContactGroup while
        /// the public property stays read-only for outside callers. In this class AddGroup and the
        /// group-removed handler maintain it.
        /// </summary>
        internal readonly static DependencyPropertyKey DefaultContactGroupPropertyKey =
DependencyProperty.RegisterReadOnly("DefaultContactGroup", typeof(ContactGroup), typeof(ContactManager),
new UIPropertyMetadata(null));
        public static readonly DependencyProperty DefaultContactGroupProperty =
DefaultContactGroupPropertyKey.DependencyProperty;
        /// <summary>
        /// A local assignment passes the coerce callback, which rejects options missing from
        /// PresenceOptions, and then the change callback, which sends the chosen presence to the
        /// adaptor.
        /// </summary>
        public readonly static DependencyProperty CurrentPresenceOptionProperty =
DependencyProperty.Register("CurrentPresenceOption", typeof(PresenceOption), typeof(ContactManager),
new UIPropertyMetadata(null, OnCurrentPresenceOptionChanged, OnCurrentPresenceOptionCoerced));
        /// <summary>
        /// Both privacy flags share one change callback, so toggling either flag resends the whole
        /// privacy list with the current values of both flags.
        /// </summary>
        public readonly static DependencyProperty PrivacyListCompanyAllowedProperty =
DependencyProperty.Register("PrivacyListCompanyAllowed", typeof(bool), typeof(ContactManager),
new UIPropertyMetadata(false, OnPrivacyListPropertiesChanged));
        public readonly static DependencyProperty PrivacyListAllOthersAllowedProperty =
DependencyProperty.Register("PrivacyListAllOthersAllowed", typeof(bool), typeof(ContactManager),
new UIPropertyMetadata(false, OnPrivacyListPropertiesChanged));
        /// <summary>
        /// Starts as Never until a presence snapshot or phone-presence event supplies the stored
        /// choice.
        /// </summary>
        private readonly static DependencyProperty PhonePresenceOptionProperty =
DependencyProperty.Register("PhonePresenceOption", typeof(PhonePresenceOptionType), typeof(ContactManager),
new UIPropertyMetadata(PhonePresenceOptionType.Never, OnPhonePresenceOptionPropertyChanged));
        private readonly static DependencyProperty CalendarIntegrationProperty =
DependencyProperty.Register("CalendarIntegration", typeof(bool), typeof(ContactManager),
new UIPropertyMetadata(false, OnCalendarIntegrationPropertyChanged));
        /// <summary>
        /// Local changes are sent with SetIdle; no adaptor handler in this class assigns Idle, so
        /// its value comes from local sets and rollbacks.
        /// </summary>
        private readonly static DependencyProperty IdleProperty =
DependencyProperty.Register("Idle", typeof(bool), typeof(ContactManager),
new UIPropertyMetadata(false, OnIdlePropertyChanged));
        /// <summary>
        /// Coercion trims the text, and the change callback stages it on the presence adaptor
        /// wrapper rather than sending it straight away.
        /// </summary>
        private readonly static DependencyProperty OutOfOfficeProperty =
DependencyProperty.Register("OutOfOffice", typeof(string), typeof(ContactManager),
new UIPropertyMetadata(null, OnOutOfOfficePropertyChanged, OnOutOfOfficePropertyCoerced));
        /// <summary>
        /// The change callback copies every change, local or not, into the presence adaptor
        /// wrapper's preferredDefaultGroupName.
        /// </summary>
        public readonly static DependencyProperty PreferredDefaultGroupNameProperty =
DependencyProperty.Register("PreferredDefaultGroupName", typeof(string), typeof(ContactManager),
new UIPropertyMetadata(null, OnPreferredDefaultGroupNamePropertyChanged));

        public ContactManagerCapabilities Capabilities
        {
            get { return (ContactManagerCapabilities)GetValue(CapabilitiesProperty); }
            private set { SetValue(CapabilitiesPropertyKey, value); }
        }

        private ReadOnlyObservableCollection<Contact> readOnlyContacts;
        /// <summary>
        /// The wrapper is created on first access and reused, so all bindings share one instance;
        /// it reflects later changes to contacts because ReadOnlyObservableCollection forwards the
        /// inner collection's change notifications. The other read-only collection properties work
        /// the same way.
        /// </summary>
        public ReadOnlyObservableCollection<Contact> Contacts
        {
            get
            {
                if (readOnlyContacts == null)
                {
                    readOnlyContacts = new ReadOnlyObservableCollection<Contact>(contacts);
                }
                return readOnlyContacts;
            }
        }

        private ReadOnlyObservableCollection<ContactGroup> readOnlyContactGroups;
        public ReadOnlyObservableCollection<ContactGroup> ContactGroups
        {
            get
            {
                if (readOnlyContactGroups == null)
                {
                    readOnlyContactGroups = new ReadOnlyObservableCollection<ContactGroup>(contactGroups);
                }
                return readOnlyContactGroups;
            }
        }

        /// <summary>
        /// Null until a group summary flagged IsDefaultGroup arrives, and set back to null when
        /// that group is removed.
        /// </summary>
        public ContactGroup DefaultContactGroup
        {
            get { return (ContactGroup)GetValue(DefaultContactGroupProperty); }
            internal set { SetValue(DefaultContactGroupPropertyKey, value); }
        }

        private ReadOnlyObservableCollection<PresenceOption> readOnlyPresenceOptions;
        /// <summary>
        /// The selectable options rebuilt by UpdatePresenceOptions; a local assignment to
        /// CurrentPresenceOption must pick one of these items.
        /// </summary>
        public ReadOnlyObservableCollection<PresenceOption> PresenceOptions
        {
            get
            {
                if (readOnlyPresenceOptions == null)
                {
                    readOnlyPresenceOptions = new ReadOnlyObservableCollection<PresenceOption>(presenceOptions);
                }
                return readOnlyPresenceOptions;
            }
        }

        public PresenceOption CurrentPresenceOption
        {
            get { return (PresenceOption)GetValue(CurrentPresenceOptionProperty); }
            set { SetValue(CurrentPresenceOptionProperty, value); }
        }

        public bool PrivacyListCompanyAllowed
        {
            get { return (bool)GetValue(PrivacyListCompanyAllowedProperty); }
            set { SetValue(PrivacyListCompanyAllowedProperty, value); }
        }

        public bool PrivacyListAllOthersAllowed
        {
            get { return (bool)GetValue(PrivacyListAllOthersAllowedProperty); }
            set { SetValue(PrivacyListAllOthersAllowedProperty, value); }
        }

        private ReadOnlyObservableCollection<PrivacyListItem> readOnlyPrivacyList;
        /// <summary>
        /// Rebuilt from scratch by each presence snapshot and each privacy-list update event.
        /// </summary>
        public ReadOnlyObservableCollection<PrivacyListItem> PrivacyList
        {
            get
            {
                if (readOnlyPrivacyList == null)
                {
                    readOnlyPrivacyList = new ReadOnlyObservableCollection<PrivacyListItem>(privacyList);
                }
                return readOnlyPrivacyList;
            }
        }

        public delegate bool SubscriptionRequestedDelegate(Contact contact);
        private SubscriptionRequestedDelegate onSubscriptionRequested;
        /// <summary>
        /// Invoked from the subscription-request handler with the requesting contact; when null,
        /// requests are only logged as a warning.
        /// </summary>
        public SubscriptionRequestedDelegate OnSubscriptionRequested
        {
            get { return onSubscriptionRequested; }
            set { onSubscriptionRequested = value; }
        }

        public PhonePresenceOptionType PhonePresenceOption
        {
            get { return (PhonePresenceOptionType)GetValue(PhonePresenceOptionProperty); }
            set { SetValue(PhonePresenceOptionProperty, value); }
        }

        public bool CalendarIntegration
        {
            get { return (bool)GetValue(CalendarIntegrationProperty); }
            set { SetValue(CalendarIntegrationProperty, value); }
        }

        public bool Idle
        {
            get { return (bool)GetValue(IdleProperty); }
            set { SetValue(IdleProperty, value); }
        }

        public string OutOfOffice
        {
            get { return (string)GetValue(OutOfOfficeProperty); }
            set { SetValue(OutOfOfficeProperty, value); }
        }

        public string PreferredDefaultGroupName
        {
            get { return (string)GetValue(PreferredDefaultGroupNameProperty); }
            set { SetValue(PreferredDefaultGroupNameProperty, value); }
        }

        public event EventHandler<ContactAddedToGroupEventArgs> ContactAddedToGroup;
        /// <summary>
        /// Raised after contacts are added to or removed from a group, with the adaptor's own event
        /// args as the payload.
        /// </summary>
        public event EventHandler<EventArgs> ContactListChanged;
        public event EventHandler<EventArgs> OtherPresenceClientLoggedIn;
        /// <summary>
        /// Raised once for each known contact whose presence the contact adaptor reports.
        /// </summary>
        public event EventHandler<ContactPresencesUpdatedEventArgs> ContactPresencesUpdated;

        /// <summary>
        /// Capabilities starts as an empty object so the handlers can call Update on it before any
        /// snapshot arrives. This instance receives no adaptor events until Initialise subscribes
        /// its handlers.
        /// </summary>
        public ContactManager(ServicesClient servicesClient, ClientHost host)
        {
            Capabilities = new ContactManagerCapabilities();
            client = servicesClient;
        }

        /// <summary>
        /// Builds each handler delegate, stores it in its field and subscribes it to the matching
        /// event on client.host.ContactAdaptor or client.host.PresenceAdaptor, so client.host must
        /// already be set. Each call adds another set of subscriptions while overwriting the
        /// fields, so calls should be paired one-to-one with Destroy.
        /// </summary>
        public void Initialise()
        {
            ContactAdaptorContactUpdatedEventHandler = new EventHandler<ContactUpdatedEventArgs>(OnContactAdaptorContactUpdated);
            ContactAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(OnContactAdaptorError);
            ContactAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<ContactCapabilitiesUpdatedEventArgs>(OnContactAdaptorCapabilitiesUpdated);
            ContactAdaptorSnapshotEventHandler = new EventHandler<ContactSnapShotEventArgs>(OnContactAdaptorContactSnapshot);
            ContactAdaptorGroupsAddedEventHandler = new EventHandler<ContactGroupsAddedEventArgs>(OnContactAdaptorGroupsAdded);
            ContactAdaptorGroupRemovedEventHandler = new EventHandler<ContactGroupRemovedEventArgs>(OnContactAdaptorGroupRemoved);
            ContactAdaptorContactsAddedToGroupEventHandler = new EventHandler<ContactsAddedToGroupEventArgs>(OnContactAdaptorContactsAddedToGroup);
            ContactAdaptorContactsRemovedFromGroupEventHandler = new EventHandler<ContactsRemovedFromGroupEventArgs>(OnContactAdaptorContactsRemovedFromGroup);
            ContactAdaptorContactsUpdatedEventHandler = new EventHandler<ContactsUpdatedEventArgs>(OnContactAdaptorContactsUpdated);
            ContactAdaptorContactPresenceUpdatedEventHandler = new EventHandler<ContactPresenceUpdatedEventArgs>(OnContactAdaptorContactPresenceUpdated);
            ContactAdaptorContactRemovedFromCacheEventHandler = new EventHandler<ContactsRemovedFromCacheEventArgs>(OnContactAdaptorContactsRemovedFromCache);
            ContactAdaptorContactsAllowedEventHandler = new EventHandler<ContactsAllowedEventArgs>(OnContactAdaptorContactsAllowed);
            ContactAdaptorContactsBlockedEventHandler = new EventHandler<ContactsBlockedEventArgs>(OnContactAdaptorContactsBlocked);
            client.host.ContactAdaptor.OnContactUpdated += ContactAdaptorContactUpdatedEventHandler;
            client.host.ContactAdaptor.OnError += ContactAdaptorErrorEventHandler;
            client.host.ContactAdaptor.OnCapabilitiesUpdated += ContactAdaptorCapabilitiesUpdatedEventHandler;
            client.host.ContactAdaptor.OnContactSnapshot += ContactAdaptorSnapshotEventHandler;
            client.host.ContactAdaptor.OnGroupsAdded += ContactAdaptorGroupsAddedEventHandler;
            client.host.ContactAdaptor.OnGroupRemoved += ContactAdaptorGroupRemovedEventHandler;
            client.host.ContactAdaptor.OnContactsAddedToGroup += ContactAdaptorContactsAddedToGroupEventHandler;
            client.host.ContactAdaptor.OnContactsRemovedFromGroup += ContactAdaptorContactsRemovedFromGroupEventHandler;
            client.host.ContactAdaptor.OnContactsUpdated += ContactAdaptorContactsUpdatedEventHandler;
            client.host.ContactAdaptor.OnPresenceUpdated += ContactAdaptorContactPresenceUpdatedEventHandler;
            client.host.ContactAdaptor.OnContactsRemovedFromCache += ContactAdaptorContactRemovedFromCacheEventHandler;
            client.host.ContactAdaptor.OnContactsAllowed += ContactAdaptorContactsAllowedEventHandler;
            client.host.ContactAdaptor.OnContactsBlocked += ContactAdaptorContactsBlockedEventHandler;
            PresenceAdaptorCapabilitiesUpdatedEventHandler =
            new EventHandler<PresenceCapabilitiesUpdatedEventArgs>(OnPresenceAdaptorCapabilitiesUpdated);
            // Adding to the still-null field just stores the delegate, so this line has the same
            // effect as the assignments around it.
            PresenceAdaptorSnapshotEventHandler += new EventHandler<PresenceSnapshotEventArgs>(OnPresenceAdaptorSnapshot);
            PresenceAdaptorDerivedPresenceUpdatedEventHandler =
            new EventHandler<DerivedPresenceUpdatedEventArgs>(OnPresenceAdaptorDerivedPresenceUpdated);
            PresenceAdaptorCustomPresenceStatesUpdatedEventHandler =
            new EventHandler<CustomPresenceStatesUpdatedEventArgs>(OnPresenceAdaptorCustomPresenceStatesUpdated);
            PresenceAdaptorErrorEventHandler = new EventHandler<ErrorEventArgs>(OnPresenceAdaptorError);
            PresenceAdaptorSubscriptionRequestEventHandler =
            new EventHandler<PresenceSubscriptionRequestEventArgs>(OnPresenceAdaptorSubscriptionRequested);
            PresenceAdaptorPrivacyListUpdatedEventHandler =
            new EventHandler<PresencePrivacyListUpdatedEventArgs>(OnPresenceAdaptorPrivacyListUpdated);
            PresenceAdaptorCalendarIntegrationUpdateEventHandler =
            new EventHandler<CalendarIntegrationUpdatedEventArgs>(OnPresenceAdaptorCalendarIntegrationUpdated);
            PresenceAdaptorPhonePresenceOptionUpdatedEventHandler =
            new EventHandler<PhonePresenceOptionUpdatedEventArgs>(OnPresenceAdaptorPhonePresenceOptionUpdated);
            PresenceAdaptorOutOfOfficeUpdatedEventHandler =
            new EventHandler<PresenceOnOutOfOfficeUpdatedEventArgs>(OnPresenceAdaptorOutOfOfficeUpdated);
            PresenceAdaptorOnOtherClientLoginDetectedEventHandler =
            new EventHandler<PresenceOnOtherClientLoginDetectedEventArgs>(OnPresenceAdaptorOtherClientLoginDetected);
            client.host.PresenceAdaptor.OnPresenceSnapshot += PresenceAdaptorSnapshotEventHandler;
            client.host.PresenceAdaptor.OnCapabilitiesUpdated += PresenceAdaptorCapabilitiesUpdatedEventHandler;
            client.host.PresenceAdaptor.OnDerivedPresenceUpdated += PresenceAdaptorDerivedPresenceUpdatedEventHandler;
            client.host.PresenceAdaptor.OnCustomPresenceStateUpdated += PresenceAdaptorCustomPresenceStatesUpdatedEventHandler;
            client.host.PresenceAdaptor.OnError += PresenceAdaptorErrorEventHandler;
            client.host.PresenceAdaptor.OnSubscriptionRequest += PresenceAdaptorSubscriptionRequestEventHandler;
            client.host.PresenceAdaptor.OnPresencePrivacyListUpdated += PresenceAdaptorPrivacyListUpdatedEventHandler;
            client.host.PresenceAdaptor.OnCalendarIntegrationUpdatedRequest += PresenceAdaptorCalendarIntegrationUpdateEventHandler;
            client.host.PresenceAdaptor.OnPhonePresenceOptionUpdatedRequest += PresenceAdaptorPhonePresenceOptionUpdatedEventHandler;
            client.host.PresenceAdaptor.OnOutOfOfficeUpdatedRequest += PresenceAdaptorOutOfOfficeUpdatedEventHandler;
            client.host.PresenceAdaptor.OnOtherClientLoginDetectedRequest += PresenceAdaptorOnOtherClientLoginDetectedEventHandler;
        }

        /// <summary>
        /// Detaches the stored handlers from the adaptor events so this instance stops reacting to
        /// them. It reads client.host, which must still be set. Cached contacts, groups and options
        /// are left as they are.
        /// </summary>
        public void Destroy()
        {
            client.host.ContactAdaptor.OnContactUpdated -= ContactAdaptorContactUpdatedEventHandler;
            client.host.ContactAdaptor.OnError -= ContactAdaptorErrorEventHandler;
            client.host.ContactAdaptor.OnCapabilitiesUpdated -= ContactAdaptorCapabilitiesUpdatedEventHandler;
            client.host.ContactAdaptor.OnContactSnapshot -= ContactAdaptorSnapshotEventHandler;
            client.host.ContactAdaptor.OnGroupsAdded -= ContactAdaptorGroupsAddedEventHandler;
            client.host.ContactAdaptor.OnGroupRemoved -= ContactAdaptorGroupRemovedEventHandler;
            client.host.ContactAdaptor.OnContactsAddedToGroup -= ContactAdaptorContactsAddedToGroupEventHandler;
            client.host.ContactAdaptor.OnContactsRemovedFromGroup -= ContactAdaptorContactsRemovedFromGroupEventHandler;
            client.host.ContactAdaptor.OnContactsUpdated -= ContactAdaptorContactsUpdatedEventHandler;
            client.host.ContactAdaptor.OnPresenceUpdated -= ContactAdaptorContactPresenceUpdatedEventHandler;
            client.host.ContactAdaptor.OnContactsRemovedFromCache -= ContactAdaptorContactRemovedFromCacheEventHandler;
            client.host.ContactAdaptor.OnContactsAllowed -= ContactAdaptorContactsAllowedEventHandler;
            client.host.ContactAdaptor.OnContactsBlocked -= ContactAdaptorContactsBlockedEventHandler;
            client.host.PresenceAdaptor.OnPresenceSnapshot -= PresenceAdaptorSnapshotEventHandler;
            client.host.PresenceAdaptor.OnCapabilitiesUpdated -= PresenceAdaptorCapabilitiesUpdatedEventHandler;
            client.host.PresenceAdaptor.OnDerivedPresenceUpdated -= PresenceAdaptorDerivedPresenceUpdatedEventHandler;
            client.host.PresenceAdaptor.OnCustomPresenceStateUpdated -= PresenceAdaptorCustomPresenceStatesUpdatedEventHandler;
            client.host.PresenceAdaptor.OnError -= PresenceAdaptorErrorEventHandler;
            client.host.PresenceAdaptor.OnSubscriptionRequest -= PresenceAdaptorSubscriptionRequestEventHandler;
            client.host.PresenceAdaptor.OnPresencePrivacyListUpdated -= PresenceAdaptorPrivacyListUpdatedEventHandler;
            client.host.PresenceAdaptor.OnOutOfOfficeUpdatedRequest -= PresenceAdaptorOutOfOfficeUpdatedEventHandler;
            client.host.PresenceAdaptor.OnOtherClientLoginDetectedRequest -= PresenceAdaptorOnOtherClientLoginDetectedEventHandler;
        }

        /// <summary>
        /// Only local sets are checked: the value must already be an item of presenceOptions,
        /// tested with Contains, or ArgumentOutOfRangeException reaches the caller and the value is
        /// not applied. A local null is rejected unless the list happens to hold null. Non-local
        /// sets skip the check, which lets UpdatePresenceOptions assign its freshly built current
        /// option directly.
        /// </summary>
        private static object OnCurrentPresenceOptionCoerced(DependencyObject obj, object value)
        {
            ContactManager contactManager = obj as ContactManager;
            PresenceOption coercedPresenceOption = value as PresenceOption;
            if (contactManager.client.LocalUpdate)
            {
                if (!contactManager.presenceOptions.Contains(coercedPresenceOption))
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            return value;
        }

        /// <summary>
        /// Sends only local changes. A Derived option clears the user back to the derived presence;
        /// any other option is sent with SetPresence using its converted state and custom message,
        /// with persistent true only when the state converts to AVAILABLE. Example: choosing a
        /// non-derived option whose state converts to anything else sends persistent false.
        /// </summary>
        private static void OnCurrentPresenceOptionChanged(DependencyObject obj,
        DependencyPropertyChangedEventArgs args)
        {
            ContactManager contactManager = obj as ContactManager;
            if (contactManager.client.LocalUpdate)
            {
                // The state, message and Derived flag are read here on the owning thread, because
                // the background work below cannot read this object's properties.
                Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceState state =
                Presence.Convert(contactManager.CurrentPresenceOption.Presence.State);
                string message = contactManager.CurrentPresenceOption.Presence.CustomMessage;
                bool derived = contactManager.CurrentPresenceOption.Derived;
                bool persistent = false;
                if (state == Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceState.AVAILABLE)
                {
                    persistent = true;
                }
                Dispatcher.CurrentDispatcher.RunWithoutAccess(delegate()
                {
                    try
                    {
                        log.Debug("Setting Presence");
                        if (derived)
                        {
                            contactManager.client.host.PresenceAdaptor.ClearToDerivedPresence();
                        } else
                        {
                            contactManager.client.host.PresenceAdaptor.SetPresence(state, message, persistent);
                        }
                    }
                    catch (AdaptorException e)
                    {
                        // On failure the error is reported on the dispatcher and the previous
                        // option is restored inside RunNonLocalUpdate, so this callback skips its
                        // adaptor branch for the restore and does not send the old value again.
                        contactManager.Dispatcher.RunWithAccess(delegate()
                        {
                            contactManager.client.AddError(new Error(ErrorType.HoldConversationFailed, e));
                            // rollback the UI change as the call was not updated successfully
                            contactManager.client.RunNonLocalUpdate(delegate()
                            {
                                contactManager.CurrentPresenceOption = args.OldValue as PresenceOption;
                            });
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Copies the current privacyList into a new List before calling SetPrivacyList, which
        /// reads both flag values itself and sends them with the full list.
        /// </summary>
        private static void OnPrivacyListPropertiesChanged(DependencyObject obj,
        DependencyPropertyChangedEventArgs args)
        {
            ContactManager contactManager = obj as ContactManager;
            if (contactManager.client.LocalUpdate)
            {
                List<PrivacyListItem> privacyListItems = new List<PrivacyListItem>(contactManager.privacyList);
                contactManager.SetPrivacyList(privacyListItems);
            }
        }

        /// <summary>
        /// Sends a local change with SetCalendarIntegration; the value is captured first because
        /// the property cannot be read from the background work. On AdaptorException the error is
        /// reported and the previous value is put back as a non-local update.
        /// </summary>
        private static void OnCalendarIntegrationPropertyChanged(DependencyObject obj,
        DependencyPropertyChangedEventArgs args)
        {
            ContactManager contactManager = obj as ContactManager;
            if (contactManager.client.LocalUpdate)
            {
                bool calendarIntegration = contactManager.CalendarIntegration;
                Dispatcher.CurrentDispatcher.RunWithoutAccess(delegate()
                {
                    try
                    {
                        contactManager.client.host.PresenceAdaptor.SetCalendarIntegration(calendarIntegration);
                    }
                    catch (AdaptorException e)
                    {
                        contactManager.Dispatcher.RunWithAccess(delegate()
                        {
                            contactManager.client.AddError(new Error(ErrorType.SetCalendarIntegrationFailed, e));
                            // rollback the UI change as the call was not updated successfully
                            contactManager.client.RunNonLocalUpdate(delegate()
                            {
                                contactManager.CalendarIntegration = (bool)args.OldValue;
                            });
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Converts the local enum to the service-client enum with the second Convert overload
        /// before any background work; a value outside the three mapped ones throws
        /// ArgumentException here, on the calling thread, before the adaptor is called.
        /// </summary>
        private static void OnPhonePresenceOptionPropertyChanged(DependencyObject obj,
        DependencyPropertyChangedEventArgs args)
        {
            ContactManager contactManager = obj as ContactManager;
            if (contactManager.client.LocalUpdate)
            {
                Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PhonePresenceOptionType phonePresenceOption =
                Convert(contactManager.PhonePresenceOption);
                Dispatcher.CurrentDispatcher.RunWithoutAccess(delegate()
                {
                    try
                    {
                        contactManager.client.host.PresenceAdaptor.SetPhonePresenceOption(phonePresenceOption);
                    }
                    catch (AdaptorException e)
                    {
                        contactManager.Dispatcher.RunWithAccess(delegate()
                        {
                            contactManager.client.AddError(new Error(ErrorType.SetPhonePresenceOptionFailed, e));
                            // rollback the UI change as the call was not updated successfully
                            contactManager.client.RunNonLocalUpdate(delegate()
                            {
                                contactManager.PhonePresenceOption = (PhonePresenceOptionType)args.OldValue;
                            });
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Same send-and-restore pattern as calendar integration, using SetIdle and reporting
        /// ErrorType.SetIdleFailed.
        /// </summary>
        private static void OnIdlePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ContactManager contactManager = obj as ContactManager;
            if (contactManager.client.LocalUpdate)
            {
                bool idleState = contactManager.Idle;
                Dispatcher.CurrentDispatcher.RunWithoutAccess(delegate()
                {
                    try
                    {
                        contactManager.client.host.PresenceAdaptor.SetIdle(idleState);
                    }
                    catch (AdaptorException e)
                    {
                        contactManager.Dispatcher.RunWithAccess(delegate()
                        {
                            contactManager.client.AddError(new Error(ErrorType.SetIdleFailed, e));
                            // rollback the UI change as the call was not updated successfully
                            contactManager.client.RunNonLocalUpdate(delegate()
                            {
                                contactManager.Idle = (bool)args.OldValue;
                            });
                        });
                    }
                });
            }
        }

        /// <summary>
        /// For local sets, surrounding whitespace is removed and a null or empty input becomes
        /// null. Example: the text with leading and trailing spaces around On leave is stored as On
        /// leave. Values arriving as non-local updates are stored exactly as received.
        /// </summary>
        private static object OnOutOfOfficePropertyCoerced(DependencyObject obj, object value)
        {
            ContactManager contactManager = obj as ContactManager;
            if (contactManager.client.LocalUpdate)
            {
                string outOfOfficeMessage = (string)value;
                if (outOfOfficeMessage != null)
                {
                    value = outOfOfficeMessage.Trim();
                }
                if (String.IsNullOrEmpty(outOfOfficeMessage))
                {
                    value = null;
                }
            }
            return value;
        }

        /// <summary>
        /// Makes no adaptor call. A local change stores the coerced text on the presence adaptor
        /// wrapper and sets outOfOfficeMessageChanged; a non-local change, such as one from a
        /// snapshot or out-of-office event, clears both wrapper fields.
        /// </summary>
        private static void OnOutOfOfficePropertyChanged(DependencyObject obj,
        DependencyPropertyChangedEventArgs args)
        {
            ContactManager contactManager = obj as ContactManager;
            if (contactManager.client.LocalUpdate)
            {
                contactManager.client.Functions.PresenceAdaptorWrapper.outOfOfficeMessage =
                contactManager.OutOfOffice;
                contactManager.client.Functions.PresenceAdaptorWrapper.outOfOfficeMessageChanged = true;
            } else
            {
                contactManager.client.Functions.PresenceAdaptorWrapper.outOfOfficeMessage = null;
                contactManager.client.Functions.PresenceAdaptorWrapper.outOfOfficeMessageChanged = false;
            }
        }

        private static void OnPreferredDefaultGroupNamePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ContactManager contactManager = obj as ContactManager;
            contactManager.client.Functions.PresenceAdaptorWrapper.preferredDefaultGroupName = contactManager.PreferredDefaultGroupName;
        }

        /// <summary>
        /// Adds the contact or refreshes the cached object in place through CacheContact. When it
        /// is client.ClientUser the presence options are rebuilt, because they are built from the
        /// user's presence.
        /// </summary>
        private void OnContactAdaptorContactUpdated(object sender, ContactUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing ContactAdaptorContactUpdated Event - ContactId:" + e.Contact.contactId);
                Contact contact = CacheContact(e.Contact, true);
                if (contact == client.ClientUser) {
                    UpdatePresenceOptions();
                }
            });
        }

        /// <summary>
        /// Error code 1903 is held in client.functions.contactAdaptorCredentialsRejectedError
        /// instead of being reported, but only while the Active Directory lockout setting is on and
        /// the contact function is stopped or stopping. Every other case, including 1903 while the
        /// function is running, is added as a client error.
        /// </summary>
        private void OnContactAdaptorError(object sender, ErrorEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing ContactAdaptorError Event - Code:" + e.ErrorCode);
                if (ServicesClient.Instance.IsActiveDirectoryLockoutPolicyEnabled)
                {
                    if (client.Functions.Contact.state == ServicesClientFunctionState.Stopped || client.Functions.Contact.state == ServicesClientFunctionState.Stopping)
                    {
                        if (e.ErrorCode == 1903)
                        {
                            log.Info("Processing OnContactAdaptorError Event - Active Directory Lockout Policy is enabled.");
                            client.functions.contactAdaptorCredentialsRejectedError = new Error(ErrorType.ContactAdaptor, e);
                            return;
                        }
                    }
                }
                log.Info("Processing OnContactAdaptorError Event - Active Directory Lockout Policy is NOT enabled or Services are just starting.");
                client.AddError(new Error(ErrorType.ContactAdaptor, e));
            });
        }

        /// <summary>
        /// Runs in a fixed order: capabilities are updated, the cache is emptied if no snapshot has
        /// done so yet, and only then is the snapshot marked as processed on the contact adaptor
        /// wrapper.
        /// </summary>
        private void OnContactAdaptorContactSnapshot(object sender, ContactSnapShotEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing ContactAdaptorSnapshot Event");
                Capabilities.Update(e.Capabilities);
                InitialiseContactCache();
                client.Functions.ContactAdaptorWrapper.MarkSnapshotAsProcessed();
            });
        }

        private void OnContactAdaptorCapabilitiesUpdated(object sender, ContactCapabilitiesUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing ContactAdaptorCapabilitiesUpdated Event");
                Capabilities.Update(e.Capabilities);
            });
        }

        /// <summary>
        /// Each summary goes through AddGroup, which refreshes a group already holding that id
        /// instead of adding a duplicate.
        /// </summary>
        private void OnContactAdaptorGroupsAdded(object sender, ContactGroupsAddedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorGroupsAdded Event");
                foreach (GroupSummary groupSummary in e.GroupSummary) {
                    AddGroup(groupSummary);
                }
            });
        }

        /// <summary>
        /// An unknown id gives a null group; removing null from the collection changes nothing, and
        /// DefaultContactGroup is cleared only when it was the removed group.
        /// </summary>
        private void OnContactAdaptorGroupRemoved(object sender, ContactGroupRemovedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorGroupRemoved Event");
                ContactGroup oldGroup = GetGroupByGroupId(e.GroupId);
                contactGroups.Remove(oldGroup);
                if (DefaultContactGroup == oldGroup) {
                    DefaultContactGroup = null;
                }
            });
        }

        /// <summary>
        /// Membership changes are applied by the group itself. ContactListChanged is raised even
        /// when the group id is unknown and nothing changed, passing the adaptor event args.
        /// </summary>
        private void OnContactAdaptorContactsAddedToGroup(object sender, ContactsAddedToGroupEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorContactsAddedToGroup Event");
                ContactGroup group = GetGroupByGroupId(e.GroupId);
                if (group != null) {
                    group.AddContacts(e.ContactSummaries);
                }
                if (ContactListChanged != null) {
                    ContactListChanged(this, e);
                }
            });
        }

        /// <summary>
        /// Mirror of the added-to-group handler: the group removes the listed ids, and
        /// ContactListChanged is raised whether or not the group was found.
        /// </summary>
        private void OnContactAdaptorContactsRemovedFromGroup(object sender, ContactsRemovedFromGroupEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorContactsRemovedFromGroup Event");
                ContactGroup group = GetGroupByGroupId(e.GroupId);
                if (group != null) {
                    group.RemoveContacts(e.ContactIds);
                }
                if (ContactListChanged != null) {
                    ContactListChanged(this, e);
                }
            });
        }

        private void OnContactAdaptorContactsUpdated(object sender, ContactsUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorContactsUpdated Event - " + e.Contacts.Length + " Contact(s)");
                // this is a bodge to work around bugs in the model that causes
                // multiple callbacks to be received for a single physical user
                List<ContactGroup> updatedGroups = new List<ContactGroup>();
                // Each contact is added or refreshed in place; whenever an entry is the signed-in
                // user the options are rebuilt inside the loop, once per such entry.
                for (int contactLoop = 0; contactLoop < e.Contacts.Length; contactLoop++) {
                    Contact contact = CacheContact(e.Contacts[contactLoop], true);
                    if (contact == client.ClientUser) {
                        UpdatePresenceOptions();
                    }
                    contact.AddMemberGroupsToList(updatedGroups);
                }
            });
        }

        private void OnContactAdaptorContactPresenceUpdated(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.ContactPresenceUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing ContactAdaptorContactPresenceUpdated Event");
                // this is a bodge to work around bugs in the model that causes
                // multiple callbacks to be received for a single physical user
                List<ContactGroup> updatedGroups = new List<ContactGroup>();
                // Presence for ids not in contactsCache is ignored rather than fetched. For each
                // known contact the presence is applied in place, the options are rebuilt if it is
                // the signed-in user, and ContactPresencesUpdated is raised for that contact
                // alone.
                foreach (ContactPresence contactPresence in e.ContactPresences) {
                    Contact contact = GetContactByContactId(contactPresence.contactId);
                    if (contact != null) {
                        contact.Update(contactPresence);
                        if (contact == client.ClientUser) {
                            UpdatePresenceOptions();
                        }
                        FireContactPresencesUpdatedEvent(contact);
                        contact.AddMemberGroupsToList(updatedGroups);
                    }
                }
            });
        }

        /// <summary>
        /// Drops each known id from both contactsCache and contacts; unknown ids, and repeats of an
        /// id already removed in this loop, fail the ContainsKey check and are skipped.
        /// </summary>
        private void OnContactAdaptorContactsRemovedFromCache(object sender, ContactsRemovedFromCacheEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorContactsRemovedFromCache Event");
                Contact cachedContact;
                foreach (string contactId in e.ContactIds) {
                    if (contactsCache.ContainsKey(contactId)) {
                        cachedContact = contactsCache[contactId];
                        contactsCache.Remove(contactId);
                        contacts.Remove(cachedContact);
                    }
                }
            });
        }

        /// <summary>
        /// Marks each cached contact as blocked, setting the flag inside RunNonLocalUpdate like the
        /// other adaptor-driven changes; ids not in the cache are ignored.
        /// </summary>
        private void OnContactAdaptorContactsBlocked(object sender, ContactsBlockedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorContactsBlocked Event");
                foreach (string contactId in e.ContactIds) {
                    if (contactsCache.ContainsKey(contactId)) {
                        Contact contact = contactsCache[contactId];
                        client.RunNonLocalUpdate(delegate() {
                            contact.Blocked = true;
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Mirror of the blocked handler, clearing Blocked for each cached id.
        /// </summary>
        private void OnContactAdaptorContactsAllowed(object sender, ContactsAllowedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing OnContactAdaptorContactsAllowed Event");
                foreach (string contactId in e.ContactIds) {
                    if (contactsCache.ContainsKey(contactId)) {
                        Contact contact = contactsCache[contactId];
                        client.RunNonLocalUpdate(delegate() {
                            contact.Blocked = false;
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Presence adaptor errors are reported under ErrorType.ContactAdaptor and without the
        /// lockout special case applied to contact adaptor errors.
        /// </summary>
        private void OnPresenceAdaptorError(object sender, ErrorEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing PresenceAdaptorError Event - Code:" + e.ErrorCode);
                client.AddError(new Error(ErrorType.ContactAdaptor, e));
            });
        }

        /// <summary>
        /// The flags are applied as non-local updates, so their change callbacks do not write back
        /// to the service. The privacy list is then rebuilt completely from the snapshot, and the
        /// custom states are stored as the update handler stores them.
        /// </summary>
        private void OnPresenceAdaptorSnapshot(object sender, PresenceSnapshotEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate() {
                log.Info("Processing PresenceAdaptorSnapshot Event");
                Capabilities.Update(e.Capabilities);
                client.RunNonLocalUpdate(delegate() {
                    PrivacyListCompanyAllowed = e.CompanyAllowed;
                    PrivacyListAllOthersAllowed = e.AllOthersAllowed;
                    PhonePresenceOption = Convert(e.PhonePresenceOption);
                    CalendarIntegration = e.CalendarIntegration;
                    OutOfOffice = e.OutOfOfficeStatus;
                });
                // Empties the contact cache only if the contact snapshot has not already done so.
                InitialiseContactCache();
                privacyList.Clear();
                foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry privacyEntry in e.PrivacyList) {
                    privacyList.Add(new PrivacyListItem(privacyEntry, client));
                }
                customPresenceStates = e.CustomPresenceStates;
                UpdatePresenceOptions();
            });
        }

        private void OnPresenceAdaptorCapabilitiesUpdated(object sender, PresenceCapabilitiesUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing PresenceAdaptorCapabilitiesUpdated Event");
                Capabilities.Update(e.Capabilities);
            });
        }

        /// <summary>
        /// Replaces the stored custom states wholesale and rebuilds the option list from them.
        /// </summary>
        private void OnPresenceAdaptorCustomPresenceStatesUpdated(object sender, CustomPresenceStatesUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                customPresenceStates = e.CustomPresenceStates;
                UpdatePresenceOptions();
            });
        }

        private void OnPresenceAdaptorDerivedPresenceUpdated(object sender, DerivedPresenceUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                UpdateDerivedPresence(e.PresenceDetails);
            });
        }

        /// <summary>
        /// With a known client user, non-null details update the existing derivedPresence in place
        /// or create it, null details clear it, and the options are rebuilt either way. Without a
        /// client user nothing is rebuilt and the details, even null ones, are parked in
        /// prematureDerivedPresence.
        /// </summary>
        internal void UpdateDerivedPresence(PresenceDetails adaptorPresenceDetails)
        {
            if (client.ClientUser != null)
            {
                if (adaptorPresenceDetails != null)
                {
                    prematureDerivedPresence = null;
                    if (derivedPresence != null)
                    {
                        derivedPresence.Update(adaptorPresenceDetails, client.ClientUser.Presence);
                    }
                    else
                    {
                        derivedPresence = new Calranex.Uc.Clients.Common.WpfServicesClient.Data.Presence(adaptorPresenceDetails,
                        client.ClientUser.Presence);
                    }
                }
                else
                {
                    derivedPresence = null;
                    prematureDerivedPresence = null;
                }
                UpdatePresenceOptions();
            } else {
                prematureDerivedPresence = adaptorPresenceDetails;
            }
        }

        /// <summary>
        /// When client.ContactManager is this instance, GetContactByContactId without the
        /// immediately flag returns an id-only placeholder for any non-blank id it has not cached
        /// and queues a background fetch. The delegate therefore still receives a Contact for an
        /// unknown id, and the invalid-id error is logged only for a null or blank id.
        /// </summary>
        private void OnPresenceAdaptorSubscriptionRequested(object sender, PresenceSubscriptionRequestEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                if (OnSubscriptionRequested != null)
                {
                    Contact contact = client.ContactManager.GetContactByContactId(e.ContactId);
                    if (contact != null)
                    {
                        OnSubscriptionRequested(contact);
                    }
                    else
                    {
                        log.Error("The subscription request was received with invalid contactId");
                    }
                } else
                {
                    log.Warn("The client has not defined a delegate to handle subscription requests");
                }
            });
        }

        /// <summary>
        /// Flags are applied as non-local updates first so their change callback does not resend
        /// the list. The list is then rebuilt from the event, each entry wrapped in a
        /// PrivacyListItem bound to client.
        /// </summary>
        private void OnPresenceAdaptorPrivacyListUpdated(object sender, PresencePrivacyListUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate() {
                client.RunNonLocalUpdate(delegate() {
                    PrivacyListCompanyAllowed = e.CompanyAllowed;
                    PrivacyListAllOthersAllowed = e.AllOthersAllowed;
                });
                privacyList.Clear();
                foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PrivacyEntry privacyEntry in e.PrivacyList) {
                    privacyList.Add(new PrivacyListItem(privacyEntry, client));
                }
            });
        }

        private void OnPresenceAdaptorCalendarIntegrationUpdated(object sender, CalendarIntegrationUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate() {
                client.RunNonLocalUpdate(delegate() {
                    CalendarIntegration = e.CalendarIntegration;
                });
            });
        }

        /// <summary>
        /// Uses the first Convert overload; an adaptor value outside the three mapped ones throws
        /// ArgumentException inside the dispatched work.
        /// </summary>
        private void OnPresenceAdaptorPhonePresenceOptionUpdated(object sender,
        PhonePresenceOptionUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate() {
                client.RunNonLocalUpdate(delegate() {
                    PhonePresenceOption = Convert(e.PhonePresenceOption);
                });
            });
        }

        /// <summary>
        /// Stored as a non-local update, so coercion leaves the text untouched and the change
        /// callback clears the staged local message on the wrapper.
        /// </summary>
        private void OnPresenceAdaptorOutOfOfficeUpdated(object sender, PresenceOnOutOfOfficeUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate() {
                log.Info("Processing PresenceAdaptorCapabilitiesUpdated Event");
                client.RunNonLocalUpdate(delegate() {
                    OutOfOffice = e.Status;
                });
            });
        }

        private void OnPresenceAdaptorOtherClientLoginDetected(object sender, PresenceOnOtherClientLoginDetectedEventArgs e)
        {
            Dispatcher.RunWithAccess(() => {
                log.Info("Processing PresenceAdaptorOtherClientLoginDetected Event");
                if (OtherPresenceClientLoggedIn != null)
                {
                    OtherPresenceClientLoggedIn(this, new EventArgs());
                }
            });
        }

        /// <summary>
        /// Shorthand for a search that may go beyond the cache and has no completion callback.
        /// </summary>
        public void SearchContacts(string searchString, int upperLimit, SearchResultsObservableCollection<Contact> searchResults)
        {
            SearchContacts(searchString, upperLimit, searchResults, false);
        }

        /// <summary>
        /// One worker per result collection. It reads the collection's current query from
        /// activeQueries, runs it, and searches again if SearchContacts replaced the query
        /// meanwhile. An empty term clears the results, drops the entry and signals completion
        /// without an adaptor call. An AdaptorException is reported and ends the loop. The final
        /// dispatcher check removes the entry and fires the completion callback if the query is
        /// unchanged; if it was replaced after the last check, a new worker starts and this one
        /// returns without calling back.
        /// </summary>
        private void PerformBackgroundSearch(SearchResultsObservableCollection<Contact> searchResults)
        {
            searchResults.client = client;
            Dispatcher.RunWithoutAccess(delegate() {
                bool aContactWasUpdated;
                ContactSearchQuery localSearchQuery;
                do {
                    aContactWasUpdated = false;
                    // Re-read on every pass so a query stored during the previous search is the
                    // one run next.
                    localSearchQuery = activeQueries[searchResults];
                    try {
                        // Needed because SearchContacts trims the term and still stores an empty
                        // query for the collection.
                        if (localSearchQuery.searchTerm.Length == 0) {
                            Dispatcher.RunWithAccess(true, delegate() {
                                searchResults.Clear();
                                activeQueries.Remove(searchResults);
                            });
                            log.Debug("Not performing BELVIFEN search as query was empty");
                            if (localSearchQuery.completionCallback != null) {
                                localSearchQuery.completionCallback.OnContactSearchComplete();
                            }
                            return;
                        }
                        log.Info("Searching BELVIFEN Contact Cache for  " + localSearchQuery.searchTerm);
                        // Put the search in a try block so that we re-try the search if the query is updated while the search is running
                        PerformSearch(localSearchQuery, searchResults, localSearchQuery.cacheOnly);
                        // Test to see if the query was updated while the search was running
                        if (QueryWasUpdated(localSearchQuery, searchResults)) {
                            log.Debug("Query was found to be updated after cache search completed");
                            aContactWasUpdated = true;
                        }
                    } catch (AdaptorException e) {
                        log.Error("Search error occurred leaving search");
                        Dispatcher.RunWithAccess(delegate() {
                            client.AddError(new Error(ErrorType.SearchContactsFailed, e));
                        });
                        aContactWasUpdated = false;
                    }
                    if (aContactWasUpdated) {
                        log.Debug("Searching again");
                    }
                } while (aContactWasUpdated);
                bool searchRestarted = false;
                Dispatcher.RunWithAccess(true, delegate() {
                    // A query replaced after the last check is run by a new worker.
                    if (localSearchQuery.Equals(activeQueries[searchResults])) {
                        activeQueries.Remove(searchResults);
                    } else {
                        searchRestarted = true;
                        // The restart is issued on the dispatcher while the entry still holds the
                        // newer query, so SearchContacts keeps treating the collection as busy and
                        // does not start a second worker.
                        PerformBackgroundSearch(searchResults);
                    }
                });
                if (searchRestarted) {
                    return;
                }
                log.Debug("Leaving background search");
                if (localSearchQuery.completionCallback != null) {
                    localSearchQuery.completionCallback.OnContactSearchComplete();
                }
            });

        }

        /// <summary>
        /// The adaptor call blocks on the worker thread; only writing the results into the bound
        /// collection goes through RunWithAccess. An AdaptorException propagates to the loop in
        /// PerformBackgroundSearch, which reports it.
        /// </summary>
        private void PerformSearch(ContactSearchQuery searchQuery, SearchResultsObservableCollection<Contact> searchResults, bool cacheOnly)
        {
            log.Debug("Beginning Searching for " + searchQuery.searchTerm);
            ContactSearchResults adaptorSearchResults = client.host.ContactAdaptor.SearchContacts(searchQuery.searchTerm,
                searchQuery.upperLimit, cacheOnly);
            Dispatcher.RunWithAccess(delegate()
            {
                searchResults.UpdateSearchResults(adaptorSearchResults);
            });
        }

        /// <summary>
        /// Reads activeQueries through RunWithAccess and returns true when the stored query is no
        /// longer the one just searched, judged by ContactSearchQuery.Equals. The entry must still
        /// exist when this runs, or the indexer throws; in this class only the worker itself
        /// removes it.
        /// </summary>
        private bool QueryWasUpdated(ContactSearchQuery searchQuery, SearchResultsObservableCollection<Contact> searchResults)
        {
            bool updated = false;
            Dispatcher.RunWithAccess(true, delegate() {
                if (searchQuery.Equals(activeQueries[searchResults])) {
                    updated = false;
                } else {
                    updated = true;
                }
            });
            return updated;
        }

        /// <summary>
        /// Trims the term, so searchString must not be null, then stores a new query for the
        /// collection. If a search is already running for that collection, storing the query is all
        /// that happens and the running worker picks it up; otherwise a new worker starts. Example:
        /// typing a, ab and abc quickly while the worker is still searching for a leaves abc
        /// stored, so ab is never searched.
        /// </summary>
        public void SearchContacts(string searchString, int upperLimit, SearchResultsObservableCollection<Contact> searchResults,
        bool cacheOnly, IContactSearchCompletionCallback completionCallback)
        {
            searchString = searchString.Trim();
            log.Debug("requesting search for " + searchString);
            if (activeQueries.ContainsKey(searchResults))
            {
                activeQueries[searchResults] = new ContactSearchQuery(searchString, upperLimit, cacheOnly, completionCallback);
                return;
            }
            activeQueries[searchResults] = new ContactSearchQuery(searchString, upperLimit, cacheOnly, completionCallback);
            PerformBackgroundSearch(searchResults);
        }

        public void SearchContacts(string searchString, int upperLimit, SearchResultsObservableCollection<Contact> searchResults,
        bool cacheOnly)
        {
            SearchContacts(searchString, upperLimit, searchResults, cacheOnly, null);
        }

        /// <summary>
        /// Runs the blocking list-returning overload in background work and hands its result, or
        /// its ServicesClientException, to callback; other exception types are not caught here.
        /// </summary>
        public void SearchContacts(string searchString, int upperLimit, bool cacheOnly, IContactSearchCallback callback)
        {
            Dispatcher.RunWithoutAccess(delegate() {
                try {
                    callback.OnContactSearchComplete(SearchContacts(searchString, upperLimit, cacheOnly));
                }
                catch (ServicesClientException e) {
                    callback.OnContactSearchFailed(e);
                }
            });
        }

        /// <summary>
        /// Blocking search. A blank term returns an empty list without calling the adaptor.
        /// Directory results are added before recent ones, each added to or refreshed in the cache
        /// and tagged with its ContactSource; a contact present in both sets is the same cached
        /// object, appears twice in the list and ends tagged Recent. An AdaptorException is
        /// rethrown as ServicesClientException.
        /// </summary>
        public List<Contact> SearchContacts(string searchString, int upperLimit, bool cacheOnly)
        {
            List<Contact> searchResults = new List<Contact>();
            searchString = searchString.Trim();
            log.Debug("SearchContacts using [" + searchString + "] and is searching only in cache [" 
                + cacheOnly + "]");
            if (searchString.Length > 0) {
                try {
                    ContactSearchResults adaptorSearchResults = client.host.ContactAdaptor.SearchContacts(searchString, upperLimit, cacheOnly);
                    if (adaptorSearchResults != null) {
                        // directory contacts
                        if (adaptorSearchResults.directoryContacts != null) {
                            Contact contact;
                            foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorSearchResult in adaptorSearchResults.directoryContacts) {
                                contact = CacheContact(adaptorSearchResult, true);
                                contact.Source = ContactSource.Directory;
                                searchResults.Add(contact);
                                log.Debug("SearchContacts using [" + searchString + "] found directoryContacts [" 
                                    + contact.ToShortString()+ "]");
                            }
                        }
                        // recentContacts - only really present in top search results in SimpleBuddyList
                        if (adaptorSearchResults.recentContacts != null) {
                            Contact contact;
                            foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorSearchResult in adaptorSearchResults.recentContacts) {
                                contact = CacheContact(adaptorSearchResult, true);
                                contact.Source = ContactSource.Recent;
                                searchResults.Add(contact);
                                log.Debug("SearchContacts using [" + searchString + "] found recentContacts [" 
                                    + contact.ToShortString() + "]");
                            }
                        }
                    } else {
                        log.Debug("SearchContacts using [" + searchString + "] found no contacts ");
                    }
                } catch (AdaptorException e) {
                    throw new ServicesClientException("Search Failed", e);
                }
            }
            return searchResults;
        }

        /// <summary>
        /// Drains contactFetchQueue one id at a time. The head is only peeked while it is fetched
        /// and is dequeued in finally, so GetContactByContactId sees a non-empty queue and does not
        /// start a second worker. Found contacts are collected and cached in one dispatcher pass at
        /// the end, filling the id-only placeholders in place. An id that the adaptor returns null
        /// for, fails on, or cannot serve because the proxy is disposed is removed from
        /// contactsCache and contacts straight away, so its placeholder disappears.
        /// </summary>
        private void PerformBackgroundContactFetch()
        {
            Dispatcher.RunWithoutAccess(delegate() {
                List<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact> adaptorContacts = new List<Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact>();
                bool fetchMore = true;
                while (fetchMore) {
                    // Checked before each id: if the client has stopped, the queue is emptied so
                    // the next GetContactByContactId call starts a fresh worker, and the contacts
                    // fetched so far in this run are never cached.
                    if (client == null || client.host == null || client.state != ServicesClientState.Started)
                    {
                        lock (contactFetchQueue) {
                            contactFetchQueue.Clear();
                        }
                        log.Warn("Aborting the contact cache at the initial fetch queue as the services client has stopped");
                        return;
                    }
                    string contactId;
                    lock (contactFetchQueue) {
                        contactId = contactFetchQueue.Peek();
                    }
                    try {
                        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact contact = client.host.ContactAdaptor.GetContactById(contactId);
                        if (contact != null) {
                            adaptorContacts.Add(contact);
                        } else {
                            Dispatcher.RunWithAccess(() => {
                                if (contactId != null && contactsCache.ContainsKey(contactId))
                                {
                                    Contact coreContact = contactsCache[contactId];
                                    contactsCache.Remove(contactId);
                                    contacts.Remove(coreContact);
                                }
                            });
                        }
                    } catch (AdaptorException e) {
                        Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.GetContactByIdFailed, e));
                            if (contactId!= null && contactsCache.ContainsKey(contactId))
                            {
                                Contact coreContact = contactsCache[contactId];
                                contactsCache.Remove(contactId);
                                contacts.Remove(coreContact);
                            }
                        });
                    } catch (ObjectDisposedException) {
                        log.Warn("Unable to retrieve contact by id as the client proxy has been closed");
                        Dispatcher.RunWithAccess(() => {
                            if (contactId != null && contactsCache.ContainsKey(contactId))
                            {
                                Contact coreContact = contactsCache[contactId];
                                contactsCache.Remove(contactId);
                                contacts.Remove(coreContact);
                            }
                        });   
                    } finally {
                        // Dequeue and the emptiness test share one lock with the enqueue in
                        // GetContactByContactId, so an id queued concurrently is either seen here
                        // or finds the queue empty and starts its own worker.
                        lock (contactFetchQueue) {
                            contactFetchQueue.Dequeue();
                            fetchMore = contactFetchQueue.Count > 0;
                        }
                    }
                }
                log.Info("Background fetched " + adaptorContacts.Count + " contacts");
                // avoid dispatcher problems if segue occurs before background fetch returns
                Dispatcher.RunWithAccess(() => {
                    // The client may have gone between the loop and this dispatcher pass; then
                    // nothing is cached and the queue is cleared.
                    if (client == null || client.host == null)
                    {
                        lock (contactFetchQueue) {
                            contactFetchQueue.Clear();
                        }
                        log.Warn("Aborting the contact cache as the services client has stopped");
                    } else
                    {
                        foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact in adaptorContacts)
                        {
                            CacheContact(adaptorContact, true);
                        }
                    }
                });
            });
        }

        public Contact GetContactByContactId(string contactId)
        {
            return GetContactByContactId(contactId, false);
        }

        /// <summary>
        /// Cache hits return at once. With immediately set, a miss is fetched synchronously on the
        /// calling thread and cached; an AdaptorException is reported and null returned. Otherwise
        /// a miss returns an id-only placeholder, added to contacts so bindings can show it, and
        /// the id is queued for the background fetch that later fills the same object in. Null or
        /// blank ids return null.
        /// </summary>
        public Contact GetContactByContactId(string contactId, bool immediately)
        {
            Contact contact = null;
            if ((contactId != null) && (contactId.Trim().Length > 0)) {
                if (contactsCache.ContainsKey(contactId)) {
                    contact = contactsCache[contactId];
                } else if (immediately) {    // time critical - get immediately or not at all                
                    try {
                        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact = client.host.ContactAdaptor.GetContactById(contactId);
                        if (adaptorContact != null) {
                            contact = CacheContact(adaptorContact, false);
                        }
                    } catch (AdaptorException e) {
                        Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.GetContactByIdFailed, e));
                        });
                    }
                } else { // not time critical so queue up for background retrieval
                    contact = CacheContact(contactId, false); // ensure it becomes part of the model for UI data binding
                    lock (contactFetchQueue) {
                        // Only the call that finds the queue empty starts a worker; a running
                        // worker keeps going while the queue is non-empty and will reach the id
                        // added here.
                        if (contactFetchQueue.Count > 0) {
                            contactFetchQueue.Enqueue(contact.ContactId);
                        } else {
                            contactFetchQueue.Enqueue(contact.ContactId);
                            PerformBackgroundContactFetch();
                        }
                    }
                }
            }
            return contact;
        }

        public Contact GetContactByUri(string contactUri)
        {
            return GetContactByUri(contactUri, false);
        }

        /// <summary>
        /// Scans the cached contacts for a URI match that ignores case under the current culture
        /// before asking the adaptor. An adaptor hit is cached with update allowed and returned; an
        /// AdaptorException is reported and yields null. searchInCacheOnly only affects the adaptor
        /// call.
        /// </summary>
        public Contact GetContactByUri(string contactUri, bool searchInCacheOnly)
        {
            log.Debug("Getting contact using the contacts uri");
            Contact contact = null;
            if ((contactUri != null) && (contactUri.Trim().Length > 0)) {

                // Do not go to the model as it has its own cache too for efficiency- just search the local cache first
                log.Debug("GetContactByUri - check local services client cache using [" + contactUri + "]");
                foreach (Contact contactInCache in contactsCache.Values) {
                    if (contactUri.Equals(contactInCache.Uri, StringComparison.CurrentCultureIgnoreCase)) {
                        contact = contactInCache;
                        log.Debug("GetContactByUri : returning [" + contact.ToShortString() + "] from MELLATRA cache");
                        return contact;
                    }
                }
                
                // Has now passed to Core for processing to check model, melody (and optionally AD cache in Core)
                log.Debug("GetContactByUri - not in services client cache so query core and search in BELVIFEN cache only ["
                    + searchInCacheOnly + "] if false will search AD");
                try {                  
                    Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact = client.host.ContactAdaptor.GetContactByUri(contactUri,
                        searchInCacheOnly);
                    if (adaptorContact != null) {
                        contact = CacheContact(adaptorContact, true);
                        log.Debug("GetContactByUri : caching contact [" + contact.ToShortString() + "] found in BELVIFEN");
                    }
                } catch (AdaptorException e) {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.GetContactByUriFailed, e));
                    });
                }
            } else {
                log.Debug("GetContactByUri - Getting contact using the contacts uri ignored - Uri was not set");
            }
            return contact;
        }

        /// <summary>
        /// Matches the address against URI or email of each cached contact first. On a miss with
        /// searchInCacheOnly set it returns null without calling the adaptor. Otherwise it asks the
        /// adaptor by URI, then by email, taking the first of several email matches. An adaptor hit
        /// is wrapped in a new Contact without going through CacheContact, so it is not added to
        /// contactsCache or contacts.
        /// </summary>
        public Contact GetContactByUriOrEmail(string address, bool searchInCacheOnly)
        {
            log.Debug("Getting contact using the contacts uri");
            Contact cachedContact = null;
            if ((address != null) && (address.Trim().Length > 0))
            {
                // Do not go to the model as it has its own cache too
                log.Debug("GetCachedContactByUriOrEmail - check local cache");
                foreach (Contact contact in contactsCache.Values)
                {
                    if (address.Equals(contact.Uri, StringComparison.CurrentCultureIgnoreCase) ||
                    address.Equals(contact.EmailAddress, StringComparison.CurrentCultureIgnoreCase))
                    {
                        cachedContact = contact;
                        return cachedContact;
                    }
                }
                if (!searchInCacheOnly)
                {
                    // Has now passed to Core
                    log.Debug("GetCachedContactByUriOrEmail - not in cache so query core");
                    try
                    {
                        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact = null;
                        // search by URI
                        adaptorContact = client.host.ContactAdaptor.GetContactByUri(address, searchInCacheOnly);
                        if (adaptorContact != null)
                        {
                            log.Debug("GetCachedContactByUriOrEmail - found in core by URI so now cache locally");
                            cachedContact = new Contact(adaptorContact, client);
                            return cachedContact;
                        }
                        // search by email
                        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] adaptorContacts = client.host.ContactAdaptor.GetContactsByEmailAddress(address, searchInCacheOnly);
                        if (adaptorContacts != null && adaptorContacts.Length >= 1)
                        {
                            if (adaptorContacts.Length > 1) {
                                log.Warn("Multiple contacts with the same email address (" + address + ")- returning first");
                            }
                            log.Debug("GetCachedContactByUriOrEmail - found in core by EMail so now cache locally");
                            cachedContact = new Contact(adaptorContacts[0], client);
                            return cachedContact;
                        }
                    } catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.GetContactByUriFailed, e));
                        });
                    }
                } else {
                    return null;
                }
            } else {
                log.Debug("Getting contact using the contacts uri ignored - Uri was not set");
            }
            return cachedContact;
        }

        /// <summary>
        /// Always asks the adaptor; the local cache is not scanned first. Each result is cached
        /// with update allowed. A blank address, a null adaptor result or an AdaptorException
        /// yields an empty array, never null.
        /// </summary>
        public Contact[] GetContactsByEmailAddress(string emailAddress, bool searchInCacheOnly)
        {
            log.Debug("Getting contact using the contacts email address");
            Contact[] contacts = new Contact[0];
            if ((emailAddress != null) && (emailAddress.Trim().Length > 0)) {
                log.Debug("GetContactsByEmailAddress query in Core");
                try {
                    Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] adaptorContacts = client.host.ContactAdaptor.GetContactsByEmailAddress(emailAddress, searchInCacheOnly);
                    if (adaptorContacts != null) {
                        log.Debug("GetContactsByEmailAddress - found in core so now cache locally");
                        contacts = new Contact[adaptorContacts.Length];
                        for (int contactCount = 0; contactCount < adaptorContacts.Length; contactCount++) {
                            contacts[contactCount] = CacheContact(adaptorContacts[contactCount], true);
                        }
                    }
                } catch (AdaptorException e) {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.GetContactsByEmailAddressFailed, e));
                    });
                }
            } else {
                log.Debug("Getting contacts ignored - Email was not set");
            }
            return contacts;
        }

        /// <summary>
        /// Same shape as the email lookup, using the adaptor's phone-number search: every result is
        /// cached with update allowed, and failures give an empty array.
        /// </summary>
        public Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact[] GetContactsByPhoneNumber(string phoneNumber, bool searchInCacheOnly)
        {
            log.Debug("Getting contact using the contacts phone number");
            Contact[] contacts = new Contact[0];
            if ((phoneNumber != null) && (phoneNumber.Trim().Length > 0))
            {
                log.Debug("GetContactsByPhoneNumber query in Core");
                try
                {
                    Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] adaptorContacts = client.host.ContactAdaptor.GetContactsByPhoneNumber(phoneNumber, searchInCacheOnly);
                    if (adaptorContacts != null)
                    {
                        log.Debug("GetContactsByPhoneNumber - found in core so now cache locally");
                        contacts = new Contact[adaptorContacts.Length];
                        for (int contactCount = 0; contactCount < adaptorContacts.Length; contactCount++)
                        {
                            contacts[contactCount] = CacheContact(adaptorContacts[contactCount], true);
                        }
                    }
                }
                catch (AdaptorException e)
                {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.GetContactsByPhoneNumberFailed, e));
                    });
                }
            }
            else
            {
                log.Debug("Getting contacts ignored - Phone number was not set");
            }
            return contacts;
        }
        /// <summary>
        /// Compares the number exactly against the business, mobile and other phone of each cached
        /// contact; home phone is not checked. On a miss it asks the adaptor with searchInCacheOnly
        /// false and keeps only results whose business, mobile or other phone equals the number
        /// exactly. Every such result is cached, and the last one is returned.
        /// </summary>
        public Contact GetContactByPhoneNumber(string contactNumber)
        {
            log.Debug("Getting contact using the contacts contactnumber");
            Contact cachedContact = null;
            if ((contactNumber != null) && (contactNumber.Trim().Length > 0))
            {
                // Do not go to the model as it has its own cache too
                log.Debug("Getting contact using the contacts contactnumber - checking local cache");
                foreach (Contact contact in contactsCache.Values)
                {
                    if (contactNumber.Equals(contact.BusinessPhone) || contactNumber.Equals(contact.MobilePhone) || contactNumber.Equals(contact.OtherPhone))
                    {
                        cachedContact = contact;
                        return cachedContact;
                    }
                }
                // Has now passed to Core
                log.Debug("Getting contact using the contacts contactnumber - not in cache so query core ");
                try
                {
                    Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact[] adaptorContacts = null;
                    adaptorContacts = client.host.ContactAdaptor.GetContactsByPhoneNumber(contactNumber, false);
                    if (adaptorContacts != null)
                    {
                        foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact in adaptorContacts)
                        {
                            if (contactNumber.Equals(adaptorContact.businessPhone) || contactNumber.Equals(adaptorContact.mobilePhone) || contactNumber.Equals(adaptorContact.otherPhone))
                            {
                                log.Debug("Getting contact using the contacts contactnumber - found in core so now cache locally ");
                                cachedContact = CacheContact(adaptorContact, true);
                            }
                        }
                    }
                }
                catch (AdaptorException e)
                {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.GetContactByPhoneNumberFailed, e));
                    });
                }
            }
            else
            {
                log.Debug("Getting contact using the contacts contactnumber ignored - contactnumber was not set");
            }
            return cachedContact;
        }

        /// <summary>
        /// The adaptor call runs in background work and the returned group id is discarded. This
        /// method does not touch contactGroups; the groups-added handler adds the group when that
        /// event arrives.
        /// </summary>
        public void AddGroup(string groupName)
        {
            Dispatcher.RunWithoutAccess(() => {
                try
                {
                    client.host.ContactAdaptor.AddGroup(groupName);
                }
                catch (AdaptorException e)
                {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.AddGroupFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Calls the adaptor on the calling thread and returns the new group id, or null after
        /// reporting an AdaptorException. The group itself reaches contactGroups through the
        /// groups-added handler.
        /// </summary>
        public string AsyncAddGroup(string groupName)
        {
            string contactGroupID = null;
            try
            {
                contactGroupID = client.host.ContactAdaptor.AddGroup(groupName);
            }
            catch (AdaptorException e)
            {
                Dispatcher.RunWithAccess(() =>
                {
                    client.AddError(new Error(ErrorType.AddGroupFailed, e));
                });
            }
            return contactGroupID;

        }

        public void AddContactToGroup(ContactGroup group, Contact contact)
        {
            AddContactToGroup(group, contact, false);
        }

        public void AddContactToGroup(ContactGroup group, Contact contact, bool callbackOnAddition)
        {
            group.AddContact(contact, callbackOnAddition);
        }

        /// <summary>
        /// Items are converted to the adaptor type on the calling thread and the removal runs in
        /// background work. Local groups are updated by the removed-from-group handler, not here.
        /// </summary>
        public void RemoveContactsFromGroups(List<ContactListItem> items)
        {
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.ContactListItem[] itemsToRemove = ContactListItem.Convert(items);
            Dispatcher.RunWithoutAccess(() => {
                try
                {
                    client.host.ContactAdaptor.RemoveContactsFromContactGroups(itemsToRemove);
                }
                catch (AdaptorException e)
                {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.RemoveContactsFromContactGroupsFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Does nothing unless the presence adaptor wrapper has started. Ids are de-duplicated,
        /// keeping first-seen order, and an empty result sends nothing. The watch flag selects
        /// StartWatching or StopWatching, each reported under its own error type; a
        /// NullReferenceException or ObjectDisposedException from a host or proxy that has been
        /// torn down is only logged.
        /// </summary>
        internal void WatchPresence(List<Contact> contacts, bool watch)
        {
            if (client.Functions.PresenceAdaptorWrapper.Started)
            {
                List<string> contactIds = new List<string>();
                foreach (Contact contact in contacts)
                {
                    if (!contactIds.Contains(contact.ContactId))
                    {
                        contactIds.Add(contact.ContactId);
                    }
                }
                if (contactIds.Count > 0)
                {
                    string[] finalContactIds = contactIds.ToArray();
                    Dispatcher.RunWithoutAccess(() => {
                        try {
                            if (watch) {
                                try {
                                    client.host.PresenceAdaptor.StartWatching(finalContactIds);
                                }catch (AdaptorException e) {
                                    Dispatcher.RunWithAccess(() => {
                                        client.AddError(new Error(ErrorType.StartWatchingFailed, e));
                                    });
                                }
                            }else {
                                try {
                                    client.host.PresenceAdaptor.StopWatching(finalContactIds);
                                }catch (AdaptorException e) {
                                    Dispatcher.RunWithAccess(() => {
                                        client.AddError(new Error(ErrorType.StopWatchingFailed, e));
                                    });
                                }
                            }
                        } catch (NullReferenceException) {
                            log.Warn("Attempted to alter WatchPresence after host was destroyed");
                        } catch (ObjectDisposedException) {
                            log.Warn("Attempted to alter WatchPresence after proxy was stopped");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Converts the state with Presence.Convert and creates it in background work.
        /// presenceOptions is not touched here; it is rebuilt when the custom-states handler runs.
        /// </summary>
        public void CreateCustomPresenceState(Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState state, string message)
        {
            Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PresenceAdaptor.CreateCustomPresenceState(Presence.Convert(state), message);
                }
                catch (AdaptorException e) {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.CreateCustomPresenceStateFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// If the state and message being removed are the current selection, the same background
        /// work first clears presence to the derived presence and only then removes the custom
        /// state, so the current presence moves off that state before it is deleted. The message
        /// match is exact and case-sensitive, and a null message never triggers the clear.
        /// </summary>
        public void RemoveCustomPresenceState(Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceState state, string message)
        {
            bool clearFirst = false;
            if (CurrentPresenceOption != null &&
            CurrentPresenceOption.Presence != null &&
            message != null &&
            state == CurrentPresenceOption.Presence.State &&
            message.Equals(CurrentPresenceOption.Presence.CustomMessage))
            {
                clearFirst = true;
            }
            Dispatcher.RunWithoutAccess(() => {
                try {
                    if (clearFirst)
                    {
                        client.host.PresenceAdaptor.ClearToDerivedPresence();
                    }
                    client.host.PresenceAdaptor.RemoveCustomPresenceState(Presence.Convert(state), message);
                }
                catch (AdaptorException e) {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.DeleteCustomPresenceStateFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// CommitContact runs on each item first. If any Contact-type item still has no contact, a
        /// SetPrivacyListFailed error is reported and nothing is sent, even for items already
        /// committed. Otherwise the list is converted and sent with both flags, which are read here
        /// on the owning thread. The local privacyList is not changed; the privacy-list update
        /// handler rebuilds it.
        /// </summary>
        public void SetPrivacyList(List<PrivacyListItem> privacyList)
        {
            foreach (PrivacyListItem privacyListItem in privacyList)
            {
                privacyListItem.CommitContact();
                // Throw a client error if any of the items are null
                if (privacyListItem.Type == PrivacyListItem.PrivacyItemType.Contact && privacyListItem.Contact == null)
                {
                    log.Error("Could not set privacy list as privacy item passed with null contact(or contact which could not be cached)");
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.SetPrivacyListFailed));
                    });
                    return;
                }
            }
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PrivacyEntry[] finalPrivacyList = PrivacyListItem.ConvertToAdaptorType(privacyList.ToArray());
            bool allOthersAllowed = PrivacyListAllOthersAllowed;
            bool companyAllowed = PrivacyListCompanyAllowed;
            Dispatcher.RunWithoutAccess(() => {
                try {
                    client.host.PresenceAdaptor.SetPrivacyList(companyAllowed, allOthersAllowed, finalPrivacyList);
                }
                catch (AdaptorException e) {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.SetPrivacyListFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Retained contacts are not sent; each is asked to queue its own removal instead. The
        /// remaining ids are removed through the adaptor in background work, and local entries are
        /// dropped by the removed-from-cache handler, not here. Example: of three contacts with one
        /// retained, two ids are sent.
        /// </summary>
        public void RemoveContactsFromCache(List<Contact> contacts)
        {
            List<string> contactIds = new List<string>();
            foreach (Contact contact in contacts)
            {
                if (contact.IsRetained())
                {
                    contact.QueueRemovalFromCache();
                    continue;
                }
                contactIds.Add(contact.ContactId);
            }
            if (log.IsDebugEnabled)
            {
                log.Debug("Removing " + contactIds.Count + " contacts");
            }
            if (contactIds.Count > 0)
            {
                string[] finalContactIds = contactIds.ToArray();
                Dispatcher.RunWithoutAccess(() => {
                    try {
                        client.host.ContactAdaptor.RemoveContactsFromCache(finalContactIds);
                    } catch (AdaptorException e) {
                        Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.RemoveContactsFromCacheFailed, e));
                        });
                    } catch (NullReferenceException) {
                        log.Warn("Attempted to RemoveContactsFromCache after host was destroyed");
                    } catch (ObjectDisposedException) {
                        log.Warn("Attempted to RemoveContactsFromCache after proxy was stopped");
                    }
                });
            }
        }

        public Contact AddContactToCache(NewContact newContact)
        {
            return AddContactToCache(newContact, false);
        }

        /// <summary>
        /// The adaptor caches the new contact and returns its id on the calling thread; the Contact
        /// then comes from GetContactByContactId, so with immediately false an id not yet cached
        /// yields a placeholder filled in by the background fetch. A null newContact, a null id or
        /// an AdaptorException yields null.
        /// </summary>
        public Contact AddContactToCache(NewContact newContact, bool immediately)
        {
            Contact contact = null;
            if (newContact != null) {
                try {                    
                    string contactId = client.host.ContactAdaptor.CacheContact(newContact.ConvertToAdaptorNewContact());
                    if (contactId != null) {
                        contact = GetContactByContactId(contactId, immediately);
                    }
                }  catch (AdaptorException e) {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.CacheContactFailed, e));
                    });
                }
            }
            return contact;
        }

        /// <summary>
        /// Sends the whole batch in one adaptor call and returns nothing; the local cache is not
        /// updated here. Null or empty arrays are ignored.
        /// </summary>
        public void AddContactsToCache(NewContact[] newContacts)
        {
            if ((newContacts != null) && (newContacts.Length > 0)) {
                try {
                    client.host.ContactAdaptor.CacheContacts(NewContact.Convert(newContacts));
                } catch (AdaptorException e) {
                    Dispatcher.RunWithAccess(() => {
                        client.AddError(new Error(ErrorType.CacheContactsFailed, e));
                    });
                }
            }
        }

        /// <summary>
        /// Resolves each NewContact to a cached Contact under the caller's integer key. It matches
        /// URIs against contactsCache on the dispatcher, looks the rest up by URI in the adaptor,
        /// caches those still missing and reads them back by id, optionally edits phone numbers,
        /// then caches every adaptor record on the dispatcher. Keys whose NewContact is null or has
        /// a blank URI, or whose adaptor call failed, are absent from the result. A stopped client
        /// or disposed proxy throws ServicesClientNotStartedException before any result is
        /// returned.
        /// </summary>
        public Dictionary<int, Contact> EnsureNewContactsInCache(Dictionary<int, NewContact> newContacts,
        bool searchInCacheOnly, UpdateContacts updateType)
        {
            log.Info("Ensuring that contacts are in the cache. Searching the local cache first.");
            Dictionary<int, Contact> ensuredContacts = new Dictionary<int, Contact>();
            // working store for contacts to search server by URI
            Dictionary<int, NewContact> newContactsNotFoundLocally = new Dictionary<int, NewContact>();
            // working store for contacts to locally cache
            Dictionary<int, NewContact> newContactsNotFound = new Dictionary<int, NewContact>();
            // working store for those contacts found by URI
            Dictionary<int, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact> adaptorContacts =
            new Dictionary<int, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact>();
            Dictionary<int, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact> requireUpdate =
            new Dictionary<int, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact>();
            bool editCap = false;
            // Runs on the dispatcher because it reads contactsCache and Capabilities; the
            // capability is copied into editCap for the steps that run afterwards on the calling
            // thread.
            Dispatcher.RunWithAccess(true, delegate() {
                // Look in local Services client wrapper layer cache and return results
                bool contactKnownLocally = false;
                foreach (int newContactIndex in newContacts.Keys) {
                    NewContact newContact = newContacts[newContactIndex];
                    if (newContact != null && newContact.Uri != null && newContact.Uri.Trim().Length > 0) {
                        contactKnownLocally = false;
                        foreach (Contact contactInCache in contactsCache.Values) {
                            if (newContact.Uri.Equals(contactInCache.Uri, StringComparison.CurrentCultureIgnoreCase)) {
                                ensuredContacts.Add(newContactIndex, contactInCache);
                                // Contacts found locally still go into requireUpdate, converted
                                // back to the adaptor type, so their phone numbers can be compared
                                // in the edit step.
                                requireUpdate.Add(newContactIndex, contactInCache.ConvertToAdaptorContact());
                                contactKnownLocally = true;
                                break;
                            }
                        }
                        // if still not found add it to list if some will need to be found by URI
                        if (contactKnownLocally == false) {
                            newContactsNotFoundLocally.Add(newContactIndex, newContact);
                        }
                    } else {
                        log.Warn("Cannot ensure that a new contact was added to cache as the new contact was invalid: "
                            + newContact);
                    }
                }
                editCap = Capabilities.EditAllContactFields;
            });
            // Try to retrieve any unknown contacts from core by looping though the array
            log.Info("Searching for contacts by URI");
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact = null;
            // Blocking adaptor calls made on the calling thread; the client state is checked again
            // before each contact, because it can stop while earlier calls are in progress.
            foreach (int newContactIndex in newContactsNotFoundLocally.Keys) {
                NewContact newContact = newContactsNotFoundLocally[newContactIndex];
                if (client != null && client.host != null && client.state == ServicesClientState.Started)
                {
                    try {
                        adaptorContact = client.host.ContactAdaptor.GetContactByUri(newContact.Uri, searchInCacheOnly);
                        if (adaptorContact != null) {
                            adaptorContacts.Add(newContactIndex, adaptorContact);
                            requireUpdate.Add(newContactIndex, adaptorContact);
                        } else {
                            newContactsNotFound.Add(newContactIndex, newContact);
                        }
                    } catch (AdaptorException e) {
                        Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.GetContactByUriFailed, e));
                        });
                    } catch (ObjectDisposedException) {
                        log.Warn("Unable to retrieve and ensure contacts are in the cache as the client proxy has been closed");
                        throw new ServicesClientNotStartedException("Unable to retrieve and ensure contacts are in the cache as the client proxy has been closed");
                    }
                } else
                {
                    log.Warn("Unable to retrieve and ensure contacts are in the cache as the client is no longer active");
                    throw new ServicesClientNotStartedException("Unable to retrieve and ensure contacts are in the cache as the client is no longer active");
                }
            }
            // Store any contacts not found
            log.Info("Caching contacts not already in the BELVIFEN cache");
            string contactId = null;
            // A newly cached contact is read back by id so its adaptor record can be compared and
            // cached like the others; a null id is only logged and that key is left out of the
            // result.
            foreach (int newContactIndex in newContactsNotFound.Keys) {
                NewContact newContact = newContactsNotFound[newContactIndex];
                if (client != null && client.host != null && client.state == ServicesClientState.Started)
                {
                    try {
                        contactId = client.host.ContactAdaptor.CacheContact(newContact.ConvertToAdaptorNewContact());
                        if (contactId != null) {
                            adaptorContact = client.host.ContactAdaptor.GetContactById(contactId);
                            if (adaptorContact != null) {
                                adaptorContacts.Add(newContactIndex, adaptorContact);
                                requireUpdate.Add(newContactIndex, adaptorContact);
                            }
                        } else {
                            log.Warn("Contact with URI: " + newContact.Uri + " could not be added to the BELVIFEN cache because no id was returned.");
                        }
                    } catch (AdaptorException e) {
                        Dispatcher.RunWithAccess(() => {
                            client.AddError(new Error(ErrorType.CacheContactFailed, e));
                        });
                    } catch (ObjectDisposedException) {
                        log.Warn("Unable to cache and ensure contacts are in the cache as the client proxy has been closed");
                        throw new ServicesClientNotStartedException("Unable to cache and ensure contacts are in the cache as the client proxy has been closed");
                    }
                } else
                {
                    log.Warn("Unable to cache and ensure contacts are in the cache as the client is no longer active");
                    throw new ServicesClientNotStartedException("Unable to cache and ensure contacts are in the cache as the client is no longer active");
                }

            }
            // Update any contacts as necessary
            List<Exception> editErrors = new List<Exception>();
            // phone numbers only          
            if (editCap && updateType == UpdateContacts.NumbersOnly) {
                log.Info("Determining if contacts need to be updated with phone number details not already in the BELVIFEN cache");
                // Edits run only with the EditAllContactFields capability and
                // UpdateContacts.NumbersOnly. RequiresUpdate decides per key; an AdaptorException
                // from one edit is held in editErrors so the remaining edits still run, and all of
                // them are reported in the final dispatcher pass.
                foreach (int newContactIndex in requireUpdate.Keys) {
                    Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact updatedContact = RequiresUpdate(updateType, newContacts[newContactIndex],
                    requireUpdate[newContactIndex]);
                    if (updatedContact != null) {
                        if ((client != null) && (client.host != null) &&
                        (client.state == ServicesClientState.Started) && (client.ContactManager != null)) {
                            try {
                                client.host.ContactAdaptor.EditContactPhoneNumbers(requireUpdate[newContactIndex].contactId,
                                updatedContact);
                            } catch (AdaptorException e) {
                                // store it for later notification after newContact recorded in cache
                                editErrors.Add(e);
                            } catch (ObjectDisposedException) {
                                log.Warn("Unable to edit contact phone numbers and ensure its details are correct in the cache!");
                                throw new ServicesClientNotStartedException("Unable to edit contact phone numbers and ensure its details are correct in the cache!");
                            }
                        } else
                        {
                            log.Warn("Unable to edit contact phone numbers as the client is no longer active");
                            throw new ServicesClientNotStartedException("Unable to edit contact phone numbers as the client is no longer active");
                        }
                    }
                }
            } else {
                if (updateType == UpdateContacts.NumbersOnly) {
                    log.Info("Unable to update contact phone details not already in the BELVIFEN cache as the edit all contact fields capability is missing!");
                }
            }
            // Convert adaptor contacts to model contacts
            log.Info("Adding Adaptor Contacts to the local cache and retrieving other contacts by id");
            // Edit errors are reported first, then each adaptor record is cached with update
            // allowed and stored under its key. Locally matched contacts were placed in
            // ensuredContacts in the first step and are not re-cached here.
            Dispatcher.RunWithAccess(true, delegate() {
                foreach (Exception e in editErrors) {
                    client.AddError(new Error(ErrorType.EditContactFailed, e));
                }
                Contact contact = null;
                foreach (int newContactIndex in adaptorContacts.Keys) {
                    adaptorContact = adaptorContacts[newContactIndex];
                    contact = CacheContact(adaptorContact, true);
                    ensuredContacts.Add(newContactIndex, contact);
                }
            });
            return ensuredContacts;
        }

        /// <summary>
        /// Returns the new details converted for the adaptor when any phone number differs from the
        /// cached record, or null when none differs, when updateType is anything but NumbersOnly,
        /// or when either input is null. The four main numbers go through Differ, so case,
        /// surrounding spaces and null versus empty do not count as changes.
        /// </summary>
        private Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.NewContact RequiresUpdate(UpdateContacts updateType,
        NewContact additionalDetails, Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact inCache)
        {
            if (updateType == UpdateContacts.Never) {
                return null;
            }
            if (additionalDetails == null) {
                log.Error("Cannot determine if an update is required as the additional details are null!");
                return null;
            }
            if (inCache == null) {
                log.Error("Cannot determine if an update is required as the details from the BELVIFEN Cache are null!");
                return null;
            }

            if (updateType == UpdateContacts.NumbersOnly) {
                if (Differ(inCache.businessPhone, additionalDetails.BusinessPhone)) {
                    return additionalDetails.ConvertToAdaptorNewContact();
                }
                if (Differ(inCache.homePhone, additionalDetails.HomePhone)) {
                    return additionalDetails.ConvertToAdaptorNewContact();
                }
                if (Differ(inCache.mobilePhone, additionalDetails.MobilePhone)) {
                    return additionalDetails.ConvertToAdaptorNewContact();
                }
                if (Differ(inCache.otherPhone, additionalDetails.OtherPhone)) {
                    return additionalDetails.ConvertToAdaptorNewContact();
                }
                // Do a more comprehensive test of the phone numbers in the PhoneInfo
                if (inCache.additionalPersonalData != null && inCache.additionalPersonalData.phones != null)
                {
                    // quickly test counts
                    if (inCache.additionalPersonalData.phones.Length != additionalDetails.AdditionalPhoneNumbers.Count)
                    {
                        return additionalDetails.ConvertToAdaptorNewContact();
                    }
                    // The lists are the same length but we need to test the entiry list with a slower comparison
                    List<KeyValuePair<string, string>> updatedAdditionalNumbers = new List<KeyValuePair<string, string>>();
                    // Additional numbers need equal counts, and each cached label and number pair
                    // must match, exactly and case-sensitively, an entry of the new list not
                    // already matched. Example: cached work 1 and fax 2 against new fax 2 and work
                    // 1 match in any order, so no edit is needed; cached work 1 against new work 9
                    // returns the new details.
                    bool numberExists;
                    foreach (PhoneInfo update in inCache.additionalPersonalData.phones)
                    {
                        numberExists = false;
                        foreach (KeyValuePair<string, string> existing in
                        additionalDetails.AdditionalPhoneNumbers)
                        {
                            if (existing.Key == update.label && existing.Value == update.number &&
                            !updatedAdditionalNumbers.Contains(existing))
                            {
                                numberExists = true;
                                updatedAdditionalNumbers.Add(existing);
                            }
                        }
                        if (!numberExists)
                        {
                            // at least one in the cache is not in the new contact so update
                            return additionalDetails.ConvertToAdaptorNewContact();
                        }
                    }
                } else {
                    // With no additional numbers in the cache, any additional number in the new
                    // details means an edit.
                    if (additionalDetails.AdditionalPhoneNumbers.Count != 0)
                    {
                        return additionalDetails.ConvertToAdaptorNewContact();
                    }
                }
            }
            return null;
        }

        // Test two string values and determine if they are different - account for "null"
        private static bool Differ(string value1, string value2)
        {
            // Examples: Differ(null, empty) and Differ(space 0123 space, 0123) are false, because
            // null and empty count as equal and both values are trimmed before comparing;
            // Differ(0123, empty) is true. ToLower without arguments uses the current culture.
            if (value1 == value2) {
                return false;
            }
            if (String.IsNullOrEmpty(value1) && String.IsNullOrEmpty(value2)) {
                return false;
            }
            if (String.IsNullOrEmpty(value1) && !String.IsNullOrEmpty(value2)) {
                return true;
            }
            if (!String.IsNullOrEmpty(value1) && String.IsNullOrEmpty(value2)) {
                return true;
            }
            // strings are not null and different
            if (!value1.Trim().ToLower().Equals(value2.Trim().ToLower())) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries the URI path first, then the BELVIFEN contact id, then the business, mobile, home and
        /// other phone numbers in that order, and returns the first hit. The id lookup may return a
        /// placeholder that is filled in later in the background.
        /// </summary>
        public Contact FindContact(ContactKeys keys)
        {
            log.Debug("FindContact from keys " + keys);

            Contact contact = null;

            // first try by URI
            if (keys.Uri != null) {
                // Only keys.Uri.AbsolutePath is passed to GetContactByUri, and a blank path skips
                // this step.
                string value = keys.Uri.AbsolutePath;
                if (!string.IsNullOrEmpty(value)) {
                    contact = GetContactByUri(value);
                    if (contact != null) {
                        log.Debug("found contact: " + contact);
                        return contact;
                    }
                }
            }

            // next try by BELVIFEN contact Id
            if (!string.IsNullOrEmpty(keys.BelvifenContactId)) {
                // For a non-blank id this call returns a cached contact or a new placeholder,
                // never null, so the phone numbers below are tried only when the id is missing or
                // blank.
                contact = GetContactByContactId(keys.BelvifenContactId);
                if (contact != null) {
                    log.Debug("found contact: " + contact);
                    return contact;
                }
            }

            // finally try phone numbers
            List<string> numbers = new List<string>();
            // Blank numbers are skipped, and the first number that resolves to a contact is
            // returned.
            numbers.Add(keys.BusinessPhone);
            numbers.Add(keys.MobilePhone);
            numbers.Add(keys.HomePhone);
            numbers.Add(keys.OtherPhone);
            foreach (string number in numbers) {
                if (!string.IsNullOrEmpty(number)) {
                    contact = GetContactByPhoneNumber(number);
                    if (contact != null) {
                        log.Debug("found contact: " + contact);
                        return contact;
                    }
                }
            }
            if (contact != null) {
                log.Debug("found contact: " + contact);
            } else {
                log.Debug("could not find contact");
            }
            return contact;
        }

        /// <summary>
        /// Adds or refreshes by group id. An existing group is updated from the summary, and a new
        /// one is added to contactGroups. In both cases a group flagged IsDefaultGroup becomes
        /// DefaultContactGroup, but a refresh that clears the flag leaves DefaultContactGroup
        /// unchanged.
        /// </summary>
        internal void AddGroup(GroupSummary adaptorGroupSummary)
        {
            ContactGroup group = GetGroupByGroupId(adaptorGroupSummary.groupId);
            if (group != null) {
                group.Update(adaptorGroupSummary);
                if (group.IsDefaultGroup && group != DefaultContactGroup)
                {
                    DefaultContactGroup = group;
                }
            } else {
                group = new ContactGroup(client, adaptorGroupSummary);
                contactGroups.Add(group);
                if (group.IsDefaultGroup) {
                    DefaultContactGroup = group;
                }
            }
        }

        /// <summary>
        /// Linear, case-sensitive scan of ContactGroups; a null or unknown id gives null.
        /// </summary>
        public ContactGroup GetGroupByGroupId(string groupId)
        {
            if (groupId != null) {
                foreach (ContactGroup contactGroup in ContactGroups) {
                    if (groupId.Equals(contactGroup.ContactGroupId)) {
                        return contactGroup;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive match; if several groups share the name, the first in collection
        /// order is returned.
        /// </summary>
        public ContactGroup GetGroupByName(string name)
        {
            if (name != null) {
                foreach (ContactGroup contactGroup in ContactGroups) {
                    if (name.Equals(contactGroup.Name)) {
                        return contactGroup;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps one Contact per id. A new id creates a Contact and adds it to both contactsCache
        /// and contacts. A known id with allowUpdate refreshes the existing object in place, so
        /// every binding to it sees the change; without allowUpdate it throws ArgumentException. A
        /// null adaptorContact or a null contactId throws before anything is stored.
        /// </summary>
        internal Contact CacheContact(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact,
        bool allowUpdate)
        {
            Contact contact = null;
            if (!contactsCache.ContainsKey(adaptorContact.contactId)) {
                contact = new Contact(adaptorContact, client);
                contactsCache[contact.ContactId] = contact;
                contacts.Add(contact);
                log.Debug("Caching New Contact - " + contact);
            } else if (allowUpdate) {
                contact = contactsCache[adaptorContact.contactId];
                contact.Update(adaptorContact);
                log.Debug("Updating Cached Contact - " + contact);
            } else {
                throw new ArgumentException("Attempt to overwrite an already cached contact detected");
            }
            return contact;
        }

        /// <summary>
        /// Same rules as the overload above, for the callback-listener Contact type.
        /// </summary>
        internal Contact CacheContact(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Contact adaptorContact,
        bool allowUpdate)
        {
            Contact contact = null;
            if (!contactsCache.ContainsKey(adaptorContact.contactId)) {
                contact = new Contact(adaptorContact, client);
                contactsCache[contact.ContactId] = contact;
                contacts.Add(contact);
                log.Debug("Caching New Contact - " + contact);
            } else if (allowUpdate) {
                contact = contactsCache[adaptorContact.contactId];
                contact.Update(adaptorContact);
                log.Debug("Updating Cached Contact - " + contact);
            } else {
                throw new ArgumentException("Attempt to overwrite an already cached contact detected");
            }
            return contact;
        }

        /// <summary>
        /// Same rules again, building or refreshing the Contact from a ContactSummary.
        /// </summary>
        internal Contact CacheContact(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactSummary adaptorContact,
        bool allowUpdate)
        {
            Contact contact = null;
            if (!contactsCache.ContainsKey(adaptorContact.contactId)) {
                contact = new Contact(adaptorContact, client);
                contactsCache[contact.ContactId] = contact;
                contacts.Add(contact);
                log.Debug("Caching New Contact - " + contact);
            } else if (allowUpdate) {
                contact = contactsCache[adaptorContact.contactId];
                contact.Update(adaptorContact);
                log.Debug("Updating Cached Contact - " + contact);
            } else {
                throw new ArgumentException("Attempt to overwrite an already cached contact detected");
            }
            return contact;
        }

        /// <summary>
        /// Creates an id-only placeholder for the background fetch to fill in; with allowUpdate, a
        /// known id returns the cached object unchanged, since there is nothing to update it from.
        /// </summary>
        internal Contact CacheContact(string contactId, bool allowUpdate)
        {
            Contact contact = null;
            if (!contactsCache.ContainsKey(contactId)) {
                contact = new Contact(contactId, client);
                contactsCache[contactId] = contact;
                contacts.Add(contact);
                log.Debug("Caching New Contact - " + contact);
            } else if (allowUpdate) {
                contact = contactsCache[contactId];
                log.Debug("Updating Cached Contact - " + contact);
            } else {
                throw new ArgumentException("Attempt to overwrite an already cached contact detected");
            }
            return contact;
        }

        /// <summary>
        /// Concatenates the members of every group in collection order; a contact in two groups
        /// appears twice, and cached contacts outside any group are not included.
        /// </summary>
        public IList<Contact> getContactsList()
        {
            List<Contact> contactsList = new List<Contact>();
            foreach (ContactGroup contactGroup in contactGroups) {
                contactsList.AddRange(contactGroup.Contacts);
            }
            return contactsList;
        }

        /// <summary>
        /// Clears the id map, contacts and groups only on the first call; later snapshots keep
        /// whatever has been cached since.
        /// </summary>
        private void InitialiseContactCache()
        {
            if (!contactCacheInitialised)
            {
                contactCacheInitialised = true;
                // page reload can happen so ensure cache is empty to avoid stale entries persisting               
                contactsCache.Clear();
                contacts.Clear();
                contactGroups.Clear();
            }
        }

        /// <summary>
        /// Needs a client user and an initialised presence adaptor wrapper, otherwise the selection
        /// is set to null as a non-local update and the options are cleared. When ready, a new
        /// current option is built from ClientUser.Presence and the full option set from it, the
        /// custom states and derivedPresence. Every old option but the selected one is removed, the
        /// new ones added, the new option selected as a non-local update, and only then is the old
        /// selection removed, so it stays listed until its replacement is selected.
        /// </summary>
        internal void UpdatePresenceOptions()
        {
            if (client.ClientUser != null &&
            client.Functions.PresenceAdaptorWrapper.initialized)
            {
                PresenceOption currentOption =
                new PresenceOption(client.ClientUser.Presence, client);
                List<PresenceOption> newPresenceOptions = currentOption.CreateAllPresenceStateOptions(
                customPresenceStates, derivedPresence);
                List<PresenceOption> oldPresenceOptions = new List<PresenceOption>();
                foreach (PresenceOption oldPresenceOption in presenceOptions)
                {
                    if (oldPresenceOption != CurrentPresenceOption)
                    {
                        oldPresenceOptions.Add(oldPresenceOption);
                    }
                }
                foreach (PresenceOption deadPresenceOption in oldPresenceOptions)
                {
                    presenceOptions.Remove(deadPresenceOption);
                }
                foreach (PresenceOption newPresenceOption in newPresenceOptions)
                {
                    presenceOptions.Add(newPresenceOption);
                }
                PresenceOption deadCurrentOption = CurrentPresenceOption;
                client.RunNonLocalUpdate(delegate() {
                    CurrentPresenceOption = currentOption;
                });
                presenceOptions.Remove(deadCurrentOption);
            }
            else
            {
                client.RunNonLocalUpdate(delegate() {
                    CurrentPresenceOption = null;
                });
                presenceOptions.Clear();
            }
        }

        /// <summary>
        /// Maps the callback-listener enum to the local one; any value other than the three listed
        /// throws ArgumentException.
        /// </summary>
        internal static PhonePresenceOptionType Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PhonePresenceOptionType
        adaptorPhonePresenceOptionType)
        {
            switch (adaptorPhonePresenceOptionType)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PhonePresenceOptionType.ALWAYS:
                return PhonePresenceOptionType.Always;
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PhonePresenceOptionType.NEVER:
                return PhonePresenceOptionType.Never;
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PhonePresenceOptionType.WHEN_LOGGED_IN:
                return PhonePresenceOptionType.WhenLoggedIn;
            }
            throw new ArgumentException("Unexpected PhonePresenceOptionType");
        }

        /// <summary>
        /// Maps the local enum to the service-client enum used when sending, a separate type from
        /// the callback-listener enum above; any other value throws ArgumentException.
        /// </summary>
        internal static Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PhonePresenceOptionType Convert(PhonePresenceOptionType
        phonePresenceOptionType)
        {
            switch (phonePresenceOptionType)
            {
                case PhonePresenceOptionType.Always:
                return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PhonePresenceOptionType.ALWAYS;
                case PhonePresenceOptionType.Never:
                return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PhonePresenceOptionType.NEVER;
                case PhonePresenceOptionType.WhenLoggedIn:
                return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PhonePresenceOptionType.WHEN_LOGGED_IN;
            }
            throw new ArgumentException("Unexpected PhonePresenceOptionType");
        }

        /// <summary>
        /// Raises ContactAddedToGroup on the calling thread when handlers are attached, and does
        /// nothing otherwise.
        /// </summary>
        internal void FireContactAddedToGroupEvent(Contact contact, ContactGroup group)
        {
            if (ContactAddedToGroup != null) {
                ContactAddedToGroup(this, new ContactAddedToGroupEventArgs(contact, group));
            }
        }

        internal void FireContactPresencesUpdatedEvent(Contact contact)
        {
            // for some reason three events are  often / always received with each contact update
            if (ContactPresencesUpdated != null) {
                ContactPresencesUpdated(this, new ContactPresencesUpdatedEventArgs(contact));
            }
        }
    }
}
