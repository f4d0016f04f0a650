namespace Calranex.Uc.CoreStandIn
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService;
    using Contacts = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService;

    /// <summary>
    /// The presence service: the user's own presence and its options, kept in memory. The derived
    /// presence is AVAILABLE, or AWAY while idle. The presence of the user's own contact is the
    /// state set by hand, else the derived one, sent as that contact's presence update; every other
    /// contact is UNAVAILABLE, as no one else is signed in to the stand-in.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class PresenceServiceStandIn : PresenceService
    {
        private const string ListenerName = "PresenceCallbackListener";
        private readonly object sync = new object();
        private readonly List<Listener.CustomPresenceState> customStates = new List<Listener.CustomPresenceState>();
        private Listener.PrivacyEntry[] privacyList = new Listener.PrivacyEntry[0];
        private bool companyAllowed = true;
        private bool allOthersAllowed = true;
        private Listener.PhonePresenceOptionType phonePresenceOption = Listener.PhonePresenceOptionType.WHEN_LOGGED_IN;
        private bool calendarIntegration;
        private string outOfOfficeStatus;
        private bool idle;
        private Listener.PresenceDetails manual;
        private readonly ContactServiceStandIn contacts;

        /// <summary>The contact service sends the presence of the contacts.</summary>
        internal PresenceServiceStandIn(ContactServiceStandIn contacts)
        {
            this.contacts = contacts;
        }

        public subscribeResponse subscribe(subscribeRequest request)
        {
            Session session = Core.Get(request.clientId);
            session.Subscribe("Presence", delegate
            {
                lock (sync)
                {
                    Listener.CustomPresenceState[] states = customStates.ToArray();
                    Listener.PrivacyEntry[] privacy = privacyList;
                    bool company = companyAllowed, others = allOthersAllowed, calendar = calendarIntegration;
                    Listener.PhonePresenceOptionType option = phonePresenceOption;
                    string outOfOffice = outOfOfficeStatus;
                    Listener.PresenceCapability[] capabilities = { Listener.PresenceCapability.BASIC_PRESENCE, Listener.PresenceCapability.ADVANCED_PRESENCE, Listener.PresenceCapability.SET_CALENDAR_INTEGRATION, Listener.PresenceCapability.PRESENCE_OPTIONS_CONFIG };
                    session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onPresenceSnapshot(sequenceNumber, session.ClientId, capabilities, states, privacy, company, others, option, calendar, outOfOffice));
                }
            });
            return new subscribeResponse();
        }

        public unsubscribeResponse unsubscribe(unsubscribeRequest request)
        {
            Core.Get(request.clientId).Unsubscribe("Presence");
            return new unsubscribeResponse();
        }

        /// <summary>Answers with the derived presence as it stands.</summary>
        public initializeResponse1 initialize(initializeRequest request)
        {
            Session session = Core.Get(request.initialize.clientId);
            Listener.PresenceDetails details = Derived();
            session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                (client, sequenceNumber) => client.onDerivedPresenceUpdated(sequenceNumber, session.ClientId, details));
            return Reply.Empty<initializeResponse1>();
        }

        public setPresenceResponse1 setPresence(setPresenceRequest request)
        {
            Core.Get(request.setPresence.clientId);
            Listener.PresenceDetails details = new Listener.PresenceDetails();
            details.presenceState = Copy.To<Listener.PresenceState>(request.setPresence.state);
            details.message = request.setPresence.message;
            details.onThePhone = Listener.PhoneState.UNKNOWN;
            details.isManual = true;
            lock (sync)
            {
                manual = details;
            }
            SendPresence();
            return Reply.Empty<setPresenceResponse1>();
        }

        public clearToDerivedPresenceResponse1 clearToDerivedPresence(clearToDerivedPresenceRequest request)
        {
            Core.Get(request.clearToDerivedPresence.clientId);
            lock (sync)
            {
                manual = null;
            }
            SendPresence();
            return Reply.Empty<clearToDerivedPresenceResponse1>();
        }

        public setIdleResponse1 setIdle(setIdleRequest request)
        {
            Core.Get(request.setIdle.clientId);
            lock (sync)
            {
                idle = request.setIdle.idle;
            }
            SendPresence();
            return Reply.Empty<setIdleResponse1>();
        }

        public createCustomPresenceStateResponse1 createCustomPresenceState(createCustomPresenceStateRequest request)
        {
            Core.Get(request.createCustomPresenceState.clientId);
            Listener.CustomPresenceState state = new Listener.CustomPresenceState();
            state.state = Copy.To<Listener.PresenceState>(request.createCustomPresenceState.state);
            state.message = request.createCustomPresenceState.message;
            lock (sync)
            {
                customStates.Add(state);
            }
            SendCustomStates();
            return Reply.Empty<createCustomPresenceStateResponse1>();
        }

        public removeCustomPresenceStateResponse1 removeCustomPresenceState(removeCustomPresenceStateRequest request)
        {
            Core.Get(request.removeCustomPresenceState.clientId);
            Listener.PresenceState state = Copy.To<Listener.PresenceState>(request.removeCustomPresenceState.state);
            lock (sync)
            {
                customStates.RemoveAll(s => s.state == state && s.message == request.removeCustomPresenceState.message);
            }
            SendCustomStates();
            return Reply.Empty<removeCustomPresenceStateResponse1>();
        }

        public setPrivacyListResponse1 setPrivacyList(setPrivacyListRequest request)
        {
            Core.Get(request.setPrivacyList.clientId);
            lock (sync)
            {
                privacyList = Copy.To<Listener.PrivacyEntry[]>(request.setPrivacyList.privacyList) ?? new Listener.PrivacyEntry[0];
                companyAllowed = request.setPrivacyList.companyAllowed;
                allOthersAllowed = request.setPrivacyList.allOthersAllowed;
            }
            SendPrivacyList();
            return Reply.Empty<setPrivacyListResponse1>();
        }

        public setCalendarIntegrationResponse1 setCalendarIntegration(setCalendarIntegrationRequest request)
        {
            Core.Get(request.setCalendarIntegration.clientId);
            bool enable = request.setCalendarIntegration.enable;
            lock (sync)
            {
                calendarIntegration = enable;
            }
            foreach (Session session in Core.Subscribed("Presence"))
            {
                session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onCalendarIntegrationUpdated(sequenceNumber, session.ClientId, enable));
            }
            return Reply.Empty<setCalendarIntegrationResponse1>();
        }

        public setPhonePresenceOptionResponse1 setPhonePresenceOption(setPhonePresenceOptionRequest request)
        {
            Core.Get(request.setPhonePresenceOption.clientId);
            Listener.PhonePresenceOptionType option = Copy.To<Listener.PhonePresenceOptionType>(request.setPhonePresenceOption.phonePresenceIntegrationType);
            lock (sync)
            {
                phonePresenceOption = option;
            }
            foreach (Session session in Core.Subscribed("Presence"))
            {
                session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onPhonePresenceOptionUpdated(sequenceNumber, session.ClientId, option));
            }
            return Reply.Empty<setPhonePresenceOptionResponse1>();
        }

        public enableOutOfOfficeResponse1 enableOutOfOffice(enableOutOfOfficeRequest request)
        {
            Core.Get(request.enableOutOfOffice.clientId);
            SetOutOfOffice(request.enableOutOfOffice.status);
            return Reply.Empty<enableOutOfOfficeResponse1>();
        }

        public disableOutOfOfficeResponse1 disableOutOfOffice(disableOutOfOfficeRequest request)
        {
            Core.Get(request.disableOutOfOffice.clientId);
            SetOutOfOffice(null);
            return Reply.Empty<disableOutOfOfficeResponse1>();
        }

        /// <summary>ALLOW and DENY put the contact in the privacy list, allowed or not; IGNORE changes nothing.</summary>
        public respondToSubscriptionRequestResponse1 respondToSubscriptionRequest(respondToSubscriptionRequestRequest request)
        {
            respondToSubscriptionRequest given = request.respondToSubscriptionRequest;
            Core.Get(given.clientId);
            if (given.response != SubscriptionResponse.IGNORE)
            {
                Listener.PrivacyEntry entry = new Listener.PrivacyEntry();
                entry.privacyEntryType = Listener.PrivacyEntryType.CONTACT_ID;
                entry.value = given.contactId;
                entry.allowed = given.response == SubscriptionResponse.ALLOW;
                lock (sync)
                {
                    privacyList = privacyList.Where(e => !(e.privacyEntryType == entry.privacyEntryType && e.value == entry.value)).Concat(new[] { entry }).ToArray();
                }
                SendPrivacyList();
            }
            return Reply.Empty<respondToSubscriptionRequestResponse1>();
        }

        /// <summary>Sends the presence of the contacts of the list that the stand-in knows.</summary>
        public startWatchingResponse1 startWatching(startWatchingRequest request)
        {
            Core.Get(request.startWatching.clientId);
            SendContactPresence((request.startWatching.contactIds ?? new string[0]).Where(contacts.Knows).ToArray());
            return Reply.Empty<startWatchingResponse1>();
        }

        /// <summary>
        /// Nothing to stop: only the user's own presence changes here, and it is always sent, as
        /// the client reads it from the user's own contact.
        /// </summary>
        public stopWatchingResponse1 stopWatching(stopWatchingRequest request)
        {
            Core.Get(request.stopWatching.clientId);
            return Reply.Empty<stopWatchingResponse1>();
        }

        private void SetOutOfOffice(string status)
        {
            lock (sync)
            {
                outOfOfficeStatus = status;
            }
            foreach (Session session in Core.Subscribed("Presence"))
            {
                session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onOutOfOfficeUpdated(sequenceNumber, session.ClientId, status));
            }
        }

        /// <summary>The state set by hand, else the derived presence.</summary>
        private Listener.PresenceDetails Current()
        {
            lock (sync)
            {
                return manual ?? Derived();
            }
        }

        /// <summary>AWAY while idle, else AVAILABLE.</summary>
        private Listener.PresenceDetails Derived()
        {
            lock (sync)
            {
                Listener.PresenceDetails derived = new Listener.PresenceDetails();
                derived.presenceState = idle ? Listener.PresenceState.AWAY : Listener.PresenceState.AVAILABLE;
                derived.onThePhone = Listener.PhoneState.UNKNOWN;
                return derived;
            }
        }

        /// <summary>The user's presence: the derived presence update, then that of the user's own contact.</summary>
        private void SendPresence()
        {
            Listener.PresenceDetails details = Derived();
            foreach (Session session in Core.Subscribed("Presence"))
            {
                session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onDerivedPresenceUpdated(sequenceNumber, session.ClientId, details));
            }
            SendContactPresence(new[] { contacts.MyContactId });
        }

        private void SendContactPresence(string[] contactIds)
        {
            Listener.PresenceDetails mine = Current();
            Contacts.ContactPresence[] presences = contactIds.Select(id =>
            {
                Contacts.ContactPresence presence = new Contacts.ContactPresence();
                presence.contactId = id;
                presence.presence = new Contacts.Presence();
                presence.presence.presenceDetails = id == contacts.MyContactId
                    ? Copy.To<Contacts.PresenceDetails>(mine)
                    : new Contacts.PresenceDetails { presenceState = Contacts.PresenceState.UNAVAILABLE, onThePhone = Contacts.PhoneState.UNKNOWN };
                return presence;
            }).ToArray();
            if (presences.Length > 0)
            {
                contacts.PresenceUpdated(presences);
            }
        }

        private void SendPrivacyList()
        {
            Listener.PrivacyEntry[] list;
            bool company, others;
            lock (sync)
            {
                list = privacyList;
                company = companyAllowed;
                others = allOthersAllowed;
            }
            foreach (Session session in Core.Subscribed("Presence"))
            {
                session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onPrivacyListUpdated(sequenceNumber, session.ClientId, list, company, others));
            }
        }

        private void SendCustomStates()
        {
            Listener.CustomPresenceState[] states;
            lock (sync)
            {
                states = customStates.ToArray();
            }
            foreach (Session session in Core.Subscribed("Presence"))
            {
                session.Callback<Listener.PresenceCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onCustomPresenceStatesUpdated(sequenceNumber, session.ClientId, states));
            }
        }
    }
}
