/*
 * Keeps one shared manager over thirteen service adaptors and runs the client's registration with
 * a separately launched core. RegisterClient walks a chain of waits: systemCallbackStartedEvent
 * (set in OnCallbackStarted), coreStartedEvent (set when the system adaptor raises OnCoreStarted),
 * systemProxyStartedEvent (set in OnProxyStarted), then adaptorsStartedEvent, which
 * VerifyAdaptorsStarted sets once the other twelve adaptors report started. After registering it
 * starts a heartbeat thread that reports failure through heartbeatFailedCallback. UnregisterClient
 * and StopAdaptors stop every adaptor and reset all four events so registration can run again, and
 * PushMessageToBackBridge forwards messages to the client through backBridgeCallback.
 */
namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.ServiceModel;
    using System.Threading;
    using System.IO;
    using log4net;
    using Microsoft.Win32;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;

    /// <summary>
    /// A singleton containing all Service Adaptors to be exposed to Clients.
    /// All Service Adaptors should be retrieved through this class.
    /// </summary>
    internal class AdaptorManager
    {
        /// <summary>
        /// log4net property
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Registry Related Values of getting BELVIFENStartupTimeout
        /// </summary>
        private static string REGISTRY_KEY_PATH = @"Software\Calranex Systems, Inc.\Unified Communications\MELLATRA\";
        /// <summary>
        /// When clicking Digit on Web page, the Protocol Handler will be called to launch the BELVIFEN
        /// </summary>
        private static string PROTOCOL_HANDLER_REG_KEY_PATH = @"\calranex.cucsf\shell\open\command\";


        /// <summary>
        /// The adaptors
        /// </summary>
        private AudioAdaptor        audioAdaptor;
        /// <summary>
        /// Every adaptor field is assigned once, in the constructor, and never replaced afterwards,
        /// so the getters in the Adaptors region always hand out these same references.
        /// </summary>
        private CommunicationHistoryAdaptor historyAdaptor;
        private ConfigAdaptor       configAdaptor;
        private ContactAdaptor      contactAdaptor;
        private ConversationAdaptor conversationAdaptor; 
        private DeviceAdaptor       deviceAdaptor;
        private InstantMessageAdaptor instantMessageAdaptor;
        private PhoneAdaptor        phoneAdaptor;
        private PresenceAdaptor     presenceAdaptor;
        /// <summary>
        /// The system adaptor is kept apart from the other twelve: StartAdaptors does not start it.
        /// It is brought up through StartSystemCallback and StartSystemProxy inside RegisterClient,
        /// and StopAdaptors stops it first.
        /// </summary>
        private SystemAdaptor       systemAdaptor;
        private VideoAdaptor        videoAdaptor;
        private VoiceMailAdaptor    voicemailAdaptor;
        private WebConfAdaptor      webConfAdaptor;

        /// <summary>
        /// Heartbeat Thread
        /// </summary>
        private Thread heartbeatThread;

        /// <summary>
        /// Number of times trying to restarrt calranex.cucsf: protocol handler
        /// </summary>
        private static int ATTEMPTS_TO_STARTUP = 2;

        /// <summary>
        /// AutoResetEvent to trigger when all adaptors started up.
        /// </summary>
        private AutoResetEvent adaptorsStartedEvent;

        /// <summary>
        /// Seconds in which to send the heartbeat message to the ClientServicesFramework.
        /// </summary>
        private static int HEARTBEAT_TIME_DURATION = 30; // 30 secs.

        /// <summary>
        /// The default value of the BELVIFENStartupTimeout.
        /// </summary>
        private static int DEFAULT_BELVIFEN_STARTUP_TIMEOUT = 70; // 70 secs.

        /// <summary>
        /// Event signalled when the core has started.
        /// </summary>
        public AutoResetEvent coreStartedEvent;

        /// <summary>
        /// Maintains status of clientservicesframework status
        /// </summary>
        private bool isCoreStarted = false;

        /// <summary>
        /// Indicates if the adaptors should continue to start up
        /// </summary>
        private bool continueStartup;

        /// <summary>
        /// Callback Back to client Head
        /// </summary>
        private Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts.ClientHost.BackBridgeCallback backBridgeCallback;

        /// <summary>
        /// HeartbeatFailed Call to Client Head
        /// </summary>
        private Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts.ClientHost.HeartbeatFailedCallback heartbeatFailedCallback;

        /// <summary>
        /// Communcation object for back bridge
        /// </summary>
        internal Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts.ClientHost.BackBridgeCallback BackBridgeCallback
        {
            // Write-only. PushMessageToBackBridge checks it for null on every push, so it can be
            // set at any time; while it is unset, outgoing messages are only logged.
            set { this.backBridgeCallback = value; }
        }

        /// <summary>
        /// Communcation object for HeartbeatFailed
        /// </summary>
        internal Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts.ClientHost.HeartbeatFailedCallback HeartbeatFailedCallback
        {
            // Write-only. abortCurrentThread invokes it without a null check when a heartbeat
            // fails, so it needs to be set before RegisterClient starts the heartbeat thread.
            set { this.heartbeatFailedCallback = value; }
        }

        /// <summary>
        /// Private constructor . Use AdaptorManager.Instance to get the singleton instance
        /// </summary>
        private AdaptorManager()
        {
            // Only references are gathered here. None of the adaptors is started until
            // RegisterClient runs.
            this.systemAdaptor          = SystemAdaptor.Instance;
            this.audioAdaptor           = AudioAdaptor.Instance;
            this.historyAdaptor         = CommunicationHistoryAdaptor.Instance;
            this.configAdaptor          = ConfigAdaptor.Instance;
            this.contactAdaptor         = ContactAdaptor.Instance;
            this.conversationAdaptor    = ConversationAdaptor.Instance;
            this.deviceAdaptor          = DeviceAdaptor.Instance;
            this.instantMessageAdaptor  = InstantMessageAdaptor.Instance;
            this.phoneAdaptor           = PhoneAdaptor.Instance;
            this.presenceAdaptor        = PresenceAdaptor.Instance;
            this.videoAdaptor           = VideoAdaptor.Instance;
            this.voicemailAdaptor    = VoiceMailAdaptor.Instance;
            this.webConfAdaptor         = WebConfAdaptor.Instance;

            // All four events start unsignalled. Because they are AutoResetEvents, each successful
            // WaitOne consumes the signal, and StopAdaptors resets them so a later RegisterClient
            // waits afresh.
            adaptorsStartedEvent            = new AutoResetEvent(false);
            coreStartedEvent                = new AutoResetEvent(false);
            systemCallbackStartedEvent      = new AutoResetEvent(false);
            systemProxyStartedEvent         = new AutoResetEvent(false);
            // Records whether VerifyAdaptorsStarted has already seen the system adaptor as
            // started. RegisterClient and StopAdaptors both clear it.
            isSystemServiceInitialised      = false;
            proxyLockObj                    = new object();
            callbackLockObj                 = new object();
            adaptorLockObj                  = new object();
            // The mutex is unnamed, so it serialises VerifyAdaptorsStarted only among threads of
            // this process.
            mutex                           = new Mutex();

            // Subscribed once for the life of the singleton. Every OnCoreStarted the system
            // adaptor raises, including those after a relaunch, marks the core started and wakes
            // the wait in RegisterClient.
            this.systemAdaptor.OnCoreStarted += new EventHandler<SystemCoreStartedEventArgs>(systemAdaptor_OnCoreStarted);
        }

        /// <summary>
        /// Mark the core as started (call back from the System Service Adaptor)
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event arguments</param>
        //External call
        void systemAdaptor_OnCoreStarted(object sender, SystemCoreStartedEventArgs e)
        {  
            // The flag is set before the event is signalled. RegisterClient checks isCoreStarted
            // after its WaitOne returns, so this order ensures it reads true when this signal
            // wakes it. LaunchClientServicesFramework clears the flag before each launch.
            this.isCoreStarted = true;
            this.coreStartedEvent.Set();
        }

        /// <summary>
        /// Helper function to allow Service Adaptors to stop start-up
        /// when timeout occurs
        /// </summary>
        /// <returns>bool indicating if the adaptors should continue to start up</returns>
   
        private bool ContinueWithStartup()
            {
            return this.continueStartup;
        }

        /// <summary>
        /// Start all Service Adaptors
        /// </summary>
        private void StartAdaptors()
        {
            // Starts the twelve non-system adaptors in parallel, then waits up to 60 seconds for
            // VerifyAdaptorsStarted to signal that all are up. Any adaptor whose AdaptorStarted is
            // still false after the wait is named in an AdaptorsSetupTimeout.
            try
            {
                log.Info("Starting Service Adaptors");

                // Raised for the duration of the wait below and lowered after it, whether the wait
                // ended by signal or by timeout.
                this.continueStartup = true;

                // Start each adaptor on a seperate thread.
                ThreadPool.QueueUserWorkItem(StartAudioAdaptor);
                // Each work item wraps one adaptor's Start in its own try/catch. The items run
                // concurrently on pool threads, so no start order among the adaptors is assumed.
                ThreadPool.QueueUserWorkItem(StartHistoryAdaptor);
                ThreadPool.QueueUserWorkItem(StartConfigAdaptor);
                ThreadPool.QueueUserWorkItem(StartContactAdaptor);
                ThreadPool.QueueUserWorkItem(StartConversationAdaptor);
                ThreadPool.QueueUserWorkItem(StartDeviceAdaptor);
                ThreadPool.QueueUserWorkItem(StartInstantMessageAdaptor);
                ThreadPool.QueueUserWorkItem(StartPhoneAdaptor);
                ThreadPool.QueueUserWorkItem(StartPresenceAdaptor);
                ThreadPool.QueueUserWorkItem(StartVideoAdaptor);
                ThreadPool.QueueUserWorkItem(StartVoiceMailAdaptor);
                ThreadPool.QueueUserWorkItem(StartWebConfAdaptor);

                // Wait for the Adaptors to start up  - TimeOut 60s
                this.adaptorsStartedEvent.WaitOne(60000, false);

                // Let all adaptors know if they haven't started to quit waiting
                this.continueStartup = false;

                // A signal and a timeout are handled alike: the result of the wait is not kept,
                // and the AdaptorStarted flags checked below decide the outcome.
                log.Info("Finished waiting for the Service Adaptors to start.");

                // Each adaptor not yet started appends its name and a trailing space. For example,
                // if only video and web conference are missing, the message ends with
                // "VideoAdaptor WebConfAdaptor ".
                StringBuilder sb = new StringBuilder("");
                bool adaptorsStarted = true;
                if (!audioAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("AudioAdaptor ");
                }
                if (!historyAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("HistoryAdaptor ");
                }
                if (!contactAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("ContactAdaptor ");
                }
                if (!configAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("ConfigAdaptor ");
                }
                if (!conversationAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("ConversationAdaptor ");
                }
                if (!deviceAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("DeviceAdaptor ");
                }
                if (!instantMessageAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("InstantMessageAdaptor ");
                }
                if (!phoneAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("PhoneAdaptor ");
                }
                if (!presenceAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("PresenceAdaptor ");
                }
                if (!videoAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("VideoAdaptor ");
                }
                if (!voicemailAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("VoiceMailAdaptor ");
                }
                if (!webConfAdaptor.AdaptorStarted)
                {
                    adaptorsStarted = false;
                    sb.Append("WebConfAdaptor ");
                }

                if (adaptorsStarted)
                {
                    log.Info("Service Adaptors Started.");
                }
                else
                {
                    throw new AdaptorsSetupTimeout("The following Adaptors were not started: " + sb.ToString());
                }                
            }
            catch (ApplicationException ex)
            {
                // None of these handlers rethrows, so for these exception types a failed start
                // leaves only a log entry, and RegisterClient goes on to start the heartbeat and
                // return the client ID.
                log.Error("ApplicationException occured bringing up Service Adaptors. [Message = " + ex.Message + "]" );
            }
            catch (OutOfMemoryException ex)
            {
                log.Error("OutOfMemoryException occured bringing up Service Adaptors. [Message = " + ex.Message + "]");
            }
            catch (System.ArgumentException ex)
            {
                log.Error("ArgumentException occured bringing up Service Adaptors. [Message = " + ex.Message + "]");
            }            
        }

        /// <summary>
        /// Thread-pool callback; the state argument is not used. A caught AdaptorException is only
        /// logged. StartAdaptors learns of the failure only through the adaptor's AdaptorStarted
        /// flag.
        /// </summary>
        private void StartAudioAdaptor(object state)
        {
            try
            {
                this.audioAdaptor.Start();
            }
            catch (AdaptorException ex)
            {
                log.Error("Could not start Audio Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }
        }
        
        /// <summary>
        /// Same shape as StartAudioAdaptor, for the device adaptor. The failure is logged with its
        /// inner exception and not rethrown, so the pool thread ends normally.
        /// </summary>
        private void StartDeviceAdaptor(object state)
        {
            try
            {
                this.deviceAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start the Device Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        /// <summary>
        /// Pool callback for the communication history adaptor. Its result reaches StartAdaptors
        /// only through historyAdaptor.AdaptorStarted.
        /// </summary>
        private void StartHistoryAdaptor(object state)
        {
            try
            {
                this.historyAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start Communication History Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        private void StartContactAdaptor(object state)
        {
            try
            {
                this.contactAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start Contact Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        /// <summary>
        /// Pool callback for the conversation adaptor, following the same log-and-continue pattern
        /// as the other start methods.
        /// </summary>
        private void StartConversationAdaptor(object state)
        {
            try
            {
                this.conversationAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start Conversation Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        private void StartPhoneAdaptor(object state)
        {
            try
            {
                this.phoneAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start Phone Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        private void StartPresenceAdaptor(object state)
        {
            try
            {
                this.presenceAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start Presence Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        private void StartConfigAdaptor(object state)
        {
            try
            {
                this.configAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start Config Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        private void StartInstantMessageAdaptor(object state)
        {
            try
            {
                this.instantMessageAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start InstantMessage Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        private void StartVideoAdaptor(object state)
        {
            try
            {
                this.videoAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start Video Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        private void StartVoiceMailAdaptor(object state)
        {
            try
            {
                this.voicemailAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start VoiceMail Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }

        }
        
        /// <summary>
        /// Pool callback for the web conference adaptor, the last of the twelve queued by
        /// StartAdaptors.
        /// </summary>
        private void StartWebConfAdaptor(object state)
        {
            try
            {
                this.webConfAdaptor.Start();
            }

            catch (AdaptorException ex)
            {
                log.Error("Could not start WebConf Adaptor. [InnerException = " + ex.InnerException + "/InnerException Message = " + ex.InnerException.Message + "]");
            }
        }

        /// <summary>
        /// Get the singleton AdaptorManager instance
        /// </summary>
        internal static AdaptorManager Instance
        {
            // Double-checked locking. The outer test skips the lock once the instance exists. The
            // inner test, made under syncLock, stops two threads that both saw null from each
            // building an AdaptorManager.
            get
            {
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        if (instance == null)
                        {
                            // The constructor also subscribes to the system adaptor's
                            // OnCoreStarted. Since it runs only here, that subscription is made
                            // exactly once.
                            instance = new AdaptorManager();
                        }
                    }
                }            
                return instance;
            }
        }

        #region Internal Methods

        /// <summary>
        /// Shutdown all Service Adaptors ( follow this by Unregister if a registration has been performed
        /// </summary>
        internal void StopAdaptors()
        {
            // Stops the system adaptor first and then the other twelve, each in its own try block,
            // so one failing Stop does not keep the rest from stopping. Each block catches only
            // the adaptor-specific exception type it names; any other exception leaves the method
            // before the later adaptors and the state reset are reached.
            log.Info("Entering AdaptorManager.StopAdaptors()");

            #region CloseAdaptors
            try
            {
                log.Info( "Stopping System Service Adaptor" );
                this.systemAdaptor.Stop();
                log.Info( "System Service Adaptor Stopped." );
            }
            catch (SystemAdaptorStopException ex)
            {
                log.Error("SystemServiceException occured when stopping System Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Audio Service Adaptor" );
                this.audioAdaptor.Stop();
                log.Info( "Audio Service Adaptor Stopped." );
            }
            catch (AudioAdaptorException ex)
            {
                log.Error("AudioAdaptorException occured when stopping Audio Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Communication History Service Adaptor" );
                this.historyAdaptor.Stop();
                log.Info( "Communication History Service Adaptor Stopped." );
            }
            catch (CommunicationHistoryAdaptorException ex)
            {
                log.Error("CommunicationHistoryAdaptorException occured when stopping Communication History Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Config Service Adaptor" );
                this.configAdaptor.Stop();
                log.Info( "Config Service Adaptor Stopped." );
            }
            catch (ConfigAdaptorException ex)
            {
                log.Error("ConfigAdaptorException occured when stopping Config Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Contact Service Adaptor" );
                this.contactAdaptor.Stop();
                log.Info( "Contact Service Adaptor Stopped." );
            }
            catch (ContactAdaptorException ex)
            {
                log.Error("ContactAdaptorException occured when stopping Contact Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Conversation Service Adaptor" );
                this.conversationAdaptor.Stop();
                log.Info( "Conversation Service Adaptor Stopped." );
            }
            catch (ConversationAdaptorException ex)
            {
                log.Error("ConversationAdaptorException occured when stopping Conversation Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Device Service Adaptor" );
                this.deviceAdaptor.Stop();
                log.Info( "Device Service Adaptor Stopped." );
            }
            catch (DeviceAdaptorException ex)
            {
                log.Error("DeviceAdaptorException occured when stopping Device Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping InstantMessage Service Adaptor" );
                this.instantMessageAdaptor.Stop();
                log.Info( "InstantMessage Service Adaptor Stopped." );
            }
            catch (InstantMessageAdaptorException ex)
            {
                log.Error("InstantMessageAdaptorException occured when stopping InstantMessage Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Phone Service Adaptor" );
                this.phoneAdaptor.Stop();
                log.Info( "Phone Service Adaptor Stopped." );
            }
            catch (PhoneAdaptorException ex)
            {
                log.Error("PhoneAdaptorException occured when stopping Phone Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Presence Service Adaptor" );
                this.presenceAdaptor.Stop();
                log.Info( "Presence Service Adaptor Stopped." );
            }
            catch (PresenceAdaptorException ex)
            {
                log.Error("PresenceAdaptorException occured when stopping Presence Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping Video Service Adaptor" );
                this.videoAdaptor.Stop();
                log.Info( "Video Service Adaptor Stopped." );
            }
            catch (VideoAdaptorException ex)
            {
                log.Error("VideoAdaptorException occured when stopping Video Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping VoiceMail Service Adaptor" );
                this.voicemailAdaptor.Stop();
                log.Info( "VoiceMail Service Adaptor Stopped." );
            }
            catch (VoiceMailAdaptorException ex)
            {
                log.Error("VoiceMailAdaptorException occured when stopping VoiceMail Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }

            try
            {
                log.Info( "Stopping WebConf Service Adaptor" );
                this.webConfAdaptor.Stop();
                log.Info( "WebConf Service Adaptor Stopped." );
            }
            catch (WebConfAdaptorException ex)
            {
                log.Error("WebConfAdaptorException occured when stopping WebConf Service Adaptor [InnerException = " + ex.InnerException +
                              "][InnerException Message = " + ex.InnerException.Message + "]");
            }
            #endregion CloseAdaptors

            // Clearing the client ID and resetting the four events returns the manager to its
            // state before registration. This way a stale signal from this session cannot release
            // one of a later RegisterClient's waits early.
            this.isSystemServiceInitialised = false;
            ContextManager.Instance.ClientId = null;
            this.coreStartedEvent.Reset();
            this.systemCallbackStartedEvent.Reset();
            this.systemProxyStartedEvent.Reset();
            this.adaptorsStartedEvent.Reset();
            
            log.Info("Exiting Adaptormanager.StopAdaptors()");
        }

        /// <summary>
        /// Register the client (System Service Adaptor)
        /// 
        /// </summary>
        /// <param name="clientName">Client Name</param>
        /// <param name="profileName">Profile Name</param>
        /// <returns>Client ID</returns>
       internal string RegisterClient(string clientName, string profileName)
        {
            // Runs registration in a fixed order: system callback, core launch, system proxy,
            // security key, registration on the system adaptor, the other adaptors, then the
            // heartbeat. Each wait depends on the step before it. Failures of the callback, the
            // callback URL, the core start, the proxy or the registration are logged and thrown to
            // the caller.
            log.Info("Entering AdaptorManager.RegisterClient()");

            // If previously registered return the ClientId                      
            if (ContextManager.Instance.IsRegistered)
            {
                log.Info("Register called, but client already registered with ID: "
                    + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + ". Returning ID.");
                // A repeated call returns the existing ID and restarts nothing.
                return ContextManager.Instance.ClientId;
            }
            // This function is called as part of a try block in UcClient and will throw and exception in case of an error 
            this.continueStartup = true;
            #region SystemCallBackRegister
            // Start the System Callback 
            try
            {
                // Cleared so that VerifyAdaptorsStarted treats the next time it finds the system
                // adaptor started as the first.
                if (this.isSystemServiceInitialised)
                {
                    this.isSystemServiceInitialised = false;
                }

                log.Info("Starting System Callback Service:");
                this.systemAdaptor.StartSystemCallback();
                log.Info("System Callback Started successfully.");
            }
            catch (SystemAdaptorStartException ex)
            {
                log.Error("Could Not start System Callback Service. SystemServiceException occured, with Inner Exception = " + ex.InnerException.Message);
                throw ex;
            }
            #endregion SystemCallBackRegister
            // The wait below has no timeout. It returns only after OnCallbackStarted recognises
            // the system callback host and sets systemCallbackStartedEvent.
            string clientId = null;
            //wait for the call back to begin before launching the cuscf 
            this.systemCallbackStartedEvent.WaitOne();

            // Get the call back Url
            string callbackUrl = null;

            try
            {
                // The same callback URL is passed both to the core launch and to the registration
                // call further down.
                callbackUrl = ConfigurationHelper.Instance.GetClientServerBaseAddress();
            }

            catch (GetCallbackInterfacePortException ex)
            {
                log.Error("Couldn't get the callbackUrl, because the port number is not set correctly. [Message = " + ex.Message + "]");
                throw ex;
            }
            
            // timeOutValue is assigned on every path below. It takes the default when the registry
            // value is absent or unreadable, and the converted value otherwise.
            int timeOutValue;
            string cupcTimeOut = null;


            // Reading "BELVIFENStartupTimeout" from Registry for customizing the type out value for Starting up the BELVIFEN.
            try
            {
                log.Info("Reading BELVIFENStartupTimeout RegKey from " + REGISTRY_KEY_PATH);

                // OpenSubKey returns null when the key does not exist. That leaves cupcTimeOut
                // null, which selects the default below.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(REGISTRY_KEY_PATH);

                // If the key is not null, meaning it is already exists then open it.
                if (key != null)
                {
                    cupcTimeOut = (string)key.GetValue("BELVIFENStartupTimeout");
                }
                log.Info("BELVIFENStartupTimeout RegKey is readed. [Value = " + cupcTimeOut + "]");
            }
            catch (ArgumentException ex)
            {
                // A registry failure only falls back to the default timeout; it never ends the
                // registration.
                cupcTimeOut = null;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout. Make sure the registry key for BELVIFENStartupTimeout is set correctly. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (System.Security.SecurityException ex)
            {
                cupcTimeOut = null;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout. Make sure the registry key for BELVIFENStartupTimeout is set correctly. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (ObjectDisposedException ex)
            {
                cupcTimeOut = null;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout. Make sure the registry key for BELVIFENStartupTimeout is set correctly. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (IOException ex)
            {
                cupcTimeOut = null;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout. Make sure the registry key for BELVIFENStartupTimeout is set correctly. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                cupcTimeOut = null;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout. Make sure the registry key for BELVIFENStartupTimeout is set correctly. [Path = " + REGISTRY_KEY_PATH + "]", ex);
            }

            // Converting the BELVIFENStartupTimeout to Integer
            try
            {
                // For example, "45" gives 45 seconds. "abc" raises FormatException, and a number
                // above Int32.MaxValue raises OverflowException; both fall back to
                // DEFAULT_BELVIFEN_STARTUP_TIMEOUT, 70 seconds. A value of "0" makes each wait
                // below return at once.
                if (cupcTimeOut == null)
                {
                    timeOutValue = DEFAULT_BELVIFEN_STARTUP_TIMEOUT;
                    log.Warn("BELVIFENStartupTimeout from Registry is Null. Use the Default Value. [Value = " + DEFAULT_BELVIFEN_STARTUP_TIMEOUT + "]");
                }
                else
                {
                    timeOutValue = Convert.ToInt32(cupcTimeOut);
                    log.Info("Converted the BELVIFENStartupTimeout from Registry to Integer. [Value = " + timeOutValue + "]");
                }
            }
            catch (ArgumentException ex)
            {
                timeOutValue = DEFAULT_BELVIFEN_STARTUP_TIMEOUT;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout from Registry. [Path = " + REGISTRY_KEY_PATH + "]. Use the default value. [Value = " + DEFAULT_BELVIFEN_STARTUP_TIMEOUT + "]", ex);
            }
            catch (FormatException ex)
            {
                timeOutValue = DEFAULT_BELVIFEN_STARTUP_TIMEOUT;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout from Registry. [Path = " + REGISTRY_KEY_PATH + "]. Use the default value. [Value = " + DEFAULT_BELVIFEN_STARTUP_TIMEOUT + "]", ex);
            }
            catch (OverflowException ex)
            {
                timeOutValue = DEFAULT_BELVIFEN_STARTUP_TIMEOUT;
                log.Warn("Couldn't get the correct BELVIFENStartupTimeout from Registry. [Path = " + REGISTRY_KEY_PATH + "]. Use the default value. [Value = " + DEFAULT_BELVIFEN_STARTUP_TIMEOUT + "]", ex);
            }

            // Tries to launch the BELVIFEN (MELLATRA) 2 times for safety reason.
            int totalBELVIFENStartupTimeout = 0;
            // The timeout grows with each attempt. With the default of 70 seconds, the first try
            // waits 70 s and the second 140 s, so totalBELVIFENStartupTimeout reaches 210 s if
            // both fail; that figure appears in the StartupTimeoutException message.
            for (var i = 1; i <= ATTEMPTS_TO_STARTUP; i++)
            {
                int iterationBELVIFENStartupTimeout = timeOutValue * i;

                totalBELVIFENStartupTimeout += iterationBELVIFENStartupTimeout;

                // A BELVIFENProtocolHandlerException from the launch is not caught in this loop,
                // so it ends RegisterClient without a second attempt.
                log.Info("Trying to start BELVIFEN. [TimesOfTry = " + i + "/TimeOut = " + iterationBELVIFENStartupTimeout + "s]");

                // Reset before each launch so that a signal left over from an earlier attempt
                // cannot end this attempt's wait early.
                this.coreStartedEvent.Reset();

                // Launch the Client Service Framework using the registered protocol handler.
                LaunchClientServicesFramework(callbackUrl);

                // The wait's return value is not used. isCoreStarted, which
                // systemAdaptor_OnCoreStarted sets before signalling, decides whether to try
                // again.
                this.coreStartedEvent.WaitOne(iterationBELVIFENStartupTimeout * 1000, false);

                log.Info("Finished this try for BELVIFEN startup. [TimesOfTry = " + i + "/TimeOut = " + iterationBELVIFENStartupTimeout + "s]");

                if (this.isCoreStarted)
                {
                    break;
                }
            }


            // Reached with isCoreStarted still false only when every attempt has timed out.
            if (!this.isCoreStarted)
            {
                log.Error("Core Startup Failed, throwing StartupTimeoutException.");
                throw new StartupTimeoutException("Core couldn't be started in " + totalBELVIFENStartupTimeout + " seconds.");
            }
            
            try
            {
                log.Info("cupcCore Started successfully");
                // The proxy is started only after the core is up. OnProxyStarted sets
                // systemProxyStartedEvent when the opened client is a SystemServiceClient, and the
                // untimed wait below depends on that.
                this.systemAdaptor.StartSystemProxy();
            }
            catch (SystemAdaptorStartException ex)
            {
                log.Error("Could Not start System Proxy Service. SystemServiceException occured, with Inner Exception = " + ex.InnerException.Message);
                throw ex;
            }

            this.systemProxyStartedEvent.WaitOne();

            // Get the Security key
            string keyFile = ConfigurationHelper.Instance.SecurityKeyFile;

            // ReadSecurityKey returns null when the file is missing or empty, and throws
            // ReadSecurityKeyException on a read failure. Neither case is handled here, so a null
            // key goes to registration as it is.
            string securityKey = null;

            log.Info("Reading SecurityKey from: " + keyFile);
            
            securityKey = ReadSecurityKey(keyFile);

            log.Info("Reading SecurityKey complete. ");

            try
            {
                log.Info("Regsitering a Client:");               
                // The ID is stored in ContextManager only after the call succeeds. StopAdaptors
                // clears it again.
                clientId = this.systemAdaptor.RegisterClient(clientName, securityKey, profileName, callbackUrl);
                ContextManager.Instance.ClientId = clientId;
                log.Info("Client Registration complete. [Client ID = " + PrintoutHelper.PrintSecuredClientId(clientId) + "]");
            }
            catch (SystemAdaptorException ex)
            {
                log.Error("Client Registration Failed, throwing SystemAdaptorException. [Message = " + ex.Message + "]");
                throw ex;
            }

            log.Info("Starting Service Adaptors");
            // StartAdaptors logs rather than throws for the exception types it catches.
            // Registration can therefore return an ID even when some adaptors did not start.
            StartAdaptors();

            // A heartbeat thread left from an earlier registration is aborted before the reference
            // is replaced. This class thus holds at most one heartbeat thread.
            if (heartbeatThread != null)
            {
                heartbeatThread.Abort();
            }

            log.Info("Starting a seperate thread for BELVIFEN heartbeat...");
            // IsBackground is not set, so this is a foreground thread and keeps the process alive
            // while it loops. It ends when the registration is gone, when it aborts itself after a
            // failure, or when UnregisterClient aborts it.
            heartbeatThread = new Thread(new ThreadStart(BelvifenHeartbeat));
            heartbeatThread.Start();
            log.Info("Heartbeat thread started.");

            log.Info("Exiting AdaptorManager.RegisterClient()");

            return clientId;
        }

       /// <summary>
       /// Send a heartbeat to BELVIFEN 
       /// </summary>
        private void BelvifenHeartbeat()
        {
            // Sends a heartbeat, then sleeps HEARTBEAT_TIME_DURATION (30) seconds, for as long as
            // the context reports a registration. A success arms attemptToReconnect. A timeout
            // while armed disarms it and carries on if a process whose name contains "cucsf" is
            // running. Any other failure, a timeout while disarmed, or a timeout with no such
            // process reports and aborts. For example: success, then a timeout with cucsf running
            // (continue), then another timeout (abort).
            while (ContextManager.Instance != null && ContextManager.Instance.IsRegistered)
            {
                // Call heartbeat
                try
                {
                    log.Info("Sending a heartbeat to BELVIFEN...");
                    this.systemAdaptor.Heartbeat();
                    this.attemptToReconnect = true;
                    log.Info("Heartbeat response is received. BELVIFEN is alive.");
                }
                catch (SystemAdaptorException e)
                {
                  // attemptToReconnect starts false, so a timeout before any successful heartbeat
                  // takes the else branch and aborts.
                  if (e.InnerException.GetType() == typeof(System.TimeoutException) && attemptToReconnect)
                    {
                      //2nd Consecutive time - timeout exception and cucsf is running - so must try to reconnect to cucsf
                        if (!isProcessRunning("cucsf"))
                        {
                          log.Error("\u200BCSF Heartbeat Failed", e);
                          // abortCurrentThread notifies the client head, then aborts this thread,
                          // so the loop normally goes no further after this call.
                          abortCurrentThread();
                        }
                        //reset the attempt to reconnect
                        attemptToReconnect = false;
                    }
                    else
                    {
                        //Deliberate abort has been placed into the catch-block in case it was a ThreadAbortException
                        log.Error("\u200BCSF Heartbeat Failed", e);
                        abortCurrentThread();
                    }
                }

                log.Info("BelvifenHeartbeat: Waiting for " + HEARTBEAT_TIME_DURATION + " seconds...");
                // The first heartbeat goes out as soon as the thread starts; each later one
                // follows this 30-second sleep.
                Thread.Sleep(HEARTBEAT_TIME_DURATION * 1000);
            }
        }

        /// <summary>
        /// Thread.CurrentThread.Abort raises ThreadAbortException in this thread, and that
        /// exception is raised again at the end of each catch block that catches it. The log line
        /// after Abort is therefore not normally reached, and the heartbeat loop ends. The failure
        /// callback runs first, so the client head is told even if the abort itself fails.
        /// </summary>
        private void abortCurrentThread()
        {
            this.heartbeatFailedCallback();
            try
            {
                log.Info("Aborting the heartbeat thread...");
                Thread.CurrentThread.Abort();
                log.Info("The heartbeat thread is aborted.");
            }
            catch (System.Security.SecurityException ex)
            {
                log.Error("Could not abort the heartbeat thread. ", ex);
            }
            catch (ThreadStateException ex)
            {
                log.Error("Could not abort the heartbeat thread. ", ex);
            }
        }

        /// <summary>
        /// Matches by substring on the lowercased process name, so the argument must be given in
        /// lowercase. "cucsf" also matches any process whose name merely contains it. The full
        /// process list is enumerated on each call.
        /// </summary>
        private bool isProcessRunning(string processName)
        {
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
            {
                if (process.ProcessName.ToLower().Contains(processName))
                    return true;
            }

            return false;
        }
        
        /// <summary>
        /// Which reads securitykey file
        /// </summary>
        /// <returns></returns>
        private string ReadSecurityKey(string securityKeyFile)
        {
            // Only the first line of the file is used, without its line break. File.Exists returns
            // false rather than throwing for a missing or inaccessible path, so those cases yield
            // null, as does an empty file. Each listed read failure is logged and wrapped in
            // ReadSecurityKeyException together with the file path.
            string securityKey = null;

            try
            {
                // Get "CUPC.sdk" from the file path.
                if (System.IO.File.Exists(securityKeyFile))
                {
                    string[] strLines = System.IO.File.ReadAllLines(securityKeyFile);

                    if (strLines.Length > 0)
                    {
                        securityKey = strLines[0];
                    }

                }
            }
            catch (ArgumentException ex)
            {
                log.Error("Couldn't get the securityKey from the file. [Message = " + ex.Message + "]");
                throw new ReadSecurityKeyException("Couldn't get the securityKey from the file. FilePath = " + securityKeyFile, ex);
            }
            catch (PathTooLongException ex)
            {
                log.Error("Couldn't get the securityKey from the file. [Message = " + ex.Message + "]");
                throw new ReadSecurityKeyException("Couldn't get the securityKey from the file. FilePath = " + securityKeyFile, ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                log.Error("Couldn't get the securityKey from the file. [Message = " + ex.Message + "]");
                throw new ReadSecurityKeyException("Couldn't get the securityKey from the file. FilePath = " + securityKeyFile, ex);
            }
            catch (IOException ex)
            {
                log.Error("Couldn't get the securityKey from the file. [Message = " + ex.Message + "]");
                throw new ReadSecurityKeyException("Couldn't get the securityKey from the file. FilePath = " + securityKeyFile, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                log.Error("Couldn't get the securityKey from the file. [Message = " + ex.Message + "]");
                throw new ReadSecurityKeyException("Couldn't get the securityKey from the file. FilePath = " + securityKeyFile, ex);
            }
            catch (NotSupportedException ex)
            {
                log.Error("Couldn't get the securityKey from the file. [Message = " + ex.Message + "]");
                throw new ReadSecurityKeyException("Couldn't get the securityKey from the file. FilePath = " + securityKeyFile, ex);
            }
            catch (System.Security.SecurityException ex)
            {
                log.Error("Couldn't get the securityKey from the file. [Message = " + ex.Message + "]");
                throw new ReadSecurityKeyException("Couldn't get the securityKey from the file. FilePath = " + securityKeyFile, ex);
            }
            
            return securityKey;
        }

        
        /// <summary>
        /// Launches the Client Services Framework using the registered protocol handler
        /// </summary>
        /// <param name="callbackUrl">The web service URL where the Core will
        /// call in for future operations. This URL must not contain characters
        /// reserved for URIs.</param>
        private void LaunchClientServicesFramework(string callbackUrl)
        {
            // isCoreStarted is cleared first, so only an OnCoreStarted that arrives after this
            // launch counts for RegisterClient's check. The registry value read next is used only
            // for the log line, and any failure to read it becomes a warning.
            try
            {
                this.isCoreStarted = false;
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(PROTOCOL_HANDLER_REG_KEY_PATH);
                String regPath = "";
                if (key != null)
                {
                    regPath = (string)key.GetValue("");
                }
                log.Info("Starting calranex.cucsf: protocol handler to launch Client Services Framework. [RegValue = " + regPath + "]");
            }
            catch (Exception ex)
            {
                log.Warn("Couldn't read the BELVIFEN Protocol Handler Registry Key. [Message = " + ex.Message + "]");
            }         

            try
            {
                // The process is started through the registered URI scheme, not a file path. The
                // callback URL is appended as is, so it must not contain characters that a URI
                // reserves. Only Win32Exception, ObjectDisposedException and FileNotFoundException
                // are wrapped in BELVIFENProtocolHandlerException; any other exception reaches the
                // caller unchanged. Mono's shell execute opens no URI scheme, so on Unix the
                // desktop's scheme opener, xdg-open, is asked for the registered handler.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "calranex.cucsf:client.startup.callback=" + callbackUrl);
                else
                    Process.Start("calranex.cucsf:client.startup.callback=" + callbackUrl);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {   
                log.Error("Couldn't start up the core with Protocol Handler. [Message = " + ex.Message + "]");
                throw new BELVIFENProtocolHandlerException("Couldn't start up the core with Protocol Handler.", ex);
            }
            catch (ObjectDisposedException ex)
            {   
                log.Error("Couldn't start up the core with Protocol Handler. [Message = " + ex.Message + "]");
                throw new BELVIFENProtocolHandlerException("Couldn't start up the core with Protocol Handler.", ex);
            }
            catch (FileNotFoundException ex)
            {
                log.Error("Couldn't start up the core with Protocol Handler. [Message = " + ex.Message + "]");
                throw new BELVIFENProtocolHandlerException("Couldn't start up the core with Protocol Handler.", ex);
            }
        }
        /// <summary>
        /// Unregister the Client and Stop Service Adaptors
        /// </summary>
        internal void UnregisterClient()
        {
            // When registered, aborts the heartbeat thread and unregisters the system adaptor,
            // then stops all adaptors in a finally block even if Unregister throws. When not
            // registered, it only stops the adaptors. A SystemAdaptorException is logged after
            // StopAdaptors has run and is not rethrown.
            log.Info("Entering AdaptorManager.UnregisterClient()");

            try
            {
                if (ContextManager.Instance.IsRegistered)
                {
                    try
                    {
                        log.Info("Stopping heartbeat");
                        try
                        {

                            if (heartbeatThread != null)
                            {
                                // Aborting here stops further heartbeats once unregistration
                                // begins. The reference is cleared below, so the next
                                // RegisterClient creates a fresh thread.
                                heartbeatThread.Abort();
                            }
                            else
                            {
                                log.Warn("The heartbeatThread thread is null - this can occur when background threads were not available in time and as a result this thread would not have been initialised");
                            }
                        }
                        catch (System.Security.SecurityException ex)
                        {
                            log.Error("Could not stop the heartbeat thread", ex);
                        }
                        catch (ThreadStartException ex)
                        {
                            log.Error("Could not stop the heartbeat thread", ex);
                        }

                        heartbeatThread = null;

                        // This function is called in a try/catch block , will return an exception in case of error
                        log.Info("Unregistering System Adaptor");
                        this.systemAdaptor.Unregister();                        
                    }
                    finally
                    {

                        log.Info("Stopping service Adaptors");
                        // Runs even when Unregister throws, so the client ID and the startup
                        // events are always reset on this path.
                        StopAdaptors();
                        
                    }
                }
                else
                {
                    // StopAdaptors runs here too, so whatever a partly completed registration
                    // started is stopped and its events are reset.
                    log.Info("ContextManager has not registerd, but need to stop service Adaptors");
                    StopAdaptors();
                }
                
                log.Info("Releasing ClientID");
            }
            catch (SystemAdaptorException ex)
            {
                log.Error("Exception occuring while unregistering client. [Exception Message = " + ex.Message + "]");
            }

            log.Info("Exiting AdaptorManager.UnregisterClient()");
        }

        /// <summary>
        /// Called by the Client Back Bridge to send a message to the client
        /// </summary>
        /// <param name="message">Message To Client.. an Xml Serialized Event class</param>
        internal void PushMessageToBackBridge(string message)
        {
            // The callback is invoked synchronously on the caller's thread. With no callback set,
            // the message is dropped after a Fatal log entry.
            if (this.backBridgeCallback != null)
            {
                log.Warn("Pushing message to Client Head via BackBridge. [Message = " + message + "]");
                this.backBridgeCallback(message);
            }
            else
            {
                log.Fatal("Tried to push message to Client Head via BackBridge callback, but BackBridge is not instantiated. [Message to push = " + message + "]");
            }
        }

        /// <summary>
        /// Finalizing the proxy startup
        /// </summary>
        /// <param name="result">AsyncResult of Startup</param>
        internal void OnProxyStarted(IAsyncResult result)
        {
            // Not much to do here, but need to disable timeouts after the proxy is started.
            ICommunicationObject client = (ICommunicationObject)result.AsyncState;
            // Completes an asynchronous open begun with BeginOpen, which must have passed the
            // client itself as the async state. EndOpen surfaces any error from the open; in that
            // case the event below is not set and no Faulted handler is attached.
            client.EndOpen(result);

            Type clientType = client.GetType();
            CommunicationState state = client.State;

            log.Info("ProxyStarted. Type = " + clientType.ToString() + ". State = " + state);

            // OnProxyFaulted only writes a log entry.
            client.Faulted += new EventHandler(OnProxyFaulted);

            // Only the system service client releases RegisterClient's wait on
            // systemProxyStartedEvent. Other proxies only trigger the check in
            // VerifyAdaptorsStarted.
            if (typeof(ServiceClients.SystemService.SystemServiceClient) == clientType)
            {
                this.systemProxyStartedEvent.Set();
            }

            // Make sure all proxies and callbacks are started before informing the client
            VerifyAdaptorsStarted();
        }

        /// <summary>
        /// Finalizing the callback startup
        /// </summary>
        /// <param name="sender">Sender of the Event</param>
        /// <param name="e">e an eventargs, which is null</param>
        internal void OnCallbackStarted(object sender, EventArgs e)
        {
            // Make sure all proxies and callbacks are started before informing the client
            ServiceHost serviceHost = sender as ServiceHost;
            // The sender is taken as a ServiceHost. Its description name plus "SOAP" is compared
            // with the configured callback name for SystemCallbackService, and a match releases
            // RegisterClient's untimed wait on systemCallbackStartedEvent.
            log.Info("OnCallbackStarted. Callback Type = " + serviceHost.Description.Name);

            if (serviceHost.Description.Name + "SOAP" == ConfigurationHelper.Instance.GetCallbackServiceNameByType(typeof(CoreServices.SystemCallbackService)))
            {
                this.systemCallbackStartedEvent.Set();
            }

            VerifyAdaptorsStarted();
        }

        /// <summary>
        /// Proxy faulted event... most likely the core died
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">null eventargs</param>
        internal void OnProxyFaulted(object sender, EventArgs e)
        {
            log.Error("OnProxyFaulted");
        }

        /// <summary>
        /// Method to call when a system adaptor finishes starting and send a syncronization event if all
        /// adaptors have started.
        /// </summary>
        internal void VerifyAdaptorsStarted()
        {
            // Lock
            this.mutex.WaitOne();

            // This seems redundant but its not because we have mulitple events comming in on seperate threads to check this, so if we only checked in one function
            // other events would slip through, we have to check adaptors for subscriptions and check system adaptors so both functions need to check everything
            // to guarantee we've got them all.
            if (this.systemAdaptor.AdaptorStarted && !this.isSystemServiceInitialised)
            {
                // Calls arrive on separate threads from proxy and callback startups, so the whole
                // check runs under the mutex. The call that first finds the system adaptor started
                // only records that. Any other call checks the twelve remaining adaptors and sets
                // adaptorsStartedEvent when all report AdaptorStarted, which releases the wait in
                // StartAdaptors.
                log.Info("The system adaptor has started");
                this.isSystemServiceInitialised = true;
            }
            else
            {
                lock (this.adaptorLockObj)
                {
                    // The event is set on each call that finds all twelve started, not only the
                    // first. As an AutoResetEvent, it stays signalled until the next WaitOne
                    // consumes it or StopAdaptors resets it.
                    if (this.audioAdaptor.AdaptorStarted && this.historyAdaptor.AdaptorStarted && this.contactAdaptor.AdaptorStarted &&
                        this.configAdaptor.AdaptorStarted && this.conversationAdaptor.AdaptorStarted && this.deviceAdaptor.AdaptorStarted &&
                        this.instantMessageAdaptor.AdaptorStarted && this.phoneAdaptor.AdaptorStarted && this.presenceAdaptor.AdaptorStarted &&
                        this.videoAdaptor.AdaptorStarted && this.voicemailAdaptor.AdaptorStarted && this.webConfAdaptor.AdaptorStarted)
                    {
                        log.Info("All the additional adaptors have started");
                        this.adaptorsStartedEvent.Set();
                    }
                    else if (log.IsDebugEnabled)
                    {
                        // The list is built only when debug logging is on, so the per-adaptor scan
                        // costs nothing otherwise.
                        StringBuilder sb = new StringBuilder("The following adaptors still need to start: ");
                        if (!this.audioAdaptor.AdaptorStarted)
                        {
                            sb.Append("audioAdaptor ");
                        }
                        if (!this.historyAdaptor.AdaptorStarted)
                        {
                            sb.Append("historyAdaptor ");
                        }
                        if (!this.contactAdaptor.AdaptorStarted)
                        {
                            sb.Append("contactAdaptor ");
                        }
                        if (!this.configAdaptor.AdaptorStarted)
                        {
                            sb.Append("configAdaptor ");
                        }
                        if (!this.conversationAdaptor.AdaptorStarted)
                        {
                            sb.Append("conversationAdaptor ");
                        }
                        if (!this.deviceAdaptor.AdaptorStarted)
                        {
                            sb.Append("deviceAdaptor ");
                        }
                        if (!this.instantMessageAdaptor.AdaptorStarted)
                        {
                            sb.Append("instantMessageAdaptor ");
                        }
                        if (!this.phoneAdaptor.AdaptorStarted)
                        {
                            sb.Append("phoneAdaptor ");
                        }
                        if (!this.presenceAdaptor.AdaptorStarted)
                        {
                            sb.Append("presenceAdaptor ");
                        }
                        if (!this.videoAdaptor.AdaptorStarted)
                        {
                            sb.Append("videoAdaptor ");
                        }
                        if (!this.voicemailAdaptor.AdaptorStarted)
                        {
                            sb.Append("voicemailAdaptor ");
                        }
                        if (!this.webConfAdaptor.AdaptorStarted)
                        {
                            sb.Append("webConfAdaptor ");
                        }
                        log.Debug(sb.ToString());
                    }
                }
            }

            this.mutex.ReleaseMutex();
        }

        #endregion Internal Methods

        #region Adaptors

        /// <summary>
        /// System Adaptor
        /// </summary>
        internal SystemAdaptor SystemAdaptor
        {
            // Each getter returns the reference captured in the constructor. None of them starts
            // the adaptor or checks AdaptorStarted, so the caller gets the adaptor whatever its
            // startup state.
            get { return this.systemAdaptor; }
        }

        /// <summary>
        /// Conversation Adaptor
        /// </summary>
        internal ConversationAdaptor ConversationAdaptor
        {
            get { return this.conversationAdaptor; }
        }

        /// <summary>
        /// Contact Adaptor
        /// </summary>
        internal ContactAdaptor ContactAdaptor
        {
            get { return this.contactAdaptor; }
        }

        /// <summary>
        /// Device Adaptor
        /// </summary>
        internal DeviceAdaptor DeviceAdaptor
        {
            get { return this.deviceAdaptor; }
        }

        /// <summary>
        /// Phone Adaptor
        /// </summary>
        internal PhoneAdaptor PhoneAdaptor
        {
            get { return this.phoneAdaptor; }
        }

        /// <summary>
        /// Presence Adaptor
        /// </summary>
        internal PresenceAdaptor PresenceAdaptor
        {
            get { return this.presenceAdaptor; }
        }

        /// <summary>
        /// Audio Service Adaptor
        /// </summary>
        internal AudioAdaptor AudioAdaptor
        {
            get { return this.audioAdaptor; }
        }

        /// <summary>
        /// History Adaptor
        /// </summary>
        internal CommunicationHistoryAdaptor CommunicationHistoryAdaptor
        {
            get { return this.historyAdaptor; }
        }

        /// <summary>
        /// Config Adaptor
        /// </summary>
        internal ConfigAdaptor ConfigAdaptor
        {
            get { return this.configAdaptor; }
        }

        /// <summary>
        /// InstantMessage Adaptor
        /// </summary>
        internal InstantMessageAdaptor InstantMessageAdaptor
        {
            get { return this.instantMessageAdaptor; }
        }

        /// <summary>
        /// Video Adaptor
        /// </summary>
        internal VideoAdaptor VideoAdaptor
        {
            get { return this.videoAdaptor; }
        }

        /// <summary>
        /// Voice Mail Adaptor
        /// </summary>
        internal VoiceMailAdaptor VoiceMailAdaptor
        {
            get { return this.voicemailAdaptor; }
        }

        /// <summary>
        /// WebConf Adaptor
        /// </summary>
        internal WebConfAdaptor WebConfAdaptor
        {
            // Like the other getters, this returns the same web conference adaptor that
            // StartAdaptors starts and StopAdaptors stops.
            get { return this.webConfAdaptor; }
        }

        #endregion Adaptors
        
        #region Singleton

        /// <summary>
        /// Instance variable
        /// </summary>
        private static AdaptorManager instance = null;

        /// <summary>
        /// Lock object
        /// </summary>
        private static object syncLock = new object();

        /// <summary>
        /// Lock for the proxyLock
        /// </summary>
        private object proxyLockObj;

        /// <summary>
        /// Lock for callbackLockObj
        /// </summary>
        private object callbackLockObj;

        
        /// <summary>
        /// Lock for adaptorLockObj
        /// </summary>
        private object adaptorLockObj;

        /// <summary>
        /// Mutex for syncronizing startup state
        /// </summary>
        private Mutex mutex;

        /// <summary>
        /// check for belvifen restart
        /// </summary>
        private bool attemptToReconnect=false;

        #endregion Singleton

        #region startup synchronization

        /// <summary>
        /// AutoResetEvent to signal when the system callback has been started.
        /// </summary>
        private AutoResetEvent systemCallbackStartedEvent;
        /// <summary>
        /// AutoResetEvent to signal when the system proxy has been started.
        /// </summary>
        private AutoResetEvent systemProxyStartedEvent;
        /// <summary>
        /// Bool indicating if the service is started (BELVIFEN) for first time
        /// </summary>
        private bool isSystemServiceInitialised;

        #endregion startup synchronization

    }
}
