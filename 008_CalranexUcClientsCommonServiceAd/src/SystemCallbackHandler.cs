/*
 * Receives callbacks defined by SystemCallbackListener, keeps a little registration state and
 * relays each callback to a matching event. onSystemSnapshot sets both flags and stores the client
 * id, onError also stores the id, and onStarted keeps the key file path. heartbeat answers by
 * itself without any event. getClientId hands out numbers from a locked counter that is separate
 * from the string client id. Every event is raised only when it has a subscriber, with the
 * arguments passed through as received.
 */
using System.Security;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;
using log4net;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors
{
    [SecuritySafeCritical]
    public class SystemCallbackHandler : SystemCallbackListener
    {
        /// <summary>
        /// Name given to LogManager, so every line this class logs goes under this logger name.
        /// </summary>
        private const string kClassName = "SystemCallbackHandler";
        private readonly ILog logger = LogManager.GetLogger(kClassName);
        /// <summary>
        /// Held only around the clientIdTracker increment; the flags and string fields are read and
        /// written without it.
        /// </summary>
        private readonly object lockObject = new object();

        /// <summary>
        /// Next number getClientId returns; it starts at 0 as the field default.
        /// </summary>
        private uint clientIdTracker;
        private string clientId;
        private bool registrationResponseReceived;
        private bool systemSnapshotReceived;
        /// <summary>
        /// Set by onStarted before OnStarted is raised.
        /// </summary>
        private string securityKeyFile;

        public void onStarted(int portNumber, string securityKeyFile)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - SecurityFile: {1} - PortNumber: {2}", "onStarted()", securityKeyFile,
                    portNumber);

            // Stored before the event fires, so a handler can read the new SecurityKeyFile.
            this.securityKeyFile = securityKeyFile;

            // With no subscribers the event is skipped. The port is still logged, and the key file
            // is still stored above.
            if (OnStarted != null)
                OnStarted(portNumber);
        }

        public void onSystemSnapshot(int sequenceNumber, string clientId, SystemCapability[] capabilities, ServerHealthInformation[] serverHealthInformation, ServiceInformation[] serviceInformations)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - SystemSnapshotResponse received - {1}", "onSystemSnapshot()", clientId);

            // The snapshot also counts as the registration reply, so both flags turn true together
            // here and change back only through their property setters.
            registrationResponseReceived = true;
            // Overwrites any id stored earlier, for example by onError.
            this.clientId = clientId;
            systemSnapshotReceived = true;

            if (OnSystemSnapshotReceived != null)
                OnSystemSnapshotReceived(sequenceNumber, clientId, capabilities, serverHealthInformation,
                    serviceInformations);
        }

        public void onCapabilitiesUpdated(int sequenceNumber, string clientId, SystemCapability[] capabilities)
        {
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - ", "onCapabilitiesUpdated()");

            // Passes capabilities straight through without storing them or touching clientId,
            // unlike the snapshot and error callbacks.
            if (OnCapabilitiesUpdated != null)
                OnCapabilitiesUpdated(sequenceNumber, clientId, capabilities);
        }

        public void onError(int sequenceNumber, string clientId, Error error)
        {
            // error.code is read only inside this branch, so a null error throws here when debug
            // logging is on and passes through to OnError when it is off.
            if (logger.IsDebugEnabled)
                logger.DebugFormat("{0} - ErrorCode: {1}", "onError()", error.code);

            this.clientId = clientId;
            if (OnError != null)
                OnError(sequenceNumber, clientId, error);
        }

        public uint getClientId()
        {
            uint idCopy;
            lock (lockObject)
            {
                // The post-increment hands back the old value, so the first call gives 0 and the
                // second gives 1. Unless overflow checking is on, the counter wraps to 0 after
                // 4294967295 and numbers repeat.
                idCopy = clientIdTracker++;
            }
            return (idCopy);
        }

        /// <summary>
        /// indicator on the registration response is received or not
        /// </summary>
        public bool RegistrationResponseReceived
        {
            get { return registrationResponseReceived; }
            // value != false equals value, so the setter stores the value as given.
            set { registrationResponseReceived = value != false; }
        }

        /// <summary>
        /// indicator on the system snapshot is received or not
        /// </summary>
        public bool SystemSnapshotReceived
        {
            get { return systemSnapshotReceived; }
            set { systemSnapshotReceived = value != false; }
        }

        /// <summary>
        /// indicator on the client id
        /// </summary>
        public string ClientId
        {
            get { return clientId; }
            set { clientId = value; }
        }

        public string SecurityKeyFile
        {
            get { return securityKeyFile; }
            set { securityKeyFile = value; }
        }

        #region Delegates

        public delegate void StartedDelegate(int portNumber);

        public delegate void ErrorDelegate(int sequenceNumber, string clientId, Error error);

        public delegate void SystemSnapshotReceivedDelegate(int sequenceNumber, string clientId,
            SystemCapability[] capabilities, ServerHealthInformation[] serverHealthInformation,
            ServiceInformation[] serviceInformations);

        public delegate void CapabilitiesUpdatedDelegate(int sequenceNumber, string clientId,
            SystemCapability[] capabilities);

        #endregion Delegates

        #region Events

        public event SystemSnapshotReceivedDelegate OnSystemSnapshotReceived;

        public event ErrorDelegate OnError;

        public event CapabilitiesUpdatedDelegate OnCapabilitiesUpdated;
        public event StartedDelegate OnStarted;

        #endregion Events

        /// <summary>
        /// Answers every heartbeat with isClientHealthy set to true, without checking the request
        /// or this handler's state, and raises no event.
        /// </summary>
        public heartbeatResponse heartbeat(heartbeatRequest request)
        {
            var responseToSend = new heartbeatResponse();
            responseToSend.isClientHealthy = true;
            return responseToSend;
        }
    }
}
