/*
 * Backs a group chat invite prompt with a view model that works in one of two modes: a live
 * Conversation with a callback to close the owning window, or a ConversationHistoryEvent shown as
 * a past message. Each constructor copies the invite details (sender, time, reason, room name,
 * URI) into properties, many of them dependency properties, so XAML can bind to them. In the
 * history mode, RoomAvailable is also bound to the event. Accept, Reject, Ignore and Delete are
 * exposed as commands. Each handler checks which of the two backing objects is set and calls into
 * it. Accept and Ignore first bookmark the room when AddToContactList is set, and persistent rooms
 * start with that flag on.
 */
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using Calranex.Uc.Clients.CcClient.Client.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using log4net;
using System.Reflection;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for GroupChatInviteControl.xaml
    /// </summary>
    public partial class GroupChatInviteControl : UserControl
    {
        public GroupChatInviteControl()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Exposes invite data and user actions to the invite control; it derives from ViewModel, which
    /// supplies CreateCommand and lets it hold dependency properties.
    /// </summary>
    public class GroupChatInviteControlViewModel : ViewModel
    {
        /// <summary>
        /// A delegate used to tell the owning control that it needs to close 
        /// because user invoked an action from the control.
        /// </summary>
        public delegate void CloseDelegate();

        /// <summary>
        /// Only the live-conversation constructor assigns this. It is invoked after a live accept
        /// or reject and after ignore, so the owner can close.
        /// </summary>
        private CloseDelegate closeParent;

        /// <summary>
        /// Each constructor fills one of these two fields. The handlers test conversation first and
        /// fall back to conversationHistoryEvent.
        /// </summary>
        private Conversation conversation;
        private ConversationHistoryEvent conversationHistoryEvent;

        /// <summary>
        /// Initializes a new group chat invite view model, invites apply to 
        /// an existing conversation.
        /// </summary>
        /// <param name="closeDelegate">a delegate to interact with the owning window</param>
        /// <param name="conversation">the conversation associated with the invite</param>
        public GroupChatInviteControlViewModel(CloseDelegate closeDelegate, Conversation conversation)
        {
            this.closeParent = closeDelegate;
            // The check runs on the field just assigned, so a null delegate is reported before
            // anything else is read.
            Utilities.Assertion.Assert(closeParent != null, "Require a delegate");

            this.conversation = conversation;

            // False marks a live invite; the history constructor sets it true so bindings can tell
            // the two modes apart.
            HistoricalMessage = false;

            // With a null conversation, every invite property keeps its default: null strings,
            // RoomIdentifierNumber 0, RoomAvailable true, AddToContactList false.
            if (conversation != null)
            {
                // The first remote participant is treated as the inviter. The assertion checks
                // that the list is non-empty before it is indexed.
                Utilities.Assertion.Assert(conversation.RemoteParticipants.Count > 0 && conversation.RemoteParticipants[0].Contact != null, "Invalid inviter");
                Time = conversation.StartTime;
                Sender = conversation.RemoteParticipants[0].Contact;
                Reason = conversation.Config.IMConfig.InviteMessage;
                RoomName = conversation.Config.IMConfig.RoomName;
                RoomUri = conversation.Config.IMConfig.RoomUri;
                RoomIdentifierNumber = conversation.Config.IMConfig.RoomIdentifierNumber;
                // Live invites fill LivePrivacyConfig and take ExternalDomain from it. The history
                // constructor instead fills HistoricalNonBELVIFENConfig and reads ExternalDomain
                // directly from the event.
                LivePrivacyConfig = conversation.Config.PrivacyConfig;
                ExternalDomain = LivePrivacyConfig.ExternalDomain;

                logRoomDetails(Time, RoomName, RoomUri);

                // A persistent room preselects AddToContactList, so Accept or Ignore will bookmark
                // it unless the public setter clears the flag first; other rooms leave the flag
                // false.
                PersistentRoom = conversation.Config.IMConfig.PersistRoom;
                if (PersistentRoom)
                {
                    AddToContactList = true;
                }
            }
        }

        /// <summary>
        /// Writes the time and room identity at Info level as one multi-line entry; Time is
        /// formatted by string concatenation in the current culture.
        /// </summary>
        static private void logRoomDetails(DateTime Time, string RoomName, string RoomUri)
        {
            log.Info("\nTime: " + Time + "\n RoomName: " + RoomName + "\nRoomUri: " + RoomUri);
        }

        /// <summary>
        /// Initializes a new group chat invite view model, invites apply to 
        /// an existing historical message
        /// </summary>
        /// <param name="conversationHistoryEvent">the conversation history event, expected to be a group chat invite</param>
        public GroupChatInviteControlViewModel(ConversationHistoryEvent conversationHistoryEvent)
        {
            this.conversationHistoryEvent = conversationHistoryEvent;

            // True here marks the view model as describing a past message rather than a live
            // prompt.
            HistoricalMessage = true;

            // The fields are filled only for a group chat invite that has at least one remote
            // participant; otherwise no binding is made and RoomAvailable stays at its default of
            // true.
            if (conversationHistoryEvent != null && conversationHistoryEvent.IsGroupChatInvite && conversationHistoryEvent.RemoteParticipants.Count > 0)
            {
                Utilities.Assertion.Assert(conversationHistoryEvent.RemoteParticipants[0].Contact != null, "Invalid inviter");

                Time = conversationHistoryEvent.Time;
                Sender = conversationHistoryEvent.RemoteParticipants[0].Contact;
                Reason = conversationHistoryEvent.Subject;
                RoomName = conversationHistoryEvent.RoomName;
                log.Info("RoomName is: " + RoomName);
                RoomUri = conversationHistoryEvent.RoomUri;
                // History invites get -1 rather than a value from the event, which separates them
                // from live invites, whose number comes from the room config.
                RoomIdentifierNumber = -1;
                HistoricalNonBELVIFENConfig = conversationHistoryEvent.NonBELVIFENRoomConfig;
                ExternalDomain = conversationHistoryEvent.ExternalRoomDomain;
                PersistentRoom = conversationHistoryEvent.PersistentRoom;
                if (PersistentRoom)
                {
                    AddToContactList = true;
                }

                logRoomDetails(Time, RoomName, RoomUri);

                List<string> rooms = new List<string>();
                rooms.Add(RoomUri);

                // Availability is refreshed on the event before the binding is attached, so the
                // binding starts from the refreshed value.
                conversationHistoryEvent.RefreshRoomAvailability();

                // One-way binding from the event's RoomAvailable onto this object's
                // RoomAvailableProperty, so the view model follows the event. Calling the
                // RoomAvailable setter would replace this binding with a local value.
                Binding roomAvailableBinding = new Binding();
                roomAvailableBinding.Mode = BindingMode.OneWay;
                roomAvailableBinding.Source = conversationHistoryEvent;
                roomAvailableBinding.Path = new PropertyPath("RoomAvailable");
                BindingOperations.SetBinding(this, RoomAvailableProperty, roomAvailableBinding);
            }
        }

        private static readonly ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// These dependency properties let bindings update when the constructors assign values.
        /// PrivacyConfigProperty and NonBELVIFENConfigProperty are registered under names that
        /// differ from their CLR wrappers, LivePrivacyConfig and HistoricalNonBELVIFENConfig.
        /// </summary>
        public static readonly DependencyProperty ReasonProperty = DependencyProperty.Register("Reason", typeof(string), typeof(GroupChatInviteControlViewModel));
        public static readonly DependencyProperty RoomNameProperty = DependencyProperty.Register("RoomName", typeof(string), typeof(GroupChatInviteControlViewModel));
        /// <summary>
        /// Registered without metadata, so the default is 0 until a constructor sets it.
        /// </summary>
        public static readonly DependencyProperty RoomIdentifierNumberProperty = DependencyProperty.Register("RoomIdentifierNumber", typeof(int), typeof(GroupChatInviteControlViewModel));
        public static readonly DependencyProperty PrivacyConfigProperty = DependencyProperty.Register("PrivacyConfig", typeof(GroupChatPrivacyConfig), typeof(GroupChatInviteControlViewModel), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// These bool properties are registered with a default of false.
        /// </summary>
        public static readonly DependencyProperty NonBELVIFENConfigProperty = DependencyProperty.Register("NonBELVIFENConfig", typeof(bool), typeof(GroupChatInviteControlViewModel), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty ExternalDomainProperty = DependencyProperty.Register("ExternalDomain", typeof(bool), typeof(GroupChatInviteControlViewModel), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty HistoricalMessageProperty = DependencyProperty.Register("HistoricalMessage", typeof(bool), typeof(GroupChatInviteControlViewModel), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Defaults to true, so a view model that never receives the binding treats the room as
        /// available.
        /// </summary>
        public static readonly DependencyProperty RoomAvailableProperty = DependencyProperty.Register("RoomAvailable", typeof(bool), typeof(GroupChatInviteControlViewModel), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty AddToContactListProperty = DependencyProperty.Register("AddToContactList", typeof(bool), typeof(GroupChatInviteControlViewModel), new FrameworkPropertyMetadata(false));

        public string Reason
        {
            get
            {
                return (string)GetValue(ReasonProperty);
            }
            private set
            {
                SetValue(ReasonProperty, value);
            }
        }

        /// <summary>
        /// Time, Sender, RoomUri and PersistentRoom are plain auto-properties: they are set only in
        /// the constructors and raise no change notification.
        /// </summary>
        public DateTime Time { get; private set; }
        public Contact Sender { get; private set; }

        public string RoomName
        {
            get
            {
                return (string)GetValue(RoomNameProperty);
            }
            private set
            {
                SetValue(RoomNameProperty, value);
            }
        }

        public string RoomUri { get; private set; }

        public int RoomIdentifierNumber
        {
            get
            {
                return (int)GetValue(RoomIdentifierNumberProperty);
            }
            private set
            {
                SetValue(RoomIdentifierNumberProperty, value);
            }
        }

        public GroupChatPrivacyConfig LivePrivacyConfig
        {
            get
            {
                return (GroupChatPrivacyConfig)GetValue(PrivacyConfigProperty);
            }
            set
            {
                SetValue(PrivacyConfigProperty, value);
            }
        }

        public bool HistoricalNonBELVIFENConfig
        {
            get
            {
                return (bool)GetValue(NonBELVIFENConfigProperty);
            }
            set
            {
                SetValue(NonBELVIFENConfigProperty, value);
            }
        }

        public bool ExternalDomain
        {
            get
            {
                return (bool)GetValue(ExternalDomainProperty);
            }
            set
            {
                SetValue(ExternalDomainProperty, value);
            }
        }

        public bool HistoricalMessage
        {
            get
            {
                return (bool)GetValue(HistoricalMessageProperty);
            }
            set
            {
                SetValue(HistoricalMessageProperty, value);
            }
        }

        public bool RoomAvailable
        {
            get
            {
                return (bool)GetValue(RoomAvailableProperty);
            }
            set
            {
                SetValue(RoomAvailableProperty, value);
            }
        }

        public bool PersistentRoom { get; private set; }

        public bool AddToContactList
        {
            get
            {
                return (bool)GetValue(AddToContactListProperty);
            }
            set
            {
                SetValue(AddToContactListProperty, value);
            }
        }
        /// <summary>
        /// Every read of a command property calls CreateCommand again, wrapping the matching
        /// private handler.
        /// </summary>
        public System.Windows.Input.ICommand AcceptCommand
        {
            get
            {
                return CreateCommand(new Action<object>(Accept));
            }
        }

        public System.Windows.Input.ICommand RejectCommand
        {
            get
            {
                return CreateCommand(new Action<object>(Reject));
            }
        }

        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return CreateCommand(new Action<object>(Delete));
            }
        }

        public System.Windows.Input.ICommand IgnoreCommand
        {
            get
            {
                return CreateCommand(new Action<object>(Ignore));
            }
        }

        /// <summary>
        /// Handles the when the Reject button is pressed. The "Reject" button for a 
        /// BELVIFEN to UCC group chat rejects the group chat invitation
        /// </summary>
        /// <param name="parameter"></param>
        private void Reject(object parameter)
        {
            // A live invite is rejected and the owner is closed. A history invite is rejected
            // through the event and the owner is left open. If neither object is set, the
            // assertion fires.
            if (conversation != null)
            {
                conversation.Reject();

                closeParent();
            }
            else if (conversationHistoryEvent != null)
            {
                conversationHistoryEvent.RejectChatRoomInvite();
            }
            else
            {
                Utilities.Assertion.Assert(false, "Requires conversation or history event");
            }
        }

        /// <summary>
        /// Handles the when the Accept button is pressed
        /// </summary>
        /// <param name="parameter"></param>
        private void Accept(object parameter)
        {
            // Bookmarking runs before the accept, whichever object is set, so the room is saved
            // even when accepting later moves the prompt away.
            AddToContactListIfRequired();

            if (conversation != null)
            {
                conversation.AcceptIM();

                closeParent();
            }
            else if (conversationHistoryEvent != null)
            {
                // Historical invites join the room through the event and do not close any owner.
                conversationHistoryEvent.JoinChatRoom();
            }
            else
            {
                Utilities.Assertion.Assert(false, "Requires conversation or history event");
            }
        }

        /// <summary>
        /// Handles the when the Ignore button is pressed
        /// </summary>
        private void Ignore(object parameter)
        {
            // The order is bookmark (if flagged), then end the conversation, then close the owner.
            AddToContactListIfRequired();

            IgnoreNotification();

            closeParent();
        }

        /// <summary>
        /// Public, so a caller can end a live invite without bookmarking or closing the owner. It
        /// asserts that a live conversation exists.
        /// </summary>
        public void IgnoreNotification()
        {
            Utilities.Assertion.Assert(conversation != null, "Ignoring an invite requires a conversation");

            conversation.End();
        }

        /// <summary>
        /// Handles the when the Delete button is pressed
        /// </summary>
        /// <param name="parameter"></param>
        private void Delete(object parameter)
        {
            Utilities.Assertion.Assert(conversationHistoryEvent != null, "Deleting an invite requires a conversation history event");

            // Deletion has two stages. An event whose Deleted flag is already true is purged; any
            // other event gets Delete. For example, pressing Delete on an event already in the
            // Deleted state purges it.
            if (conversationHistoryEvent.Deleted)
            {
                conversationHistoryEvent.Purge();
            }
            else
            {
                conversationHistoryEvent.Delete();
            }
        }

        private void AddToContactListIfRequired()
        {
            // Does nothing unless AddToContactList is true, then bookmarks through whichever
            // object is set.
            if (AddToContactList)
            {
                if (conversation != null)
                {
                    conversation.BookmarkChatRoom();
                }
                else if (conversationHistoryEvent != null)
                {
                    conversationHistoryEvent.BookmarkChatRoom();
                }
                else
                {
                    Utilities.Assertion.Assert(false, "Requires conversation or history event");
                }
            }
        }
    }
}
