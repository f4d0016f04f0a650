namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService;

    /// <summary>
    /// The web conference service: the conferences created through it, kept in memory. The
    /// stand-in has no conferencing server, so its meetings carry no URLs.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class WebConfServiceStandIn : WebConfService
    {
        private const string ListenerName = "WebConfCallbackListener";
        private readonly List<MeetingInfo> hosted = new List<MeetingInfo>();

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
            lock (hosted)
            {
                hosted.Add(meeting);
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

        public getMeetingListResponse getMeetingList(getMeetingListRequest request)
        {
            throw Reply.NotServed("getMeetingList");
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
