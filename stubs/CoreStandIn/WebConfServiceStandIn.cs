namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;

    /// <summary>
    /// The web conference service: the conferences created through it, kept in memory, which are
    /// also the meetings it lists. The stand-in has no conferencing server, so its meetings carry
    /// no URLs.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class WebConfServiceStandIn : WebConfService
    {
        private const string ListenerName = "WebConfCallbackListener";
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly List<MeetingInfo> hosted = new List<MeetingInfo>();
        private readonly List<MeetingSummary> summaries = new List<MeetingSummary>();
        private readonly ContactServiceStandIn contacts;

        /// <summary>The contact service knows the user, who hosts each conference made here.</summary>
        internal WebConfServiceStandIn(ContactServiceStandIn contacts)
        {
            this.contacts = contacts;
        }

        public subscribeResponse subscribe(subscribeRequest request)
        {
            Session session = Core.Get(request.clientId);
            session.Subscribe("WebConf", delegate
            {
                Listener.WebConfCapability[] capabilities = { Listener.WebConfCapability.CREATE_CONFERENCE };
                session.Callback<Listener.WebConfCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onWebConfSnapshot(sequenceNumber, session.ClientId, capabilities));
            });
            return new subscribeResponse();
        }

        public unsubscribeResponse unsubscribe(unsubscribeRequest request)
        {
            Core.Get(request.clientId).Unsubscribe("WebConf");
            return new unsubscribeResponse();
        }

        public initializeResponse1 initialize(initializeRequest request)
        {
            Core.Get(request.initialize.clientId);
            return Reply.Empty<initializeResponse1>();
        }

        /// <summary>
        /// Makes the conference (its id is the preferred one when given) and answers with its
        /// handle; onWebConferenceCreated follows the reply with the same handle.
        /// </summary>
        public createWebConferenceResponse1 createWebConference(createWebConferenceRequest request)
        {
            createWebConference given = request.createWebConference;
            Session session = Core.Get(given.clientId);
            string handle = Guid.NewGuid().ToString("N");
            MeetingInfo meeting = new MeetingInfo();
            meeting.meetingId = string.IsNullOrEmpty(given.preferredMeetingId) ? handle : given.preferredMeetingId;
            meeting.meetingTitle = given.meetingTitle;
            meeting.requestedMeetingPassword = given.meetingPassword;
            // Its summary: the user hosts it, and it starts when it is made, for the duration asked.
            MeetingSummary summary = new MeetingSummary { meetingKey = meeting.meetingId, confName = meeting.meetingTitle, isHost = true, contactId = contacts.MyContactId, meetingCapability = MeetingCapability.START };
            summary.startDateTime = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
            summary.duration = given.duration;
            lock (hosted)
            {
                hosted.Add(meeting);
                summaries.Add(summary);
            }
            Listener.MeetingInfo created = Copy.To<Listener.MeetingInfo>(meeting);
            // The client keeps the handle only once this call has returned and drops a created event
            // it does not expect, so created follows the reply, as PLAYBACK_READY follows the opening
            // of a message player.
            Reply.After(() =>
            {
                if (Core.IsRegistered(session.ClientId) && session.IsSubscribed("WebConf"))
                {
                    session.Callback<Listener.WebConfCallbackListenerClient>(ListenerName,
                        (client, sequenceNumber) => client.onWebConferenceCreated(sequenceNumber, session.ClientId, handle, created));
                }
            });
            createWebConferenceResponse1 reply = Reply.Empty<createWebConferenceResponse1>();
            reply.createWebConferenceResponse.handle = handle;
            return reply;
        }

        public getCurrentHostedMeetingResponse getCurrentHostedMeeting(getCurrentHostedMeetingRequest request)
        {
            Core.Get(request.clientId);
            lock (hosted)
            {
                return new getCurrentHostedMeetingResponse(hosted.ToArray());
            }
        }

        /// <summary>The conferences made here that start at or after the start asked and before its end.</summary>
        public getMeetingListResponse getMeetingList(getMeetingListRequest request)
        {
            Core.Get(request.clientId);
            lock (hosted)
            {
                return new getMeetingListResponse(summaries.Where(m => m.startDateTime >= request.startDateTime && m.startDateTime < request.endDateTime).ToArray());
            }
        }

        public getMeetingDetailsResponse1 getMeetingDetails(getMeetingDetailsRequest request)
        {
            throw Reply.NotServed("getMeetingDetails");
        }

        public getMeetingURLResponse1 getMeetingURL(getMeetingURLRequest request)
        {
            throw Reply.NotServed("getMeetingURL");
        }
    }
}
