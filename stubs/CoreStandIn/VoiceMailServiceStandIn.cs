/*
 * Player sessions live in players and their volumes in sessionVolumes, both keyed by session id
 * and guarded by sync. Every player state change goes through Send, which finds the session,
 * applies the change and the new status under that lock, then sends onMessagePlayerEvent to every
 * session subscribed to "VoiceMail". A request naming an unknown or closed session id makes Find
 * throw a FaultException. The mailbox, its counts and its message ids come from the history
 * service given to the constructor.
 */
namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VoiceMailService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;

    /// <summary>
    /// The voice mail service: the message player sessions, kept in memory, over the mailbox
    /// folder whose messages are the VOICEMAIL events of the communication history (which keeps
    /// whether each is read or deleted); the counts of the snapshot are those of the history.
    /// The player decodes no recording: it is ready shortly after it is created, takes the state
    /// each request sets (playing stays playing) and has no parts or duration to skip through.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class VoiceMailServiceStandIn : VoiceMailService
    {
        private const string ListenerName = "VoiceMailCallbackListener";
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly Listener.MessagePlayerCapability[] PlayerCapabilities = { Listener.MessagePlayerCapability.MESSAGE_PLAYER_PLAY_ENABLED, Listener.MessagePlayerCapability.MESSAGE_PLAYER_PAUSE_ENABLED, Listener.MessagePlayerCapability.MESSAGE_PLAYER_STOP_ENABLED, Listener.MessagePlayerCapability.MESSAGE_PLAYER_CHANGE_PLAY_VOLUME_ENABLED };
        private readonly object sync = new object();
        private readonly Dictionary<string, Listener.MessagePlayerSession> players = new Dictionary<string, Listener.MessagePlayerSession>();
        private readonly Dictionary<string, int> sessionVolumes = new Dictionary<string, int>();
        private int volume;
        private readonly CommunicationHistoryServiceStandIn history;

        /// <summary>The history holds the messages of the mailbox.</summary>
        internal VoiceMailServiceStandIn(CommunicationHistoryServiceStandIn history)
        {
            this.history = history;
        }

        public subscribeResponse subscribe(subscribeRequest request)
        {
            Session session = Core.Get(request.clientId);
            session.Subscribe("VoiceMail", delegate
            {
                Listener.MessageCounts counts = Copy.To<Listener.MessageCounts>(history.Counts());
                Listener.VoiceMailCapability[] capabilities = { Listener.VoiceMailCapability.VOICEMAIL_PLAYBACK };
                session.Callback<Listener.VoiceMailCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onVoiceMailSnapshot(sequenceNumber, session.ClientId, counts, capabilities));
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

        /// <summary>Opens a player session for a message of the mailbox: CREATED, then PLAYBACK_READY.</summary>
        public openMessagePlayerForReviewResponse openMessagePlayerForReview(openMessagePlayerForReviewRequest request)
        {
            Core.Get(request.clientId);
            if (!history.HasMessage(request.messageId))
            {
                throw new FaultException("No message " + request.messageId + " in the mailbox.");
            }
            Listener.MessagePlayerSession player = new Listener.MessagePlayerSession();
            player.sessionId = Guid.NewGuid().ToString("N");
            player.ownerId = request.clientId;
            player.messageId = request.messageId;
            player.partStartTimeIndexes = new long[0];
            player.partDurations = new long[0];
            lock (sync)
            {
                players.Add(player.sessionId, player);
                sessionVolumes.Add(player.sessionId, volume);
            }
            Send(player.sessionId, Listener.MessagePlayerEventType.CREATED, Listener.MessagePlayerEventReason.NOT_SET, p => { });
            // The client takes player events only for a session whose open call has returned, so
            // ready follows the reply, as a core's does once the recording is buffered.
            string sessionId = player.sessionId;
            Reply.After(() =>
            {
                try
                {
                    Send(sessionId, Listener.MessagePlayerEventType.PLAYBACK_READY, Listener.MessagePlayerEventReason.NOT_SET, p => { });
                }
                catch (FaultException)
                {
                    // Closed before it was ready: a closed session sends nothing more.
                }
            });
            return new openMessagePlayerForReviewResponse(player.sessionId);
        }

        /// <summary>Plays from the time index given.</summary>
        public playMessagePlayerResponse playMessagePlayer(playMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            long timeIndex = request.timeIndex;
            Send(request.sessionId, Listener.MessagePlayerEventType.PLAYING, Listener.MessagePlayerEventReason.NOT_SET, p => p.position = timeIndex);
            return new playMessagePlayerResponse();
        }

        public pauseMessagePlayerResponse pauseMessagePlayer(pauseMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            Send(request.sessionId, Listener.MessagePlayerEventType.PAUSED, Listener.MessagePlayerEventReason.PLAYBACK_ENDED_USER_ACTION_PAUSE, p => { });
            return new pauseMessagePlayerResponse();
        }

        public stopMessagePlayerResponse stopMessagePlayer(stopMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            Send(request.sessionId, Listener.MessagePlayerEventType.STOPPED, Listener.MessagePlayerEventReason.PLAYBACK_ENDED_USER_ACTION_STOP, p => { });
            return new stopMessagePlayerResponse();
        }

        public closeMessagePlayerResponse closeMessagePlayer(closeMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            string sessionId = request.sessionId;
            Send(sessionId, Listener.MessagePlayerEventType.CLOSED, Listener.MessagePlayerEventReason.PLAYBACK_ENDED_USER_ACTION_CLOSED, p =>
            {
                players.Remove(sessionId);
                sessionVolumes.Remove(sessionId);
            });
            return new closeMessagePlayerResponse();
        }

        /// <summary>The player volume, which each session opened later starts with.</summary>
        public getVolumeMessagePlayerResponse getVolumeMessagePlayer(getVolumeMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            lock (sync)
            {
                return new getVolumeMessagePlayerResponse(volume);
            }
        }

        public setVolumeMessagePlayerResponse setVolumeMessagePlayer(setVolumeMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            lock (sync)
            {
                volume = request.volume;
            }
            return new setVolumeMessagePlayerResponse();
        }

        public getSessionVolumeMessagePlayerResponse getSessionVolumeMessagePlayer(getSessionVolumeMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            lock (sync)
            {
                Find(request.sessionId);
                return new getSessionVolumeMessagePlayerResponse(sessionVolumes[request.sessionId]);
            }
        }

        public setSessionVolumeMessagePlayerResponse setSessionVolumeMessagePlayer(setSessionVolumeMessagePlayerRequest request)
        {
            Core.Get(request.clientId);
            string sessionId = request.sessionId;
            int sessionVolume = request.volume;
            lock (sync)
            {
                Find(sessionId);
                sessionVolumes[sessionId] = sessionVolume;
            }
            foreach (Session session in Core.Subscribed("VoiceMail"))
            {
                string id = session.ClientId;
                session.Callback<Listener.VoiceMailCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onMessagePlayerVolumeUpdated(sequenceNumber, id, sessionId, sessionVolume));
            }
            return new setSessionVolumeMessagePlayerResponse();
        }

        public skipBackwardPartMessagePlayerResponse skipBackwardPartMessagePlayer(skipBackwardPartMessagePlayerRequest request) { throw Reply.NotServed("skipBackwardPartMessagePlayer"); }
        public skipBackwardTimeMessagePlayerResponse skipBackwardTimeMessagePlayer(skipBackwardTimeMessagePlayerRequest request) { throw Reply.NotServed("skipBackwardTimeMessagePlayer"); }
        public skipForwardPartMessagePlayerResponse skipForwardPartMessagePlayer(skipForwardPartMessagePlayerRequest request) { throw Reply.NotServed("skipForwardPartMessagePlayer"); }
        public skipForwardTimeMessagePlayerResponse skipForwardTimeMessagePlayer(skipForwardTimeMessagePlayerRequest request) { throw Reply.NotServed("skipForwardTimeMessagePlayer"); }

        private Listener.MessagePlayerSession Find(string sessionId)
        {
            Listener.MessagePlayerSession player;
            if (sessionId == null || !players.TryGetValue(sessionId, out player))
            {
                throw new FaultException("No message player session " + sessionId + ".");
            }
            return player;
        }

        /// <summary>
        /// Sets the session to the state (after the change given) and sends the player event,
        /// with the session as it is then, to each subscribed client.
        /// </summary>
        private void Send(string sessionId, Listener.MessagePlayerEventType state, Listener.MessagePlayerEventReason reason, Action<Listener.MessagePlayerSession> change)
        {
            Listener.MessagePlayerSession player;
            lock (sync)
            {
                player = Find(sessionId);
                change(player);
                player.status = state;
                player = Copy.Clone(player);
            }
            Listener.MessagePlayerEvent playerEvent = new Listener.MessagePlayerEvent();
            playerEvent.sessionId = sessionId;
            playerEvent.timestamp = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
            playerEvent.position = player.position;
            playerEvent.eventType = state;
            playerEvent.eventReason = reason;
            foreach (Session session in Core.Subscribed("VoiceMail"))
            {
                string id = session.ClientId;
                session.Callback<Listener.VoiceMailCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onMessagePlayerEvent(sequenceNumber, id, playerEvent, player, PlayerCapabilities));
            }
        }
    }
}
