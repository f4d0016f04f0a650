/*
 * Wraps one communication-history record from an adaptor service in a WPF dependency object whose
 * read-only dependency properties the UI can bind to. The static Convert methods pick a concrete
 * subclass by event type, and its constructor calls Update. Update copies the id, local time,
 * duration, subject, flags, participants and activity from the adaptor record, and raises
 * PropertyChanged only when a later Update changes Deleted, Read or Activity. There are two
 * parallel overloads with the same logic: one for records from the service-client namespace and
 * one for records from the callback-listener namespace. Delete, Undelete, Purge, MarkAsRead and
 * MarkAsUnread each send a one-id request to the host's history adaptor through dispatcher
 * helpers, report adaptor failures to the client as errors, and leave the local flags for the next
 * Update to change.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
using AdaptorCommunicationHistoryService = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService;
using ConvCommunicationHistoryService = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

using System.Threading;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Abstract base for history events; concrete instances come from the static Convert methods,
    /// chosen by the adaptor's event type. Instances order themselves by EventId through
    /// IComparable.
    /// </summary>
    [Serializable()]
    public abstract class CommunicationEvent : DependencyObject, INotifyPropertyChanged, IComparable
    {
        /// <summary>
        /// Logger keyed to the declaring type, which resolves to CommunicationEvent because this
        /// runs in the static initializer.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Events
        /// <summary>
        /// Raised by NotifyPropertyChanged with the single name "CommunicationEvent" rather than
        /// once per property; the individual values already notify bindings as dependency
        /// properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Each property is registered read-only: SetValue needs the private key, so only this
        /// class's setters can write it, while the public DependencyProperty field is what GetValue
        /// and bindings use.
        /// </summary>
        private static readonly DependencyPropertyKey EventIdPropertyKey = DependencyProperty.RegisterReadOnly(
            "EventId", typeof(string), typeof(CommunicationEvent), new UIPropertyMetadata(null));

        public static readonly DependencyProperty EventIdProperty = EventIdPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey SubjectPropertyKey = DependencyProperty.RegisterReadOnly(
            "Subject", typeof(String), typeof(CommunicationEvent), new UIPropertyMetadata(null));

        public static readonly DependencyProperty SubjectProperty = SubjectPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey TimePropertyKey = DependencyProperty.RegisterReadOnly(
            "Time", typeof(DateTime), typeof(CommunicationEvent), new UIPropertyMetadata(default(DateTime)));

        public static readonly DependencyProperty TimeProperty = TimePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DurationPropertyKey = DependencyProperty.RegisterReadOnly(
            "Duration", typeof(TimeSpan), typeof(CommunicationEvent), new UIPropertyMetadata(TimeSpan.Zero));

        public static readonly DependencyProperty DurationProperty = DurationPropertyKey.DependencyProperty;

        /// <summary>
        /// Defaults to LastYear until Update computes the real group from Time.
        /// </summary>
        private static readonly DependencyPropertyKey EventTimeGroupPropertyKey = DependencyProperty.RegisterReadOnly(
            "EventTimeGroup", typeof(CommunicationEventTimeGroup), typeof(CommunicationEvent), new UIPropertyMetadata(CommunicationEventTimeGroup.LastYear));

        public static readonly DependencyProperty EventTimeGroupProperty = EventTimeGroupPropertyKey.DependencyProperty;

        /// <summary>
        /// Defaults to Missed until Update converts the adaptor's activity.
        /// </summary>
        private static readonly DependencyPropertyKey EventActivityPropertyKey = DependencyProperty.RegisterReadOnly(
            "EventActivity", typeof(CommunicationEventActivity), typeof(CommunicationEvent), new UIPropertyMetadata(CommunicationEventActivity.Missed));

        public static readonly DependencyProperty EventActivityProperty = EventActivityPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey PreloadedPropertyKey = DependencyProperty.RegisterReadOnly(
            "Preloaded", typeof(bool), typeof(CommunicationEvent), new UIPropertyMetadata(false, null));

        public static readonly DependencyProperty PreloadedProperty = PreloadedPropertyKey .DependencyProperty;

        private static readonly DependencyPropertyKey ReadPropertyKey = DependencyProperty.RegisterReadOnly(
            "Read", typeof(bool), typeof(CommunicationEvent), new UIPropertyMetadata(false, null));

        public static readonly DependencyProperty ReadProperty = ReadPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DeletedPropertyKey = DependencyProperty.RegisterReadOnly(
            "Deleted", typeof(bool), typeof(CommunicationEvent), new UIPropertyMetadata(false, null));

        public static readonly DependencyProperty DeletedProperty = DeletedPropertyKey.DependencyProperty;

        /// <summary>
        /// The registered default is null; every constructor assigns a fresh collection before
        /// Update runs, because Update clears and refills it.
        /// </summary>
        private static readonly DependencyPropertyKey AllParticipantsPropertyKey = DependencyProperty.RegisterReadOnly(
            "AllParticipants", typeof(SortableObservableCollection<HistoricalParticipant>), typeof(CommunicationEvent), new UIPropertyMetadata(null));

        public static readonly DependencyProperty AllParticipantsProperty = AllParticipantsPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey LocalParticipantPropertyKey = DependencyProperty.RegisterReadOnly(
            "LocalParticipant", typeof(HistoricalParticipant), typeof(CommunicationEvent), new UIPropertyMetadata(null));

        public static readonly DependencyProperty LocalParticipantProperty = LocalParticipantPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey PriorityPropertyKey = DependencyProperty.RegisterReadOnly(
            "Priority", typeof(CommunicationEventPriority), typeof(CommunicationEvent), new UIPropertyMetadata(CommunicationEventPriority.Normal));

        public static readonly DependencyProperty PriorityProperty = PriorityPropertyKey.DependencyProperty;
        #endregion

        #region Public Properties

        /// <summary>
        /// Get the unique identifier for this communication event.
        /// </summary>
        public string EventId
        {
            get
            {
                return (string)GetValue(EventIdProperty);
            }
            // Only Update writes the id; a non-null EventId is how Update tells a refresh apart
            // from the first fill.
            private set
            {
                SetValue(EventIdPropertyKey, value);
            }
        }

        /// <summary>
        /// Get the string value of the subject line for the event if any.
        /// Would be 'subject' for mail, 'title' for meetings, for conversations 
        /// this may be the name of the first remote participant or the groups name.
        /// </summary>
        public string Subject
        {
            get
            {
                return (string)GetValue(SubjectProperty);
            }
            private set
            {
                SetValue(SubjectPropertyKey, value);
            }
        }

        /// <summary>
        /// Get the time the event took place.
        /// NOTE - this is in local time not UTC.
        /// </summary>
        public DateTime Time
        {
            get
            {
                return (DateTime)GetValue(TimeProperty);
            }
            private set
            {
                SetValue(TimePropertyKey, value);
            }
        }

        /// <summary>
        /// Get the duration of the event in TimeSpan resolution 
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return (TimeSpan)GetValue(DurationProperty);
            }
            private set
            {
                SetValue(DurationPropertyKey, value);
            }
        }

        /// <summary>
        /// Get the time group this event belongs to, useful for grouping or sorting events by time.
        /// </summary>
        public CommunicationEventTimeGroup TimeGroup
        {
            // Computed by Update from Time at that moment and not recomputed as the clock moves,
            // so an event grouped as Today stays Today until the next Update.
            get
            {
                return (CommunicationEventTimeGroup)GetValue(EventTimeGroupProperty);
            }
            private set
            {
                SetValue(EventTimeGroupPropertyKey, value);
            }
        }

        /// <summary>
        /// Get the type of activity performed in this communication event.
        /// </summary>
        public CommunicationEventActivity Activity
        {
            get
            {
                return (CommunicationEventActivity)GetValue(EventActivityProperty);                
            }
            // Update assigns this last, after the participants, from the adaptor's activity;
            // subclasses may also set it.
            protected set
            {
                SetValue(EventActivityPropertyKey, value);
            }
        }

        /// <summary>
        /// Get whether or not this event was pre-loaded by the underlying host.
        /// </summary>
        public bool Preloaded
        {
            get
            {
                return (bool)GetValue(PreloadedProperty);
            }
            // Update does not set this, so it stays false unless other code in the assembly sets
            // it.
            internal set
            {
                SetValue(PreloadedPropertyKey, value);
            }
        }

        /// <summary>
        /// Get whether or not this communication event was read by the user.
        /// </summary>
        public bool Read
        {
            get
            {
                return (bool)GetValue(ReadProperty);
            }
            internal set
            {
                SetValue(ReadPropertyKey, value);
            }
        }

        /// <summary>
        /// Get whether or not this communication event was deleted.
        /// </summary>
        public bool Deleted
        {
            get
            {
                return (bool)GetValue(DeletedProperty);
            }
            // Within this class only Update writes this flag; Delete and Undelete do not change it
            // locally.
            internal set
            {
                SetValue(DeletedPropertyKey, value);
            }
        }

        /// <summary>
        /// Get an observable list of all participants in this communication event including the local user.
        /// </summary>
        public SortableObservableCollection<HistoricalParticipant> AllParticipants
        {
            get
            {
                return (SortableObservableCollection<HistoricalParticipant>)GetValue(AllParticipantsProperty);
            }
            // Code inside the assembly may replace the collection, but Update keeps the same
            // instance and only clears and refills it, so bindings to it see Clear and Add
            // changes.
            internal set
            {
                SetValue(AllParticipantsPropertyKey, value);
            }
        }

        /// <summary>
        /// Get a read only observable list of all the remote participants in this communication event.
        /// </summary>
        protected ObservableCollection<HistoricalParticipant> remoteParticipants = new ObservableCollection<HistoricalParticipant>();

        /// <summary>
        /// Created on first access and then kept. It wraps remoteParticipants itself, so it
        /// reflects Update's changes to that list. Reassigning remoteParticipants after this getter
        /// has run would leave the wrapper on the old list.
        /// </summary>
        private ReadOnlyObservableCollection<HistoricalParticipant> readOnlyRemoteParticipants;
        public ReadOnlyObservableCollection<HistoricalParticipant> RemoteParticipants
        {
            get
            {
                if (readOnlyRemoteParticipants == null)
                    readOnlyRemoteParticipants = new ReadOnlyObservableCollection<HistoricalParticipant>(remoteParticipants);
                return readOnlyRemoteParticipants;
            }
        }

        /// <summary>
        /// Get the local participant in this communication event.
        /// </summary>
        public HistoricalParticipant LocalParticipant
        {
            get
            {
                return (HistoricalParticipant)GetValue(LocalParticipantProperty);
            }
            // Replaced with a new HistoricalParticipant on each Update; the same object is also
            // the first item of AllParticipants.
            private set
            {
                SetValue(LocalParticipantPropertyKey, value);
            }
        }

        /// <summary>
        /// Update does not set this, so it keeps the registered default Normal unless a subclass
        /// assigns it through the protected setter.
        /// </summary>
        public CommunicationEventPriority Priority
        {
            get
            {
                return (CommunicationEventPriority)GetValue(PriorityProperty);
            }
            protected set
            {
                SetValue(PriorityPropertyKey, value);
            }
        }

        #endregion

        #region Internal Variables
        /// <summary>
        /// Host access for the adaptor calls and for error reporting. The parameterless constructor
        /// leaves it null, so Delete, Undelete, Purge and the mark methods need one of the other
        /// constructors. Update passes this value to every HistoricalParticipant.
        /// </summary>
        protected ServicesClient client;
        #endregion Internal Variables

        #region Constructors

        /// <summary>
        /// Creates only the participant collection. EventId stays null, so the first later Update
        /// counts as an initial fill and raises no PropertyChanged.
        /// </summary>
        protected CommunicationEvent()
        {
            AllParticipants = new SortableObservableCollection<HistoricalParticipant>();
        }

        /// <summary>
        /// The client must be stored before Update, because Update passes it to each
        /// HistoricalParticipant. AllParticipants must exist before Update, because Update clears
        /// it.
        /// </summary>
        protected CommunicationEvent(Event adaptorEvent, ServicesClient client)
        {
            AllParticipants = new SortableObservableCollection<HistoricalParticipant>();
            this.client = client;
            Update(adaptorEvent);
        }

        /// <summary>
        /// Same sequence as the other adaptor constructor, for the callback-listener event type.
        /// </summary>
        protected CommunicationEvent(AdaptorCommunicationHistoryService.Event adaptorEvent, ServicesClient client)
        {
            AllParticipants = new SortableObservableCollection<HistoricalParticipant>();
            this.client = client;
            Update(adaptorEvent);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Overwrites every field from the service-client record. The old Deleted, Read and
        /// Activity are captured first, but only when EventId is already set, meaning this is a
        /// refresh. The final check raises PropertyChanged("CommunicationEvent") only if one of
        /// those three changed. Example: a refresh where only Read goes from false to true raises
        /// it once; a refresh that changes only Subject raises nothing here.
        /// </summary>
        internal virtual void Update(Event adaptorEvent)
        {
            bool notify = false;
            bool notifyDeleted = false;
            bool notifyRead = false;
            // All is only a placeholder; it is never compared while notify stays false.
            CommunicationEventActivity notifyActivity = CommunicationEventActivity.All;
            if (EventId != null)
            {
                notify = true;
                notifyDeleted = Deleted;
                notifyRead = Read;
                notifyActivity = Activity;
            }
            EventId = adaptorEvent.eventId.ToString();
            //timestamp is in milliseconds since 1970-1-1 00:00:00 UTC.
            Time = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(adaptorEvent.timestamp).ToLocalTime();
            // Time was just built from the epoch value: the 1970 DateTime has an unspecified kind,
            // which ToLocalTime treats as UTC. Example: timestamp 86,400,000 gives 1970-01-02
            // 00:00 UTC, shifted to the machine's time zone. The group is then computed from that
            // local value.
            TimeGroup = GetEventTimeGroup(Time);
            // duration is read as milliseconds, so 90,000 gives 00:01:30.
            Duration = TimeSpan.FromMilliseconds(adaptorEvent.duration);
            Subject = adaptorEvent.subject;
            Deleted = adaptorEvent.deleted;
            Read = adaptorEvent.read;

            // The same collection instance is cleared and refilled rather than replaced. The local
            // participant is always added first, so it sits at index 0 ahead of any remote ones.
            AllParticipants.Clear();
            LocalParticipant = new HistoricalParticipant(adaptorEvent.localParticipant, this.client);
            // The initiator is matched by participant id, and a participant with a null id is
            // never marked. If the local participant and a remote one share the initiator id, both
            // are marked.
            if ((LocalParticipant.ParticipantId != null) && (LocalParticipant.ParticipantId.Equals(adaptorEvent.initiatorParticipantId)))
                LocalParticipant.IsInitiator = true;

            AllParticipants.Add(LocalParticipant);

            remoteParticipants.Clear();
            HistoricalParticipant remoteParticipant;
            // A null remote list leaves the event with only the local participant.
            if (adaptorEvent.remoteParticipants != null)
                foreach (ConvCommunicationHistoryService.Participant r in adaptorEvent.remoteParticipants)
                {
                    remoteParticipant = new HistoricalParticipant(r, this.client);
                    if ((remoteParticipant.ParticipantId != null) && (remoteParticipant.ParticipantId.Equals(adaptorEvent.initiatorParticipantId)))
                        remoteParticipant.IsInitiator = true;

                    // Each remote participant goes into both lists, in the adaptor's order.
                    remoteParticipants.Add(remoteParticipant);
                    AllParticipants.Add(remoteParticipant);
                }
            // An activity outside the five mapped values throws ArgumentException, after the other
            // fields have already been overwritten.
            Activity = Convert(adaptorEvent.eventActivity);

            // Compares against the values captured before the overwrite.
            if (notify)
                if ((Deleted != notifyDeleted) || (Read != notifyRead) || (Activity != notifyActivity))
                    NotifyPropertyChanged("CommunicationEvent");
        }

        /// <summary>
        /// Same steps as the service-client overload, for the callback-listener record; a change to
        /// one overload needs the same change in the other.
        /// </summary>
        internal virtual void Update(AdaptorCommunicationHistoryService.Event adaptorEvent)
        {
            bool notify = false;
            bool notifyDeleted = false;
            bool notifyRead = false;
            CommunicationEventActivity notifyActivity = CommunicationEventActivity.All;
            if (EventId != null)
            {
                notify = true;
                notifyDeleted = Deleted;
                notifyRead = Read;
                notifyActivity = Activity;
            }
            EventId = adaptorEvent.eventId.ToString();
            //timestamp is in milliseconds since 1970-1-1 00:00:00 UTC.
            Time = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(adaptorEvent.timestamp).ToLocalTime();
            TimeGroup = GetEventTimeGroup(Time);
            Duration = TimeSpan.FromMilliseconds(adaptorEvent.duration);
            Subject = adaptorEvent.subject;
            Deleted = adaptorEvent.deleted;
            Read = adaptorEvent.read;

            AllParticipants.Clear();
            LocalParticipant = new HistoricalParticipant(adaptorEvent.localParticipant, this.client);
            if ((LocalParticipant.ParticipantId != null) && (LocalParticipant.ParticipantId.Equals(adaptorEvent.initiatorParticipantId)))
                LocalParticipant.IsInitiator = true;

            AllParticipants.Add(LocalParticipant);

            remoteParticipants.Clear();
            HistoricalParticipant remoteParticipant;
            if (adaptorEvent.remoteParticipants != null)
                foreach (AdaptorCommunicationHistoryService.Participant r in adaptorEvent.remoteParticipants)
                {
                    remoteParticipant = new HistoricalParticipant(r, this.client);
                    if ((remoteParticipant.ParticipantId != null) && (remoteParticipant.ParticipantId.Equals(adaptorEvent.initiatorParticipantId)))
                        remoteParticipant.IsInitiator = true;

                    remoteParticipants.Add(remoteParticipant);
                    AllParticipants.Add(remoteParticipant);
                }
            Activity = Convert(adaptorEvent.eventActivity);

            if (notify)
                if ((Deleted != notifyDeleted) || (Read != notifyRead) || (Activity != notifyActivity))
                    NotifyPropertyChanged("CommunicationEvent");
        }

        /// <summary>
        /// Raises PropertyChanged when any handler is attached; Update is its only caller in this
        /// class.
        /// </summary>
        protected virtual void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// This method deletes a communication event from the data source. If the communication event has already been
        /// marked as deleted then this this method will do nothing.
        /// </summary>
        public void Delete()
        {
            // The guard uses the local Deleted flag, which changes only on a later Update, so
            // calling Delete twice before then sends two delete requests.
            if (!Deleted)
            {
                // The id is copied to a local so the delegate needs no dependency-property read,
                // which WPF allows only on the object's own dispatcher thread.
                String eventId = EventId;

                // The adaptor call is handed to RunWithoutAccess on this object's dispatcher. If
                // it throws AdaptorException, the error is added to the client through
                // RunWithAccess. Other exception types are not caught here.
                Dispatcher.RunWithoutAccess(new ThreadStart(delegate()
                {
                    try
                    {
                        // The adaptor takes an array of ids, so a one-element array is built for
                        // this event.
                        client.host.CommunicationHistoryAdaptor.DeleteEvents(new String[] { eventId });
                    }
                    catch (AdaptorException ae)
                    {
                        Dispatcher.RunWithAccess(
                         delegate()
                         {
                             client.AddError(new Error(ErrorType.DeleteEventFailed, ae));
                         });
                    }
                }));
            }
        }

        /// <summary>
        /// This method undeletes a communication event from the data source. If the communication event is not deleted 
        /// then this this method will do nothing.
        /// </summary>
        public void Undelete()
        {
            // Mirrors Delete: only an event that is locally marked deleted sends the request, and
            // Deleted is left for a later Update to change.
            if (Deleted)
            {
                String eventId = EventId;

                Dispatcher.RunWithoutAccess(new ThreadStart(delegate()
                {
                    try
                    {
                        client.host.CommunicationHistoryAdaptor.UndeleteEvents(new String[] { eventId });
                    }
                    catch (AdaptorException ae)
                    {
                        Dispatcher.RunWithAccess(
                         delegate()
                         {
                             client.AddError(new Error(ErrorType.UndeleteEventFailed, ae));
                         });
                    }
                }));
            }
        }

        /// <summary>
        /// Unlike the other actions, Purge has no local-state guard and always sends the request,
        /// even for an event not marked deleted.
        /// </summary>
        public void Purge()
        {
            String eventId = EventId;

            DispatcherExtensions.RunWithoutAccess(this.Dispatcher, new ThreadStart(delegate()
            {
                try
                {
                    client.host.CommunicationHistoryAdaptor.PurgeEvents(new String[] { eventId });
                }
                catch (AdaptorException ae)
                {
                    // Failures map to PurgeEventFailed, which keeps them distinct from delete
                    // failures in the client's error list.
                    DispatcherExtensions.RunWithAccess(this.Dispatcher,
                        delegate()
                        {
                            client.AddError(new Error(ErrorType.PurgeEventFailed, ae));
                        });
                }
            }));
        }

        /// <summary>
        /// This method marks a communication event read in the data source. If the communication event is already 
        /// marked as read then this this method will do nothing.
        /// </summary>
        public void MarkAsRead()
        {
            // Skipped when the event is already read; Read itself changes only when Update brings
            // the new adaptor state.
            if (!Read)
            {
                String eventId = EventId;

                Dispatcher.RunWithoutAccess(new ThreadStart(delegate()
                {
                    try
                    {
                        client.host.CommunicationHistoryAdaptor.MarkEventsRead(new String[] { eventId });
                    }
                    catch (AdaptorException ae)
                    {
                        Dispatcher.RunWithAccess(
                         delegate()
                         {
                             client.AddError(new Error(ErrorType.MarkEventReadFailed, ae));
                         });
                    }
                }));
            }
        }

        /// <summary>
        /// This method marks a communication event unread in the data source. If the communication event is already 
        /// marked as unread then this this method will do nothing.
        /// </summary>
        public void MarkAsUnread()
        {
            // Only an event that is currently read sends the unread request; failure is reported
            // as MarkEventUnreadFailed.
            if (Read)
            {
                String eventId = EventId;

                Dispatcher.RunWithoutAccess(new ThreadStart(delegate()
                {
                    try
                    {
                        client.host.CommunicationHistoryAdaptor.MarkEventsUnread(new String[] { eventId });
                    }
                    catch (AdaptorException ae)
                    {
                        Dispatcher.RunWithAccess(
                         delegate()
                         {
                             client.AddError(new Error(ErrorType.MarkEventUnreadFailed, ae));
                         });
                    }
                }));
            }
        }

        /// <summary>
        /// This method returns the remote participant by participant id
        /// </summary>
        public HistoricalParticipant GetParticipantByParticipantId(String participantId)
        {
            // Requires LocalParticipant, which Update sets. The local participant is checked
            // first, then the remote ones in list order, and the first id match wins. A null or
            // unknown participantId returns null.
            if ((LocalParticipant.ParticipantId != null) && (LocalParticipant.ParticipantId.Equals(participantId)))
                return LocalParticipant;

            foreach (HistoricalParticipant p in RemoteParticipants)
                if ((p.ParticipantId != null) && (p.ParticipantId.Equals(participantId)))
                    return p;

            return null;
        }
        #endregion Internal Methods

        #region Private Methods
        #endregion Private Methods

        #region Static Members
        /// <summary>
        /// Chooses the subclass from the service-client event type. Only conversation, voicemail
        /// and incoming presence subscription are handled; any other type, including MEETING,
        /// throws ArgumentException.
        /// </summary>
        internal static CommunicationEvent Convert(Event adaptorEvent, ServicesClient client)
        {
            switch (adaptorEvent.eventType)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventType.CONVERSATION:
                    return new ConversationHistoryEvent(adaptorEvent, client);
                case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventType.VOICEMAIL:
                    return new VoiceMailEvent(adaptorEvent, client);
                case Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.EventType.INCOMING_PRESENCE_SUBSCRIPTION:
                    return new IncomingPresenceSubscriptionEvent(adaptorEvent, client);
            }
            throw new ArgumentException("Unsupported adaptor event type for CommunicationEvent");
        }

        /// <summary>
        /// Same mapping for the callback-listener event type.
        /// </summary>
        internal static CommunicationEvent Convert(AdaptorCommunicationHistoryService.Event adaptorEvent, ServicesClient client)
        {
            switch (adaptorEvent.eventType)
            {
                case AdaptorCommunicationHistoryService.EventType.CONVERSATION:
                    return new ConversationHistoryEvent(adaptorEvent, client);
                case AdaptorCommunicationHistoryService.EventType.VOICEMAIL:
                    return new VoiceMailEvent(adaptorEvent, client);
                case AdaptorCommunicationHistoryService.EventType.INCOMING_PRESENCE_SUBSCRIPTION:
                    return new IncomingPresenceSubscriptionEvent(adaptorEvent, client);
            }
            throw new ArgumentException("Unsupported adaptor event type for CommunicationEvent");
        }


        /// <summary>
        /// Converts in array order into a new collection. An empty array gives an empty collection.
        /// A single unsupported event type throws, and no partial result is returned.
        /// </summary>
        internal static ObservableCollection<CommunicationEvent> Convert(Event[] adaptorEvents, ServicesClient client)
        {
            ObservableCollection<CommunicationEvent> communicationEvents = new ObservableCollection<CommunicationEvent>();
            foreach (Event adaptorEvent in adaptorEvents)
                communicationEvents.Add(Convert(adaptorEvent, client));
            return communicationEvents;
        }

        /// <summary>
        /// Maps the five listener activities one to one. CommunicationEventActivity.All is never
        /// produced, and any other value throws.
        /// </summary>
        public static CommunicationEventActivity Convert(AdaptorCommunicationHistoryService.EventActivity adaptorEventActivity)
        {
            switch (adaptorEventActivity)
            {
                case AdaptorCommunicationHistoryService.EventActivity.MISSED:
                    return CommunicationEventActivity.Missed;
                case AdaptorCommunicationHistoryService.EventActivity.PLACED:
                    return CommunicationEventActivity.Placed;
                case AdaptorCommunicationHistoryService.EventActivity.RECEIVED:
                    return CommunicationEventActivity.Received;
                case AdaptorCommunicationHistoryService.EventActivity.ACTIVE:
                    return CommunicationEventActivity.Active;
                case AdaptorCommunicationHistoryService.EventActivity.INACTIVE:
                    return CommunicationEventActivity.Inactive;
            }
            throw new ArgumentException("Unsupported adaptor media sub type");
        }

        /// <summary>
        /// Same mapping for the service-client activity, used by the matching Update overload.
        /// </summary>
        public static CommunicationEventActivity Convert(ConvCommunicationHistoryService.EventActivity adaptorEventActivity)
        {
            switch (adaptorEventActivity)
            {
                case ConvCommunicationHistoryService.EventActivity.MISSED:
                    return CommunicationEventActivity.Missed;
                case ConvCommunicationHistoryService.EventActivity.PLACED:
                    return CommunicationEventActivity.Placed;
                case ConvCommunicationHistoryService.EventActivity.RECEIVED:
                    return CommunicationEventActivity.Received;
                case ConvCommunicationHistoryService.EventActivity.ACTIVE:
                    return CommunicationEventActivity.Active;
                case ConvCommunicationHistoryService.EventActivity.INACTIVE:
                    return CommunicationEventActivity.Inactive;
            }
            throw new ArgumentException("Unsupported adaptor media sub type");
        }

        /// <summary>
        /// Works in the reverse direction, from the client's event type to the service-client
        /// EventType, and unlike the event Convert methods it includes Meeting. Values with no case
        /// throw ArgumentException.
        /// </summary>
        public static EventType Convert(CommunicationEventType eventType)
        {
            switch (eventType)
            {
                case CommunicationEventType.Conversation:
                    return EventType.CONVERSATION;
                case CommunicationEventType.Meeting:
                    return EventType.MEETING;
                case CommunicationEventType.Voicemail:
                    return EventType.VOICEMAIL;
                case CommunicationEventType.IncomingPresenceSubscription:
                    return EventType.INCOMING_PRESENCE_SUBSCRIPTION;
            }
            throw new ArgumentException("Unsupported adaptor event type");
        }

        /// <summary>
        /// Buckets a local time against today, testing in this order: same date; the day before or
        /// after within the same year; for the same month, the weekday, last or next week, or
        /// earlier or later this month; last, next, earlier or later month within the year; and
        /// finally last or next year. Example: today is Wednesday the 15th. An event on Monday the
        /// 13th gives days = -2, inside this week, so Monday. The 8th gives -7, LastWeek. The 2nd
        /// gives -13, EarlierThisMonth.
        /// </summary>
        private CommunicationEventTimeGroup GetEventTimeGroup(DateTime time)
        {            
            if (DateTime.Today.Date.Equals(time.Date))
                return CommunicationEventTimeGroup.Today;
            // Yesterday and Tomorrow compare DayOfYear within a single year, so 31 December seen
            // on 1 January falls through to LastYear.
            if ((DateTime.Today.DayOfYear - 1 == time.DayOfYear) && (DateTime.Today.Year == time.Year))
                return CommunicationEventTimeGroup.Yesterday;
            if ((DateTime.Today.DayOfYear + 1 == time.DayOfYear) && (DateTime.Today.Year == time.Year))
                return CommunicationEventTimeGroup.Tomorrow;

            if (DateTime.Today.Year == time.Year)
            {
                if (DateTime.Today.Month == time.Month)
                {
                    // Only dates in the current month reach the week checks, so a date in last
                    // week that lies in the previous month is grouped as LastMonth. days is the
                    // signed day-of-month difference, negative for the past.
                    int days = time.Day - DateTime.Today.Day;
                    
                    if (isThisWeek(time, days))
                    {
                        if (DayOfWeek.Monday.Equals(time.DayOfWeek))
                            return CommunicationEventTimeGroup.Monday;
                        if (DayOfWeek.Tuesday.Equals(time.DayOfWeek))
                            return CommunicationEventTimeGroup.Tuesday;
                        if (DayOfWeek.Wednesday.Equals(time.DayOfWeek))
                            return CommunicationEventTimeGroup.Wednesday;
                        if (DayOfWeek.Thursday.Equals(time.DayOfWeek))
                            return CommunicationEventTimeGroup.Thursday;
                        if (DayOfWeek.Friday.Equals(time.DayOfWeek))
                            return CommunicationEventTimeGroup.Friday;
                        if (DayOfWeek.Saturday.Equals(time.DayOfWeek))
                            return CommunicationEventTimeGroup.Saturday;
                        if (DayOfWeek.Sunday.Equals(time.DayOfWeek))
                            return CommunicationEventTimeGroup.Sunday;
                    }
                    if (isLastWeek(time, days))
                        return CommunicationEventTimeGroup.LastWeek;
                    if (isNextWeek(time, days))
                        return CommunicationEventTimeGroup.NextWeek;
                    // days cannot be zero here, because the same date has already returned Today.
                    if (days < 0)
                        return CommunicationEventTimeGroup.EarlierThisMonth;
                    if (days > 0)
                        return CommunicationEventTimeGroup.LaterThisMonth;
                }

                // In January, December of the previous year never reaches this test; it fails the
                // same-year check and becomes LastYear.
                if (DateTime.Today.Month - 1 == time.Month)
                    return CommunicationEventTimeGroup.LastMonth;
                if (DateTime.Today.Month + 1 == time.Month)
                    return CommunicationEventTimeGroup.NextMonth;
                   
                if (DateTime.Today.Month > time.Month)
                    return CommunicationEventTimeGroup.EarlierThisYear;

                if (DateTime.Today.Month < time.Month)
                    return CommunicationEventTimeGroup.LaterThisYear;
            }

            if (DateTime.Today.Year > time.Year)
                return CommunicationEventTimeGroup.LastYear;
            if (DateTime.Today.Year < time.Year)
                return CommunicationEventTimeGroup.NextYear;

            return CommunicationEventTimeGroup.Unknown;
        }


        /// <summary>
        /// Treats the week as Monday to Sunday. For each weekday, days may range from minus the
        /// number of days since Monday up to the number of days left until Sunday. Example: on
        /// Thursday the range is -3 (Monday) to 3 (Sunday).
        /// </summary>
        private bool isThisWeek(DateTime time, int days)
        {
            // within the range
            if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Monday))
            {
                if ((days <= 6) && (days >= 0))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Tuesday))
            {
                if ((days <= 5) && (days >= -1))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Wednesday))
            {
                if ((days <= 4) && (days >= -2))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Thursday))
            {
                if ((days <= 3) && (days >= -3))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Friday))
            {
                if ((days <= 2) && (days >= -4))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Saturday))
            {
                if ((days <= 1) && (days >= -5))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Sunday))
            {
                if ((days <= 0) && (days >= -6))
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// On Monday, days -7 to -3 count as last week. Each later weekday moves both ends down by
        /// one, reaching -11 to -7 on Friday. On Saturday and Sunday no date counts as last week.
        /// </summary>
        private bool isLastWeek(DateTime time, int days)
        {
            if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Monday))
            {
                if ((days <= -3) && (days >= -7))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Tuesday))
            {
                if ((days <= -4) && (days >= -8))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Wednesday))
            {
                if ((days <= -5) && (days >= -9))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Thursday))
            {
                if ((days <= -6) && (days >= -10))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Friday))
            {
                if ((days <= -7) && (days >= -11))
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// On Monday, days 7 to 11 count as next week. Each later weekday moves both ends down by
        /// one, reaching 3 to 7 on Friday. On Saturday and Sunday no date counts as next week.
        /// </summary>
        private bool isNextWeek(DateTime time, int days)
        {
            if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Monday))
            {
                if ((days >= 7) && (days <= 11))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Tuesday))
            {
                if ((days >= 6) && (days <= 10))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Wednesday))
            {
                if ((days >= 5) && (days <= 9))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Thursday))
            {
                if ((days >= 4) && (days <= 8))
                    return true;
                else
                    return false;
            }
            else if (DateTime.Today.DayOfWeek.Equals(DayOfWeek.Friday))
            {
                if ((days >= 3) && (days <= 7))
                    return true;
                else
                    return false;
            }
            return false;
        }
        #endregion Static Members


        /// <summary>
        /// Orders by the EventId string using culture-aware String.CompareTo, not numerically, so
        /// "10" sorts before "9". This event's EventId must be set. A null or
        /// non-CommunicationEvent argument throws ArgumentException.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is CommunicationEvent)
            {
                CommunicationEvent ce = (CommunicationEvent)obj;
                return this.EventId.CompareTo(ce.EventId);
            }
            else
                throw new ArgumentException("CommunicationEvent.CompareTo - object is not a CommunicationEvent");

        }

    }
}
