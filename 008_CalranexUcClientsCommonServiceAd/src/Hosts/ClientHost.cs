/*
 * Gives client code one entry point to the service adaptors. The constructor starts a
 * NotificationManager and hands the two callbacks to the object returned by
 * AdaptorManager.Instance. RegisterClient then registers through that manager and returns the
 * client id held by ContextManager, and UnregisterClient reverses it, stopping the notification
 * manager and clearing the id. The adaptor properties and IsRegistered read straight through to
 * AdaptorManager and ContextManager, so the host keeps no adaptor state of its own, and the static
 * SOAP events attach handlers to Adaptor's static events.
 */
using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using log4net;
using System.Reflection;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts
{
    public class ClientHost
    {
        /// <summary>
        /// Set from AdaptorManager.Instance; the callbacks are stored on that object, not on the
        /// host.
        /// </summary>
        private AdaptorManager adaptorManager;
        /// <summary>
        /// Owned by this host: started in the constructor and stopped in UnregisterClient's finally
        /// block.
        /// </summary>
        private NotificationManager notificationManager;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The notification manager is started before the adaptor manager is touched; if Start
        /// throws OutOfMemoryException or ThreadStateException the error is logged and rethrown, so
        /// the callbacks are never assigned and no host is created. Any other exception propagates
        /// without this log entry.
        /// </summary>
        public ClientHost(BackBridgeCallback backBridgeCallback, HeartbeatFailedCallback heartbeatCallback)
        {
            try
            {
                log.Info("Creating ClientHost ..");
                log.Info("Starting Notification Manager .. ");
                notificationManager = new NotificationManager();
                notificationManager.Start();
                log.Info("Notification Manager started.");
                log.Info("ClientHost created");
            }
            catch (OutOfMemoryException e)
            {
                log.Error("OutOfMemoryException occured starting Notificication Manager. [Message = " + e.Message + "]");
                throw e;
            }
            catch (System.Threading.ThreadStateException e)
            {
                log.Error("ThreadStateException occured starting Notification Manager. [Message = " + e.Message + "]");
                throw e;
            }

            this.adaptorManager = AdaptorManager.Instance;
            this.adaptorManager.BackBridgeCallback = backBridgeCallback;
            this.adaptorManager.HeartbeatFailedCallback = heartbeatCallback;

           
        }

        /// <summary>
        /// Returns the client id from ContextManager only after AdaptorManager.RegisterClient
        /// returns normally; the two caught exception types are rethrown to the caller, and any
        /// other exception also propagates.
        /// </summary>
        public string RegisterClient(String clientName, String profileName)
        {
            try
            {
                log.Info("Registering Client for User: " + clientName + ", at Callback URL: " + ConfigurationHelper.Instance.GetClientServerBaseAddress());
                adaptorManager.RegisterClient(clientName, profileName);
                log.Info("Registration Complete");
                return ContextManager.Instance.ClientId;
            }
            catch (GetCallbackInterfacePortException e)
            {
                throw e;
            }
            catch (SystemAdaptorException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The finally block stops the notification manager and clears ContextManager's client id
        /// even when AdaptorManager.UnregisterClient throws, so the host is torn down either way;
        /// the exception still reaches the caller.
        /// </summary>
        public void UnregisterClient()
        {
            try
            {
                log.Info("Unregistering Client");
                adaptorManager.UnregisterClient();
                log.Info("Unregistration complete");
            }
            finally
            {
                log.Info("Stopping Notification's Thread .. ");
                notificationManager.Stop();
                log.Info("Notification's Thread Stopped.");
                ContextManager.Instance.ClientId = null;   
            }
        }

        /// <summary>
        /// Reads the id held by ContextManager, which UnregisterClient sets to null.
        /// </summary>
        public string ClientId
        {
            get
            {
                return ContextManager.Instance.ClientId;
            }
        }

        public bool IsRegistered
        {
            get
            {
                return ContextManager.Instance.IsRegistered;
            }
        }

        /// <summary>
        /// Each adaptor property forwards to the adaptor manager on every read, so it returns
        /// whatever that manager holds at the time.
        /// </summary>
        public SystemAdaptor SystemAdaptor
        {
            get
            {
                return adaptorManager.SystemAdaptor;
            }
        }

        public AudioAdaptor AudioAdaptor
        {
            get
            {
                return adaptorManager.AudioAdaptor;
            }
        }

        public CommunicationHistoryAdaptor CommunicationHistoryAdaptor
        {
            get
            {
                return adaptorManager.CommunicationHistoryAdaptor;
            }
        }

        public ConfigAdaptor ConfigAdaptor
        {
            get
            {
                return adaptorManager.ConfigAdaptor;
            }
        }

        public DeviceAdaptor DeviceAdaptor
        {
            get
            {
                return adaptorManager.DeviceAdaptor;
            }
        }

        public ConversationAdaptor ConversationAdaptor
        {
            get
            {
                return adaptorManager.ConversationAdaptor;
            }
        }

        public ContactAdaptor ContactAdaptor
        {
            get
            {
                return adaptorManager.ContactAdaptor;
            }
        }

        public PhoneAdaptor PhoneAdaptor
        {
            get
            {
                return adaptorManager.PhoneAdaptor;
            }
        }

        public PresenceAdaptor PresenceAdaptor
        {
            get
            {
                return adaptorManager.PresenceAdaptor;
            }
        }

        public InstantMessageAdaptor InstantMessageAdaptor
        {
            get
            {
                return adaptorManager.InstantMessageAdaptor;
            }
        }

        public VideoAdaptor VideoAdaptor
        {
            get
            {
                return adaptorManager.VideoAdaptor;
            }
        }

        public VoiceMailAdaptor VoiceMailAdaptor
        {
            get
            {
                return adaptorManager.VoiceMailAdaptor;
            }
        }
        public WebConfAdaptor WebConfAdaptor
        {
            get
            {
                return adaptorManager.WebConfAdaptor;
            }
        }

        /// <summary>
        /// Subscriptions go straight to the static Adaptor.OnSOAPMessageReceived event, so they are
        /// shared across all hosts, not tied to one ClientHost, and stay until removed through this
        /// accessor.
        /// </summary>
        public static event EventHandler<EventArgs> OnSOAPMessageReceived
        {
            add
            {
                Adaptor.OnSOAPMessageReceived += value;
            }
            remove
            {
                Adaptor.OnSOAPMessageReceived -= value;
            }
        }

        /// <summary>
        /// Same forwarding for sent messages, onto Adaptor.OnSOAPMessageSent.
        /// </summary>
        public static event EventHandler<EventArgs> OnSOAPMessageSent
        {
            add
            {
                Adaptor.OnSOAPMessageSent += value;
            }
            remove
            {
                Adaptor.OnSOAPMessageSent -= value;
            }
        }

        /// <summary>
        /// Signatures for the callbacks the constructor passes to the adaptor manager.
        /// </summary>
        public delegate void BackBridgeCallback(string message);
        public delegate void HeartbeatFailedCallback();
   
    }
}
