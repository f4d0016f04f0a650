/*
 * A single history window shows calls, voicemail and Eim history as three tabs, and keeps the
 * selected tab and HistoryType in step in both directions. Instance hands out one shared window
 * under a lock on the type, and closing the window clears it so the next access builds a new one.
 * The constructor watches the client's state, the tab selection and the voicemail service state,
 * and hides the voicemail tab while that service is not Enabled. OnLoaded then finds the list
 * control inside each tab and wires up its conversation and contact card requests. On close every
 * subscription and notifier is released, the presence watching started in the constructor is
 * stopped, and call events are marked read if the calls tab was showing.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
   /// <summary>
   /// Interaction logic for ConversationListWindow.xaml
   /// </summary>
   public partial class ConversationListWindow : CustomWindow
   {
      private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

      /// <summary>
      /// Backing field for Instance; it is read and written only under the lock on the type, and
      /// OnWindowClosed sets it back to null.
      /// </summary>
      private static ConversationListWindow instance = null;

      #region Fields

      /// <summary>
      /// Filled from the constructor argument; it is null when the window comes from the
      /// parameterless constructor, which is the one Instance uses.
      /// </summary>
      public static readonly DependencyProperty OriginalContactProperty =
        DependencyProperty.Register("OriginalContact", typeof(Contact), typeof(ConversationListWindow));

      /// <summary>
      /// Defaults to Conversation, so a window that is never given a history type starts on the
      /// calls tab.
      /// </summary>
      public static readonly DependencyProperty HistoryTypeProperty =
        DependencyProperty.Register("HistoryType", typeof(CommunicationHistoryType), typeof(ConversationListWindow), new UIPropertyMetadata(CommunicationHistoryType.Conversation));

      /// <summary>
      /// UI control used to track changes to the Services Client registration state
      /// </summary>
      private Calranex.Uc.Clients.Common.WpfUtilities.Events.PropertyChangeNotifier registeredNotifier;

      /// <summary>
      /// UI control used to track changes to the HistoryType Changes
      /// </summary>
      private Calranex.Uc.Clients.Common.WpfUtilities.Events.PropertyChangeNotifier seletedTabNotifier;

      /// <summary>
      /// UI control used to track changes to the Voicemail Service State
      /// </summary>
      private PropertyChangeNotifier voicemailServiceNotifier;

      //call history
      private HistoryListControl callHistoryListControl;
      //voicemail history
      private HistoryListControl voicemailHistoryListControl;
      /// <summary>
      /// The three list controls stay null until OnLoaded finds them inside their tabs.
      /// </summary>
      private HistoryListControl eimHistoryListControl;
      #endregion

      #region Properties

      public Contact OriginalContact
      {
         get { return (Contact)GetValue(OriginalContactProperty); }
         set { SetValue(OriginalContactProperty, value); }
      }

      /// <summary>
      /// The setter also moves the tab selection to match. WPF bindings and direct SetValue calls
      /// write the dependency property without passing through this wrapper, so the tab switch only
      /// happens for code that assigns the property itself.
      /// </summary>
      public CommunicationHistoryType HistoryType
      {
         get { return (CommunicationHistoryType)GetValue(HistoryTypeProperty); }
         set
         {
            SetValue(HistoryTypeProperty, value);
            // The tab control is created by InitializeComponent, so a value assigned before that
            // only stores the property and leaves the selection alone.
            if (CommunicationHistoryTabControl != null)
            {
               switch (value)
               {
                  case CommunicationHistoryType.Conversation:
                     CommunicationHistoryTabControl.SelectedItem = CallsHistory;
                     break;
                  case CommunicationHistoryType.Voicemail:
                    CommunicationHistoryTabControl.SelectedItem = VoicemailHistory;
                     break;
                  case CommunicationHistoryType.Eim:
                     CommunicationHistoryTabControl.SelectedItem = EimHistory;
                     break;
               }
            }
         }
      }

      public static ConversationListWindow Instance
      {
         get
         {
            // Two callers that enter at the same moment cannot both see null and build two
            // windows, because the check and the creation happen inside the same lock.
            lock(typeof(ConversationListWindow))
            {
               if(instance == null)
               {
                  instance = new ConversationListWindow();
               }
            }
            return instance;
         }
      }

      #endregion

      #region Constructor

      public ConversationListWindow() : this(null)
      {
      }

      public ConversationListWindow(Contact contact)
      {
         // The contact is stored before InitializeComponent, so it is already in place while the
         // XAML content is being built.
         this.OriginalContact = contact;

         InitializeComponent();
         // Any change to the client's State calls OnRegisteredChanged, which closes the window
         // unless the client is Started.
         this.registeredNotifier = new PropertyChangeNotifier(ServicesClient.Instance, ServicesClient.StateProperty);
         this.registeredNotifier.ValueChanged += this.OnRegisteredChanged;

         // Watching SelectedIndex lets a tab click by the user flow back into HistoryType through
         // OnSeletedTabNotifierValueChanged.
         seletedTabNotifier = new PropertyChangeNotifier(CommunicationHistoryTabControl, Selector.SelectedIndexProperty);
         seletedTabNotifier.ValueChanged += OnSeletedTabNotifierValueChanged;

         //  Code for Voicemail 
         //  If the voicemail service is not available then the tab should not be visible
         foreach (var serviceInfo in ServicesClient.Instance.ServicesInformation)
         {
            if (serviceInfo.ServiceName == ServiceName.VoiceMailService)
            {
               this.voicemailServiceNotifier = new PropertyChangeNotifier(serviceInfo,
                   ServiceInformation.ServiceStateProperty);

               // The voicemail tab keeps following the service state after the window is open, not
               // only at construction time.
               this.voicemailServiceNotifier.DependencyPropertyChanged += this.OnVoicemailServiceStateChanged;

               if(serviceInfo.ServiceState != ServiceState.Enabled)
               {
                  VoicemailHistory.Visibility = Visibility.Collapsed;
               }
            }
         }

         ServicesClient.Instance.CommunicationEventManager.RefreshAllRoomAvailability();
         // This is paired with WatchEventParticpantsPresence(false) in OnWindowClosed.
         ServicesClient.Instance.CommunicationEventManager.WatchEventParticpantsPresence(true);
         // This runs after the voicemail visibility check so that a collapsed voicemail tab is
         // never picked. It selects the first visible tab in item order.
         ResetSelectedTabBasedOnVisibility();

         if(log.IsInfoEnabled)
         {
            log.Info("Opening History window");
         }
      }
      #endregion Constructor

      #region Data Updating Event Handlers
      private void OnVoicemailServiceStateChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         try
         {
            // Both values are unboxed from the event arguments. A value of another type lands in
            // the catch block, is logged at Debug and leaves the tab as it was.
            Calranex.Uc.Clients.Common.WpfServicesClient.Data.ServiceState oldValue = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.ServiceState)e.OldValue;
            Calranex.Uc.Clients.Common.WpfServicesClient.Data.ServiceState newValue = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.ServiceState)e.NewValue;

            // Only if the service is available, show the tab
            if (newValue != Calranex.Uc.Clients.Common.WpfServicesClient.Data.ServiceState.Enabled)
            {
               VoicemailHistory.Visibility = Visibility.Collapsed;
            }
            else
            {
               VoicemailHistory.Visibility = Visibility.Visible;
            }
         }
         catch (InvalidCastException iCEx)
         {
            log.Debug("Unable to update VM Service State for HistoryWindow", iCEx);
         }
      }

      /// <summary>
      /// The checks run in sequence, so when more than one tab reports selected, the last match
      /// (Eim) wins.
      /// </summary>
      private void OnSeletedTabNotifierValueChanged(object sender, EventArgs e)
      {
         if (CallsHistory.IsSelected)
         {
            // Assigning HistoryType runs its setter, which puts the tab that is already selected
            // back into SelectedItem, so no further tab change comes from it.
            HistoryType = CommunicationHistoryType.Conversation;
         }
         if (VoicemailHistory.IsSelected)
         {
            HistoryType = CommunicationHistoryType.Voicemail;
         }
         if (EimHistory.IsSelected)
         {
            HistoryType = CommunicationHistoryType.Eim;
         }
      }

      /// <summary>
      /// Walks the tabs in their declared order and selects the first visible one. For example,
      /// with voicemail collapsed, calls is selected; if every tab is hidden, nothing is selected.
      /// </summary>
      private void ResetSelectedTabBasedOnVisibility()
      {
         foreach (TabItem item in CommunicationHistoryTabControl.Items)
         {
            if (item.Visibility == Visibility.Visible )
            {
               item.IsSelected = true;
               break;
            }
         }
      }

      /// <summary>
      /// The window closes on any state other than Started, and that close triggers the
      /// full cleanup in OnWindowClosed.
      /// </summary>
      private void OnRegisteredChanged(object sender, EventArgs e)
      {
         if (ServicesClient.Instance.State != ServicesClientState.Started)
         {
            this.Close();
         }
      }
      #endregion Data Updating Event Handlers

      #region UI Event handlers
      private void OnConversationRequested(object sender, ConversationRequestedEventArgs args)
      {
         if (log.IsInfoEnabled)
         {
            log.Info("OnConversationRequested started");
         }
         // The single requested media type is wrapped in a one-element array before the
         // conversation is started.
         Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper.StartConversation(new[] { args.RequestedMediaType }, args.RequestedRemoteContactUris);
         if (log.IsInfoEnabled)
         {
            log.Info("OnConversationRequested completed");
         }
      }

      private void OnContactCardRequested(object sender, ContactCardRequestedEventArgs args)
      {
         // A request that carries no contact is ignored, and no card window opens.
         if (args.RequestedContact != null)
         {
            ServiceLocator.Instance.WindowManager.ShowContactCardWindow(args.RequestedContact, true, this);
         }
      }

      private void OnWindowClosed(object sender, EventArgs e)
      {
         if(log.IsInfoEnabled)
         {
           log.Info("History window closing");
         }
         // The list controls are found in OnLoaded and are not null-checked here, so this cleanup
         // expects Loaded to have run before Closed.
         callHistoryListControl.ConversationRequested -= OnConversationRequested;
         voicemailHistoryListControl.ConversationRequested -= OnConversationRequested;
         eimHistoryListControl.ConversationRequested -= OnConversationRequested;

         callHistoryListControl.ContactCardRequested -= OnContactCardRequested;
         voicemailHistoryListControl.ContactCardRequested -= OnContactCardRequested;
         eimHistoryListControl.ContactCardRequested -= OnContactCardRequested;

         callHistoryListControl.DisposeResources();
         voicemailHistoryListControl.DisposeResources();
         eimHistoryListControl.DisposeResources();

         if (this.registeredNotifier != null)
         {
            this.registeredNotifier.ValueChanged -= this.OnRegisteredChanged;
            this.registeredNotifier.Dispose();
            this.registeredNotifier = null;
         }
         if (seletedTabNotifier != null)
         {
            seletedTabNotifier.ValueChanged -= OnSeletedTabNotifierValueChanged;
            seletedTabNotifier.Dispose();
            seletedTabNotifier = null;
         }

         if (this.voicemailServiceNotifier != null)
         {
            this.voicemailServiceNotifier.DependencyPropertyChanged -= this.OnVoicemailServiceStateChanged;
            this.voicemailServiceNotifier.Dispose();
            this.voicemailServiceNotifier = null;
         }
         // Leaving the calls tab already marks calls read in OnTabControlSelectionChanged. This
         // covers the case where the window closes while the calls tab is still showing.
         if (CommunicationHistoryTabControl.SelectedItem == CallsHistory)
         {
            MarkAllCallsRead();
         }

         ServicesClient.Instance.CommunicationEventManager.WatchEventParticpantsPresence(false);
         // Clearing the field under the same lock that Instance uses means the next Instance call
         // builds a new window instead of handing back this closed one.
         lock(typeof(ConversationListWindow))
         {
            instance = null;
         }
         if(log.IsInfoEnabled)
         {
           log.Info("History window closed");
         }
      }

      private void OnLoaded(object sender, RoutedEventArgs e)
      {
         if(log.IsInfoEnabled)
         {
            log.Info("Loading History window");
         }

         // Topmost is switched off and the window is activated, so it comes to the front once
         // without staying above other windows.
         Topmost = false;
         Activate();

         // The same name is looked up from each tab, and each result goes into its own field. If a
         // lookup finds nothing, the as cast yields null.
         callHistoryListControl = CallsHistory.FindName("HistoryListControl") as HistoryListControl;
         voicemailHistoryListControl = VoicemailHistory.FindName("HistoryListControl") as HistoryListControl;
         eimHistoryListControl = EimHistory.FindName("HistoryListControl") as HistoryListControl;

         callHistoryListControl.ConversationRequested += this.OnConversationRequested;
         voicemailHistoryListControl.ConversationRequested += this.OnConversationRequested;
         eimHistoryListControl.ConversationRequested += this.OnConversationRequested;

         callHistoryListControl.ContactCardRequested += this.OnContactCardRequested;
         voicemailHistoryListControl.ContactCardRequested += this.OnContactCardRequested;
         eimHistoryListControl.ContactCardRequested += this.OnContactCardRequested;

         // Focus is moved at ContextIdle priority, which runs after the loading and layout work
         // already queued on the dispatcher. Keyboard focus goes to the tab that matches
         // HistoryType, and any unlisted value falls back to the calls tab.
         Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
             new DispatcherOperationCallback(delegate
             {
                Focus();
                Keyboard.Focus(this);

                switch (HistoryType)
                {
                   case CommunicationHistoryType.Conversation:
                      CallsHistory.Focus();
                      Keyboard.Focus(CallsHistory);
                      break;

                   case CommunicationHistoryType.Voicemail:
                      VoicemailHistory.Focus();
                      Keyboard.Focus(VoicemailHistory);
                      break;

                   case CommunicationHistoryType.Eim:
                      EimHistory.Focus();
                      Keyboard.Focus(EimHistory);
                      break;

                   default:
                      CallsHistory.Focus();
                      Keyboard.Focus(CallsHistory);
                      break;
                }

                return null;
             }), null);

         if(log.IsInfoEnabled)
         {
            log.Info("Loaded History window");
            // The test event is raised only when Info logging is enabled, because it sits inside
            // the logging check.
            SystemTestEventManager.NotifyListeners(SystemTestEvent.ConversationListWindowLaunch);
         }
      }

      private void OnVoicemailButtonClick(object sender, RoutedEventArgs e)
      {
         Calranex.Uc.Clients.Common.WpfUtilities.Utilities.ConversationHelper.CallVoicemail();
      }

      private void OnTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // Runs whenever the calls tab is the one being left, so its unread calls count as seen
         // once the user switches away.
         if (e.RemovedItems.Contains(CallsHistory))
         {
            MarkAllCallsRead();
         }
      }

      private static void MarkAllVoicemailRead()
      {
         foreach (CommunicationEvent evt in ServicesClient.Instance.CommunicationEventManager.Events)
         {
            if (evt is VoiceMailEvent)
            {
               if (!evt.Read)
               {
                  evt.MarkAsRead();
               }
            }
         }
      }

      /// <summary>
      /// Nothing is marked while the client is not Started, so unread flags survive a
      /// disconnect.
      /// </summary>
      private static void MarkAllCallsRead()
      {
         // The loop only touches ConversationHistoryEvent items. It calls MarkAsRead just on
         // events that are still unread, and leaves other event types and read events as they are.
         if (ServicesClient.Instance.State == ServicesClientState.Started)
         {
            foreach (CommunicationEvent evt in ServicesClient.Instance.CommunicationEventManager.Events)
            {
               if (evt is ConversationHistoryEvent)
               {
                  if (!evt.Read)
                  {
                     evt.MarkAsRead();
                  }
               }
            }
         }
      }
      #endregion ui event handlers
   }
}
