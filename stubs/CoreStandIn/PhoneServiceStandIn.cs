namespace Calranex.Uc.CoreStandIn
{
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
    /// or names it in a call forward request; its call forward is kept here.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class PhoneServiceStandIn : PhoneService
    {
        private const string ListenerName = "PhoneCallbackListener";
        private readonly object sync = new object();
        private readonly List<Listener.PhoneParticipant> calls = new List<Listener.PhoneParticipant>();
        private readonly List<Listener.LineState> lines = new List<Listener.LineState>();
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

        /// <summary>
        /// Called by the conversation service: each participant reached by voice is a call,
        /// DIALING the participant's voice address.
        /// </summary>
        internal void ConversationStarted(string conversationId, Conversations.Participant[] participants)
        {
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
                call.capabilities = new[] { Listener.CallCapability.HOLD_CALL };
                lock (sync)
                {
                    calls.Add(call);
                }
                SendUpdated(call);
            }
        }

        /// <summary>Called by the conversation service: its calls are DISCONNECTED.</summary>
        internal void ConversationEnded(string conversationId)
        {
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
                call.capabilities = new[] { Listener.CallCapability.HOLD_CALL };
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
        internal void LineSelected(string lineId)
        {
            Listener.LineState line;
            lock (sync)
            {
                if (lines.Any(l => l.lineId == lineId))
                {
                    return;
                }
                line = Line(lineId);
            }
            SendLine(line);
        }

        public void iDivert(string clientId, string conversationId) { throw Reply.NotServed("iDivert"); }
        public void callPark(string clientId, string conversationId) { throw Reply.NotServed("callPark"); }
        public void unattendedTransferToNumber(string clientId, string conversationId, string directoryNumber) { throw Reply.NotServed("unattendedTransferToNumber"); }
        public string attendedTransferToNumber(string clientId, string conversationId, string directoryNumber) { throw Reply.NotServed("attendedTransferToNumber"); }
        public void cancelAttendedTransfer(string clientId, string conversationId) { throw Reply.NotServed("cancelAttendedTransfer"); }
        public void completeAttendedTransfer(string clientId, string conversationId) { throw Reply.NotServed("completeAttendedTransfer"); }
        public void unattendedTransferToContact(string clientId, string conversationId, string contactId) { throw Reply.NotServed("unattendedTransferToContact"); }
        public string attendedTransferToContact(string clientId, string conversationId, string contactId) { throw Reply.NotServed("attendedTransferToContact"); }
        public void sendDtmfTone(string clientId, string conversationId, DtmfCharacter dtmfCharacter) { throw Reply.NotServed("sendDtmfTone"); }
        public string getVoicemailPilotNumber(string clientId) { throw Reply.NotServed("getVoicemailPilotNumber"); }
        public enrollCertificateResponse1 enrollCertificate(enrollCertificateRequest request) { throw Reply.NotServed("enrollCertificate"); }
        public void enableMobility(string clientId) { throw Reply.NotServed("enableMobility"); }
        public void disableMobility(string clientId) { throw Reply.NotServed("disableMobility"); }
        public void sendToMobile(string clientId, string conversationId) { throw Reply.NotServed("sendToMobile"); }
        public getCallStatisticsResponse1 getCallStatistics(getCallStatisticsRequest request) { throw Reply.NotServed("getCallStatistics"); }
        public deleteCtlFileResponse1 deleteCtlFile(deleteCtlFileRequest request) { throw Reply.NotServed("deleteCtlFile"); }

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
            }
            Listener.PhoneCapability[] capabilities = { Listener.PhoneCapability.ENABLE_DO_NOT_DISTURB, Listener.PhoneCapability.DISABLE_DO_NOT_DISTURB };
            session.Callback<Listener.PhoneCallbackListenerClient>(ListenerName,
                (client, sequenceNumber) => client.onPhoneSnapshot(sequenceNumber, session.ClientId, data, capabilities));
        }
    }
}
