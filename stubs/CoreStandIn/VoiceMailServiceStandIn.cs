namespace Calranex.Uc.CoreStandIn
{
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;

    /// <summary>
    /// The voice mail service. The stand-in reaches no voice mail server, so the mailbox it
    /// reports is empty and it has no message to open in the message player.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class VoiceMailServiceStandIn : VoiceMailService
    {
        private const string ListenerName = "VoiceMailCallbackListener";

        public subscribeResponse subscribe(subscribeRequest request)
        {
            Session session = Core.Get(request.clientId);
            session.Subscribe("VoiceMail", delegate
            {
                Listener.MessageCounts counts = new Listener.MessageCounts();
                session.Callback<Listener.VoiceMailCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onVoiceMailSnapshot(sequenceNumber, session.ClientId, counts, new Listener.VoiceMailCapability[0]));
            });
            return new subscribeResponse();
        }

        public unsubscribeResponse unsubscribe(unsubscribeRequest request)
        {
            Core.Get(request.clientId).Unsubscribe("VoiceMail");
            return new unsubscribeResponse();
        }

        public initializeResponse initialize(initializeRequest request)
        {
            Core.Get(request.clientId);
            return new initializeResponse();
        }

        public openMessagePlayerForReviewResponse openMessagePlayerForReview(openMessagePlayerForReviewRequest request)
        {
            Core.Get(request.clientId);
            throw new FaultException("No voice mail message " + request.messageId + ": the mailbox is empty.");
        }

        public closeMessagePlayerResponse closeMessagePlayer(closeMessagePlayerRequest request) { throw NoSession(); }
        public playMessagePlayerResponse playMessagePlayer(playMessagePlayerRequest request) { throw NoSession(); }
        public pauseMessagePlayerResponse pauseMessagePlayer(pauseMessagePlayerRequest request) { throw NoSession(); }
        public stopMessagePlayerResponse stopMessagePlayer(stopMessagePlayerRequest request) { throw NoSession(); }
        public skipBackwardPartMessagePlayerResponse skipBackwardPartMessagePlayer(skipBackwardPartMessagePlayerRequest request) { throw NoSession(); }
        public skipBackwardTimeMessagePlayerResponse skipBackwardTimeMessagePlayer(skipBackwardTimeMessagePlayerRequest request) { throw NoSession(); }
        public skipForwardPartMessagePlayerResponse skipForwardPartMessagePlayer(skipForwardPartMessagePlayerRequest request) { throw NoSession(); }
        public skipForwardTimeMessagePlayerResponse skipForwardTimeMessagePlayer(skipForwardTimeMessagePlayerRequest request) { throw NoSession(); }
        public getVolumeMessagePlayerResponse getVolumeMessagePlayer(getVolumeMessagePlayerRequest request) { throw NoSession(); }
        public setVolumeMessagePlayerResponse setVolumeMessagePlayer(setVolumeMessagePlayerRequest request) { throw NoSession(); }
        public getSessionVolumeMessagePlayerResponse getSessionVolumeMessagePlayer(getSessionVolumeMessagePlayerRequest request) { throw NoSession(); }
        public setSessionVolumeMessagePlayerResponse setSessionVolumeMessagePlayer(setSessionVolumeMessagePlayerRequest request) { throw NoSession(); }

        /// <summary>Player sessions come from openMessagePlayerForReview, which has none to open.</summary>
        private static FaultException NoSession()
        {
            return new FaultException("No message player session: the mailbox is empty.");
        }
    }
}
