namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PhoneService;
    using Conversations = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
    using Listener = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;

    /// <summary>
    /// The phone service: the calls of the conversations with voice media and the do-not-disturb
    /// state, kept in memory. The stand-in reaches no call server, so a call it places stays
    /// DIALING until it is held or ended. A line is known once the client selects it on a device
    /// or names it in a call forward request; its call forward is kept here, and the line selected
    /// last is the default line. A tone sent on a call is accepted (nothing is played). A transfer,
    /// sending to mobile and parking end the call here; an attended transfer first places a
    /// consultation call, associated with the call it transfers, which completing ends with that
    /// call and cancelling ends alone. The voicemail pilot number is the one the setting
    /// CUCSF_STANDIN_VOICEMAIL_PILOT names.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class PhoneServiceStandIn : PhoneService
    {
        private const string ListenerName = "PhoneCallbackListener";
        private readonly object sync = new object();
        private readonly List<Listener.PhoneParticipant> calls = new List<Listener.PhoneParticipant>();
        private readonly List<Listener.LineState> lines = new List<Listener.LineState>();
        private static readonly Listener.CallCapability[] Dialing = { Listener.CallCapability.HOLD_CALL, Listener.CallCapability.SEND_DTMF, Listener.CallCapability.UNATTENDED_TRANSFER, Listener.CallCapability.ATTENDED_TRANSFER, Listener.CallCapability.PARK_CALL, Listener.CallCapability.SEND_TO_MOBILE };
        private static readonly Listener.CallCapability[] Consulting = { Listener.CallCapability.HOLD_CALL, Listener.CallCapability.SEND_DTMF, Listener.CallCapability.COMPLETE_ATTENDED_TRANSFER, Listener.CallCapability.CANCEL_ATTENDED_TRANSFER };
        private readonly Dictionary<string, string> transferred = new Dictionary<string, string>();
        private readonly string voicemailPilot = Environment.GetEnvironmentVariable("CUCSF_STANDIN_VOICEMAIL_PILOT");
        private int parkSlots;
        private string defaultLineId;
        private Listener.DoNotDisturbFeatureInformation doNotDisturb = new Listener.DoNotDisturbFeatureInformation { initiator = Listener.DoNotDisturbInitiator.UNKNOWN, state = Listener.DoNotDisturbState.DISABLED };

        public void subscribe(string clientId)
        {
            Session session = Core.Get(clientId);
            session.Subscribe("Phone", () => SendSnapshot(session));
        }

        public void unsubscribe(string clientId)
        {
            Core.Get(clientId).Unsubscribe("Phone");
        }

        public initializeResponse1 initialize(initializeRequest request)
        {
            SendSnapshot(Core.Get(request.initialize.clientId));
            return Reply.Empty<initializeResponse1>();
        }

        /// <summary>The conversation service places the consultation calls and ends the calls transferred.</summary>
        internal ConversationServiceStandIn ConversationStandIn;

        /// <summary>
        /// Called by the conversation service: each participant reached by voice is a call,
        /// DIALING the participant's voice address. A consultation call names the call it transfers.
        /// </summary>
        internal void ConversationStarted(string conversationId, Conversations.Participant[] participants, string transfers = null)
        {
            if (transfers != null)
            {
                lock (sync)
                {
                    transferred[conversationId] = transfers;
                }
            }
            foreach (Conversations.Participant participant in participants)
            {
                Conversations.Media voice = participant.mediaData.FirstOrDefault(m => m.type == Conversations.MediaType.VOICE);
                if (voice == null)
                {
                    continue;
                }
                Listener.PhoneParticipant call = new Listener.PhoneParticipant();
                call.participantId = participant.participantId;
                call.conversationId = conversationId;
                call.contactId = participant.contactId;
                call.participantNumber = voice.address;
                call.participantName = voice.displayName;
                call.callState = Listener.CallState.DIALING;
                lock (sync)
                {
                    call.capabilities = transferred.ContainsKey(conversationId) ? Consulting : Dialing;
                    calls.Add(call);
                }
                SendUpdated(call);
            }
        }

        /// <summary>Called by the conversation service: its calls are DISCONNECTED.</summary>
        internal void ConversationEnded(string conversationId)
        {
            lock (sync)
            {
                transferred.Remove(conversationId);
            }
            foreach (Listener.PhoneParticipant call in Calls(conversationId))
            {
                lock (sync)
                {
                    calls.Remove(call);
                }
                call.callState = Listener.CallState.DISCONNECTED;
                call.capabilities = new Listener.CallCapability[0];
                SendUpdated(call);
            }
        }

        public void hold(string clientId, string conversationId)
        {
            Core.Get(clientId);
            foreach (Listener.PhoneParticipant call in Calls(conversationId))
            {
                call.callState = Listener.CallState.HELD;
                call.capabilities = new[] { Listener.CallCapability.RESUME_CALL };
                SendUpdated(call);
            }
        }

        public void resume(string clientId, string conversationId)
        {
            Core.Get(clientId);
            foreach (Listener.PhoneParticipant call in Calls(conversationId))
            {
                call.callState = Listener.CallState.DIALING;
                lock (sync)
                {
                    call.capabilities = transferred.ContainsKey(conversationId) ? Consulting : Dialing;
                }
                SendUpdated(call);
            }
        }

        public void setDoNotDisturb(string clientId, bool doNotDisturb)
        {
            Core.Get(clientId);
            Listener.DoNotDisturbFeatureInformation information = new Listener.DoNotDisturbFeatureInformation();
            information.initiator = Listener.DoNotDisturbInitiator.LOCALLY_INITIATED;
            information.state = doNotDisturb ? Listener.DoNotDisturbState.ENABLED : Listener.DoNotDisturbState.DISABLED;
            lock (sync)
            {
                this.doNotDisturb = information;
            }
            foreach (Session session in Core.Subscribed("Phone"))
            {
                session.Callback<Listener.PhoneCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onDoNotDisturbUpdated(sequenceNumber, session.ClientId, information));
            }
        }

        public void callForwardToContact(string clientId, string contactId, string lineId)
        {
            Forward(clientId, lineId, Listener.CallForwardState.FORWARD_TO_CONTACT, contactId, null);
        }

        public void callForwardToNumber(string clientId, string forwardingPhoneNumber, string lineId)
        {
            Forward(clientId, lineId, Listener.CallForwardState.FORWARD_TO_NUMBER, null, forwardingPhoneNumber);
        }

        public void callForwardToVoiceMail(string clientId, string lineId)
        {
            Forward(clientId, lineId, Listener.CallForwardState.FORWARD_TO_VOICE_MAIL, null, null);
        }

        public void disableCallForward(string clientId, string lineId)
        {
            Forward(clientId, lineId, Listener.CallForwardState.DISABLED, null, null);
        }

        /// <summary>Called by the device service: the line selected on a device is known from now on.</summary>
        internal void LineSelected(string lineId, string directoryNumber)
        {
            Listener.LineState line;
            lock (sync)
            {
                if (lines.Any(l => l.lineId == lineId))
                {
                    return;
                }
                line = Line(lineId);
                line.directoryNumber = directoryNumber;
            }
            SendLine(line);
        }

        /// <summary>Called by the device service: the line selected is the default line from now on.</summary>
        internal void DefaultLineSelected(string lineId)
        {
            lock (sync)
            {
                defaultLineId = lineId;
            }
            foreach (Session session in Core.Subscribed("Phone"))
            {
                session.Callback<Listener.PhoneCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onDefaultLineUpdated(sequenceNumber, session.ClientId, lineId));
            }
        }

        public void iDivert(string clientId, string conversationId) { throw Reply.NotServed("iDivert"); }

        /// <summary>
        /// Parks the call on the next park slot (numbered from 1): onCallParked with its number, then
        /// the call ends, as no one here picks it up.
        /// </summary>
        public void callPark(string clientId, string conversationId)
        {
            Core.Get(clientId);
            WithCall(conversationId);
            string number;
            lock (sync)
            {
                number = (++parkSlots).ToString();
            }
            foreach (Session session in Core.Subscribed("Phone"))
            {
                session.Callback<Listener.PhoneCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onCallParked(sequenceNumber, session.ClientId, conversationId, number));
            }
            ConversationStandIn.endConversation(clientId, conversationId);
        }

        public void unattendedTransferToNumber(string clientId, string conversationId, string directoryNumber)
        {
            Transfer(clientId, conversationId, null, directoryNumber);
        }

        public void unattendedTransferToContact(string clientId, string conversationId, string contactId)
        {
            Transfer(clientId, conversationId, contactId, null);
        }

        public string attendedTransferToNumber(string clientId, string conversationId, string directoryNumber)
        {
            return Consult(clientId, conversationId, null, directoryNumber);
        }

        public string attendedTransferToContact(string clientId, string conversationId, string contactId)
        {
            return Consult(clientId, conversationId, contactId, null);
        }

        /// <summary>Ends the call transferred and then the consultation call.</summary>
        public void completeAttendedTransfer(string clientId, string conversationId)
        {
            Core.Get(clientId);
            ConversationStandIn.endConversation(clientId, Transferred(conversationId));
            ConversationStandIn.endConversation(clientId, conversationId);
        }

        /// <summary>Ends the consultation call; the call it would transfer stays.</summary>
        public void cancelAttendedTransfer(string clientId, string conversationId)
        {
            Core.Get(clientId);
            Transferred(conversationId);
            ConversationStandIn.endConversation(clientId, conversationId);
        }

        /// <summary>Accepted on a call kept here; nothing is played.</summary>
        public void sendDtmfTone(string clientId, string conversationId, DtmfCharacter dtmfCharacter)
        {
            Core.Get(clientId);
            WithCall(conversationId);
        }

        /// <summary>The number the setting CUCSF_STANDIN_VOICEMAIL_PILOT names, null when it is unset.</summary>
        public string getVoicemailPilotNumber(string clientId)
        {
            Core.Get(clientId);
            return voicemailPilot;
        }

        public enrollCertificateResponse1 enrollCertificate(enrollCertificateRequest request) { throw Reply.NotServed("enrollCertificate"); }
        public void enableMobility(string clientId) { throw Reply.NotServed("enableMobility"); }
        public void disableMobility(string clientId) { throw Reply.NotServed("disableMobility"); }

        public void sendToMobile(string clientId, string conversationId)
        {
            Transfer(clientId, conversationId, null, null);
        }

        /// <summary>
        /// The audio of the call, which the stand-in neither sends nor receives: no packets or bytes
        /// in the time since it started, so a bit rate of 0; no video section.
        /// </summary>
        public getCallStatisticsResponse1 getCallStatistics(getCallStatisticsRequest request)
        {
            Core.Get(request.getCallStatistics.clientId);
            string conversationId = request.getCallStatistics.conversationId;
            WithCall(conversationId);
            RTCPStatistics sent = new RTCPStatistics();
            int bitrate = (int)(sent.bytesSent * 8 / Math.Max(1, (DateTime.UtcNow - ConversationStandIn.StartOf(conversationId)).TotalSeconds));
            AudioCallStatistics audio = new AudioCallStatistics { rtcpStats = sent, rtpStats = new RTPStatistics(), transmitInfo = new AudioStreamInfo { bitrate = bitrate }, receiveInfo = new AudioStreamInfo { bitrate = bitrate } };
            getCallStatisticsResponse1 reply = Reply.Empty<getCallStatisticsResponse1>();
            reply.getCallStatisticsResponse.callStatistics = new CallStatistics { audioStats = audio };
            return reply;
        }

        public deleteCtlFileResponse1 deleteCtlFile(deleteCtlFileRequest request) { throw Reply.NotServed("deleteCtlFile"); }

        /// <summary>
        /// The call is handed on to the contact or number (the user's mobile when neither is
        /// given), which no call server rings here: it ends.
        /// </summary>
        private void Transfer(string clientId, string conversationId, string contactId, string number)
        {
            Core.Get(clientId);
            WithCall(conversationId);
            ConversationStandIn.Callee(contactId, number);  // refuses an unknown contact
            ConversationStandIn.endConversation(clientId, conversationId);
        }

        /// <summary>Holds the call and places the consultation call to the contact or number.</summary>
        private string Consult(string clientId, string conversationId, string contactId, string number)
        {
            Core.Get(clientId);
            WithCall(conversationId);
            string consultation = ConversationStandIn.Consult(clientId, conversationId, contactId, number);
            hold(clientId, conversationId);
            return consultation;
        }

        /// <summary>The call that the consultation call transfers.</summary>
        private string Transferred(string conversationId)
        {
            lock (sync)
            {
                string transfers;
                if (conversationId == null || !transferred.TryGetValue(conversationId, out transfers))
                {
                    throw new FaultException("No attended transfer from " + conversationId + ".");
                }
                return transfers;
            }
        }

        private void WithCall(string conversationId)
        {
            if (Calls(conversationId).Length == 0)
            {
                throw new FaultException("No call in conversation " + conversationId + ".");
            }
        }

        /// <summary>Sets the call forward of the line (known from now on) and sends the line.</summary>
        private void Forward(string clientId, string lineId, Listener.CallForwardState state, string contactId, string number)
        {
            Core.Get(clientId);
            if (string.IsNullOrEmpty(lineId))
            {
                throw new FaultException("No line named.");
            }
            Listener.LineState line;
            lock (sync)
            {
                line = lines.FirstOrDefault(l => l.lineId == lineId) ?? Line(lineId);
                line.callForward = new Listener.CallForward { state = state, contactId = contactId, number = number };
            }
            SendLine(line);
        }

        /// <summary>A new line of that id, with no call forward, added to the lines.</summary>
        private Listener.LineState Line(string lineId)
        {
            Listener.LineState line = new Listener.LineState();
            line.lineId = lineId;
            line.buttonIndex = lines.Count + 1;
            line.messageWaitingStatus = Listener.MessageWaitingStatus.UNKNOWN;
            line.capabilities = new[] { Listener.LineCapability.CALL_FORWARD_ALL, Listener.LineCapability.CALL_FORWARD_TO_VOICEMAIL, Listener.LineCapability.DISABLE_CALL_FORWARDING };
            line.callForward = new Listener.CallForward { state = Listener.CallForwardState.DISABLED };
            lines.Add(line);
            return line;
        }

        private void SendLine(Listener.LineState line)
        {
            Listener.LineState sent;
            lock (sync)
            {
                sent = Copy.Clone(line);
            }
            foreach (Session session in Core.Subscribed("Phone"))
            {
                session.Callback<Listener.PhoneCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onLineStateUpdated(sequenceNumber, session.ClientId, sent));
            }
        }

        private Listener.PhoneParticipant[] Calls(string conversationId)
        {
            lock (sync)
            {
                return calls.Where(c => c.conversationId == conversationId).ToArray();
            }
        }

        private void SendUpdated(Listener.PhoneParticipant call)
        {
            Listener.PhoneParticipant sent = Copy.Clone(call);
            foreach (Session session in Core.Subscribed("Phone"))
            {
                session.Callback<Listener.PhoneCallbackListenerClient>(ListenerName,
                    (client, sequenceNumber) => client.onPhoneParticipantUpdated(sequenceNumber, session.ClientId, sent));
            }
        }

        private void SendSnapshot(Session session)
        {
            Listener.PhoneData data = new Listener.PhoneData();
            lock (sync)
            {
                data.phoneParticipants = calls.ToArray();
                data.doNotDisturbFeatureInformation = doNotDisturb;
                data.lines = lines.Select(l => Copy.Clone(l)).ToArray();
                data.defaultLineId = defaultLineId;
            }
            Listener.PhoneCapability[] capabilities = { Listener.PhoneCapability.ENABLE_DO_NOT_DISTURB, Listener.PhoneCapability.DISABLE_DO_NOT_DISTURB };
            session.Callback<Listener.PhoneCallbackListenerClient>(ListenerName,
                (client, sequenceNumber) => client.onPhoneSnapshot(sequenceNumber, session.ClientId, data, capabilities));
        }
    }
}
