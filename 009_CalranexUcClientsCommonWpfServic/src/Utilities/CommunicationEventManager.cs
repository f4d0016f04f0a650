/*
 * Keeps an in-memory store of communication events (conversation history, voice mail and incoming
 * presence subscriptions) in step with the communication history and voice mail adaptors, and
 * exposes it to WPF bindings. Initialise subscribes to the adaptors' notifications and Destroy
 * unsubscribes the same delegates, so Initialise must run first. A snapshot clears the store and
 * starts a background paged load through LoadEvents. Added, modified and purged notifications then
 * keep it current. Every change goes through AddEvent or RemoveEvent, so one master list and six
 * filtered lists stay consistent. updateCounters then recomputes totals and unread counts. User
 * actions such as mark read, delete and purge only send event ids to the adaptor; the local store
 * changes when the adaptor later reports the change back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Error = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Error;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Handles the lifecycle of the communication events in the application. It instantiates,
    /// destroys and populates the collections of conversations, messages and other communication
    /// events in the application
    /// </summary>
    public class CommunicationEventManager : DependencyObject, IServicesClientUtility
    {
        /// <summary>
        /// One logger for the whole class, named after the declaring type found through reflection,
        /// so log output is tagged with this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region Constants

        /// <summary>
        /// Lower bound that ChangeVolumeLevel clamps a player volume to when a negative delta takes
        /// it below zero.
        /// </summary>
        private const int constMinimumVolume = 0;
        /// <summary>
        /// Upper bound that ChangeVolumeLevel clamps to; for example a volume of 250 with a delta
        /// of 10 gives 260, which is stored and returned as 255.
        /// </summary>
        private const int constMaximumVolume = 255;

        #endregion Constants

        #region Dependency Properties

        // MessagePlayer property
        private static readonly DependencyPropertyKey MessagePlayerPropertyKey =
            DependencyProperty.RegisterReadOnly("MessagePlayer", typeof(MessagePlayer),
            typeof(CommunicationEventManager), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the MessagePlayer dependency property
        /// </summary>
        public static readonly DependencyProperty MessagePlayerProperty = MessagePlayerPropertyKey.DependencyProperty;

        // Capabilities property
        private static readonly DependencyPropertyKey CapabilitiesPropertyKey =
            DependencyProperty.RegisterReadOnly("Capabilities", typeof(CommunicationEventManagerCapabilities),
            typeof(CommunicationEventManager), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the Capabilities dependency property
        /// </summary>
        public static readonly DependencyProperty CapabilitiesProperty = CapabilitiesPropertyKey.DependencyProperty;

        // EventCounts property
        internal static readonly DependencyPropertyKey eventCountsPropertyKey =
            DependencyProperty.RegisterReadOnly("eventCounts", typeof(CommunicationEventCounts), typeof(
            CommunicationEventManager), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the EventCounts dependency property
        /// </summary>
        public static readonly DependencyProperty eventCountsProperty = eventCountsPropertyKey.DependencyProperty;

        #endregion Dependency Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CommunicationEventManager class
        /// </summary>
        /// <param name="servicesClient">the current services client</param>
        /// <param name="host">the current client host</param>
        public CommunicationEventManager(ServicesClient servicesClient, Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts.ClientHost host)
        {
            // Ensure the public capabilities are never null
            Capabilities = new CommunicationEventManagerCapabilities();
            // The services client is the route to the adaptors (client.host), the error list
            // (AddError), the contact manager and the client state that every notification handler
            // checks.
            client = servicesClient;
            // Kept in a field, but the adaptor calls in this class all go through client.host
            // rather than this reference.
            this.host = host;

            // Initialize our filter for NonActiveConversationHistory Events
            NonActiveConversationHistoryEvents.Source = events;
            // The view source wraps the master events collection, so the filtered view sees every
            // add and remove at once. The filter reads Activity, which can change inside an event
            // without any collection change, so the add, modify and purge handlers call
            // View.Refresh after each event to re-run it.
            NonActiveConversationHistoryEvents.Filter += FilterForNonActiveConversationHistoryEvents;

            // Bind the EventCounts dependency propertty
            EventCounts = new CommunicationEventCounts();

            // get the singleton message player instance
            MessagePlayer = MessagePlayer.Instance;
        }

        /// <summary>
        /// Filter method for the NonActiveConversationHistoryEvents
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void FilterForNonActiveConversationHistoryEvents(object sender, FilterEventArgs e)
        {
            // Items that are not conversation history events, such as voice mail or presence
            // subscriptions, fail this cast and are rejected below, so the view only ever shows
            // conversations.
            var currentEvent = e.Item as ConversationHistoryEvent;
            if (currentEvent != null)
            {
                // Any activity other than Active passes, so a conversation appears in the view
                // once it stops being active; an Active one stays hidden until a later refresh
                // sees its new state.
                if (currentEvent.Activity != CommunicationEventActivity.Active)
                {
                    e.Accepted = true;
                }
                else
                {
                    e.Accepted = false;
                }
            }
            else
            {
                e.Accepted = false;
            }
        }
        #endregion Constructor

        #region IServicesClientUtility Members

        /// <summary>
        /// Each handler is first stored in a field so Destroy can pass the very same delegate
        /// instances to the adaptor events for removal. Destroy therefore only detaches anything
        /// after Initialise has run.
        /// </summary>
        public void Initialise()
        {
            // Communication history adaptor: errors, added, modified and purged events, capability
            // changes, snapshots and retrieved instant message transcripts all come in through
            // these seven handlers.
            CommunicationHistoryAdaptorErrorEventHandler = OnCommunicationHistoryAdaptorError;
            CommunicationHistoryAdaptorEventsAddedEventHandler = OnCommunicationHistoryAdaptorEventsAdded;
            CommunicationHistoryAdaptorEventsModifiedEventHandler = OnCommunicationHistoryAdaptorEventsModified;
            CommunicationHistoryAdaptorEventsPurgedEventHandler = OnCommunicationHistoryAdaptorEventsPurged;
            CommunicationHistoryAdaptorCapabilitiesUpdatedEventHandler = OnCommunicationHistoryAdaptorCapabilitiesUpdated;
            CommunicationHistorySnapShotEventHandler = OnCommunicationHistoryAdaptorSnapShot;
            CommunicationHistoryAdaptorInstantMessageTranscriptsRetrievedEventHandler =
                OnCommunicationHistoryAdaptorInstantMessageTranscriptsRetrieved;
            // Subscriptions go through client.host, so this must run after the services client has
            // a host with both adaptors created.
            client.host.CommunicationHistoryAdaptor.OnError += CommunicationHistoryAdaptorErrorEventHandler;
            client.host.CommunicationHistoryAdaptor.OnEventsAdded += CommunicationHistoryAdaptorEventsAddedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnEventsModified += CommunicationHistoryAdaptorEventsModifiedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnEventsPurged += CommunicationHistoryAdaptorEventsPurgedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnCapabilitiesUpdated += CommunicationHistoryAdaptorCapabilitiesUpdatedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnCommunicationHistorySnapShot += CommunicationHistorySnapShotEventHandler;
            client.host.CommunicationHistoryAdaptor.OnIMTranscriptRetrieved +=
                CommunicationHistoryAdaptorInstantMessageTranscriptsRetrievedEventHandler;

            // Voice mail adaptor: capabilities, snapshot, errors, player state and player volume
            // are handled by these five delegates.
            VoiceMailMessagePlayerEventHandler = OnVoiceMailMessagePlayer;
            VoiceMailAdaptorCapabilitiesUpdatedEventHandler = OnVoiceMailAdaptorCapabilitiesUpdated;
            VoiceMailSnapshotEventHandler = OnVoiceMailSnapshot;
            VoiceMailAdaptorErrorEventHandler = OnVoiceMailAdaptorError;
            VoiceMailMessagePlayerVolumeChangedEventHandler = OnVoiceMailAdaptorMessagePlayerVolumeChanged;
            client.host.VoiceMailAdaptor.OnCapabilitiesUpdated += VoiceMailAdaptorCapabilitiesUpdatedEventHandler;
            client.host.VoiceMailAdaptor.OnVoiceMailSnapshot += VoiceMailSnapshotEventHandler;
            client.host.VoiceMailAdaptor.OnError += VoiceMailAdaptorErrorEventHandler;
            client.host.VoiceMailAdaptor.OnMessagePlayerEvent += VoiceMailMessagePlayerEventHandler;
            client.host.VoiceMailAdaptor.OnMessagePlayerVolumeUpdated += VoiceMailMessagePlayerVolumeChangedEventHandler;

            // Starts with presence watching off and an empty watch list;
            // WatchEventParticpantsPresence(true) must be called to build the list from the events
            // loaded later.
            watching = false;
            watchedContacts.Clear();
        }

        /// <summary>
        /// Removes every subscription made in Initialise, one for one, using the stored delegate
        /// fields, so no adaptor notification reaches this object afterwards.
        /// </summary>
        public void Destroy()
        {
            client.host.CommunicationHistoryAdaptor.OnError -= CommunicationHistoryAdaptorErrorEventHandler;
            client.host.CommunicationHistoryAdaptor.OnEventsAdded -= CommunicationHistoryAdaptorEventsAddedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnEventsModified -= CommunicationHistoryAdaptorEventsModifiedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnEventsPurged -= CommunicationHistoryAdaptorEventsPurgedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnCapabilitiesUpdated -= CommunicationHistoryAdaptorCapabilitiesUpdatedEventHandler;
            client.host.CommunicationHistoryAdaptor.OnCommunicationHistorySnapShot -= CommunicationHistorySnapShotEventHandler;
            client.host.CommunicationHistoryAdaptor.OnIMTranscriptRetrieved -=
                CommunicationHistoryAdaptorInstantMessageTranscriptsRetrievedEventHandler;

            client.host.VoiceMailAdaptor.OnCapabilitiesUpdated -= VoiceMailAdaptorCapabilitiesUpdatedEventHandler;
            client.host.VoiceMailAdaptor.OnVoiceMailSnapshot -= VoiceMailSnapshotEventHandler;
            client.host.VoiceMailAdaptor.OnError -= VoiceMailAdaptorErrorEventHandler;
            client.host.VoiceMailAdaptor.OnMessagePlayerEvent -= VoiceMailMessagePlayerEventHandler;
            client.host.VoiceMailAdaptor.OnMessagePlayerVolumeUpdated -= VoiceMailMessagePlayerVolumeChangedEventHandler;

            // The flag and list are reset here without calling the contact manager, so contacts
            // watched earlier are not told to stop through this path.
            watching = false;
            watchedContacts.Clear();
        }

        #endregion IServicesClientUtility Members

        #region Public Events
        
        /// <summary>
        /// Raised from OnCommunicationHistoryAdaptorEventsModified once per conversation, at the
        /// moment an update moves it from Active to any other activity.
        /// </summary>
        public event EventHandler<ConversationCompletedEventArgs> ConversationCompleted;

        #endregion Public Events

        #region Private Members

        /// <summary>
        /// Source of the adaptors, state, functions, contact manager and error list used by every
        /// method here.
        /// </summary>
        private ServicesClient client;
        private Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts.ClientHost host;
        /// <summary>
        /// Distinct contacts whose presence is being watched because they appear as remote
        /// participants in loaded events; it is only filled while watching is true.
        /// </summary>
        private List<Contact> watchedContacts = new List<Contact>();
        /// <summary>
        /// True between WatchEventParticpantsPresence(true) and
        /// WatchEventParticpantsPresence(false); while true, UpdatePresenceWatchList extends the
        /// watch to contacts in new or changed events.
        /// </summary>
        private bool watching;

        /// <summary>
        /// Handler delegates kept so Destroy can detach exactly what Initialise attached; each one
        /// is set in Initialise.
        /// </summary>
        private EventHandler<Calranex.Uc.Clients.Common.ServiceAdaptors.Events.ErrorEventArgs> CommunicationHistoryAdaptorErrorEventHandler;
        private EventHandler<CommunicationHistoryEventsAddedEventArgs> CommunicationHistoryAdaptorEventsAddedEventHandler;
        private EventHandler<CommunicationHistoryEventsModifiedEventArgs> CommunicationHistoryAdaptorEventsModifiedEventHandler;
        private EventHandler<CommunicationHistoryEventsPurgedEventArgs> CommunicationHistoryAdaptorEventsPurgedEventHandler;
        private EventHandler<CommunicationHistoryCapabilitiesUpdatedEventArgs> CommunicationHistoryAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<CommunicationHistorySnapShotEventArgs> CommunicationHistorySnapShotEventHandler;
        private EventHandler<Calranex.Uc.Clients.Common.ServiceAdaptors.Events.InstantMessageTranscriptsRetrievedEventArgs> CommunicationHistoryAdaptorInstantMessageTranscriptsRetrievedEventHandler;
        private EventHandler<Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailCapabilitiesUpdatedEventArgs> VoiceMailAdaptorCapabilitiesUpdatedEventHandler;
        private EventHandler<Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailSnapshotEventArgs> VoiceMailSnapshotEventHandler;
        private EventHandler<Calranex.Uc.Clients.Common.ServiceAdaptors.Events.ErrorEventArgs> VoiceMailAdaptorErrorEventHandler;
        private EventHandler<Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailMessagePlayerEventArgs> VoiceMailMessagePlayerEventHandler;
        private EventHandler<Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailMessagePlayerVolumeUpdatedEventArgs> VoiceMailMessagePlayerVolumeChangedEventHandler;

        /// <summary>
        /// Master list of every known event, searched by GetEventById and counted by
        /// updateCounters. Every other collection below holds a subset of it, kept in step by
        /// AddEvent, RemoveEvent and DisposeAllEvents.
        /// </summary>
        internal ObservableCollection<CommunicationEvent> events = new ObservableCollection<CommunicationEvent>();
        /// <summary>
        /// Every conversation history event, whatever its media.
        /// </summary>
        internal ObservableCollection<CommunicationEvent> conversationHistoryEvents = new ObservableCollection<CommunicationEvent>();
        /// <summary>
        /// Conversation events for which IsIMEvent returned true when they were added.
        /// </summary>
        internal ObservableCollection<CommunicationEvent> instantMessageConversationHistoryEvents = new ObservableCollection<CommunicationEvent>();
        /// <summary>
        /// Conversation events for which IsVoiceEvent returned true when they were added; a
        /// conversation can be in both this list and the instant message list.
        /// </summary>
        internal ObservableCollection<CommunicationEvent> voiceConversationHistoryEvents = new ObservableCollection<CommunicationEvent>();
        /// <summary>
        /// Voice mail events only.
        /// </summary>
        internal ObservableCollection<CommunicationEvent> voiceMailEvents = new ObservableCollection<CommunicationEvent>();
        /// <summary>
        /// Incoming presence subscription events only.
        /// </summary>
        internal ObservableCollection<CommunicationEvent> incomingPresenceSubscriptionEvents = new ObservableCollection<CommunicationEvent>();
        /// <summary>
        /// Union of instant message conversations and incoming presence subscriptions, filled from
        /// both branches of AddEvent.
        /// </summary>
        internal ObservableCollection<CommunicationEvent> instantMessageAndPresenceEvents = new ObservableCollection<CommunicationEvent>();

        #endregion Private Members

        #region Public Member Properties

        /// <summary>
        /// A facade for the singleton MessagePlayer instance
        /// </summary>
        public MessagePlayer MessagePlayer
        {
            // Set once in the constructor to the shared MessagePlayer.Instance, so every manager
            // exposes the same player object.
            get { return (MessagePlayer)GetValue(MessagePlayerProperty); }
            private set { SetValue(MessagePlayerPropertyKey, value); }
        }
        
        /// <summary>
        /// The current capabilities of the CommunicationEventManager
        /// </summary>
        public CommunicationEventManagerCapabilities Capabilities
        {
            // Never null after construction; capability handlers update this object in place
            // instead of replacing it, so bindings to it stay attached.
            get { return (CommunicationEventManagerCapabilities)GetValue(CapabilitiesProperty); }
            private set { SetValue(CapabilitiesPropertyKey, value); }
        }

        /// <summary>
        /// The current counts of different types of events
        /// </summary>
        public CommunicationEventCounts EventCounts
        {
            // Replaced only in the constructor; updateCounters writes new values into the existing
            // object's properties.
            get { return (CommunicationEventCounts)GetValue(eventCountsProperty); }
            internal set { SetValue(eventCountsPropertyKey, value); }
        }

        /// <summary>
        /// All of the events
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationEvent> Events
        {
            // The read-only wrapper is created on first access and reused, so every caller and
            // binding gets the same instance and sees changes to the underlying collection without
            // being able to modify it.
            get
            {
                if (readOnlyEvents == null)
                    readOnlyEvents = new ReadOnlyObservableCollection<CommunicationEvent>(events);
                return readOnlyEvents;
            }
        }
        
        /// <summary>
        /// All of the current conversation history events
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationEvent> ConversationHistoryEvents
        {
            // Same lazy wrapper pattern as Events, over the conversation history list.
            get
            {
                if (readOnlyConversationHistoryEvents == null)
                    readOnlyConversationHistoryEvents = new ReadOnlyObservableCollection<CommunicationEvent>(conversationHistoryEvents);
                return readOnlyConversationHistoryEvents;
            }
        }

        /// <summary>
        /// The current Non Active Conversation History events
        /// </summary>
        public CollectionViewSource NonActiveConversationHistoryEvents = new CollectionViewSource();

        /// <summary>
        /// All of the current Instant Message conversation events
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationEvent> InstantMessageConversationHistoryEvents
        {
            // RefreshAllRoomAvailability and the room refresh methods cast each item of this
            // collection to ConversationHistoryEvent, which holds because AddEvent only puts
            // conversation events in the backing list.
            get
            {
                if (readOnlyInstantMessageConversationHistoryEvents == null)
                    readOnlyInstantMessageConversationHistoryEvents = new ReadOnlyObservableCollection<CommunicationEvent>(instantMessageConversationHistoryEvents);
                return readOnlyInstantMessageConversationHistoryEvents;
            }
        }

        /// <summary>
        /// All of the current Voice conversation events
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationEvent> VoiceConversationHistoryEvents
        {
            // Lazy read-only wrapper over the voice conversation list.
            get
            {
                if (readOnlyVoiceConversationHistoryEvents == null)
                    readOnlyVoiceConversationHistoryEvents = new ReadOnlyObservableCollection<CommunicationEvent>(voiceConversationHistoryEvents);
                return readOnlyVoiceConversationHistoryEvents;
            }
        }

        /// <summary>
        /// All of the current VoiceMail events
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationEvent> VoiceMailEvents
        {
            // Lazy read-only wrapper over the voice mail list.
            get
            {
                if (readOnlyVoiceMailEvents == null)
                    readOnlyVoiceMailEvents = new ReadOnlyObservableCollection<CommunicationEvent>(voiceMailEvents);
                return readOnlyVoiceMailEvents;
            }
        }


        /// <summary>
        /// All of the current incoming presence subscription events
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationEvent> IncomingPresenceSubscriptionEvents
        {
            // Lazy read-only wrapper over the incoming presence subscription list.
            get
            {
                if (readOnlyIncomingPresenceSubscriptionEvents == null)
                    readOnlyIncomingPresenceSubscriptionEvents = new ReadOnlyObservableCollection<CommunicationEvent>(incomingPresenceSubscriptionEvents);
                return readOnlyIncomingPresenceSubscriptionEvents;
            }
        }

        /// <summary>
        /// All of the current Instant Message and Presence events
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationEvent> InstantMessageAndPresenceEvents
        {
            // Lazy read-only wrapper over the combined instant message and presence list.
            get
            {
                if (readOnlyInstantMessageAndPresenceEvents == null)
                    readOnlyInstantMessageAndPresenceEvents = new ReadOnlyObservableCollection<CommunicationEvent>(instantMessageAndPresenceEvents);
                return readOnlyInstantMessageAndPresenceEvents;
            }
        }

        #endregion Public Member properties

        #region Public Methods

        /// <summary>
        /// Caches for the read-only wrappers; each stays null until its property is first read.
        /// </summary>
        private ReadOnlyObservableCollection<CommunicationEvent> readOnlyEvents;
        private ReadOnlyObservableCollection<CommunicationEvent> readOnlyConversationHistoryEvents;
        private ReadOnlyObservableCollection<CommunicationEvent> readOnlyInstantMessageConversationHistoryEvents;
        private ReadOnlyObservableCollection<CommunicationEvent> readOnlyVoiceConversationHistoryEvents;
        private ReadOnlyObservableCollection<CommunicationEvent> readOnlyVoiceMailEvents;
        private ReadOnlyObservableCollection<CommunicationEvent> readOnlyIncomingPresenceSubscriptionEvents;
        private ReadOnlyObservableCollection<CommunicationEvent> readOnlyInstantMessageAndPresenceEvents;

        /// <summary>
        /// Retrieves the event with the given id from the local cache, logging an error
        /// when no such event exists
        /// </summary>
        /// <param name="eventId">the id of the event in the local cache</param>
        /// <returns></returns>
        private CommunicationEvent GetEventOrLogFailure(string eventId)
        {
            // Linear search of the master events list; null means the id is unknown, which is
            // logged as an error and passed back to the caller.
            CommunicationEvent commEvent = GetEventById(eventId);

            if (commEvent == null)
            {
                log.Error("Event has referenced an unknown CommunicationEventId:" + eventId);
            }

            return commEvent;
        }

        /// <summary>
        /// Retrieves the participant, by attempting to look it up in the collection of
        /// participants for the given ConversationHistoryEvent
        /// </summary>
        /// <param name="eventId">the id of the event in the local cache</param>
        /// <param name="participantId">the participant id of the specific participant in the event</param>
        /// <returns></returns>
        private HistoricalParticipant GetParticipantOrLogFailure(string eventId, string participantId)
        {
            // Resolves the event first; an unknown event id yields null and a logged error without
            // any participant lookup.
            CommunicationEvent commEvent = GetEventOrLogFailure(eventId);

            // Delegates to the overload below once the event is found, so both overloads share the
            // same null and logging rules.
            return null == commEvent ? null : GetParticipantOrLogFailure(commEvent, participantId);
        }

        /// <summary>
        /// Retrieves the participant, by attempting to look it up in the collection of
        /// participants for the given ConversationHistoryEvent
        /// </summary>
        /// <param name="commEvent"></param>
        /// <param name="participantId">the participant id of the specific participant in the event</param>
        /// <returns></returns>
        private HistoricalParticipant GetParticipantOrLogFailure(CommunicationEvent commEvent, string participantId)
        {
            // A null participantId is not treated as an error: the method returns null and logs
            // nothing, while a non-null id that the event does not know is logged and also returns
            // null.
            HistoricalParticipant historicalParticipant = null;
            if (participantId != null)
            {
                historicalParticipant = commEvent.GetParticipantByParticipantId(participantId);
                if (historicalParticipant == null)
                {
                    log.Error("Event with EventId:" + commEvent.EventId + " has referenced a participant using ParticipantId:" + participantId +
                        " which does not exist in the event");
                }
            }

            return historicalParticipant;
        }

        /// <summary>
        /// To create a list of EventIDs from the given list of events.
        /// </summary>
        /// <param name="commEvents">List of communication events</param>
        private string[] CreateListOfEventIDs(IList<CommunicationEvent> commEvents)
        {
            // A null input list gives null rather than an empty array; null entries in the list
            // are skipped, so for example three events with one null entry give a two-element
            // array.
            string[] eventIds = null;

            if (commEvents != null)
            {
                List<string> eIds = new List<string>();
                foreach (CommunicationEvent comEvent in commEvents)
                {
                    if (comEvent != null)
                    {
                        eIds.Add(comEvent.EventId);
                    }
                }
                // The result keeps the input order of the non-null events.
                eventIds = new string[eIds.Count];
                eIds.CopyTo(eventIds);
            }

            return eventIds;
        }


        /// <summary>
        /// Mark the given events as read
        /// </summary>
        /// <param name="commEvents">the events to mark</param>
        public void MarkAsRead(IList<CommunicationEvent> commEvents)
        {
            // commEvents must not be null and must not contain null entries, since the loop reads
            // Read from each one. Only events not yet read are sent, so for example a list of
            // three events with one already read sends two ids.
            List<string> eIds = new List<string>();

            foreach (CommunicationEvent comEvent in commEvents)
            {
                if (!comEvent.Read)
                {
                    eIds.Add(comEvent.EventId);
                }
            }

            // The id array is built before the lambda, so the lambda captures a fixed array and
            // later changes to the caller's list do not affect what is sent. An empty list still
            // calls MarkEventsRead with an empty array.
            string[] eventIds = new string[eIds.Count];
            eIds.CopyTo(eventIds);

            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {
                try
                {
                    // Only the request is sent here; the local Read flags change when the adaptor
                    // reports the events as modified and
                    // OnCommunicationHistoryAdaptorEventsModified updates them.
                    client.host.CommunicationHistoryAdaptor.MarkEventsRead(eventIds);
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    // Adaptor failures are turned into client errors through RunWithAccess on this
                    // object's dispatcher; exceptions of other types are not caught here.
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        client.AddError(new Error(ErrorType.MarkEventReadFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Mark the given events as unread
        /// </summary>
        /// <param name="commEvents">the events to mark</param>
        public void MarkAsUnread(IList<CommunicationEvent> commEvents)
        {
            // Mirror of MarkAsRead: only events currently marked Read are sent, so unread events
            // in the list are skipped.
            List<string> eIds = new List<string>();

            foreach (CommunicationEvent comEvent in commEvents)
            {
                if (comEvent.Read)
                {
                    eIds.Add(comEvent.EventId);
                }
            }

            string[] eventIds = new string[eIds.Count];
            eIds.CopyTo(eventIds);

            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {               
                try
                {
                    // Local state is not changed here; it follows the adaptor's later modified
                    // notification.
                    client.host.CommunicationHistoryAdaptor.MarkEventsUnread(eventIds);
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        // Failure is reported with the unread-specific error type.
                        client.AddError(new Error(ErrorType.MarkEventUnreadFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Delete the given events
        /// </summary>
        /// <param name="commEvents">the events to delete</param>
        public void Delete(IList<CommunicationEvent> commEvents)
        {
            // Only events not already deleted are sent to the adaptor; already-deleted events are
            // skipped.
            List<string> eIds = new List<string>();

            foreach (CommunicationEvent comEvent in commEvents)
            {
                if (!comEvent.Deleted)
                {
                    eIds.Add(comEvent.EventId);
                }
            }

            // As in the other actions, an empty selection still reaches the adaptor as an empty id
            // array.
            string[] eventIds = new string[eIds.Count];
            eIds.CopyTo(eventIds);

            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {  
                try
                {
                    // The event stays in every local collection; its Deleted flag changes through
                    // the modified notification, and updateCounters then leaves it out of the
                    // unread counts.
                    client.host.CommunicationHistoryAdaptor.DeleteEvents(eventIds);
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        client.AddError(new Error(ErrorType.DeleteEventFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Undelete the given events
        /// </summary>
        /// <param name="commEvents">the events to undelete</param>
        public void Undelete(IList<CommunicationEvent> commEvents)
        {
            // Only events currently marked Deleted are sent, so restoring a mix of deleted and
            // live events touches only the deleted ones.
            List<string> eIds = new List<string>();

            foreach (CommunicationEvent comEvent in commEvents)
            {
                if (comEvent.Deleted)
                {
                    eIds.Add(comEvent.EventId);
                }
            }
            string[] eventIds = new string[eIds.Count];
            eIds.CopyTo(eventIds);

            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {  
                try
                {
                    // Restored state arrives back through the modified notification like the other
                    // actions.
                    client.host.CommunicationHistoryAdaptor.UndeleteEvents(eventIds);
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        client.AddError(new Error(ErrorType.UndeleteEventFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Purges the given events
        /// </summary>
        /// <param name="commEvents">the events to purge, </param>
        public void Purge(IList<CommunicationEvent> commEvents)
        {
            // Unlike Delete, no flag is checked: every event in the list has its id sent, whether
            // or not it is already deleted.
            List<string> eIds = new List<string>();

            foreach (CommunicationEvent comEvent in commEvents)
            {
                eIds.Add(comEvent.EventId);
            }
            string[] eventIds = new string[eIds.Count];
            eIds.CopyTo(eventIds);

            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {  
                try
                {
                    // Events leave the local collections only when the adaptor raises
                    // OnEventsPurged, handled by OnCommunicationHistoryAdaptorEventsPurged.
                    client.host.CommunicationHistoryAdaptor.PurgeEvents(eventIds);
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        // Purge failures are reported with the DeleteEventFailed error type.
                        client.AddError(new Error(ErrorType.DeleteEventFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Empty the trash can
        /// </summary>
        public void PurgeDeletedEvents()
        {
            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {  
                // No ids are sent; the adaptor itself decides which deleted events go, and the
                // local removal again arrives through the purged notification.
                try
                {
                    client.host.CommunicationHistoryAdaptor.PurgeDeletedEvents();
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        client.AddError(new Error(ErrorType.DeleteEventFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Empty the trash can of a specific type of event
        /// </summary>
        /// <param name="type">the type of event to empty from the trash,
        /// note, it can only be a recording type or use-all</param>
        public void PurgeDeletedEventsByType(CommunicationEventType type)
        {
            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {  
                // The local event type is mapped to the adaptor's type by
                // CommunicationEvent.Convert before the call; the type rules are those stated in
                // the parameter note above.
                try
                {
                    client.host.CommunicationHistoryAdaptor.PurgeDeletedEventsByType(CommunicationEvent.Convert(type));
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        client.AddError(new Error(ErrorType.DeleteEventsByTypeFailed, e));
                    });
                }
            });
        }

        #endregion Public Methods

        #region Events from Communication History Adaptor

        #region OnCommunicationHistoryAdaptorEventsAdded

        /// <summary>
        /// Notifications may arrive from the adaptor at any time, so the work is queued on this
        /// object's dispatcher at Background priority before any collection is touched.
        /// </summary>
        private void OnCommunicationHistoryAdaptorEventsAdded(object sender, CommunicationHistoryEventsAddedEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, DispatcherPriority.Background, () =>
            {
                log.Info("Processing CommunicationHistoryAdaptorEventsAdded");
                // Events arriving when the client is not in the Started state are dropped, not
                // queued, and the counters are not updated either.
                if (client.State != ServicesClientState.Started)
                {
                    return;
                }

                if (e.HistoryEvents != null)
                {
                    CommunicationEvent commEvent;
                    foreach (Event ev in e.HistoryEvents)
                    {
                        // An id that is already known is treated as an update rather than a
                        // duplicate, so a repeated add notification never creates a second copy of
                        // the same event.
                        commEvent = GetEventById(ev.eventId);
                        if (commEvent == null)
                        {
                            // Convert picks the concrete subclass, and AddEvent places the new
                            // object in the matching filtered lists and extends the presence watch
                            // list if watching.
                            commEvent = CommunicationEvent.Convert(ev, client);
                            AddEvent(commEvent);
                        }
                        else
                        {
                            // The existing object is updated in place, so bindings that hold it
                            // see the change; new remote participants may now need a presence
                            // watch.
                            commEvent.Update(ev);
                            UpdatePresenceWatchList(commEvent);
                        }

                        // refresh the NonActiveConversationHistoryEvents
                        NonActiveConversationHistoryEvents.View.Refresh();
                    }
                }
                else
                {
                    log.Warn("Received OnCommunicationHistoryAdaptorEventsAdded with no events");
                }
                // Counters are recomputed once for the whole batch after every event has been
                // applied, and also when the batch was null.
                updateCounters();
            });
        }

        #endregion OnCommunicationHistoryAdaptorEventsAdded

        #region OnCommunicationHistoryAdaptorEventsModified

        /// <summary>
        /// Handles changes to existing events, and also adds events it has not seen before, using
        /// the same dispatcher and state rules as the added handler.
        /// </summary>
        private void OnCommunicationHistoryAdaptorEventsModified(object sender, CommunicationHistoryEventsModifiedEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, DispatcherPriority.Background, () =>
            {
                log.Info("Processing CommunicationHistoryAdaptorEventModified Event");
                if (client.State != ServicesClientState.Started)
                {
                    return;
                }

                if (e.HistoryEvents != null)
                {
                    CommunicationEvent commEvent;
                    bool convoActive;
                    foreach (Event ev in e.HistoryEvents)
                    {
                        // An unknown id is added as a new event; in that case
                        // ConversationCompleted is not raised even if the event is already
                        // non-active.
                        commEvent = GetEventById(ev.eventId);
                        if (commEvent == null)
                        {
                            commEvent = CommunicationEvent.Convert(ev, client);
                            AddEvent(commEvent);
                        }
                        else
                        {
                            // Activity is captured before Update because the comparison needs the
                            // old and new values. For example, Active before and any other
                            // activity after raises ConversationCompleted; non-active before and
                            // after, or Active before and after, raises nothing.
                            convoActive = false;
                            // If this is a conversation event and it was previously active, we need to indicate when the conversation
                            // transitions to a non-active state for the first time, meaning we will only invoke this once.
                            if (commEvent is ConversationHistoryEvent && ((ConversationHistoryEvent)commEvent).Activity == CommunicationEventActivity.Active)
                            {
                                convoActive = true;
                            }
                            // Update must come after the activity check above and before the check
                            // below; swapping them would compare the new activity with itself.
                            commEvent.Update(ev);
                            UpdatePresenceWatchList(commEvent);
                            if (commEvent is ConversationHistoryEvent)
                            {
                                if (convoActive && ((ConversationHistoryEvent)commEvent).Activity != CommunicationEventActivity.Active)
                                {
                                    // Fire the ConversationCompleted Event
                                    if (ConversationCompleted != null)
                                    {
                                        // Handlers run on the dispatcher inside this loop, before
                                        // the view refresh and before updateCounters for this
                                        // batch.
                                        ConversationCompleted(this, new ConversationCompletedEventArgs((ConversationHistoryEvent)commEvent));
                                    }
                                }
                            }
                        }

                        // refresh the NonActiveConversationHistoryEvents
                        NonActiveConversationHistoryEvents.View.Refresh();
                    }
                }
                else
                {
                    log.Warn("Received OnCommunicationHistoryAdaptorEventsModified with no events");
                }
                // Read and Deleted may have changed, so unread counts are rebuilt from the master
                // list after the batch.
                updateCounters();
            });
        }

        #endregion OnCommunicationHistoryAdaptorEventsModified

        #region OnCommunicationHistoryAdaptorEventsPurged

        /// <summary>
        /// No client state check is made here, unlike the add and modify handlers, so purges are
        /// applied in any state.
        /// </summary>
        private void OnCommunicationHistoryAdaptorEventsPurged(object sender, CommunicationHistoryEventsPurgedEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, DispatcherPriority.Background, () =>
            {
                log.Info("Processing CommunicationHistoryAdaptorEventPurged Event");
                if (null != e.EventIds)
                {
                    CommunicationEvent commEvent;
                    foreach (string eId in e.EventIds)
                    {
                        // An unknown id is logged twice, once as an error by GetEventOrLogFailure
                        // and once as a warning below, and is otherwise skipped.
                        commEvent = GetEventOrLogFailure(eId);
                        if (null != commEvent)
                        {
                            // Takes the event out of the master list and every filtered list it
                            // belongs to; the presence watch list is left as it is.
                            RemoveEvent(commEvent);
                        }
                        else
                        {
                            log.Warn("Received OnCommunicationHistoryAdaptorEventsPurged with eventId= " + eId + ", cannot find event");
                        }

                        // refresh the NonActiveConversationHistoryEvents
                        NonActiveConversationHistoryEvents.View.Refresh();
                    }
                }
                else
                {
                    log.Warn("Received OnCommunicationHistoryAdaptorEventsPurged with no events");
                }
                // Totals drop by the number of events actually removed.
                updateCounters();
            });
        }

        #endregion OnCommunicationHistoryAdaptorEventsPurged

        #region OnCommunicationHistoryAdaptorError

        /// <summary>
        /// Adaptor errors become client errors on the dispatcher; the local event store is left
        /// unchanged.
        /// </summary>
        private void OnCommunicationHistoryAdaptorError(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.ErrorEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing CommunicationHistoryAdaptorError Event - Code:" + e.ErrorCode);
                client.AddError(new Error(ErrorType.CommunicationHistoryAdaptor, e));
            });
        }

        #endregion OnCommunicationHistoryAdaptorError

        #region OnCommunicationHistoryAdaptorCapabilitiesUpdated

        /// <summary>
        /// Capabilities are merged into the existing capabilities object rather than replaced, so
        /// bindings to Capabilities keep working.
        /// </summary>
        private void OnCommunicationHistoryAdaptorCapabilitiesUpdated(object sender, CommunicationHistoryCapabilitiesUpdatedEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing CommunicationHistoryAdaptorCapabilitiesUpdated Event - Code:" + e.Capabilities);

                Capabilities.Update(e.Capabilities);
            });
        }

        #endregion OnCommunicationHistoryAdaptorCapabilitiesUpdated

        #region OnCommunicationHistoryAdaptorSnapshot

        /// <summary>
        /// A snapshot replaces the whole local store. Capabilities are updated, every collection is
        /// cleared, and if the snapshot reports any events a background load fetches them in pages.
        /// </summary>
        private void OnCommunicationHistoryAdaptorSnapShot(object sender, CommunicationHistorySnapShotEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing CommunicationHistorySnapShot");

                Capabilities.Update(e.Capabilities);

                // Only conversation and voice mail totals are summed, as unsigned values; for
                // example 30 conversations and 5 voice mails start a load of 35 events.
                uint totalEvents = e.EventCounts.conversationTotal + e.EventCounts.voiceMailTotal;

                // Clearing first means events from before the snapshot never survive it, even if
                // the background load fails or is cancelled.
                DisposeAllEvents();

                if (totalEvents > 0)
                {
                    // LoadEvents only queues the work, so this handler returns before any event is
                    // fetched.
                    LoadEvents(totalEvents);
                }
                // Runs right after the clear, so counts drop to zero and then rise as each loaded
                // page calls updateCounters.
                updateCounters();
            });
        }

        #endregion OnCommunicationHistoryAdaptorSnapshot

        #region OnCommunicationHistoryAdaptorInstantMessageTranscriptsRetrieved
        /// <summary>
        /// Transcript lines are applied only when the event id is known and belongs to a
        /// conversation; otherwise the notification is dropped after the lookup failure is logged.
        /// </summary>
        private void OnCommunicationHistoryAdaptorInstantMessageTranscriptsRetrieved(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.InstantMessageTranscriptsRetrievedEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                CommunicationEvent commEvent = GetEventOrLogFailure(e.EventId);
                if (commEvent != null && commEvent is ConversationHistoryEvent)
                {
                    try
                    {
                        // Each message is matched to a participant of the same event; a null or
                        // unknown participant id passes null as the participant, with the unknown
                        // case logged.
                        foreach (InstantMessageData instantMessageData in e.InstantMessageTranscripts)
                        {
                            HistoricalParticipant participant = GetParticipantOrLogFailure(commEvent, instantMessageData.participantId);
                            ((ConversationHistoryEvent)commEvent).ProcessTranscriptMessage(instantMessageData, participant);
                        }
                    }
                    finally
                    {
                        ((ConversationHistoryEvent)commEvent).FireConversationMessagesUpdated();
                    }
                }
            });
        }
        #endregion

        #endregion Events from Communication History Adaptor

        #region VoiceMail Adaptor

        #region VoiceMailAdaptorCapabilitiesUpdated

        /// <summary>
        /// Voice mail capabilities are merged into the same Capabilities object used for
        /// communication history, so one object reflects both adaptors.
        /// </summary>
        private void OnVoiceMailAdaptorCapabilitiesUpdated(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailCapabilitiesUpdatedEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing VoiceMailAdaptorCapabilitiesUpdated Event - Code:" + e.Capabilities);

                Capabilities.Update(e.Capabilities);
            });
        }

        #endregion VoiceMailAdaptorCapabilitiesUpdated

        #region VoiceMailAdaptorSnapshot

        /// <summary>
        /// A voice mail snapshot only refreshes capabilities; voice mail events themselves come
        /// through the communication history snapshot and paged load.
        /// </summary>
        private void OnVoiceMailSnapshot(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailSnapshotEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing VoiceMailSnapshot Event - Code:" + e.Capabilities);
                Capabilities.Update(e.Capabilities);
            });
        }

        #endregion VoiceMailAdaptorSnapshot

        #region VoiceMailAdaptorError

        /// <summary>
        /// Reported with the voice mail error type so it can be told apart from communication
        /// history errors.
        /// </summary>
        private void OnVoiceMailAdaptorError(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.ErrorEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing VoiceMailAdaptorError Event - Code:" + e.ErrorCode);

                // Create an error and add it to the system errors
                client.AddError(new Error(ErrorType.VoiceMailAdaptor, e));
            });
        }

        #endregion VoiceMailAdaptorError

        #region VoiceMailMessagePlayer
        /// <summary>
        /// Player notifications carry capabilities as well, so both the capabilities object and the
        /// shared message player are updated from the same event on the dispatcher.
        /// </summary>
        private void OnVoiceMailMessagePlayer(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailMessagePlayerEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing VoiceMailMessagePlayer Event");

                Capabilities.Update(e.Capabilities);

                MessagePlayer.Update(e);
            });
        }
        #endregion

        #region OnVoiceMailAdaptorMessagePlayerVolumeChanged

        /// <summary>
        /// The adaptor's volume is checked by CoerceVolumeLevel and then applied inside
        /// RunNonLocalUpdate on the services client.
        /// </summary>
        private void OnVoiceMailAdaptorMessagePlayerVolumeChanged(object sender, Calranex.Uc.Clients.Common.ServiceAdaptors.Events.VoiceMailMessagePlayerVolumeUpdatedEventArgs e)
        {
            DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
            {
                log.Info("Processing VoiceMailMessagePlayerVolumeChanged Event - VolumeLevel:" + e.Volume);
                client.RunNonLocalUpdate(() =>
                    MessagePlayer.Volume = CoerceVolumeLevel(e.Volume));
            });
        }

        /// <summary>
        /// Values below zero or above 256 are logged as errors and replaced by 0; for example -1
        /// and 300 both give 0, while 128 is returned unchanged.
        /// </summary>
        private int CoerceVolumeLevel(int volumeLevel)
        {
            if (0 > volumeLevel || volumeLevel > 256)
            {
                log.Error("VoiceMailAdaptor: Volume set to an invalid value. ");
                return 0;
            }
            return volumeLevel;
        }

        #endregion

        /// <summary>
        /// Adds delta to the player's current volume and clamps the sum to the range 0 to 255; for
        /// example 5 with delta -10 gives -5, which is stored and returned as 0. The clamped value
        /// is also the return value.
        /// </summary>
        public int ChangeVolumeLevel(int delta)
        {
            int vol = MessagePlayer.Volume;
            vol += delta;
            if (vol < 0)
            {
                vol = constMinimumVolume;
            }
            else if (vol > constMaximumVolume)
            {
                vol = constMaximumVolume;
            }

            MessagePlayer.Volume = vol;

            return vol;
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// To retrieve the event by id from the valid event list
        /// </summary>
        /// <param name="eventId">event id</param>
        /// <returns></returns>
        public CommunicationEvent GetEventById(string eventId)
        {
            // A linear scan in insertion order, so lookups cost time in proportion to the number
            // of loaded events; the first match wins.
            foreach (CommunicationEvent ev in events)
            {
                // The stored event's id is the receiver of Equals, so a null argument simply finds
                // nothing.
                if (ev.EventId.Equals(eventId))
                {
                    // Event found
                    return ev;
                }
            }

            // Not Found
            return null;
        }

        /// <summary>
        /// Watch the presence of all participants of all communication events, or stop watching the presence of all participants
        /// </summary>
        /// <param name="watch">whether we want to watch or stop watching</param>
        public void WatchEventParticpantsPresence(Boolean watch)
        {
            // Does nothing while the presence adaptor wrapper is not started, and leaves watching
            // unchanged, so a later call can still switch watching on.
            if (client.Functions.PresenceAdaptorWrapper.Started)
            {
                // A repeated request for the current state is ignored, so calling with true twice
                // does not rebuild the list or send a second watch request.
                if (watch && !watching)
                {
                    watching = true;
                    watchedContacts.Clear();
                    // Collects each distinct non-null contact among the remote participants of
                    // every loaded event; a contact present in several events is added once.
                    foreach (CommunicationEvent e in events)
                    {
                        foreach (HistoricalParticipant p in e.RemoteParticipants)
                        {
                            if (p.Contact != null && !watchedContacts.Contains(p.Contact))
                            {
                                watchedContacts.Add(p.Contact);
                            }
                        }
                    }
                    // The whole list is sent in one WatchPresence call.
                    client.ContactManager.WatchPresence(
                            watchedContacts, true);
                }
                else if (!watch && watching)
                {
                    // The same list that was watched is passed with false before being cleared, so
                    // exactly those contacts are released.
                    watching = false;
                    client.ContactManager.WatchPresence(
                            watchedContacts, false);
                    watchedContacts.Clear();
                }
            }
        }

        /// <summary>
        /// Called for every added or updated event; it only acts while presence is started and
        /// watching is on.
        /// </summary>
        internal void UpdatePresenceWatchList(CommunicationEvent commEvent)
        {
            if (client.Functions.PresenceAdaptorWrapper.Started && watching)
            {
                List<Contact> newWatches = new List<Contact>();
                foreach (HistoricalParticipant p in commEvent.RemoteParticipants)
                {
                    // Contacts already watched, or already queued from an earlier participant of
                    // the same event, are skipped, so each contact is watched once.
                    if (p.Contact != null && !watchedContacts.Contains(p.Contact) && !newWatches.Contains(p.Contact))
                    {
                        newWatches.Add(p.Contact);
                    }
                }
                watchedContacts.AddRange(newWatches);
                // Called even when newWatches is empty, which sends an empty list to the contact
                // manager.
                client.ContactManager.WatchPresence(newWatches, true);
            }
        }

        /// <summary>
        /// Gathers the non-empty room URIs of instant message conversations, duplicates included,
        /// and asks the adaptor which rooms still exist.
        /// </summary>
        public void RefreshAllRoomAvailability()
        {
            List<string> roomUris = new List<string>();
            foreach (ConversationHistoryEvent eventItem in InstantMessageConversationHistoryEvents)
            {
                if (!string.IsNullOrEmpty(eventItem.RoomUri))
                {
                    roomUris.Add(eventItem.RoomUri);
                }
            }
            RefreshRoomAvailability(roomUris);
        }

        /// <summary>
        /// The adaptor query runs through RunWithoutAccess, and the resulting flags are written
        /// back on the dispatcher through RunWithAccess.
        /// </summary>
        internal void RefreshRoomAvailability(List<string> roomUris)
        {
            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {
                try
                {
                    // Find all the rooms that exist on the server and set them accordingly
                    string[] availableRoomUris = client.host.InstantMessageAdaptor.DoesChatRoomExist(roomUris.ToArray());

                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        // Check all the chat rooms to see if they still exist
                        foreach (ConversationHistoryEvent eventItem in InstantMessageConversationHistoryEvents)
                        {
                            // Every instant message conversation is set, not only those whose URIs
                            // were queried. For example, with rooms A and B queried and only A
                            // returned, A's events become available while B's events and events
                            // without a room become unavailable.
                            if (eventItem.RoomUri != null && availableRoomUris != null && availableRoomUris.Contains(eventItem.RoomUri))
                            {
                                eventItem.RoomAvailable = true;
                            }
                            else
                            {
                                eventItem.RoomAvailable = false;
                            }
                        }
                    });
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        client.AddError(new Error(ErrorType.DoesChatRoomExistFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Asks whether the given room may be destroyed and copies the answer to every instant
        /// message conversation that uses that room URI.
        /// </summary>
        internal void RefreshRoomDestroyable(string roomUri)
        {
            // Until we implement all the possiblie synch fucntions, we need
            // to run these methods on the application thread
            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, () =>
            {
                try
                {
                    bool roomDestroyable = client.host.InstantMessageAdaptor.IsDestroyChatRoomAllowed(roomUri);

                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {

                        // Update every chat room event with the given uri
                        foreach (ConversationHistoryEvent eventItem in InstantMessageConversationHistoryEvents)
                        {
                            // Matching is by exact string equality; events with no room URI are
                            // skipped.
                            if (eventItem.RoomUri != null && eventItem.RoomUri.Equals(roomUri))
                            {
                                eventItem.RoomDestroyable = roomDestroyable;
                            }
                        }
                    });
                }
                catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException e)
                {
                    DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                    {
                        // Create an error and add it to the system errors
                        client.AddError(new Error(ErrorType.IsDestroyChatRoomAllowedFailed, e));
                    });
                }
            });
        }

        #region Adding and Removing Communication Event

        /// <summary>
        /// This methods adds an event to all collections that contain the given communication event.
        /// </summary>
        /// <param name="commEvent">CommunicationEvent to add</param>
        internal void AddEvent(CommunicationEvent commEvent)
        {
            // Every event goes into the master list first, even when its type is unknown and it is
            // put in no filtered list.
            events.Add(commEvent);
            // The type checks run in order; a conversation event can go into the instant message
            // list, the voice list, both, or neither, depending on IsIMEvent and IsVoiceEvent.
            if (commEvent is ConversationHistoryEvent)
            {
                conversationHistoryEvents.Add(commEvent);
                if (((ConversationHistoryEvent)commEvent).IsIMEvent())
                {
                    instantMessageConversationHistoryEvents.Add(commEvent);
                    instantMessageAndPresenceEvents.Add(commEvent);
                }
                if (((ConversationHistoryEvent)commEvent).IsVoiceEvent())
                {
                    voiceConversationHistoryEvents.Add(commEvent);
                }
            }
            else if (commEvent is VoiceMailEvent)
            {
                voiceMailEvents.Add(commEvent);
            }
            else if (commEvent is IncomingPresenceSubscriptionEvent)
            {
                incomingPresenceSubscriptionEvents.Add(commEvent);
                instantMessageAndPresenceEvents.Add(commEvent);
            }
            else
            {
                log.Warn("Added CommunicationEvent which is not of any known subclass");
            }

            // New remote participants join the presence watch list when watching is on.
            UpdatePresenceWatchList(commEvent);
        }

        /// <summary>
        /// This methods removes an event from all the collections that contain the given communication event.
        /// </summary>
        /// <param name="commEvent">CommunicationEvent to remove</param>
        internal void RemoveEvent(CommunicationEvent commEvent)
        {
            // Removal picks collections by the event's current IsIMEvent and IsVoiceEvent answers,
            // so it matches AddEvent's placement only while those answers have not changed since
            // the event was added.
            events.Remove(commEvent);
            if (commEvent is ConversationHistoryEvent)
            {
                conversationHistoryEvents.Remove(commEvent);
                if (((ConversationHistoryEvent)commEvent).IsIMEvent())
                {
                    instantMessageConversationHistoryEvents.Remove(commEvent);
                    instantMessageAndPresenceEvents.Remove(commEvent);
                }
                if (((ConversationHistoryEvent)commEvent).IsVoiceEvent())
                {
                    voiceConversationHistoryEvents.Remove(commEvent);
                }
            }
            else if (commEvent is VoiceMailEvent)
            {
                voiceMailEvents.Remove(commEvent);
            }
            else if (commEvent is IncomingPresenceSubscriptionEvent)
            {
                incomingPresenceSubscriptionEvents.Remove(commEvent);
                instantMessageAndPresenceEvents.Remove(commEvent);
            }
            else
            {
                // The event has still been taken out of the master list above.
                log.Warn("Removed CommunicationEvent which is not of any known subclass");
            }
        }

        #endregion

        /// <summary>
        /// Only the voice conversation, conversation and voice mail lists are cleared here; in the
        /// snapshot path DisposeAllEvents has already cleared all of them.
        /// </summary>
        internal void LoadEvents(uint totalEvents)
        {
            voiceConversationHistoryEvents.Clear();
            conversationHistoryEvents.Clear();
            voiceMailEvents.Clear();

            // Fetching runs on a thread-pool thread so it does not block the dispatcher; each page
            // is handed back to the dispatcher for conversion.
            System.Threading.ThreadPool.QueueUserWorkItem(
                (stateInfo) =>
                {
                    try
                    {
                        // Paging works by offset, for example with 25 events: pages at offsets 0,
                        // 10 and 20, the last returning 5 events, after which offset reaches 25
                        // and the loop ends.
                        int offset = 0;  // Initial index of first event we want to retrieve.
                        
                        // Maximum number of events we want to retrieve in each fetch.
                        int limit = 10; 

                        // In case total number of existing events < 10, 
                        // just fetch them in 1 fetch. 
                        if (totalEvents < limit)
                            limit = (int)totalEvents;         

                        // Written inside dispatcher callbacks and read on this worker thread after
                        // each callback, to stop the loop once the client is no longer running.
                        bool loggedOut = false;

                        while (offset < totalEvents)
                        {
                            // The host is checked again on every page, so a host removed between
                            // pages ends the load.
                            if (client != null && client.host != null)
                            {
                                log.Info("Fetching Communication Events from offset " + offset + " with limit of " + limit);

                                Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Event[] adaptorEvents = null;

                                // The client state is checked on the dispatcher before each fetch,
                                // so no request is sent for a client that is stopping or whose
                                // history adaptor wrapper has stopped.
                                DispatcherExtensions.RunWithAccess(this.Dispatcher, true, DispatcherPriority.Background, () =>
                                    {
                                        if (client == null || !client.Functions.CommunicationHistoryAdaptorWrapper.Started || client.State != ServicesClientState.Started)
                                        {
                                            loggedOut = true;
                                        }
                                    });

                                // Cascading of unregister and logout can deadlock on a lock held by another thread.  Bail out if this has happened.
                                if (loggedOut)
                                {
                                    log.Debug("Unregister or Logout detected before calling getEvents - cancelling event loading.");
                                    break;
                                }

                                // This blocking call runs on the worker thread, outside the
                                // dispatcher.
                                adaptorEvents = client.host.CommunicationHistoryAdaptor.GetEvents(offset,
                                    limit);

                                // GetEvent may return a null, so simply assign it to an empty array to avoid exception
                                if (adaptorEvents == null)
                                {
                                    adaptorEvents = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Event[0];
                                }

                                // The same state check is repeated after the fetch, since the
                                // client may have stopped while the call was running; in that case
                                // the page is discarded instead of being added.
                                DispatcherExtensions.RunWithAccess(this.Dispatcher, true, DispatcherPriority.Background, () =>
                                {
                                    if (client != null && client.Functions.CommunicationHistoryAdaptorWrapper.Started && client.State == ServicesClientState.Started)
                                    {
                                        ConvertEvents(adaptorEvents);
                                    }
                                    else
                                    {
                                        loggedOut = true;
                                    }
                                });
                                
                                // Cascading of unregister and logout can deadlock on a lock held by another thread.  Bail out if this has happened.
                                if (loggedOut)
                                {
                                    log.Debug("Unregister or Logout detected after calling getEvents - cancelling event loading.");
                                    break;
                                }

                                // No more events are available, so stop fetching.
                                if (adaptorEvents.Length == 0)
                                {
                                    log.Debug("No further events returned - stopping event loading.");
                                    break;
                                }

                                // Move on to next fetch.
                                offset += adaptorEvents.Length;
                            
                            }
                            else
                            {
                                log.Debug("Unregister detected - cancelling event loading.");
                                break;
                            }
                        }
                        // Fetched and loaded counts can differ because ConvertEvents skips events
                        // that were already known.
                        log.Info("Total Events Fetched: " + offset +  "Total Events Loaded" + events.Count);
                    }
                    catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException ae)
                    {
                        // Only adaptor exceptions are caught and turned into a client error;
                        // events loaded before the failure stay in the collections.
                        DispatcherExtensions.RunWithAccess(this.Dispatcher, () =>
                        {
                            client.AddError(new Error(ErrorType.LoadCommunicationEventsError, ae));
                        });
                    }
                });
        }

        /// <summary>
        /// Runs on the dispatcher for each fetched page, adding events not yet known and
        /// recomputing the counters once per page.
        /// </summary>
        private void ConvertEvents(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Event[] adaptorEvents)
        {
            try
            {
                log.Info("Loading " + adaptorEvents.Length + " events");

                CommunicationEvent commEvent;
                foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Event evtItem in adaptorEvents)
                {
                    // An event that already exists, for example one pushed by an added
                    // notification while loading, is left as it is and not updated from the page.
                    commEvent = GetEventById(evtItem.eventId);
                    if (commEvent == null)
                    {
                        // Only events created here are flagged as preloaded, which separates them
                        // from events that arrived through adaptor notifications.
                        commEvent = CommunicationEvent.Convert(evtItem, client);

                        // This event has been preloaded, not pushed by a communication event adaptor notification 
                        commEvent.Preloaded = true;
                        log.Info("Adding valid Event [" + commEvent.EventId + "]");

                        
                            // Places the event in the matching filtered lists and extends the
                            // presence watch list if watching.
                            AddEvent(commEvent);
                    }
                }

                // Update the counters
                updateCounters();
                log.Info(events.Count + " events loaded");
            }
            catch (Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions.AdaptorException ae)
            {
                // A conversion failure drops the rest of the page; the paging loop continues with
                // the next page.
                client.AddError(new Error(ErrorType.LoadCommunicationEventsError, ae));
            }
        }

        /// <summary>
        /// To update the count of events
        /// </summary>
        private void updateCounters()
        {
            // Unread means neither Read nor Deleted, so deleted events are counted in the totals
            // but never in the unread counts.
            int unreadEvents = 0;
            int unreadConversationHistoryEvents = 0;
            int unreadVoiceConversationHistoryEvents = 0;
            int unreadIMconversationHistoryEvents = 0;
            int unreadVoiceMailEvents = 0;
            int unreadIncomingPresenceSubscriptionEvents = 0;
            int unreadInstantMessageAndPresenceEvents = 0;

            foreach (CommunicationEvent ev in events)
            {
                // Count all unread events
                if (!ev.Read && !ev.Deleted)
                {
                    unreadEvents++;

                    // One unread instant message conversation increases four counters: unread
                    // events, unread conversations, unread instant message conversations and
                    // unread instant message and presence events. A conversation that is both
                    // instant message and voice also increases the voice counter.
                    if (ev is ConversationHistoryEvent)
                    {
                        ConversationHistoryEvent convoEvent = (ConversationHistoryEvent)ev;
                        if (convoEvent.IsIMEvent())
                        {
                            unreadIMconversationHistoryEvents++;
                            unreadInstantMessageAndPresenceEvents++;
                        }
                        if (convoEvent.IsVoiceEvent())
                        {
                            unreadVoiceConversationHistoryEvents++;
                        }
                        unreadConversationHistoryEvents++;
                    }
                    else if (ev is VoiceMailEvent)
                    {
                        unreadVoiceMailEvents++;
                    }
                    else if (ev is IncomingPresenceSubscriptionEvent)
                    {
                        unreadIncomingPresenceSubscriptionEvents++;
                        unreadInstantMessageAndPresenceEvents++;
                    }
                }
            }


            // Totals come straight from the collection sizes, so they include read and deleted
            // events.
            EventCounts.TotalEvents = events.Count;
            EventCounts.TotalConversationHistoryEvents = conversationHistoryEvents.Count;
            EventCounts.TotalVoiceConversationEvents = voiceConversationHistoryEvents.Count;
            EventCounts.TotalInstantMessageConversationEvents = instantMessageConversationHistoryEvents.Count;
            EventCounts.TotalVoiceMailEvents = voiceMailEvents.Count;
            EventCounts.TotalIncomingPresenceSubscriptions = incomingPresenceSubscriptionEvents.Count;
            EventCounts.TotalInstantMessageAndPresenceEvents = instantMessageAndPresenceEvents.Count;
            // Every property is written on each call, so the counts always reflect the full master
            // list rather than the change that triggered the call.
            EventCounts.UnreadEvents = unreadEvents;
            EventCounts.UnreadConversationHistoryEvents = unreadConversationHistoryEvents;
            EventCounts.UnreadVoiceMailEvents = unreadVoiceMailEvents;
            EventCounts.UnreadIMConversations = unreadIMconversationHistoryEvents;
            EventCounts.UnreadVoiceConversations = unreadVoiceConversationHistoryEvents;
            EventCounts.UnreadIncomingPresenceSubscriptions = unreadIncomingPresenceSubscriptionEvents;
            EventCounts.UnreadInstantMessageAndPresenceEvents = unreadInstantMessageAndPresenceEvents;
        }

        /// <summary>
        /// Clears the master list and all six filtered lists, leaving the store empty; watched
        /// contacts and presence watching are not changed.
        /// </summary>
        internal void DisposeAllEvents()
        {
            events.Clear();
            voiceConversationHistoryEvents.Clear();
            instantMessageConversationHistoryEvents.Clear();
            conversationHistoryEvents.Clear();
            voiceMailEvents.Clear();
            instantMessageAndPresenceEvents.Clear();
            incomingPresenceSubscriptionEvents.Clear();
        }

        #endregion
    }
}
