/*
 * Builds the history list's right-click menu entries and handles their clicks, turning the list's
 * current selection into voice calls, video calls, a conference, an instant message or voicemail
 * housekeeping actions. Menu builders create items, label them from application resources and
 * attach click handlers. The handlers read SelectedItem or SelectedItems when they run, not when
 * the menu was built, and hand the chosen contact and number to ConversationHelper or to the
 * ServicesClient conversation manager. CreateMultipleItemsSelectedMenu replaces the control's
 * ContextMenu and opens it at once. HistoryEventType, the ServicesClient state and registry and
 * config flags decide which items appear and which are enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using log4net;
using System.Windows.Controls.Primitives;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Application = System.Windows.Application;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
using Calranex.Uc.Clients.Common.WpfUtilities.Errors;
using System.Collections.Generic;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for HistoryListControl.xaml
    /// </summary>
    public partial class HistoryListControl : ListView
    {
        #region Private Methods

        /// <summary>
        /// Create all the custom entries for the phone numbers associated with this contact.
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="parentMenu"></param>
        /// <param name="callEventHandler"></param>
        private void CreateCustomCallMenuItems(Contact contact, MenuItem parentMenu, RoutedEventHandler callEventHandler)
        {
            // Each entry in the contact's custom phone numbers becomes one child item of
            // parentMenu. Items are only appended and never cleared, so an empty collection adds
            // nothing and a second call on the same parent adds a second set. The caller's
            // callEventHandler is attached to every item, so one handler serves the whole group.
            var customPhoneNumbers = contact.CustomPhoneNumbers;
            //create a MenuItem for each phone number
            foreach (var phoneNumber in customPhoneNumbers)
            {
                var customMenuItem = new MenuItem();

                // Color.ToString gives the "#AARRGGBB" form, so these comparisons test the system
                // control text color against two exact ARGB values. When either one matches, the
                // item background is set to black; for any other system color the default
                // background from the menu style is kept.
                var controlTextColorColor = SystemColors.ControlTextColor;
                if ((controlTextColorColor.ToString() == "#FFFFFFFF") ||
                    (SystemColors.ControlTextColor.ToString() == "#FF00FF00"))
                {
                    customMenuItem.Background = Brushes.Black;
                }

                // The converter is called directly rather than through a binding, with null target
                // type, parameter and culture. The header becomes whatever it returns for the
                // PhoneNumber object.
                var phoneTextConverter = new PhoneTypeTextConverter();
                customMenuItem.Header = phoneTextConverter.Convert(phoneNumber, null, null, null);

                //attach common click event handler
                customMenuItem.Click += callEventHandler;
                // The tooltip shows the raw number while the header shows the converted text. The
                // PhoneNumber itself goes into Tag below, where MakeCustomMenuCall reads it back.
                customMenuItem.ToolTip = phoneNumber.Number;
                customMenuItem.IsChecked = false;

                //put phone number in the tag to pass it easily later
                customMenuItem.Tag = phoneNumber;

                //attach to parent menu
                parentMenu.Items.Add(customMenuItem);
            }
        }

        /// <summary>
        /// Handler for custom menu item that triggers a video call.
        /// </summary>
        /// <param name="sender">The custom menu item (sender).</param>
        /// <param name="e">The event args.</param>
        private void OnClickCustomMenuVideoCallEvent(object sender, RoutedEventArgs e)
        {
            // MakeCustomMenuCall casts Tag to PhoneNumber, so this handler depends on items whose
            // Tag holds a PhoneNumber, as CreateCustomCallMenuItems sets it.
            var customMenuItem = sender as MenuItem;
            MakeCustomMenuCall(customMenuItem, MediaType.Video);
        }

        /// <summary>
        /// Handler for custom menu item that triggers a voice call.
        /// </summary>
        /// <param name="sender">The custom menu item (sender).</param>
        /// <param name="e">The event args.</param>
        private void OnClickCustomMenuVoiceCallEvent(object sender, RoutedEventArgs e)
        {
            // Same path as the video handler above; only the media type passed on differs.
            var customMenuItem = sender as MenuItem;
            MakeCustomMenuCall(customMenuItem, MediaType.Voice);
        }

        /// <summary>
        /// Common method for making calls using Custom menu items
        /// </summary>
        /// <param name="customMenuItem">Which menu item called this</param>
        /// <param name="mediaType">Type of the conversation to start</param>
        private void MakeCustomMenuCall(MenuItem customMenuItem, MediaType mediaType)
        {
            // The call targets the list's SelectedItem at click time and its first remote
            // participant's contact. The number comes from the clicked item's Tag, so the contact
            // and the number are chosen separately.
            var currentHistoryEvent = (CommunicationEvent)SelectedItem;
            var phoneNumber = (PhoneNumber)customMenuItem.Tag;

            // Any media type other than Voice takes the video branch. Unlike MakeCall, this passes
            // both the contact and the PhoneNumber to ConversationHelper.
            if (mediaType == MediaType.Voice)
            {
                // Voice path: the overload that takes the contact as well as the custom number is
                // used here.
                ConversationHelper.MakeVoiceCall(currentHistoryEvent.RemoteParticipants[0].Contact, phoneNumber);
            }
            else
            {
                ConversationHelper.MakeVideoCall(currentHistoryEvent.RemoteParticipants[0].Contact, phoneNumber);
            }
        }

        /// <summary>
        /// Contruct the context menu containing the list of conferences/active conversations to join with the call/contact interacted with.
        /// This menu includes a conversation item displaying the list of people involved in the call.
        /// </summary>
        /// <param name="menuItemConferenceWith"></param>
        private void ConstructConferencingMenu(ref MenuItem menuItemConferenceWith)
        {
            // Appends one item under menuItemConferenceWith for each local voice conversation that
            // passes the checks below; existing children are not removed. The parameter is passed
            // by ref, but only its Items collection is changed.
            if (log.IsInfoEnabled)
                log.Info("ConstructConferencingMenu starting - Checking if there is an Active conversation ");

            // The conversation list is read once from the ServicesClient singleton when the menu
            // is built, so conversations that start later are not listed until the menu is
            // rebuilt.
            var conversationReadOnlyCollection = ServicesClient.Instance.ConversationManager.LocalVoiceConversations;

            foreach (var conversation in conversationReadOnlyCollection)
            {
                // A conversation is skipped when it is null, has no participant list, has an empty
                // list or has a null first entry. Only the first participant is checked; later
                // null entries do not block the item.
                if ((conversation != null) &&
                    (conversation.RemoteParticipants != null) &&
                    (conversation.RemoteParticipants.Count > 0) &&
                    (conversation.RemoteParticipants[0] != null))
                {
                    if (log.IsInfoEnabled) log.Info("Create an active call to the conference with menu.");

                    var conversationMenuItem = new MenuItem();

                    conversationMenuItem.DataContext = conversation; //Store the Conversation for possible future use.

                    // DisplayConversationInfo runs twice, once for the header and once for the
                    // tooltip, so both show the same participant summary.
                    conversationMenuItem.Header = DisplayConversationInfo(conversation);
                    conversationMenuItem.ToolTip = DisplayConversationInfo(conversation);

                    // Every conversation item shares one click handler; the item's DataContext,
                    // set above, is what ties a click to its conversation.
                    conversationMenuItem.Click += OnClickMenuItemConferenceWith;
                    menuItemConferenceWith.Items.Add(conversationMenuItem);
                }
            }
        }

        /// <summary>
        /// Construct Context Menu with Multiple contact items selected(Control-Click)
        /// </summary>
        private void CreateMultipleItemsSelectedMenu()
        {
            // Builds the menu shown when several rows are selected. The order is: conference and
            // IM items, a separator, voicemail read/unread items, a second separator, then either
            // Delete or Restore and Purge. Each call creates a new ContextMenu, so items and
            // handlers from an earlier menu are not carried over. Resource, list-change,
            // ClientError and null-argument failures are logged and rethrown wrapped in a new
            // ClientError.
            try
            {
                log.Debug("More than one contact selected - constructing Multiple contact MenuItem.");
                //start fresh
                var historyListContextMenu = new ContextMenu
                {
                    Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.ContextMenus.Default") as Style
                };
                // The control's ContextMenu is replaced before any items are added, so the later
                // Placement and IsOpen calls act on this new menu.
                ContextMenu = historyListContextMenu;
                ContextMenu.Items.Clear();

                // Both separators start collapsed and are always added to the menu. Each becomes
                // visible only when the group above it gets at least one item, so an empty group
                // leaves no visible divider.
                var separator = new Separator
                {
                    Visibility = Visibility.Collapsed,
                    Margin = new Thickness(0, 2, 0, 2)
                };
                var secondSeparator = new Separator
                {
                    Visibility = Visibility.Collapsed,
                    Margin = new Thickness(0, 2, 0, 2)
                };

                // These flags stay false unless the services client is Started. With them false,
                // the conference item is disabled and the voicemail Delete, Restore and Purge
                // items are disabled; non-voicemail Delete, Restore and Purge still get handlers.
                var isCallManagerConferenceEnabled = false;
                var isDeleteEnabled = false;              
                var isRestoreEnabled = false;
                var isPurgeEnabled = false;

                // get the delete button configuration
                if (ServicesClient.Instance.State == ServicesClientState.Started)
                {
                    // The conference item's enabled state follows the conversation manager's
                    // StartAudioConversation capability.
                    isCallManagerConferenceEnabled =
                        ServicesClient.Instance.ConversationManager.Capabilities.StartAudioConversation;
                    if (HistoryEventType == CommunicationHistoryType.Voicemail && SelectedItems != null)
                    {
                        // The number of selected rows is passed along, so isDeleteMenuAvailable
                        // can decide each action from its name and the selection size.
                        var count = SelectedItems.Count; 
                        isDeleteEnabled = isDeleteMenuAvailable("Delete", count); ;
                        isRestoreEnabled = isDeleteMenuAvailable("Restore", count);
                        isPurgeEnabled = isDeleteMenuAvailable("Purge", count);
                    }
                }
                
                // Determine if this voice conversation or this conversation has a history entry with phone number to determine right-click menu state
                var hasVoice = false;
                // The foreach casts each selected item to CommunicationEvent, so a selected object
                // of any other type throws InvalidCastException here, which the catch blocks below
                // do not handle. A null item passes the cast and is skipped by the null check.
                foreach (CommunicationEvent historyEvent in SelectedItems)
                {
                    if ((historyEvent != null) && (historyEvent.RemoteParticipants != null))
                    {
                        // The single-participant and multi-participant branches apply the same
                        // test; the second one also skips null entries. An event with zero
                        // participants matches neither branch and adds nothing.
                        if (historyEvent.RemoteParticipants.Count == 1)
                        {
                            if (historyEvent.RemoteParticipants[0] != null)
                            {
                                var remotemediaAddress = historyEvent.RemoteParticipants[0].GetVoiceMediaAddress();
                                // Trimming means an address made only of whitespace does not
                                // count, for example "  " trims to length 0. The stored address
                                // itself is not changed.
                                if ((remotemediaAddress != null) && (remotemediaAddress.Trim().Length > 0))
                                    hasVoice = true; // we are good - we can start a voice conversation or video conversation
                            }
                        }
                        else if (historyEvent.RemoteParticipants.Count > 1)
                        { //iterate through the participant list
                            foreach (var remoteParticipant in historyEvent.RemoteParticipants)
                            {
                                if (remoteParticipant == null) continue;

                                var remotemediaAddress = remoteParticipant.GetVoiceMediaAddress();
                                if ((remotemediaAddress != null) && (remotemediaAddress.Trim().Length > 0))
                                {
                                    hasVoice = true;
                                    break;
                                }
                            }
                        }
                    }

                    // The scan stops at the first selected event that yields a usable voice
                    // address; one is enough to show the conference item.
                    if (hasVoice)
                    {
                        break;
                    }
                }

                // add the menu item for start a conference
                if (hasVoice)
                {
                    // The conference item is shown whenever any selected event has a voice
                    // address. It is enabled with a handler only when the capability flag is set,
                    // and otherwise appears greyed out with no handler.
                    var conferenceMenuItem = new MenuItem();
                    var conferenceIcon = new Image
                    {
                        Source =
                            Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.ConferenceOriginal") as ImageSource,
                        Style =
                            Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style
                    };
                    conferenceMenuItem.Icon = conferenceIcon;
                    // TryFindResource returns null for a missing key, and "as string" also gives
                    // null for a non-string resource, so the header can end up empty instead of
                    // throwing.
                    conferenceMenuItem.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.InviteToConference") as string;
                    historyListContextMenu.Items.Add(conferenceMenuItem);
                    if (isCallManagerConferenceEnabled)
                    {
                        conferenceMenuItem.Click += OnClickMenuItemStartConference;
                    }
                    else
                    {
                        conferenceMenuItem.IsEnabled = false;
                    }
                    // The first separator becomes visible because the group above it now has an
                    // item.
                    separator.Visibility = Visibility.Visible;
                }

                // Same early-exit scan as hasVoice, but it tests the participant's Contact.Uri
                // instead of the voice address, so a participant with no Contact never counts.
                var hasIM = false;
                // Determine if this IM conversation has a history entry with a SIP URI to determine right-click menu state
                foreach (CommunicationEvent historyEvent in SelectedItems)
                {
                    if ((historyEvent != null) && (historyEvent.RemoteParticipants != null))
                    {
                        if (historyEvent.RemoteParticipants.Count == 1)
                        {
                            // Both the participant and its Contact must be non-null before the Uri
                            // is read.
                            if ((historyEvent.RemoteParticipants[0] != null) && (historyEvent.RemoteParticipants[0].Contact != null))
                            {
                                var remoteSipUri = historyEvent.RemoteParticipants[0].Contact.Uri;
                                if ((remoteSipUri != null) && (remoteSipUri.Trim().Length > 0))
                                    hasIM = true; // we are good - we can start an IM conversation
                            }
                        }
                        else if (historyEvent.RemoteParticipants.Count > 1)
                        { //iterate through the participant list
                            foreach (var remoteParticipant in historyEvent.RemoteParticipants)
                            {
                                if ((remoteParticipant != null) && (remoteParticipant.Contact != null))
                                {
                                    var remoteSipUri = remoteParticipant.Contact.Uri;
                                    if ((remoteSipUri != null) && (remoteSipUri.Trim().Length > 0))
                                    {
                                        hasIM = true;
                                        // we are good - we can start a IM conversation
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (hasIM)
                    {
                        break;
                    }
                }

                //add the menu item for send IM
                if (hasIM)
                {
                    //context menu
                    //only call PlaceInstantMessage if the SipUri is not null or empty
                    var imMenuItem = new MenuItem();
                    // Unlike the conference item, the IM item has no capability check: it is
                    // always enabled whenever hasIM is true.
                    var imIcon = new Image
                    {
                        Source =
                            Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IMOriginal") as ImageSource,
                        Style =
                            Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style
                    };
                    imMenuItem.Icon = imIcon;
                    imMenuItem.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.SendIM") as string;
                    historyListContextMenu.Items.Add(imMenuItem);
                    imMenuItem.Click += OnClickStartInstantMessage;
                    separator.Visibility = Visibility.Visible;
                }

                // The separator is added even while collapsed; only its Visibility decides whether
                // it shows.
                historyListContextMenu.Items.Add(separator);

                // Mark-read and mark-unread appear only in the voicemail view, and they are
                // enabled regardless of the services client state.
                if (HistoryEventType == CommunicationHistoryType.Voicemail)
                {
                    var markReadMenuItem = new MenuItem();
                    markReadMenuItem.Header =
                        Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.MarkRead") as string;
                    var markUnReadMenuItem = new MenuItem();
                    markUnReadMenuItem.Header =
                        Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.Unread") as string;

                    markReadMenuItem.Click += OnClickMarkReadHistoryEvents;
                    markUnReadMenuItem.Click += OnClickMarkUnreadHistoryEvents;

                    historyListContextMenu.Items.Add(markReadMenuItem);
                    historyListContextMenu.Items.Add(markUnReadMenuItem);

                    secondSeparator.Visibility = Visibility.Visible;
                }


                // The second separator sits between the voicemail items and the delete group and
                // is visible only if the voicemail items were added.
                historyListContextMenu.Items.Add(secondSeparator);
                //delete row
                if (!isDeletedItems())
                {
                    // isDeletedItems chooses between a single Delete item and the Restore/Purge
                    // pair. In the voicemail view each item is enabled only if its flag from
                    // isDeleteMenuAvailable is true; in other views each one always gets its
                    // handler.
                    var deleteHistoryMenuItem = new MenuItem();
                    deleteHistoryMenuItem.Header =
                        Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.Delete") as string;
                    historyListContextMenu.Items.Add(deleteHistoryMenuItem);
                    if (HistoryEventType == CommunicationHistoryType.Voicemail)
                    {
                        if (isDeleteEnabled)
                        {
                            deleteHistoryMenuItem.Click += OnClickDeleteHistoryEvents;
                        }
                        else
                        {
                            deleteHistoryMenuItem.IsEnabled = false;
                        }
                    }
                    else
                    {
                        deleteHistoryMenuItem.Click += OnClickDeleteHistoryEvents;
                    }
                }
                else
                {
                    // Restore and Purge use the multiple-records header resources because this
                    // menu serves multi-row selections.
                    var restoreHistoryMenuItem = new MenuItem();
                    restoreHistoryMenuItem.Header =
                        Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.RestoreMultipleRecords") as string;
                    var purgeHistoryMenuItem = new MenuItem();
                    purgeHistoryMenuItem.Header =
                        Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.PurgeMultipleRecords") as string;

                    historyListContextMenu.Items.Add(restoreHistoryMenuItem);
                    historyListContextMenu.Items.Add(purgeHistoryMenuItem);
                    if (HistoryEventType == CommunicationHistoryType.Voicemail)
                    {
                        if (isRestoreEnabled)
                        {
                            restoreHistoryMenuItem.Click += OnClickRestoreHistoryEvents;
                        }
                        else
                        {
                            restoreHistoryMenuItem.IsEnabled = false;
                        }
                        if (isPurgeEnabled)
                        {
                            purgeHistoryMenuItem.Click += OnClickPurgeHistoryEvents;
                        }
                        else
                        {
                            purgeHistoryMenuItem.IsEnabled = false;
                        }
                    }
                    else
                    {
                        restoreHistoryMenuItem.Click += OnClickRestoreHistoryEvents;
                        purgeHistoryMenuItem.Click += OnClickPurgeHistoryEvents;
                    }
                }
                // Placement is set to Mouse before IsOpen, so the menu opens at the pointer rather
                // than at the control's default placement.
                ContextMenu.Placement = PlacementMode.Mouse;
                ContextMenu.IsOpen = true;
                ContextMenu.Visibility = Visibility.Visible;
            }
            catch (ResourceReferenceKeyNotFoundException rex)
            {
                // The four catch blocks do the same thing: log at error level and rethrow as a
                // ClientError of type ERROR that keeps the cause. A ClientError raised inside the
                // try is wrapped in another ClientError. Other exception types pass through
                // unwrapped.
                if (log.IsErrorEnabled) log.Error("Error occurred in constructing History List Multiple Context Menu  - could not find a resource using FindResource :" + rex.Message, rex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred in constructing  Multiple History List Context Menu  - could not find a resource using FindResource :", rex);
            }
            catch (InvalidOperationException e)
            {
                if (log.IsErrorEnabled) log.Error("Error occurred checking while clearing or adding items to Multiple  history window context menu:" + e.Message, e);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred checking while clearing or adding items to Multiple history window context menu:", e);
            }
            catch (ClientError ce)
            {
                if (log.IsErrorEnabled) log.Error("Error occurred checking Contact details while constructing History List  Multiple Context Menu :" + ce.Message, ce);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred checking Contact details while constructing History List  Multiple Context Menu", ce);
            }
            catch (ArgumentNullException ane)
            {
                if (log.IsErrorEnabled) log.Error("Error occurred in constructing History List  Multiple Context Menu  - an argument was null in FindResource :" + ane.Message, ane);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred in constructing History List  Multiple Context Menu  - an argument was null in FindResource :", ane);
            }
        }

        /// <summary>
        /// Triggered when the user clicks on the start conference menu item in the conference  history window, will invite history card to conference
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickMenuItemStartConference(object sender, System.Windows.RoutedEventArgs e)
        {
            // Builds one Participant for each distinct voice address found across all selected
            // events and starts a single conversation with all of them.
            log.Debug("OnClickMenuItemStartConference starting");
            var remoteParticipantsListForConferenceCall = new List<Participant>();
            // Duplicates are detected by exact string match on the untrimmed address, so the same
            // number stored with different spacing or formatting counts twice. Example: two
            // selected events that both hold "5551234" give one participant.
            var phoneNumbers = new List<string>();  // to avoid duplicate numbers

            // The same explicit CommunicationEvent cast as in the menu builder applies; null rows
            // are skipped.
            foreach (CommunicationEvent historyEvent in SelectedItems)
            {
                if ((historyEvent != null) && (historyEvent.RemoteParticipants != null))
                {
                    if (historyEvent.RemoteParticipants.Count == 1)
                    {
                        if (historyEvent.RemoteParticipants[0] != null)
                        {
                            var remoteNumber = historyEvent.RemoteParticipants[0].GetVoiceMediaAddress();

                            // The address must be non-null, not blank after trimming, and not
                            // already collected.
                            if ((remoteNumber != null) &&
                                (remoteNumber.Trim().Length > 0) &&
                                (!phoneNumbers.Contains(remoteNumber)))
                            {
                                // The participant's Contact is passed as found; it is not checked
                                // for null here.
                                Contact remoteContactForConferenceCall = historyEvent.RemoteParticipants[0].Contact;

                                // The config option is read for each participant added. When
                                // ConfigHelper reports it equal to "True", the participant gets
                                // both Voice and Video media on the same address; otherwise only
                                // Voice.
                                if ((Utilities.ConfigHelper.Instance).ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
                                {
                                    remoteParticipantsListForConferenceCall.Add(new Participant(
                                        remoteContactForConferenceCall,
                                        new Media[]
                                        {
                                            new Media(MediaType.Voice, remoteNumber),
                                            new Media(MediaType.Video, remoteNumber)
                                        }));
                                }
                                else
                                {
                                    remoteParticipantsListForConferenceCall.Add(new Participant(
                                        remoteContactForConferenceCall,
                                        new Media(MediaType.Voice, remoteNumber)));
                                }

                                // The address is recorded only after the participant is added, so
                                // a later event or participant with the same address is skipped.
                                phoneNumbers.Add(remoteNumber);
                            }
                        }
                    }
                    else if (historyEvent.RemoteParticipants.Count > 1)
                    { //iterate through the participant list
                        // Multi-participant events follow the same rules for each non-null
                        // participant, and the dedupe list is shared with the single-participant
                        // branch.
                        foreach (var remoteParticipant in historyEvent.RemoteParticipants)
                        {
                            if (remoteParticipant == null) continue;

                            var remoteNumber = remoteParticipant.GetVoiceMediaAddress();

                            if ((remoteNumber != null) &&
                                (remoteNumber.Trim().Length > 0) &&
                                (!phoneNumbers.Contains(remoteNumber)))
                            {
                                Contact remoteContactForConferenceCall = remoteParticipant.Contact;

                                if ((Utilities.ConfigHelper.Instance).ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
                                {
                                    remoteParticipantsListForConferenceCall.Add(new Participant(
                                        remoteContactForConferenceCall,
                                        new Media[]
                                        {
                                            new Media(MediaType.Voice, remoteNumber),
                                            new Media(MediaType.Video, remoteNumber)
                                        }));
                                }
                                else
                                {
                                    remoteParticipantsListForConferenceCall.Add(new Participant(
                                        remoteContactForConferenceCall,
                                        new Media(MediaType.Voice, remoteNumber)));
                                }

                                phoneNumbers.Add(remoteNumber);
                            }
                        }
                    }
                }
            }

            // StartConversation receives whatever was collected; if nothing qualified, the array
            // is empty.
            ServicesClient.Instance.ConversationManager.StartConversation(remoteParticipantsListForConferenceCall.ToArray());
            log.Debug("OnClickMenuItemStartConference finished");
        }

        /// <summary>
        /// Triggered when the user clicks on the make video call item in the history window context menu
        /// </summary>
        /// <param name="sender">Menu Item calling this method</param>
        /// <param name="e">Event args for this call</param>
        private void OnClickMenuItemMakeVideoCall(object sender, RoutedEventArgs e)
        {
            //log the message
            if (log.IsInfoEnabled)
                log.Info("OnClickMenuItemMakeVideoCall - Starting a video call using the history context menu");

            //get the phone number and place a call
            var menuItemSender = sender as MenuItem;
            // A sender that is not a MenuItem is logged and ignored, so no call starts.
            if (menuItemSender == null)
            {
                if (log.IsInfoEnabled) log.Info("OnClickMenuItemMakeVideoCall - ignoring MakeVideoCall event - menu item sending call request was null ");
                return;
            }

            // With the call-with-edit registry flag on, a single-participant history row does not
            // dial directly. Instead it raises ConversationRequestedEvent with the contact, Video
            // and an empty string for a listener up the element tree. Rows with more than one
            // participant, and every row when the flag is off, go straight to MakeCall.
            if (RegistryLookupUtils.IsEnabledCallwithEdit)
            {                
                var callHistoryInfo = (CommunicationEvent)SelectedItem;

                // SelectedItem is cast without a null check, and RemoteParticipants[0] below
                // assumes at least one participant.
                if (callHistoryInfo.RemoteParticipants.Count > 1)
                {
                    MakeCall(menuItemSender, MediaType.Video);
                }
                else
                {
                    // The routed event's source is this control; this path does not pick a phone
                    // number.
                    var makeVideoCallToEditEvent = new ConversationRequestedEventArgs(
                                    ConversationRequestedEvent, this, callHistoryInfo.RemoteParticipants[0].Contact, MediaType.Video, "");

                    //raise the event
                    RaiseEvent(makeVideoCallToEditEvent);
                }                
            }
            else
            {
                MakeCall(menuItemSender, MediaType.Video);
            }
        }

        /// <summary>
        /// Triggered when the user clicks on the make call item in the history window context menu
        /// </summary>
        /// <param name="sender">Menu Item calling this method</param>
        /// <param name="e">Event args for this call</param>
        private void OnClickMenuItemMakeCall(object sender, RoutedEventArgs e)
        {
            //log the message
            if (log.IsInfoEnabled)
                log.Info("OnClickMenuItemMakeCall - Starting a call using the history context menu");

            //get the phone number and place a call
            var menuItemSender = sender as MenuItem;
            // A sender that is not a MenuItem is logged and ignored, so no call starts.
            if (menuItemSender == null)
            {
                if (log.IsInfoEnabled) log.Info("OnClickMenuItemMakeCall - ignoring MakeCall event - menu item sending call request was null ");
                return;
            }

            // Same routing as the video handler, with MediaType.Voice: the registry flag plus a
            // single participant sends a ConversationRequestedEvent, and everything else goes to
            // MakeCall.
            if (RegistryLookupUtils.IsEnabledCallwithEdit)
            {
                var callHistoryInfo = (CommunicationEvent)SelectedItem;

                if (callHistoryInfo.RemoteParticipants.Count > 1)
                {
                    MakeCall(menuItemSender, MediaType.Voice);
                }
                else
                {
                    // The voice request carries the first participant's contact and an empty
                    // string, leaving number selection to whoever handles the event.
                    var makeCallToEditEvent = new ConversationRequestedEventArgs(
                                    ConversationRequestedEvent, this, callHistoryInfo.RemoteParticipants[0].Contact, MediaType.Voice, "");

                    //raise the event
                    RaiseEvent(makeCallToEditEvent);
                }
            }
            else
            {
                MakeCall(menuItemSender, MediaType.Voice);
            }
        }

        /// <summary>
        /// Common method for making calls
        /// </summary>
        /// <param name="menuItem">Which menu item called this</param>
        /// <param name="mediaType">Type of the conversation to start</param>
        public void MakeCall(HeaderedItemsControl menuItem, MediaType mediaType)
        {
            try
            {
                // The number and phone type are found by matching the clicked item's header text
                // against localized resource strings with substring Contains. The checks run in
                // this order: PlaceCall or PlaceVideoCall, then Business, Home, Mobile, Other,
                // then UnknownName. The first match wins, and a header that matches none of them
                // logs and returns without dialing.
                var currentHistoryEvent = (CommunicationEvent)SelectedItem;
                var phoneNumber = new PhoneNumber();

                //get the type and number from this event
                if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCall").ToString()) ||
                    menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCall").ToString()))
                {
                    // Generic place-call headers use the first participant's voice address from
                    // the history record. The type is refined by looking for the Mobile, Home or
                    // Other phone-type text in the same header and falls back to BUSINESS.
                    // Example: a header containing both the PlaceCall text and the Home text gives
                    // the history address with type HOME.
                    if (currentHistoryEvent.RemoteParticipants[0] != null &&
                        currentHistoryEvent.RemoteParticipants[0].GetVoiceMediaAddress() != null)
                    {
                        phoneNumber.Number = currentHistoryEvent.RemoteParticipants[0].GetVoiceMediaAddress();
                        if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Mobile").ToString()))
                        {
                            phoneNumber.Type = PhoneType.MOBILE;
                        }
                        else if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Home").ToString()))
                        {
                            phoneNumber.Type = PhoneType.HOME;
                        }
                        else if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Other").ToString()))
                        {
                            phoneNumber.Type = PhoneType.OTHER;
                        }
                        else
                        {
                            phoneNumber.Type = PhoneType.BUSINESS;
                        }
                    }
                    else
                    {
                        // Without a first participant or a voice address there is nothing to dial,
                        // so the method logs and returns before any call.
                        if (log.IsInfoEnabled) log.Info("Failed to initiate a call using the history context menu - [" + menuItem.Header + "]");
                        if (log.IsInfoEnabled) log.Info("No remote participant media address/phonenumber was present in the history record.");
                        return;
                    }
                }
                else if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Business").ToString()))
                {
                    // Phone-type headers dial the number stored on the contact, not the address in
                    // the history record, so the call can go to a different number than the one
                    // logged.
                    phoneNumber.Number = currentHistoryEvent.RemoteParticipants[0].Contact.BusinessPhone;
                    phoneNumber.Type = PhoneType.BUSINESS;
                }

                else if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Home").ToString()))
                {
                    phoneNumber.Number = currentHistoryEvent.RemoteParticipants[0].Contact.HomePhone;
                    phoneNumber.Type = PhoneType.HOME;
                }
                else if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Mobile").ToString()))
                {
                    phoneNumber.Number = currentHistoryEvent.RemoteParticipants[0].Contact.MobilePhone;
                    phoneNumber.Type = PhoneType.MOBILE;
                }
                else if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Other").ToString()))
                {
                    phoneNumber.Number = currentHistoryEvent.RemoteParticipants[0].Contact.OtherPhone;
                    phoneNumber.Type = PhoneType.OTHER;
                }
                else if (menuItem.Header.ToString().Contains(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.UnknownName").ToString()))
                {
                    // The unknown-name header falls back to the history's voice address and marks
                    // it Directory, since there is no contact number to choose.
                    if (currentHistoryEvent.RemoteParticipants[0] != null &&
                        currentHistoryEvent.RemoteParticipants[0].GetVoiceMediaAddress() != null)
                    {
                        phoneNumber.Number = currentHistoryEvent.RemoteParticipants[0].GetVoiceMediaAddress();
                        phoneNumber.Type = PhoneType.Directory;
                    }
                    else
                    {
                        if (log.IsInfoEnabled) log.Info("Failed to initiate a call using the history context menu - [" + menuItem.Header + "]");
                        if (log.IsInfoEnabled) log.Info("No remote participant media address/phonenumber was present in the history record.");
                        return;
                    }
                }
                else
                {
                    // No header pattern matched, so the method logs the header and stops without
                    // dialing.
                    if (log.IsInfoEnabled) log.Info("Failed to initiate a call using the history context menu - [" + menuItem.Header + "]");
                    return;
                }

                // Only Voice and Video lead to a call; any other media type leaves the method
                // without dialing and without a log entry.
                if (mediaType == MediaType.Voice)
                {
                    if (log.IsInfoEnabled) log.Info("Starting a call using the history context menu to phone number [" + phoneNumber.Number + "]");
                    // This overload takes only the PhoneNumber, unlike MakeCustomMenuCall, which
                    // also passes the contact.
                    ConversationHelper.MakeVoiceCall(phoneNumber);
                    if (log.IsInfoEnabled) log.Info("Completed a call using the history context menu ");
                }
                else if (mediaType == MediaType.Video)
                {
                    if (log.IsInfoEnabled) log.Info("Starting a video call using the history context menu to phone number [" + phoneNumber.Number + "]");
                    ConversationHelper.MakeVideoCall(phoneNumber);
                    if (log.IsInfoEnabled) log.Info("Completed a video call using the history context menu ");
                }
            }
            catch (ArgumentNullException ane)
            {
                // Only ArgumentNullException and ResourceReferenceKeyNotFoundException are wrapped
                // into ClientError here; any other exception from the lookups or the call leaves
                // the method unchanged.
                if (log.IsErrorEnabled) log.Error("Error occurred in OnClickMenuItemMakeCall  - an argument was null in FindResource :" + ane.Message, ane);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred in OnClickMenuItemMakeCall  - an argument was null in FindResource :", ane);
            }
            catch (ResourceReferenceKeyNotFoundException rex)
            {
                if (log.IsErrorEnabled) log.Error("Error occurred in OnClickMenuItemMakeCall  - could not find a resource using FindResource :" + rex.Message, rex);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred in OnClickMenuItemMakeCall  - could not find a resource using FindResource :", rex);
            }
        }
        #endregion Private Methods
    }
}
