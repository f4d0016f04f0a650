/*
 * Handles the history list's user actions: a click on a column header picks a sort, and menu
 * clicks or double clicks turn the selected history events into conversation requests, voicemail
 * playback, read or unread marks, deletion, purging or restoring. The sort is chosen by matching
 * the clicked column's template against named resources. Conversation requests go one of two ways:
 * a routed ConversationRequestedEvent raised from this control for a handler higher in the tree,
 * or a direct StartConversation call on the services client. Deletion, purging and restoring copy
 * the selection into a list and pass it to the services client's event manager in one call, after
 * an optional confirmation dialog controlled by configuration. The double-click handler discards
 * clicks that did not land on the selected row before CommunicationEventAction acts on the
 * selection.
 */
using Calranex.Uc.Clients.Common.WpfUtilities.Errors;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using log4net;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    #region HistoryListControl

    /// <summary>
    /// Interaction logic for HistortyListControl.xaml 
    /// </summary>
    public partial class HistoryListControl : ListView
    {
        /// <summary>
        /// Handles the sorting of the ListView columns when the column headers are clicked. 
        /// </summary>
        private void OnClickGridViewColumnHeader(object sender, RoutedEventArgs e)
        {
            // Most log calls in this file are guarded by a level check, so their message strings
            // are only concatenated when that level is on.
            if (log.IsInfoEnabled) log.Info("OnClickGridViewColumnHeader starting");

            // First check that the event originated from a GridViewColumnHeader.
            if (e != null && e.OriginalSource != null)
            {
                // The as cast yields null when the click came from something other than a
                // GridViewColumnHeader; sorting is then skipped, but the event is still marked
                // handled below.
                GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;

                // A header with no Column or no Header content is not sorted, but it still reaches
                // the handled mark at the end.
                if (header != null && header.Column != null && header.Column.Header != null)
                {
                    try
                    {
                        // The clicked header is kept in lastHeaderClicked before any sort is
                        // chosen, so it is recorded even when none of the template checks below
                        // match.
                        if (header != this.lastHeaderClicked)
                        {
                            this.lastHeaderClicked = header;
                        }

                        // Check the DataTemplates attached to the GridView to determine what type of comparison to do i.e 
                        // Priority Columns should be ordered by enum values in Priority , the names, date, size, type should 
                        // all be compared by their respective columns 
                        if (header.Column.CellTemplate == this.TryFindResource("CellTemplatePriority") as DataTemplate)
                        {
                            // Columns are recognised by reference equality between the column's
                            // CellTemplate or CellTemplateSelector and the resource found under a
                            // fixed key, not by header text, so renaming or localising a header
                            // does not change which sort runs. The checks run in order and the
                            // first match wins; each matching branch sorts, marks the event
                            // handled and returns early.
                            if (log.IsDebugEnabled) log.Debug("Sort Header Importance clicked");
                            this.SortByPriority();
                            e.Handled = true;
                            return;
                        }
                        else if (header.Column.CellTemplateSelector == this.TryFindResource("CommunicationHistoryTypeIconTemplateSelector") as DataTemplateSelector)
                        {
                            if (log.IsDebugEnabled) log.Debug("Sort Header Type clicked");
                            // The type, name and duration columns are identified through their
                            // CellTemplateSelector, while the priority, subject and date columns
                            // are identified through their CellTemplate.
                            this.SortByType();
                            e.Handled = true;
                            return;
                        }
                        else if (header.Column.CellTemplateSelector == this.TryFindResource("CommunicationHistoryFromColumnTemplateSelector") as DataTemplateSelector)
                        {
                            if (log.IsDebugEnabled) log.Debug("Sort Header Name:" + header.Column.Header.ToString() + ": clicked");
                            this.SortByName();
                            e.Handled = true;
                            return;
                        }
                        else if (header.Column.CellTemplateSelector == this.TryFindResource("CommunicationHistoryDurationTemplateSelector") as DataTemplateSelector)
                        {
                            if (log.IsDebugEnabled) log.Debug("Sort Header Duration:" + header.Column.Header.ToString() + ": clicked");
                            this.SortByDuration();
                            e.Handled = true;
                            return;
                        }
                        else if (header.Column.CellTemplate == this.TryFindResource("CellTemplateSubject") as DataTemplate)
                        {
                            if (log.IsDebugEnabled) log.Debug("Sort Header Date:" + header.Column.Header.ToString() + ": clicked");
                            this.SortBySubject();
                            e.Handled = true;
                            return;
                        }
                        else if (header.Column.CellTemplate == this.TryFindResource("CellTemplateDate") as DataTemplate)
                        {
                            if (log.IsDebugEnabled) log.Debug("Sort Header Date:" + header.Column.Header.ToString() + ": clicked");
                            // Date is the last check; a column matching none of the six resources
                            // is not sorted at all.
                            this.SortByDate();
                            e.Handled = true;
                            return;
                        }
                    }
                    catch (NullReferenceException exNullReferenceException)
                    {
                        // All three caught exceptions are only logged; control then falls through
                        // to the completed log and the handled mark, so a failed lookup of these
                        // kinds still ends with the click marked handled.
                        if (log.IsErrorEnabled) log.Error("Error occurred setting Sort Header - null reference occurred " + " :" + exNullReferenceException.Message, exNullReferenceException);
                    }
                    catch (ArgumentNullException argNullException)
                    {
                        if (log.IsErrorEnabled) log.Error("Error occurred setting Sort Header - an argument was null in FindResource " + " :" + argNullException.Message, argNullException);
                    }
                    catch (ResourceReferenceKeyNotFoundException resKeyRefNotFoundException)
                    {
                        if (log.IsErrorEnabled) log.Error("Error occurred setting Sort Header - could not find a resource using FindResource " + " :" + resKeyRefNotFoundException.Message, resKeyRefNotFoundException);
                    }
                }
                // Reached when no template matched or an exception was caught; marking the event
                // handled stops the click from bubbling further even though nothing was sorted.
                if (log.IsInfoEnabled) log.Info("OnClickGridViewColumnHeader completed");
                e.Handled = true;
            }
            else
            {
                // With null args or a null source there is nothing to mark handled, so only an
                // error is logged.
                if (log.IsErrorEnabled) log.Error("OnClickGridViewColumnHeader failed in History List due to RoutedEventArgs null reference ( A History Column Header event was initiated but sent a null to be processed.)");
            }
        }

        /// <summary>
        /// Start a webshare meeting with all seleted contacts
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The event</param>
        private void OnClickStartWebshare(object sender, RoutedEventArgs e)
        {
            // The shared helper has already dropped blank and duplicate URIs from the selection.
            ArrayList uris = GetSelectedContactsURIList();

            // No event is raised when no selected row yields a usable URI, unlike the
            // instant-message handler, which raises its request even with an empty array.
            if (uris != null && uris.Count > 0)
            {
                // TryFindResource returns null for a missing key and the as cast gives null for a
                // non-string value, so the subject can be null.
                string subject = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.InviteToShareOnlyMeeting.IM.Subject") as string;
                // ToArray(typeof(string)) builds a typed string array from the untyped ArrayList,
                // which only receives strings in the helper.
                string[] mediaUris = (string[])uris.ToArray(typeof(string));

                // The request is raised as a routed event from this control with media type Web;
                // starting the meeting is left to whatever handles ConversationRequestedEvent.
                this.RaiseEvent(new ConversationRequestedEventArgs(ConversationRequestedEvent, this,
                                                                               mediaUris,
                                                                               MediaType.Web,
                                                                               subject));
            }
        }

        /// <summary>
        /// Get the URI list of all selected contacts
        /// </summary>
        /// <returns></returns>
        ArrayList GetSelectedContactsURIList()
        {
            // Make a uris array for start meeting call to fit the interface
            ArrayList uris = new ArrayList();
            // Walks every selected row and collects the contact URI of each remote participant.
            // Rows with one participant and rows with several take separate branches but apply the
            // same filter: participant and contact must be non-null and the URI must contain a
            // non-whitespace character. Duplicates are skipped with ArrayList.Contains, which
            // compares strings by value, and first-seen order is kept. Example: selecting rows
            // with participants [U1] and [U1, U2] yields [U1, U2].
            string requestedUri;

            // The foreach casts each selected item to CommunicationEvent, so an item of any other
            // type in the selection would throw InvalidCastException.
            foreach (CommunicationEvent item in this.SelectedItems)
            {
                // Only 1 participant
                if (null != item.RemoteParticipants)
                {
                    if (1 == item.RemoteParticipants.Count)
                    {
                        if (null != item.RemoteParticipants[0] && null != item.RemoteParticipants[0].Contact)
                        {
                            // With one participant, index 0 is read directly; a row with a null or
                            // empty participant list skips both branches and adds nothing.
                            requestedUri = item.RemoteParticipants[0].Contact.Uri;
                            if ((null != requestedUri) && (requestedUri.Trim().Length > 0))
                            {
                                if (log.IsInfoEnabled) log.Info("Adding :" + item.RemoteParticipants[0].Contact.DisplayName + ": Uri :" + requestedUri + ":");
                                if (!uris.Contains(requestedUri)) uris.Add(requestedUri);
                            }
                        }
                    }
                    else if (item.RemoteParticipants.Count > 1)
                    {
                        foreach (HistoricalParticipant participant in item.RemoteParticipants)
                        {
                            if (null != participant && null != participant.Contact)
                            {
                                requestedUri = participant.Contact.Uri;
                                if ((null != requestedUri) && (requestedUri.Trim().Length > 0))
                                {
                                    if (log.IsInfoEnabled) log.Info("Adding :" + participant.Contact.DisplayName + ": Uri :" + requestedUri + ":");
                                    if (!uris.Contains(requestedUri)) uris.Add(requestedUri);
                                }
                            }
                        }
                    }
                }
            }

            // The result is never null; it is empty when no selected row has a usable URI.
            return uris;
        }

        /// <summary>
        /// Initiates an Instant Message start to the contact listed in the URI of the selected HistoryRowControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickStartInstantMessage(object sender, RoutedEventArgs e)
        {
            // Builds the same URI list as GetSelectedContactsURIList, written inline, then always
            // raises an IM request; sender and e are never read, which is why
            // CommunicationEventAction can call this with nulls.
            if (log.IsInfoEnabled) log.Info("OnClickStartInstantMessage starting");

            // Make a uris array for start meeting call to fit the interface
            ArrayList uris = new ArrayList();
            string requestedUri;

            foreach (CommunicationEvent item in this.SelectedItems)
            {
                // Only 1 participant
                if (null != item.RemoteParticipants)
                {
                    if (1 == item.RemoteParticipants.Count)
                    {
                        if (null != item.RemoteParticipants[0] && null != item.RemoteParticipants[0].Contact)
                        {
                            requestedUri = item.RemoteParticipants[0].Contact.Uri;
                            if ((null != requestedUri) && (requestedUri.Trim().Length > 0))
                            {
                                if (log.IsInfoEnabled) log.Info("Adding :" + item.RemoteParticipants[0].Contact.DisplayName + ": Uri :" + requestedUri + ":");
                                // Same filtering and de-duplication as in the helper: blank URIs
                                // and repeated URIs are dropped, first-seen order is kept.
                                if (!uris.Contains(requestedUri)) uris.Add(requestedUri);
                            }
                        }
                    }
                    else if (item.RemoteParticipants.Count > 1)
                    {
                        foreach (HistoricalParticipant participant in item.RemoteParticipants)
                        {
                            if (null != participant && null != participant.Contact)
                            {
                                requestedUri = participant.Contact.Uri;
                                if ((null != requestedUri) && (requestedUri.Trim().Length > 0))
                                {
                                    if (log.IsInfoEnabled) log.Info("Adding :" + participant.Contact.DisplayName + ": Uri :" + requestedUri + ":");
                                    if (!uris.Contains(requestedUri)) uris.Add(requestedUri);
                                }
                            }
                        }
                    }
                }
            }

            // TrimToSize only shrinks the internal capacity; ToArray copies exactly Count elements
            // either way.
            uris.TrimToSize();
            string[] mediaUris = (string[])uris.ToArray(typeof(string));

            // The request carries MediaType.IM and an empty subject and is raised even when the
            // array is empty, for example when no selected row has a participant with a URI.
            ConversationRequestedEventArgs newEventArgs = new ConversationRequestedEventArgs(ConversationRequestedEvent, this,
                                                                                             mediaUris,
                                                                                             MediaType.IM,
                                                                                             string.Empty);

            // RaiseEvent routes the args up from this control; the IM itself is started by
            // whatever handles ConversationRequestedEvent.
            this.RaiseEvent(newEventArgs);

            if (log.IsInfoEnabled) log.Info("OnClickStartInstantMessage completed");
        }

        /// <summary>
        /// Handles the Mouse Double Click event
        /// The DataTemplate SetsTrigger IsMouseOver to the parent 
        /// and this event verifies the event occurs over the datatemplate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoubleClickCommunicationEvent(object sender, RoutedEventArgs e)
        {
            log.Info("OnDoubleClickCommunicationEvent starting");

            // ContainerFromItem returns null when nothing is selected or the selected row has no
            // generated container, for example when it is virtualized out of view.
            ListViewItem container = ItemContainerGenerator.ContainerFromItem(SelectedItem) as ListViewItem;

            // A double click that lands elsewhere, such as on a header or on empty space below the
            // rows, would otherwise act on whatever row was selected earlier; requiring the mouse
            // to be over the selected row's container prevents that, and the event is marked
            // handled so nothing else reacts.
            if (container == null || !container.IsMouseOver)
            {
                e.Handled = true;
                return;
            }
            // Only double clicks over the selected row reach the shared action.
            this.CommunicationEventAction(sender, e);
        }

        /// <summary>
        /// Handles both double click on history list 
        /// 
        /// double click and enter key event on item in history list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommunicationEventAction(object sender, RoutedEventArgs e)
        {
            //set up item for call with edit window
            this.nextSelectedItem = this.SelectedItem as CommunicationEvent;

            // Branches on the kind of history the list shows: conversation history places a call,
            // voicemail history plays the message, Eim history opens an instant message, and any
            // other kind only logs an error. The selection is stored in nextSelectedItem first so
            // the call-with-edit path below can read its first remote participant.
            if (HistoryEventType == CommunicationHistoryType.Conversation)
            {
                // A call is only attempted when the services client has started and the
                // conversation manager reports it can start audio conversations; otherwise the
                // double click does nothing.
                if (ServicesClient.Instance.State == ServicesClientState.Started &&
                                ServicesClient.Instance.ConversationManager.Capabilities.StartAudioConversation)
                {
                    string parentOfHistoryRowClicked = string.Empty;
                    string originalSourceClicked = string.Empty;

                    bool isAcceptDoubleClick = false;

                    // A source whose ToString text is exactly the Run type name, as for text
                    // inside a TextBlock, is accepted without the parent check below.
                    if (e.OriginalSource.ToString().Equals("System.Windows.Documents.Run"))
                    {
                        isAcceptDoubleClick = true;
                    }

                    if (!isAcceptDoubleClick)
                    {
                        try
                        {
                            // VisualTreeHelper.GetParent throws InvalidOperationException when the
                            // source is not a Visual or Visual3D; that case is treated as an
                            // unexpected double click, marked handled and ignored.
                            parentOfHistoryRowClicked = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject).ToString();
                            originalSourceClicked = e.OriginalSource.ToString();
                        }
                        catch (InvalidOperationException)
                        {
                            if (log.IsInfoEnabled) log.Info("Doubleckick of history event was not expected , original source is [" + e.OriginalSource.ToString() + "]");
                            e.Handled = true;
                            return;
                        }

                        // CheckIfValidDoubleClickEvent decides from the ToString text of the
                        // clicked element and of its parent whether the click counts; a false
                        // result stops here with the event marked handled.
                        bool result = CheckIfValidDoubleClickEvent(parentOfHistoryRowClicked, originalSourceClicked);
                        if (result == true)
                        {
                            // this is a valid double click event (double click) due to mouse or enter both end 
                            // up here
                        }
                        else
                        {
                            if (log.IsInfoEnabled) log.Info("Doubleckick of history event was not recognised");
                            e.Handled = true;
                            return;
                        }
                    }

                    // SelectedItem is taken through DependencyObject and then cast to
                    // ConversationHistoryEvent; a row of any other type gives null and no call is
                    // made.
                    DependencyObject selectedHEObject = this.SelectedItem as DependencyObject;
                    ConversationHistoryEvent convHEvent = selectedHEObject as ConversationHistoryEvent;

                    if (convHEvent != null)
                    {
                        List<Participant> participants = new List<Participant>();

                        foreach (HistoricalParticipant hParticipant in convHEvent.RemoteParticipants)
                        {
                            // Each participant's voice media address is used both to look up a
                            // matching contact and as the address of the call media.
                            string phoneNumber = hParticipant.GetVoiceMediaAddress();
                            Contact contact = ServicesClient.Instance.ContactManager.GetContactByPhoneNumber(phoneNumber);


                            // Video is added only when ConfigHelper reports
                            // OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO as True, the conversation
                            // manager can start video, and the event has exactly one remote
                            // participant. Example: a one-party row with the option on gets Voice
                            // and Video media on the same number; a three-party row gets three
                            // voice-only participants.
                            if (ConfigHelper.Instance.ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True") && ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation && convHEvent.RemoteParticipants.Count == 1)
                            {
                                participants.Add(new Participant(contact, new[]{
			                        new Media(MediaType.Voice, phoneNumber), 
                                    new Media(MediaType.Video, phoneNumber) }));
                            }
                            else
                            {
                                participants.Add(new Participant(contact, new Media(MediaType.Voice, phoneNumber)));
                            }
                        }

                        // call with edit
                        if (RegistryLookupUtils.IsEnabledCallwithEdit)
                        {
                            // With call-with-edit enabled and a contact on the first remote
                            // participant, the call is not started here; a routed
                            // ConversationRequestedEvent carrying that contact, Voice and the
                            // HistoryListDoubleClick tag is raised instead, and the participants
                            // list built above goes unused.
                            if (this.nextSelectedItem.RemoteParticipants[0].Contact != null)
                            {
                                ConversationRequestedEventArgs newEventArgs = new ConversationRequestedEventArgs(ConversationRequestedEvent, this,
                                                                                                                 this.nextSelectedItem.RemoteParticipants[0].Contact,
                                                                                                                 MediaType.Voice, "HistoryListDoubleClick");
                                this.RaiseEvent(newEventArgs);
                            }
                            else
                            {
                                // Without a contact on the first participant the request event has
                                // nothing to carry, so the call starts directly with the numbers
                                // collected above.
                                ServicesClient.Instance.ConversationManager.StartConversation(participants.ToArray());
                            }
                        }
                        else
                        {
                            // Call-with-edit is off: the call starts directly with every collected
                            // participant.
                            ServicesClient.Instance.ConversationManager.StartConversation(participants.ToArray());
                        }
                    }
                }
            }
            else if (HistoryEventType == CommunicationHistoryType.Voicemail)
            {
                // Playback needs exactly one selected row; selecting several logs an error and
                // plays nothing.
                if (this != null && this.SelectedItems.Count == 1)
                {
                    // start the selected voicemail
                    VoiceMailEvent vmEvent = SelectedItem as VoiceMailEvent;
                    // A row that is not a voicemail (null after the cast) and a deleted voicemail
                    // both end in the same error log.
                    if (vmEvent != null && !vmEvent.Deleted)
                    {
                        // Playback starts only when the message is not already playing and the
                        // control is not Repositioning, so a double click during playback or
                        // repositioning does not restart it.
                        if (vmEvent.PlayerState != VoiceMailEvent.MessagePlayerState.Playing && !Repositioning)
                            PlayVoicemail();
                        else
                            log.Debug("Don't need to play a repositioning voicemail.");
                    }
                    else
                        log.Error("Cannot play a deleted voicemail.");
                }
                else
                    log.Error("Cannot play the Voicemail. Please select only one Voicemail.");
            }
            else if (HistoryEventType == CommunicationHistoryType.Eim)
            {
                // Eim rows open an instant message with the selected participants' URIs, except
                // group chats, which do nothing; incoming presence subscription rows also open an
                // IM, and any other row type is ignored.
                if (this.SelectedItem is ConversationHistoryEvent)
                {
                    ConversationHistoryEvent convEvent = this.SelectedItem as ConversationHistoryEvent;
                    if (!convEvent.IsGroupChat)
                    {
                        OnClickStartInstantMessage(null, null);
                    }
                }
                else if (this.SelectedItem is IncomingPresenceSubscriptionEvent)
                {
                    OnClickStartInstantMessage(null, null);
                }
            }
            else
            {
                // Reached for any history kind other than conversation, voicemail and Eim.
                log.Error("OnDoubleClickCommunicationEvent cannot execute for some reason.");
                return;
            }
        }

        /// <summary>
        /// Marks all selected History Events as read
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickMarkReadHistoryEvents(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnClickMarkReadHistoryEvents");

            // The selection is copied into an array first, so if marking changes the selection or
            // the list, the loop still walks this snapshot rather than a live collection that is
            // changing underneath it.
            CommunicationEvent[] selectedEvents = new CommunicationEvent[this.SelectedItems.Count];
            this.SelectedItems.CopyTo(selectedEvents, 0);

            log.Debug("Marking " + selectedEvents.Length + " events as read.");
            foreach (CommunicationEvent evt in selectedEvents)
            {
                // With nothing selected the array is empty and no event is touched.
                evt.MarkAsRead();
            }

            log.Info("Exiting OnClickMarkReadHistoryEvents");
        }

        /// <summary>
        /// Marks all selected History Events as Un read
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickMarkUnreadHistoryEvents(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnClickMarkUnreadHistoryEvents");

            // Same snapshot of the selection as in the read handler, for the same reason.
            CommunicationEvent[] selectedEvents = new CommunicationEvent[this.SelectedItems.Count];
            this.SelectedItems.CopyTo(selectedEvents, 0);

            log.Debug("Marking " + selectedEvents.Length + " events as unread.");
            foreach (CommunicationEvent evt in selectedEvents)
            {
                evt.MarkAsUnread();
                // ignoreSelectionChange is set to true once any event has been marked unread and
                // is not reset here; with no selection it keeps its previous value.
                if (!ignoreSelectionChange)
                {
                    ignoreSelectionChange = true;
                }
            }

            log.Info("Exiting OnClickMarkUnreadHistoryEvents");
        }

        /// <summary>
        /// Handles deleting the Selected History events, user is prompted with "Are you sure you want to delete the selected item(s)?" message box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickDeleteHistoryEvents(object sender, RoutedEventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug("Mark history event as DELETED - starting ");

            try
            {
                // With nothing selected the handler returns before any dialog or service call.
                if (this.SelectedItems.Count == 0)
                {
                    if (log.IsDebugEnabled) log.Debug("No history events selected to DELETE ");
                    return;
                }

                bool? messageResult;

                // A missing SHOW_DELETE_DIALOG value means the dialog is shown; otherwise
                // bool.Parse reads it, accepting true or false in any letter case and throwing
                // FormatException for other text, which is not among the exceptions caught below.
                string isShowDeleteDialog = ConfigHelper.Instance.GetValue("SHOW_DELETE_DIALOG");
                bool result = true;

                if (isShowDeleteDialog == null)
                {
                    result = true;
                }
                else
                {
                    result = bool.Parse(isShowDeleteDialog);
                }

                if (result)
                {
                    string confirmDeleteMessage = string.Empty;

                    // The message key follows the count: several rows get the multiple wording and
                    // one row the single wording; a missing resource leaves the message null.
                    if (SelectedItems.Count > 1)
                    {
                        confirmDeleteMessage = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.ConfirmDeleteMessageMultiple") as string;
                    }
                    else
                    {
                        confirmDeleteMessage = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.ConfirmDeleteMessageSingle") as string;
                    }

                    // Owning the dialog by the window that hosts this control keeps it in front of
                    // that window; only the message is given, with no description or question
                    // text.
                    var confirmDeleteWindow = new DeleteWindow(confirmDeleteMessage, null, null) { Owner = Window.GetWindow(this) };

                    // ShowDialogTopmost blocks until the dialog closes and returns a nullable
                    // result.
                    messageResult = confirmDeleteWindow.ShowDialogTopmost();
                }
                else
                {
                    messageResult = true;
                }

                // Only an explicit true passes; false and null both go to the cancelled branch.
                if (messageResult == true && messageResult.HasValue)
                {
                    if (log.IsDebugEnabled) log.Debug("Deleting History event - user confirmed delete");

                    List<CommunicationEvent> selectedItems = new List<CommunicationEvent>();

                    if (log.IsDebugEnabled) log.Debug("Deleting History event(s) - and updating the collection view");

                    // Voicemails still open in the player are closed before deletion; the
                    // IsAssignableFrom test together with the as cast and null check limit this to
                    // VoiceMailEvent rows.
                    foreach (CommunicationEvent evt in this.SelectedItems)
                    {
                        if (evt.GetType().IsAssignableFrom(typeof(VoiceMailEvent)))
                        {
                            VoiceMailEvent vmEvent = evt as VoiceMailEvent;

                            if (vmEvent != null && vmEvent.PlayerState != VoiceMailEvent.MessagePlayerState.Closed)
                            {
                                vmEvent.CloseMessage();
                            }
                        }
                        // Every selected row is added, voicemail or not, so the service gets one
                        // Delete call for the whole selection.
                        selectedItems.Add(evt);

                        if (log.IsDebugEnabled) log.Debug("Starting mark as DELETED - Event Id :" + evt.EventId);
                    }

                    ServicesClient.Instance.CommunicationEventManager.Delete(selectedItems);

                    // FocusAfterDeleting runs after the Delete call and receives the same list of
                    // rows.
                    this.FocusAfterDeleting(selectedItems);

                    if (log.IsDebugEnabled) log.Debug("Delete history events completed ");
                }
                else
                {
                    if (log.IsDebugEnabled) log.Debug("Delete history events cancelled by user ");
                }
            }
            catch (ClientError ex)
            {
                // Errors from the service or from reading SelectedItems are logged and rethrown as
                // a new ClientError with the original as inner exception, so callers see one error
                // type.
                if (log.IsDebugEnabled) log.Debug("Error occurred Deleting History event(s)" + ex.Message, ex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred Deleting History event(s)", ex);
            }
            catch (InvalidOperationException ex)
            {
                if (log.IsDebugEnabled) log.Error("Error occurred using SelectedItems property while Deleting History event(s)" + ex.Message, ex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred using SelectedItems property while Deleting History event(s)", ex);
            }
        }

        /// <summary>
        /// Handles permanently deleting the selected History events, user is prompted with "Are you sure you want to permanently delete the selected item(s)?" message box.
        /// Or if user selected all events in list, it would be "Are you sure you want to permanently delete all historical events ?" message box. And there is one extra caution warning window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickPurgeHistoryEvents(object sender, RoutedEventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug("Purge history event - starting ");
            try
            {
                // Same empty-selection exit and SHOW_DELETE_DIALOG handling as in the delete
                // handler.
                if (this.SelectedItems.Count == 0)
                {
                    if (log.IsDebugEnabled) log.Debug("No history events selected to PURGE ");
                    return;
                }

                bool? messageResult;

                string isShowDeleteDialog = ConfigHelper.Instance.GetValue("SHOW_DELETE_DIALOG");
                bool result = true;
                // Purge-all applies only when every item in the list is selected, the event
                // manager cannot expunge a selected list, and it can expunge everything. Example:
                // 8 of 8 rows selected with those capabilities gives true; 7 of 8 rows, or a
                // manager that can expunge a selected list, gives false and the per-event path
                // below is used.
                bool isPurgeAll = this.SelectedItems.Count == this.Items.Count && !ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailExpungeSelectedList && ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailExpungeAll;

                if (isShowDeleteDialog == null)
                {
                    result = true;
                }
                else
                {
                    result = bool.Parse(isShowDeleteDialog);
                }

                if (result)
                {
                    string confirmDeleteMessageTitle = string.Empty;
                    string confirmDeleteMessageDescription = string.Empty;
                    string confirmDeleteMessageQuestion = string.Empty;

                    // Purge-all fills title, description and question of the warning dialog; the
                    // per-count messages fill only the title and leave description and question
                    // empty.
                    if (isPurgeAll)
                    {
                        confirmDeleteMessageTitle = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.ConfirmPermanentlyDeleteAllMessageWarning.Title") as string;
                        confirmDeleteMessageDescription = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.ConfirmPermanentlyDeleteAllMessageWarning.Description") as string;
                        confirmDeleteMessageQuestion = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.ConfirmPermanentlyDeleteAllMessageWarning.Question") as string;
                    }
                    else if (SelectedItems.Count > 1)
                    {
                        confirmDeleteMessageTitle = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.ConfirmPermanentlyDeleteMessageMultiple") as string;
                    }
                    else
                    {
                        confirmDeleteMessageTitle = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.ConfirmPermanentlyDeleteMessageSingle") as string;
                    }

                    var confirmDeleteWindow = new DeleteWindow(confirmDeleteMessageTitle, confirmDeleteMessageDescription, confirmDeleteMessageQuestion) { Owner = Window.GetWindow(this) };

                    messageResult = confirmDeleteWindow.ShowDialogTopmost();
                }
                else
                {
                    messageResult = true;
                }

                if (messageResult == true && messageResult.HasValue)
                {
                    if (log.IsDebugEnabled) log.Debug("Purging History event - user confirmed delete");

                    // In purge-all mode the selection itself is not sent; the manager purges
                    // deleted events by type, for conversation or voicemail history only. Any
                    // other history kind purges nothing, though completion is still logged.
                    if (isPurgeAll)
                    {
                        if (log.IsDebugEnabled) log.Debug("Cannot purge the events one by one. Have to purge all events together.");

                        if (HistoryEventType == CommunicationHistoryType.Conversation)
                        {
                            if (log.IsDebugEnabled) log.Debug("Purge all conversation events");
                            ServicesClient.Instance.CommunicationEventManager.PurgeDeletedEventsByType(CommunicationEventType.Conversation);
                        }
                        else if (HistoryEventType == CommunicationHistoryType.Voicemail)
                        {
                            if (log.IsDebugEnabled) log.Debug("Purge all voicemail events");
                            ServicesClient.Instance.CommunicationEventManager.PurgeDeletedEventsByType(CommunicationEventType.Voicemail);
                        }
                    }
                    else
                    {
                        List<CommunicationEvent> selectedItems = new List<CommunicationEvent>();

                        if (log.IsDebugEnabled) log.Debug("Purging History event(s) - and updating the collection view");

                        foreach (CommunicationEvent evt in this.SelectedItems)
                        {
                            // Only rows already marked Deleted are passed to Purge; others stay
                            // untouched but are still logged. Example: 4 selected rows of which 3
                            // are deleted give a list of 3.
                            if (evt.Deleted == true)
                            {
                                selectedItems.Add(evt);
                            }

                            if (log.IsDebugEnabled) log.Debug("Starting Purging - Event Id :" + evt.EventId);
                        }

                        // Purge receives the list even when it is empty, for example when no
                        // selected row was deleted; FocusAfterDeleting then gets the same list.
                        ServicesClient.Instance.CommunicationEventManager.Purge(selectedItems);

                        this.FocusAfterDeleting(selectedItems);
                    }

                    if (log.IsDebugEnabled) log.Debug("Purge history events completed ");
                }
                else
                {
                    if (log.IsDebugEnabled) log.Debug("Purge history events cancelled by user ");
                }
            }
            catch (ClientError ex)
            {
                // Wrapped into a new ClientError in the same way as in the delete handler.
                if (log.IsDebugEnabled) log.Debug("Error occurred Purging History event(s)" + ex.Message, ex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred Purging History event(s)", ex);
            }
            catch (InvalidOperationException ex)
            {
                if (log.IsDebugEnabled) log.Error("Error occurred using SelectedItems property while Purging History event(s)" + ex.Message, ex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred using SelectedItems property while Purging History event(s)", ex);
            }
        }

        /// <summary>
        /// Handles restore the Selected History events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickRestoreHistoryEvents(object sender, RoutedEventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug("Restore history event - starting ");
            try
            {
                // Unlike delete and purge, restore asks for no confirmation and sends every
                // selected row to Undelete, whether or not it is marked Deleted.
                if (this.SelectedItems.Count == 0)
                {
                    if (log.IsDebugEnabled) log.Debug("No history events selected to Restore ");
                    return;
                }

                List<CommunicationEvent> selectedItems = new List<CommunicationEvent>();

                if (log.IsDebugEnabled) log.Debug("Restoring History event(s) - and updating the collection view");

                foreach (CommunicationEvent evt in this.SelectedItems)
                {
                    selectedItems.Add(evt);
                    if (log.IsDebugEnabled) log.Debug("Starting Restoring - Event Id :" + evt.EventId);
                }

                // One Undelete call covers the whole selection; focus is not moved afterwards,
                // unlike after delete and purge.
                ServicesClient.Instance.CommunicationEventManager.Undelete(selectedItems);

                if (log.IsDebugEnabled) log.Debug("Restore history events completed ");
            }
            catch (ClientError ex)
            {
                // Errors are wrapped into a new ClientError as in the delete and purge handlers.
                if (log.IsDebugEnabled) log.Debug("Error occurred Restoring History event(s)" + ex.Message, ex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred Restoring History event(s)", ex);
            }
            catch (InvalidOperationException ex)
            {
                if (log.IsDebugEnabled) log.Error("Error occurred using SelectedItems property while Restoring History event(s)" + ex.Message, ex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred using SelectedItems property while Restoring History event(s)", ex);
            }
        }
    }

    #endregion
}
