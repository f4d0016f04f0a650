using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.CcClient.Client.Util.Emoticons;

using log4net;

using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;

using HTMLConverter;
using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// View model for one IM conversation view; it holds formatting state, escalation commands and
    /// message send/receive handling. The constructor subscribes to contact-list changes, so
    /// StopListeningForNewMessages must be called to release that subscription.
    /// </summary>
    public class ConversationControlViewModel : ViewModel
    {
        /// <summary>
        /// Registered read-only, so only this class can assign Conversation; outside callers see it
        /// through ConversationProperty.
        /// </summary>
        private static readonly DependencyPropertyKey ConversationPropertyKey = DependencyProperty.RegisterReadOnly("Conversation", typeof(Conversation), typeof(ConversationControlViewModel), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ConversationProperty = ConversationPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets the conversation
        /// </summary>
        public Conversation Conversation
        {
            get { return (Conversation)this.GetValue(ConversationProperty); }
            set { this.SetValue(ConversationPropertyKey, value); }
        }

        /// <summary>
        /// This method is used by the ConversationControl View to set the ConversationControl property correctly
        /// </summary>
        /// <param name="control">The view</param>
        public void SetConversationControl(IConversationControl control)
        {
            this.ConversationControl = control;
        }

        /// <summary>
        /// Gets or sets the conversation control.
        /// </summary>
        /// <value>The conversation control</value>
        private IConversationControl ConversationControl { get; set; }

        /// <summary>
        /// This method is used by the ConversationControl View to set the IMInputRichTextBoxControl property correctly
        /// </summary>
        /// <param name="control">The view</param>
        public void SetIMInputRichTextBoxControl(IRichTextBox control)
        {
            this.IMInputRichTextBoxControl = control;
        }

        /// <summary>
        /// Gets or sets the IM input rich text box control.
        /// </summary>
        /// <value>The IM input rich text box control</value>
        private IRichTextBox IMInputRichTextBoxControl { get; set; }

        public Boolean IsBold
        {
            get { return (Boolean)GetValue(IsBoldProperty); }
            set { SetValue(IsBoldProperty, value); }
        }
        public static readonly DependencyProperty IsBoldProperty =
                DependencyProperty.Register("IsBold", typeof(Boolean), typeof(ConversationControlViewModel), new FrameworkPropertyMetadata(false));

        public Boolean IsItalic
        {
            get { return (Boolean)GetValue(IsItalicProperty); }
            set { SetValue(IsItalicProperty, value); }
        }
        public static readonly DependencyProperty IsItalicProperty =
                DependencyProperty.Register("IsItalic", typeof(Boolean), typeof(ConversationControlViewModel), new FrameworkPropertyMetadata(false));

        public Boolean IsUnderline
        {
            get { return (Boolean)GetValue(IsUnderlineProperty); }
            set { SetValue(IsUnderlineProperty, value); }
        }
        public static readonly DependencyProperty IsUnderlineProperty =
                DependencyProperty.Register("IsUnderline", typeof(Boolean), typeof(ConversationControlViewModel), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Whether the font selection popup is currently shown
        /// </summary>
        public Boolean FontSelectionPopupShown
        {
            get { return (Boolean)GetValue(FontSelectionPopupShownProperty); }
            set { SetValue(FontSelectionPopupShownProperty, value); }
        }
        public static readonly DependencyProperty FontSelectionPopupShownProperty =
                DependencyProperty.Register("FontSelectionPopupShown", typeof(Boolean), typeof(ConversationControlViewModel),
                                            new PropertyMetadata(FontSelectionPopupShownChanged));

        /// <summary>
        /// Window within which a popup that has just hidden is treated as just closed, so a click
        /// that dismissed it does not reopen it at once.
        /// </summary>
        public const int POPUP_REOPEN_TOLERANCE_MILLISECS = 250;
        /// <summary>
        /// Static, so the hide time is shared by every conversation view model rather than kept per
        /// conversation.
        /// </summary>
        private static DateTime timeOfLastFontSelectionPopupHide = DateTime.MinValue;

        /// <summary>
        /// Whether the emoticon popup is currently shown
        /// </summary>
        public Boolean EmoticonPopupShown
        {
            get { return (Boolean)GetValue(EmoticonPopupShownProperty); }
            set { SetValue(EmoticonPopupShownProperty, value); }
        }
        public static readonly DependencyProperty EmoticonPopupShownProperty =
            DependencyProperty.Register("EmoticonPopupShown", typeof(Boolean), typeof(ConversationControlViewModel),
                                        new PropertyMetadata(EmoticonPopupShownChanged));

        private static DateTime timeOfLastEmoticonPopupHide = DateTime.MinValue;

        /// <summary>
        /// Gets or sets the currently selected font family
        /// </summary>
        public FontFamily FontFace
        {
            get { return (FontFamily)this.GetValue(FontFaceProperty); }
            set { this.SetValue(FontFaceProperty, value); }
        }
        private static readonly DependencyProperty FontFaceProperty =
                DependencyProperty.Register("FontFace", typeof(FontFamily), typeof(ConversationControlViewModel), new PropertyMetadata(SettingsService.DEFAULT_FONT_FACE));

        /// <summary>
        /// Gets or sets the currently selected text size
        /// </summary>
        public Int32 TextSize
        {
            get { return (Int32)this.GetValue(TextSizeProperty); }
            set { this.SetValue(TextSizeProperty, value); }
        }
        public static readonly DependencyProperty TextSizeProperty =
                DependencyProperty.Register("TextSize", typeof(Int32), typeof(ConversationControlViewModel), new PropertyMetadata(SettingsService.DEFAULT_TEXT_SIZE));
        
        /// <summary>
        /// Gets or sets the currently selected text colour
        /// </summary>
        public Brush TextColour
        {
            get { return (Brush)this.GetValue(TextColourProperty); }
            set { this.SetValue(TextColourProperty, value); }
        }
        public static readonly DependencyProperty TextColourProperty =
            DependencyProperty.Register("TextColour", typeof(Brush), typeof(ConversationControlViewModel), new PropertyMetadata(SettingsService.DEFAULT_TEXT_COLOUR));

        /// <summary>
        /// Gets or sets if this conversation is marked as urgent.
        /// </summary>
        public Boolean MessageIsUrgent
        {
            get { return (Boolean)GetValue(MessageIsUrgentProperty); }
            set { SetValue(MessageIsUrgentProperty, value); }
        }

        /// <summary>
        /// Urgency is put back to this value after each send, so the urgent flag covers a single
        /// message.
        /// </summary>
        private static readonly Boolean DefaultUrgency = false;
        public static readonly DependencyProperty MessageIsUrgentProperty =
                DependencyProperty.Register("MessageIsUrgent", typeof(Boolean), typeof(ConversationControlViewModel), new PropertyMetadata(DefaultUrgency));

        /// <summary>
        /// Whether the other participant in this IM is a contact on this client
        /// </summary>
        public Boolean DoesContactExistInContactList
        {
            get { return (Boolean)GetValue(DoesContactExistInContactListProperty); }
            set { SetValue(DoesContactExistInContactListProperty, value); }
        }

        public static readonly DependencyProperty DoesContactExistInContactListProperty =
                DependencyProperty.Register("DoesContactExistInContactList", typeof(Boolean), typeof(ConversationControlViewModel), new UIPropertyMetadata(false));

        /// <summary>
        /// if there was an error to join chat room
        /// </summary>
        public Boolean ErrorRoomNotReady
        {
            get { return (Boolean)GetValue(ErrorRoomNotReadyProperty); }
            private set { SetValue(ErrorRoomNotReadyProperty, value); }
        }
        public static readonly DependencyProperty ErrorRoomNotReadyProperty =
                DependencyProperty.Register("ErrorRoomNotReady", typeof(Boolean), typeof(ConversationControlViewModel), new PropertyMetadata(false));

        private ILog logger = LogManager.GetLogger(typeof(ConversationControlViewModel));

        private GroupedInstantMessage currentMessageGroup;
        /// <summary>
        /// Set after the first remote message notification or the first successful send; while
        /// false, the received notification is told this is the first message.
        /// </summary>
        private Boolean firstMessageHasBeenSentOrReceived;

        public ConversationControlViewModel(Conversation conversation)
        {
            Assertion.Assert(conversation != null, "Require a conversation object");
            Assertion.Assert(ConversationHelper.IsIMConversation(conversation), "Not an IM conversation");

            this.Conversation = conversation;
            // Checked once at construction and again on every contact-list change, so the
            // add-contact option follows the contact list.
            CheckParticipantStatusForP2PChat();
            ServicesClient.Instance.ContactManager.ContactListChanged += new EventHandler<EventArgs>(OnContactListChanged);
        }

        private void OnContactListChanged(object sender, EventArgs e)
        {
            CheckParticipantStatusForP2PChat();
        }

        private void CheckParticipantStatusForP2PChat()
        {
            if (!ConversationHelper.IsGroupChat(this.Conversation))
            {
                CheckContactInContactList();
            }
        }

        private void CheckContactInContactList()
        {
            // Assumes a peer-to-peer chat has at least one remote participant; with an empty list,
            // index 0 throws.
            this.DoesContactExistInContactList = ContactsUtils.DoesContactExistInContactList(Conversation.RemoteParticipants[0].Contact);
        }

        /// <summary>
        /// Member to enable binding of a command to escalate to video
        /// </summary>
        public ICommand EscalateToVideoCommand
        {
            get { return this.CreateCommand(new Action<object>(EscalateToVideo)); }
        }

        private void EscalateToVideo(Object parameter)
        {
            ConversationHelper.StartConversation(new MediaType[] { MediaType.Voice, MediaType.Video }, this.GetRemoteParticipants());
        }

        /// <summary>
        /// Member to enable binding of a command to escalate to voice
        /// </summary>
        public ICommand EscalateToVoiceCommand
        {
            get { return this.CreateCommand(new Action<object>(EscalateToVoice)); }
        }

        private void EscalateToVoice(Object parameter)
        {
            ConversationHelper.StartConversation(new MediaType[] { MediaType.Voice }, this.GetRemoteParticipants());
        }

        /// <summary>
        /// Member to enable binding of a command to escalate to web share
        /// </summary>
        public ICommand EscalateToWebShareCommand
        {
            get { return this.CreateCommand(new Action<object>(EscalateToWebShare)); }
        }

        private void EscalateToWebShare(Object parameter)
        {
            ConversationHelper.StartWebConversation(
                this.GetRemoteParticipants(),
                ServiceLocator.Instance.ConversationWindowManager.GetWindowFromConversation(this.Conversation),
                this.Conversation);
        }

        /// <summary>
        /// Member to enable binding of a command to add the participant of a P2P chat to the contact list
        /// </summary>
        public ICommand AddContactFromP2PChatCommand
        {
            get { return this.CreateCommand(new Action<object>(AddContactFromP2PChat)); }
        }

        private void AddContactFromP2PChat(Object parameter)
        {
            ContactUtils.AddToContactList(ContactUtils.GetInitialContactGroup(), this.Conversation.RemoteParticipants[0].Contact);
            // Set at once rather than waiting for the contact-list change event, so the view
            // updates straight away.
            this.DoesContactExistInContactList = true;
        }

        private IList<Participant> GetRemoteParticipants()
        {
            //return all remote participants for p2p conversation, and only return the joined remote participant for group chat
            if (!this.Conversation.Config.IMConfig.GroupChat)
            {
                // In a peer-to-peer chat every remote participant is invited to the escalated
                // session, joined or not.
                return this.Conversation.RemoteParticipants;
            }
            else
            {
                // A copy is filtered, so the conversation's own participant list is left
                // unchanged.
                return (new List<Participant>(this.Conversation.RemoteParticipants)).FindAll(delegate(Participant participant)
                {
                    return participant.IsJoinedToIMGroupChat;
                });
            }
        }

        /// <summary>
        /// Member to enable binding of a command to show nonconforming information window
        /// </summary>
        public ICommand ShowNonconformingRoomInfoCommand
        {
            get { return this.CreateCommand(new Action<object>(ShowNonconformingRoomInfo)); }
        }

        private void ShowNonconformingRoomInfo(Object parameter)
        {
            ServiceLocator.Instance.WindowManager.ShowNonConformingRoomWindow(this.Conversation);
        }

        public ICommand AddParticipantsCommand
        {
            get { return this.CreateCommand(new Action<object>(AddParticipants)); }
        }

        private void AddParticipants(Object parameter)
        {
            ServiceLocator.Instance.WindowManager.ShowAddParticipantsWindow(this.Conversation);
        }

        /// <summary>
        /// Member to enable binding of a command to show conversation settings window
        /// </summary>
        public ICommand ShowConversationSettingsCommand
        {
            get { return this.CreateCommand(new Action<object>(ShowConversationSettings)); }
        }

        private void ShowConversationSettings(Object parameter)
        {
            ServiceLocator.Instance.WindowManager.ShowGroupChatConfigurationWindow(this.Conversation);
        }

        /// <summary>
        /// Member to enable binding of a command to show History
        /// </summary>
        public ICommand ShowHistoryCommand
        {
            get { return this.CreateCommand(new Action<object>(ShowHistory)); }
        }

        private void ShowHistory(Object parameter)
        {
            // Only the first remote participant is looked at; a null participant gives a null
            // contact.
            Contact contact = (this.Conversation.RemoteParticipants[0] != null) ? this.Conversation.RemoteParticipants[0].Contact : null;
            ServiceLocator.Instance.WindowManager.ShowConversationListWindow(contact);
        }

        /// <summary>
        /// This methods allows this ViewModel to listen for new IMs. 
        /// </summary>
        public void ListenForNewMessages()
        {
            // Each call adds another handler, so calling this twice without
            // StopListeningForNewMessages notifies twice per group.
            ((INotifyCollectionChanged)Conversation.ConversationMessages).CollectionChanged += new NotifyCollectionChangedEventHandler(HandleNewMessageGroup);
        }

        public virtual void StopListeningForNewMessages()
        {
            // Removing a newly created delegate still works because delegates to the same method
            // on the same target compare equal.
            ((INotifyCollectionChanged)Conversation.ConversationMessages).CollectionChanged -= new NotifyCollectionChangedEventHandler(HandleNewMessageGroup);
            if (this.currentMessageGroup != null)
            {
                ((INotifyCollectionChanged)this.currentMessageGroup.InstantMessages).CollectionChanged -= new NotifyCollectionChangedEventHandler(HandleNewInstantMessageReceived);
            }
            ServicesClient.Instance.ContactManager.ContactListChanged -= new EventHandler<EventArgs>(OnContactListChanged);
        }

        private void HandleNewMessageGroup(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first added item is examined; if one event adds several groups, the rest
            // are ignored.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems[0] is GroupedInstantMessage)
            {
                GroupedInstantMessage messages = (GroupedInstantMessage)e.NewItems[0];

                // we only need to handle new IMs
                if (messages.IsHistorical == false)
                {
                    SetCurrentMessageGroup(messages);
                }
            }
        }

        private void SetCurrentMessageGroup(GroupedInstantMessage message)
        {
            //first, unhook from an existing current message group, if any
            if (this.currentMessageGroup != null)
            {
                // Unhooking first stops a previous group from still raising notifications once it
                // is no longer current.
                ((INotifyCollectionChanged)this.currentMessageGroup.InstantMessages).CollectionChanged -= new NotifyCollectionChangedEventHandler(HandleNewInstantMessageReceived);
            }

            //now, hook-up the new one
            this.currentMessageGroup = message;

            //Since we're setting the message group means the conversation is guaranteed to have
            //received something, always handle the new messages
            HandleNewInstantMessageReceived();

            // Hooked after the initial handling so the first message is not processed twice.
            ((INotifyCollectionChanged)this.currentMessageGroup.InstantMessages).CollectionChanged += new NotifyCollectionChangedEventHandler(HandleNewInstantMessageReceived);
        }

        /// <summary>
        /// This handles when a new instant message is added to a message group. The initial instant message
        /// being received (if sent by a remote participant) is handled in HandleNewMessageGroup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleNewInstantMessageReceived(object sender, NotifyCollectionChangedEventArgs e)
        {
            //if it's not an Add, don't bother doing anything
            if (e.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }

            HandleNewInstantMessageReceived();
        }

        private void HandleNewInstantMessageReceived()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("HandleNewInstantMessageReceivedt");
            }

            if (CurrentMessageGroupBelongsToRemoteParticipant())
            {
                //Mark the new message group as being read if the conversation is active
                if (ConversationControl != null && ConversationControl.IsConversationActive())
                {
                    // Marking as read is queued on the dispatcher at Send priority, so it runs
                    // after this handler returns rather than inside the collection change.
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new ThreadStart(delegate
                        {
                            Conversation.MarkAsRead();
                        }));
                }

                //Inform the designated AppWindow that a new instant message arrived.
                ServiceLocator.Instance.WindowManager.DoMessageReceivedNotification(this.Conversation,
                                                                             !this.firstMessageHasBeenSentOrReceived);

                this.firstMessageHasBeenSentOrReceived = true;
            }
        }

        private Boolean CurrentMessageGroupBelongsToRemoteParticipant()
        {
            // Precondition: currentMessageGroup is not null; this is only reached after
            // SetCurrentMessageGroup.
            return (this.currentMessageGroup.Participant != this.Conversation.LocalParticipant);
        }

        public Boolean HasFontSelectionPopupJustClosed()
        {
            DateTime now = DateTime.UtcNow;

            // With the hide time still at DateTime.MinValue the difference is very large, so
            // nothing counts as just closed before the first hide.
            return (now - timeOfLastFontSelectionPopupHide).TotalMilliseconds < POPUP_REOPEN_TOLERANCE_MILLISECS;
        }

        private static void FontSelectionPopupShownChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Only hide transitions are recorded; showing the popup leaves the timestamp alone.
            if ((Boolean) args.NewValue == false) // The popout is hiding
            {
                timeOfLastFontSelectionPopupHide = DateTime.UtcNow;
            }
        }

        public Boolean HasEmoticonPopupJustClosed()
        {
            DateTime now = DateTime.UtcNow;

            return (now - timeOfLastEmoticonPopupHide).TotalMilliseconds < POPUP_REOPEN_TOLERANCE_MILLISECS;
        }

        private static void EmoticonPopupShownChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if ((Boolean)args.NewValue == false) // The popout is hiding
            {
                timeOfLastEmoticonPopupHide = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Member to enable binding of a command to add an emoticon
        /// </summary>
        public ICommand AddEmoticon
        {
            get { return this.CreateCommand(new Action<object>(AddEmoticonAtCaret)); }
        }

        private void AddEmoticonAtCaret(Object parameter)
        {
            Emoticon emoticon = parameter as Emoticon;
            Assertion.Assert(emoticon != null, "Parmeter supplied to AddEmoticonAtCaret is not an emoticon");
            // The emoticon's text key is inserted rather than an image; it is turned into an
            // emoticon when displayed.
            this.IMInputRichTextBoxControl.AddTextAtCaret(emoticon.DefaultKey);
            this.EmoticonPopupShown = false;
        }

        /// <summary>
        /// Sends the message to the remote participant
        /// </summary>
        public Boolean SendMessage(FlowDocument document)
        {
            // Cleared on every send, so the error shows only for the most recent attempt.
            this.ErrorRoomNotReady = false;
            // A group chat cannot take messages before its room is created; false tells the caller
            // nothing was sent, so it can keep the text.
            if (ConversationHelper.IsGroupChat(Conversation) && !Conversation.ChatRoomCreated)
            {
                this.ErrorRoomNotReady = true;
                return false;
            }

            // text limitation is based on the text text maximal size not the whole body
            int maxSize = ServicesClient.Instance.ConversationManager.MaxInstantMessageSize;

            // if max length is 0, indicates no limitation.
            TextRange textRange = new TextRange(document.ContentStart, document.ContentEnd);
            int textSize = textRange.Text.Length;

            // Example: with maxSize 500 and 600 characters of text, the pointer is found at offset
            // 499 and everything after it is deleted. This changes the caller's document in place.
            if (maxSize > 0 && textSize >= maxSize)
            {
                // problem: text format, table or images
                TextPointer pointer = FlowDocumentUtils.GetCharacterOffset(document, (maxSize - 1));
                // A null pointer leaves the document untouched, so the text is sent over the
                // limit.
                if (pointer != null)
                {
                    TextRange textRangeSplit = new TextRange(pointer, document.ContentEnd);
                    textRangeSplit.Text = string.Empty;
                }
            }

            // A fresh range is taken because the previous range's text is out of date after
            // truncation.
            TextRange tr = new TextRange(document.ContentStart, document.ContentEnd);
            // Trailing line breaks are dropped so that a message of only Enter presses counts as
            // empty.
            String message = StripTrailingNewlines(tr.Text);

            // Don't send the message if it is empty
            if (!String.IsNullOrEmpty(message))
            {
                // The rich-text form is built from the whole document, formatting included, while
                // message holds the plain text.
                String documentText = XamlWriter.Save(document);
                String htmlText = HtmlFromXamlConverter.ConvertXamlToHtml(documentText);
                if (String.IsNullOrEmpty(htmlText))
                {
                    logger.Error("HtmlFromXamlConverter could not convert Xaml to Html, message sent without Rich Text");
                    // A null HTML body makes the message go out as plain text only.
                    htmlText = null;
                }

                InstantMessagePriority priority = (this.MessageIsUrgent == true) ? InstantMessagePriority.High : InstantMessagePriority.Normal;

                this.Conversation.SendInstantMessage(htmlText, message, priority);
                this.MessageIsUrgent = DefaultUrgency;
                ServiceLocator.Instance.WindowManager.DoMessageSentNotification();

                this.firstMessageHasBeenSentOrReceived = true;
            }
            // Returns true even when nothing was sent because the message was empty; false means
            // only the room was not ready.
            return true;
        }

        private static String StripTrailingNewlines(String message)
        {
            return message.TrimEnd('\r', '\n');
        }
    }
}
