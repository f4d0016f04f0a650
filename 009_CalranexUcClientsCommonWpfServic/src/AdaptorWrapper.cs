/*
 * Counts references to one service adaptor for the WPF services client, so several callers can
 * share it while it is subscribed only once. The first Start runs type-specific pre-start work,
 * subscribes, initializes, may block until MarkSnapshotAsProcessed signals the initial snapshot,
 * then runs post-initialize work and records the caller. Later Starts only add their reference.
 * Stop removes a reference, and when the last one goes it runs pre-stop work, unsubscribes and
 * runs post-stop work. Caught failures become Error entries, chosen from static per-adaptor-type
 * maps and appended to the caller's list through the application Dispatcher.
 */
using System;
using System.Collections.Generic;

using log4net;
using System.Reflection;

using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows.Threading;
using System.Threading;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient
{
    /// <summary>
    /// One instance is reused across services through Reset, which must supply a ServiceName and an
    /// adaptor before Start or Stop is called.
    /// </summary>
    internal class AdaptorWrapper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Callers that currently hold the adaptor started. An empty list means stopped, and Start
        /// only does the real start while it is empty. Membership is checked with Contains, so the
        /// same object counts once.
        /// </summary>
        private List<object> references = new List<object>();
        /// <summary>
        /// Serializes Start and Stop. It stays held for the whole snapshot wait, so a concurrent
        /// Start or Stop can block for up to snapshotTimeout milliseconds.
        /// </summary>
        private object thisLock = new Object();
        /// <summary>
        /// MarkSnapshotAsProcessed writes this without taking thisLock, while Start may be blocked
        /// inside the lock, hence volatile.
        /// </summary>
        private volatile bool snapshotProcessed = false;
        /// <summary>
        /// Thread blocked in WaitOnSnapshot. Only a first Start with waitOnSnapshot true sets it,
        /// and it is cleared once the wait ends, whether by interrupt or by timeout.
        /// </summary>
        private volatile Thread snapshotWaitingThread = null;

        private bool waitOnSnapshot;
        /// <summary>
        /// Milliseconds. The shorter Reset overloads pass 30 * 1000 = 30000.
        /// </summary>
        private int snapshotTimeout;

        private Adaptor adaptor;
        private ServicesClient client;

        /// <summary>
        /// Static maps from the exact runtime type given by adaptor.GetType() to the ErrorType
        /// reported when a step fails. The initialize map has nine entries, the same nine types
        /// that Initialize calls Initialize on. Conversation, Audio and Config adaptors have no
        /// entry there.
        /// </summary>
        private static Dictionary<Type, ErrorType> subscribeErrorTypes;
        private static Dictionary<Type, ErrorType> initializeErrorTypes;
        private static Dictionary<Type, ErrorType> unsubscribeErrorTypes;
        private static Dictionary<Type, ErrorType> snapshotTimeoutErrorTypes;

        /// <summary>
        /// Set by Subscribe and Initialize. Cleared by Unsubscribe, Reset and Destroy.
        /// </summary>
        internal bool subscribed = false;
        internal bool initialized = false;

        /// <summary>
        /// A pending out-of-office change, applied by CommitOutOfOfficeChanges when a presence
        /// adaptor stops. A null message with the flag set means disable.
        /// </summary>
        internal bool outOfOfficeMessageChanged = false;
        internal string outOfOfficeMessage = null;

        /// <summary>
        /// Handed to the host's ContactAdaptor before a presence adaptor subscribes.
        /// </summary>
        internal string preferredDefaultGroupName = null;

        /// <summary>
        /// True only between a successful first Start and the Stop that removes the last reference.
        /// </summary>
        internal Boolean Started { get; private set; }
        /// <summary>
        /// Recomputed by UpdateProvisioned, which Reset calls.
        /// </summary>
        internal Boolean Provisioned { get; private set; }

        internal ServiceName ServiceName { get; private set; }

        internal AdaptorWrapper(ServicesClient client)
        {
            this.client = client;

            // The null checks let only the first constructed wrapper fill the shared maps. Later
            // wrappers reuse them.
            if (subscribeErrorTypes == null)
            {
                subscribeErrorTypes = new Dictionary<Type, ErrorType>();
                subscribeErrorTypes[typeof(DeviceAdaptor)] = ErrorType.DeviceAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(PhoneAdaptor)] = ErrorType.PhoneAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(ConversationAdaptor)] = ErrorType.ConversationAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(ContactAdaptor)] = ErrorType.ContactAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(VideoAdaptor)] = ErrorType.VideoAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(VoiceMailAdaptor)] = ErrorType.VoiceMailAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(CommunicationHistoryAdaptor)] = ErrorType.CommunicationHistoryAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(AudioAdaptor)] = ErrorType.AudioAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(ConfigAdaptor)] = ErrorType.ConfigAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(PresenceAdaptor)] = ErrorType.PresenceAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(InstantMessageAdaptor)] = ErrorType.InstantMessageAdaptorSubscriptionFailed;
                subscribeErrorTypes[typeof(WebConfAdaptor)] = ErrorType.WebConfAdaptorSubscriptionFailed;
            }

            if (initializeErrorTypes == null)
            {
                initializeErrorTypes = new Dictionary<Type, ErrorType>();
                initializeErrorTypes[typeof(DeviceAdaptor)] = ErrorType.DeviceAdaptorInitializationFailed;
                initializeErrorTypes[typeof(PhoneAdaptor)] = ErrorType.PhoneAdaptorInitializationFailed;
                initializeErrorTypes[typeof(ContactAdaptor)] = ErrorType.ContactAdaptorInitializationFailed;
                initializeErrorTypes[typeof(VideoAdaptor)] = ErrorType.VideoAdaptorInitializationFailed;
                initializeErrorTypes[typeof(VoiceMailAdaptor)] = ErrorType.VoicemailAdaptorInitializationFailed;
                initializeErrorTypes[typeof(CommunicationHistoryAdaptor)] = ErrorType.CommunicationHistoryAdaptorInitializationFailed;
                initializeErrorTypes[typeof(PresenceAdaptor)] = ErrorType.PresenceAdaptorInitializationFailed;
                initializeErrorTypes[typeof(InstantMessageAdaptor)] = ErrorType.InstantMessageAdaptorInitializationFailed;
                initializeErrorTypes[typeof(WebConfAdaptor)] = ErrorType.WebConfAdaptorInitializationFailed;
            }

            if (unsubscribeErrorTypes == null)
            {
                unsubscribeErrorTypes = new Dictionary<Type, ErrorType>();
                unsubscribeErrorTypes[typeof(DeviceAdaptor)] = ErrorType.DeviceAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(PhoneAdaptor)] = ErrorType.PhoneAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(ConversationAdaptor)] = ErrorType.ConversationAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(ContactAdaptor)] = ErrorType.ContactAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(VideoAdaptor)] = ErrorType.VideoAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(VoiceMailAdaptor)] = ErrorType.VoiceMailAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(CommunicationHistoryAdaptor)] = ErrorType.CommunicationHistoryAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(AudioAdaptor)] = ErrorType.AudioAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(ConfigAdaptor)] = ErrorType.ConfigAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(PresenceAdaptor)] = ErrorType.PresenceAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(InstantMessageAdaptor)] = ErrorType.InstantMessageAdaptorUnsubscribeFailed;
                unsubscribeErrorTypes[typeof(WebConfAdaptor)] = ErrorType.WebConfAdaptorUnsubscribeFailed;
            }

            if (snapshotTimeoutErrorTypes == null)
            {
                snapshotTimeoutErrorTypes = new Dictionary<Type, ErrorType>();
                snapshotTimeoutErrorTypes[typeof(DeviceAdaptor)] = ErrorType.DeviceAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(PhoneAdaptor)] = ErrorType.PhoneAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(ConversationAdaptor)] = ErrorType.ConversationAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(ContactAdaptor)] = ErrorType.ContactAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(VideoAdaptor)] = ErrorType.VideoAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(VoiceMailAdaptor)] = ErrorType.VoiceMailAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(CommunicationHistoryAdaptor)] = ErrorType.CommunicationHistoryAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(AudioAdaptor)] = ErrorType.AudioAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(ConfigAdaptor)] = ErrorType.ConfigAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(PresenceAdaptor)] = ErrorType.PresenceAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(InstantMessageAdaptor)] = ErrorType.InstantMessageAdaptorSnapshotTimeout;
                snapshotTimeoutErrorTypes[typeof(WebConfAdaptor)] = ErrorType.WebConfAdaptorSnapshotTimeout;
            }
        }

        /// <summary>
        /// No snapshot wait.
        /// </summary>
        internal void Reset(ServiceName serviceName, Adaptor adaptor)
        {
            Reset(serviceName, adaptor, false);
        }

        /// <summary>
        /// Uses a 30000 ms snapshot timeout.
        /// </summary>
        internal void Reset(ServiceName serviceName, Adaptor adaptor, Boolean waitOnSnapshot)
        {
            Reset(serviceName, adaptor, waitOnSnapshot, 30 * 1000);
        }

        /// <summary>
        /// Rebinds the wrapper to a service and adaptor and clears all start state, including
        /// references, without unsubscribing the previous adaptor. Provisioned is then recomputed
        /// from the client's current service list.
        /// </summary>
        internal void Reset(ServiceName serviceName, Adaptor adaptor, Boolean waitOnSnapshot, Int32 snapshotTimeout)
        {
            this.ServiceName = serviceName;
            this.adaptor = adaptor;
            this.waitOnSnapshot = waitOnSnapshot;
            this.snapshotTimeout = snapshotTimeout;
            this.Started = false;
            this.subscribed = false;
            this.initialized = false;
            this.snapshotProcessed = false;
            this.references.Clear();
            this.UpdateProvisioned();
        }

        /// <summary>
        /// Drops the adaptor and the start state without unsubscribing. Start and Stop log
        /// adaptor.GetType(), so a Reset must come before the wrapper is used again.
        /// </summary>
        internal void Destroy()
        {
            this.adaptor = null;
            this.Started = false;
            this.subscribed = false;
            this.initialized = false;
            this.snapshotProcessed = false;
            this.references.Clear();
        }

        /// <summary>
        /// The reference is added only if every step succeeds. A failed start therefore leaves the
        /// list empty, and the next Start retries from scratch.
        /// </summary>
        internal void Start(Object reference, List<Error> errors)
        {
            log.Debug("Start requested for " + adaptor.GetType() + " wrapper");

            lock (thisLock)
            {
                if (references.Count == 0)
                {
                    log.Info("Starting " + adaptor.GetType() + " wrapper");

                    if (waitOnSnapshot)
                    {
                        // Recorded before any work, so MarkSnapshotAsProcessed can interrupt this
                        // thread even if the snapshot arrives during Subscribe or Initialize. In
                        // .NET an interrupt on a running thread stays pending until the thread
                        // next blocks, here in WaitOnSnapshot's Sleep.
                        snapshotWaitingThread = System.Threading.Thread.CurrentThread;
                    }

                    // Pre-start work comes before Subscribe.
                    this.PreStartActions(errors);
                    this.Subscribe(errors);
                    if (subscribed)
                    {
                        this.Initialize(errors);

                        if (waitOnSnapshot)
                        {
                            // The wait runs even when Initialize failed, so a failed Initialize
                            // without a snapshot also adds a snapshot-timeout error.
                            WaitOnSnapshot(errors);
                        }

                        // Example: waitOnSnapshot is true and Initialize succeeded, but no
                        // snapshot arrived within 30000 ms. snapshotProcessed stays false, the
                        // else branch unsubscribes, and the caller is not recorded.
                        if (initialized && (!waitOnSnapshot || snapshotProcessed))
                        {
                            PostInitializeActions(errors);

                            references.Add(reference);

                            Started = true;

                            log.Info(adaptor.GetType() + " wrapper started");
                            // This return skips the clearing below. On this path WaitOnSnapshot
                            // has already cleared snapshotWaitingThread, or it was never set.
                            return;
                        }
                        else
                        {
                            this.Unsubscribe(errors);

                            log.Error(adaptor.GetType() + " wrapper start failed");
                        }

                    }

                    // Reached only on failure. This covers the case where Subscribe failed and
                    // WaitOnSnapshot never ran.
                    snapshotWaitingThread = null;

                }
                else
                {
                    log.Debug(adaptor.GetType() + " wrapper already started");
                    // A caller that already holds a reference is not counted twice.
                    if (!references.Contains(reference))
                    {
                        references.Add(reference);
                        log.Debug("Added another reference for " + adaptor.GetType() + " wrapper instead");
                    }
                }
            }
        }


        /// <summary>
        /// The real stop happens only when the last reference is removed. An unknown reference,
        /// including one whose Start failed, is ignored with a warning.
        /// </summary>
        internal void Stop(Object reference, List<Error> errors)
        {
            log.Debug("Stop requested for " + adaptor.GetType() + " wrapper");

            lock (thisLock)
            {
                if (references.Contains(reference))
                {
                    log.Info("Stopping " + adaptor.GetType() + " wrapper");

                    references.Remove(reference);
                    if (references.Count == 0)
                    {
                        // Runs before Unsubscribe, so pending out-of-office changes go out first.
                        this.PreStopActions(errors);

                        this.Unsubscribe(errors);

                        // Cleared so that the next first Start waits for a fresh snapshot.
                        this.snapshotProcessed = false;
                        this.Started = false;

                        log.Info(adaptor.GetType() + " wrapper stopped");

                        this.PostStopActions(errors);
                    }
                }
                else
                {
                    log.Warn("Stop for " + adaptor.GetType() + " wrapper ignored as reference not found");
                }
            }
        }


        /// <summary>
        /// Takes no lock, so it can run while Start holds thisLock inside WaitOnSnapshot. The flag
        /// is set before Interrupt, so the woken thread already sees snapshotProcessed true.
        /// </summary>
        internal void MarkSnapshotAsProcessed()
        {
            log.Info("Snapshot for " + adaptor.GetType() + " about to marked as processed");
            snapshotProcessed = true;
            // With no waiting thread, because no wait was requested or the wait is over, only the
            // flag is set.
            if (snapshotWaitingThread != null)
            {
                log.Info("Receipt of snapshot for " + adaptor.GetType() + " is about to cause the sleeping thread to be interrupted");
                snapshotWaitingThread.Interrupt();
            }
        }

        private void WaitOnSnapshot(List<Error> errors)
        {
            log.Info("Waiting on snapshot for " + adaptor.GetType() + " wrapper");
            try
            {
                // If the snapshot is already marked, only a 1 ms sleep runs. That sleep still
                // gives a pending interrupt a blocking call to surface in, where it is caught
                // below.
                if (snapshotProcessed)
                {
                    Thread.Sleep(1);
                }
                else
                {
                    // An Interrupt from MarkSnapshotAsProcessed ends this sleep early with
                    // ThreadInterruptedException.
                    Thread.Sleep(snapshotTimeout);
                }
            }
            catch (ThreadInterruptedException)
            {
                log.Info("Snapshot waiting thread for " + adaptor.GetType() + " wrapper interrupted");
                snapshotWaitingThread = null;
            }

            // The field is still set only when the sleep ran to its end uninterrupted, in either
            // branch.
            if (snapshotWaitingThread != null)
            {
                log.Error("Snapshot waiting thread for " + adaptor.GetType() + " wrapper timed out after " + snapshotTimeout + " milliseconds");
                snapshotWaitingThread = null;
            }

            // The flag decides failure, not the way the sleep ended.
            if (!snapshotProcessed)
            {
                log.Error("Snapshot waiting thread for  " + adaptor.GetType() + " wrapper failed");
                
                Application.Current.Dispatcher.RunWithAccess(true, () => {
                    
                    errors.Add(new Error(snapshotTimeoutErrorTypes[adaptor.GetType()]));
                    
                });
            }
        }

        /// <summary>
        /// Calls the type-specific Initialize for the nine listed adaptor types. Any other type,
        /// such as ConversationAdaptor, has nothing to call and is marked initialized directly.
        /// </summary>
        private void Initialize(List<Error> errors)
        {
            if (!initialized)
            {
                log.Info("Initializing " + adaptor.GetType() + " wrapper");

                try
                {
                    if (adaptor is DeviceAdaptor)
                    {
                        ((DeviceAdaptor)adaptor).Initialize();
                    }
                    else if (adaptor is PhoneAdaptor)
                    {
                        ((PhoneAdaptor)adaptor).Initialize();
                    }
                    else if (adaptor is VideoAdaptor)
                    {
                        ((VideoAdaptor)adaptor).Initialize();
                    }
                    else if (adaptor is CommunicationHistoryAdaptor)
                    {
                        ((CommunicationHistoryAdaptor)adaptor).Initialize();
                    }
                    else if (adaptor is VoiceMailAdaptor)
                    {
                        ((VoiceMailAdaptor)adaptor).Initialize();
                    }
                    else if(adaptor is PresenceAdaptor)
                    {
                        ((PresenceAdaptor)adaptor).Initialize();
                    }
                    else if (adaptor is ContactAdaptor)
                    {
                        ((ContactAdaptor)adaptor).Initialize();
                    }
                    else if (adaptor is InstantMessageAdaptor)
                    {
                        ((InstantMessageAdaptor)adaptor).Initialize();
                    }
                    else if (adaptor is WebConfAdaptor)
                    {
                        ((WebConfAdaptor)adaptor).Initialize();
                    }

                    // Reached only when the type-specific call did not throw.
                    initialized = true;
                }
                catch (Exception e)
                {
                    log.Error("Initializing " + adaptor.GetType() + " wrapper failed");

                    Application.Current.Dispatcher.RunWithAccess(true, () => {

                        errors.Add(new Error(e, initializeErrorTypes[adaptor.GetType()]));

                    });
                }
            }
        }

        /// <summary>
        /// Does nothing if already subscribed.
        /// </summary>
        private void Subscribe(List<Error> errors)
        {
            if (!subscribed)
            {
                log.Info("Subscribing " + adaptor.GetType() + " wrapper");
                try
                {
                    adaptor.Subscribe();
                    subscribed = true;
                }
                catch (Exception e)
                {
                    // Only this one error code counts as success. Any other failure leaves
                    // subscribed false, so Start skips Initialize and returns without recording
                    // the caller.
                    if (Error.ExtractErrorCode(e) == ErrorCode.SubscriptionAlreadyExists)
                    {
                        log.Error("Error Subscribing with the " + adaptor.GetType() +
                            " wrapper. The service has already been subscribed. " +
                            "This error can occur if the previous subscribe timed out but BELVIFEN went " +
                            "ahead and subscribed the client. It should not occur unless there is a serious " +
                            "communication error. But it will be treated as a success! Exception: ", e);

                        subscribed = true;

                    }
                    else
                    {
                        log.Error("Subcribing " + adaptor.GetType() + " wrapper failed");

                        Application.Current.Dispatcher.RunWithAccess(true, () => {

                            errors.Add(new Error(e, subscribeErrorTypes[adaptor.GetType()]));

                        });
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when not subscribed.
        /// </summary>
        private void Unsubscribe(List<Error> errors)
        {
            if (subscribed)
            {
                log.Info("Unsubscribing " + adaptor.GetType() + " wrapper");

                try
                {
                    adaptor.Unsubscribe();
                }
                catch (Exception e)
                {
                    log.Error("Unsubcribing " + adaptor.GetType() + " wrapper failed");

                    Application.Current.Dispatcher.RunWithAccess(true, () => {

                        errors.Add(new Error(e, unsubscribeErrorTypes[adaptor.GetType()]));

                    });
                }
                finally
                {
                    // Cleared even when Unsubscribe throws, so the next first Start subscribes and
                    // initializes afresh.
                    subscribed = false;
                    initialized = false;
                }
            }
        }

        private void PostInitializeActions(List<Error> errors)
        {
            // Runs only after a successful first start. For contacts, the user's own contact is
            // loaded before presence is enabled for search results.
            if (this.adaptor is ContactAdaptor)
            {
                this.LoadClientUserContact(errors);
                this.EnablePresenceForSearchResults(errors);
            }

            if (this.adaptor is DeviceAdaptor)
            {
                this.StartPhoneModeTransition(errors);
            }

            // A limit of 0 skips SetMaxEvents. Any other value, for example 200, is passed through
            // unchanged.
            if (this.adaptor is CommunicationHistoryAdaptor && client.MaxCommunicationHistoryRecords != 0)
            {
                (this.adaptor as CommunicationHistoryAdaptor).SetMaxEvents(client.MaxCommunicationHistoryRecords);
            }
        }

        private void PreStartActions(List<Error> errors)
        {
            // Uses the host's ContactAdaptor, not the wrapped presence adaptor.
            if (this.adaptor is PresenceAdaptor)
            {
                this.SetPreferredDefaultGroupName(errors);
            }
        }

        private void PreStopActions(List<Error> errors)
        {
            if (this.adaptor is PresenceAdaptor)
            {
                this.CommitOutOfOfficeChanges(errors);
            }
        }

        /// <summary>
        /// method to perform actions post stop Adaptor
        /// </summary>
        private void PostStopActions(List<Error> errors)
        {
            // At most one branch runs for a given adaptor.
            if (this.adaptor is PhoneAdaptor)
            {
                this.DisposeAllVoiceConversations(errors);
            }
            else if (this.adaptor is InstantMessageAdaptor)
            {
                this.DisposeAllIMConversations(errors);
            }
            // Set this flag to false so that the services client starts receiving updates when the snapshot gets refreshed.
            else if (this.adaptor is ContactAdaptor)
            {
                this.client.ContactManager.contactCacheInitialised = false;
            }
        }

        /// <summary>
        /// The dispose call runs through the Dispatcher. An exception escaping it is reported as
        /// ErrorType.Unknown instead of leaving Stop.
        /// </summary>
        private void DisposeAllVoiceConversations(List<Error> errors)
        {
            try
            {
                Application.Current.Dispatcher.RunWithAccess(true, () => {

                    client.ConversationManager.DisposeAllVoiceConversations();

                });
            }
            catch (Exception e)
            {
                Application.Current.Dispatcher.RunWithAccess(() => {
                    
                    errors.Add(new Error(ErrorType.Unknown, e));
                    
                });
            }
        }

        /// <summary>
        /// Same pattern as the voice version, for instant-message conversations.
        /// </summary>
        private void DisposeAllIMConversations(List<Error> errors)
        {
            try
            {
                Application.Current.Dispatcher.RunWithAccess(true, () => {

                    client.ConversationManager.DisposeAllIMConversations();
                    
                });
            }
            catch (Exception e)
            {
                Application.Current.Dispatcher.RunWithAccess(() => {
                    
                    errors.Add(new Error(ErrorType.Unknown, e));
                    
                });
            }
        }

        /// <summary>
        /// Runs after a device adaptor starts. Errors are handled like the dispose helpers.
        /// </summary>
        private void StartPhoneModeTransition(List<Error> errors)
        {
            log.Info("StartPhoneModeTransition");
            try
            {
                Application.Current.Dispatcher.RunWithAccess(true, () => {

                    client.ConversationManager.StartPhoneModeTransition();

                });
            }
            catch (Exception e)
            {
                Application.Current.Dispatcher.RunWithAccess(() => {

                    errors.Add(new Error(ErrorType.Unknown, e));

                });
            }
        }

        /// <summary>
        /// Fetches the user's own contact on the calling thread, then on the Dispatcher caches it
        /// as ClientUser. It then applies any derived presence held in prematureDerivedPresence, or
        /// refreshes presence options when none is held. A failure in the fetch or the caching
        /// becomes GetMyContactDetailsFailed.
        /// </summary>
        private void LoadClientUserContact(List<Error> errors)
        {
            try
            {

                log.Info("LoadClientUserContact");
                Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService.Contact adaptorContact = this.client.host.ContactAdaptor.GetMyContactDetails();

                Application.Current.Dispatcher.RunWithAccess(true, () => {

                    client.ClientUser = client.ContactManager.CacheContact(adaptorContact, true);

                    if (client.ContactManager.prematureDerivedPresence != null)
                    {
                        client.ContactManager.UpdateDerivedPresence(client.ContactManager.prematureDerivedPresence);

                    }
                    else
                    {
                        client.ContactManager.UpdatePresenceOptions();
                    }
                });

            }
            catch (Exception e)
            {
                Application.Current.Dispatcher.RunWithAccess(() => {

                    errors.Add(new Error(ErrorType.GetMyContactDetailsFailed, e));

                });
            }
        }

        /// <summary>
        /// Only AdaptorException is reported. Any other exception type leaves this method and the
        /// Start that called it.
        /// </summary>
        private void SetPreferredDefaultGroupName(List<Error> errors)
        {
            log.Info("SetPreferredDefaultGroupName " + preferredDefaultGroupName);
            try
            {
                client.host.ContactAdaptor.SetPreferredDefaultGroupName(preferredDefaultGroupName);
            }
            catch (AdaptorException ae)
            {
                Application.Current.Dispatcher.RunWithAccess(() => {
                    
                    errors.Add(new Error(ErrorType.SetPreferredDefaultGroupNameFailed, ae));
                    
                });
            }
        }

        /// <summary>
        /// Passes true to enable presence on contact search results. Only AdaptorException is
        /// reported.
        /// </summary>
        private void EnablePresenceForSearchResults(List<Error> errors)
        {
            log.Info("EnablePresenceForSearchResults");
            try
            {
                client.host.ContactAdaptor.EnablePresenceForSearchResults(true);
            }
            catch (AdaptorException ae)
            {
                Application.Current.Dispatcher.RunWithAccess(() => {
                    
                    errors.Add(new Error(ErrorType.EnablePresenceForSearchResultsFailed, ae));
                    
                });
            }
        }

        /// <summary>
        /// Applies the pending change once: a message enables out-of-office with that text, and
        /// null disables it.
        /// </summary>
        internal void CommitOutOfOfficeChanges(List<Error> errors)
        {
            if (outOfOfficeMessageChanged)
            {
                log.Info("CommitOutOfOfficeChanges " + outOfOfficeMessage);
                try
                {
                    if (outOfOfficeMessage != null)
                    {
                        client.host.PresenceAdaptor.EnableOutOfOffice(outOfOfficeMessage);
                    }
                    else
                    {
                        client.host.PresenceAdaptor.DisableOutOfOffice();
                    }
                }
                catch (AdaptorException ae)
                {
                    Application.Current.Dispatcher.RunWithAccess(() => {
                        
                        errors.Add(new Error(ErrorType.SetOutOfOfficeFailed, ae));
                        
                    });
                }
                finally
                {
                    // Cleared even on failure, so a failed change is not retried at the next stop.
                    outOfOfficeMessageChanged = false;
                    outOfOfficeMessage = null;
                }
            }
        }

        /// <summary>
        /// Provisioned is true only when the first entry matching this service name is in the
        /// Enabled state. A missing entry, or any other state, gives false.
        /// </summary>
        internal void UpdateProvisioned()
        {
            // Reads the client's list at each call, so Provisioned reflects that list only as of
            // the last Reset or direct call.
            foreach (ServiceInformation serviceInformation in client.ServicesInformation)
            {
                if (serviceInformation.ServiceName == this.ServiceName)
                {
                    if (serviceInformation.ServiceState == ServiceState.Enabled)
                    {
                        this.Provisioned = true;
                        return;
                    }
                    break;
                }
            }
            Provisioned = false;
        }
    }
}
