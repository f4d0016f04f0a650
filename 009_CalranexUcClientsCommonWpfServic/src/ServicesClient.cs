/*
 * Keeps one process-wide, bindable client object that starts and stops a host connected to the
 * service adaptors, and mirrors adaptor state into dependency properties and observable
 * collections. Start and Stop queue their work on the thread pool and serialize it under a shared
 * lock. They move the state through Stopped, Starting, Started and Stopping, sending UI-bound
 * changes through the dispatcher. Initialise attaches handlers to the system and config adaptors
 * and builds the managers; Destroy detaches and clears them in nested finally blocks. Adaptor
 * events update capabilities, server health, service information and config. Local edits to config
 * go back to the adaptor unless the LocalUpdate flag marks them as adaptor-driven.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Microsoft.Win32;
using System.IO;

using ServiceAdaptors = Calranex.Uc.Clients.Common.ServiceAdaptors;
using WpfServicesClientData = Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using WpfServicesClientExceptions = Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;

namespace Calranex.Uc.Clients.Common.WpfServicesClient
{
    /// <summary>
    /// Services Client
    /// </summary>
    public class ServicesClient : DependencyObject
    {
        /// <summary>Key to check for a value which will launch BELVIFEN into Virtualized client mode</summary>
        public const string REG_PATH_FOR_BELVIFEN = @"SOFTWARE\Calranex Systems, Inc.\Client Services Framework\AdminData";
        /// <summary>
        /// Config key under which SaveDVOMode stores DVOMode as the text of bool.ToString, which is
        /// "True" or "False".
        /// </summary>
        public const string DVO_MODE_KEY = "DVOMode";
        public const bool DEFAULT_DVO_MODE_VALUE = false;
        /// <summary>
        /// Config key under which SaveDVOCallbackNumber stores the DVOCallbackNumber string as it
        /// stands.
        /// </summary>
        public const string DVO_CALLBACK_NUMBER_KEY = "DVOCallbackNumber";
        public const string DEFAULT_DVO_CALLBACK_NUMBER_VALUE = "";

        /// <summary>Used to lock singleton operations (simply because it is common and is not a user object)</summary>
        private static readonly object singletonLock = new Object();
        /// <summary>The singleton instance</summary>
        private static ServicesClient singleton;
        /// <summary>
        /// The pool-thread work of Start and Stop holds this lock for its whole run, so a start and
        /// a stop never interleave. The credential, config and log-level methods in this class do
        /// not take it.
        /// </summary>
        internal object thisLock = new object(); // Used for lifecycle changes

        /// <summary>
        /// Created in Initialise and set to null near the end of Destroy. Code that uses it between
        /// those points depends on the client having been started.
        /// </summary>
        internal ServiceAdaptors.Hosts.ClientHost host;
        /// <summary>
        /// Lifecycle listener, set by Start or by Stop(callback). It is not cleared on stop, so a
        /// later Stop() with no argument reports to the same listener.
        /// </summary>
        private IServicesClientLifecycleCallback callback;
        /// <summary>
        /// Identifier returned by host.RegisterClient during Initialise.
        /// </summary>
        private String clientId;
        internal String clientName;
        private String profileName;

        /// <summary>
        /// Created once in the constructor and also published through the Functions dependency
        /// property. The same object lives across start/stop cycles; Initialise and Destroy call
        /// its Initialise and Destroy on each cycle.
        /// </summary>
        internal ServicesClientFunctions functions;
        /// <summary>
        /// The three managers are created on the dispatcher in Initialise and set to null in
        /// Destroy, so their public getters return null before a start and after a stop.
        /// </summary>
        private ConversationManager conversationManager;
        private ContactManager contactManager;
        private CommunicationEventManager communicationEventManager;

        /// <summary>
        /// True when changes come from this side and must be sent to the adaptor. RunNonLocalUpdate
        /// sets it false around adaptor-driven changes and RunLocalUpdate sets it true; each
        /// restores the earlier value, so calls can nest.
        /// </summary>
        internal bool LocalUpdate
        {
            get
            {
                return localUpdate;
            }
            private set
            {
                localUpdate = value;
            }
        }
        /// <summary>
        /// Starts true, so until an adaptor-driven update clears it, edits to Config count as
        /// local.
        /// </summary>
        private bool localUpdate = true; // This is to indicated that changes being observed are to be passed to the adaptor, or are due to input from the adaptor

        /// <summary>
        /// For each property, the object/value pairs that RunNonLocalUpdate(obj, prop, value) is
        /// writing right now. IsLocalUpdate consults it so that a change callback can tell an
        /// adaptor-driven write from a user edit. An entry is removed once SetValue returns, and a
        /// property with no entries left is dropped from the dictionary.
        /// </summary>
        private Dictionary<DependencyProperty, List<KeyValuePair<DependencyObject, Object>>> nonLocalUpdates = new Dictionary<DependencyProperty, List<KeyValuePair<DependencyObject, Object>>>();
          

        /// <summary>
        /// Plain-field copy of the State dependency property. SetState writes both in the same
        /// dispatcher delegate; EnrollCertificate reads this field instead of State.
        /// </summary>
        public ServicesClientState state
        {
            get { return clientState; }
            private set { clientState = value; }
        }
        /// <summary>
        /// Starts at Stopped, the same default the State property is registered with.
        /// </summary>
        private ServicesClientState clientState = ServicesClientState.Stopped;

        #region Dependency Properties

        /// <summary>
        /// Bindable lifecycle state. It is read-only to callers and changes only through SetState.
        /// </summary>
        public ServicesClientState State
        {
            get { return (ServicesClientState)GetValue(StateProperty); }
            private set { SetValue(StatePropertyKey, value); }
        }
        /// <summary>
        /// log4net logger named after this class and used by every method here, including the
        /// static registry reader.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Registered read-only, so only code holding StatePropertyKey can change the value; its
        /// default is Stopped.
        /// </summary>
        private static readonly DependencyPropertyKey StatePropertyKey = DependencyProperty.RegisterReadOnly(
            "State", typeof(ServicesClientState), typeof(ServicesClient), new UIPropertyMetadata(ServicesClientState.Stopped));
        public static readonly DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;


        /// <summary>
        /// Set in the constructor from GetVirtualizedRegKeyValue, so it reflects the registry when
        /// the singleton was first created; Start does not read it again. The internal setter lets
        /// other code in the assembly change it later.
        /// </summary>
        public bool Virtualized
        {
            get { return (bool)GetValue(VirtualizedProperty); }
            internal set { SetValue(VirtualizedPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey VirtualizedPropertyKey = DependencyProperty.RegisterReadOnly(
            "Virtualized", typeof(bool), typeof(ServicesClient), new UIPropertyMetadata(false));
        private static readonly DependencyProperty VirtualizedProperty = VirtualizedPropertyKey.DependencyProperty;

        /// <summary>
        /// Holds the same object as the functions field; the constructor sets both.
        /// </summary>
        public ServicesClientFunctions Functions
        {
            get { return (ServicesClientFunctions)GetValue(FunctionsProperty); }
            private set { SetValue(FunctionsPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey FunctionsPropertyKey = DependencyProperty.RegisterReadOnly(
            "Functions", typeof(ServicesClientFunctions), typeof(ServicesClient), new UIPropertyMetadata(null));
        public static readonly DependencyProperty FunctionsProperty = FunctionsPropertyKey.DependencyProperty;

        public ConversationManager ConversationManager
        {
            get { return conversationManager; }
        }

        public ContactManager ContactManager
        {
            get { return contactManager; }
        }

        public CommunicationEventManager CommunicationEventManager
        {
            get { return communicationEventManager; }
        }

        /// <summary>
        /// Backing list for Errors. AddError appends to it on the dispatcher and Destroy clears it;
        /// outside code sees only the read-only wrapper.
        /// </summary>
        internal ObservableCollection<Data.Error> errors = new ObservableCollection<Data.Error>();
        private ReadOnlyObservableCollection<Data.Error> readOnlyErrors;
        /// <summary>
        /// The wrapper is created on first read and reused afterwards. It stays live over the
        /// backing list, so later additions and Destroy's clear show through it.
        /// </summary>
        public ReadOnlyObservableCollection<Data.Error> Errors
        {
            get
            {
                if (readOnlyErrors == null)
                {
                    readOnlyErrors = new ReadOnlyObservableCollection<Data.Error>(errors);
                }
                return readOnlyErrors;
            }
        }

        /// <summary>
        /// UpdateUnreadErrorsCount recomputes it after each AddError, and Destroy resets it to 0.
        /// The public setter lets callers overwrite it, but the next recount replaces that value.
        /// </summary>
        public int UnreadErrorsCount
        {
            get { return (int)GetValue(UnreadErrorsCountProperty); }
            set { SetValue(UnreadErrorsCountProperty, value); }
        }
        public static readonly DependencyProperty UnreadErrorsCountProperty = DependencyProperty.Register(
            "UnreadErrorsCount", typeof(int), typeof(ServicesClient), new UIPropertyMetadata(0));

        /// <summary>
        /// Held as the concrete type so adaptor events can call UnrestrainedSetValue; callers get
        /// the base ObservableDictionary through Config. Its CollectionChanged events drive
        /// OnConfigChanged once Initialise has attached the handler.
        /// </summary>
        private ConfigObservableDictionary<String, String> config = new ConfigObservableDictionary<String, String>();
        public ObservableDictionary<String, String> Config
        {
            get { return config; }
        }

        /// <summary>
        /// Holds one entry per server type. UpdateServerHealth adds a type on its first report and
        /// updates the entry after that; Destroy clears the list.
        /// </summary>
        private ObservableCollection<Data.ServerHealthInformation> serverHealth = new ObservableCollection<Data.ServerHealthInformation>();
        private ReadOnlyObservableCollection<Data.ServerHealthInformation> readOnlyServerHealth;
        public ReadOnlyObservableCollection<Data.ServerHealthInformation> ServerHealth
        {
            get
            {
                if (readOnlyServerHealth == null)
                {
                    readOnlyServerHealth = new ReadOnlyObservableCollection<Data.ServerHealthInformation>(serverHealth);
                }
                return readOnlyServerHealth;
            }
        }
        /// <summary>
        /// Returns IndividualServerHealth.Instance, a shared object rather than state owned by this
        /// client; Destroy resets it and UpdateServerHealth registers new servers with it.
        /// </summary>
        public IndividualServerHealth IndividualServerHealth
        {
            get
            {
                return IndividualServerHealth.Instance;
            }
        }

        /// <summary>
        /// Healthy unless some server entry is Unhealthy or carries a positive failure code that is
        /// not in ignoreCodes. A health update that arrives while the client is not Started sets it
        /// back to Healthy.
        /// </summary>
        public ServerHealthStatus CombinedServerHealthStatus
        {
            get { return (ServerHealthStatus)GetValue(CombinedServerHealthStatusProperty); }
            private set { SetValue(CombinedServerHealthStatusPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey CombinedServerHealthStatusPropertyKey = DependencyProperty.RegisterReadOnly(
            "CombinedServerHealthStatus", typeof(ServerHealthStatus), typeof(ServicesClient), new UIPropertyMetadata(ServerHealthStatus.Healthy));
        public static readonly DependencyProperty CombinedServerHealthStatusProperty = CombinedServerHealthStatusPropertyKey.DependencyProperty;

        /// <summary>
        /// Set through the internal setter by other code in the assembly; Destroy sets it back to
        /// null.
        /// </summary>
        public Contact ClientUser
        {
            get { return (Contact)GetValue(ClientUserProperty); }
            internal set { SetValue(ClientUserPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey ClientUserPropertyKey = DependencyProperty.RegisterReadOnly(
            "ClientUser", typeof(Contact), typeof(ServicesClient), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ClientUserProperty = ClientUserPropertyKey.DependencyProperty;

        /// <summary>
        /// Created once in the constructor and then updated in place by the capabilities and
        /// snapshot events of both adaptors. Its LdapSSOEnabled flag decides which services receive
        /// credentials in the paired credential setter.
        /// </summary>
        public ServicesClientCapabilities Capabilities
        {
            get { return (ServicesClientCapabilities)GetValue(CapabilitiesProperty); }
            private set { SetValue(CapabilitiesPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey CapabilitiesPropertyKey = DependencyProperty.RegisterReadOnly(
            "Capabilities", typeof(ServicesClientCapabilities), typeof(ServicesClient), new UIPropertyMetadata(null));
        public static readonly DependencyProperty CapabilitiesProperty = CapabilitiesPropertyKey.DependencyProperty;

        /// <summary>
        /// Set by LoadProductInformation during Initialise. If the adaptor call fails, it keeps its
        /// previous value, which is null before the first successful load; Destroy does not clear
        /// it.
        /// </summary>
        public ProductInformation ProductInformation
        {
            get { return (ProductInformation)GetValue(ProductInformationProperty); }
            private set { SetValue(ProductInformationPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey ProductInformationPropertyKey = DependencyProperty.RegisterReadOnly(
            "ProductInformation", typeof(ProductInformation), typeof(ServicesClient), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ProductInformationProperty = ProductInformationPropertyKey.DependencyProperty;

        /// <summary>
        /// Holds one entry per service name, added or updated by UpdateServicesInformation. Unlike
        /// the server health list, Destroy does not clear it.
        /// </summary>
        private ObservableCollection<ServiceInformation> servicesInformation = new ObservableCollection<ServiceInformation>();
        private ReadOnlyObservableCollection<ServiceInformation> readOnlyServicesInformation;
        public ReadOnlyObservableCollection<ServiceInformation> ServicesInformation
        {
            get
            {
                if (readOnlyServicesInformation == null)
                {
                    readOnlyServicesInformation = new ReadOnlyObservableCollection<ServiceInformation>(servicesInformation);
                }
                return readOnlyServicesInformation;
            }
        }

        public int MaxCommunicationHistoryRecords
        {
            get { return maxCommunicationHistoryRecords; }
            set { maxCommunicationHistoryRecords = value; }
        }
        private int maxCommunicationHistoryRecords;


        /// <summary>
        /// Setting DVOMode alone changes only the dependency property. This overload also writes
        /// the value to Config, which lets OnConfigChanged forward it to the config adaptor while
        /// LocalUpdate is true.
        /// </summary>
        public void SaveDVOMode(bool value)
        {
            DVOMode = value;
            SaveDVOMode();
        }

        /// <summary>
        /// Saves the DVOMode value.  
        /// This can and should be invoked after the DVOMode value is changed, in order to persist the setting (i.e. not in response to binding changes)
        /// </summary>
        private void SaveDVOMode()
        {
            // Goes through Instance rather than this. The constructor is private and only Instance
            // calls it, so both refer to the same object and the same dictionary.
            Instance.Config[DVO_MODE_KEY] = DVOMode.ToString();
        }

        /// <summary>
        /// Registered without metadata, so its default is false until it is set or saved.
        /// </summary>
        public bool DVOMode
        {
            get { return (bool)GetValue(DVOModeProperty); }
            set { SetValue(DVOModeProperty, value); }
        }
        public static readonly DependencyProperty DVOModeProperty = DependencyProperty.Register(
            "DVOMode", typeof(bool), typeof(ServicesClient));
            
        /// <summary>
        /// Same pattern as SaveDVOMode: the property is set first, then the value is copied into
        /// Config under DVO_CALLBACK_NUMBER_KEY.
        /// </summary>
        public void SaveDVOCallbackNumber(string value)
        {
            DVOCallbackNumber = value;
            SaveDVOCallbackNumber();
        }

        /// <summary>
        /// Saves the DVOCallbackNumber value.  
        /// This can and should be invoked after the value is changed, in order to persist the setting (i.e. not in response to binding changes)
        /// </summary>
        private void SaveDVOCallbackNumber()
        {
            // The string is stored as it is, with no conversion, unlike the DVOMode flag, which
            // becomes "True" or "False".
            Instance.Config[DVO_CALLBACK_NUMBER_KEY] = DVOCallbackNumber;
        }

        /// <summary>
        /// Registered without metadata, so it reads null until it is set.
        /// </summary>
        public string DVOCallbackNumber
        {
            get { return (string)GetValue(DVOCallbackNumberProperty); }
            set { SetValue(DVOCallbackNumberProperty, value); }
        }
        public static readonly DependencyProperty DVOCallbackNumberProperty = DependencyProperty.Register(
            "DVOCallbackNumber", typeof(string), typeof(ServicesClient));


        /// <summary>
        /// Bindable value only; no method in this class saves it to Config.
        /// </summary>
        public string DVOTargetNumber
        {
            get { return (string)GetValue(DVOTargetNumberProperty); }
            set { SetValue(DVOTargetNumberProperty, value); }
        }
        public static readonly DependencyProperty DVOTargetNumberProperty = DependencyProperty.Register(
            "DVOTargetNumber", typeof(string), typeof(ServicesClient));

        /// <summary>
        /// Bindable flag with a default of false; no method in this class saves it.
        /// </summary>
        public bool DVOModeEnabled
        {
            get { return (bool)GetValue(DVOModeEnabledProperty); }
            set { SetValue(DVOModeEnabledProperty, value); }
        }
        public static readonly DependencyProperty DVOModeEnabledProperty = DependencyProperty.Register(
            "DVOModeEnabled", typeof(bool), typeof(ServicesClient));

        #endregion

        public bool IsActiveDirectoryLockoutPolicyEnabled
        {
            get { return isActiveDirectoryLockoutPolicyEnabled; }
            set { isActiveDirectoryLockoutPolicyEnabled = value; }
        }
        private bool isActiveDirectoryLockoutPolicyEnabled;

        #region Singleton

        /// <summary>
        /// The Singleton instance of this object
        /// </summary>
        public static ServicesClient Instance
        {
            // The check and the creation both happen under singletonLock, so threads that read
            // Instance at the same time still get one object. A DependencyObject is tied to the
            // dispatcher of the thread that creates it, so the first thread to read Instance
            // supplies the Dispatcher that every method here uses.
            get
            {
                lock (singletonLock)
                {
                    if (singleton == null)
                    {
                        singleton = new ServicesClient();
                    }
                    return singleton;
                }
            }
        }

        /// <summary>
        /// Runs once per process. Functions receives this object before any start, and Virtualized
        /// is read from the registry only here.
        /// </summary>
        private ServicesClient()
        {
            Capabilities = new ServicesClientCapabilities();
            functions = new ServicesClientFunctions(this);
            Functions = functions;
            Virtualized  = GetVirtualizedRegKeyValue();
        }

        #endregion

        #region Lifecycle operations

        /// <summary>
        /// Start the Services Client. This operation will be attempted on a background thread and any errors will be passed back on the UI thread
        /// </summary>
        /// <param name="clientName"></param>
        /// <param name="profileName"></param>
        public void Start(string clientName, string profileName)
        {
            // Passes a null callback, and Start stores that null too, replacing any listener left
            // by an earlier Stop(callback). A refused start is then only logged, and a failed
            // start reports only through Errors.
            Start(clientName, profileName, null);
        }

        /// <summary>
        /// Start the Services Client. This operation will be attempted on a background thread and any errors will be passed back on the UI thread
        /// </summary>
        /// <param name="clientName"></param>
        /// <param name="profileName"></param>
        /// <param name="callback"></param>
        public void Start(string clientName, string profileName, IServicesClientLifecycleCallback callback)
        {
            // Returns at once. The actual start runs on a pool thread under thisLock, so a Start
            // queued behind a running Stop waits for it and then finds the Stopped state.
            log.Info("Start ServicesClient has been called.");
            // Done on a separate background thread to allow UI to update while starting (which will take some time to complete)
            ThreadPool.QueueUserWorkItem(delegate(object stateInfo)
            {
                lock (thisLock)
                {
                    // Set inside the dispatcher delegate and read right after RunWithAccess, so
                    // this step relies on the delegate having finished by then.
                    bool proceed = true;
                    Dispatcher.RunWithAccess(true, delegate
                    {
                        // Any state other than Stopped refuses the start, including Starting and
                        // Stopping. The new callback, name and profile are not stored in that
                        // case, so a running client keeps its original listener.
                        if (State != ServicesClientState.Stopped)
                        {
                            proceed = false;
                            List<WpfServicesClientData.Error> errors = new List<WpfServicesClientData.Error>();
                            // This exception is never thrown; it only carries the message inside
                            // the Error given to the callback or written to the log.
                            Exception exception = new ServicesClientNotStartedException("Attempted to start the Services Client when it's state is currently [" + State + "]. The expected state was Stopped.");
                            errors.Add(new WpfServicesClientData.Error(exception, WpfServicesClientData.ErrorType.ServicesClientAlreadyStarted));
                            try
                            {
                                if (callback != null)
                                {
                                    callback.OnServicesClientStartFailed(errors);
                                }
                                else
                                {
                                    log.Error("The Services Client has already been started and no callback has been defined!", exception);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A throwing callback is passed to AddError as a
                                // LifecycleCallbackFailure, so it is logged and may appear in
                                // Errors.
                                AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.LifecycleCallbackFailure, ex));
                            }
                            // Leaves only the delegate; the proceed flag carries the refusal out
                            // to the pool thread.
                            return;
                        }

                        // The state check, storing the parameters and the move to Starting all
                        // happen in one dispatcher delegate, so a second Start sees Starting and
                        // is refused.
                        this.callback = callback;
                        this.clientName = clientName;
                        this.profileName = profileName;
                        SetState(ServicesClientState.Starting);
                    });
                    if (!proceed)
                    {
                        log.Error("Unabled to proceed with ServicesClient start. The client is already started.");
                        return;
                    }

                    // Initialise runs on the pool thread, so host creation, registration and
                    // subscription do not hold up the UI. An exception from Initialise skips the
                    // Started step and goes to the catch, which tears down whatever had been
                    // built.
                    try
                    {
                        // Initialise on the current background thread
                        Initialise();
                        // Then continue with the rest on the UI thread
                        Dispatcher.RunWithAccess(true, delegate
                        {
                            // Started is set before RefreshClient. Server health events handled
                            // from this point on are applied, instead of leaving the combined
                            // status at Healthy.
                            SetState(ServicesClientState.Started);
                            host.SystemAdaptor.RefreshClient();
                            if (callback != null)
                            {
                                try
                                {
                                    callback.OnServicesClientStarted();
                                }
                                catch (Exception ex)
                                {
                                    AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.LifecycleCallbackFailure, ex));
                                }
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        Dispatcher.RunWithAccess(true, delegate
                        {
                            // Destroy runs first, so partly built parts are released and its own
                            // failures join this list; the state then returns to Stopped.
                            // ProcessLifecycleErrors posts the list with BeginInvoke, so these
                            // errors reach Errors after Destroy has cleared it and are not wiped
                            // by it.
                            List<WpfServicesClientData.Error> errors = new List<WpfServicesClientData.Error>();
                            errors.Add(new WpfServicesClientData.Error(e, WpfServicesClientData.ErrorType.ServicesClientStartFailed));
                            Destroy(errors);
                            SetState(ServicesClientState.Stopped);
                            ProcessLifecycleErrors(errors);
                            if (callback != null)
                            {
                                try
                                {
                                    callback.OnServicesClientStartFailed(errors);
                                }
                                catch (Exception ex)
                                {
                                    AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.LifecycleCallbackFailure, ex));
                                }
                            }
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Stop the Services Client. This operation will be attempted on a background thread and any errors will be passed back on the UI thread.
        /// </summary>
        /// <param name="callback"></param>
        public void Stop(IServicesClientLifecycleCallback callback)
        {
            // The listener is stored on the calling thread, before the queued stop runs, and it
            // stays in place for later lifecycle events.
            this.callback = callback;
            Stop();
        }

        /// <summary>
        /// Stop the Services Client. This operation will be attempted on a background thread and any errors will be passed back on the UI thread.
        /// </summary>
        public void Stop()
        {
            // No state refuses a stop. Only a Started client moves to Stopping, but PerformStop
            // runs in every state, so stopping a client that is already stopped repeats the
            // teardown and still calls OnServicesClientStopped.
            log.Info("Stop ServicesClient has been called");
            ThreadPool.QueueUserWorkItem(stateInfo =>
            {
                lock (thisLock)
                {
                    Dispatcher.RunWithAccess(true, delegate
                    {
                        if (State == ServicesClientState.Started)
                        {
                            SetState(ServicesClientState.Stopping);
                        }
                    });
                    // Runs on the pool thread while thisLock is still held, so a queued Start
                    // cannot begin until the teardown and the move to Stopped are done.
                    PerformStop();
                }
            });
        }

        /// <summary>
        /// Collects every teardown error in one list. Out-of-office changes are committed while the
        /// presence wrapper is still initialised, before Destroy calls Functions.Destroy. Then the
        /// state is set to Stopped, and the errors and the callback are handled on the dispatcher.
        /// </summary>
        private void PerformStop()
        {
            List<WpfServicesClientData.Error> errors = new List<WpfServicesClientData.Error>();
            // Skipped when the presence wrapper is not initialised, so no commit is attempted on a
            // wrapper that never started.
            if (functions.PresenceAdaptorWrapper.initialized)
            {
                functions.PresenceAdaptorWrapper.CommitOutOfOfficeChanges(errors);
            }

            Destroy(errors);
            SetState(ServicesClientState.Stopped);
            // The callback receives the same list that ProcessLifecycleErrors posts; an empty list
            // means the stop produced no recorded errors.
            Dispatcher.RunWithAccess(delegate
            {
                ProcessLifecycleErrors(errors);
                if (callback != null)
                {
                    try
                    {
                        callback.OnServicesClientStopped(errors);
                    }
                    catch (Exception ex)
                    {
                        AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.LifecycleCallbackFailure, ex));
                    }
                }
            });
        }
        /// <summary>
        /// Passes a fatal communications failure to the lifecycle listener, but only while the
        /// client is Started. In any other state, or with no listener, it does nothing. It is
        /// reached from heartbeat failure and from AddError's fatal check, both on the dispatcher.
        /// </summary>
        private void HandleFatalCUCSFCommsError()
        {

            if (State == ServicesClientState.Started && callback!=null )
            {
                try
                {
                    callback.OnFatalCucsfCommsErrorOccurred();
                }
                catch (Exception ex)
                {
                    AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.LifecycleCallbackFailure, ex));
                }
            }
        }



        /// <summary>
        /// Queues the additions with BeginInvoke instead of adding them directly. Each error then
        /// goes through AddError, with its logging, filtering, unread recount and fatal check,
        /// after the current dispatcher work finishes.
        /// </summary>
        private void ProcessLifecycleErrors(List<WpfServicesClientData.Error> errors)
       {
            // Just posting these back so that any listeners can deal with them
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate
            {
                foreach (WpfServicesClientData.Error error in errors)
                {
                    AddError(error);
                }
            });
        }

        /// <summary>
        /// Initialises the WPF Services Client
        /// <exception cref="ServicesClientException">Throws an exception is something goes wrong during initialisation.</exception>
        /// </summary>
        private void Initialise()
        {
            // The host takes two callbacks: one that only logs a message and one that reports
            // heartbeat loss. An exception anywhere in this method goes up to Start, which calls
            // Destroy on whatever was built so far.
            host = new ServiceAdaptors.Hosts.ClientHost(new ServiceAdaptors.Hosts.ClientHost.BackBridgeCallback(OnClientHostErrorCallback), 
                new ServiceAdaptors.Hosts.ClientHost.HeartbeatFailedCallback(OnHeartbeatFailedCallback));
            // Registers with the name and profile that Start stored; the returned id is kept in
            // clientId.
            clientId = host.RegisterClient(clientName, profileName);

            // The handler delegates are kept in fields so that Destroy removes exactly the
            // instances added here.
            SystemAdaptorErrorEventHandler = new EventHandler<ServiceAdaptors.Events.ErrorEventArgs>(OnSystemAdaptorError);
            SystemAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<ServiceAdaptors.Events.SystemCapabilitiesUpdatedEventArgs>(OnSystemAdaptorCapabilitiesUpdated);
            SystemAdaptorServerHealthUpdatedEventHandler = new EventHandler<ServiceAdaptors.Events.SystemServerHealthUpdatedEventArgs>(OnSystemAdaptorServerHealthUpdated);
            SystemAdaptorSystemSnapshotEventHandler = new EventHandler<ServiceAdaptors.Events.SystemSnapshotEventArgs>(OnSystemAdaptorSystemSnapshot);
            SystemAdaptorServiceInformationUpdatedEventHandler = new EventHandler<ServiceAdaptors.Events.SystemServiceInformationUpdatedEventArgs>(OnSystemAdaptorServiceInformationUpdated);
            host.SystemAdaptor.OnError += SystemAdaptorErrorEventHandler;
            host.SystemAdaptor.OnCapabilitiesUpdated += SystemAdaptorCapabilitiesUpdatedEventHandler;
            host.SystemAdaptor.OnServerHealthUpdated += SystemAdaptorServerHealthUpdatedEventHandler;
            host.SystemAdaptor.OnSystemSnapshot += SystemAdaptorSystemSnapshotEventHandler;
            host.SystemAdaptor.OnServiceInformationUpdated += SystemAdaptorServiceInformationUpdatedEventHandler;
            // Subscribe is called only after all five system handlers are attached, so any event
            // raised once subscribed already has its handler in place.
            host.SystemAdaptor.Subscribe();

            ConfigAdaptorConfigSnapshotEventHandler = new EventHandler<ServiceAdaptors.Events.ConfigSnapShotEventArgs>(OnConfigAdaptorConfigSnapShot);
            ConfigAdaptorErrorEventHandler = new EventHandler<ServiceAdaptors.Events.ErrorEventArgs>(OnConfigAdaptorError);
            ConfigAdaptorConfigDataUpdatedEventHandler = new EventHandler<ServiceAdaptors.Events.ConfigDataUpdatedEventArgs>(OnConfigAdaptorConfigDataUpdated);
            ConfigAdaptorConfigDataDeletedEventHandler = new EventHandler<ServiceAdaptors.Events.ConfigDataDeletedEventArgs>(OnConfigAdaptorConfigDataDeleted);
            ConfigAdaptorConfigDataCreatedEventHandler = new EventHandler<ServiceAdaptors.Events.ConfigDataCreatedEventArgs>(OnConfigAdaptorConfigDataCreated);
            ConfigAdaptorCapabilitiesUpdatedEventHandler = new EventHandler<ServiceAdaptors.Events.ConfigCapabilitiesUpdatedEventArgs>(OnConfigAdaptorCapabilitiesUpdated);
            host.ConfigAdaptor.OnConfigSnapShot += ConfigAdaptorConfigSnapshotEventHandler;
            host.ConfigAdaptor.OnError += ConfigAdaptorErrorEventHandler;
            host.ConfigAdaptor.OnConfigDataUpdated += ConfigAdaptorConfigDataUpdatedEventHandler;
            host.ConfigAdaptor.OnConfigDataDeleted += ConfigAdaptorConfigDataDeletedEventHandler;
            host.ConfigAdaptor.OnConfigDataCreated += ConfigAdaptorConfigDataCreatedEventHandler;
            host.ConfigAdaptor.OnCapabilitiesUpdated += ConfigAdaptorCapabilitiesUpdatedEventHandler;
            // From here on, edits made to Config while LocalUpdate is true are sent to the config
            // adaptor by OnConfigChanged.
            ConfigChangedEventHandler = new NotifyCollectionChangedEventHandler(OnConfigChanged);
            ((INotifyCollectionChanged)Config).CollectionChanged += ConfigChangedEventHandler;

            // A failure to load product information is recorded but does not stop the start,
            // because LoadProductInformation catches AdaptorException.
            LoadProductInformation();

            // Functions is initialised and provisioning is updated before the managers exist. All
            // three managers are constructed before any of them is initialised, and the
            // conversation manager is initialised last.
            Dispatcher.RunWithAccess(true, delegate
            {
                Functions.Initialise();
                Functions.UpdateProvisioned();

                // The contact and communication event managers receive the host directly; the
                // conversation manager receives only this client.
                contactManager = new ContactManager(this, host);
                conversationManager = new ConversationManager(this);
                communicationEventManager = new CommunicationEventManager(this, host);

                contactManager.Initialise();
                communicationEventManager.Initialise();
                conversationManager.Initialise();
            });
        }

        /// <summary>
        /// Destroy the services client.  This operation will be attempted on a background thread and any errors will be passed back on the UI thread
        /// </summary>
        /// <param name="errors"></param>
        private void Destroy(List<WpfServicesClientData.Error> errors)
        {
            // Teardown is a chain of nested finally blocks, so each stage runs even when an
            // earlier one throws. The stages are: unregister; detach the adaptor handlers; detach
            // Config and destroy Functions; destroy the managers and reset server health; drop the
            // host and clear the user, health and errors. Each failure is added to the caller's
            // list as ServicesClientStopFailed instead of being thrown.
            log.Debug("ServicesClient Destroy is being called");
            try
            {
                // Null when the client never got far enough in Initialise to build the host.
                if (host != null)
                {
                    host.UnregisterClient();
                }
            }
            catch (Exception e)
            {
                Dispatcher.RunWithAccess(true, delegate
                {
                    // Added on the dispatcher, like the additions in the later stages, so the list
                    // is written on one thread.
                    errors.Add(new WpfServicesClientData.Error(e, WpfServicesClientData.ErrorType.ServicesClientStopFailed));
                });
            }
            finally
            {
                try
                {
                    // Removes each handler from the adaptor it was attached to in Initialise. If
                    // one removal throws, the rest of this block is skipped and the failure is
                    // recorded.
                    host.SystemAdaptor.OnError -= SystemAdaptorErrorEventHandler;
                    host.SystemAdaptor.OnCapabilitiesUpdated -= SystemAdaptorCapabilitiesUpdatedEventHandler;
                    host.SystemAdaptor.OnServerHealthUpdated -= SystemAdaptorServerHealthUpdatedEventHandler;
                    host.SystemAdaptor.OnSystemSnapshot -= SystemAdaptorSystemSnapshotEventHandler;
                    host.SystemAdaptor.OnServiceInformationUpdated -= SystemAdaptorServiceInformationUpdatedEventHandler;
                    host.ConfigAdaptor.OnConfigSnapShot -= ConfigAdaptorConfigSnapshotEventHandler;
                    host.ConfigAdaptor.OnError -= ConfigAdaptorErrorEventHandler;
                    host.ConfigAdaptor.OnConfigDataUpdated -= ConfigAdaptorConfigDataUpdatedEventHandler;
                    host.ConfigAdaptor.OnConfigDataDeleted -= ConfigAdaptorConfigDataDeletedEventHandler;
                    host.ConfigAdaptor.OnConfigDataCreated -= ConfigAdaptorConfigDataCreatedEventHandler;
                    host.ConfigAdaptor.OnCapabilitiesUpdated -= ConfigAdaptorCapabilitiesUpdatedEventHandler;
                }
                catch (Exception ex)
                {
                    Dispatcher.RunWithAccess(true, delegate
                    {
                        errors.Add(new WpfServicesClientData.Error(ex, WpfServicesClientData.ErrorType.ServicesClientStopFailed));
                    });
                }
                finally
                {
                    // This last stage runs on the dispatcher because it touches Config, Functions,
                    // the managers and the bound collections.
                    Dispatcher.RunWithAccess(true, delegate
                    {
                        try
                        {
                            ((INotifyCollectionChanged)Config).CollectionChanged -= ConfigChangedEventHandler;

                            // If detaching from Config throws, Functions.Destroy is skipped, but
                            // the manager teardown below still runs.
                            Functions.Destroy();
                        }
                        catch (Exception e)
                        {
                            errors.Add(new WpfServicesClientData.Error(e, WpfServicesClientData.ErrorType.ServicesClientStopFailed));
                        }
                        finally
                        {
                            try
                            {
                                // A manager is destroyed only if it was created, so a start that
                                // failed before the managers existed passes these checks.
                                if (communicationEventManager != null)
                                {
                                    communicationEventManager.Destroy();
                                }
                                if (conversationManager != null)
                                {
                                    conversationManager.Destroy();
                                }
                                if (contactManager != null)
                                {
                                    contactManager.Destroy();
                                }
                                // The fields are set to null only after all three Destroy calls
                                // succeed. If one throws, the catch skips these assignments and
                                // the managers stay referenced.
                                contactManager = null;
                                conversationManager = null;
                                communicationEventManager = null;
                                IndividualServerHealth.Reset();
                            }
                            catch (Exception ex)
                            {
                                errors.Add(new WpfServicesClientData.Error(ex, WpfServicesClientData.ErrorType.ServicesClientStopFailed));
                            }
                            finally
                            {
                                try
                                {
                                    // After this, methods that reach host before the next start
                                    // fail with a NullReferenceException; OnConfigChanged catches
                                    // that case and logs it.
                                    host = null;
                                    ClientUser = null;
                                    serverHealth.Clear();
                                    // this.errors is the shared list behind Errors and is cleared
                                    // here. The errors parameter is the teardown list, which the
                                    // caller posts afterwards.
                                    this.errors.Clear();
                                }
                                catch (Exception ex)
                                {
                                    errors.Add(new WpfServicesClientData.Error(ex, WpfServicesClientData.ErrorType.ServicesClientStopFailed));
                                }
                            }
                        }
                        // Reset outside the try chain, so the count is 0 after every Destroy even
                        // when a stage above failed.
                        UnreadErrorsCount = 0;
                    });
                }
            }
        }

        /// <summary>
        /// Sets the state of the services client
        /// </summary>
        /// <param name="state">The state to set</param>
        private void SetState(ServicesClientState state)
        {
            // The field and the dependency property are written together in one dispatcher
            // delegate, so both hold the same value. A failed write becomes a
            // ServicesClientSetStateFailure error instead of being thrown.
            Dispatcher.RunWithAccess(true, delegate
            {
                try
                {
                    this.state = state;
                    State = this.state;
                    log.Debug("Setting the Services Client State to " + State);
                }
                catch (Exception e)
                {
                    AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.ServicesClientSetStateFailure, e));
                }

            });
        }

        /// <summary>
        /// Only AdaptorException is caught. Any other exception goes up to Initialise and then to
        /// Start, which fails the start.
        /// </summary>
        private void LoadProductInformation()
        {
            try
            {
                // The adaptor is queried on the calling pool thread; only the conversion and the
                // assignment run on the dispatcher.
                ServiceAdaptors.ServiceClients.SystemService.ProductInformation adaptorProductInfo = host.SystemAdaptor.GetProductInformation();
                Dispatcher.RunWithAccess(true, delegate
                {
                    ProductInformation = new WpfServicesClientData.ProductInformation(adaptorProductInfo);
                    log.Info(ProductInformation.ToString());
                });
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException ae)
            {
                Dispatcher.RunWithAccess(delegate
                {
                    AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.GetProductInformationFailed, ae));
                });
            }
        }

        #endregion

        #region CUCM/LDAP Credentials Management

        /// <summary>
        /// Sets the authentication credentials for CUCM and LDAP configuration file validation.
        /// </summary>
        /// <param name="username">Username of the user</param>
        /// <param name="password">Password of the user</param>
        public void SetCucmLdapCredentials(string username, string password, bool rememberMe)
        {
            // checks setting of LdapSSOEnabled and uses appropriate services to set credentials
            // LdapSSO set to true - native AD implementation - set CUCM credentials only
            if ( Instance.Capabilities.LdapSSOEnabled )
            {
                log.Info("LdapSSOEnabled set to true - Setting CUCM credentials. Not setting LDAP credentials as not required for Native AD implementation. ");
                // With single sign-on enabled, the username and password go to one service;
                // otherwise the same pair goes to two services. Either way SetCredentials throws
                // unless the client is Started.
                AuthenticatingService[] services = new AuthenticatingService[] { AuthenticatingService.Cucm };
                SetCredentials(Data.Credentials.CreateMultipleFromSingleCredentials(services, username, password), rememberMe);
            }
            //LdapSSO set to false - eDirectory implementation - set LDAP and CUCM credentials
            else
            {
                log.Info("LdapSSOEnabled set to false - Setting LDAP/ CUCM credentials.");
                AuthenticatingService[] services = new AuthenticatingService[] { AuthenticatingService.Cucm, AuthenticatingService.Ldap };
                SetCredentials(Data.Credentials.CreateMultipleFromSingleCredentials(services, username, password), rememberMe);
            }
        }

        /// <summary>
        /// Sets the authentication credentials for all services.
        /// </summary>
        /// <param name="username">Username of the user</param>
        /// <param name="password">Password of the user</param>
        public void SetAllCredentials(string username, string password, bool rememberMe)
        {
            // CreateAllFromSingleCredentials builds an entry for every service from the same pair;
            // SetCredentials applies the same Started check and exception wrapping.
            SetCredentials(Data.Credentials.CreateAllFromSingleCredentials(username, password), rememberMe);
        }

        /// <summary>
        /// Sets the authentication credentials.
        /// </summary>
        /// <param name="authObj">Credentials to be sent to the services</param>
        public void SetCredentials(Data.Credentials[] credentials, bool rememberMe)
        {
            // Throws ServicesClientNotStartedException in any state other than Started, including
            // Starting. AdaptorException is rethrown wrapped in ServicesClientException; other
            // exceptions pass through unchanged. The methods below follow the same pattern.
            if (State != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to set the credentials when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                host.SystemAdaptor.SetCredentials(Data.Credentials.Convert(credentials), rememberMe);
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException e)
            {
                throw new ServicesClientException("AdaptorException occurred when trying to SetCredentials", e);
            }
        }

        /// <summary>
        /// Retrieves the credentials of all the services.
        /// </summary>
        /// <returns>The authentication credentials of all the services</returns>
        public Data.Credentials[] GetCredentials()
        {
            // Same guard and wrapping; the adaptor's credentials are converted to
            // Data.Credentials.
            if (State != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to get the credentials when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                return Data.Credentials.Convert(host.SystemAdaptor.GetCredentials());
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException e)
            {
                throw new ServicesClientException("AdaptorException occurred when trying to GetCredentials", e);
            }
        }

        /// <summary>
        /// Gets the credentials of a service from its ServiceCredential object. This returns null if no credentials are cached for the service.
        /// </summary>
        /// <returns>The userName and service in Credentials.  The password is set to null for consistency.</returns>
        public Data.Credentials GetCachedCredentials(AuthenticatingService service)
        {
            // Scans for the first entry of the requested service and stops there. A cached entry
            // gives a Credentials with its username and a null password; an entry that is not
            // cached gives null. A service with no entry also gives null, so the result alone does
            // not tell "not cached" from "not set".
            if (State != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to get cached credentials when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                Data.ServiceCredential[] credentials = Data.ServiceCredential.Convert(host.SystemAdaptor.GetCredentials());
                foreach (Data.ServiceCredential asCredential in credentials)
                {
                    if (asCredential.AuthenticatingService.Equals(service))
                    {
                        if (asCredential.Cached == true)
                        {
                            Data.Credentials returnCredentials = new Data.Credentials(asCredential.UserName, null, asCredential.AuthenticatingService);
                            return returnCredentials;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                return null; //credentials not set for the service yet
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException e)
            {
                throw new ServicesClientException("AdaptorException occurred when trying to GetCachedCredentials", e);
            }
        }

        /// <summary>
        /// Same Started guard and AdaptorException wrapping as the credential methods; the
        /// addresses are converted to the adaptor's server address types before they are sent.
        /// </summary>
        public void SetServerAddresses(Data.ServerAddress[] serverAddresses)
        {
            if (State != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to set the server address when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                host.SystemAdaptor.SetServerAddressTypes(Data.ServerAddress.Convert(serverAddresses));
            } 
            catch (ServiceAdaptors.Exceptions.AdaptorException e)
            {
                            throw new ServicesClientException("AdaptorException occurred when trying to SetServerAddresses", e);
            }
        }

        /// <summary>
        /// Converts the adaptor's address types back into Data.ServerAddress, under the same guard
        /// and wrapping.
        /// </summary>
        public Data.ServerAddress[] GetServerAddresses()
        {
            if (State != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to get the server addresses when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                return Data.ServerAddress.Convert(host.SystemAdaptor.GetServerAddressTypes());
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException e)
            {
                throw new ServicesClientException("AdaptorException occurred when trying to GetServerAddressTypes", e);
            }
        }

        /// <summary>
        /// Finds out if BELVIFEN allows editing of a credentials for a service.
        /// </summary>
        /// <returns>true if the caller can edit the credentials of the service.</returns>
        public bool AreCredentialsEditable(AuthenticatingService service)
        {
            // A service's credentials are editable when its entry has UseCredentialsFrom set to
            // NotSet, meaning it does not borrow another service's credentials. Only the first
            // matching entry counts, and a service with no entry is reported as editable.
            if (State != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to check if the credentials are editable when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                Data.ServiceCredential[] credentials = Data.ServiceCredential.Convert(host.SystemAdaptor.GetCredentials());
                foreach (Data.ServiceCredential asCredential in credentials)
                {
                    if (asCredential.AuthenticatingService.Equals(service))
                    {
                        if (asCredential.UseCredentialsFrom == AuthenticatingService.NotSet)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return true; //credentials not set for the service yet
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException e)
            {
                throw new ServicesClientException("AdaptorException occurred when trying to GetCredentials", e);
            }
        }

        /// <summary>
        /// Gets the credential properties of all the services.
        /// </summary>
        /// <returns>The credentials properties of all the services</returns>
        public List<WpfServicesClientData.CredentialDisplayProperties> getCredentialDisplayProperties()
        {
            // Builds one display row per service. The entries are first indexed by service so that
            // a service borrowing credentials can show the lender's username; such rows are
            // read-only. A service listed twice by the adaptor makes Dictionary.Add throw
            // ArgumentException, which is not wrapped.
            if (State != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to get the credentials display properties when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                Data.ServiceCredential[] credentials = Data.ServiceCredential.Convert(host.SystemAdaptor.GetCredentials());

                List<WpfServicesClientData.CredentialDisplayProperties> credentialsDisplayProperty = new List<WpfServicesClientData.CredentialDisplayProperties>(credentials.Length);

                // Hashes to hold service credentials to help construct the values for Destination Service 
                Dictionary<AuthenticatingService, Data.ServiceCredential> serviceCredentialsHash = new Dictionary<AuthenticatingService, Data.ServiceCredential>();

                // Create the Hash to store the service credentials of each service
                foreach (Data.ServiceCredential asCredential in credentials)
                {
                    serviceCredentialsHash.Add(asCredential.AuthenticatingService, asCredential);
                }

                // Create the display properties
                foreach (KeyValuePair<AuthenticatingService, WpfServicesClientData.ServiceCredential> kvp in serviceCredentialsHash)
                {
                    // Rows come out in the dictionary's enumeration order, which is not guaranteed
                    // to match the adaptor's order.
                    WpfServicesClientData.CredentialDisplayProperties credentialDisplayProperty = new Data.CredentialDisplayProperties();

                    credentialDisplayProperty.AuthenticatingService = kvp.Value.AuthenticatingService;

                    // If the credentials are defined locally (ie; not set to use the credentials of another service), set it as editable, else ReadOnly
                    if (kvp.Value.UseCredentialsFrom == AuthenticatingService.NotSet)
                    {
                        credentialDisplayProperty.DisplayUserName = kvp.Value.UserName;
                        credentialDisplayProperty.IsEditable = true;
                    }
                    else
                    {
                        credentialDisplayProperty.IsEditable = false;
                        try
                        {
                            // Example: if service B has UseCredentialsFrom = A, B's row shows A's
                            // username with IsEditable false. If A has no entry, the lookup throws
                            // KeyNotFoundException, which is rethrown as
                            // ServicesClientInconsistentCredentialsException. Only one step is
                            // followed; A's own UseCredentialsFrom is not consulted.
                            credentialDisplayProperty.DisplayUserName = serviceCredentialsHash[kvp.Value.UseCredentialsFrom].UserName;
                        }
                        catch (KeyNotFoundException knfe)
                        {
                            throw new ServicesClientInconsistentCredentialsException("Cannot find credentials for service " + kvp.Value.UseCredentialsFrom + " used by service " + kvp.Value.AuthenticatingService, knfe);
                        }
                    }
                    credentialsDisplayProperty.Add(credentialDisplayProperty);
                }

                return credentialsDisplayProperty;
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException e)
            {
                throw new ServicesClientException("AdaptorException occurred when trying to GetCredentials", e);
            }
        }
        #endregion

        /// <summary>
        /// Perform Certificate Enrollment
        /// </summary>
        public void EnrollCertificate(string authentication)
        {
            // Checks the state field instead of the State property; SetState writes both together.
            // The authentication text goes to the phone adaptor unchanged.
            if (state != ServicesClientState.Started)
            {
                throw new ServicesClientNotStartedException("Attempting to enroll the certificate when the Services Client is not started. Its current state is [" + State + "].");
            }
            try
            {
                this.host.PhoneAdaptor.EnrollCertificate(authentication);
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException adapEx)
            {
                // A case-sensitive substring test on the inner exception's message selects
                // AuthenticationRequiredException, created with false as its second argument. Any
                // other adaptor failure, including one with no inner exception, is wrapped in
                // ServicesClientException.
                if (adapEx.InnerException != null && adapEx.InnerException.Message.Contains("No CAPF enrollment is pending, contact administrator"))
                {
                    throw new AuthenticationRequiredException(adapEx, false);
                }
                throw new ServicesClientException("AdaptorException occurred when trying to Enroll Certificate", adapEx);
            }
        }

        #region Adaptor event handlers

        ///<summary>
        ///System adaptors callback
        /// </summary>
        private void OnClientHostErrorCallback(String message)
        {
            // Only logs the host's message; nothing is added to Errors and the state does not
            // change.
            log.Warn("Client Host Callback Error: " + message.ToString());
        }

        /// <summary>
        /// Moves to the dispatcher before acting, because the fatal-communications handler reads
        /// the State dependency property, which in WPF needs the owning thread. The listener is
        /// told only while the client is Started.
        /// </summary>
        private void OnHeartbeatFailedCallback()
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Heartbeat failure detected, entering recovery ...");
                HandleFatalCUCSFCommsError();
            });
        }

        private EventHandler<ServiceAdaptors.Events.ErrorEventArgs> SystemAdaptorErrorEventHandler;
        /// <summary>
        /// Attached in Initialise and removed in Destroy through the field above. The error code is
        /// logged, and the event is then recorded through AddError as a SystemAdaptor error on the
        /// dispatcher.
        /// </summary>
        private void OnSystemAdaptorError(object sender, ServiceAdaptors.Events.ErrorEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing SystemAdaptorError Event - Code:" + e.ErrorCode);
                AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.SystemAdaptor, e));
            });
        }

        private EventHandler<ServiceAdaptors.Events.SystemCapabilitiesUpdatedEventArgs> SystemAdaptorCapabilitiesUpdatedEventHandler;
        /// <summary>
        /// Capabilities is updated in place; the object itself is never replaced after the
        /// constructor.
        /// </summary>
        private void OnSystemAdaptorCapabilitiesUpdated(object sender, ServiceAdaptors.Events.SystemCapabilitiesUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing SystemAdaptorCapabilitiesUpdated Event");
                Capabilities.Update(e.Capabilities);
            });
        }

        private EventHandler<ServiceAdaptors.Events.SystemServerHealthUpdatedEventArgs> SystemAdaptorServerHealthUpdatedEventHandler;
        private void OnSystemAdaptorServerHealthUpdated(object sender, ServiceAdaptors.Events.SystemServerHealthUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing SystemAdaptorServerHealthUpdated Event");
                UpdateServerHealth(e.ServerHealthInformation);
            });
        }

        private EventHandler<ServiceAdaptors.Events.SystemSnapshotEventArgs> SystemAdaptorSystemSnapshotEventHandler;
        /// <summary>
        /// A system snapshot applies capabilities, server health and service information, in that
        /// order. The health part is ignored unless the client is already Started (the combined
        /// status is just reset to Healthy), while service information is applied in every state.
        /// </summary>
        private void OnSystemAdaptorSystemSnapshot(object sender, ServiceAdaptors.Events.SystemSnapshotEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing SystemAdaptorSystemSnapshot Event");
                Capabilities.Update(e.Capabilities);
                UpdateServerHealth(e.ServerHealthInformation);
                UpdateServicesInformation(e.ServiceInformation);
            });
        }

        private EventHandler<ServiceAdaptors.Events.SystemServiceInformationUpdatedEventArgs> SystemAdaptorServiceInformationUpdatedEventHandler;
        /// <summary>
        /// Service information is merged with no state check, and Functions.UpdateProvisioned runs
        /// after each batch.
        /// </summary>
        private void OnSystemAdaptorServiceInformationUpdated(object sender, ServiceAdaptors.Events.SystemServiceInformationUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing SystemAdaptorServiceInformationUpdated Event");
                UpdateServicesInformation(e.ServiceInformation);
            });
        }

        private EventHandler<ServiceAdaptors.Events.ConfigDataCreatedEventArgs> ConfigAdaptorConfigDataCreatedEventHandler;
        /// <summary>
        /// Runs inside RunNonLocalUpdate, so the Config change this write raises reaches
        /// OnConfigChanged with LocalUpdate false and is not echoed to the adaptor. Created and
        /// updated events are handled the same way.
        /// </summary>
        private void OnConfigAdaptorConfigDataCreated(object sender, ServiceAdaptors.Events.ConfigDataCreatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing ConfigAdaptorConfigDataCreated Event");
                RunNonLocalUpdate(delegate { config.UnrestrainedSetValue(e.Key, e.Value); });
            });
        }
        private EventHandler<ServiceAdaptors.Events.ConfigDataDeletedEventArgs> ConfigAdaptorConfigDataDeletedEventHandler;
        /// <summary>
        /// Also a non-local update, so the removal is not sent back to the adaptor as a delete.
        /// </summary>
        private void OnConfigAdaptorConfigDataDeleted(object sender, ServiceAdaptors.Events.ConfigDataDeletedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing ConfigAdaptorConfigDataDeleted Event");
                // The ContainsKey check makes a delete event for a key Config does not hold do
                // nothing.
                RunNonLocalUpdate(delegate { if (Config.ContainsKey(e.Key)) Config.Remove(e.Key); });
            });
        }

        private EventHandler<ServiceAdaptors.Events.ConfigDataUpdatedEventArgs> ConfigAdaptorConfigDataUpdatedEventHandler;
        private void OnConfigAdaptorConfigDataUpdated(object sender, ServiceAdaptors.Events.ConfigDataUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing ConfigAdaptorConfigDataUpdated Event");
                RunNonLocalUpdate(delegate { config.UnrestrainedSetValue(e.Key, e.Value); });
            });
        }

        private EventHandler<ServiceAdaptors.Events.ErrorEventArgs> ConfigAdaptorErrorEventHandler;
        private void OnConfigAdaptorError(object sender, ServiceAdaptors.Events.ErrorEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing ConfigAdaptorError Event - Code:" + e.ErrorCode);
                AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.ConfigAdaptor, e));
            });
        }
        private EventHandler<ServiceAdaptors.Events.ConfigSnapShotEventArgs> ConfigAdaptorConfigSnapshotEventHandler;
        /// <summary>
        /// Replaces the whole Config: it is cleared and refilled inside one non-local update, so
        /// neither the clear nor the additions are echoed to the adaptor. Null configs, null
        /// elements and elements with a null key are skipped; an element with a key but a null
        /// value is still stored.
        /// </summary>
        private void OnConfigAdaptorConfigSnapShot(object sender, ServiceAdaptors.Events.ConfigSnapShotEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                // The finally marks the snapshot as processed even when Capabilities.Update or the
                // refill throws.
                try
                {
                    log.Info("Processing ConfigAdaptorConfigSnapShot Event");
                    Capabilities.Update(e.Capabilities);
                    RunNonLocalUpdate(delegate
                        {
                            Config.Clear();
                            // The loop variable is named config, so the field is reached as
                            // this.config inside the loop.
                            foreach (ServiceAdaptors.CallbackListeners.ConfigService.Config config in e.Configs)
                            {
                                if (config != null && config.config != null)
                                {
                                    foreach (ServiceAdaptors.CallbackListeners.ConfigService.ConfigElement configElement in config.config)
                                    {
                                        if (configElement != null && configElement.configKey != null)
                                        {
                                            this.config.UnrestrainedSetValue(configElement.configKey, configElement.configValue);
                                        }
                                    }

                                }
                            }
                        });

                }
                finally
                {
                    // Finally mark the snapshot as processed so that we can release the wait handle that is waiting on csfunified to complete processing of the snapshot.
                    Functions.ConfigAdaptorWrapper.MarkSnapshotAsProcessed();
                }
            });
        }
        private NotifyCollectionChangedEventHandler ConfigChangedEventHandler;
        /// <summary>
        /// Runs on the thread that changed Config and sends the change to the config adaptor only
        /// while LocalUpdate is true; every entry is written as PrivateLocalClient data. Add
        /// creates, Remove deletes, and Replace updates. Other actions, such as Reset, are not
        /// forwarded.
        /// </summary>
        private void OnConfigChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (LocalUpdate)
            {
                try
                {
                    ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType dataType = ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType.PrivateLocalClient;
                    if (e.Action == NotifyCollectionChangedAction.Add)
                    {
                        // Each item is sent on its own; a failure for one is recorded as an error
                        // while the rest are still sent.
                        foreach (KeyValuePair<String, String> value in e.NewItems)
                        {
                            try
                            {
                                host.ConfigAdaptor.CreateConfigData(dataType, value.Key, value.Value);
                            }
                            catch (ServiceAdaptors.Exceptions.AdaptorException ae)
                            {
                                AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.CreateConfigDataFailed, ae));
                            }
                        }

                    }
                    else if (e.Action == NotifyCollectionChangedAction.Remove)
                    {
                        foreach (KeyValuePair<String, String> value in e.OldItems)
                        {
                            try
                            {
                                host.ConfigAdaptor.DeleteConfigData(dataType, value.Key);
                            }
                            catch (ServiceAdaptors.Exceptions.AdaptorException ae)
                            {
                                AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.DeleteConfigDataFailed, ae));
                            }
                        }
                    }
                    else if (e.Action == NotifyCollectionChangedAction.Replace)
                    {
                        // Replace forwards only the new key/value pairs; the old values are not
                        // consulted.
                        foreach (KeyValuePair<String, String> value in e.NewItems)
                        {
                            try
                            {
                                host.ConfigAdaptor.UpdateConfigData(dataType, value.Key, value.Value);
                            }
                            catch (ServiceAdaptors.Exceptions.AdaptorException ae)
                            {
                                AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.UpdateConfigDataFailed, ae));
                            }
                        }
                    }
                }
                catch (NullReferenceException)
                {
                    // Reached when Config is edited after Destroy set host to null. The edit stays
                    // in Config but is not sent.
                    log.Warn("Attempted to edit config after host was destroyed");
                }
                catch (ObjectDisposedException)
                {
                    log.Warn("Attempted to edit config after proxy was stopped");
                }
            }
        }

        private EventHandler<ServiceAdaptors.Events.ConfigCapabilitiesUpdatedEventArgs> ConfigAdaptorCapabilitiesUpdatedEventHandler;
        private void OnConfigAdaptorCapabilitiesUpdated(object sender, ServiceAdaptors.Events.ConfigCapabilitiesUpdatedEventArgs e)
        {
            Dispatcher.RunWithAccess(delegate
            {
                log.Info("Processing ConfigAdaptorCapabilitiesUpdated Event");
                Capabilities.Update(e.Capabilities);
            });
        }

        /// <summary>
        /// The adaptor call goes through RunWithoutAccess, and an AdaptorException is passed back
        /// to the dispatcher to be recorded as SetLogLevelFailed. Convert throws ArgumentException
        /// for a level other than Default, Reduced or Verbose; that exception is not caught here.
        /// </summary>
        public void SetLogLevel(LogLevel logLevel)
        {
            Dispatcher.RunWithoutAccess(delegate
            {
                try
                {
                    host.SystemAdaptor.SetLogLevel(Convert(logLevel));
                }
                catch (ServiceAdaptors.Exceptions.AdaptorException ae)
                {
                    Dispatcher.RunWithAccess(delegate
                    {
                        AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.SetLogLevelFailed, ae));
                    });
                }
            });
        }
        /// <summary>
        /// Runs on the calling thread with no Started check. If the adaptor fails, the error is
        /// recorded and LogLevel.Default is returned, so callers cannot tell a real Default from a
        /// failure.
        /// </summary>
        public LogLevel GetLogLevel()
        {
            try
            {
                return Convert(host.SystemAdaptor.GetLogLevel());
            }
            catch (ServiceAdaptors.Exceptions.AdaptorException ae)
            {
                Dispatcher.RunWithAccess(delegate
                {
                    AddError(new WpfServicesClientData.Error(WpfServicesClientData.ErrorType.GetLogLevelFailed, ae));
                });
                return LogLevel.Default;
            }
        }

        /// <summary>
        /// Counts the entries whose Read flag is false with a full scan; for example, three errors
        /// with one read give 2.
        /// </summary>
        internal void UpdateUnreadErrorsCount()
        {
            int unreadErrorsCount = 0;
            foreach (Data.Error e in Errors)
            {
                if (!e.Read)
                {
                    unreadErrorsCount++;
                }
            }
            UnreadErrorsCount = unreadErrorsCount;
        }

        #endregion

        #region Updates

        /// <summary>
        /// Failure codes treated as not critical: a server that reports one of these does not, by
        /// that code alone, make the combined health Unhealthy.
        /// </summary>
        private static readonly IList<ErrorCode> ignoreCodes = new List<ErrorCode>() { ErrorCode.WebConferenceInvalidDuration, ErrorCode.WebConferenceInvalidMtgIdLength, ErrorCode.WebConferenceMtgIdAlreadyExists,
            ErrorCode.WebConferenceMeetingInProgress, ErrorCode.WebConferenceMtgPasswordRequired, ErrorCode.WebConferenceInvalidMtgPassword, ErrorCode.WebConferenceInvalidMtgPwLength, ErrorCode.WebConferenceResourceRequestTooLarge
        };

        /// <summary>
        /// Casts the raw integer to ErrorCode and returns true for any value not listed, including
        /// 0. The combined-status loop checks FailureCode &gt; 0 first, so a code of 0 does not
        /// count.
        /// </summary>
        private static bool IsCriticalFailure(int code)
        {
            return !ignoreCodes.Contains((Data.ErrorCode)code);
        }

        /// <summary>
        /// Merges by server type: a known type is updated in place, with its criticality; an
        /// unknown type is added and registered with IndividualServerHealth. The combined status is
        /// then recomputed over all entries, not only those in this update. When the client is not
        /// Started, nothing is merged and the combined status becomes Healthy.
        /// </summary>
        private void UpdateServerHealth(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerHealthInformation[] adaptorInfoList)
        {
            if (State == ServicesClientState.Started)
            {
                foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServerHealthInformation adaptorInfo in adaptorInfoList)
                {
                    ServerHealthInformation serverHealthInfo = GetServerHealthInfo(Data.ServerHealthInformation.Convert(adaptorInfo.serverType));
                    if (serverHealthInfo != null)
                    {
                        serverHealthInfo.Update(adaptorInfo, IsCriticalFailure(adaptorInfo.failureCode));
                    }
                    else
                    {
                        // A new entry is built from the adaptor data alone, without the
                        // criticality flag that Update receives for known types.
                        serverHealthInfo = new ServerHealthInformation(adaptorInfo);
                        serverHealth.Add(serverHealthInfo);
                        IndividualServerHealth.InitServerHeath(serverHealthInfo);
                    }
                    log.Debug(serverHealthInfo.ToString());
                }

                // Manage the combined status
                ServerHealthStatus combinedStatus = ServerHealthStatus.Healthy;
                foreach (Data.ServerHealthInformation info in ServerHealth)
                {
                    // Stops at the first entry that is Unhealthy or has a positive critical code.
                    // Example: A Healthy with code 0 and B Healthy with a code not in ignoreCodes
                    // give Unhealthy.
                    if (info.HealthStatus == Data.ServerHealthStatus.Unhealthy || (info.FailureCode > 0 && IsCriticalFailure(info.FailureCode)))
                    {
                        combinedStatus = ServerHealthStatus.Unhealthy;
                        break;
                    }
                }
                CombinedServerHealthStatus = combinedStatus;
            }
            else
            {
                CombinedServerHealthStatus = ServerHealthStatus.Healthy;
            }
        }

        /// <summary>
        /// Linear search; returns the first entry of the type, or null.
        /// </summary>
        private Data.ServerHealthInformation GetServerHealthInfo(Data.ServerType serverType)
        {
            foreach (Data.ServerHealthInformation info in serverHealth)
            {
                if (info.Type == serverType)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Merges by service name in the same way as the health update, but with no state check, so
        /// it also runs before Start completes.
        /// </summary>
        private void UpdateServicesInformation(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceInformation[] adaptorInfoList)
        {
            foreach (ServiceAdaptors.CallbackListeners.SystemService.ServiceInformation adaptorInfo in adaptorInfoList)
            {
                ServiceInformation serviceInfo = GetServiceInformation(Data.ServiceInformation.Convert(adaptorInfo.name));
                if (serviceInfo != null)
                {
                    serviceInfo.Update(adaptorInfo);
                }
                else
                {
                    serviceInfo = new ServiceInformation(adaptorInfo);
                    servicesInformation.Add(serviceInfo);
                }
                log.Debug(serviceInfo.ToString());
            }

            // Runs once per batch, after every entry has been merged.
            Functions.UpdateProvisioned();
        }

        private ServiceInformation GetServiceInformation(Data.ServiceName serviceName)
        {
            foreach (ServiceInformation info in servicesInformation)
            {
                if (info.ServiceName == serviceName)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Public search over the same list as GetServiceInformation; returns null for a service
        /// that has not been reported yet.
        /// </summary>
        public ServiceInformation getServiceInformation(Data.ServiceName serviceName)
        {
            foreach (ServiceInformation info in servicesInformation)
            {
                if (info.ServiceName == serviceName)
                {
                    return info;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Maps the adaptor's three log levels one to one; any other value throws
        /// ArgumentException.
        /// </summary>
        internal static LogLevel Convert(ServiceAdaptors.ServiceClients.SystemService.LogLevel adaptorLogLevel)
        {
            switch (adaptorLogLevel)
            {
                case ServiceAdaptors.ServiceClients.SystemService.LogLevel.DEFAULT:
                    return LogLevel.Default;
                case ServiceAdaptors.ServiceClients.SystemService.LogLevel.REDUCED:
                    return LogLevel.Reduced;
                case ServiceAdaptors.ServiceClients.SystemService.LogLevel.VERBOSE:
                    return LogLevel.Verbose;
                default:
                    throw new ArgumentException("Unexpected log level");
            }
        }
        /// <summary>
        /// Inverse of the mapping above, with the same ArgumentException for an unknown level.
        /// </summary>
        internal static ServiceAdaptors.ServiceClients.SystemService.LogLevel Convert(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Default:
                    return ServiceAdaptors.ServiceClients.SystemService.LogLevel.DEFAULT;
                case LogLevel.Reduced:
                    return ServiceAdaptors.ServiceClients.SystemService.LogLevel.REDUCED;
                case LogLevel.Verbose:
                    return ServiceAdaptors.ServiceClients.SystemService.LogLevel.VERBOSE;
                default:
                    throw new ArgumentException("Unexpected log level");
            }
        }
        #region Errors

        /// <summary>
        /// To notify the user about the error.
        /// </summary>
        /// <param name="error">Error that needs to be displayed</param>
        internal void AddError(WpfServicesClientData.Error error)
        {
            // Logs every error on the calling thread, with its cause when there is one. It then
            // queues the list update with BeginInvoke and, separately, runs the fatal check on the
            // dispatcher.
            if (error.Cause != null)
            {
                log.Error("Error " + error.ToString(), error.Cause);
            }
            else
            {
                log.Error("Error " + error.ToString());
            }
            // The following if says do not show this error on the notification list
            if (error.Code == ErrorCode.FailedToSendCallback)
            {
                log.Error("Stripping the onError FailedToSendCallback (300) so that it does not appear in the notifications.");
            }

            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (ThreadStart)delegate
            {
                // error.client is set on the dispatcher just before the error is stored.
                error.client = this;
                try
                {
                    // Kept out of the list: call statistics failures, render video failures and
                    // user errors (by type), and invalid conversation id, unexpected service error
                    // and invalid video stream id (by code). These are still logged above.
                    if ((error.Type != WpfServicesClientData.ErrorType.GetCallStatisticsFailed) && (error.Code != ErrorCode.InvalidConversationId) && (error.Type != ErrorType.UserError) && (error.Code != ErrorCode.ServiceUnexpectedError) && (error.Type != WpfServicesClientData.ErrorType.RenderVideoFailed) && (error.Code != ErrorCode.VideoInvalidStreamId))
                    {
                        errors.Add(error);
                    }
                }
                finally
                {
                    // In finally, so the count is refreshed even when a CollectionChanged handler
                    // throws during the add.
                    UpdateUnreadErrorsCount();
                }
            });

            // Deal with critical errors here
            Dispatcher.RunWithAccess(delegate
            {
                // Fatal communications errors go to the lifecycle listener. Errors that are
                // neither fatal nor expected communications errors are passed to
                // ThrowCauseOnDispatcher; expected ones stop here.
                if (error.IsFatalCucsfCommsError())
                {
                    HandleFatalCUCSFCommsError();
                }
                // Errors marked communication errors (as an indication to have the application restart), will no longer throw exceptions. However, all other un-handled errors will continue to throw exceptions on the UI thread.
                else if (!error.IsExpectedCommsError())
                {
                    error.ThrowCauseOnDispatcher();
                }
            });
        }

        /// <summary>
        /// Attaches to the read-only wrapper's CollectionChanged, which repeats the backing list's
        /// changes. The handler stays attached for the life of the singleton unless the caller
        /// removes it through the same interface.
        /// </summary>
        public void ObserveErrors(NotifyCollectionChangedEventHandler eventHandler)
        {
            ((INotifyCollectionChanged)Errors).CollectionChanged += eventHandler;
        }

        #endregion

        #region Local updates

        /// <summary>
        /// Runs the task it is passed without allowing changes made to the observable properties to be
        /// passed back to the adaptor.
        /// </summary>
        /// <param name="task">Task to run</param>
        internal void RunNonLocalUpdate(ThreadStart task)
        {
            // Saves the flag and restores it in finally, so nesting and exceptions leave
            // LocalUpdate as it was. The flag is one field shared by all threads; the adaptor
            // handlers call this on the dispatcher.
            bool previousLocalUpdateFlag = LocalUpdate;
            try
            {
                log.Debug("RunNonLocalUpdate: Setting the LocalUpdate flag to false");
                LocalUpdate = false;
                task.Invoke();
            }
            finally
            {
                log.Debug("RunNonLocalUpdate: Setting the LocalUpdate flag back to " + previousLocalUpdateFlag);
                LocalUpdate = previousLocalUpdateFlag;
            }
        }

        /// <summary>
        /// Registers the pending write before SetValue, so change callbacks that run inside
        /// SetValue can ask IsLocalUpdate and get false; the entry is removed afterwards. Each
        /// property keeps a list, so nested writes to the same property each find their own entry.
        /// If SetValue throws, the entry stays in the list.
        /// </summary>
        internal void RunNonLocalUpdate(DependencyObject obj, DependencyProperty prop, Object value)
        {
            if (!nonLocalUpdates.ContainsKey(prop))
            {
                nonLocalUpdates.Add(prop, new List<KeyValuePair<DependencyObject, object>>());
            }
            KeyValuePair<DependencyObject, Object> change = new KeyValuePair<DependencyObject, Object>(obj, value);
            nonLocalUpdates[prop].Add(change);
            log.Debug("RunNonLocalUpdate: Setting the value of a non local update for the " + prop.Name + " property");
            obj.SetValue(prop, value);
            nonLocalUpdates[prop].Remove(change);
            if (nonLocalUpdates[prop].Count == 0)
            {
                nonLocalUpdates.Remove(prop);
            }
            log.Debug("RunNonLocalUpdate: Value set for the non local update for the " + prop.Name + " property");
        }

        /// <summary>
        /// Returns false only when the same object and value are registered for that property; any
        /// property with no pending writes gives true.
        /// </summary>
        internal bool IsLocalUpdate(DependencyObject obj, DependencyProperty prop, Object value)
        {
            if (nonLocalUpdates.ContainsKey(prop))
            {
                foreach (KeyValuePair<DependencyObject, Object> change in nonLocalUpdates[prop])
                {
                    if (change.Key == obj && change.Value == value)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the task it is passed allowing changes made to the observable properties to be
        /// passed back to the adaptor.
        /// </summary>
        /// <param name="task">Task to run</param>
        internal void RunLocalUpdate(ThreadStart task)
        {
            // Mirror of RunNonLocalUpdate(task). It forces LocalUpdate to true for the task and
            // then restores the earlier value, so a local edit made inside an adaptor-driven
            // update is still forwarded.
            bool previousLocalUpdateFlag = LocalUpdate;
            try
            {
                log.Debug("RunLocalUpdate: Setting the LocalUpdate flag to true");
                LocalUpdate = true;
                task.Invoke();
            }
            finally
            {
                log.Debug("RunLocalUpdate: Setting the LocalUpdate flag back to " + previousLocalUpdateFlag);
                LocalUpdate = previousLocalUpdateFlag;
            }
        }



        #endregion

        /// <summary>
        /// Get a value which determines if the CUPC client should operate in Virtualized mode.  That is, a mode where it will not handel
        /// the HID call directly from BELVIFEN; but whereby another client will handel thoes calls.
        /// 
        /// Reg value is to be read from user registry - Software\Calranex Systems, Inc.\Client Services Framework\AdminData and
        /// is a string, value "true" to turn on Virtualized mode
        /// 
        /// </summary>
        /// <returns>Boolean value for enable/disable virtualized desk phone</returns>
        public static bool GetVirtualizedRegKeyValue()
        {
            // Static so that the constructor can call it; it runs once per process from there.
            // Each exception type listed below is logged and falls through to the false default;
            // other exception types propagate to the caller.
            log.Info("Entering GetVirtualizedRegKeyValue");
            RegistryKey belvifenAdminDataRegKey = null;

            //Read Registry to see if virtualized mode is enabled in BELVIFEN
            try
            {
                // The key is read from the current user's hive. Mode is on only when
                // AllowBelvifenDeviceControlInDeskphone equals the string "true" exactly; a missing
                // key, other text, a non-string value or a read error gives false.
                belvifenAdminDataRegKey = Registry.CurrentUser.OpenSubKey(@"Software\Calranex Systems, Inc.\Client Services Framework\AdminData");
                if (belvifenAdminDataRegKey != null && belvifenAdminDataRegKey.GetValue("AllowBelvifenDeviceControlInDeskphone") != null)
                {
                    log.Debug("Returning VIRTUALIZED from BELVIFEN location with a value of: " + belvifenAdminDataRegKey.GetValue("AllowBelvifenDeviceControlInDeskphone"));
                    if (belvifenAdminDataRegKey.GetValue("AllowBelvifenDeviceControlInDeskphone").Equals("true"))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (ArgumentNullException ae)
            {
                log.Warn("Exception when reading Virtualized Key - ArgumentNullException: " + ae.Message);
            }
            catch (ArgumentException arge)
            {
                log.Warn("Exception when reading Virtualized Key - ArgumentException: " + arge.Message);
            }
            catch (ObjectDisposedException ode)
            {
                log.Warn("Exception when reading Virtualized Key - ObjectDisposedException: " + ode.Message);
            }
            catch (System.Security.SecurityException se)
            {
                log.Warn("Exception when reading Virtualized Key - SecurityException: " + se.Message);
            }
            catch (IOException ioe)
            {
                log.Warn("Exception when reading Virtualized Key - IOException: " + ioe.Message);
            }
            catch (UnauthorizedAccessException unae)
            {
                log.Warn("Exception when reading Virtualized Key - UnauthorizedAccessException: " + unae.Message);
            }
            log.Info("Exiting Virtualized()");
            log.Info("Could not read VIRTUALIZED from the registry, using a default of NOT ENABLED");
            return false;
        }

        /// <summary>
        /// Static pass-through to the host's static event. Handlers added here do not need a
        /// started client, and a stop does not remove them.
        /// </summary>
        public static event EventHandler<EventArgs> OnSOAPMessageReceived
        {
            add { ServiceAdaptors.Hosts.ClientHost.OnSOAPMessageReceived += value; }
            remove { ServiceAdaptors.Hosts.ClientHost.OnSOAPMessageReceived -= value; }
        }

        /// <summary>
        /// Same pass-through as the received event, for outgoing messages.
        /// </summary>
        public static event EventHandler<EventArgs> OnSOAPMessageSent
        {
            add { ServiceAdaptors.Hosts.ClientHost.OnSOAPMessageSent += value; }
            remove { ServiceAdaptors.Hosts.ClientHost.OnSOAPMessageSent -= value; }
        }
    }
}
