using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Hosts;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using Microsoft.Win32;
using NUnit.Framework;
using ImContent = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.InstantMessageContent;
using ContactPresence = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.ContactPresence;
using ContactPresenceState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.PresenceState;
using DerivedPresenceState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceState;
using ListenerPresenceCapability = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.PresenceCapability;
using ListenerServiceName = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName;
using ListenerServiceState = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceState;
using PresenceState = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.PresenceState;
using SubscriptionResponse = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.PresenceService.SubscriptionResponse;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Tests
{
    /// <summary>
    /// The client started as 009's ServicesClient starts it (ClientHost, RegisterClient, then the
    /// adaptors' Subscribe), against the core stand-in in stubs/ that the client launches through
    /// the calranex.cucsf: scheme. The setup registers the stand-in as that scheme's handler (an
    /// xdg .desktop entry) and sets the registry values the client reads, where they are not set.
    /// </summary>
    [TestFixture]
    public partial class CoreStandInTests
    {
        /// <summary>
        /// The key opened under the local machine hive by SetMachineSettings for the callback port
        /// and start-up timeout values.
        /// </summary>
        private const string RegistryPath = @"Software\Calranex Systems, Inc.\Unified Communications\MELLATRA\";
        /// <summary>
        /// The file name of the .desktop entry; the same name is given to xdg-mime so the entry
        /// becomes the scheme's default.
        /// </summary>
        private const string DesktopEntry = "calranex-cucsf-standin.desktop";
        /// <summary>
        /// One budget covers a whole WaitFor call, not each item taken, so a stream of non-matching
        /// events cannot extend the wait.
        /// </summary>
        private static readonly TimeSpan EventTimeout = TimeSpan.FromSeconds(20);

        /// <summary>
        /// Created once in the one-time setup and shared by every test of both parts; the Order(9)
        /// test unregisters it.
        /// </summary>
        private ClientHost host;
        /// <summary>
        /// Handlers attached before RegisterClient fill these from callback threads, so snapshots
        /// sent during Subscribe are kept until a test takes them. Several tests take from the same
        /// collection, and WaitFor discards whatever it passes over.
        /// </summary>
        private readonly BlockingCollection<SystemSnapshotEventArgs> systemSnapshots = new BlockingCollection<SystemSnapshotEventArgs>();
        private readonly BlockingCollection<ConfigSnapShotEventArgs> configSnapshots = new BlockingCollection<ConfigSnapShotEventArgs>();
        private readonly BlockingCollection<PresenceSnapshotEventArgs> presenceSnapshots = new BlockingCollection<PresenceSnapshotEventArgs>();
        private readonly BlockingCollection<ContactSnapShotEventArgs> contactSnapshots = new BlockingCollection<ContactSnapShotEventArgs>();
        private readonly BlockingCollection<InstantMessageSnapshotEventArgs> imSnapshots = new BlockingCollection<InstantMessageSnapshotEventArgs>();
        private readonly BlockingCollection<ContactPresenceUpdatedEventArgs> contactPresences = new BlockingCollection<ContactPresenceUpdatedEventArgs>();
        private readonly BlockingCollection<ContactGroupsAddedEventArgs> groupsAdded = new BlockingCollection<ContactGroupsAddedEventArgs>();
        private readonly BlockingCollection<ContactsAddedToGroupEventArgs> contactsAddedToGroup = new BlockingCollection<ContactsAddedToGroupEventArgs>();
        private readonly BlockingCollection<InstantMessagesAddedEventArgs> messagesAdded = new BlockingCollection<InstantMessagesAddedEventArgs>();
        private readonly BlockingCollection<ConfigDataUpdatedEventArgs> configUpdates = new BlockingCollection<ConfigDataUpdatedEventArgs>();

        [OneTimeSetUp]
        public void RegisterWithTheCore()
        {
            // Under Mono each listening WCF channel keeps a thread-pool thread waiting, and the client
            // listens on 13 callback hosts: with the default minimum (one thread per core) its
            // requests and callbacks queue behind them for many seconds.
            ThreadPool.SetMinThreads(64, 64);
            // Mono's HTTP listener closes a kept-alive connection after 15 s idle: idle connections
            // to the stand-in are let go sooner, so no call goes out on one it has closed.
            ServicePointManager.MaxServicePointIdleTime = 5000;
            // The port and timeout settings must be in place before the host is created and
            // registers.
            SetMachineSettings();
            RegisterSchemeHandler(Path.Combine(TestContext.CurrentContext.TestDirectory, "CoreStandIn.exe"));
            // The stand-in's voicemail mailbox, one message in it; the launched stand-in inherits the setting.
            string mailbox = Path.Combine(Path.GetTempPath(), "core-stand-in-tests-mailbox");
            Directory.CreateDirectory(mailbox);
            // The file's name is the message id that the voicemail test looks for.
            File.WriteAllText(Path.Combine(mailbox, "vm-0042"), "");
            Environment.SetEnvironmentVariable("CUCSF_STANDIN_MAILBOX", mailbox);
            // The stand-in's devices to choose from: one desk phone with two lines.
            Environment.SetEnvironmentVariable("CUCSF_STANDIN_DEVICES", "SEP0011AABBCCDD=1001,1002");

            // Both delegates given to ClientHost do nothing in these tests.
            host = new ClientHost(message => { }, () => { });
            // Handlers are attached before registering, so no callback arrives unobserved, above
            // all the first snapshots.
            host.SystemAdaptor.OnSystemSnapshot += (s, e) => systemSnapshots.Add(e);
            host.ConfigAdaptor.OnConfigSnapShot += (s, e) => configSnapshots.Add(e);
            host.ConfigAdaptor.OnConfigDataUpdated += (s, e) => configUpdates.Add(e);
            host.PresenceAdaptor.OnPresenceSnapshot += (s, e) => presenceSnapshots.Add(e);
            host.ContactAdaptor.OnPresenceUpdated += (s, e) => contactPresences.Add(e);
            host.ContactAdaptor.OnContactSnapshot += (s, e) => contactSnapshots.Add(e);
            host.ContactAdaptor.OnGroupsAdded += (s, e) => groupsAdded.Add(e);
            host.ContactAdaptor.OnContactsAddedToGroup += (s, e) => contactsAddedToGroup.Add(e);
            host.InstantMessageAdaptor.OnIMSnapshot += (s, e) => imSnapshots.Add(e);
            host.InstantMessageAdaptor.OnInstantMessagesAdded += (s, e) => messagesAdded.Add(e);

            // The name passed here comes back as the participant id of messages this client sends,
            // which the instant-message test checks.
            host.RegisterClient("core-stand-in-tests", null);
            // Only these five adaptors are subscribed here; the others are subscribed by the tests
            // that use them.
            host.SystemAdaptor.Subscribe();
            host.ConfigAdaptor.Subscribe();
            host.PresenceAdaptor.Subscribe();
            host.ContactAdaptor.Subscribe();
            host.InstantMessageAdaptor.Subscribe();
        }

        [OneTimeTearDown]
        public void Unregister()
        {
            // The Order(9) test normally unregisters already, so the check avoids a second
            // unregister and skips a host the setup never made.
            if (host != null && host.IsRegistered)
            {
                host.UnregisterClient();
            }
        }

        /// <summary>
        /// Registering must leave the host registered with a client id. Each adaptor subscribed in
        /// setup must have its snapshot, with the presence service enabled, advanced presence
        /// offered and a positive maximum message size.
        /// </summary>
        [Test, Order(1)]
        public void RegisterClient_StartsTheCoreRegistersAndEachAdaptorReceivesItsSnapshot()
        {
            Assert.IsTrue(host.IsRegistered);
            Assert.IsNotNull(host.ClientId);

            SystemSnapshotEventArgs system = WaitFor(systemSnapshots, e => true);
            Assert.AreEqual(ListenerServiceState.ENABLED, system.ServiceInformation.Single(i => i.name == ListenerServiceName.PRESENCE_SERVICE).state);
            WaitFor(configSnapshots, e => true);
            CollectionAssert.Contains(WaitFor(presenceSnapshots, e => true).Capabilities, ListenerPresenceCapability.ADVANCED_PRESENCE);
            WaitFor(contactSnapshots, e => true);
            Assert.Greater(WaitFor(imSnapshots, e => true).InstantMessageData.maxMessageSize, 0);
        }

        /// <summary>
        /// Registering with the right key plus one extra character must be refused with a fault. A
        /// separate service client is used, so the host's own registration is untouched.
        /// </summary>
        [Test, Order(2)]
        public void RegisterClient_WithAWrongSecurityKey_IsRefused()
        {
            SystemServiceClient client = new SystemServiceClient(new BasicHttpBinding(),
                new EndpointAddress(ConfigurationHelper.Instance.GetClientServiceAddressByType(typeof(SystemServiceClient))));
            // The first line of the security key file is taken as the valid key.
            string key = File.ReadAllLines(ConfigurationHelper.Instance.SecurityKeyFile)[0];

            Assert.Throws<FaultException>(() => client.registerClient("intruder", key + "x", null, ConfigurationHelper.Instance.GetClientServerBaseAddress()));
            // Abort ends the channel without the close exchange that Close would attempt.
            client.Abort();
        }

        /// <summary>
        /// Setting a manual busy presence with a message must show up as the user's own contact
        /// presence, while the derived presence stays AVAILABLE.
        /// </summary>
        [Test, Order(3)]
        public void SetPresence_ArrivesAsThePresenceOfTheUsersOwnContactWhileTheDerivedPresenceStays()
        {
            BlockingCollection<DerivedPresenceUpdatedEventArgs> derived = new BlockingCollection<DerivedPresenceUpdatedEventArgs>();
            host.PresenceAdaptor.OnDerivedPresenceUpdated += (s, e) => derived.Add(e);
            string myContactId = host.ContactAdaptor.GetMyContactDetails().contactId;

            host.PresenceAdaptor.SetPresence(PresenceState.BUSY, "writing tests", false);

            // The wait matches both the user's contact id and the message text, so it passes over
            // other presence updates in the shared collection; the matched update must hold only
            // that one presence.
            ContactPresence mine = WaitFor(contactPresences, e => e.ContactPresences.Any(p => p.contactId == myContactId && p.presence.presenceDetails.message == "writing tests")).ContactPresences.Single();
            Assert.AreEqual(ContactPresenceState.BUSY, mine.presence.presenceDetails.presenceState);
            Assert.IsTrue(mine.presence.presenceDetails.isManual);
            // The derived presence must still be AVAILABLE, not the BUSY just set.
            Assert.AreEqual(DerivedPresenceState.AVAILABLE, WaitFor(derived, e => true).PresenceDetails.presenceState, "the derived presence is the one derived from idle");
        }

        /// <summary>
        /// Allowing a new contact's subscription must put it on the privacy list as allowed, and
        /// watching it must bring a presence update for it.
        /// </summary>
        [Test, Order(3)]
        public void SubscriptionResponseAndWatching_ArriveAsThePrivacyListAndTheContactsPresence()
        {
            BlockingCollection<PresencePrivacyListUpdatedEventArgs> privacy = new BlockingCollection<PresencePrivacyListUpdatedEventArgs>();
            host.PresenceAdaptor.OnPresencePrivacyListUpdated += (s, e) => privacy.Add(e);
            string contactId = host.ContactAdaptor.CreateNewContact(new NewContact { displayName = "Grace Hopper" });

            host.PresenceAdaptor.RespondToSubscriptionRequest(contactId, SubscriptionResponse.ALLOW);
            host.PresenceAdaptor.StartWatching(new[] { contactId });

            // Other privacy entries may come in the same update, so the entry is picked by having
            // the contact id as its value.
            Assert.IsTrue(WaitFor(privacy, e => e.PrivacyList.Any(p => p.value == contactId)).PrivacyList.Single(p => p.value == contactId).allowed);
            WaitFor(contactPresences, e => e.ContactPresences.Any(p => p.contactId == contactId));
        }

        /// <summary>
        /// The preferred default group name and a rename of that group both arrive as groups-added
        /// events with isDefault set, and blocking arrives as one blocked event.
        /// </summary>
        [Test, Order(3)]
        public void DefaultGroupRenameAndBlock_ArriveAsGroupAndBlockedUpdates()
        {
            BlockingCollection<ContactsBlockedEventArgs> blocked = new BlockingCollection<ContactsBlockedEventArgs>();
            host.ContactAdaptor.OnContactsBlocked += (s, e) => blocked.Add(e);
            string contactId = host.ContactAdaptor.CreateNewContact(new NewContact { displayName = "Charles Babbage" });

            host.ContactAdaptor.SetPreferredDefaultGroupName("Colleagues");
            // The group id is read from this event, and the renamed group is then matched by that
            // id under its new name.
            string groupId = WaitFor(groupsAdded, e => e.GroupSummary.Any(g => g.name == "Colleagues" && g.isDefault)).GroupSummary.Single(g => g.name == "Colleagues").groupId;
            host.ContactAdaptor.RenameGroup(groupId, "Team");
            // Blocking is called with true and the one new contact, and the blocked event must
            // list just that id.
            host.ContactAdaptor.BlockContact(new[] { contactId }, true);

            WaitFor(groupsAdded, e => e.GroupSummary.Any(g => g.groupId == groupId && g.name == "Team" && g.isDefault));
            Assert.AreEqual(contactId, WaitFor(blocked, e => true).ContactIds.Single());
        }

        /// <summary>
        /// Adding a contact to a group named for the first time must report the group with an id,
        /// then the contact added under that id with its display name.
        /// </summary>
        [Test, Order(3)]
        public void AddExistingContactToGroup_ShowsTheContactInTheGroupEvents()
        {
            NewContact contact = new NewContact();
            contact.displayName = "Ada Lovelace";
            contact.sipUri = "ada@example.org";
            string contactId = host.ContactAdaptor.CreateNewContact(contact);

            host.ContactAdaptor.AddExistingContactToGroup(contactId, "Engines");

            // The group is named in the call, so its id is known only from the groups-added event.
            string groupId = WaitFor(groupsAdded, e => e.GroupSummary.Any(g => g.name == "Engines")).GroupSummary.Single(g => g.name == "Engines").groupId;
            ContactsAddedToGroupEventArgs added = WaitFor(contactsAddedToGroup, e => e.GroupId == groupId);
            Assert.AreEqual(contactId, added.ContactSummaries.Single().contactId);
            Assert.AreEqual("Ada Lovelace", added.ContactSummaries.Single().name);
            Assert.AreEqual("Ada Lovelace", host.ContactAdaptor.GetContactById(contactId).displayName);
        }

        /// <summary>
        /// Of two cached contacts, only the one in no group is removed from the cache, and the one
        /// added to a group must stay retrievable.
        /// </summary>
        [Test, Order(3)]
        public void RemoveContactsFromCache_ForgetsTheCachedContactsInNoGroup()
        {
            BlockingCollection<ContactUpdatedEventArgs> updated = new BlockingCollection<ContactUpdatedEventArgs>();
            BlockingCollection<ContactsRemovedFromCacheEventArgs> removed = new BlockingCollection<ContactsRemovedFromCacheEventArgs>();
            host.ContactAdaptor.OnContactUpdated += (s, e) => updated.Add(e);
            host.ContactAdaptor.OnContactsRemovedFromCache += (s, e) => removed.Add(e);
            host.ContactAdaptor.CacheContacts(new[] { new NewContact { displayName = "Result One", sipUri = "one@example.org" }, new NewContact { displayName = "Result Two", sipUri = "two@example.org" } });
            // The ids of the cached contacts are taken from the contact-updated events, matched by
            // SIP URI.
            string one = WaitFor(updated, e => e.Contact.sipUri == "one@example.org").Contact.contactId;
            string two = WaitFor(updated, e => e.Contact.sipUri == "two@example.org").Contact.contactId;
            host.ContactAdaptor.AddExistingContactToGroup(two, "Kept");

            host.ContactAdaptor.RemoveContactsFromCache(new[] { one, two });

            // Both ids are asked to be removed, yet the removed event must list only the first.
            CollectionAssert.AreEqual(new[] { one }, WaitFor(removed, e => true).ContactIds);
            Assert.AreEqual("Result Two", host.ContactAdaptor.GetContactById(two).displayName);
        }

        /// <summary>
        /// A message sent into a conversation id must come back as an added message in that
        /// conversation, from the registered client's name.
        /// </summary>
        [Test, Order(3)]
        public void SendInstantMessage_IsReceivedInItsConversation()
        {
            ImContent content = new ImContent();
            content.plainTextPayload = "the engine runs";

            host.InstantMessageAdaptor.SendInstantMessage("conversation-7", content);

            InstantMessagesAddedEventArgs added = WaitFor(messagesAdded, e => e.ConversationId == "conversation-7");
            Assert.AreEqual("the engine runs", added.InstantMessages.Single().messageContent.plainTextPayload);
            Assert.AreEqual("core-stand-in-tests", added.InstantMessages.Single().participantId);
        }

        /// <summary>
        /// Creating and then updating a value must deliver an update that carries the new value and
        /// the config type.
        /// </summary>
        [Test, Order(3)]
        public void UpdateConfigData_ArrivesAsTheConfigUpdate()
        {
            host.ConfigAdaptor.CreateConfigData(ConfigDataType.PrivateLocalClient, "ringtone", "bell");

            host.ConfigAdaptor.UpdateConfigData(ConfigDataType.PrivateLocalClient, "ringtone", "chime");

            // The first ringtone update taken must carry the updated value, so the create is
            // expected not to put a ringtone update ahead of it in the shared collection.
            ConfigDataUpdatedEventArgs update = WaitFor(configUpdates, e => e.Key == "ringtone");
            Assert.AreEqual("chime", update.Value);
            Assert.AreEqual(ConfigDataType.PrivateLocalClient, update.Ctype);
        }

        /// <summary>
        /// Runs last. After UnregisterClient the host is no longer registered, and a heartbeat for
        /// its old client id, true beforehand, must now be false or fail.
        /// </summary>
        [Test, Order(9)]
        public void UnregisterClient_StopsTheClientAndEndsItsRegistrationWithTheCore()
        {
            // The id is saved before unregistering, for the heartbeat afterwards.
            string clientId = host.ClientId;
            SystemServiceClient client = new SystemServiceClient(new BasicHttpBinding(),
                new EndpointAddress(ConfigurationHelper.Instance.GetClientServiceAddressByType(typeof(SystemServiceClient))));
            // A heartbeat answered true first shows that the check below can see a known client.
            Assert.IsTrue(client.heartbeat(clientId));

            host.UnregisterClient();

            Assert.IsFalse(host.IsRegistered);
            bool knownToTheCore;
            try
            {
                knownToTheCore = client.heartbeat(clientId);
            }
            catch (Exception e) when (e is CommunicationException || e is WebException || e is NullReferenceException)
            {
                // The core stops once its last client has gone: refused, or cut off while closing
                // (Mono's channel throws NullReferenceException on a reply cut off midway).
                knownToTheCore = false;
            }
            client.Abort();
            Assert.IsFalse(knownToTheCore);
        }

        /// <summary>
        /// Takes items in arrival order until one matches. Items that do not match are discarded,
        /// so a later wait on the same collection will not see them.
        /// </summary>
        private static T WaitFor<T>(BlockingCollection<T> events, Func<T, bool> match)
        {
            Stopwatch watch = Stopwatch.StartNew();
            T item;
            // Each take waits for the time left of EventTimeout, never less than zero: after 19.5
            // s it waits 0.5 s, and after 20 s it only takes an item already queued; an empty
            // collection ends the loop.
            while (events.TryTake(out item, EventTimeout - watch.Elapsed > TimeSpan.Zero ? EventTimeout - watch.Elapsed : TimeSpan.Zero))
            {
                if (match(item))
                {
                    return item;
                }
            }
            // Assert.Fail throws, so the return below never hands a default to a caller.
            Assert.Fail("No " + typeof(T).Name + " arrived within " + EventTimeout.TotalSeconds + " s.");
            return default(T);
        }

        /// <summary>
        /// The callback port and the core start-up timeout are machine settings: the ones set are
        /// kept, else a free port and 30 s are set.
        /// </summary>
        internal static void SetMachineSettings()
        {
            // CreateSubKey opens the key or creates it, and values already present are left as
            // they are.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryPath))
            {
                if (key.GetValue("MELLATRACSFPort") == null)
                {
                    // Binding to port 0 on loopback lets the system choose a free port, which is
                    // read back and stored as text before the listener is stopped.
                    TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    key.SetValue("MELLATRACSFPort", ((IPEndPoint)probe.LocalEndpoint).Port.ToString());
                    probe.Stop();
                }
                if (key.GetValue("BELVIFENStartupTimeout") == null)
                {
                    key.SetValue("BELVIFENStartupTimeout", "30");
                }
            }
        }

        /// <summary>
        /// Registers the stand-in as the handler of the calranex.cucsf: scheme the way the desktop
        /// does: an xdg .desktop entry for x-scheme-handler/calranex.cucsf, made the default.
        /// </summary>
        private static void RegisterSchemeHandler(string standIn)
        {
            // XDG_DATA_HOME takes precedence; when it is unset or empty, the standard default of
            // .local/share under the home folder is used.
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            if (string.IsNullOrEmpty(dataHome))
            {
                dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
            }
            string applications = Path.Combine(dataHome, "applications");
            Directory.CreateDirectory(applications);
            File.WriteAllText(Path.Combine(applications, DesktopEntry),
                "[Desktop Entry]\nType=Application\nName=Core stand-in\nNoDisplay=true\n" +
                "Exec=mono " + standIn + " %u\nMimeType=x-scheme-handler/calranex.cucsf;\n");

            // UseShellExecute is off, so xdg-mime runs as a plain process; the setup waits for it
            // and requires exit code 0.
            using (Process xdgMime = Process.Start(new ProcessStartInfo("xdg-mime", "default " + DesktopEntry + " x-scheme-handler/calranex.cucsf") { UseShellExecute = false }))
            {
                xdgMime.WaitForExit();
                Assert.AreEqual(0, xdgMime.ExitCode, "xdg-mime could not register the core stand-in");
            }
        }
    }
}
